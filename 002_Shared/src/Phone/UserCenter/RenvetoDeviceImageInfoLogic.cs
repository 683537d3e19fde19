/*
 * Queries an OTA device for its firmware details by sending one "GetDeviceStatus" request through
 * its gateway. The request targets cluster 0x0019 with command 0x6C and lists three attribute ids,
 * which the inline comments name as firmware version, minimum required hardware version and image
 * type. The request body has the same shape as the other builders: a header with address,
 * endpoint, cluster and command, plus Data.AttriBute.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    public class RenvetoDeviceImageInfoLogic
    {
        #region 单实例
        private static RenvetoDeviceImageInfoLogic m_Current;
        /// <summary>
        /// Creates the single instance on first read and returns that same instance afterwards.
        /// </summary>
        public static RenvetoDeviceImageInfoLogic Current
        {
            get
            {
                if (m_Current == null)
                    m_Current = new RenvetoDeviceImageInfoLogic();

                return m_Current;
            }
        }

        #endregion
        /// <summary>
        /// 获取OTA设备的固件Current version
        /// </summary>
        /// <param name="device"></param>
        public void SetFirmwareVersionComand(OTADevice device)
        {
            // There is no null check here, so a null device throws NullReferenceException when
            // DeviceAddr is read.
            JObject param = new JObject()
            {
                { "DeviceAddr",device.DeviceAddr},
                { "Epoint",device.DeviceEpoint},
                { "Cluster_ID",0x0019},
                { "Command",0x6C},
            };
            // All three attributes are requested together in one message.
            JArray attriBute = new JArray()
            {
                    new JObject()
                    {
                        {"AttriButeId",0x0002}//固件Version
                    },
                    new JObject()
                    {
                        {"AttriButeId",0xFE00}//固件所需的最低 HWVersion
                    },
                    new JObject()
                    {
                        {"AttriButeId",0x0008}//镜像类型
                    }
            };
            JObject Data = new JObject()
            {
                {"AttriBute",attriBute}
            };
            param.Add("Data",Data);
            // If Gateway is null, nothing is sent and no error is raised.
            device.Gateway?.Send("GetDeviceStatus", param.ToString(), false);
        }


    }
}
