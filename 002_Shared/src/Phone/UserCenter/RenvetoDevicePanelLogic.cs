/*
 * Reads and writes a ZigBee key panel's settings through the gateway: key on/off colours, key and
 * indicator brightness, energy-saving mode, vibration, proximity sensing, temperature correction
 * and dry-contact functions. Most gateway methods wrap a hex PassData string in a JSON object
 * (DeviceAddr, Epoint 200, Cluster_ID 0xfc01, Command 0), send it with
 * RenvetoDeviceCommonLogic.SendJobjectDataToGateway2, and read fixed character pairs of the hex
 * ReceiptData reply. When the home is virtual they call TemplateDeviceDataLogic instead, and the
 * gateway setters also pass the reply JSON to it after success. Failures are shown in message
 * boxes on the main thread and reach callers as null or false. Dry-contact function lists are
 * cached per device in a dictionary that is loaded from a local file when the instance is built
 * and saved back after every fetch.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using ZigBee.Device;
using static ZigBee.Device.Panel;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// Stateless apart from the dry-contact cache, so every panel is handled by the single shared
    /// instance and the panel to act on is always passed in.
    /// </summary>
    public class RenvetoDevicePanelLogic
    {
        #region 单实例

        /// <summary>
        /// Backing field for Current; stays null until the first read of Current builds the
        /// instance.
        /// </summary>
        private static RenvetoDevicePanelLogic m_Current;

        /// <summary>
        /// Created on first access with a plain null check, so the constructor (and its file load)
        /// runs then, not at type load.
        /// </summary>
        public static RenvetoDevicePanelLogic Current
        {
            get
            {
                if(m_Current == null)
                {
                    m_Current = new RenvetoDevicePanelLogic();
                }
                return m_Current;
            }
        }

        #endregion 单实例

        #region constructor

        /// <summary>
        /// Fills dicDryContactFunction from the local file so cached function lists survive app
        /// restarts.
        /// </summary>
        public RenvetoDevicePanelLogic()
        {
            LoadDryContactFunctionFromLocaltion();

        }

        #endregion

        #region property

        /// <summary>
        /// 干节点功能的内存结构
        /// </summary>
        Dictionary<string, DryContactFunctionInfo> dicDryContactFunction = new Dictionary<string, DryContactFunctionInfo>();


        /// <summary>
        /// Cached dry-contact function codes for one device: the first-level list, second-level
        /// lists keyed by a first-level code, and third-level lists keyed by a second-level code.
        /// Its public fields are what JSON serialisation writes to and reads from the cache file.
        /// </summary>
        private class DryContactFunctionInfo
        {
            /// <summary>
            /// Null means the first level has never been fetched; GetDryContactFunction uses that
            /// to decide whether to ask the device.
            /// </summary>
            public List<int> listLevel1;

            /// <summary>
            /// Key is the first-level code that was queried; value is the list the device returned
            /// for it.
            /// </summary>
            public Dictionary<int, List<int>> dicLevel2 = new Dictionary<int, List<int>>();

            /// <summary>
            /// Keyed by the second-level code alone, so third-level lists fetched under different
            /// first-level codes but the same second-level code replace each other.
            /// </summary>
            public Dictionary<int, List<int>> dicLevel3 = new Dictionary<int, List<int>>();
        }

        #endregion

        #region public method

        /// <summary>
        /// 面板获取开启和关闭颜色信息
        /// </summary>
        /// <param name="panel"></param>
        /// <returns></returns>
        public KeyColorData GetPanelEpointColorInfo(CommonDevice panel)
        {
            // The endpoint number is cast straight to KeyNum, so endpoint 3 asks about the KeyNum
            // whose value is 3.
            var keyNum = (KeyNum)panel.DeviceEpoint;
            KeyColorDataResponseAllData result = GetPanelColorInfoAsync(panel, keyNum);
            // Common error codes are checked first; only after that does a null result or a null
            // keyColorData produce the generic read-failure message.
            var errInfo = RenvetoCheckLogic.Current.CheckCommonErrorCode(result);
            if(errInfo != null)
            {
                ShowErrorMsg(errInfo);
                return null;
            }
            if (result == null || result.keyColorData == null)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uGetPanelColorRegulationInfoFail);
                ShowErrorMsg(msg);
                return null;
            }
            return result.keyColorData;
        }

        /// <summary>
        /// 面板获取开启和关闭颜色信息
        /// </summary>
        /// <param name="panel"></param>
        /// <returns></returns>
        public KeyColorData GetPanelColorInfo(CommonDevice panel)
        {
            // Sets the caller's device object to endpoint 1 before reading, so the device keeps
            // endpoint 1 after this call.
            panel.DeviceEpoint = 1;
            var keyNum = (KeyNum)panel.DeviceEpoint;
            KeyColorDataResponseAllData result = GetPanelColorInfoAsync(panel, keyNum);
            var errInfo = RenvetoCheckLogic.Current.CheckCommonErrorCode(result);
            if (errInfo != null)
            {
                ShowErrorMsg(errInfo);
                return null;
            }
            if (result == null || result.keyColorData == null)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uGetPanelColorRegulationInfoFail);
                ShowErrorMsg(msg);
                return null;
            }
            return result.keyColorData;
        }

        /// <summary>
        /// 面板获取开启和关闭颜色信息（网关特殊命令）
        /// </summary>
        /// <param name="device"></param>
        /// <param name="keyNum"></param>
        /// <returns></returns>
        public KeyColorDataResponseAllData GetPanelColorInfoAsync(CommonDevice device, KeyNum keyNum)
        {
            //虚拟设备
            if (Common.Config.Instance.Home.IsVirtually)
            {
                // In a virtual home the colours come from the template data store, with no gateway
                // traffic.
                return TemplateData.TemplateDeviceDataLogic.Current.GetPanelColorInfo(device.DeviceAddr, device.DeviceEpoint, keyNum);
            }

            // The key number becomes two upper-case hex digits; for example key 12 gives "c", then
            // "C", then "0C", which is appended to the fixed request prefix.
            var keyNumStr = Convert.ToString((int)keyNum,16).ToUpper().PadLeft(2,'0');
            var passDataStr = "0504040101" + keyNumStr;

            var buildObj = new JObject(
                new JProperty("DeviceAddr", device.DeviceAddr),//设备地址
                new JProperty("Epoint", 200),
                new JProperty("Cluster_ID", 0xfc01),
                new JProperty("Command", 0x00),
                new JProperty("Data",
                    new JObject(
                    new JProperty("PassData", passDataStr))));

            // The JSON is sent as a string; the reply fields used afterwards are ErrorMsg,
            // ErrorMsgDiv and ReceiptData.
            var result = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway2(device, buildObj.ToString(), "0405", 24, 9);//获取执行命令结果
            // A gateway error text or an ErrorMsgDiv of 0 returns null without a message; the
            // calling methods then report the failure.
            if (result.ErrorMsg != null || result.ErrorMsgDiv == 0) return null;

            var receiptStr = result.ReceiptData;

            ZigBee.Device.Panel.KeyColorData keyColorData = new ZigBee.Device.Panel.KeyColorData();
            // ReceiptData is a hex string in which each two characters form one byte; characters
            // 12 to 23 give open R, G, B then close R, G, B, kept as two-character hex text and
            // not converted to numbers.
            keyColorData.OpenColorR = receiptStr[12].ToString() + receiptStr[13].ToString();
            keyColorData.OpenColorG = receiptStr[14].ToString() + receiptStr[15].ToString();
            keyColorData.OpenColorB = receiptStr[16].ToString() + receiptStr[17].ToString();
            keyColorData.CloseColorR = receiptStr[18].ToString() + receiptStr[19].ToString();
            keyColorData.CloseColorG = receiptStr[20].ToString() + receiptStr[21].ToString();
            keyColorData.CloseColorB = receiptStr[22].ToString() + receiptStr[23].ToString();

            //keyNum的值替换下
            var tempKeyNum = receiptStr[10].ToString() + receiptStr[11].ToString(); //替换后的KeyNum
            // The key number in the reply (characters 10 and 11) replaces the requested one; for
            // example "0C" parses to 12 and becomes KeyNum 12.
            int tempKeyNumInt = Convert.ToInt32(tempKeyNum, 16);

            keyColorData.keyNum = (KeyNum)tempKeyNumInt;

            KeyColorDataResponseAllData keyColorDataResponseAllData = new KeyColorDataResponseAllData();
            keyColorDataResponseAllData.keyColorData = keyColorData;

            return keyColorDataResponseAllData;
        }

        /// <summary>
        /// 设置面板开启和关闭状态
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="colorData"></param>
        /// <returns></returns>
        public bool SetPanelEpointColorInfo(CommonDevice panel, KeyColorData colorData)
        {
            // Builds a status object in which only the key matching the panel's endpoint is
            // marked, so the colour write targets that key alone.
            var keyNumStatus = new KeyNumStatus();
            // 把发送的指令的值进行切换。
            System.Type mod = keyNumStatus.GetType();
            // Reflection sets the public field named "Key" plus the endpoint number, e.g. endpoint
            // 4 sets Key4 to true; an endpoint with no matching field makes InvokeMember throw,
            // and nothing here catches it.
            mod.InvokeMember("Key" + panel.DeviceEpoint.ToString(), System.Reflection.BindingFlags.SetField, null, keyNumStatus, new object[] { true });

            CommonDevice.ResponseAllData result = SetPanelColorInfoAsync(panel, colorData, keyNumStatus);
            // A null result covers both a gateway failure and the virtual path returning nothing.
            if (result == null || result.responseData == null)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uSetPanelPilolightSettionFail);
                ShowErrorMsg(msg);
                return false;
            }
            // Any non-zero status byte from the panel counts as failure and shows the same message
            // as a missing reply.
            if (result.responseData.status != 0)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uSetPanelPilolightSettionFail);
                ShowErrorMsg(msg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 面板设置开启和关闭状态
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="colorData"></param>
        /// <returns></returns>
        public bool SetPanelColorInfo(CommonDevice panel, KeyColorData colorData)
        {
            // Always targets key 1 only, whatever the device's endpoint.
            var keyNumStatus = new KeyNumStatus();
            keyNumStatus.Key1 = true;
            CommonDevice.ResponseAllData result = SetPanelColorInfoAsync(panel, colorData, keyNumStatus);
            if (result == null || result.responseData == null)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uSetPanelPilolightSettionFail);
                ShowErrorMsg(msg);
                return false;
            }
            if (result.responseData.status != 0)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uSetPanelPilolightSettionFail);
                ShowErrorMsg(msg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 设置面板开启关闭状态（网关特殊命令）
        /// </summary>
        /// <param name="device"></param>
        /// <param name="keyColorData"></param>
        /// <param name="keyNumStatus"></param>
        /// <returns></returns>
        public CommonDevice.ResponseAllData SetPanelColorInfoAsync(CommonDevice device, ZigBee.Device.Panel.KeyColorData keyColorData, KeyNumStatus keyNumStatus)
        {
            //虚拟设备
            if (Common.Config.Instance.Home.IsVirtually)
            {
                // Virtual homes store the colours in the template data with no reply JSON.
                return TemplateData.TemplateDeviceDataLogic.Current.SetPanelColorInfo(device.DeviceAddr, device.DeviceEpoint, keyColorData, keyNumStatus, null);
            }

            // Builds the full JSON command text, including the key mask and six colour bytes.
            var passdata = GetPanelColorCommandText(device.DeviceAddr, keyColorData, keyNumStatus);
            var result = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway2(device, passdata, "0002", 16, 9);//获取执行命令结果
            if (result.ErrorMsg != null || result.ErrorMsgDiv == 0) return null;

            //解析回复信息
            var sceneStr = result.ReceiptData;

            CommonDevice.ResponseData responseData = new CommonDevice.ResponseData();

            // The two reply bytes at characters 10 to 13 are swapped into the command text; for
            // example "ABCD" there yields "CDAB".
            responseData.command = sceneStr[12].ToString() + sceneStr[13].ToString() + sceneStr[10].ToString() + sceneStr[11].ToString();
            // Characters 14 and 15 give the status byte; "00" parses to 0, which the calling
            // methods treat as success.
            responseData.status = Convert.ToInt32(sceneStr[14].ToString() + sceneStr[15].ToString(), 16);

            // Runs after a gateway reply, so the template data records the colours together with
            // the first reply JSON.
            TemplateData.TemplateDeviceDataLogic.Current.SetPanelColorInfo(device.DeviceAddr, device.DeviceEpoint, keyColorData, keyNumStatus, result.JsonData[0]);

            CommonDevice.ResponseAllData responseAllData = new CommonDevice.ResponseAllData();
            responseAllData.responseData = responseData;

            return responseAllData;
        }

        /// <summary>
        /// 得到面板开启和关闭状态命令文本
        /// </summary>
        /// <param name="DeviceAddr"></param>
        /// <param name="keyColorData"></param>
        /// <param name="keyNumStatus"></param>
        /// <returns></returns>
        public string GetPanelColorCommandText(string DeviceAddr, ZigBee.Device.Panel.KeyColorData keyColorData, KeyNumStatus keyNumStatus)
        {
            var passData = GetPanelColorPassData(keyColorData, keyNumStatus);

            var buildObj = new JObject(
                new JProperty("DeviceAddr", DeviceAddr),//设备地址
                new JProperty("Epoint", 200),
                new JProperty("Cluster_ID", 0xfc01),
                new JProperty("Command", 0x00),
                new JProperty("Data",
                    new JObject(
                    new JProperty("PassData", passData))));

            return buildObj.ToString();
        }

        /// <summary>
        /// Returns an empty string when any step throws, such as a missing Key field on
        /// KeyNumStatus or a null colour value, because the catch below swallows the exception.
        /// </summary>
        private string GetPanelColorPassData(ZigBee.Device.Panel.KeyColorData keyColorData, KeyNumStatus keyNumStatus)
        {
            string StrResult = "";
            string StrPacketHead = "0c";
            string StrControlId = "01";
            string StrClusterId = "04";
            string StrClusterCode = "01";
            string strlength = "08";
            int num = 0;

            try
            {
                // 确定该指令属性值。
                for (int i = 1; i <= 16; i++)
                {
                    // 按属性名称取属性值
                    System.Type mod = keyNumStatus.GetType();
                    // Reads the public boolean fields Key1 to Key16 by name; each one that is true
                    // sets one bit of a 16-bit mask.
                    var objKeyNumStatus = mod.InvokeMember("Key" + i.ToString(), System.Reflection.BindingFlags.GetField, null, keyNumStatus, null);

                    Int32 val = 0;
                    if (Convert.ToBoolean(objKeyNumStatus))// 获取值并计算
                    {
                        val = 1;
                    }
                    // Key i contributes bit i-1: Key1 adds 1, Key3 adds 4, Key16 adds 32768.
                    var val2 = (int)Math.Pow(2, i - 1);

                    num = num + (val * val2);
                }

                // The mask is written as four upper-case hex digits; with Key1 and Key3 set, num
                // is 5 and gives "0005".
                string KeyNumValue = num.ToString("X4");

                char[] chs = KeyNumValue.ToCharArray();
                // The two bytes are swapped so the low byte comes first: "0005" becomes "0500",
                // and all 16 keys give "FFFF".
                string tempKeyNumValue = chs[2].ToString() + chs[3].ToString() + chs[0].ToString() + chs[1].ToString();

                //开启颜色Red
                string tempOpenColorR = "";
                StringBuilder openColorR = new StringBuilder();
                string textOpenColorR = keyColorData.OpenColorR.ToString();
                // Colour text of one character gains a leading zero ("F" becomes "0F"); two
                // characters are kept; any other length leaves red as an empty string.
                switch (textOpenColorR.Length)
                {
                    case 1:
                        tempOpenColorR = "0" + textOpenColorR;
                        break;
                    case 2:
                        tempOpenColorR = textOpenColorR;
                        break;
                    default:
                        break;
                }
                openColorR.Append(tempOpenColorR.ToUpper());

                //开启颜色Green
                string tempOpenColorG = tempOpenColorR;
                // Green starts from red's padded text, so a green value whose text is not one or
                // two characters long repeats red's value; blue and the three close colours chain
                // from the previous colour in the same way.
                StringBuilder openColorG = new StringBuilder();
                string textOpenColorG = keyColorData.OpenColorG.ToString();
                switch (textOpenColorG.Length)
                {
                    case 1:
                        tempOpenColorG = "0" + textOpenColorG;
                        break;
                    case 2:
                        tempOpenColorG = textOpenColorG;
                        break;
                    default:
                        break;
                }
                openColorG.Append(tempOpenColorG.ToUpper());

                //开启颜色Blue
                string tempOpenColorB = tempOpenColorG;
                StringBuilder openColorB = new StringBuilder();
                string textOpenColorB = keyColorData.OpenColorB.ToString();
                switch (textOpenColorB.Length)
                {
                    case 1:
                        tempOpenColorB = "0" + textOpenColorB;
                        break;
                    case 2:
                        tempOpenColorB = textOpenColorB;
                        break;
                    default:
                        break;
                }
                openColorB.Append(tempOpenColorB.ToUpper());

                //关闭颜色Red
                string tempCloseColorR = tempOpenColorB;
                StringBuilder closeColorR = new StringBuilder();
                string textCloseColorR = keyColorData.CloseColorR.ToString();
                switch (textCloseColorR.Length)
                {
                    case 1:
                        tempCloseColorR = "0" + textCloseColorR;
                        break;
                    case 2:
                        tempCloseColorR = textCloseColorR;
                        break;
                    default:
                        break;
                }
                closeColorR.Append(tempCloseColorR.ToUpper());

                //关闭颜色Green
                string tempCloseColorG = tempCloseColorR;
                StringBuilder closeColorG = new StringBuilder();
                string textCloseColorG = keyColorData.CloseColorG.ToString();
                switch (textCloseColorG.Length)
                {
                    case 1:
                        tempCloseColorG = "0" + textCloseColorG;
                        break;
                    case 2:
                        tempCloseColorG = textCloseColorG;
                        break;
                    default:
                        break;
                }
                closeColorG.Append(tempCloseColorG.ToUpper());

                //关闭颜色Blue
                string tempCloseColorB = tempCloseColorG;
                StringBuilder closeColorB = new StringBuilder();
                string textCloseColorB = keyColorData.CloseColorB.ToString();
                switch (textCloseColorB.Length)
                {
                    case 1:
                        tempCloseColorB = "0" + textCloseColorB;
                        break;
                    case 2:
                        tempCloseColorB = textCloseColorB;
                        break;
                    default:
                        break;
                }
                closeColorB.Append(tempCloseColorB.ToUpper());

                // The packet is the five fixed fields, the swapped key mask, then open R, G, B and
                // close R, G, B, each as two upper-case hex digits.
                if (keyColorData != null)
                {
                    StrResult = StrPacketHead + StrControlId + StrClusterId + StrClusterCode + strlength + tempKeyNumValue +
                        openColorR.ToString() + openColorG.ToString() + openColorB.ToString() +
                        closeColorR.ToString() + closeColorG.ToString() + closeColorB.ToString();
                }
            }
            catch
            {

            }

            // Empty when building failed; the caller still wraps and sends it.
            return StrResult;
        }

        /// <summary>
        /// 获取灯光设置
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public PanelSwitchLevelInfo GetDeviceLightSettion(CommonDevice device)
        {
            //虚拟设备
            if (Common.Config.Instance.Home.IsVirtually)
            {
                return TemplateData.TemplateDeviceDataLogic.Current.GetDeviceLightSettion(device.DeviceAddr, 200);
            }
            // Fixed read request for the two brightness levels; it has no variable part.
            string passData = "050604010101";

            var buildObj = new JObject(
                new JProperty("DeviceAddr", device.DeviceAddr),//设备地址
                new JProperty("Epoint", 200),
                new JProperty("Cluster_ID", 0xfc01),
                new JProperty("Command", 0x00),
                new JProperty("Data",
                    new JObject(
                    new JProperty("PassData", passData))));

            string passDataz = buildObj.ToString();

            // Sends the read request; on failure the brightness-read error text is shown and null
            // returned.
            var result = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway2(device, passDataz, "0407", 14, 9);//获取执行命令结果

            if (result.ErrorMsg != null || result.ErrorMsgDiv == 0)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uGetPanelLightRegulationInfoFail);

                ShowErrorMsg(msg);

                return null;
            }

            //解析回复信息
            string sceneStr = result.ReceiptData;

            // The reply gives the key brightness as the byte at characters 10 and 11 and the
            // indicator brightness at 12 and 13; for example "4B" and "32" give 75 and 50.
            int opSeg1 = Convert.ToInt32(sceneStr[10].ToString() + sceneStr[11].ToString(), 16);

            int opSeg2 = Convert.ToInt32(sceneStr[12].ToString() + sceneStr[13].ToString(), 16);

            return new PanelSwitchLevelInfo() { panelDirectionsLevel = opSeg1, panelBacklightLevel = opSeg2 };
        }

        /// <summary>
        /// 设置按键亮度或指示灯亮度
        /// </summary>
        /// <param name="device"></param>
        /// <param name="directionsLevel">按键亮度设置</param>
        /// <param name="backlightLevel">指示灯亮度</param>
        /// <returns></returns>
        public bool SetDeviceLightSettion(CommonDevice device, int directionsLevel, int backlightLevel)
        {
            //虚拟设备
            if (Common.Config.Instance.Home.IsVirtually)
            {
                // Virtual homes store the levels in the template data only.
                return TemplateData.TemplateDeviceDataLogic.Current.SetDeviceLightSettion(device.DeviceAddr, 200, directionsLevel, backlightLevel, null);
            }

            var passdata = GetPanelLevelCommadText(device.DeviceAddr, directionsLevel, backlightLevel);
            var result = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway2(device, passdata, "0002", 16, 9);

            // A gateway error text is shown as given; an ErrorMsgDiv of 0 instead shows the
            // set-failure text combined with the gateway timeout information.
            if (result.ErrorMsg != null)
            {
                ShowTipMsg(result.ErrorMsg);
                return false;
            }
            else
            {
                if (result.ErrorMsgDiv == 0)
                {
                    var msg = Language.StringByID(R.MyInternationalizationString.uSetLightRegulationFail);

                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, result);

                    ShowTipMsg(msg);

                    return false;
                }

                // The status byte sits at characters 14 and 15 of the reply; only 0 counts as
                // success.
                int status = Convert.ToInt32(result.ReceiptData[14].ToString() + result.ReceiptData[15].ToString(), 16);

                if (status != 0)
                {
                    var msg = Language.StringByID(R.MyInternationalizationString.uSetLightRegulationFail);

                    ShowTipMsg(msg);

                    return false;
                }
                // The template data is updated only after the panel reports success, together with
                // the first reply JSON.
                TemplateData.TemplateDeviceDataLogic.Current.SetDeviceLightSettion(device.DeviceAddr, 200, directionsLevel, backlightLevel, result.JsonData[0]);
                return true;
            }
        }

        /// <summary>
        /// 得到面板按键亮度和指示灯亮度设置命令文本
        /// </summary>
        /// <param name="DeviceAddr"></param>
        /// <param name="directionsLevel"></param>
        /// <param name="backlightLevel"></param>
        /// <returns></returns>
        public string GetPanelLevelCommadText(string DeviceAddr, int directionsLevel, int backlightLevel)
        {
            // Turns the two levels into the hex PassData string before wrapping it in the JSON
            // command.
            var passData = GetSetPanelLevelPassData(directionsLevel, backlightLevel);

            var buildObj = new JObject(
                new JProperty("DeviceAddr", DeviceAddr),//设备地址
                new JProperty("Epoint", 200),
                new JProperty("Cluster_ID", 0xfc01),
                new JProperty("Command", 0x00),
                new JProperty("Data",
                    new JObject(
                    new JProperty("PassData", passData))));

            return buildObj.ToString();
        }

        /// <summary>
        /// 设置面板按键亮度和指示灯亮度passData
        /// </summary>
        /// <param name="level1"></param>
        /// <param name="level2"></param>
        /// <returns></returns>
        private string GetSetPanelLevelPassData(int level1, int level2)
        {
            // Builds the brightness PassData: five fixed fields followed by one byte for each
            // level. An exception leaves an empty string.
            string StrResult = "";
            string StrPacketHead = "06";
            string StrControlId = "02";
            string StrClusterId = "04";
            string StrClusterCode = "01";
            string strlength = "02";
            string tempOpSeg1 = "";
            string tempOpSeg2 = "";

            try
            {
                StringBuilder opSeg1 = new StringBuilder();
                StringBuilder opSeg2 = new StringBuilder();

                // Levels become lower-case hex that is padded and upper-cased below; for example
                // 100 gives "64" and 5 gives "5", which becomes "05".
                string tempopSeg1 = Convert.ToString(level1, 16);
                string tempopSeg2 = Convert.ToString(level2, 16);

                // Only one or two hex digits are used; a level of 256 or more, or a negative one,
                // gives an empty field, so the packet is shorter than normal.
                switch (tempopSeg1.Length)
                {
                    case 1:
                        tempOpSeg1 = "0" + tempopSeg1;
                        break;
                    case 2:
                        tempOpSeg1 = tempopSeg1;
                        break;
                    default:
                        break;
                }

                switch (tempopSeg2.Length)
                {
                    case 1:
                        tempOpSeg2 = "0" + tempopSeg2;
                        break;
                    case 2:
                        tempOpSeg2 = tempopSeg2;
                        break;
                    default:
                        break;
                }

                opSeg1.Append(tempOpSeg1.ToString().ToUpper());

                opSeg2.Append(tempOpSeg2.ToString().ToUpper());

                // For levels 100 and 5 this appends "64" and "05" after the fixed fields.
                StrResult = StrPacketHead + StrControlId + StrClusterId + StrClusterCode + strlength + opSeg1.ToString() + opSeg2.ToString();
            }
            catch
            {

            }
            return StrResult;
        }

        /// <summary>
        /// 获取接近感应
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public async Task<PanelProximitySensorInfo> GetDeviceProximitySensorsSettion(CommonDevice device)
        {
            // A temporary Panel copies the address, endpoint and gateway id so the ZigBee call
            // goes to the right device through the right gateway.
            ZigBee.Device.Panel panel = new ZigBee.Device.Panel();
            panel.DeviceAddr = device.DeviceAddr;
            panel.DeviceEpoint = device.DeviceEpoint;
            panel.CurrentGateWayId = device.CurrentGateWayId;
            // Reads the proximity sensor settings through the Panel API and not the raw PassData
            // path.
            var info = await panel.GetProximitySensorAsync("01");
            panel = null;
            var errInfo = RenvetoCheckLogic.Current.CheckCommonErrorCode(info);
            if(errInfo != null)
            {
                ShowErrorMsg(errInfo);
                return null;
            }
            // A non-empty errorMessageBase counts as failure even when sensor data came back.
            if (info == null || info.panelProximitySensorInfo == null || !string.IsNullOrEmpty(info.errorMessageBase))

            {
                var msg = Language.StringByID(R.MyInternationalizationString.GetPanelProximityFail);

                ShowErrorMsg(msg);

                return null;
            }

            return info.panelProximitySensorInfo;
        }

        /// <summary>
        /// 面板接近感应器设置开启或关闭
        /// </summary>
        /// <param name="device"></param>
        /// <param name="sensorEnable"></param>
        /// <returns></returns>
        public async Task<bool> SetProximitySensorStatus(CommonDevice device, bool sensorEnable)
        {
            // Same temporary Panel set-up as the proximity read, copying address, endpoint and
            // gateway id.
            ZigBee.Device.Panel panel = new ZigBee.Device.Panel();
            panel.DeviceAddr = device.DeviceAddr;
            panel.DeviceEpoint = device.DeviceEpoint;
            panel.CurrentGateWayId = device.CurrentGateWayId;
            // Passes the requested on/off state straight to the Panel API.
            var sceener = await panel.SetProximitySensor(sensorEnable);
            panel = null;
            var errInfo = RenvetoCheckLogic.Current.CheckCommonErrorCode(sceener);
            if (errInfo != null)
            {
                ShowErrorMsg(errInfo);
                return false;
            }

            // A missing reply shows the failure message combined with the gateway timeout
            // information, as a tip instead of an error box.
            if (sceener == null || sceener.responseData == null)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.SetPannelProximityFail);

                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, sceener);

                ShowTipMsg(msg);

                return false;
            }
            return true;
        }

        /// <summary>
        /// 面板温度纠正
        /// </summary>
        /// <param name="device"></param>
        /// <param name="correctValue">纠正值</param>
        /// <param name="direction">纠正方向</param>
        /// <param name="type">纠正类型</param>
        /// <returns></returns>
        public async Task<bool> CorrectTemperature(CommonDevice device, double correctValue, int direction = 0, int type = 0)
        {
            ZigBee.Device.Panel panel = new ZigBee.Device.Panel();
            panel.DeviceAddr = device.DeviceAddr;
            // Forces endpoint 200, the same endpoint the gateway commands in this class use,
            // whatever the device's own endpoint is.
            panel.DeviceEpoint = 200;
            panel.CurrentGateWayId = device.CurrentGateWayId;

            // direction and type default to 0 and are passed through unchanged with the correction
            // value.
            var sceener = await panel.CorrectTemperature(correctValue, direction, type);
            panel = null;
            var errInfo = RenvetoCheckLogic.Current.CheckCommonErrorCode(sceener);
            if (errInfo != null)
            {
                ShowErrorMsg(errInfo);
                return false;
            }
            if (sceener == null || sceener.responseData == null)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.DataCorrectionFailed);

                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, sceener);

                ShowTipMsg(msg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取设备节能模式详情
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public PanelSaveEnergyModeInfo GetDeviceEnergyConservationMode(CommonDevice device)
        {
            //虚拟设备
            if (Common.Config.Instance.Home.IsVirtually)
            {
                return TemplateData.TemplateDeviceDataLogic.Current.GetDeviceEnergyConservationMode(device.DeviceAddr, 200);
            }
            // Fixed read request for the energy-saving settings.
            string passData = "050804010101";

            var buildObj = new JObject(
                new JProperty("DeviceAddr", device.DeviceAddr),//设备地址
                new JProperty("Epoint", 200),
                new JProperty("Cluster_ID", 0xfc01),
                new JProperty("Command", 0x00),
                new JProperty("Data",
                    new JObject(
                    new JProperty("PassData", passData))));

            string passDataz = buildObj.ToString();

            // Unlike the other reads, this call also passes a list holding 18 into the send.
            var result = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway2(device, passDataz, "0409", 16, 9, new List<int>() { 18 });//获取执行命令结果

            if (result.ErrorMsg != null)
            {
                ShowTipMsg(result.ErrorMsg);

                return null;
            }
            if (result.ErrorMsgDiv == 0)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uGetPanelEnergyConservationInfoFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, result);

                ShowErrorMsg(msg);
                return null;
            }

            //解析回复信息
            PanelSaveEnergyModeInfo energyMode = new PanelSaveEnergyModeInfo();

            // Characters 10 and 11 equal to "01" mean enabled; any other byte means disabled.
            if (result.ReceiptData[10].ToString() + result.ReceiptData[11].ToString() == "01")
            {
                energyMode.enable = true;
            }
            else
            {
                energyMode.enable = false;
            }

            // An 18-character reply holds a two-byte time with the low byte first: "3C00" is
            // swapped to "003C", giving 60, and the level follows at characters 16 and 17. Any
            // other length reads a one-byte time at 12 and 13 and the level at 14 and 15.
            if (result.ReceiptData.Length == 18)
            {
                energyMode.time = Convert.ToInt32(result.ReceiptData[14].ToString() + result.ReceiptData[15].ToString() + result.ReceiptData[12].ToString() + result.ReceiptData[13].ToString(), 16);

                energyMode.level = Convert.ToInt32(result.ReceiptData[16].ToString() + result.ReceiptData[17].ToString(), 16);
            }
            else
            {
                energyMode.time = Convert.ToInt32(result.ReceiptData[12].ToString() + result.ReceiptData[13].ToString(), 16);

                energyMode.level = Convert.ToInt32(result.ReceiptData[14].ToString() + result.ReceiptData[15].ToString(), 16);
            }

            return energyMode;
        }

        /// <summary>
        /// 按键面板模式设置
        /// </summary>
        /// <param name="device"></param>
        /// <param name="modeEnable"></param>
        /// <param name="modeTime"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public bool SetDeviceEnergyConservationMode(CommonDevice device, bool modeEnable, int modeTime, int level)
        {
            //虚拟设备
            if (Common.Config.Instance.Home.IsVirtually)
            {
                // Virtual homes write the settings to the template data only.
                return TemplateData.TemplateDeviceDataLogic.Current.SetDeviceEnergyConservationMode(device.DeviceAddr, 200, modeEnable, modeTime, level, null);
            }

            // Builds the PassData from the enable flag, time and level; a time of -1 is sent as
            // 60.
            var passdata = GetDeviceEnergyConservationModeCommandText(device.DeviceAddr, modeEnable, modeTime, level);
            var result = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway2(device, passdata, "0002", 16, 9);

            // A gateway error text is shown as is; an ErrorMsgDiv of 0 shows the set-failure text
            // combined with the gateway timeout information.
            if (result.ErrorMsg != null)
            {
                ShowTipMsg(result.ErrorMsg);
                return false;
            }
            else
            {
                if(result.ErrorMsgDiv == 0)
                {
                    var msg = Language.StringByID(R.MyInternationalizationString.uSetEnergyConservationFail);

                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, result);

                    ShowTipMsg(msg);

                    return false;
                }

                // Status byte at characters 14 and 15; any non-zero value fails without touching
                // the template data.
                int status = Convert.ToInt32(result.ReceiptData[14].ToString() + result.ReceiptData[15].ToString(), 16);

                if (status != 0)
                {
                    var msg = Language.StringByID(R.MyInternationalizationString.uSetEnergyConservationFail);

                    ShowTipMsg(msg);

                    return false;
                }
                // Records the accepted settings and the first reply JSON in the template data.
                TemplateData.TemplateDeviceDataLogic.Current.SetDeviceEnergyConservationMode(device.DeviceAddr, 200, modeEnable, modeTime, level, result.JsonData[0]);
                return true;

            }
        }

        /// <summary>
        /// 设置按键节能模式命令文本
        /// </summary>
        /// <param name="DeviceAddr"></param>
        /// <param name="modeEnable"></param>
        /// <param name="modeTime"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public string GetDeviceEnergyConservationModeCommandText(string DeviceAddr, bool modeEnable, int modeTime, int level)
        {
            var passData = GetPanelModeModePassData(modeEnable, modeTime, level);

            var buildObj = new JObject(
                new JProperty("DeviceAddr", DeviceAddr),//设备地址
                new JProperty("Epoint", 200),
                new JProperty("Cluster_ID", 0xfc01),
                new JProperty("Command", 0x00),
                new JProperty("Data",
                    new JObject(
                    new JProperty("PassData", passData))));

            return buildObj.ToString();
        }

        /// <summary>
        /// 按键面板节能模式passDate
        /// </summary>
        /// <param name="modeEnable"></param>
        /// <param name="modeTime"></param>
        /// <param name="modelevel"></param>
        /// <returns></returns>
        private string GetPanelModeModePassData(bool modeEnable, int modeTime, int modelevel)
        {
            // Builds the energy-saving PassData: five fixed fields, an enable byte ("01" or "00"),
            // a two-byte time with the low byte first, and a one-byte level. An exception leaves
            // an empty string.
            string StrResult = "";
            string StrPacketHead = "08";                 // passData包头       01
            string StrControlId = "03";                  // 控制ID            01
            string StrClusterId = "04";                  // clusterId         01
            string StrClusterCode = "01";                   // 目标命令码        01
            string strlength = "04";                   // length           01
            string modeEnableText = "";
            string modeTimeHex = "";
            string modelevelHex = "";

            try
            {
                if (modeEnable)
                {
                    modeEnableText = "01";

                }
                else
                {
                    modeEnableText = "00";
                }
                //未指定时设置为60
                if (modeTime == -1)
                {
                    // A time of -1 is sent as 60.
                    modeTime = 60;
                }

                byte[] b = new byte[2];

                for (int i = 0; i < 2; i++)
                {
                    // Splits the time into two bytes, low first; 300 is 0x012C, so b[0] is 0x2C
                    // and b[1] is 0x01. Bits above 16 are dropped, so 70000 (0x11170) is sent as
                    // 0x1170.
                    b[i] = (byte)(modeTime >> (i * 8) & 0xFF);
                }

                string Hlow = Convert.ToString(b[0], 16);
                string Hhigh = Convert.ToString(b[1], 16);

                if (Hlow.Length == 1)
                {
                    Hlow = "0" + Hlow;
                }
                if (Hhigh.Length == 1)
                {
                    Hhigh = "0" + Hhigh;
                }
                // For 300 this gives "2C01".
                modeTimeHex = (Hlow + Hhigh).ToUpper();

                StringBuilder modelevelStringBuilder = new StringBuilder();

                // The level follows the same one- or two-hex-digit rule as the brightness levels;
                // a value of 256 or more, or a negative one, leaves an empty level field.
                string tempmodelevelHex = Convert.ToString(modelevel, 16);
                switch (tempmodelevelHex.Length)
                {
                    case 1:
                        modelevelHex = "0" + tempmodelevelHex;
                        break;
                    case 2:
                        modelevelHex = tempmodelevelHex;
                        break;
                    default:
                        break;
                }
                modelevelStringBuilder.Append(modelevelHex.ToUpper());


                // For enabled, time 300 and level 5 the data after the fixed fields is "01",
                // "2C01", "05".
                StrResult = StrPacketHead + StrControlId + StrClusterId + StrClusterCode + strlength + modeEnableText +
                    modeTimeHex + modelevelStringBuilder.ToString();
            }
            catch
            {

            }
            return StrResult;
        }

        /// <summary>
        /// 获取干接点配置
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public List<CommonDevice.AttributeDataObj> GetDryContactConfigureInfo(CommonDevice device)
        {
            // Reads the panel's whole configuration through the bind logic; the error checks then
            // run in the same order as the other readers.
            PanelConfigureInfoResponAllData result = RenvetoDeviceBindLogic.Current.ReadPanelConfigureInfoAsync(device);
            var errInfo = RenvetoCheckLogic.Current.CheckCommonErrorCode(result);
            if (errInfo != null)
            {
                ShowErrorMsg(errInfo);
                return null;
            }

            if (result == null || result.deviceStatusReportData == null)
            {
                //读取面板配置信息失败, 转换后数据为空
                var tempMsg = Language.StringByID(R.MyInternationalizationString.uGetDeviceConfigureInfoFail);

                tempMsg = UserCenterLogic.CombineGatewayTimeOutMsg(tempMsg, result);
                ShowErrorMsg(tempMsg);
                return null;
            }

            // A report for any cluster other than 6 gives an empty list instead of null, so
            // callers can tell "nothing configured" from a failed read.
            if (result.deviceStatusReportData.CluterID != 6)
            {
                return new List<CommonDevice.AttributeDataObj>();
            }
            var list = result.deviceStatusReportData.AttriBute;
            return list;
        }

        /// <summary>
        /// 从本地缓存中获取点接点一二三级功能。如果没有从新读取获取。
        /// </summary>
        /// <param name="panel"></param>
        /// <returns></returns>
        public async Task<List<int>> GetDryContactFunction(ZigBee.Device.Panel panel, int level1 = -1, int level2 = -1, bool reLevel3 = false)
        {
            // The cache key comes from the device's main keys, so every endpoint that maps to the
            // same key shares one cache entry.
            var IDziKey = Common.LocalDevice.Current.GetDeviceMainKeys(panel);
            if (!dicDryContactFunction.ContainsKey(IDziKey))
            {
                dicDryContactFunction[IDziKey] = new DryContactFunctionInfo();
            }
            var functionInfo = dicDryContactFunction[IDziKey];

            PanelPrivateFunctionsResponseInfo result = null;

            // The first level is fetched only when it has never been cached; if the call only
            // asked for level one (level1 == -1), the list just returned by the device is handed
            // back.
            if (functionInfo.listLevel1 == null)
            {
                result = await GetDryContactFunctionInterface(panel);
                if (result == null) return null;

                SetDryContactFunctionToMemory(panel, result.privateFuncTypeLevelFirstList, -1, -1);

                if (level1 == -1)
                {
                    return result.privateFuncTypeLevelFirstList;
                }
            }

            // When the first level was already cached, callers asking for level one get a copy
            // from memory.
            if (level1 == -1) return GetDryContactFunctionFromLocation(panel);

            // A second-level list is fetched for level1 only when that code has no cached entry;
            // the device's list is returned at once when level2 is -1.
            if (!functionInfo.dicLevel2.ContainsKey(level1))
            {
                result = await GetDryContactFunctionInterface(panel, level1);
                if (result == null) return null;
                SetDryContactFunctionToMemory(panel, result.privateFuncTypeLevelSecondList, level1, -1);

                if (level2 == -1)
                {
                    return result.privateFuncTypeLevelSecondList;
                }
            }

            // reLevel3 forces a fresh third-level fetch even when level2 is cached, so callers can
            // refresh that level without clearing the cache.
            if (reLevel3 || !functionInfo.dicLevel3.ContainsKey(level2))
            {
                result = await GetDryContactFunctionInterface(panel, level1, level2);
                if (result == null) return null;
                SetDryContactFunctionToMemory(panel, result.privateFuncTypeLevelThirdList, level1, level2);
            }
            // Returns a copy from memory, or null when nothing is stored for the requested level.
            return GetDryContactFunctionFromLocation(panel, level1, level2);
        }

        /// <summary>
        /// The number of codes passed picks the level: none asks for the first-level list, one for
        /// the second level under that code, two for the third level.
        /// </summary>
        private async Task<PanelPrivateFunctionsResponseInfo> GetDryContactFunctionInterface(ZigBee.Device.Panel panel, params int[] parameter)
        {
            PanelPrivateFunctionsResponseAllInfo result = await panel.GetPanelPrivateFunctionsAsync(parameter);
            var errInfo = RenvetoCheckLogic.Current.CheckCommonErrorCode(result);
            if (errInfo != null)
            {
                ShowErrorMsg(errInfo);
                return null;
            }

            if (result == null || result.panelPrivateFunctionsResponseInfo == null)
            {
                var tempMsg = Language.StringByID(R.MyInternationalizationString.uGetPanelFunctionInfoFail);
                tempMsg = UserCenterLogic.CombineGatewayTimeOutMsg(tempMsg, result);
                ShowErrorMsg(tempMsg);
                return null;
            }
            return result.panelPrivateFunctionsResponseInfo;
        }

        /// <summary>
        /// 设置干节点第三级功能选项
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="i_value"></param>
        /// <returns></returns>
        public bool EditorDryContactThirdFunction(ZigBee.Device.Panel panel, int i_value)
        {
            // Writes the chosen value as a KeyMode through the bind logic, with 6 as the last
            // argument.
            var result = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(panel, (KeyMode)i_value, 6);
            var errInfo = RenvetoCheckLogic.Current.CheckCommonErrorCode(result);

            if (errInfo != null)
            {
                ShowErrorMsg(errInfo);
                return false;
            }

            if (result == null || result.setWritableValueResponData == null)
            {
                //写入可写内容失败, 转换后数据为空
                var tempMsg = Language.StringByID(R.MyInternationalizationString.uDeviceAttributeChangedFail);
                tempMsg = UserCenterLogic.CombineGatewayTimeOutMsg(tempMsg, result);
                ShowErrorMsg(tempMsg);
                return false;
            }

            // Statuses 134, 135 and 141 each show their own message with the value appended; for
            // example status 135 with value 12 shows that message followed by "(12)".
            if (result.setWritableValueResponData.Status == 134)
            {
                //此场景还在运行.....
                var tempMsg = Language.StringByID(R.MyInternationalizationString.uDeviceNotSupportTheAttribute);
                tempMsg = tempMsg + "(" + i_value.ToString() + ")";
                ShowErrorMsg(tempMsg);
                return false;
            }
            if (result.setWritableValueResponData.Status == 135)
            {
                //此场景非法.....
                var tempMsg = Language.StringByID(R.MyInternationalizationString.uDeviceAttributeIsIneffectiveness);
                tempMsg = tempMsg + "(" + i_value.ToString() + ")";
                ShowErrorMsg(tempMsg);
                return false;
            }
            if (result.setWritableValueResponData.Status == 141)
            {
                //不存在该场景信息.....
                var tempMsg = Language.StringByID(R.MyInternationalizationString.uDataTypeIsIneffectiveness);
                tempMsg = tempMsg + "(" + i_value.ToString() + ")";
                ShowErrorMsg(tempMsg);
                return false;
            }

            // Any other non-zero status shows the generic write-failure text without the value.
            if (result.setWritableValueResponData.Status != 0)
            {
                //设置失败
                var tempMsg = Language.StringByID(R.MyInternationalizationString.uDeviceAttributeChangedFail);
                ShowErrorMsg(tempMsg);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Vibration settings exchanged with the panel: A震动使能 is a flag, and A震动强度 and A震动时间 are
        /// integers each sent and read as hex.
        /// </summary>
        public class PanelVibrationInfo
        {
            public bool A震动使能;
            public int A震动强度, A震动时间;
        }

        /// <summary>
        /// 面板获取震动参数
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public PanelVibrationInfo GetPanelVibrationData(CommonDevice device)
        {
            //虚拟设备
            if (Common.Config.Instance.Home.IsVirtually)
            {
                return TemplateData.TemplateDeviceDataLogic.Current.GetPanelVibrationInfo(device.DeviceAddr, 200);

            }
            var buildObj = new JObject(
                new JProperty("DeviceAddr", device.DeviceAddr),//设备地址
                new JProperty("Epoint", 200),
                new JProperty("Cluster_ID", 0xfc01),
                new JProperty("Command", 0x00),
                new JProperty("Data",
                    new JObject(
                    new JProperty("PassData", "050108110101"))));

            string passDataz = buildObj.ToString();

            // Sends a fixed read request; on failure it shows the read-failure text combined with
            // a fixed timeout text and returns null.
            var result = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway2(device, passDataz, "0802", 18, 6);//获取执行命令结果

            if (result.ErrorMsg != null || result.ErrorMsgDiv == 0)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uGetVibrationFeedbackSettionFail);

                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, null, "回复超时");
                ShowTipMsg(msg);

                return null;
            }

            var data = new PanelVibrationInfo();
            // Characters 10 and 11 equal to "01" set A震动使能; characters 12 and 13 give A震动强度 and
            // characters 14 to 17 give A震动时间, each read as hex in the order received.
            data.A震动使能 = result.ReceiptData.Substring(10, 2) == "01" ? true : false;
            data.A震动强度 = Convert.ToInt32(result.ReceiptData.Substring(12, 2), 16);
            data.A震动时间 = Convert.ToInt32(result.ReceiptData.Substring(14, 4), 16);
            return data;
        }


        /// <summary>
        /// 设置面板震动参数
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool SetPanelVibrationData(CommonDevice device, PanelVibrationInfo datainfo)
        {
            //虚拟设备
            if (Common.Config.Instance.Home.IsVirtually)
            {
                return TemplateData.TemplateDeviceDataLogic.Current.SetPanelVibrationInfo(device.DeviceAddr, 200, datainfo, null);
            }

            // Builds the full JSON command from the three vibration values.
            var passdata = GetPanelVibrationCommandText(device.DeviceAddr, datainfo);

            var result = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway2(device, passdata, "0002", 16, 6);//获取执行命令结果

            // A gateway error and a missing reply both show the same set-failure text; no status
            // byte is read from this reply.
            if (result.ErrorMsg != null || result.ErrorMsgDiv == 0)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uSetVibrationFeedbackSettionFail);

                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, null, "回复超时");
                ShowTipMsg(msg);
                return false;
            }

            // Stores the new values and the first reply JSON in the template data after the panel
            // has answered.
            TemplateData.TemplateDeviceDataLogic.Current.SetPanelVibrationInfo(device.DeviceAddr, 200, datainfo, result.JsonData[0]);

            return true;
        }


        /// <summary>
        /// Appends the enable byte, the strength as two hex digits, and the time as two bytes low
        /// byte first to a fixed prefix; these digits come out in lower case.
        /// </summary>
        public string GetPanelVibrationCommandText(string DeviceAddr, PanelVibrationInfo datainfo)
        {
            var passdata = "0800081104";
            passdata += datainfo.A震动使能 ? "01" : "00";
            passdata += Convert.ToString(datainfo.A震动强度,16).PadLeft(2,'0');

            // The time is padded to four hex digits and its bytes swapped; with enabled, strength
            // 50 and time 300 the data after the prefix is "01", "32", "2c", "01".
            var tempHex = Convert.ToString(datainfo.A震动时间, 16).PadLeft(4,'0');

            passdata += tempHex.Substring(2,2);
            passdata += tempHex.Substring(0,2);

            var buildObj = new JObject(
                new JProperty("DeviceAddr", DeviceAddr),//设备地址
                new JProperty("Epoint", 200),
                new JProperty("Cluster_ID", 0xfc01),
                new JProperty("Command", 0x00),
                new JProperty("Data",
                    new JObject(
                    new JProperty("PassData", passdata))));

            return buildObj.ToString();
        }

        #endregion

        #region private method

        /// <summary>
        /// 从内存中获取
        /// </summary>
        /// <param name="panel"></param>
        /// <returns></returns>
        private List<int> GetDryContactFunctionFromLocation(ZigBee.Device.Panel panel, int level1 = -1, int level2 = -1)
        {
            // Looks only at memory and never calls the device; a missing entry at any level gives
            // null.
            var IDziKey = Common.LocalDevice.Current.GetDeviceMainKeys(panel);
            if (!dicDryContactFunction.ContainsKey(IDziKey))
            {
                return null;
            }
            // Callers get a new list, so changing it does not change the cache.
            var result = new List<int>();
            var info = dicDryContactFunction[IDziKey];

            if (level1 == -1)
            {
                if (info.listLevel1 == null)
                {
                    return null;
                }
                result.AddRange(info.listLevel1);
                return result;
            }

            if (level2 == -1)
            {
                if (!info.dicLevel2.ContainsKey(level1))
                {
                    return null;
                }
                result.AddRange(info.dicLevel2[level1]);
                return result;
            }
            else
            {
                if (!info.dicLevel3.ContainsKey(level2))
                {
                    return null;
                }
                result.AddRange(info.dicLevel3[level2]);
                return result;
            }
        }

        /// <summary>
        /// 设置干节点一二三级功能到内存
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="listLevel"></param>
        /// <param name="level1"></param>
        /// <param name="level2"></param>
        private void SetDryContactFunctionToMemory(ZigBee.Device.Panel panel, List<int> listLevel, int level1, int level2)
        {
            // Creates the device's cache entry when missing, so this can be called before any
            // read.
            var IDziKey = Common.LocalDevice.Current.GetDeviceMainKeys(panel);
            if (!dicDryContactFunction.ContainsKey(IDziKey))
            {
                dicDryContactFunction[IDziKey] = new DryContactFunctionInfo();
            }
            var info = dicDryContactFunction[IDziKey];

            // level1 == -1 stores the first-level list; level2 == -1 stores the second level under
            // level1; otherwise the third level is stored under level2.
            if (level1 == -1)
            {
                info.listLevel1 = new List<int>();
                info.listLevel1.AddRange(listLevel);
            }
            else if (level2 == -1)
            {
                if (!info.dicLevel2.ContainsKey(level1))
                {
                    info.dicLevel2[level1] = new List<int>();
                }

                // Replaces the whole list, so codes the device no longer reports are dropped.
                info.dicLevel2[level1].Clear();
                info.dicLevel2[level1].AddRange(listLevel);
            }
            else
            {
                if (!info.dicLevel3.ContainsKey(level2))
                {
                    info.dicLevel3[level2] = new List<int>();
                }

                info.dicLevel3[level2].Clear();
                info.dicLevel3[level2].AddRange(listLevel);
            }
            // The whole dictionary for all devices is written to the file after each update.
            SaveDryContactFunctionToLocaltion();

        }

        /// <summary>
        /// 保存干节点的点击功能到本地
        /// </summary>
        private void SaveDryContactFunctionToLocaltion()
        {
            // Writes the whole cache to the dry-contact function file.
            RenvetoFileLogic.Current.SaveFileContent(DirNameResourse.DryContactFunctionFile, this.dicDryContactFunction);
        }

        /// <summary>
        /// 从本地加载干节点的点击功能
        /// </summary>
        private void LoadDryContactFunctionFromLocaltion()
        {
            // Starts from an empty cache so a missing file leaves a usable dictionary.
            this.dicDryContactFunction = new Dictionary<string, DryContactFunctionInfo>();
            var fileContent = RenvetoFileLogic.Current.ReadFileByteContent(DirNameResourse.DryContactFunctionFile);
            if (fileContent == null) return;

            var str = System.Text.Encoding.UTF8.GetString(fileContent);
            // The file holds UTF-8 JSON of the device-key dictionary, the same shape the save
            // method writes.
            this.dicDryContactFunction = 
                Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, DryContactFunctionInfo>>(str);
        }
        /// <summary>
        /// 出错信息
        /// </summary>
        /// <param name="msg"></param>
        private void ShowErrorMsg(string msg)
        {
            // Runs the message box on the main thread because the calling methods may be running
            // on a background thread.
            Application.RunOnMainThread(() =>
            {
                ShowMsgControl showMsg = new ShowMsgControl(ShowMsgType.Error, msg, null);
                showMsg.Show();
            });
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        /// <param name="msg"></param>
        private void ShowTipMsg(string msg)
        {
            // Same main-thread hand-off as ShowErrorMsg, but shown with the tip message type.
            Application.RunOnMainThread(() =>
            {
                ShowMsgControl showMsg = new ShowMsgControl(ShowMsgType.Tip, msg, null);
                showMsg.Show();
            });
        }

        #endregion
    }
}
