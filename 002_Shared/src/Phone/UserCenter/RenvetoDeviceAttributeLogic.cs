/*
 * Builds JSON attribute read and write requests for ZigBee devices, and sends the read requests
 * through each device's gateway under the "GetDeviceStatus" topic. Each single-cluster sender
 * builds one payload shaped as {DeviceAddr, Epoint, Cluster_ID, Command 108, Data: {AttriBute:
 * [{AttriButeId: n}, ...]}} and hands it to device.Gateway. The composite senders return at once:
 * they start a background thread that calls several single senders in turn, with 300 ms pauses
 * between some of them. GetWriteDeviceAttributeText only returns text, and the caller must send
 * it. A null device makes every sender return without doing anything.
 */
using Newtonsoft.Json.Linq;
using Shared.Common;
using System;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    public class RenvetoDeviceAttributeLogic
    {
        /// <summary>
        /// Backing field for Current. It stays null until the first read of Current creates it.
        /// </summary>
        private static RenvetoDeviceAttributeLogic m_Current;
        /// <summary>
        /// Lazily creates the shared instance on first read. The setter can replace it, or set it
        /// to null so that the next read builds a fresh one. The thread bodies below call some
        /// senders through Current rather than this, so those calls use whatever instance is
        /// current when the thread runs.
        /// </summary>
        public static RenvetoDeviceAttributeLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoDeviceAttributeLogic();
                }

                return m_Current;
            }

            set { m_Current = value; }
        }

        #region Get remote device status


        /// <summary>
        /// Returns the JSON text for an attribute write (Command 0x78) with a single attribute in
        /// Data and "Undivided" fixed at 0. It sends nothing itself. Unlike the read payloads, its
        /// keys are spelled "AttributeId", "AttributeDataType" and "AttributeData".
        /// </summary>
        public string GetWriteDeviceAttributeText(string DeviceAddr, int DeviceEpoint, int clusterId, int attributeId, int attributeDataType, object attributeData)
        {
            JObject jTopJson = new JObject();
            jTopJson.Add("DeviceAddr", DeviceAddr);
            jTopJson.Add("Epoint", DeviceEpoint);
            jTopJson.Add("Cluster_ID", clusterId);
            jTopJson.Add("Command", 0x78);
            JObject jValue = null;
            // Only a boxed int is written as a JSON number. Any other type, including long or
            // byte, goes out as its ToString() text. For example, 5 gives "AttributeData":5, while
            // 5L or "5" gives "AttributeData":"5".
            if (attributeData is int)
            {
                jValue = new JObject();
                jValue.Add("Undivided", 0x00);
                jValue.Add("AttributeId", attributeId);
                jValue.Add("AttributeDataType", attributeDataType);
                jValue.Add("AttributeData", Convert.ToInt32(attributeData));
            }
            else
            {
                jValue = new JObject();
                jValue.Add("Undivided", 0x00);
                jValue.Add("AttributeId", attributeId);
                jValue.Add("AttributeDataType", attributeDataType);
                // A null attributeData reaches this ToString() call and throws
                // NullReferenceException.
                jValue.Add("AttributeData", attributeData.ToString());
            }
            jTopJson.Add("Data", jValue);
            return jTopJson.ToString();
        }

        #endregion

        #region Get AC status

        /// <summary>
        /// Queries two clusters on a background thread and returns at once. The fan query (cluster
        /// 514) is sent first, then the thermostat query (cluster 513) after 300 ms. IsBackground
        /// means the thread will not keep the process alive.
        /// </summary>
        public void SendACStatuComand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }

            System.Threading.Thread gethuifan = new System.Threading.Thread(delegate ()
            {              
                //风机模块
                this.SendFanStatuComand(device);
                // The pause spaces the two gateway sends 300 ms apart, so the fan and thermostat
                // requests are not issued back to back.
                System.Threading.Thread.Sleep(300);

                this.SendThermostatStatuComand(device);

            });
            gethuifan.IsBackground = true;
            gethuifan.Start();
        }

        /// <summary>
        /// Asks cluster 513 for seven attributes (0, 17, 18, 0x1000, 28, 0x1003, 0x1001) in one
        /// request. It is public and runs on the caller's thread when it is called directly instead
        /// of through SendACStatuComand.
        /// </summary>
        public void SendThermostatStatuComand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }

            JObject jTopJson = new JObject();
            jTopJson.Add("DeviceAddr", device.DeviceAddr);
            jTopJson.Add("Epoint", device.DeviceEpoint);
            jTopJson.Add("Cluster_ID", 513);
            jTopJson.Add("Command", 108);
            JArray jArray = new JArray();
            jArray.Add(new JObject() { { "AttriButeId", 0 } });
            jArray.Add(new JObject() { { "AttriButeId", 17 } });
            jArray.Add(new JObject() { { "AttriButeId", 18 } });
            jArray.Add(new JObject() { { "AttriButeId", 0x1000 } });
            jArray.Add(new JObject() { { "AttriButeId", 28 } });
            jArray.Add(new JObject() { { "AttriButeId", 0x1003 } });
            jArray.Add(new JObject() { { "AttriButeId", 0x1001 } });
            JObject jValue = new JObject() { { "AttriBute", jArray } };
            jTopJson.Add("Data", jValue);

            // If the device has no Gateway, the null-conditional skips the send silently and no
            // error is raised.
            device.Gateway?.Send("GetDeviceStatus", jTopJson.ToString());
        }

        /// <summary>
        /// Reads attributes 0 and 0x1000 of cluster 514 on the device's own endpoint.
        /// </summary>
        private void SendFanStatuComand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }

            JObject jTopJson = new JObject();
            jTopJson.Add("DeviceAddr", device.DeviceAddr);
            jTopJson.Add("Epoint", device.DeviceEpoint);
            jTopJson.Add("Cluster_ID", 514);
            jTopJson.Add("Command", 108);
            JArray jArray = new JArray();
            jArray.Add(new JObject() { { "AttriButeId", 0 } });
            jArray.Add(new JObject() { { "AttriButeId", 0x1000 } });
            JObject jValue = new JObject() { { "AttriBute", jArray } };
            jTopJson.Add("Data", jValue);

            device.Gateway?.Send("GetDeviceStatus", jTopJson.ToString());
        }

        #endregion

        #region Get FreshAir status

        /// <summary>
        /// Starts a background thread that sends a single query for the fresh-air fan. The sleep
        /// after it only delays the thread's exit.
        /// </summary>
        public void SendFreshAirStatuComand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }

            System.Threading.Thread gethuifan = new System.Threading.Thread(delegate ()
            {
                //风机模块
                this.SendFreshAirFanStatuComand(device);
                System.Threading.Thread.Sleep(300);

            });
            gethuifan.IsBackground = true;
            gethuifan.Start();
        }

        /// <summary>
        /// Uses the same cluster 514 as SendFanStatuComand but requests only attribute 0, without
        /// 0x1000.
        /// </summary>
        private void SendFreshAirFanStatuComand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }

            JObject jTopJson = new JObject();
            jTopJson.Add("DeviceAddr", device.DeviceAddr);
            jTopJson.Add("Epoint", device.DeviceEpoint);
            jTopJson.Add("Cluster_ID", 514);
            jTopJson.Add("Command", 108);
            JArray jArray = new JArray();
            jArray.Add(new JObject() { { "AttriButeId", 0 } });
            JObject jValue = new JObject() { { "AttriBute", jArray } };
            jTopJson.Add("Data", jValue);

            device.Gateway?.Send("GetDeviceStatus", jTopJson.ToString());
        }

        #endregion

        #region Get PmSensor status

        /// <summary>
        /// On a background thread, sends three separate requests with no pause between them:
        /// cluster 1066, then the temperature and humidity queries. All three target
        /// device.DeviceEpoint.
        /// </summary>
        public void SendPmSensorComand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }
            System.Threading.Thread gethuifan = new System.Threading.Thread(delegate ()
            {
                this.SendPm2P5Comand(device);
                // Called through Current rather than this, so they run on the instance that
                // Current returns at that moment.
                Current.SendTemperatureStatuComand(device);
                Current.SendHumidityStatuComand(device);
                System.Threading.Thread.Sleep(300);
            });
            gethuifan.IsBackground = true;
            gethuifan.Start();
        }

        /// <summary>
        /// Reads attribute 0 of cluster 1066.
        /// </summary>
        private void SendPm2P5Comand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }
            JObject jTopJson = new JObject();
            jTopJson.Add("DeviceAddr", device.DeviceAddr);
            jTopJson.Add("Epoint", device.DeviceEpoint);
            jTopJson.Add("Cluster_ID", 1066);
            jTopJson.Add("Command", 108);
            JArray jArray = new JArray();
            jArray.Add(new JObject() { { "AttriButeId", 0 } });
            JObject jValue = new JObject() { { "AttriBute", jArray } };
            jTopJson.Add("Data", jValue);
            device.Gateway?.Send("GetDeviceStatus", jTopJson.ToString());
        }

        #endregion

        #region Get AirQuality status

        /// <summary>
        /// On a background thread, sends four requests back to back: cluster 6 attribute 0, cluster
        /// 1066 attribute 0, then temperature and humidity. All of them go to the same device
        /// endpoint.
        /// </summary>
        public void SendAirQualitySensorComand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }
            System.Threading.Thread gethuifan = new System.Threading.Thread(delegate ()
            {
                SendSwitchStatuComand(device);
                SendPm2P5Comand(device);

                Current.SendTemperatureStatuComand(device);
                Current.SendHumidityStatuComand(device);

                System.Threading.Thread.Sleep(300);
            });
            gethuifan.IsBackground = true;
            gethuifan.Start();
        }

        /// <summary>
        /// Builds a read of attribute 0 on cluster 1037 in the same shape as the other
        /// single-cluster senders.
        /// </summary>
        private void SendCO2Comand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }
            JObject jTopJson = new JObject();
            jTopJson.Add("DeviceAddr", device.DeviceAddr);
            jTopJson.Add("Epoint", device.DeviceEpoint);
            jTopJson.Add("Cluster_ID", 1037);//1037
            jTopJson.Add("Command", 108);
            JArray jArray = new JArray();
            jArray.Add(new JObject() { { "AttriButeId", 0 } });
            JObject jValue = new JObject() { { "AttriBute", jArray } };
            jTopJson.Add("Data", jValue);
            device.Gateway?.Send("GetDeviceStatus", jTopJson.ToString());
        }

        #endregion

        #region  Airer

        /// <summary>
        /// Queues the airer status read on a background thread. ctrlEpoint is passed through, so
        /// the caller chooses the endpoint instead of device.DeviceEpoint.
        /// </summary>
        public void SendAirerComand(CommonDevice device, int ctrlEpoint)
        {
            if (device == null)
            {
                return;
            }
            System.Threading.Thread gethuifan = new System.Threading.Thread(delegate ()
            {               
                this.SendAirerStatuComand(device, ctrlEpoint);
                System.Threading.Thread.Sleep(300);
            });
            gethuifan.IsBackground = true;
            gethuifan.Start();
        }

        /// <summary>
        /// The default endpoint of 0x01 applies only to calls that omit the argument.
        /// SendAirerComand always passes its own value.
        /// </summary>
        private void SendAirerStatuComand(CommonDevice device, int ctrlEpoint = 0x01)
        {
            if (device == null)
            {
                return;
            }

            JObject jTopJson = new JObject();
            jTopJson.Add("DeviceAddr", device.DeviceAddr);
            // The endpoint comes from ctrlEpoint, not from the device. This lets one device
            // address be queried on a different endpoint from the one stored on the device.
            jTopJson.Add("Epoint", ctrlEpoint);
            jTopJson.Add("Cluster_ID", 0x06);
            jTopJson.Add("Command", 108);
            JArray jArray = new JArray();

            jArray.Add(new JObject() { { "AttriButeId", 0 } });
            JObject jValue = new JObject() { { "AttriBute", jArray } };
            jTopJson.Add("Data", jValue);

            device.Gateway?.Send("GetDeviceStatus", jTopJson.ToString());
        }

        #endregion

        #region Curtain

        /// <summary>
        /// Sends one read of attribute 8 on cluster 258 on the caller's thread, with no background
        /// thread.
        /// </summary>
        public void SendCurtainStatuComand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }

            JObject jTopJson = new JObject();
            jTopJson.Add("DeviceAddr", device.DeviceAddr);
            jTopJson.Add("Epoint", device.DeviceEpoint);
            jTopJson.Add("Cluster_ID", 258);
            jTopJson.Add("Command", 108);
            JArray jArray = new JArray();

            jArray.Add(new JObject() { { "AttriButeId", 8 } });
            JObject jValue = new JObject() { { "AttriBute", jArray } };
            jTopJson.Add("Data", jValue);

            device.Gateway?.Send("GetDeviceStatus", jTopJson.ToString());
        }

        #endregion

        #region Light

        /// <summary>
        /// Runs synchronously on the caller's thread and sends the same cluster 6 query as
        /// SendSwitchStatuComand.
        /// </summary>
        public void SendLightStatuComand(CommonDevice device)
        {
            this.SendSwitchStatuComand(device);
        }

        /// <summary>
        /// On a background thread, sends the cluster 6 query, waits 300 ms, then sends the cluster
        /// 8 query.
        /// </summary>
        public void SendDimmableLightStatuComand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }
            System.Threading.Thread gethuifan = new System.Threading.Thread(delegate ()
            {
                this.SendSwitchStatuComand(device);
                System.Threading.Thread.Sleep(300);
                this.SendLevelStatuComand(device);
            });
            gethuifan.IsBackground = true;
            gethuifan.Start();
        }

        /// <summary>
        /// Reads attribute 0 of cluster 6. SendLightStatuComand, SendDimmableLightStatuComand and
        /// SendAirQualitySensorComand all reuse it.
        /// </summary>
        private void SendSwitchStatuComand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }

            JObject jTopJson = new JObject();
            jTopJson.Add("DeviceAddr", device.DeviceAddr);
            jTopJson.Add("Epoint", device.DeviceEpoint);
            jTopJson.Add("Cluster_ID", 6);
            jTopJson.Add("Command", 108);
            JArray jArray = new JArray();

            jArray.Add(new JObject() { { "AttriButeId", 0 } });
            JObject jValue = new JObject() { { "AttriBute", jArray } };
            jTopJson.Add("Data", jValue);

            device.Gateway?.Send("GetDeviceStatus", jTopJson.ToString());
        }

        /// <summary>
        /// Reads attribute 0 of cluster 8. It is public, so callers can also use it alone outside
        /// the dimmable-light sequence.
        /// </summary>
        public void SendLevelStatuComand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }

            JObject jTopJson = new JObject();
            jTopJson.Add("DeviceAddr", device.DeviceAddr);
            jTopJson.Add("Epoint", device.DeviceEpoint);
            jTopJson.Add("Cluster_ID", 8);
            jTopJson.Add("Command", 108);
            JArray jArray = new JArray();

            jArray.Add(new JObject() { { "AttriButeId", 0 } });
            JObject jValue = new JObject() { { "AttriBute", jArray } };
            jTopJson.Add("Data", jValue);

            device.Gateway?.Send("GetDeviceStatus", jTopJson.ToString());
        }

        /// <summary>
        /// Delegates to the read methods of ColorTemperatureLight instead of building JSON here.
        /// The reads are issued on a background thread, 300 ms apart, in this order: on/off, level,
        /// color temperature, and the buzzer status only for a mini light.
        /// </summary>
        public void SendColorTemperatureLightStatuComand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }
            // The cast runs on the caller's thread before any thread starts. A device that is not
            // a ColorTemperatureLight throws InvalidCastException here and nothing is sent.
            ColorTemperatureLight colorDevice = (ColorTemperatureLight)device;
            System.Threading.Thread gethuifan = new System.Threading.Thread(delegate ()
            {
                colorDevice.ReadOnOffStatus();
                System.Threading.Thread.Sleep(300);
                colorDevice.ReadLevel();
                System.Threading.Thread.Sleep(300);
                colorDevice.ReadColorTemperature();
                // The extra pause and the buzzer read happen only when
                // LocalDevice.Current.IsMiniLight returns true for this device.
                if (LocalDevice.Current.IsMiniLight(device))
                {
                    System.Threading.Thread.Sleep(300);
                    colorDevice.ReadBuzzerStatu();
                }
            });
            gethuifan.IsBackground = true;
            gethuifan.Start();

        }


        #endregion

        #region Temperature

        /// <summary>
        /// Reads attribute 0 of cluster 1026 on the device's own endpoint. It runs synchronously
        /// here and inside the PM and air-quality threads.
        /// </summary>
        public void SendTemperatureStatuComand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }
            JObject jTopJson = new JObject();
            jTopJson.Add("DeviceAddr", device.DeviceAddr);
            jTopJson.Add("Epoint", device.DeviceEpoint);
            jTopJson.Add("Cluster_ID", 1026);
            jTopJson.Add("Command", 108);
            JArray jArray = new JArray();
            jArray.Add(new JObject() { { "AttriButeId", 0 } });
            JObject jValue = new JObject() { { "AttriBute", jArray } };
            jTopJson.Add("Data", jValue);
            device.Gateway?.Send("GetDeviceStatus", jTopJson.ToString());
        }

        #endregion

        #region Humidity

        /// <summary>
        /// Reads attribute 0 of cluster 1029 in the same shape as the temperature query. It is also
        /// called from the PM and air-quality threads.
        /// </summary>
        public void SendHumidityStatuComand(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }

            JObject jTopJson = new JObject();
            jTopJson.Add("DeviceAddr", device.DeviceAddr);
            jTopJson.Add("Epoint", device.DeviceEpoint);
            jTopJson.Add("Cluster_ID", 1029);
            jTopJson.Add("Command", 108);
            JArray jArray = new JArray();
            jArray.Add(new JObject() { { "AttriButeId", 0 } });
            JObject jValue = new JObject() { { "AttriBute", jArray } };
            jTopJson.Add("Data", jValue);
            device.Gateway?.Send("GetDeviceStatus", jTopJson.ToString());
        }

        #endregion
    }
}
