/*
 * Reads and writes the light-sensing settings of a PIR sensor behind the gateway. The full
 * parameter block is read and written by building a JSON command whose PassData is a hex string,
 * sending it through RenvetoDeviceCommonLogic.SendJobjectDataToGateway2, and parsing fixed
 * character offsets of the hex reply; the light level count and lux come from async IASZone calls
 * instead. Each method that would contact the gateway first checks
 * Config.Instance.Home.IsVirtually and then returns fixed numbers or goes through
 * TemplateDeviceDataLogic. The public wrappers turn failures into a localized error dialog plus
 * -1, null or false; a lux read with ShowErrorMode other than YES skips the dialog.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Phone.TemplateData;
using Shared.Phone.UserView;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    public class RenvetoDevicePirSensorLogic
    {
        #region Singleton模式，获得当前类实例
        private static RenvetoDevicePirSensorLogic m_Current;
        /// <summary>
        /// Created on first access and reused; the class keeps no instance state, so one instance
        /// serves every caller.
        /// </summary>
        public static RenvetoDevicePirSensorLogic Current
        {
            get
            {
                if (m_Current == null) { m_Current = new RenvetoDevicePirSensorLogic(); }
                return m_Current;
            }
        }
        #endregion

        /// <summary>
        /// Returns the sensor's light level count: 100 in a virtual home, the device value on
        /// success, or -1 after an error message is already on screen, so callers only need to test
        /// for -1.
        /// </summary>
        public async System.Threading.Tasks.Task<int> GetPirLightAbilitySize(IASZone iASZone)
        {
            if (Config.Instance.Home.IsVirtually)
            {
                return 100;
            }

            var rsp = await iASZone.GetPIRLightAbilitySizeAsync("01");
            // Common gateway errors are checked first; a non-null text means one was found, and
            // that text is shown instead of the generic failure text.
            var msg = RenvetoCheckLogic.Current.CheckCommonErrorCode(rsp);
            if (msg != null)
            {
                ShowErrorMsg(msg);
                return -1;
            }

            // A missing response, a base error message or a count of -1 all mean failure; the
            // generic text is combined with timeout text taken from rsp, which may be null here.
            if (rsp == null || rsp.errorMessageBase != null || rsp.LightLevelCount == -1)
            {
                string errorMsg = Language.StringByID(R.MyInternationalizationString.uGetPirSensorLightPerceptionRegulationFail);
                errorMsg = UserCenterLogic.CombineGatewayTimeOutMsg(errorMsg, rsp, null, true);
                ShowErrorMsg(errorMsg);
                return -1;
            }
            else
            {
                return rsp.LightLevelCount;
            }


        }

        /// <summary>
        /// Runs synchronously, since GetPIRSensorParamateAsync returns its result directly. Returns
        /// the parsed parameter block, or null after showing a failure message whenever the inner
        /// method returned null.
        /// </summary>
        public IASZone.ConfigureParamates GetPirSensorLightSettion(IASZone iASZone)
        {
            var rsp = GetPIRSensorParamateAsync(iASZone);
            if (rsp == null || rsp.configureParamates == null)
            {
                string errorMsg = Language.StringByID(R.MyInternationalizationString.uGetPirSensorSettionFail);
                errorMsg = UserCenterLogic.CombineGatewayTimeOutMsg(errorMsg, rsp, null, true);
                ShowErrorMsg(errorMsg);
                return null;
            }
            else
            {
                return rsp.configureParamates;
            }

        }

        /// <summary>
        /// Returns the lux value: 70 in a virtual home, the device value, or -1 on failure; the
        /// failure message is shown only when mode is ShowErrorMode.YES.
        /// </summary>
        public async System.Threading.Tasks.Task<int> GetPirSensorLux(IASZone iASZone, ShowErrorMode mode = ShowErrorMode.YES)
        {
            if (Config.Instance.Home.IsVirtually)
            {
                return 70;
            }

            var rsp = await iASZone.GetPirLuxAbilitySizeAsync("01");
            if (rsp == null || rsp.pirLux == -1)
            {
                string errorMsg = Language.StringByID(R.MyInternationalizationString.uGetPirSensorLuxFail);
                errorMsg = UserCenterLogic.CombineGatewayTimeOutMsg(errorMsg, rsp, null, true);
                if (mode == ShowErrorMode.YES)
                {
                    ShowErrorMsg(errorMsg);
                }
                return -1;
            }
            else
            {
                return rsp.pirLux;
            }


        }

        /// <summary>
        /// Get PIR SENSOR参数请求命令
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public IASZone.ParamatesInfo GetPIRSensorParamateAsync(CommonDevice device)
        {
            // In a virtual home the cached settings come from TemplateDeviceDataLogic and no
            // command is sent.
            if (Config.Instance.Home.IsVirtually)
            {
                return Shared.Phone.TemplateData.TemplateDeviceDataLogic.Current.GetPirSensorLightSettion(device.DeviceAddr, 200);
            }

            string commandText = GetPirSensorParamateCommadText(device.DeviceAddr);
            var result = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway2(device, commandText, "0302", 34, 9, null);
            // A set ErrorMsg or an ErrorMsgDiv of 0 means no usable reply; null is returned
            // without a message, leaving the caller to report it.
            if (result.ErrorMsg != null || result.ErrorMsgDiv == 0)
            {
                return null;
            }
            // ReceiptData is a hex string with two characters per byte, and the fields below sit
            // at fixed character offsets 10 to 33. A string shorter than 34 characters makes the
            // indexing throw, and any non-hex pair makes Convert.ToInt32 throw a FormatException.
            string reciveData = result.ReceiptData;

            IASZone.ConfigureParamates cmdData = new IASZone.ConfigureParamates();


            //Dimmer模式用于控制是否开机关闭PIR and Light sensor的光照指令
            cmdData.levelEnable = (reciveData[10].ToString() + reciveData[11].ToString()) == "01";

            // Single-byte fields are the two characters read as base 16, so "64" gives 100.
            int Data1 = checked(Convert.ToInt32(reciveData[12].ToString() + reciveData[13].ToString(), 16));
            cmdData.levelSize = Data1;

            cmdData.controlDevEnable = (reciveData[14].ToString() + reciveData[15].ToString()) == "01";

            // Two-byte fields arrive low byte first, so the pairs are swapped before parsing:
            // characters 16 to 19 reading "2C01" become "012C", which is 300.
            int Data4 = checked(Convert.ToInt32(reciveData[18].ToString() + reciveData[19].ToString() + reciveData[16].ToString() + reciveData[17].ToString(), 16));
            cmdData.transitionTime = Data4;

            // Same swap for iasReportPeriod: "0500" becomes "0005", which is 5.
            int Data6 = checked(Convert.ToInt32(reciveData[22].ToString() + reciveData[23].ToString() + reciveData[20].ToString() + reciveData[21].ToString(), 16));
            cmdData.iasReportPeriod = Data6;

            // mode and type keep the full byte value here, while the write path sends only 01 or
            // 00 for them.
            int Data8 = checked(Convert.ToInt32(reciveData[24].ToString() + reciveData[25].ToString(), 16));
            cmdData.mode = Data8;

            int Data9 = checked(Convert.ToInt32(reciveData[26].ToString() + reciveData[27].ToString(), 16));
            cmdData.type = Data9;

            int Data20 = Convert.ToInt32(reciveData[28].ToString() + reciveData[29].ToString(), 16);
            cmdData.dimmerOnTime = Data20;

            int Data21 = Convert.ToInt32(reciveData[30].ToString() + reciveData[31].ToString(), 16);
            cmdData.dimmerOffTime = Data21;

            int Data22 = Convert.ToInt32(reciveData[32].ToString() + reciveData[33].ToString(), 16);
            cmdData.dimmerLevel = Data22;

            return new IASZone.ParamatesInfo
            {
                configureParamates = cmdData
            };
        }

        /// <summary>
        /// Builds the same JSON envelope as GetPirSensorSettionCommandText; only PassData differs,
        /// and here it is a fixed string for the parameter query.
        /// </summary>
        private string GetPirSensorParamateCommadText(string DeviceAddr)
        {
            string PassData = "050103010101";

            var cmdAllData = new Newtonsoft.Json.Linq.JObject
            {
                { "DeviceAddr", DeviceAddr },
                { "Epoint", 200 },
                { "Cluster_ID", 64513 },
                { "Command", 0 },
                {
                  "Data", new Newtonsoft.Json.Linq.JObject
                  {
                   { "PassData" , PassData}
                  }
                }
            };

            // JObject.ToString() with no arguments produces indented JSON, which is passed on to
            // the gateway call as is.
            return cmdAllData.ToString();
        }

        /// <summary>
        /// Set PIR SENSOR设置请求命令
        /// </summary>
        /// <param name="device"></param>
        /// <param name="configure"></param>
        /// <returns></returns>
        public bool SetPirSensorSettion(CommonDevice device, IASZone.ConfigureParamates configure)
        {
            // Virtual homes also go through here, because SetPIRSensorParamateAsync returns the
            // TemplateDeviceDataLogic result for them.
            var rsp = SetPIRSensorParamateAsync(device, configure);
            if (rsp == null || rsp.responseData == null)
            {
                string errorMsg = Language.StringByID(R.MyInternationalizationString.uSetPirSensorSettionFail);
                errorMsg = UserCenterLogic.CombineGatewayTimeOutMsg(errorMsg, rsp, null, true);
                ShowErrorMsg(errorMsg);
                return false;
            }

            // A reply arrived, but its status byte is not 0; only the plain failure text is shown,
            // because there is no timeout to report.
            if (rsp.responseData.status != 0)
            {
                string errorMsg = Language.StringByID(R.MyInternationalizationString.uSetPirSensorSettionFail);
                ShowErrorMsg(errorMsg);
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Writes the settings and returns the parsed reply, or null when the gateway call fails;
        /// it shows no message itself and leaves that to SetPirSensorSettion.
        /// </summary>
        public CommonDevice.ResponseAllData SetPIRSensorParamateAsync(CommonDevice device, IASZone.ConfigureParamates configureParamates)
        {
            if (Config.Instance.Home.IsVirtually)
            {
                return Shared.Phone.TemplateData.TemplateDeviceDataLogic.Current.SetPirSensorLightSettion(device.DeviceAddr, 200, configureParamates, null);
            }

            string commandText = GetPirSensorSettionCommandText(device.DeviceAddr, configureParamates);
            var result = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway2(device, commandText, "0002", 16, 9, null);
            if (result.ErrorMsg != null || result.ErrorMsgDiv == 0)
            {
                return null;
            }
            string reciveData = result.ReceiptData;

            CommonDevice.ResponseData cmdData = new CommonDevice.ResponseData();
            // command is the two bytes at characters 10 to 13 swapped to high byte first, so
            // "0300" becomes "0003"; status is the single byte at characters 14 and 15.
            cmdData.command = reciveData[12].ToString() + reciveData[13].ToString() + reciveData[10].ToString() + reciveData[11].ToString();
            cmdData.status = Convert.ToInt32(reciveData[14].ToString() + reciveData[15].ToString(), 16);

            //修改缓存数据
            Shared.Phone.TemplateData.TemplateDeviceDataLogic.Current.SetPirSensorLightSettion(device.DeviceAddr, 200, configureParamates, result.JsonData[0]);

            // By this point the TemplateDeviceDataLogic cache already holds the values just sent,
            // together with the first entry of result.JsonData.
            return new CommonDevice.ResponseAllData
            {
                responseData = cmdData,
            };
        }

        /// <summary>
        /// Set PIR SENSOR参数设置命令文本
        /// </summary>
        /// <param name="DeviceAddr"></param>
        /// <param name="configureParamates"></param>
        /// <returns></returns>
        public string GetPirSensorSettionCommandText(string DeviceAddr, IASZone.ConfigureParamates configureParamates)
        {
            // PassData is empty when configureParamates is null or encoding threw, and the
            // envelope is built anyway.
            string PassData = GetPIRSensorSettionPassData(configureParamates);
            var cmdAllData = new Newtonsoft.Json.Linq.JObject
            {
                { "DeviceAddr", DeviceAddr },
                { "Epoint", 200 },
                { "Cluster_ID", 64513 },
                { "Command", 0 },
                {
                  "Data", new Newtonsoft.Json.Linq.JObject
                  {
                      { "PassData" , PassData}
                  }
                }
            };

            return cmdAllData.ToString();
        }

        /// <summary>
        /// Encodes the settings as a hex frame: a fixed header 10 00 03 01 0C, then attributes 0,
        /// 1, 3, 4, 6, 8, 9, 20 and 21, then the dimmer level. Example: levelEnable true, levelSize
        /// 100, controlDevEnable false, transitionTime 300, iasReportPeriod 5, mode 1, type 0,
        /// dimmerOnTime 10, dimmerOffTime 0 and dimmerLevel 255 give 100003010C 01 64 00 2C01 0500
        /// 01 00 0A 00 FF, written without spaces.
        /// </summary>
        private string GetPIRSensorSettionPassData(IASZone.ConfigureParamates configureParamates)
        {
            string PassData = "";
            string FrType = "10";
            string SerNo = "00";
            string Command = "03";
            string InDevType = "01";
            string AttrNum = "0C";
            string attr0_value = "";
            string attr1_value = "";
            string attr3_value = "";
            string attr4_value = "";
            string attr6_value = "";
            string attr8_value = "";
            string attr9_value = "";
            string attr20_value = "";
            string attr21_value = "";

            // Any exception is swallowed; because PassData is assigned only at the very end, a
            // failure anywhere returns the empty string.
            try
            {
                if (configureParamates != null)
                {
                    //Dimmer模式用于控制是否开机关闭PIR and Light sensor的光照指令
                    if (configureParamates.levelEnable)
                    {
                        attr0_value = "01";
                    }
                    else
                    {
                        attr0_value = "00";
                    }

                    // Zero or negative sizes are sent as 00, and positive ones as their base-16
                    // digits padded to two, so 100 gives 64.
                    if (configureParamates.levelSize > 0)
                    {
                        string strHex2 = Convert.ToString(configureParamates.levelSize, 16);
                        attr1_value = strHex2.ToString().PadLeft(2, '0');
                    }
                    else
                    {
                        attr1_value = "00";
                    }

                    if (configureParamates.controlDevEnable)
                    {
                        attr3_value = "01";
                    }
                    else
                    {
                        attr3_value = "00";
                    }

                    // Both two-byte fields are encoded the same way: pass 0 fills attr4 from
                    // transitionTime, and pass 1 fills attr6 from iasReportPeriod.
                    for (int i = 0; i < 2; i++)
                    {
                        byte[] bytes = new byte[2];
                        if (i == 0)
                        {
                            for (int j = 0; j < 2; j++)
                            {
                                // The low byte goes into bytes[0] and the next byte into bytes[1],
                                // so 300 (0x012C) yields 2C and then 01; bits above 16 are masked
                                // off.
                                bytes[j] = (byte)((configureParamates.transitionTime >> (8 * j)) & 0xFF);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < 2; j++)
                            {
                                bytes[j] = (byte)((configureParamates.iasReportPeriod >> (8 * j)) & 0xFF);
                            }
                        }


                        var byte0 = Convert.ToString(bytes[0], 16);
                        var byte1 = Convert.ToString(bytes[1], 16);

                        // Each byte is padded to two hex digits, so 5 gives 05 and the pair reads
                        // 0500.
                        if (byte0.Length == 1)
                        {
                            byte0 = "0" + byte0;
                        }
                        if (byte1.Length == 1)
                        {
                            byte1 = "0" + byte1;
                        }

                        if (i == 0)
                        {
                            attr4_value = (byte0 + byte1).ToUpper();
                        }
                        else
                        {
                            attr6_value = (byte0 + byte1).ToUpper();
                        }
                    }


                    // Only the value 1 is sent as 01; every other mode becomes 00, and type below
                    // follows the same rule.
                    if (configureParamates.mode == 1)
                    {
                        attr8_value = "01";
                    }
                    else
                    {
                        attr8_value = "00";
                    }

                    if (configureParamates.type == 1)
                    {
                        attr9_value = "01";
                    }
                    else
                    {
                        attr9_value = "00";
                    }

                    // Same padding as levelSize: 10 gives a, padded to 0a, then uppercased to 0A.
                    if (configureParamates.dimmerOnTime > 0)
                    {
                        string strHex2 = Convert.ToString(configureParamates.dimmerOnTime, 16);
                        attr20_value = strHex2.ToString().PadLeft(2, '0');
                    }
                    else
                    {
                        attr20_value = "00";
                    }
                    attr20_value = attr20_value.ToUpper();

                    if (configureParamates.dimmerOffTime > 0)
                    {
                        string strHex2 = Convert.ToString(configureParamates.dimmerOffTime, 16);
                        attr21_value = strHex2.ToString().PadLeft(2, '0');
                    }
                    else
                    {
                        attr21_value = "00";
                    }
                    attr21_value = attr21_value.ToUpper();

                    string str = "";
                    System.Text.StringBuilder wSB = new System.Text.StringBuilder();
                    // A dimmer level from 0 to 255 yields one or two hex digits and is padded to
                    // two. A value needing more digits, including a negative one, which
                    // Convert.ToString renders as eight digits, falls to the default case and adds
                    // nothing.
                    string strHex3 = Convert.ToString(configureParamates.dimmerLevel, 16);
                    switch (strHex3.Length)
                    {
                        case 1:
                            str = "0" + strHex3;
                            break;
                        case 2:
                            str = strHex3;
                            break;
                        default:
                            break;
                    }
                    wSB.Append(str.ToUpper());

                    // The attribute order after the 10-character header matches the offsets
                    // GetPIRSensorParamateAsync parses from character 10 onward.
                    PassData = FrType + SerNo + Command + InDevType + AttrNum + attr0_value + attr1_value + attr3_value + attr4_value + attr6_value + attr8_value + attr9_value + attr20_value + attr21_value + wSB;
                }
            }
            catch { }

            return PassData;
        }

        /// <summary>
        /// The dialog is marshalled to the main thread, so callers on any thread, including
        /// continuations after await, can report failures.
        /// </summary>
        private void ShowErrorMsg(string msg)
        {
            Application.RunOnMainThread(() =>
            {
                new ShowMsgControl(ShowMsgType.Error, msg, null, null, -1).Show();
            });
        }

        /// <summary>
        /// Same as ShowErrorMsg, but uses the Tip style.
        /// </summary>
        private void ShowTipMsg(string msg)
        {
            Application.RunOnMainThread(() =>
            {
                new ShowMsgControl(ShowMsgType.Tip, msg, null, null, -1).Show();
            });
        }
    }
}
