/*
 * Changes curtain settings: hand-pull control, opening direction, limit points, limit deletion and
 * factory restore, plus a query for limit status. The three synchronous setters first check
 * Config.Instance.Home.IsVirtually, and in a virtual home they write the change straight into
 * TemplateDeviceDataLogic without any gateway traffic. Otherwise they build a SetWritableValue
 * JSON command, send it through RenvetoDeviceCommonLogic and wait for SetWritableValue_Respon. On
 * success they store the trimmed reply JSON in the template data. The async limit and restore
 * methods call Rollershade methods and check the reply in the same three steps. Every failure is
 * shown as a tip dialog on the main thread, and the method returns false.
 */
using System;
using System.Threading.Tasks;
using ZigBee.Device;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Phone.TemplateData;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 窗帘逻辑
    /// </summary>
    public class RenvetoDeviceCurtainLogic
    {
        /// <summary>
        /// Created on the first read of Current; unlike the common logic class, there is no setter.
        /// </summary>
        private static RenvetoDeviceCurtainLogic m_Current;

        public static RenvetoDeviceCurtainLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoDeviceCurtainLogic();
                }
                return m_Current;
            }
        }

        /// <summary>
        /// 窗帘的手拉控制
        /// </summary>
        /// <param name="device"></param>
        /// <param name="bolStatu"></param>
        /// <returns></returns>
        public bool SetHandPullControl(ZigBee.Device.CommonDevice device, bool bolStatu)
        {
            // In a virtual home the template data is changed with a null reply JSON, and success
            // is reported without contacting a gateway.
            if (Config.Instance.Home.IsVirtually)
            {
                TemplateDeviceDataLogic.Current.SetCurtainHandPullControl(device, bolStatu, null);
                return true;
            }

            string strSendData = GetHandPullControlText(device.DeviceAddr, device.DeviceEpoint, bolStatu);

            // Blocks the calling thread for up to 5 seconds while waiting for the reply.
            ReceiptGatewayResult reResult = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(device, "SetWritableValue", strSendData, "SetWritableValue_Respon", 5);

            // ErrorMsg is set either when the device has no gateway or when the gateway sent an
            // error reply, and its text is shown as it stands.
            if (reResult.ErrorMsg != null)
            {
                ShowTipMsg(reResult.ErrorMsg);
                return false;
            }
            // ErrorMsgDiv 0 means the reply did not arrive in time, so the failure text is
            // combined with the gateway timeout text.
            if (reResult.ErrorMsgDiv == 0)
            {
                string strError = Language.StringByID(R.MyInternationalizationString.uChangeHandPullControlFail);
                strError = UserCenterLogic.CombineGatewayTimeOutMsg(strError, reResult, null, true);
                ShowTipMsg(strError);
                return false;
            }
            // ReceiptData holds the Data object of the single reply; a Status other than 0 means
            // the write was refused.
            var data = JsonConvert.DeserializeObject<CommonDevice.SetWritableValueResponData>(reResult.ReceiptData);
            if (data.Status != 0)
            {
                string strError = Language.StringByID(R.MyInternationalizationString.uChangeHandPullControlFail);
                ShowTipMsg(strError);
                return false;
            }
            // JsonData[0] is the reply without its Time field, stored together with the new
            // setting.
            TemplateDeviceDataLogic.Current.SetCurtainHandPullControl(device, bolStatu, reResult.JsonData[0]);
            return true;
        }

        /// <summary>
        /// 窗帘手拉控制命令文
        /// </summary>
        /// <param name="DeviceAddr"></param>
        /// <param name="DeviceEpoint"></param>
        /// <param name="bolStatu"></param>
        /// <returns></returns>
        public string GetHandPullControlText(string DeviceAddr, int DeviceEpoint, bool bolStatu)
        {
            // The flag goes into bit 2 of the attribute value: true gives 1 << 2 = 4, and false
            // gives 0.
            int bit2 = bolStatu ? 1 : 0;
            int intValue = bit2 << 2;// 向左位移2位
            JObject jsonSendData = new JObject();
            jsonSendData.Add("DeviceAddr", DeviceAddr);
            jsonSendData.Add("Epoint", DeviceEpoint);
            jsonSendData.Add("Cluster_ID", 258);
            jsonSendData.Add("Command", 120);
            JObject waterValve = new JObject();
            waterValve.Add("Undivided", 0);
            // This is the same attribute id the direction command writes; that command sends 1 or
            // 0 where this one sends 4 or 0.
            waterValve.Add("AttributeId", 23);
            waterValve.Add("AttributeDataType", 24);
            waterValve.Add("AttributeData", intValue);
            jsonSendData.Add("Data", waterValve);
            return jsonSendData.ToString();
        }

        /// <summary>
        /// 设置窗帘的开合方向
        /// </summary>
        /// <param name="rollershade"></param>
        /// <param name="bolStatu">方向是否反向</param>
        /// <returns></returns>
        public bool SetCurtainDirection(ZigBee.Device.CommonDevice rollershade, bool bolStatu)
        {
            // SetCurtainDirectionAsync returns null for a missing gateway, an error reply or a
            // timeout, and passes on the template result in a virtual home.
            var response = SetCurtainDirectionAsync(rollershade, bolStatu);
            var errmsg = RenvetoCheckLogic.Current.CheckCommonErrorCode(response);
            if (errmsg != null)
            {
                ShowTipMsg(errmsg);
                return false;
            }
            else if (response == null || response.setWritableValueResponData == null)
            {
                // The helper drops the gateway's ErrorMsg, so an error reply also ends here, with
                // the generic failure and timeout text.
                string strError = Language.StringByID(R.MyInternationalizationString.uSetCurtainDirectionFail);
                strError = UserCenterLogic.CombineGatewayTimeOutMsg(strError, response, null, true);
                ShowTipMsg(strError);
                return false;
            }
            else if (response.setWritableValueResponData.Status != 0)
            {
                // A reply came back, but its Status was not 0.
                string strError = Language.StringByID(R.MyInternationalizationString.uSetCurtainDirectionFail);
                ShowTipMsg(strError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 设置窗帘的开合方向
        /// </summary>
        /// <param name="device"></param>
        /// <param name="isDirectionReversed">方向是否反向</param>
        /// <returns></returns>
        private CommonDevice.SetWritableValueResponAllData SetCurtainDirectionAsync(ZigBee.Device.CommonDevice device, bool isDirectionReversed)
        {
            // Virtual homes return whatever the template data produces, without any gateway call.
            if (Config.Instance.Home.IsVirtually)
            {
                return TemplateDeviceDataLogic.Current.SetCurtainDirection(device, isDirectionReversed, null);
            }

            string strSendData = GetCurtainDirectionCommadText(device.DeviceAddr, device.DeviceEpoint, isDirectionReversed);

            ReceiptGatewayResult reResult = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(device, "SetWritableValue", strSendData, "SetWritableValue_Respon", 5);

            // A missing gateway, an error reply and a timeout all become null here.
            if (reResult.ErrorMsg != null || reResult.ErrorMsgDiv == 0)
            {
                return null;
            }
            // The template is updated before Status is read, so it records the requested direction
            // whenever any reply arrived.
            TemplateDeviceDataLogic.Current.SetCurtainDirection(device, isDirectionReversed, reResult.JsonData[0]);
            var setWritableValueResponData = JsonConvert.DeserializeObject<CommonDevice.SetWritableValueResponData>(reResult.ReceiptData);
            return new CommonDevice.SetWritableValueResponAllData()
            {
                setWritableValueResponData = setWritableValueResponData
            };
        }

        /// <summary>
        /// 获取窗帘的开合方向命令文
        /// </summary>
        /// <param name="DeviceAddr"></param>
        /// <param name="DeviceEpoint"></param>
        /// <param name="isDirectionReversed"></param>
        /// <returns></returns>
        public string GetCurtainDirectionCommadText(string DeviceAddr, int DeviceEpoint, bool isDirectionReversed)
        {
            // true is sent as 1 and false as 0, in the attribute that the hand-pull command also
            // writes.
            int isReversed = isDirectionReversed ? 1 : 0;
            JObject jsonSendData = new JObject();
            jsonSendData.Add("DeviceAddr", DeviceAddr);
            jsonSendData.Add("Epoint", DeviceEpoint);
            jsonSendData.Add("Cluster_ID", 258);
            jsonSendData.Add("Command", 120);
            JObject waterValve = new JObject();
            waterValve.Add("Undivided", 0);
            waterValve.Add("AttributeId", 23);
            waterValve.Add("AttributeDataType", 24);
            waterValve.Add("AttributeData", isReversed);
            jsonSendData.Add("Data", waterValve);
            return jsonSendData.ToString();
        }

        /// <summary>
        /// 设置窗帘的自动位置的开关点
        /// </summary>
        /// <param name="rollershade">窗帘</param>
        /// <param name="upLimit">最高点</param>
        /// <param name="downLimit">最低点</param>
        /// <param name="curtainLength">窗帘的行程</param>
        /// <returns></returns>
        public bool SetAutoOpenCurtainLimitPoint(ZigBee.Device.CommonDevice rollershade, int upLimit, int downLimit, int curtainLength)
        {
            // Virtual homes return the template's own result directly.
            if (Config.Instance.Home.IsVirtually)
            {
                return TemplateDeviceDataLogic.Current.SetCurtainLimitPoint(rollershade, upLimit, downLimit, curtainLength, null);
            }
            string strSendData = GetAutoOpenCurtainLimitPointCommandText(rollershade.DeviceAddr, rollershade.DeviceEpoint, upLimit, downLimit);

            ReceiptGatewayResult reResult = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(rollershade, "SetWritableValue", strSendData, "SetWritableValue_Respon", 5);

            // Here an error reply and a timeout share one message, built from the failure text and
            // the gateway timeout text.
            if (reResult.ErrorMsg != null || reResult.ErrorMsgDiv == 0)
            {
                string strError = Language.StringByID(R.MyInternationalizationString.uCommitCurtainLimitFail);
                strError = UserCenterLogic.CombineGatewayTimeOutMsg(strError, reResult, null, true);
                ShowTipMsg(strError);
                return false;
            }
            var data = JsonConvert.DeserializeObject<CommonDevice.SetWritableValueResponData>(reResult.ReceiptData);
            if (data.Status != 0)
            {
                string strError = Language.StringByID(R.MyInternationalizationString.uCommitCurtainLimitFail);
                ShowTipMsg(strError);
                return false;
            }
            // curtainLength is only passed to the template data; the gateway command carries just
            // the two limits.
            TemplateDeviceDataLogic.Current.SetCurtainLimitPoint(rollershade, upLimit, downLimit, curtainLength, reResult.JsonData[0]);
            return true;
        }

        /// <summary>
        /// 获取窗帘的自动位置的开关点命令文
        /// </summary>
        /// <param name="DeviceAddr"></param>
        /// <param name="DeviceEpoint"></param>
        /// <param name="upLimit"></param>
        /// <param name="downLimit"></param>
        /// <returns></returns>
        public string GetAutoOpenCurtainLimitPointCommandText(string DeviceAddr, int DeviceEpoint, int upLimit, int downLimit)
        {
            // Builds the quoted text "2,0x<down>,0x<up>" with each limit as lower-case hex padded
            // to four digits: down 16 and up 255 give "2,0x0010,0x00ff". PadLeft only pads, so
            // values above 0xFFFF produce longer fields.
            string temp = "\"2,0x" + Convert.ToString(downLimit, 16).PadLeft(4, '0');
            temp += ",0x" + Convert.ToString(upLimit, 16).PadLeft(4, '0') + "\"";
            string attributeData = "11";
            foreach (char tempChar in temp)
            {
                // The char goes to the int overload of Convert.ToString, so each character becomes
                // its two-digit hex code after the leading 11: the quote becomes 22, '2' becomes
                // 32 and ',' becomes 2c.
                attributeData += Convert.ToString(tempChar, 16).PadLeft(2, '0');
            }
            JObject jsonSendData = new JObject();
            jsonSendData.Add("DeviceAddr", DeviceAddr);
            jsonSendData.Add("Epoint", DeviceEpoint);
            jsonSendData.Add("Cluster_ID", 258);
            jsonSendData.Add("Command", 120);
            JObject waterValve = new JObject();
            waterValve.Add("Undivided", 0);
            // Attribute 24 with type 65, unlike the attribute 23, type 24 pair used by the
            // hand-pull and direction commands.
            waterValve.Add("AttributeId", 24);
            waterValve.Add("AttributeDataType", 65);
            waterValve.Add("AttributeData", attributeData);
            jsonSendData.Add("Data", waterValve);
            return jsonSendData.ToString();
        }

        /// <summary>
        /// 窗帘提交开关点设置
        /// </summary>
        /// <param name="rollershade">窗帘</param>
        /// <param name="limiType">0-up限位最高点 1-Down限位最低点</param>
        /// <param name="upLimit">上限位-1为不设置</param>
        /// <param name="downLimit">下限位-1为不设置</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<bool> CommitCurtainLimitPoint(ZigBee.Device.Rollershade rollershade, ZigBee.Device.Rollershade.CurtainPrivateInstalledLimi limiType, int upLimit, int downLimit)
        {
            // response stays null unless both limits are -1, so any other pair sends nothing and
            // the method returns false.
            CommonDevice.SetWritableValueResponAllData response = null;
            if (upLimit == -1 && downLimit == -1)
            {
                //固定设置
                response = await rollershade.SetCurtainInstalledLimitAsync(limiType);
            }
            // Checked in this order: gateway error text first, then a missing reply, then a
            // non-zero Status. The delete and restore methods use the same order.
            string errmsg = RenvetoCheckLogic.Current.CheckCommonErrorCode(response);
            if (errmsg != null)
            {
                ShowTipMsg(errmsg);
                return false;
            }
            else if (response == null || response.setWritableValueResponData == null)
            {
                string strError = Language.StringByID(R.MyInternationalizationString.uCommitCurtainLimitFail);
                strError = UserCenterLogic.CombineGatewayTimeOutMsg(strError, response, null, true);
                ShowTipMsg(strError);
                return false;
            }
            else if (response.setWritableValueResponData.Status != 0)
            {
                string strError = Language.StringByID(R.MyInternationalizationString.uCommitCurtainLimitFail);
                ShowTipMsg(strError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 窗帘删除开关点设置
        /// </summary>
        /// <param name="rollershade">窗帘</param>
        /// <param name="limiType">0-all限位全部 1-down限位最低点 2-up限位最高点</param>
        /// <returns></returns>

        public async System.Threading.Tasks.Task<bool> DeleteCurtainLimitPoint(ZigBee.Device.Rollershade rollershade, ZigBee.Device.Rollershade.LimiType limiType)
        {
            // The reply goes through the same three checks as in CommitCurtainLimitPoint, each
            // using the delete failure text.
            CommonDevice.SetWritableValueResponAllData response = await rollershade.DeleteCurtainLimitsAsync(limiType);
            string errmsg = RenvetoCheckLogic.Current.CheckCommonErrorCode(response);
            if (errmsg != null)
            {
                ShowTipMsg(errmsg);
                return false;
            }
            else if (response == null || response.setWritableValueResponData == null)
            {
                string strError = Language.StringByID(R.MyInternationalizationString.uDeleteCurtainLimitFail);
                strError = UserCenterLogic.CombineGatewayTimeOutMsg(strError, response, null, true);
                ShowTipMsg(strError);
                return false;
            }
            else if (response.setWritableValueResponData.Status != 0)
            {
                string strError = Language.StringByID(R.MyInternationalizationString.uDeleteCurtainLimitFail);
                ShowTipMsg(strError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 窗帘读取limit命令，
        /// </summary>
        /// <param name="rollershade"></param>
        public void SetGetCurtainLimitSettionComand(ZigBee.Device.Rollershade rollershade)
        {
            // Asks for attributes 23, 1, 16 and 17 in one GetDeviceStatus message; nothing here
            // waits for or reads the reply.
            JObject jsonSendData = new JObject();
            jsonSendData.Add("DeviceAddr", rollershade.DeviceAddr);
            jsonSendData.Add("Epoint", rollershade.DeviceEpoint);
            jsonSendData.Add("Cluster_ID", 258);
            jsonSendData.Add("Command", 108);
            JArray attributeArray = new JArray();
            attributeArray.Add(new JObject()
            {
                {"AttriButeId",23}

            });
            attributeArray.Add(new JObject()
            {
                {"AttriButeId",1}

            });
            attributeArray.Add(new JObject()
            {
                {"AttriButeId",16}

            });
            attributeArray.Add(new JObject()
            {
                {"AttriButeId",17}
            });
            JObject dataJson = new JObject();
            dataJson.Add("AttriBute", attributeArray);
            jsonSendData.Add("Data", dataJson);
            // With no gateway, ?. skips the send silently, and no message reaches the user.
            rollershade.Gateway?.Send("GetDeviceStatus", jsonSendData.ToString(), false);
        }

        /// <summary>
        /// 窗帘回归出厂设置
        /// </summary>
        /// <param name="rollershade"></param>
        /// <returns></returns>
        public async Task<bool> RestoreCurtain(ZigBee.Device.Rollershade rollershade)
        {
            // The reply goes through the same three checks as the limit methods, using the restore
            // failure text.
            CommonDevice.SetWritableValueResponAllData response = await rollershade.RestoreCurtainLimitAsync();
            string errmsg = RenvetoCheckLogic.Current.CheckCommonErrorCode(response);
            if (errmsg != null)
            {
                ShowTipMsg(errmsg);
                return false;
            }
            else if (response == null || response.setWritableValueResponData == null)
            {
                string strError = Language.StringByID(R.MyInternationalizationString.uRestoreCurtainFail);
                strError = UserCenterLogic.CombineGatewayTimeOutMsg(strError, response, null, true);
                ShowTipMsg(strError);
                return false;
            }
            else if (response.setWritableValueResponData.Status != 0)
            {
                string strError = Language.StringByID(R.MyInternationalizationString.uRestoreCurtainFail);
                ShowTipMsg(strError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows an error-style dialog; the dialog is created inside RunOnMainThread, so it can be
        /// called from a worker thread.
        /// </summary>
        private void ShowErrorMsg(string msg)
        {
            Application.RunOnMainThread(() =>
            {
                ShowMsgControl showError = new ShowMsgControl(ShowMsgType.Error, msg, null, null, -1);
                showError.Show();
            });
        }

        /// <summary>
        /// Same as ShowErrorMsg but in the tip style, which every failure path in this class uses.
        /// </summary>
        private void ShowTipMsg(string msg)
        {
            Application.RunOnMainThread(() =>
            {
                ShowMsgControl showError = new ShowMsgControl(ShowMsgType.Tip, msg, null, null, -1);
                showError.Show();
            });
        }
    }
}
