/*
 * For a device that has joined the network, this code looks up its stored copy by address and
 * endpoint and decides whether a follow-up attribute query is needed. Only a window-covering
 * device whose WcdType is -1 qualifies. For that device, GetCurtainComand builds the request
 * header and the attribute list, and SetAllFixedAttributeToDevice wraps the list under Data and
 * sends it through the device's gateway as "GetDeviceStatus".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using System;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 特殊类型设备入网之后 查询部分固定属性 用于处理上层逻辑
    /// </summary>
    public class RenvetoDeviceFixedAttributeLogic
    {
        private static RenvetoDeviceFixedAttributeLogic m_Current;
        /// <summary>
        /// Creates the single instance on first read and returns that same instance afterwards.
        /// </summary>
        public static RenvetoDeviceFixedAttributeLogic Current
        {
            get
            {
                if (m_Current == null)
                    m_Current = new RenvetoDeviceFixedAttributeLogic();

                return m_Current;
            }
        }

        public bool SetAllFixedAttributeToDevice(CommonDevice i_device)
        {
            if (i_device == null)
                return false;
            // Uses the stored device rather than the argument, so the Rollershade cast and the
            // WcdType check apply to the registered object; an unregistered address or endpoint
            // returns false.
            CommonDevice realDevice = LocalDevice.Current.GetDevice(i_device.DeviceAddr, i_device.DeviceEpoint);
            if (realDevice == null)
                return false;
            JObject param = null;
            JArray attriBute = null;
            if(realDevice.Type == DeviceType.WindowCoveringDevice)
            {
                // Any WcdType other than -1 leaves param null, so the method returns false and
                // sends nothing.
                if(((Rollershade)realDevice).WcdType == -1)
                {
                    GetCurtainComand(realDevice, ref param, ref attriBute);
                }
            }
            if (param == null)
                return false;

            JObject data = new JObject()
            {
                { "AttriBute", attriBute }
            };
            param.Add("Data", data);
            // When Gateway is null the request is dropped, yet the method still returns true.
            realDevice.Gateway?.Send("GetDeviceStatus", param.ToString(), false);
            return true;
        }


        /// <summary>
        /// Sets both ref outputs: a header with address, endpoint, cluster 0x0102 and command 0x6C,
        /// and a one-entry list for attribute 0x0000; the caller adds the Data wrapper.
        /// </summary>
        private void GetCurtainComand(CommonDevice device, ref JObject jObject, ref JArray attriBute)
        {
            jObject = new JObject()
            {
                { "DeviceAddr",device.DeviceAddr},
                { "Epoint",device.DeviceEpoint},
                { "Cluster_ID",0x0102},
                { "Command",0x6C},
            };
            attriBute = new JArray()
            {
                    new JObject()
                    {
                        {"AttriButeId",0x0000},
                    }
            };
        }
    }
}
