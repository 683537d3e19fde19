/*
 * Builds gateway commands that read, add, remove and clear device bindings, and that read or write
 * a panel key mode. Each operation has two paths: in a virtual home it only works on the template
 * data in TemplateDeviceDataLogic, and otherwise it sends JSON to the device's gateway, blocks
 * until the reply arrives, and then updates the template data so both stay in step. The high-level
 * methods GetBindTargetDevice, BindDeviceTarget and DeleteDeviceTarget turn the raw replies into
 * lists of local CommonDevice objects and show error messages. The lower-level *Async methods
 * return null when the gateway reports an error or times out. Deletes use their own send routine,
 * which waits for up to two reply topics.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using Shared.Phone.TemplateData;
using System;
using System.Collections.Generic;
using System.Threading;
using ZigBee.Device;
using static ZigBee.Device.BindObj;

namespace Shared.Phone.UserCenter
{
    public class RenvetoDeviceBindLogic
    {

        /// <summary>
        /// Backing field for the shared instance; it stays null until Current is first read.
        /// </summary>
        private static RenvetoDeviceBindLogic m_Current;

        /// <summary>
        /// Shared instance; the class keeps no per-call state in fields, so every caller uses this
        /// one object.
        /// </summary>
        public static RenvetoDeviceBindLogic Current
        {
            get
            {
                // The instance is created on the first read, and every later read returns that
                // same object.
                if (m_Current == null)
                {
                    m_Current = new RenvetoDeviceBindLogic();
                }
                return m_Current;
            }
        }

        /// <summary>
        /// 获取绑定联动设备
        /// </summary>
        /// <param name="mainDevice"></param>
        /// <returns></returns>
        public List<CommonDevice> GetBindTargetDevice(CommonDevice mainDevice)
        {
            // A null result means the gateway reported an error or the wait timed out.
            GetDeviceBindResponseAllData result = this.GetDeviceBindAsync(mainDevice);
            if (result == null || result.getAllBindResponseData == null)
            {
                // The failure text is passed on with the result, so the shown message can report a
                // gateway timeout. Returning null separates a failed query from a query that found
                // no targets, which gives an empty list.
                string msg = Language.StringByID(R.MyInternationalizationString.uGetDeviceBindTargetFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, result, null);
                ShowErrorMsg(msg);
                return null;
            }
            List<CommonDevice> listDevice = new List<CommonDevice>();
            // Each bind entry is looked up by MAC address and endpoint in the local device list.
            // Targets that are not known locally are dropped, so the returned list can be shorter
            // than the gateway's bind list.
            foreach (var item in result.getAllBindResponseData.BindList)
            {
                CommonDevice device = LocalDevice.Current.GetDevice(item.BindMacAddr, item.BindEpoint);
                if (device != null)
                {
                    listDevice.Add(device);
                }
            }
            return listDevice;
        }

        /// <summary>
        ///查询设备绑定关系
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public GetDeviceBindResponseAllData GetDeviceBindAsync(CommonDevice device)
        {
            // A virtual home has no gateway, so the bind list comes from the template data and is
            // wrapped with Result 0 to look like a successful reply.
            if (Config.Instance.Home.IsVirtually)
            {
                List<BindListResponseObj> listBind = TemplateDeviceDataLogic.Current.GetDeviceBindList(device);
                return new GetDeviceBindResponseAllData() { getAllBindResponseData = new GetDeviceBindResponseData() { Result = 0, BindList = listBind } };
            }
            JObject cmdJobj = new JObject();
            cmdJobj.Add("DeviceAddr", device.DeviceAddr);
            cmdJobj.Add("Epoint", device.DeviceEpoint);
            cmdJobj.Add("Cluster_ID", 0);
            cmdJobj.Add("Command", 5007);
            string sendData = cmdJobj.ToString();
            // Blocks for up to 6 seconds waiting for the Bind/GetDeviceBind_Respon topic.
            ReceiptGatewayResult deviceResult = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(device, "Bind/GetDeviceBind", sendData, "Bind/GetDeviceBind_Respon", 6);
            // An error message means the gateway answered with an error, and ErrorMsgDiv 0 means
            // no reply arrived in time. Both cases give null.
            if (deviceResult.ErrorMsg != null || deviceResult.ErrorMsgDiv == 0)
            {
                return null;
            }
            // ReceiptData holds the reply's Data payload, which is deserialized into the bind
            // list.
            var bindData = JsonConvert.DeserializeObject<GetDeviceBindResponseData>(deviceResult.ReceiptData);
            return new GetDeviceBindResponseAllData() { getAllBindResponseData = bindData };
        }

        /// <summary>
        /// 增加设备联动
        /// </summary>
        /// <param name="mainDevice"></param>
        /// <param name="listDevice"></param>
        /// <returns>增加成功的设备</returns>
        public List<CommonDevice> BindDeviceTarget(CommonDevice mainDevice, List<CommonDevice> listDevice,int BindCluster = 6)
        {
            // An empty request returns an empty list without contacting the gateway. A gateway
            // failure later returns null, so callers must tell the two apart.
            if (listDevice.Count == 0)
            {
                return new List<CommonDevice>();
            }
            // Maps each requested target's main key to its device, so entries in the reply can be
            // matched back to the caller's objects.
            Dictionary<string, CommonDevice> allDevice = new Dictionary<string, CommonDevice>();
            AddBindData cmdBindData = new AddBindData();
            cmdBindData.DeviceAddr = mainDevice.DeviceAddr;
            cmdBindData.Epoint = mainDevice.DeviceEpoint;
            // Every target becomes a device-type entry (BindType 0) on the same cluster. If the
            // same device appears twice, it is added to the command twice but keeps one dictionary
            // entry.
            foreach (var item in listDevice)
            {
                AddBindListObj bindObj = new AddBindListObj();
                bindObj.BindCluster = BindCluster;
                bindObj.BindMacAddr = item.DeviceAddr;
                bindObj.BindEpoint = item.DeviceEpoint;
                bindObj.BindType = 0;
                cmdBindData.BindList.Add(bindObj);
                string key = LocalDevice.Current.GetDeviceMainKeys(item);
                allDevice[key] = item;
            }
            // In a virtual home this goes to the template data. Otherwise it waits for the
            // gateway's SetBind reply.
            AddedDeviceBindResponseAllData result = this.AddDeviceBindAsync(cmdBindData);
            if (result == null || result.addedDeviceBindResponseData == null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uSetBindTargetsFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, result, null);
                ShowErrorMsg(msg);
                return null;
            }
            List<CommonDevice> success = new List<CommonDevice>();
            // A target counts as bound only if the reply lists it. For example, if A and B are
            // requested and the reply's BindList holds only A, the result is [A].
            foreach (var item in result.addedDeviceBindResponseData.BindList)
            {
                string key = LocalDevice.Current.GetDeviceMainKeys(item.BindMacAddr, item.BindEpoint);
                if (allDevice.ContainsKey(key))
                {
                    success.Add(allDevice[key]);
                }
            }
            // If the gateway answered but bound nothing, a tip is shown and an empty list is
            // returned, not null.
            if (success.Count == 0)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uSetBindTargetsFail);
                ShowTipMsg(msg);
            }
            return success;
        }

        /// <summary>
        /// 增加设备绑定
        /// </summary>
        /// <param name="addBindData"></param>
        /// <returns></returns>
        public AddedDeviceBindResponseAllData AddDeviceBindAsync(AddBindData addBindData)
        {
            if (Config.Instance.Home.IsVirtually)
            {
                // In a virtual home the bind is recorded only in the template data, with null
                // where the gateway reply would go.
                return TemplateDeviceDataLogic.Current.AddDeviceBindList(addBindData, null);
            }
            // The gateway is found through the main device, looked up by the address and endpoint
            // in the bind request.
            CommonDevice device = LocalDevice.Current.GetDevice(addBindData.DeviceAddr, addBindData.Epoint);

            string sendData = this.GetAddDeviceListBindCommandText(addBindData);
            // A multi-target bind can take longer, so the wait here is 20 seconds.
            ReceiptGatewayResult deviceResult = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(device, "Bind/SetBind", sendData, "Bind/SetBind_Respon", 20);
            if (deviceResult.ErrorMsg != null || deviceResult.ErrorMsgDiv == 0)
            {
                return null;
            }
            // The template data is updated only after a successful reply, using the first raw JSON
            // reply.
            TemplateDeviceDataLogic.Current.AddDeviceBindList(addBindData, deviceResult.JsonData[0]);
            var bindData = JsonConvert.DeserializeObject<AddedDeviceBindResponseData>(deviceResult.ReceiptData);
            return new AddedDeviceBindResponseAllData() { addedDeviceBindResponseData = bindData };
        }
        /// <summary>
        /// 获取增加设备绑定的命令文本
        /// </summary>
        /// <param name="addBindData"></param>
        /// <returns></returns>
        public string GetAddDeviceListBindCommandText(AddBindData addBindData)
        {
            // Command 5001 is sent with Cluster_ID 0. The main device's address and endpoint go at
            // the top level, and the targets go under Data.
            JObject dataObj = new JObject();
            dataObj.Add("DeviceAddr", addBindData.DeviceAddr);
            dataObj.Add("Epoint", addBindData.Epoint);
            dataObj.Add("Cluster_ID", 0);
            dataObj.Add("Command", 5001);

            JArray bindList = new JArray();
            // BindType 0 entries are identified by MAC address and endpoint, and BindType 1
            // entries by scene id. Entries of any other type are left out of the command.
            foreach (var it in addBindData.BindList)
            {
                if (it.BindType == 0)
                {
                    JObject inData = new JObject();
                    inData.Add("BindMacAddr", it.BindMacAddr);
                    inData.Add("BindEpoint", it.BindEpoint);
                    inData.Add("BindCluster", it.BindCluster);
                    inData.Add("BindType", it.BindType);
                    bindList.Add(inData);
                }
                else if (it.BindType == 1)
                {
                    JObject inData = new JObject();
                    inData.Add("BindCluster", it.BindCluster);
                    inData.Add("BindType", it.BindType);
                    inData.Add("BindScenesId", it.BindScenesId);
                    bindList.Add(inData);
                }
            }
            // BindName and BindList are placed together in the Data object.
            JObject dataData = new JObject();
            dataData.Add("BindName", addBindData.BindName);
            dataData.Add("BindList", bindList);
            dataObj.Add("Data", dataData);
            string sendData = dataObj.ToString();
            return sendData;
        }
        /// <summary>
        /// 增加设备绑定
        /// </summary>
        /// <param name="addSingleBindData"></param>
        /// <returns></returns>
        public AddedDeviceSingleBindResponseAllData AddDeviceSingleBindAsync(AddSingleBindData addSingleBindData)
        {
            // Unlike the multi-target add, this path has no virtual-home branch and does not
            // update the template data.
            CommonDevice device = LocalDevice.Current.GetDevice(addSingleBindData.DeviceAddr, addSingleBindData.Epoint);

            string sendData = this.GetAddDeviceListSingleBindCommandText(addSingleBindData);
            // Waits up to 20 seconds for Bind/SetSingleBind_Respon and returns null on a gateway
            // error or timeout.
            ReceiptGatewayResult deviceResult = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(device, "Bind/SetSingleBind", sendData, "Bind/SetSingleBind_Respon", 20);
            if (deviceResult.ErrorMsg != null || deviceResult.ErrorMsgDiv == 0)
            {
                return null;
            }
            var bindData = JsonConvert.DeserializeObject<AddedDeviceSingleBindResponseData>(deviceResult.ReceiptData);
            return new AddedDeviceSingleBindResponseAllData() { addedDeviceSingleBindResponseData = bindData };
        }

        /// <summary>
        /// 获取设备单向绑定的命令文本
        /// </summary>
        /// <param name="addSingleBindData"></param>
        /// <returns></returns>
        public string GetAddDeviceListSingleBindCommandText(AddSingleBindData addSingleBindData)
        {
            // Command 5020 binds a list of clusters to a single target, where the multi-target
            // command binds one cluster per target.
            JObject cmdObj = new JObject();
            cmdObj.Add("DeviceAddr", addSingleBindData.DeviceAddr);
            cmdObj.Add("Epoint", addSingleBindData.Epoint);
            cmdObj.Add("Cluster_ID", 0);
            cmdObj.Add("Command", 5020);
            JObject dataData = new JObject();
            JArray bindClusterList = new JArray();
            // The cluster ids are copied into a JSON array that both bind types share.
            foreach (var it in addSingleBindData.BindClusterList)
            {
                bindClusterList.Add(it);
            }
            // BindType 0 identifies the target by MAC address and endpoint, and BindType 1 by
            // scene id. Any other type leaves Data as an empty object.
            if (addSingleBindData.BindType == 0)
            {
                dataData = new JObject();
                dataData.Add("BindName", addSingleBindData.BindName);
                dataData.Add("BindType", addSingleBindData.BindType);
                dataData.Add("BindClusterList", bindClusterList);
                dataData.Add("BindMacAddr", addSingleBindData.BindMacAddr);
                dataData.Add("BindEpoint", addSingleBindData.BindEpoint);
            }
            else if (addSingleBindData.BindType == 1)
            {
                dataData = new JObject();
                dataData.Add("BindName", addSingleBindData.BindName);
                dataData.Add("BindType", addSingleBindData.BindType);
                dataData.Add("BindClusterList", bindClusterList);
                dataData.Add("BindScenesId", addSingleBindData.BindScenesId);
            }
            cmdObj.Add("Data", dataData);
            return cmdObj.ToString();
        }

        /// <summary>
        /// 删除设备绑定
        /// </summary>
        /// <returns>返回成功或失败</returns>
        public bool DeleteDeviceTarget(CommonDevice mainDevice, CommonDevice deleteDevice, int BindCluster = 6)
        {
            // Builds a single device-type removal entry for the one target on the given cluster.
            DelDeviceBindData data = new DelDeviceBindData();
            data.DeviceAddr = mainDevice.DeviceAddr;
            data.Epoint = mainDevice.DeviceEpoint;
            RemoveBindListObj obj = new RemoveBindListObj();
            obj.BindCluster = BindCluster;
            obj.BindMacAddr = deleteDevice.DeviceAddr;
            obj.BindEpoint = deleteDevice.DeviceEpoint;
            obj.BindType = 0;
            data.RemoveBindList.Add(obj);
            // Reply item results 0, 1 and 5 mean removed. Result 2 means the outcome depends on
            // the second reply, RemoveBindResult. Result 3 shows a wait message.
            DelDeviceBindResponseAllData result = this.DelDeviceBindAsync(data);
            if (result == null || result.delDeviceBindResponseData == null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uDeleteBindTargetsFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, result, null);
                ShowErrorMsg(msg);
                return false;
            }
            foreach (var item in result.delDeviceBindResponseData.RemoveBindList)
            {
                // Only one target was sent, so the first reply item that matches a known code
                // decides the answer.
                if (item.Result == 0 || item.Result == 1 || item.Result == 5)
                {
                    return true;
                }
                else if (item.Result == 3)//删除设备由于未与删除绑定的设备建立绑定
                {
                    string msg1 = Language.StringByID(R.MyInternationalizationString.uOtherBindTargetsIsDelettingPleaseWait);
                    ShowErrorMsg(msg1);
                    return false;
                }
                else if (item.Result == 2)
                {
                    // For result 2, the second reply decides. If it is missing, the removal counts
                    // as failed.
                    if (result.removeBindResultResponseData == null)
                    {
                        string msg1 = Language.StringByID(R.MyInternationalizationString.uDeleteBindTargetsFail);
                        ShowErrorMsg(msg1);
                        return false;
                    }
                    else if (result.removeBindResultResponseData.Result == 0)
                    {
                        return true;
                    }
                    else if (result.removeBindResultResponseData.Result == 0x88)
                    {
                        // A final status of 0x88 is treated as success, just as it is in the list
                        // version below.
                        return true;
                    }
                    else
                    {
                        string msg1 = Language.StringByID(R.MyInternationalizationString.uDeleteBindTargetsFail);
                        ShowErrorMsg(msg1);
                        return false;
                    }
                }
            }
            // Reached when the reply list is empty or holds only codes that none of the branches
            // handle.
            return false;
        }
        /// <summary>
        /// 删除设备绑定
        /// </summary>
        /// <returns>返回成功或失败</returns>
        public List<CommonDevice> DeleteDeviceTarget(CommonDevice mainDevice, List<CommonDevice> listDeleteDevice, int BindCluster = 6)
        {
            // All targets are sent in one RemoveBind command, keyed by main key so each reply
            // entry can be matched back to its device.
            DelDeviceBindData data = new DelDeviceBindData();
            data.DeviceAddr = mainDevice.DeviceAddr;
            data.Epoint = mainDevice.DeviceEpoint;
            Dictionary<string, CommonDevice> listBindDevice = new Dictionary<string, CommonDevice>();
            foreach (var item in listDeleteDevice)
            {
                RemoveBindListObj obj = new RemoveBindListObj();
                obj.BindCluster = BindCluster;
                obj.BindMacAddr = item.DeviceAddr;
                obj.BindEpoint = item.DeviceEpoint;
                obj.BindType = 0;
                data.RemoveBindList.Add(obj);
                string key = LocalDevice.Current.GetDeviceMainKeys(item);
                listBindDevice[key] = item;
            }
            List<CommonDevice> listSuccessDevice = new List<CommonDevice>();
            DelDeviceBindResponseAllData result = this.DelDeviceBindAsync(data);
            // Unlike BindDeviceTarget, a failure here returns an empty list instead of null.
            if (result == null || result.delDeviceBindResponseData == null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uDeleteBindTargetsFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, result, null);
                ShowErrorMsg(msg);
                return listSuccessDevice;
            }
            // Each reply entry is handled on its own. Failures show a message prefixed with that
            // device's endpoint name, and handling carries on with the other entries.
            foreach (var item in result.delDeviceBindResponseData.RemoveBindList)
            {
                string key = LocalDevice.Current.GetDeviceMainKeys(item.BindMacAddr, item.BindEpoint);
                // Only results 0 and 1 count as immediate success here. Codes that no branch
                // handles leave the device out of the result.
                if (item.Result == 0 || item.Result == 1)
                {
                    listSuccessDevice.Add(listBindDevice[key]);
                }
                else if (item.Result == 3)//删除设备由于未与删除绑定的设备建立绑定
                {
                    string msg = LocalDevice.Current.GetDeviceEpointName(listBindDevice[key]) + "\r\n";
                    msg += Language.StringByID(R.MyInternationalizationString.uOtherBindTargetsIsDelettingPleaseWait);
                    ShowErrorMsg(msg);
                }
                else if (item.Result == 2)
                {
                    // Every entry with result 2 is judged by the same single RemoveBindResult
                    // reply.
                    if (result.removeBindResultResponseData == null)
                    {
                        string msg = LocalDevice.Current.GetDeviceEpointName(listBindDevice[key]) + "\r\n";
                        msg += Language.StringByID(R.MyInternationalizationString.uDeleteBindTargetsFail);
                        ShowErrorMsg(msg);
                    }
                    else if (result.removeBindResultResponseData.Result == 0)
                    {
                        listSuccessDevice.Add(listBindDevice[key]);
                    }
                    else if (result.removeBindResultResponseData.Result == 0x88)//由于有一定延迟 返回失败当成成功处理
                    {
                        listSuccessDevice.Add(listBindDevice[key]);
                    }
                    else
                    {
                        string msg = LocalDevice.Current.GetDeviceEpointName(listBindDevice[key]) + "\r\n";
                        msg += Language.StringByID(R.MyInternationalizationString.uDeleteBindTargetsFail);
                        ShowErrorMsg(msg);
                    }
                }
            }
            return listSuccessDevice;
        }
        /// <summary>
        /// 删除设备绑定
        /// </summary>
        /// <param name="delDeviceBindData"></param>
        /// <returns></returns>
        public DelDeviceBindResponseAllData DelDeviceBindAsync(DelDeviceBindData delDeviceBindData)
        {
            if (Config.Instance.Home.IsVirtually)
            {
                // In a virtual home the removal only touches the template data.
                return TemplateDeviceDataLogic.Current.DeleteDeviceBindList(delDeviceBindData);
            }
            CommonDevice device = LocalDevice.Current.GetDevice(delDeviceBindData.DeviceAddr, delDeviceBindData.Epoint);
            string sendData = this.GetDeleteDeviceBindCommandText(delDeviceBindData);
            // Removal can reply on two topics: RemoveBind_Respon gives the immediate per-target
            // results, and RemoveBindResult gives a later final status. Index 0 and index 1 of
            // listReceiptData match these two topics in this order.
            ReceiptGatewayResult deviceResult = SendDeleteBindJobjectDataToGateway(device, "Bind/RemoveBind", sendData, new List<string>() { "Bind/RemoveBind_Respon" , "Bind/RemoveBindResult" }, 6);
            if (deviceResult.ErrorMsg != null || deviceResult.ErrorMsgDiv == 0)
            {
                return null;
            }
            DelDeviceBindResponseAllData allBindData = new DelDeviceBindResponseAllData();
            // Either slot can still be null if its topic never arrived before the wait ended, so
            // the matching part of the result stays null.
            if (deviceResult.listReceiptData[0] != null)
            {
                var bindData = JsonConvert.DeserializeObject<DelDeviceBindResponseData>(deviceResult.listReceiptData[0]);
                allBindData.delDeviceBindResponseData = bindData;
            }
            if (deviceResult.listReceiptData[1] != null)
            {
                var bindData = JsonConvert.DeserializeObject<RemoveBindResultResponseData>(deviceResult.listReceiptData[1]);
                allBindData.removeBindResultResponseData = bindData;
            }
            // The template data is updated only after the gateway replied without error.
            TemplateDeviceDataLogic.Current.DeleteDeviceBindList(delDeviceBindData);
            return allBindData;
        }

        /// <summary>
        /// 清空绑定信息
        /// </summary>
        public ClearBindInfoResponseAllData ClearBindInfoAsync(CommonDevice device)
        {

            if (Config.Instance.Home.IsVirtually)
            {
                // In a virtual home only the template bindings are cleared.
                return TemplateDeviceDataLogic.Current.ClearDeviceAllBind(device);
            }
            JObject cmdJobj = new JObject();
            cmdJobj.Add("DeviceAddr", device.DeviceAddr);
            cmdJobj.Add("Epoint", device.DeviceEpoint);
            cmdJobj.Add("Cluster_ID", 0);
            cmdJobj.Add("Command", 5006);
            string sendData = cmdJobj.ToString();
            // Clearing all bindings has the longest wait in this class, 25 seconds.
            ReceiptGatewayResult deviceResult = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(device, "Bind/ClearBindInfo", sendData, "Bind/ClearBindInfo_Respon", 25);
            if (deviceResult.ErrorMsg != null || deviceResult.ErrorMsgDiv == 0)
            {
                return null;
            }
            // The template bindings are cleared only once the gateway has replied without error.
            TemplateDeviceDataLogic.Current.ClearDeviceAllBind(device);
            var bindData = JsonConvert.DeserializeObject<ClearBindInfoResponseData>(deviceResult.ReceiptData);
            return new ClearBindInfoResponseAllData() { clearBindInfoResponseData = bindData };
        }


        /// <summary>
        /// 获取删除设备绑定的命令文本 
        /// </summary>
        /// <param name="delDeviceBindData"></param>
        /// <returns></returns>
        public string GetDeleteDeviceBindCommandText(DelDeviceBindData delDeviceBindData)
        {
            // Command 5003 carries the same per-entry layout as the add command: device entries by
            // MAC address and endpoint, scene entries by scene id. Other types are left out.
            JObject dataObj = new JObject();
            dataObj.Add("DeviceAddr", delDeviceBindData.DeviceAddr);
            dataObj.Add("Epoint", delDeviceBindData.Epoint);
            dataObj.Add("Cluster_ID", 0);
            dataObj.Add("Command", 5003);
            JArray bindList = new JArray();
            foreach (var it in delDeviceBindData.RemoveBindList)
            {
                if (it.BindType == 0)
                {
                    JObject inData = new JObject();
                    inData.Add("BindMacAddr", it.BindMacAddr);
                    inData.Add("BindEpoint", it.BindEpoint);
                    inData.Add("BindCluster", it.BindCluster);
                    inData.Add("BindType", it.BindType);
                    bindList.Add(inData);
                }
                else if (it.BindType == 1)
                {
                    JObject inData = new JObject();
                    inData.Add("BindCluster", it.BindCluster);
                    inData.Add("BindType", it.BindType);
                    inData.Add("BindScenesId", it.BindScenesId);
                    bindList.Add(inData);
                }
            }
            // Unlike the add command, Data here holds only RemoveBindList, with no bind name.
            JObject dataData = new JObject();
            dataData.Add("RemoveBindList", bindList);
            dataObj.Add("Data", dataData);
            string sendData = dataObj.ToString();
            return sendData;
        }


        /// <summary>
        /// 发送一个命令并接受指定主题的回复
        /// </summary>
        /// <param name="device">设备</param>
        /// <param name="sendTopic">发送主题</param>
        /// <param name="sendData">发送数据</param>
        /// <param name="listReceiptTopic">接收主题</param>
        /// <param name="waitTime">等待时间秒</param>
        /// <returns>接收到的回复(为空可能是超时或者其它错误)</returns>
        private ReceiptGatewayResult SendDeleteBindJobjectDataToGateway(CommonDevice device, string sendTopic, string sendData, List<string> listReceiptTopic, int waitTime = 3)
        {
            // listReceiptData has one slot per reply topic, filled by position as each topic
            // arrives.
            ReceiptGatewayResult reResult = new ReceiptGatewayResult();
            reResult.listReceiptData = new string[listReceiptTopic.Count];
            ZbGateway gateway = device.Gateway;
            // Without a gateway, ErrorMsg is set so callers that check ErrorMsg != null treat the
            // call as failed.
            if (gateway == null)
            {
                reResult.ErrorMsg = Language.StringByID(R.MyInternationalizationString.uGetGatewayTagartFail);
                reResult.ErrorMsgDiv = -1;
                return reResult;
            }
            string gatewayName = device.Gateway.GwId;
            string errorTopic = gatewayName + "/Error_Respon";
            // The caller's list is changed in place: each topic gets the gateway id as a prefix,
            // for example "Bind/RemoveBind_Respon" becomes "<GwId>/Bind/RemoveBind_Respon".
            for (int i = 0; i < listReceiptTopic.Count; i++)
            {
                listReceiptTopic[i] = gatewayName + "/" + listReceiptTopic[i];
            }
            // canbreak, the two parsed replies and reResult are captured by the callback, which
            // runs as gateway messages arrive, while this method polls canbreak.
            bool canbreak = false;
            Action<string, string> ac = null;
            DelDeviceBindResponseData delDeviceBindData = null;
            RemoveBindResultResponseData removeBindResult = null;
            ac = new Action<string, string>((string topic, string message) =>
            {
                JObject jobj = JObject.Parse(message);
                // A gateway error reply stores a readable message. It does not set canbreak, so
                // the wait still runs until a matching reply arrives or the time runs out.
                if (topic == errorTopic)
                {
                    CommonDevice.ErrorResponData deData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jobj["Data"].ToString());
                    reResult.ErrorMsg = RenvetoCheckLogic.Current.CheckCommonErrorCode(deData.Error);
                }
                for (int i = 0; i < listReceiptTopic.Count; i++)
                {
                    if (topic == listReceiptTopic[i])
                    {
                        string recDeviceAddr = jobj["DeviceAddr"].ToString();
                        int recDeviceEpoint = Convert.ToInt32(jobj["Epoint"].ToString());
                        // Replies for other devices are ignored. The endpoint must match the
                        // device's endpoint, except that endpoint 200 is always accepted.
                        if (device.DeviceAddr != recDeviceAddr)
                        {
                            return;
                        }
                        if (device.DeviceEpoint != recDeviceEpoint && recDeviceEpoint != 200)
                        {
                            return;
                        }
                        reResult.listReceiptData[i] = jobj["Data"].ToString();
                        // Slot 0 is parsed as the immediate removal reply and slot 1 as the final
                        // RemoveBindResult.
                        if (i == 0)
                        {
                            delDeviceBindData = JsonConvert.DeserializeObject<DelDeviceBindResponseData>(reResult.listReceiptData[i]);
                        }
                        else if (i == 1)
                        {
                            removeBindResult = JsonConvert.DeserializeObject<RemoveBindResultResponseData>(reResult.listReceiptData[i]);
                        }
                        // A device entry with result 1 ends the wait at once. Entries with results
                        // 3 or 2 keep waiting until RemoveBindResult has also arrived. If no entry
                        // has these codes, the first reply is enough.
                        if (0 < delDeviceBindData.RemoveBindList.FindAll((obj) => { return obj.BindType == 0 && obj.Result == 1; }).Count)
                        {
                            canbreak = true;
                        }
                        else if (0 < delDeviceBindData.RemoveBindList.FindAll((obj) => { return obj.BindType == 0 && obj.Result == 3; }).Count)
                        {
                            if (removeBindResult != null)
                            {
                                canbreak = true;
                            }
                        }
                        else if (0 < delDeviceBindData.RemoveBindList.FindAll((obj) => { return obj.BindType == 0 && obj.Result == 2; }).Count)
                        {
                            if (removeBindResult != null)
                            {
                                canbreak = true;
                            }
                        }
                        else
                        {
                            canbreak = true;
                        }
                    }
                }
                return;
            });
            // The handler is attached before sending, so a fast reply is not missed, and it is
            // detached once the wait ends.
            gateway.Actions += ac;
            gateway.Send(sendTopic, sendData);
            int snum = 0;
            // The wait is counted in 50 ms polls, so seconds are multiplied by 20. For example, 6
            // seconds gives 120 polls.
            waitTime = 20 * waitTime;
            while (!canbreak && snum < waitTime)
            {
                Thread.Sleep(50);
                snum++;
            }
            gateway.Actions -= ac;
            ac = null;
            // If the wait ran out without canbreak being set, ErrorMsgDiv 0 marks a timeout. If
            // there is a single topic, its reply moves to ReceiptData so callers can read it the
            // same way as from the common send routine.
            if (canbreak == false)
            {
                reResult.ErrorMsgDiv = 0;
            }
            else if (reResult.listReceiptData.Length == 1)
            {
                reResult.ReceiptData = reResult.listReceiptData[0];
                reResult.listReceiptData = null;
            }
            return reResult;
        }


        /// <summary>
        ///rewrite KeyMode
        /// </summary>
        /// <param name="device"></param>
        /// <param name="value"></param>
        /// <param name="clusterID"></param>
        /// <returns></returns>
        public CommonDevice.SetWritableValueResponAllData ConfigureRenvetoKeyValueAsync(CommonDevice device, Panel.KeyMode value, int clusterID = 6)
        {
            if (Config.Instance.Home.IsVirtually)
            {
                // In a virtual home the key mode is stored only in the template data.
                return TemplateDeviceDataLogic.Current.ConfigurePanelKeyModel(device, value, clusterID, null);
            }
            string sendData = this.GetConfigureRenvetoKeyCommandText(device.DeviceAddr, device.DeviceEpoint, value, clusterID);
            // Writes the key-mode attribute through SetWritableValue and waits up to 5 seconds for
            // the reply.
            ReceiptGatewayResult deviceResult = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(device, "SetWritableValue", sendData, "SetWritableValue_Respon", 5);
            if (deviceResult.ErrorMsg != null || deviceResult.ErrorMsgDiv == 0)
            {
                return null;
            }
            // The template data gets the new mode and the first raw reply, but only after the
            // write succeeded.
            TemplateDeviceDataLogic.Current.ConfigurePanelKeyModel(device, value, clusterID,deviceResult.JsonData[0]);
            var writableValue = JsonConvert.DeserializeObject<CommonDevice.SetWritableValueResponData>(deviceResult.ReceiptData);
            return new CommonDevice.SetWritableValueResponAllData() { setWritableValueResponData = writableValue };
        }

        /// <summary>
        /// 获取面板按键配置信息
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public Panel.PanelConfigureInfoResponAllData ReadPanelConfigureInfoAsync(CommonDevice device)
        {
            // Template data is also used when the home is only showing a template, not just when
            // it is virtual.
            if (Config.Instance.Home.IsVirtually || Config.Instance.Home.IsShowTemplate)
            {
                return TemplateDeviceDataLogic.Current.ReadPanelConfigureKeyModel(device);
            }
            // Command 108 asks for the status of attribute 6533 on cluster 6, whatever cluster was
            // used to write it.
            JObject cmdJobj = new JObject();
            cmdJobj.Add("DeviceAddr", device.DeviceAddr);
            cmdJobj.Add("Epoint", device.DeviceEpoint);
            cmdJobj.Add("Cluster_ID", 6);
            cmdJobj.Add("Command", 108);
            JArray attributeIdList = new JArray();
            JObject ValtId533 = new JObject();
            ValtId533.Add("AttriButeId", 6533);
            attributeIdList.Add(ValtId533);
            JObject dataData = new JObject();
            dataData.Add("AttriBute", attributeIdList);
            cmdJobj.Add("Data", dataData);
            string sendData = cmdJobj.ToString();
            // The reply comes back as a status report on a topic built from the address, endpoint,
            // cluster and attribute. For example, address ABC on endpoint 1 gives
            // "DeviceStatusReport/ABC/1/6/6533".
            string receiptTopic = "DeviceStatusReport/" + device.DeviceAddr + "/" + device.DeviceEpoint.ToString() + "/" + 6.ToString() + "/" + 6533.ToString();
            ReceiptGatewayResult deviceResult = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(
                device, "GetDeviceStatus", sendData, receiptTopic, 5);
            if (deviceResult.ErrorMsg != null || deviceResult.ErrorMsgDiv == 0)
            {
                return null;
            }
            var backInfoDevice = JsonConvert.DeserializeObject<CommonDevice.DeviceStatusReportData>(deviceResult.ReceiptData);
            return new Panel.PanelConfigureInfoResponAllData() { deviceStatusReportData = backInfoDevice };
        }
        /// <summary>
        /// 获取配置面板按键配置信息
        /// </summary>
        /// <param name="DeviceAddr"></param>
        /// <param name="DeviceEpoint"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetConfigureRenvetoKeyCommandText(string DeviceAddr, int DeviceEpoint, Panel.KeyMode value, int clusterID = 6)
        {
            // Command 120 writes attribute 6533 on the given cluster. The key mode enum is sent as
            // its integer value, with data type 0x21.
            JObject cmdObj = new JObject();
            cmdObj.Add("DeviceAddr", DeviceAddr);
            cmdObj.Add("Epoint", DeviceEpoint);
            cmdObj.Add("Cluster_ID", clusterID);
            cmdObj.Add("Command", 120);
            JObject dataData = new JObject();
            dataData.Add("Undivided", 0);
            dataData.Add("AttributeId", 6533);
            dataData.Add("AttributeDataType", 0x21);
            dataData.Add("AttributeData", (int)value);
            cmdObj.Add("Data", dataData);
            return cmdObj.ToString();
        }

        /// <summary>
        /// 显示消息框
        /// </summary>
        /// <param name="msg"></param>
        private void ShowErrorMsg(string msg)
        {
            // The gateway calls block with Thread.Sleep and may run off the UI thread, so the
            // message box is created on the main thread.
            Shared.Application.RunOnMainThread(() =>
            {
                var show = new ShowMsgControl(ShowMsgType.Error, msg);
                show.Show();

            });
        }

        /// <summary>
        /// 显示消息框
        /// </summary>
        /// <param name="msg"></param>
        private void ShowTipMsg(string msg)
        {
            // Same as ShowErrorMsg, but shows the message with the tip style instead of the error
            // style.
            Shared.Application.RunOnMainThread(() =>
            {
                var show = new ShowMsgControl(ShowMsgType.Tip, msg);
                show.Show();

            });
        }



    }
}
