/*
 * Asks a device for its basic hardware and firmware details by building a single "GetDeviceStatus"
 * request and sending it through the device's gateway. The request targets cluster 0x0000 with
 * command 0x6C and lists five attribute ids, which the inline comments name as manufacturer,
 * model, production date, production place and firmware version. Nothing is returned or awaited
 * here, so any answer must be handled where the gateway's replies arrive.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    public class RenvetoDeviceHardInfoLogic
    {
        #region 单实例
        private static RenvetoDeviceHardInfoLogic m_Current;
        /// <summary>
        /// Creates the single instance on first read and returns that same instance afterwards.
        /// </summary>
        public static RenvetoDeviceHardInfoLogic Current
        {
            get
            {
                if (m_Current == null)
                    m_Current = new RenvetoDeviceHardInfoLogic();

                return m_Current;
            }
        }


        #endregion

        /// <summary>
        /// A null device returns without sending, and a device with no Gateway is skipped silently
        /// by the null-conditional call.
        /// </summary>
        public void SetAllHardFirmwareInfoToDevice(CommonDevice device)
        {
            if (device == null)
                return;

            JObject param = new JObject()
            {
                { "DeviceAddr",device.DeviceAddr},
                { "Epoint",device.DeviceEpoint},
                { "Cluster_ID",0x0000},
                { "Command",0x6C},
            };
            // All five attributes go in one request rather than one request per attribute.
            JArray attriBute = new JArray()
            {
                    new JObject()
                    {
                        {"AttriButeId",0x0004}//制造商名称
                    },
                    new JObject()
                    {
                        {"AttriButeId",0x0005}//型号
                    },
                    new JObject()
                    {
                        {"AttriButeId",0x0006}//生产日期
                    },
                    new JObject()
                    {
                        {"AttriButeId",0x0007}//生产地点
                    },
                    new JObject()
                    {
                        {"AttriButeId",0x000d}//固件版本
                    }
            };
            // The list is wrapped under the "AttriBute" key inside "Data", the same shape used by
            // the other request builders.
            JObject Data = new JObject()
            {
                {"AttriBute",attriBute}
            };
            param.Add("Data",Data);
            device.Gateway?.Send("GetDeviceStatus", param.ToString(), false);

        }

    }
}
