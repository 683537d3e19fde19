/*
 * Curtain and air-conditioner settings for one device endpoint, each kept as a template record
 * that turns its fields into gateway command texts, reports a wait time and supplies the failure
 * text to show. The curtain classes hand command building to RenvetoDeviceCurtainLogic. The two AC
 * classes each write one UINT8 value through RenvetoDeviceAttributeLogic and differ only in the
 * fixed numbers they pass and in their failure text.
 */
using System.Collections.Generic;
using Shared.Phone.UserCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Shared.Phone.TemplateData
{
    public class ModelCurtainHandPullControl : TemplateDeviceDataCommon
     {
        /// <summary>
        /// Passed as is to the hand-pull command builder; apart from the inherited address, this
        /// flag is the only value the record holds.
        /// </summary>
        public bool Statu = false;
        public override List<string> GetSendGatewayValue()
        {
            string Curtain_hand_pull_control_text = RenvetoDeviceCurtainLogic.Current.GetHandPullControlText(this.DeviceMac, this.DeviceEpoint, Statu);
            List<string> listSend = new List<string>();
            listSend.Add(Curtain_hand_pull_control_text);
            return listSend;
        }
        public override int GetSendTime()
        {
            // Each class in this file returns a fixed wait of 5, which callers read through the
            // base SendTime property.
            return 5;
        }
        public override List<string> GetFailMsg()
        {
            List<string> listFail = new List<string>();
            listFail.Add(Language.StringByID(R.MyInternationalizationString.uChangeHandPullControlFail));

            return listFail;
        }
    }

    public class ModelCurtainDirectionAndLimite : TemplateDeviceDataCommon
    {
        public bool Direction = false;
        public int upLimit = 2;
        public int downLimit = 98;
        public int curtainLength = 100;

        public override List<string> GetSendGatewayValue()
        {
            // Two commands come back in a fixed order, direction first and limits second, yet
            // GetFailMsg offers a single message that covers both.
            string directionText = RenvetoDeviceCurtainLogic.Current.GetCurtainDirectionCommadText(this.DeviceMac, this.DeviceEpoint, this.Direction);
            string limiteText = RenvetoDeviceCurtainLogic.Current.GetAutoOpenCurtainLimitPointCommandText(this.DeviceMac, this.DeviceEpoint, this.upLimit, this.downLimit);

            List<string> listSend = new List<string>();
            listSend.Add(directionText);
            listSend.Add(limiteText);
            return listSend;
        }
        public override int GetSendTime()
        {
            return 5;
        }
        public override List<string> GetFailMsg()
        {
            List<string> listFail = new List<string>();
            listFail.Add(Language.StringByID(R.MyInternationalizationString.uCommitCurtainLimitFail));

            return listFail;
        }
    }

    //AC支持模式
    public class ModelAcModeSupport : TemplateDeviceDataCommon
    {
        /// <summary>
        /// The raw value is tagged UINT8 when written, so it is expected to fit in 0 to 255.
        /// </summary>
        public int data = 0;
        public override List<string> GetSendGatewayValue()
        {
            string acModeText = RenvetoDeviceAttributeLogic.Current.GetWriteDeviceAttributeText(DeviceMac, DeviceEpoint ,513, 4099, DataDefine.UINT8, this.data);
            List<string> listSend = new List<string>();
            listSend.Add(acModeText);
            return listSend;
        }
        public override int GetSendTime()
        {
            return 5;
        }
        public override List<string> GetFailMsg()
        {
            List<string> listFail = new List<string>();
            listFail.Add(Language.StringByID(R.MyInternationalizationString.uSetAcModeFail));

            return listFail;
        }
    }
    
    //AC支持扫描模式
    public class ModelAcSwingModeSupport : TemplateDeviceDataCommon
    {
        public int data = 0;
        public override List<string> GetSendGatewayValue()
        {
            // Same attribute write as ModelAcModeSupport; only the two fixed numbers and the
            // failure text differ.
            string acModeText = RenvetoDeviceAttributeLogic.Current.GetWriteDeviceAttributeText(DeviceMac, DeviceEpoint, 514, 4097, DataDefine.UINT8, this.data);
            List<string> listSend = new List<string>();
            listSend.Add(acModeText);
            return listSend;
        }
        public override int GetSendTime()
        {
            return 5;
        }
        public override List<string> GetFailMsg()
        {
            List<string> listFail = new List<string>();
            listFail.Add(Language.StringByID(R.MyInternationalizationString.uSetAirConditionerSwingFunctionFail));
            return listFail;
        }
    }
}
