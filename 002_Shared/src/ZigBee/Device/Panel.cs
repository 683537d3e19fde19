/*
 * Drives a ZigBee wall panel through its gateway by exchanging hex pass-through frames, and keeps
 * per-panel UI and binding state alongside. Each request method follows one pattern. It returns an
 * error object at once when no gateway is set. Otherwise it attaches a handler to the gateway's
 * Actions event, builds a hex frame with a private helper, and publishes it on
 * ClientDataPassthrough for endpoint 0xc8 and cluster 0xfc01. It then polls a shared result
 * variable every 10 ms until the handler fills it or WaitReceiveDataTime runs out, and detaches
 * the handler. Replies are hex strings in which 16-bit values arrive low byte first, so every
 * parser swaps byte pairs before converting. The scene query differs: it talks to the main gateway
 * with a JSON payload instead of a pass-through frame.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MQTTnet;
using MQTTnet.Protocol;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZigBee.Device
{
    [Serializable]
    public class Panel : BindObj
    {
        /// <summary>
        /// Starts at KeyMode.Default (65535). Unlike the JsonIgnore fields that follow, it is
        /// written out when the device is serialized.
        /// </summary>
        public int panelMode = (int)KeyMode.Default;            //该值用于存储单键设备按键模式//该值用于存储四健设备按键模式
        /// <summary>
        /// The JsonIgnore fields from here to the bind-target dictionary hold working state that
        /// JSON serialization skips. After deserialization they therefore hold their initializer
        /// values again, or the type default where none is given.
        /// </summary>
        [JsonIgnore]
        public string currentKeySelectModeText = "";
        [JsonIgnore]
        public string currentSelectFloorId = string.Empty;           //记录选择绑定场景楼层Id
        [JsonIgnore]
        public string currentSelectRoomId = string.Empty;            //记录选择绑定场景楼层Room
        [JsonIgnore]
        public int currentMutilfunctionBindType;      //用于记录进入多功能风格选择页码面的单多键按钮类型 1(单键) 2四键
        [JsonIgnore]
        public List<BindListResponseObj> bindList = new List<BindListResponseObj>();    //从网关请求获取后保存在本地数据
        [JsonIgnore]
        public Dictionary<String, List<BindListAllInfo>> bindTargetsFromMutilfunctionPanelList = new Dictionary<String, List<BindListAllInfo>>();
        /// <summary>
        /// These three lists have no JsonIgnore, so they persist with the device. The level query
        /// methods below return fresh lists from the reply and do not write into these fields.
        /// </summary>
        public List<int> privateFuncFirstLevelList = new List<int>();
        public List<int> privateFuncSecondLevelList = new List<int>();
        public List<int> privateFuncThirdLevelList = new List<int>();

        /// <summary>
        /// A new Panel reports DeviceType.OnOffSwitch until some other code changes Type.
        /// </summary>
        public  Panel()
        {
            this.Type = DeviceType.OnOffSwitch;
        }
        #region  ---------0011  面板 自定义按键功能 -----
        //查询自定义按键支持的功能
        public async Task<PanelPrivateFunctionsResponseAllInfo> GetPanelPrivateFunctionsAsync(params int[] args)
        {
            // 按键功能   9401
            PanelPrivateFunctionsResponseAllInfo result = null;
            // The null check runs before Task.Run, so no handler is attached and nothing is sent
            // when there is no gateway.
            if (Gateway == null)
            {
                result = new PanelPrivateFunctionsResponseAllInfo { errorMessageBase = "当前没有网关" };
                return result;
            }
            // The handler and the polling loop below share the captured local result. The handler
            // writes it from whatever thread raises Gateway.Actions, and the loop reads it. The
            // first non-null write ends the wait, but any later matching message that arrives
            // before the handler is detached can still replace it.
            result = await Task.Run(async () =>
            {
                //一级 0003 130003000D0900000401026001
                //二级 0003 130008000D09000004030301400100
                Action<string, string> Actions = (topic, message) =>
                {
                    // The prefix is taken from the topic itself, so the comparisons below only
                    // test the suffix. A reply under any gateway prefix without a slash is
                    // accepted, and matching never looks at the device address.
                    string gatewayMACID = topic.Split('/')[0];
                    // Every message delivered to Gateway.Actions is parsed as JSON before its
                    // topic is looked at, including messages meant for other requests.
                    var jsonObj = JObject.Parse(message);
                    // A gateway error reply ends the wait exactly like a data reply.
                    // errorMessageBase is filled from the error code through ErrorMess.
                    if (topic == gatewayMACID + "/Error_Respon")
                    {
                        //网关回复错误消息
                        var newErrorRespon = JsonConvert.DeserializeObject<ErrorResponData>(jsonObj["Data"].ToString());
                        if (newErrorRespon == null)
                        {
                            result = new PanelPrivateFunctionsResponseAllInfo { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            result = new PanelPrivateFunctionsResponseAllInfo {
                                errorResponData = newErrorRespon,
                                errorMessageBase = ErrorMess(newErrorRespon.Error)
                            };
                        }
                    }
                    // Pass-through replies carry the panel's own frame as a hex string in
                    // Data.PassData.
                    if (topic == gatewayMACID + "/ZbDataPassthrough")//数据透传回复
                    {
                        var OneResponseData = JsonConvert.DeserializeObject<ClientDataPassthroughResponseData>(jsonObj["Data"].ToString());
                        if (OneResponseData == null)//数据解析为空
                        {
                            // This return only leaves the handler for this message; the polling
                            // loop sees the non-null result and stops.
                            result = new PanelPrivateFunctionsResponseAllInfo { errorMessageBase = "网关返回的数据为空" };
                            return;
                        }
                        // When PassData is missing, result stays null and the loop keeps waiting,
                        // so the request ends only on another reply or the timeout.
                        if (OneResponseData != null && OneResponseData.PassData != null)
                        {
                            //04 09 00 80 00 80 FF FF FF FF
                            String passData = OneResponseData.PassData;

                            // More than 12 characters guarantees the six header bytes exist before
                            // characters 0 to 11 are indexed.
                            if (passData.Length > 12)
                            {
                                // The command ID is byte 2 followed by byte 1, which reads the
                                // 16-bit field low byte first. Bytes "04" and "00" at positions 1
                                // and 2 give "0004".
                                String commandID = passData[4].ToString() + passData[5].ToString() + passData[2].ToString() + passData[3].ToString();
                                if (commandID == "0004")           //查询设备支持的模式//04 09 00 80 00 80 FF FF FF FF
                                {
                                    PanelPrivateFunctionsResponseInfo newPanelPrivateFunctionsResponseInfo = new PanelPrivateFunctionsResponseInfo();
                                    // Byte 0 is the frame length in bytes, excluding itself.
                                    // Doubling it gives hex characters, and the 2 adds back the
                                    // length byte. For a length byte of 09 this is 2 + 18 = 20
                                    // characters, so dataCount = 20 - 12 = 8 payload characters.
                                    int dataLength = 2 + (Convert.ToInt32(String.Concat(passData[0].ToString(), passData[1].ToString()), 16) * 2);
                                    int dataCount = dataLength - 12;
                                    // Byte 5 (characters 10 and 11) gives the function level, and
                                    // it decides how the payload groups are split across the three
                                    // lists.
                                    newPanelPrivateFunctionsResponseInfo.funLevel = Convert.ToInt32(String.Concat(passData[10].ToString(), passData[11].ToString()), 16);
                                    int dataIndex = 0;
                                    List<String> oneDataList = new List<string>();
                                    // A funLevel other than 1, 2 or 3 matches no case. All three
                                    // lists stay empty, yet the result below is still set as a
                                    // success.
                                    switch (newPanelPrivateFunctionsResponseInfo.funLevel)
                                    {
                                        case 1://第一级
                                            // Copies one hex character per step from character 12
                                            // on. The declared length must not exceed the
                                            // characters actually present, or the index runs past
                                            // the string inside the handler.
                                            while(dataIndex < dataCount)
                                            {
                                                oneDataList.Add(passData[12 + dataIndex].ToString());//数据
                                                dataIndex += 1;
                                            }
                                            // Each four-character group is a 16-bit value sent low
                                            // byte first, so characters 2,3 are placed before 0,1.
                                            // "2C01" becomes "012C", which is 300. Leftover
                                            // characters that do not fill a group are dropped by
                                            // the integer division.
                                            for(int oneDataListIndex = 0; oneDataListIndex < (oneDataList.Count / 4); ++oneDataListIndex)
                                            {
                                                int index = 4 * oneDataListIndex;
                                                newPanelPrivateFunctionsResponseInfo.privateFuncTypeLevelFirstList.Add(Convert.ToInt32(oneDataList[index + 2] + oneDataList[index + 3].ToString() + oneDataList[index].ToString() + oneDataList[index + 1].ToString(),16));
                                            }
                                            break;
                                        case 2:
                                            while (dataIndex < dataCount)
                                            {
                                                oneDataList.Add(passData[12 + dataIndex].ToString());//数据
                                                dataIndex += 1;
                                            }
                                            for (int oneDataListIndex = 0; oneDataListIndex < (oneDataList.Count / 4); ++oneDataListIndex)
                                            {
                                                int index = 4 * oneDataListIndex;
                                                // At level 2 the first group is echoed into the
                                                // first-level list and every later group is a
                                                // second-level option.
                                                if(oneDataListIndex == 0)
                                                {
                                                    newPanelPrivateFunctionsResponseInfo.privateFuncTypeLevelFirstList.Add(Convert.ToInt32(oneDataList[index + 2] + oneDataList[index + 3].ToString() + oneDataList[index].ToString() + oneDataList[index + 1].ToString(), 16));
                                                }
                                                else
                                                {
                                                    newPanelPrivateFunctionsResponseInfo.privateFuncTypeLevelSecondList.Add(Convert.ToInt32(oneDataList[index + 2] + oneDataList[index + 3].ToString() + oneDataList[index].ToString() + oneDataList[index + 1].ToString(), 16));
                                                }
                                              
                                            }
                                            break;
                                        case 3:
                                            while (dataIndex < dataCount)
                                            {
                                                oneDataList.Add(passData[12 + dataIndex].ToString());//数据
                                                dataIndex += 1;
                                            }
                                            for (int oneDataListIndex = 0; oneDataListIndex < (oneDataList.Count / 4); ++oneDataListIndex)
                                            {
                                                int index = 4 * oneDataListIndex;
                                                // At level 3 group 0 fills the first list, group 1
                                                // the second, and groups 2 onward the third list.
                                                if (oneDataListIndex == 0)
                                                {
                                                    newPanelPrivateFunctionsResponseInfo.privateFuncTypeLevelFirstList.Add(Convert.ToInt32(oneDataList[index + 2] + oneDataList[index + 3].ToString() + oneDataList[index].ToString() + oneDataList[index + 1].ToString(), 16));
                                                }
                                                else if (oneDataListIndex == 1)
                                                {
                                                    newPanelPrivateFunctionsResponseInfo.privateFuncTypeLevelSecondList.Add(Convert.ToInt32(oneDataList[index + 2] + oneDataList[index + 3].ToString() + oneDataList[index].ToString() + oneDataList[index + 1].ToString(), 16));
                                                }
                                                else
                                                {
                                                    newPanelPrivateFunctionsResponseInfo.privateFuncTypeLevelThirdList.Add(Convert.ToInt32(oneDataList[index + 2] + oneDataList[index + 3].ToString() + oneDataList[index].ToString() + oneDataList[index + 1].ToString(), 16));
                                                }
                                            }
                                            break;
                                    }   
                                    // Only a 0004 reply of more than 12 characters reaches this
                                    // assignment. Other pass-through replies leave result null and
                                    // the wait continues.
                                    result = new PanelPrivateFunctionsResponseAllInfo { panelPrivateFunctionsResponseInfo = newPanelPrivateFunctionsResponseInfo }; ;
                                    Console.WriteLine("UI收到通知后的主题_command:0003_" + topic);
                                }
                            }
                        }
                    }

                };
                // The handler is attached before the frame is sent, so a reply that comes back
                // quickly is not missed.
                Gateway.Actions += Actions;
                Console.WriteLine("ClientDataPassthrough_Actions 启动" + System.DateTime.Now.ToString());
                //发送数据 查询设备支持按键模式
                string hexString = "";
                // Any exception while building or publishing the frame is swallowed. The method
                // still waits, and unless some other reply arrives it ends with the timeout
                // message.
                try
                {
                    // The arguments select the level. None asks for level 1, one level-1 value
                    // asks for level 2, and a level-1 plus a level-2 value asks for level 3.
                    hexString = SendPanelPrivateFunctions(args);
                    var dataContext = new JObject();
                    // This envelope—device address, endpoint 0xc8, cluster 0xfc01 and command 0,
                    // with the hex frame under Data.PassData—is the same for every pass-through
                    // request in this class.
                    dataContext.Add("DeviceAddr", DeviceAddr);
                    dataContext.Add("Epoint", 0xc8);
                    dataContext.Add("Cluster_ID", 0xfc01);
                    dataContext.Add("Command", 0x0000);
                    var dataAA = new JObject();
                    dataAA.Add("PassData", hexString);
                    dataContext.Add("Data", dataAA);
                    Gateway.Send("ClientDataPassthrough", dataContext.ToString());
                }
                catch
                {

                }
                // Polling every 10 ms bounds the extra delay after a reply to about one step.
                var startDatetime = DateTime.Now;
                while ((DateTime.Now - startDatetime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await System.Threading.Tasks.Task.Delay(10);
                    //已经收到网关回复的数据
                    if (result != null) break;
                }
                //如果超时则提示错误信息
                if ((DateTime.Now - startDatetime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    // Elapsed time is measured again after the loop. Whenever more than
                    // WaitReceiveDataTime has passed by this point, the timeout message replaces
                    // whatever result holds, even one stored during the last poll.
                    result = new PanelPrivateFunctionsResponseAllInfo { errorMessageBase = " 回复超时，请重新操作" };
                }

                // Detaching here means replies arriving after the wait reach no handler of this
                // request.
                Gateway.Actions -= Actions;
                Console.WriteLine("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString());
                return result;
            });
            // The value returned by Task.Run is written to result again here, and that is what the
            // caller gets.
            return result;
        }
        //整理按键功能请求
        string SendPanelPrivateFunctions(params int[] args)
        {
            // The frame is the concatenation of length, cluster command 03, flag 00, sequence 01,
            // a sub-command byte, a data byte and an optional function value. All parts are
            // two-character hex fields except the function value, which has four or eight
            // characters.
            String hexString = "";
            String dataLength = "";
            String clusterCommand = "03";
            String flagCommad = "00";
            String seq = "01";
            String subCommand = "";
            String data = "";
            String funValueStr = "";
            try
            {
                // With n arguments the length field is 2n + 5 and the sub-command is 2n + 1.
                if (args.Length != 0)
                {
                    // The single-digit branch prefixes the decimal text, not the hex text. For one
                    // or two arguments the values are 7 and 9, where the two are the same.
                    if (Convert.ToString((2 * args.Length + 5), 16).Length == 1)
                    {
                        dataLength = "0" + (2 * args.Length + 5);
                    }
                    else
                    {
                        dataLength = Convert.ToString((2 * args.Length + 5), 16);
                    }

                    // The padding test looks at 2n, but the written value is 2n + 1. With one
                    // argument this gives "03", and with two it gives "05".
                    if (Convert.ToString((2 * args.Length), 16).Length == 1)
                    {
                        subCommand = "0" + (2 * args.Length + 1);
                    }
                    else
                    {
                        subCommand = Convert.ToString((2 * args.Length + 1), 16);
                    }
                    
                    // The inner switch tests args.Length rather than i, so every pass rebuilds the
                    // same strings from scratch. The result equals that of a single pass.
                    for (int i = 0; i < args.Length; ++i)
                    {
                        switch (args.Length)
                        {
                            // With one argument, only the first-level function is encoded as a
                            // four-character code. A value outside the three listed functions
                            // leaves funValueStr empty.
                            case 1:
                                data = "02";
                                switch (args[0])
                                {
                                    case (int)PanelPrivateFunType.PrivateFuncMode: funValueStr = "0001"; break;
                                    case (int)PanelPrivateFunType.PrivateFuncLigthRing: funValueStr = "0003"; break;
                                    case (int)PanelPrivateFunType.PrivateFuncBorderLight: funValueStr = "0004"; break;
                                }
                                break;
                            // With two arguments, the second value is appended as two more bytes,
                            // low byte first. This is the same order the reply parser reverses.
                            case 2:
                                data = "03";
                                switch (args[0])
                                {
                                    case (int)PanelPrivateFunType.PrivateFuncMode:
                                        funValueStr = "0001";
                                        switch (args[1])
                                        {
                                            case (int)PanelFuncMode.Single: funValueStr += "0100"; break;
                                            case (int)PanelFuncMode.Linkage_Button: funValueStr += "6400"; break;
                                            case (int)PanelFuncMode.Private_Button: funValueStr += "C800"; break;
                                            case (int)PanelFuncMode.Multifunction: funValueStr += "2C01"; break;
                                        }
                                        break;
                                    // For the light ring only the function code is sent, and
                                    // args[1] is not encoded.
                                    case (int)PanelPrivateFunType.PrivateFuncLigthRing: funValueStr = "0003"; break;
                                    case (int)PanelPrivateFunType.PrivateFuncBorderLight: funValueStr = "0004";
                                        switch (args[1])
                                        {
                                            case (int)PanelFuncValue.Off: funValueStr += "0000"; break;
                                            case (int)PanelFuncValue.ByRelay: funValueStr += "0100"; break;
                                            case (int)PanelFuncValue.Awary: funValueStr += "6400"; break;
                                            case (int)PanelFuncValue.Always: funValueStr += "6500"; break;
                                            case (int)PanelFuncValue.Variety: funValueStr += "6600"; break;
                                        }
                                        break;
                                }
                                break;

                        }
                    }
                }
                else
                {
                    // With no arguments the frame is the fixed level-1 query "050300010101".
                    dataLength = "05";
                    subCommand = "01";
                    data = "01";
                }
                // Example with one PrivateFuncMode argument: "07" + "03" + "00" + "01" + "03" +
                // "02" + "0001" gives "0703000103020001".
                hexString = dataLength + clusterCommand + flagCommad + seq + subCommand + data + funValueStr;

            }
            catch
            {

            }
            // hexString is only assigned by the concatenation above. If anything throws before it,
            // an empty string comes back, and the caller still sends it as PassData.
            return hexString;

        }

       
        //第一级数据
        public async Task<List<int>> GetPanelDeviceFunctionLevel1()
        {
            // Sends the no-argument query and returns the first-level list. It returns null when
            // the reply was an error, the timeout, or never set the parsed info.
            var getPanelPrivateFunctionsResponAllInfo = await this.GetPanelPrivateFunctionsAsync();
            if(getPanelPrivateFunctionsResponAllInfo == null || getPanelPrivateFunctionsResponAllInfo.panelPrivateFunctionsResponseInfo == null)
            {
                return null;
            }
            else
            {
                return getPanelPrivateFunctionsResponAllInfo.panelPrivateFunctionsResponseInfo.privateFuncTypeLevelFirstList;
            }
        }
        //第二级数据
        public async Task<List<int>> GetPanelDeviceFunctionLevel2(int level1)
        {
            // Asks for the options under one first-level function. The first group of a level-2
            // reply goes to the first list, so only the second list is returned here.
            var getPanelPrivateFunctionsResponAllInfo = await this.GetPanelPrivateFunctionsAsync(level1);
            if (getPanelPrivateFunctionsResponAllInfo == null || getPanelPrivateFunctionsResponAllInfo.panelPrivateFunctionsResponseInfo == null)
            {
                return null;
            }
            else
            {
                return getPanelPrivateFunctionsResponAllInfo.panelPrivateFunctionsResponseInfo.privateFuncTypeLevelSecondList;
            }
        }
        //第三级数据
        public async Task<List<int>> GetPanelDeviceFunctionLevel3(int level1, int level2)
        {
            // Same as the level-2 query with one more argument. It returns only the third-level
            // list and null on any error result.
            var getPanelPrivateFunctionsResponAllInfo = await this.GetPanelPrivateFunctionsAsync(level1, level2);
            if (getPanelPrivateFunctionsResponAllInfo == null || getPanelPrivateFunctionsResponAllInfo.panelPrivateFunctionsResponseInfo == null)
            {
                return null;
            }
            else
            {
                return getPanelPrivateFunctionsResponAllInfo.panelPrivateFunctionsResponseInfo.privateFuncTypeLevelThirdList;
            }
        }
        /// <summary>
        /// On success only panelPrivateFunctionsResponseInfo is set. On failure only the error
        /// fields from the base type are set, so callers test this member for null.
        /// </summary>
        [Serializable]
        public class PanelPrivateFunctionsResponseAllInfo : CommonDevice.ErrorResponCommon
        {
            public PanelPrivateFunctionsResponseInfo panelPrivateFunctionsResponseInfo;
        }

        /// <summary>
        /// funLevel stays -1 until a 0004 reply is parsed, and the lists stay empty for levels they
        /// were not filled for.
        /// </summary>
        [Serializable]
        public class PanelPrivateFunctionsResponseInfo
        {
            public List<int> privateFuncTypeLevelFirstList = new List<int>();//第一级All data
            public List<int> privateFuncTypeLevelSecondList = new List<int>();//第二级All data
            public List<int> privateFuncTypeLevelThirdList = new List<int>();//第三级All data
            public int funLevel = -1;
        }
        /// <summary>
        /// Single-value holders, one per function level, each with one public int field.
        /// </summary>
        public class PrivateFuncTypeFir
        {
            public int privateFuncTypeOne;
        }
        public class PrivateFunTypeSec
        {
            public int privateFuncTypeTwo;
        }
        public class PrivateFunTypeThird
        {
            public int privateFuncTypeThird;
        }
        #endregion 面板 自定义按键功能 0011
        #region 5060 获取按键颜色
        /// <summary>
        /// Follows the same three-part wrapper shape as the other responses here: a text message,
        /// the gateway's error data, and the payload on success.
        /// </summary>
        [Serializable]
        public class KeyColorDataResponseAllData
        {
            public String errorMessageBase;            //错误
            public CommonDevice.ErrorResponData errorResponData;     //错误回复
            public KeyColorData keyColorData;
        }
        /// <summary>
        /// keyNum picks the key, and the open and close colours are each held as three separate
        /// string components.
        /// </summary>
        [Serializable]
        public class KeyColorData
        {
            public KeyNum keyNum;
            public string OpenColorR;
            public string OpenColorG;
            public string OpenColorB;
            public string CloseColorR;
            public string CloseColorG;
            public string CloseColorB;
        }
        #endregion
        #region 0400 控制按键
        //控制按键
        public async Task<CommonDevice.ResponseAllData> ControlKeyAsync(KeyNumStatus keyNum, KeyStatus keyStatus)
        {
            //60010000080400011F030F00640F
            CommonDevice.ResponseAllData result = null;
            // Without a gateway the error comes back at once, and no handler is attached.
            if (Gateway == null)
            {
                result = new CommonDevice.ResponseAllData { errorMessageBase = "当前没有网关" };
                return result;
            }
            result = await Task.Run(async () =>
            {
                Action<string, string> Actions = (topic, message) =>
                {
                    string gatewayMACID = topic.Split('/')[0];
                    var jsonObj = JObject.Parse(message);
                    if (topic == gatewayMACID + "/Error_Respon")
                    {
                        //网关回复错误消息
                        var newErrorRespon = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jsonObj["Data"].ToString());
                        if (newErrorRespon == null)
                        {
                            result = new CommonDevice.ResponseAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            result = new CommonDevice.ResponseAllData {
                                errorResponData = newErrorRespon,
                                errorMessageBase = CommonDevice.ErrorMess(newErrorRespon.Error)
                            };
                        }
                    }
                    if (topic == gatewayMACID + "/ZbDataPassthrough")//数据透传回复
                    {
                        var OneResponseData = JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(jsonObj["Data"].ToString());
                        if (OneResponseData == null)//数据解析为空
                        {
                            result = new CommonDevice.ResponseAllData { errorMessageBase = "网关返回的数据为空" };
                            return;
                        }
                        if (OneResponseData != null && OneResponseData.PassData != null)
                        {
                            //01 02 04 00 A0 0 FF FF FF FF
                            String passData = OneResponseData.PassData;
                            
                            // Only an acknowledgment of exactly 16 hex characters, that is 8
                            // bytes, is parsed. Replies of any other length are ignored and the
                            // wait goes on.
                            if (passData.Length == 16 )
                            {
                                // Command ID "0002" marks an acknowledgment frame. The command
                                // being acknowledged sits in bytes 4 and 5.
                                String commandID = passData[4].ToString() + passData[5].ToString() + passData[2].ToString() + passData[3].ToString();
                                if (commandID == "0002")           //响应  01 02 04 00 A0 0 FF FF FF FF
                                {
                                    //先提取值
                                    CommonDevice.ResponseData backAAInfo = new CommonDevice.ResponseData();
                                    // The acknowledged command is byte 5 followed by byte 4, and
                                    // status is byte 7. Bytes "00" and "04" at positions 4 and 5
                                    // give "0400".
                                    backAAInfo.command = passData[12].ToString() + passData[13].ToString() + passData[10].ToString() + passData[11].ToString();
                                    backAAInfo.status = Convert.ToInt32(String.Concat(passData[14].ToString(), passData[15].ToString()), 16);

                                    //赋值结果
                                    if (backAAInfo.command == "0400")
                                    {
                                        // Only an acknowledgment of 0400 completes this request.
                                        // Acknowledgments of other commands leave result null.
                                        result = new CommonDevice.ResponseAllData { responseData = backAAInfo };
                                        Console.WriteLine("UI收到通知后的主题_command:0400_" + topic);
                                    }
                                }

                            }
                        }
                    }

                };
                Gateway.Actions += Actions;
                Console.WriteLine("ClientDataPassthrough_Actions 启动" + System.DateTime.Now.ToString());
                //发送数据 对设备进行开关控制
                string hexString = "";
                try
                {
                    // The key mask and on/off level become the frame here. An exception inside
                    // ControlKeyData yields an empty frame, which is still sent.
                    hexString = ControlKeyData(keyNum, keyStatus);
                    var dataContext = new JObject();
                    dataContext.Add("DeviceAddr", DeviceAddr);
                    dataContext.Add("Epoint", 0xc8);
                    dataContext.Add("Cluster_ID", 0xfc01);
                    dataContext.Add("Command", 0x0000);
                    var dataAA = new JObject();
                    dataAA.Add("PassData", hexString);
                    dataContext.Add("Data", dataAA);
                    Gateway.Send("ClientDataPassthrough", dataContext.ToString());
                }
                catch
                {

                }
                var startDatetime = DateTime.Now;
                while ((DateTime.Now - startDatetime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await System.Threading.Tasks.Task.Delay(10);
                    //已经收到网关回复的数据
                    if (result != null) break;
                }
                //如果超时则提示错误信息
                if ((DateTime.Now - startDatetime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    result = new CommonDevice.ResponseAllData { errorMessageBase = " 回复超时，请重新操作" };
                }

                Gateway.Actions -= Actions;
                Console.WriteLine("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString());
                return result;
            });
            return result;
        }
        //整理控制按键请求
        private String ControlKeyData(KeyNumStatus keyNumStatus, KeyStatus keyStatus)
        {
            // The frame is length 07, cluster command 00, flag 04, sequence 01, data command 03, a
            // two-byte key mask low byte first, then one level byte.
            String hexString = "";
            String PacketLength = "07"; //包长度
            String ClusterCommand = "00"; //Cluster命令（下行）
            String FlagExtendCommand = "04";//拓展位命令
            String seq = "01";//每条命令独一无二ID
            String controlKeyData = "03";//控制按键命令
            String controlKeyAddr = "";//键地址1--16;
            int controlKeyAddrDec = 0;//十进制
            String dimControl = "";
            try
            {
                //计算命令
                for (int index=1; index<=16;index++)
                {
                    // Reads the public fields Key1 to Key16 by name through reflection with
                    // GetField. Renaming or removing one of those fields makes InvokeMember throw,
                    // the catch swallows it, and an empty frame is returned.
                    Type keyNumType = keyNumStatus.GetType();
                    var keyNumkeyValue = keyNumType.InvokeMember("Key" + index.ToString(), System.Reflection.BindingFlags.GetField, null, keyNumStatus, null);
                    int keyValue = 0;
                    if (Convert.ToBoolean(keyNumkeyValue))
                    {
                        keyValue = 1;
                    }
                    // Key n contributes 2^(n-1). Key1 and Key3 give 1 + 4 = 5, and all sixteen
                    // keys give 65535, which still fits the four-digit format below.
                    int keyAddrH = (int)Math.Pow(2d, index - 1);
                    controlKeyAddrDec += keyValue * keyAddrH;
                }

                //如果变成大端模式则 2604 => 0000 0000 0000 0101 0000 0101 0000 0000

                //0x0102 高低反转
                // 2604 = 0x0405 =>   0x0504
                String ss = controlKeyAddrDec.ToString("X4");
                // The four hex digits are rearranged to put the low byte first. A mask of 5 is
                // "0005", which becomes "0500".
                char[] c = ss.ToCharArray();
                String d = c[2].ToString() + c[3].ToString() + c[0].ToString() + c[1].ToString();

                // The three KeyStatus values map to the level bytes. Any other value cast to
                // KeyStatus leaves dimControl empty, and the frame is then one byte short.
                switch (keyStatus)
                {
                    case KeyStatus.close:
                        dimControl = "00";
                        break;
                    case KeyStatus.open:
                        dimControl = "64";
                        break;
                    case KeyStatus.inValid:
                        dimControl = "ff";
                        break;

                }


                // Example with Key1 and Key3 opened: "07" + "00" + "04" + "01" + "03" + "0500" +
                // "64" gives "0700040103050064".
                hexString = PacketLength + ClusterCommand + FlagExtendCommand + seq + controlKeyData + d + dimControl;
            }
            catch
            {

            }
            return hexString;
        }

        /// <summary>
        /// The field names must stay exactly Key1 to Key16, because ControlKeyData builds these
        /// names as strings and reads them through reflection.
        /// </summary>
        public class KeyNumStatus
        {
            public bool Key1;
            public bool Key2;
            public bool Key3;
            public bool Key4;
            public bool Key5;
            public bool Key6;
            public bool Key7;
            public bool Key8;
            public bool Key9;
            public bool Key10;
            public bool Key11;
            public bool Key12;
            public bool Key13;
            public bool Key14;
            public bool Key15;
            public bool Key16;
        }
        #endregion 0400 控制按键
       
     
    
        #region 0501 0 靠近感应灯控制  和 0502 靠近感应控制
        /// <summary>
        /// Turns the proximity sensor on or off and completes on a 16-character acknowledgment
        /// whose acknowledged command is 0500.
        /// </summary>
        public async Task<CommonDevice.ResponseAllData> SetProximitySensor(bool sensorEnable)
        {
            //打开：060100002B 05 01 01 000101FF0000000061
            //关闭：060100002B 05 01 01 00010000FF000000006D
            CommonDevice.ResponseAllData result = null;
            if (Gateway == null)
            {
                result = new CommonDevice.ResponseAllData { errorMessageBase = "当前没有网关" };
                return result;
            }
            result = await Task.Run(async () =>
            {
                Action<string, string> Actions = (topic, message) =>
                {
                    string gatewayMACID = topic.Split('/')[0];
                    var jsonObj = JObject.Parse(message);
                    if (topic == gatewayMACID + "/Error_Respon")
                    {
                        //网关回复错误消息
                        var newErrorRespon = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jsonObj["Data"].ToString());
                        if (newErrorRespon == null)
                        {
                            result = new CommonDevice.ResponseAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            result = new CommonDevice.ResponseAllData {
                                errorResponData = newErrorRespon,
                                errorMessageBase = CommonDevice.ErrorMess(newErrorRespon.Error)
                            };
                        }
                    }
                    if (topic == gatewayMACID + "/ZbDataPassthrough")//数据透传回复
                    {
                        var OneResponseData = JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(jsonObj["Data"].ToString());
                        if (OneResponseData == null)//数据解析为空
                        {
                            result = new CommonDevice.ResponseAllData { errorMessageBase = "网关返回的数据为空" };
                            return;
                        }
                        if (OneResponseData != null && OneResponseData.PassData != null)
                        {
                            String passData = OneResponseData.PassData;

                            // The acknowledgment is parsed exactly as in ControlKeyAsync: command
                            // from bytes 5 and 4, status from byte 7.
                            if (passData.Length == 16)
                            {
                                String commandID = passData[4].ToString() + passData[5].ToString() + passData[2].ToString() + passData[3].ToString();
                                if (commandID == "0002")
                                {
                                    //响应  01 02 04 00 A0 0 FF FF FF FF
                                    //先提取值
                                    CommonDevice.ResponseData backAAInfo = new CommonDevice.ResponseData();
                                    backAAInfo.command = passData[12].ToString() + passData[13].ToString() + passData[10].ToString() + passData[11].ToString();
                                    backAAInfo.status = Convert.ToInt32(String.Concat(passData[14].ToString(), passData[15].ToString()), 16);

                                    //赋值结果
                                    if (backAAInfo.command == "0500")
                                    {
                                        // Only an acknowledgment of 0500 is taken; others leave
                                        // result null, so the wait continues.
                                        result = new CommonDevice.ResponseAllData { responseData = backAAInfo };
                                        CommonDevice.DebugPrintLog("UI收到通知后的主题_command:0500_" + topic, true);
                                    }
                                }
                            }
                        }
                    }

                };
                Gateway.Actions += Actions;
                Console.WriteLine("ClientDataPassthrough_Actions 启动" + System.DateTime.Now.ToString());
                //发送数据
                string hexString = "";
                try
                {
                    // The frame carries only the on/off flag. Any failure while building or
                    // sending falls through to waiting.
                    hexString = SetProximitySensorData(sensorEnable);;
                    var dataContext = new JObject();
                    dataContext.Add("DeviceAddr", DeviceAddr);
                    dataContext.Add("Epoint", 0xc8);
                    dataContext.Add("Cluster_ID", 0xfc01);
                    dataContext.Add("Command", 0x0000);
                    var dataAA = new JObject();
                    dataAA.Add("PassData", hexString);
                    dataContext.Add("Data", dataAA);
                    Gateway.Send("ClientDataPassthrough", dataContext.ToString());
                }
                catch
                {

                }
                var startDatetime = DateTime.Now;
                while ((DateTime.Now - startDatetime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await System.Threading.Tasks.Task.Delay(10);
                    //已经收到网关回复的数据
                    if (result != null) break;
                }
                //如果超时则提示错误信息
                if ((DateTime.Now - startDatetime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    result = new CommonDevice.ResponseAllData { errorMessageBase = " 回复超时，请重新操作" };
                }

                Gateway.Actions -= Actions;
                Console.WriteLine("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString());
                return result;
            });
            return result;
        }
        /// <summary>
        /// Builds length 09, cluster command 00, flag 05, sequence 01, data command 05, the enable
        /// byte, then four FF bytes. Enabling gives "090005010501FFFFFFFF".
        /// </summary>
        private string SetProximitySensorData(bool sensorEnable)
        {
            String hexString = "";
            String PacketLength = "09"; //包长度
            String ClusterCommand = "00"; //Cluster命令（下行）
            String FlagExtendCommand = "05";//拓展位命令
            String seq = "01";//每条命令独一无二ID
            String dataCommand = "05";//数据命令
            String controlcommandData = "";
            try
            {
                if (sensorEnable)
                {
                    controlcommandData = "01";
                }
                else
                {
                    controlcommandData = "00";
                }
                // The four trailing FF bytes are fixed and do not depend on the argument.
                hexString = PacketLength + ClusterCommand + FlagExtendCommand + seq + dataCommand + controlcommandData + "FFFFFFFF";
            }
            catch
            {

            }
            return hexString;
        }
        #endregion 0501 0 靠近感应灯控制  和  0502 靠近感应控制
        #region 0503 温度校正
        /// <summary>
        /// Sends a temperature offset with an optional direction and sensor type, both defaulting
        /// to 0. It completes on a 16-character acknowledgment of command 0503.
        /// </summary>
        public async Task<CommonDevice.ResponseAllData> CorrectTemperature(double correctValue, int direction = 0, int type = 0)
        {
            //091F00050501030064FF03FFFFFFFFFFFFFFFFFFFFFFFF
            CommonDevice.ResponseAllData result = null;
            if (Gateway == null)
            {
                result = new CommonDevice.ResponseAllData { errorMessageBase = "当前没有网关" };
                return result;
            }
            result = await Task.Run(async () =>
            {
                Action<string, string> Actions = (topic, message) =>
                {
                    string gatewayMACID = topic.Split('/')[0];
                    var jsonObj = JObject.Parse(message);
                    if (topic == gatewayMACID + "/Error_Respon")
                    {
                        //网关回复错误消息
                        var newErrorRespon = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jsonObj["Data"].ToString());
                        if (newErrorRespon == null)
                        {
                            result = new CommonDevice.ResponseAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            result = new CommonDevice.ResponseAllData {
                                errorResponData = newErrorRespon,
                                errorMessageBase = CommonDevice.ErrorMess(newErrorRespon.Error)
                            };
                        }
                    }
                    if (topic == gatewayMACID + "/ZbDataPassthrough")//数据透传回复
                    {
                        var OneResponseData = JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(jsonObj["Data"].ToString());
                        if (OneResponseData == null)//数据解析为空
                        {
                            result = new CommonDevice.ResponseAllData { errorMessageBase = "网关返回的数据为空" };
                            return;
                        }
                        if (OneResponseData != null && OneResponseData.PassData != null)
                        {
                            String passData = OneResponseData.PassData;

                            if (passData.Length == 16)
                            {
                                String commandID = passData[4].ToString() + passData[5].ToString() + passData[2].ToString() + passData[3].ToString();
                                if (commandID == "0002")
                                {
                                    //响应  01 02 04 00 A0 0 FF FF FF FF
                                    //先提取值
                                    CommonDevice.ResponseData backAAInfo = new CommonDevice.ResponseData();
                                    backAAInfo.command = passData[12].ToString() + passData[13].ToString() + passData[10].ToString() + passData[11].ToString();
                                    backAAInfo.status = Convert.ToInt32(String.Concat(passData[14].ToString(), passData[15].ToString()), 16);

                                    //赋值结果
                                    if (backAAInfo.command == "0503")
                                    {
                                        // Only an acknowledgment of 0503 is accepted here; other
                                        // acknowledgments keep the wait going.
                                        result = new CommonDevice.ResponseAllData { responseData = backAAInfo };
                                        CommonDevice.DebugPrintLog("UI收到通知后的主题_command:0500_" + topic, true);
                                    }
                                }
                            }
                        }
                    }

                };
                Gateway.Actions += Actions;
                Console.WriteLine("ClientDataPassthrough_Actions 启动" + System.DateTime.Now.ToString());
                //发送数据
                string hexString = "";
                try
                {
                    // All three arguments are passed through to the frame builder. No range check
                    // happens before the value is scaled.
                    hexString = CorrectTemperatureData(correctValue, direction, type);
                    var dataContext = new JObject();
                    dataContext.Add("DeviceAddr", DeviceAddr);
                    dataContext.Add("Epoint", 0xc8);
                    dataContext.Add("Cluster_ID", 0xfc01);
                    dataContext.Add("Command", 0x0000);
                    var dataAA = new JObject();
                    dataAA.Add("PassData", hexString);
                    dataContext.Add("Data", dataAA);
                    Gateway.Send("ClientDataPassthrough", dataContext.ToString());
                }
                catch
                {

                }
                var startDatetime = DateTime.Now;
                while ((DateTime.Now - startDatetime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await System.Threading.Tasks.Task.Delay(10);
                    //已经收到网关回复的数据
                    if (result != null) break;
                }
                //如果超时则提示错误信息
                if ((DateTime.Now - startDatetime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    result = new CommonDevice.ResponseAllData { errorMessageBase = " 回复超时，请重新操作" };
                }

                Gateway.Actions -= Actions;
                Console.WriteLine("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString());
                return result;
            });
            return result;
        }
        /// <summary>
        /// The frame is length 09, cluster command 03, flag 05, sequence 01, data command 05, a
        /// two-byte type, a one-byte direction and a two-byte value sent low byte first.
        /// </summary>
        private string CorrectTemperatureData(double correctValue, int direction = 0, int type = 0)
        {
            String hexString = "";
            String PacketLength = "09"; //包长度
            String ClusterCommand = "03"; //Cluster命令（下行）
            String FlagExtendCommand = "05";//拓展位命令
            String seq = "01";//每条命令独一无二ID
            String dataCommand = "05";//数据命令
            String temperatureTypeString = "";
            String directionOfTemperatureString = "";
            String correctValueString = "";
            try
            {
                // Only PromixAndTemprEnum.outTempr selects "0100"; every other type value, the
                // default 0 included, sends "0000".
                if (type == (int)PromixAndTemprEnum.outTempr)
                {
                    temperatureTypeString = "0100";
                }
                else
                {
                    temperatureTypeString = "0000";
                }




                // Plus sends 01 and minus sends 02. Any other direction, the default 0 included
                // unless it equals one of them, sends 00.
                if (direction == (int)TemprCorrectDirection.temprPlus)
                {
                    directionOfTemperatureString = "01";
                }
                else if (direction == (int)TemprCorrectDirection.temprMinus)
                {
                    directionOfTemperatureString = "02";
                }
                else
                {
                    directionOfTemperatureString = "00";
                }

                // The value is scaled by 100 and truncated toward zero, so 1.5 becomes 150 and
                // 0.257 becomes 25. Floating-point error can drop a further hundredth.
                int A1 = (int)(correctValue * 100);
                byte[] B = new byte[2];  //转换后的字节存储的地方
                for (int i = 0; i < 2; i++)
                {
                    // B[0] is the low byte and B[1] the high byte, so only the lower 16 bits
                    // survive. 150 gives 0x96, 0x00, and -150 gives 0x6A, 0xFF in two's
                    // complement.
                    B[i] = (byte)(((A1) >> (i * 8)) & 0xff);
                }

                String v2 = Convert.ToString(B[0], 16);
                String v3 = Convert.ToString(B[1], 16);

                // Convert.ToString with base 16 drops leading zeros, so single-digit bytes are
                // padded back to two characters.
                if(v2.Length == 1)
                {
                    v2 = "0" + v2;
                }
                if (v3.Length == 1)
                {
                    v3 = "0" + v3;
                }
                // Example: 1.5 gives "96" + "00", that is "9600". Upper case matches the hex style
                // of the other frames.
                correctValueString = (v2 + v3).ToUpper();
                // With the default type, direction plus and 1.5, the frame is "09" + "03" + "05" +
                // "01" + "05" + "0000" + "01" + "9600", which gives "09030501050000019600".
                hexString = PacketLength + ClusterCommand + FlagExtendCommand + seq + dataCommand + temperatureTypeString + directionOfTemperatureString + correctValueString;
            }
            catch
            {

            }
            return hexString;
        }
        #endregion 0503 温度校正
        #region 0502 5 靠近感应控制
        /// <summary>
        /// Reads the proximity sensor state, distance and delay. Only a 20-character reply with
        /// command ID 0502 completes it.
        /// </summary>
        public async Task<PanelProximitySensorResponInfo> GetProximitySensorAsync(String reserve = "01")
        {
            //20-01 05 01 01 01
            PanelProximitySensorResponInfo result = null;
            if (Gateway == null)
            {
                result = new PanelProximitySensorResponInfo { errorMessageBase = "当前没有网关" };
                return result;
            }
            result = await Task.Run(async () =>
            {
                Action<string, string> Actions = (topic, message) =>
                {
                    string gatewayMACID = topic.Split('/')[0];
                    var jsonObj = JObject.Parse(message);
                    if (topic == gatewayMACID + "/Error_Respon")
                    {
                        //网关回复错误消息
                        var newErrorRespon = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jsonObj["Data"].ToString());
                        if (newErrorRespon == null)
                        {
                            result = new PanelProximitySensorResponInfo { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            result = new PanelProximitySensorResponInfo {
                                errorResponData = newErrorRespon,
                                errorMessageBase = CommonDevice.ErrorMess(newErrorRespon.Error)
                            };
                        }
                    }
                    if (topic == gatewayMACID + "/ZbDataPassthrough")//数据透传回复
                    {
                        var OneResponseData = JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(jsonObj["Data"].ToString());
                        if (OneResponseData == null)//数据解析为空
                        {
                            result = new PanelProximitySensorResponInfo { errorMessageBase = "网关返回的数据为空" };
                            return;
                        }
                        if (OneResponseData != null && OneResponseData.PassData != null)
                        {
                            //响应数据
                            //05 01 05 01 02 01 00 5E 01
                            String passData = OneResponseData.PassData;
                            
                            // Exactly 20 hex characters, 10 bytes, are required, because the
                            // parser reads up to character 19.
                            if (passData.Length == 20)
                            {
                                String commandID = passData[4].ToString() + passData[5].ToString() + passData[2].ToString() + passData[3].ToString();
                                // The reply is keyed on command ID 0502. Acknowledgment frames
                                // with ID 0002 and other lengths are ignored here.
                                if (commandID == "0502")                                //响应 01 02 05 01 xx xx xx xx xx
                                {
                                    PanelProximitySensorInfo panelProximitySensorInfo = new PanelProximitySensorInfo();
                                    // Only the exact text "01" in byte 5 counts as enabled. Any
                                    // other byte, including other non-zero values, reads as
                                    // disabled.
                                    if(String.Concat(passData[10].ToString(), passData[11].ToString()) == "01")
                                    {
                                        panelProximitySensorInfo.enable = true;
                                    }
                                    else
                                    {
                                        panelProximitySensorInfo.enable = false;
                                    }

                                    // Distance is bytes 6 and 7 and delay is bytes 8 and 9, each
                                    // low byte first. Bytes "2C" and "01" give "012C", which is
                                    // 300.
                                    panelProximitySensorInfo.sensorDistance=Convert.ToInt32(String.Concat(passData[14].ToString(), passData[15].ToString(),passData[12].ToString(), passData[13].ToString()), 16);
                                    panelProximitySensorInfo.sensorDelayTime = Convert.ToInt32(String.Concat(passData[18].ToString(), passData[19].ToString(), passData[16].ToString(), passData[17].ToString()), 16);

                                    // The wrapper's error fields stay null on success, so callers
                                    // can tell success by panelProximitySensorInfo being non-null.
                                    result = new PanelProximitySensorResponInfo { panelProximitySensorInfo = panelProximitySensorInfo };
                                    Console.WriteLine("UI收到通知后的主题_command:0408_" + topic);
                                }

                            }
                        }
                    }

                };
                Gateway.Actions += Actions;
                Console.WriteLine("ClientDataPassthrough_Actions 启动" + System.DateTime.Now.ToString());
                //发送数据
                string hexString = "";
                try
                {
                    // The reserve argument goes straight into the frame without any check.
                    hexString =SendProiximitySensorData(reserve); ;
                    var dataContext = new JObject();
                    dataContext.Add("DeviceAddr", DeviceAddr);
                    dataContext.Add("Epoint", 0xc8);
                    dataContext.Add("Cluster_ID", 0xfc01);
                    dataContext.Add("Command", 0x0000);
                    var dataAA = new JObject();
                    dataAA.Add("PassData", hexString);
                    dataContext.Add("Data", dataAA);
                    Gateway.Send("ClientDataPassthrough", dataContext.ToString());
                }
                catch
                {

                }
                var startDatetime = DateTime.Now;
                while ((DateTime.Now - startDatetime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await System.Threading.Tasks.Task.Delay(10);
                    //已经收到网关回复的数据
                    if (result != null) break;
                }
                //如果超时则提示错误信息
                if ((DateTime.Now - startDatetime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    result = new PanelProximitySensorResponInfo { errorMessageBase = " 回复超时，请重新操作" };
                }

                Gateway.Actions -= Actions;
                Console.WriteLine("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString());
                return result;
            });
            return result;
        }

        /// <summary>
        /// Builds length 05, cluster command 01, flag 05, sequence 01, data command 01, then the
        /// reserve text. The default gives "050105010101".
        /// </summary>
        private String SendProiximitySensorData(String reserve)
        {
            String hexString = "";
            String PacketLength = "05"; //包长度
            String ClusterCommand = "01"; //Cluster命令（下行）
            String FlagExtendCommand = "05";//拓展位命令
            String seq = "01";//每条命令独一无二ID
            String dataCommand = "01";//数据命令
            // reserve is inserted as given, so it needs to be two hex characters for the frame to
            // keep its one-byte field layout.
            String dataCommandData = reserve;//保留位
            try
            {
                hexString = PacketLength + ClusterCommand + FlagExtendCommand + seq + dataCommand + dataCommandData;
            }
            catch
            {
            }
            return hexString;
        }

        /// <summary>
        /// Same wrapper shape as the other responses: a message and the gateway error on failure,
        /// the sensor info on success.
        /// </summary>
        [Serializable]
        public class PanelProximitySensorResponInfo
        {
            public String errorMessageBase;            //错误
            public CommonDevice.ErrorResponData errorResponData;     //错误回复
            public PanelProximitySensorInfo panelProximitySensorInfo;
        }
        /// <summary>
        /// -1 marks distance and delay that no reply has filled yet.
        /// </summary>
        [Serializable]
        public class PanelProximitySensorInfo
        {
            public bool enable;
            public int sensorDistance = -1;
            public int sensorDelayTime = -1;
        }
        #endregion 0502 5 靠近感应控制
        #region 0600  面板支持属性
        /// <summary>
        /// Issues a single attribute read on the switch cluster for the RenvetoKey attribute. This
        /// method returns nothing and handles no reply itself.
        /// </summary>
        public void ReadPanelSupportAttribute()
        {
            // 开关按键模式
           ReadAttri(Cluster_ID.Switch, AttriButeId.RenvetoKey);
        }
        #endregion 面板支持属性

        /// <summary>
        /// Both levels default to -1 so callers can tell that nothing has been read.
        /// </summary>
        [Serializable]
        public class PanelSwitchLevelInfo
        {
            public String errorMessageBase;            //错误
            public CommonDevice.ErrorResponData errorResponData;     //错误回复
            public int panelDirectionsLevel = -1;
            public int panelBacklightLevel = -1;
        }
        /// <summary>
        /// Pairs the usual error fields with energy-saving mode info, which is null unless filled.
        /// </summary>
        [Serializable]
        public class PanelSwitchLevelResponInfo
        {
            public String errorMessageBase;            //错误
            public CommonDevice.ErrorResponData errorResponData;     //错误回复
            public PanelSaveEnergyModeInfo panelSaveEnergyModeInfo;
        }
        /// <summary>
        /// time and level default to -1 until set from a reply.
        /// </summary>
        [Serializable]
        public class PanelSaveEnergyModeInfo
        {
            public bool enable;
            public int time = -1;
            public int level = -1;
        }
        /// <summary>
        /// Wraps a device status report from CommonDevice with the same error fields as the other
        /// responses.
        /// </summary>
        [Serializable]
        public class PanelConfigureInfoResponAllData
        {
            public String errorMessageBase;            //错误
            public CommonDevice.ErrorResponData errorResponData;     //错误回复
            public CommonDevice.DeviceStatusReportData deviceStatusReportData;
        }

        #region 下面是场景系列指令

        /// <summary>
        /// Asks the main gateway, not this panel's Gateway, for its scene list. Unlike the other
        /// requests, the handler is added to the main gateway's Actions and detached after the wait.
        /// </summary>
        public async Task<GetOnlySceneAllData> GetSceneInfoAsync()
        {
            //9403   09 04
            //09 07
            GetOnlySceneAllData result = null;
            // The check is on ZbGateway.MainGateWay, so this works even when this panel's own
            // Gateway is null.
            if (ZbGateway.MainGateWay == null)
            {
                result = new GetOnlySceneAllData { errorMessageBase = "没有主网关" };
                return result;
            }
            result = await Task.Run(async () =>
            {
                Action<string, string> Actions = (topic, message) =>
                {
                    // As in the other handlers, the prefix comes from the topic itself, so only
                    // the suffix decides whether a message matches.
                    var jsonObj = JObject.Parse(message);
                    string gatewayMACID = topic.Split('/')[0];
                    if (topic == gatewayMACID + "/Error_Respon")
                    {
                        //网关回复错误消息
                        var newErrorRespon = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jsonObj["Data"].ToString());
                        if (newErrorRespon == null)
                        {
                            result = new GetOnlySceneAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            // Unlike the pass-through methods, this error branch sets only
                            // errorResponData. errorMessageBase stays null, so callers must check
                            // both error fields.
                            result = new GetOnlySceneAllData { errorResponData = newErrorRespon };
                        }
                    }
                    // A scene list reply ends the wait. Its content is kept as deserialized,
                    // without checking ScenesSum against the list length.
                    if (topic == gatewayMACID + "/Scene/GetInfo_Respon")
                    {
                        var getInfoResponon = JsonConvert.DeserializeObject<GetSceneInfo>(jsonObj["Data"].ToString());
                        if (getInfoResponon == null)
                        {
                            result = new GetOnlySceneAllData {errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            result = new GetOnlySceneAllData { getSceneInfo = getInfoResponon };
                        }
                    }
                };
                ZbGateway.MainGateWay.Actions += Actions;
                Console.WriteLine("Scene/GetInfo_Actions 启动" + System.DateTime.Now.ToString());

                // The payload is JSON with Cluster_ID 0 and Command 805, encoded as UTF-8 bytes.
                // This send is awaited, unlike the string sends used for pass-through frames.
                var payloadObj = new JObject();
                payloadObj.Add("Cluster_ID", 0);
                payloadObj.Add("Command", 805);
                await ZbGateway.MainGateWay.Send("Scene/GetInfo", Encoding.UTF8.GetBytes(payloadObj.ToString()));
                var startDatetime = DateTime.Now;
                while ((DateTime.Now - startDatetime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await System.Threading.Tasks.Task.Delay(10);
                    //已经收到网关回复的数据
                    if (result != null) break;
                }
                //如果超时则提示错误信息
                if ((DateTime.Now - startDatetime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    result = new GetOnlySceneAllData { errorMessageBase = " 回复超时，请重新操作" };
                }

                // Detached from the same main gateway it was attached to, even if MainGateWay was
                // reassigned meanwhile.
                ZbGateway.MainGateWay.Actions -= Actions;
                return result;
            });
            return result;
        }
        /// <summary>
        /// On success only getSceneInfo is set; on error one of the two error fields is set
        /// instead.
        /// </summary>
        [Serializable]
        public class GetOnlySceneAllData
        {
            public String errorMessageBase;                              //错误
            public CommonDevice.ErrorResponData errorResponData = null;                //错误信息
            public GetSceneInfo getSceneInfo;
        }
        /// <summary>
        /// ScenesSum and ScenesList are filled independently from the reply JSON, so the count is
        /// not derived from the list.
        /// </summary>
        [Serializable]
        public class GetSceneInfo
        {
            public int ScenesSum = 0;
            public List<ScenesListInfo> ScenesList = new List<ScenesListInfo>();
          
        }
        [Serializable]
        public class ScenesListInfo
        {
            public int ScenesId;        //场景ID（1-16）
            public string ScenesName;   //场景名称
            public int IsOpen;          //是否打开（0否，1是）

        }
        #endregion 下面是场景系列指令
        /// <summary>
        /// A plain record linking a floor and room to a bind target by ID and name. IconPath
        /// defaults to empty, and the other fields default to null.
        /// </summary>
        [Serializable]
        public class FloorRoomBindObj
        {
            public string floodID;
            public string floodName;
            public string roomID;
            public string roomName;
            public string BindID;
            public string BindName;
            public string IconPath = "";
        }

        /// <summary>
        /// Values are grouped by hundreds. Default, 65535, is the starting value of panelMode.
        /// </summary>
        public enum KeyMode
        {
            Scene_Trigger = 1,
            OnOff_On = 100,
            OnOff_oFF = 101,
            OnOff_OnOff = 102,
            Level_Step_Up = 200,
            Level_Step_Down = 201,
            Level_Step_Up_Down = 202,
            Level_Up = 203,
            Level_Down = 204,
            Level_Up_Down = 205,
            Wcd_Up = 300,
            Wcd_Down = 301,
            Wcd_Stop = 302,
            Wcd_Up_Stop = 303,
            Wcd_Down_Stop = 304,
            Default = 65535,
        }
        /// <summary>
        /// The values 1 to 16 line up with the field names Key1 to Key16 in KeyNumStatus.
        /// </summary>
        public enum KeyNum
        {
            Key1 = 1,
            Key2 = 2,
            Key3 = 3,
            Key4 = 4,
            Key5 = 5,
            Key6 = 6,
            Key7 = 7,
            Key8 = 8,
            Key9 = 9,
            Key10 = 10,
            Key11 = 11,
            Key12 = 12,
            Key13 = 13,
            Key14 = 14,
            Key15 = 15,
            Key16 = 16,
        }
        /// <summary>
        /// The numbers equal the level bytes ControlKeyData writes: 0 as "00", 100 as "64" and 255
        /// as "ff".
        /// </summary>
        public enum KeyStatus
        {
            close = 0,
            open = 100,
            inValid = 255,
        }
    }
}
