/*
 * Two template records that rename a device, one at endpoint level and one at MAC level, each
 * yielding a single LocalDevice rename command with a wait of 3.
 */
using System.Collections.Generic;
using Shared.Phone.UserCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;

namespace Shared.Phone.TemplateData
{
    public class ModelDeviceEpointNameInfo : TemplateDeviceDataCommon
    {
        public string deviceEpointName = string.Empty;
        public override List<string> GetSendGatewayValue()
        {
            // An empty deviceEpointName is passed through as is; nothing here checks it before the
            // command is built.
            string deviceEpointNameText = LocalDevice.Current.GetReDeviceEpointNameCommandText(DeviceMac, DeviceEpoint, deviceEpointName);
            List<string> listSend = new List<string>();
            listSend.Add(deviceEpointNameText);
            return listSend;
        }
        public override int GetSendTime()
        {
            return 3;
        }
        public override List<string> GetFailMsg()
        {
            List<string> listFail = new List<string>();
            // A literal message, not looked up through Language like the MAC-name failure text.
            listFail.Add("设备端点名称修改失败");

            return listFail;
        }
    }

    public class ModelDeviceMacNameInfo : TemplateDeviceDataCommon
    {
        public string deviceMacName = string.Empty;
        public override List<string> GetSendGatewayValue()
        {
            // Built the same way as the endpoint rename, but with deviceMacName and the MAC-level
            // command builder.
            string deviceMacNameText = LocalDevice.Current.GetReDeviceMacNameCommandText(DeviceMac, DeviceEpoint, deviceMacName);
            List<string> listSend = new List<string>();
            listSend.Add(deviceMacNameText);
            return listSend;
        }
        public override int GetSendTime()
        {
            return 3;
        }
        public override List<string> GetFailMsg()
        {
            List<string> listFail = new List<string>();
            listFail.Add(Language.StringByID(R.MyInternationalizationString.uDeviceReNameFail));
            return listFail;
        }
    }
}
