/*
 * Replays a device endpoint's stored bindings from a template onto a real device.
 * GetSendGatewayValue rebuilds the bind list, translating template addresses to real MACs through
 * the inverted TemplateCommonLogic selection map. It returns three command slots in a fixed order:
 * clear the existing binds, configure the key mode, add the binds. GetFailMsg returns three
 * messages in that same order. ChangedMacMemmory applies the same address translation to the
 * stored list itself and then saves this device's memory data.
 */
using System.Collections.Generic;
using Shared.Phone.UserCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static ZigBee.Device.Panel;

using static ZigBee.Device.BindObj;
namespace Shared.Phone.TemplateData
{
    public class ModelDeviceBindData : TemplateDeviceDataCommon
    {
        /// <summary>
        /// A keyModeClusterID of -1 means no key-mode command is produced; any other value is sent
        /// together with keyMode.
        /// </summary>
        public KeyMode keyMode = KeyMode.Default;
        public int keyModeClusterID = -1;
        public List<BindListResponseObj> BindList = new List<BindListResponseObj>();
        public override List<string> GetSendGatewayValue()
        {
            AddBindData scenceBindData = new AddBindData();
            scenceBindData.DeviceAddr = this.DeviceMac;
            scenceBindData.Epoint = this.DeviceEpoint;

            Dictionary<string, string> dicNameMac2 = new Dictionary<string, string>();

            // Inverts the map so its values become keys; if two real MACs share a value, the later
            // one in enumeration order wins.
            Dictionary<string, string> dicNameMac = TemplateCommonLogic.Current.modelData.dicDeviceTemplateSelect;
            foreach (string realMac in dicNameMac.Keys)
            {
                dicNameMac2[dicNameMac[realMac]] = realMac;
            }

            foreach(BindListResponseObj bindobj in this.BindList)
            {
                // Scene binds carry no device address, so they pass through untranslated and are
                // re-sent with BindType 1 and the scene id.
                if (bindobj.BindType == 2)//场景绑定
                {
                    AddBindListObj addBindobj = new AddBindListObj();
                    scenceBindData.BindList.Add(addBindobj);
                    addBindobj.BindCluster = bindobj.BindCluster;
                    addBindobj.BindScenesId = bindobj.BindScenesId;
                    addBindobj.BindType = 1;
                }
                else
                {
                    // Device binds whose address is absent from the inverted map are left out of
                    // the request rather than sent with a template address.
                    if (dicNameMac2.ContainsKey(bindobj.BindMacAddr))
                    {
                        AddBindListObj addBindobj = new AddBindListObj();
                        scenceBindData.BindList.Add(addBindobj);
                        addBindobj.BindCluster = bindobj.BindCluster;
                        addBindobj.BindEpoint = bindobj.BindEpoint;
                        addBindobj.BindMacAddr = dicNameMac2[bindobj.BindMacAddr];
                        addBindobj.BindType = 0;
                    }
                }
            }

            List<string> listSendText = new List<string>();
            // Each slot starts empty, so the list always has three entries whose positions match
            // GetFailMsg; a slot stays empty when its step has nothing to send.
            listSendText.Add(string.Empty);
            // The clear command is produced only when ListReceiveResult has a non-empty first
            // entry; with an empty ListReceiveResult the first slot stays empty.
            if (this.ListReceiveResult.Count > 0 && string.IsNullOrEmpty(this.ListReceiveResult[0]) == false)
            {
                JObject clearJson = new JObject();
                clearJson.Add("DeviceAddr", this.DeviceMac);
                clearJson.Add("Epoint", this.DeviceEpoint);
                clearJson.Add("Cluster_ID", 0);
                clearJson.Add("Command", 5006);
                listSendText[0] = clearJson.ToString();
            }

            listSendText.Add(string.Empty);
            if (keyModeClusterID != -1)
            {
                string keyModeText = RenvetoDeviceBindLogic.Current.GetConfigureRenvetoKeyCommandText(DeviceMac, DeviceEpoint, keyMode, keyModeClusterID);
                listSendText[1] = keyModeText;
            }

            listSendText.Add(string.Empty);
            // With no translated binds the add command is skipped; a list holding only unmatched
            // device binds, for example, leaves the third slot empty.
            if(scenceBindData.BindList.Count > 0)
            {
                string bindText = RenvetoDeviceBindLogic.Current.GetAddDeviceListBindCommandText(scenceBindData);
                listSendText[2] = bindText;
            }

            return listSendText;
        }

        public override int GetSendTime()
        {
            // Returns 15, against 3 or 5 for the single-command records, since up to three
            // commands go out.
            return 15;
        }
        public override List<string> GetFailMsg()
        {
            List<string> listFail = new List<string>();
            // The first message is a literal, unlike the other two, which are looked up through
            // Language.
            listFail.Add("清空绑定列表失败");
            listFail.Add( Language.StringByID( R.MyInternationalizationString.uDeviceAttributeChangedFail));
            listFail.Add( Language.StringByID(R.MyInternationalizationString.uSetBindTargetsFail));
            return listFail;
        }
        /// <summary>
        /// Rewrites BindMacAddr in place, so the stored list then holds real MACs. A later
        /// GetSendGatewayValue matches an address only if that real MAC also appears as a value in
        /// the selection map.
        /// </summary>
        public override void ChangedMacMemmory()
        {
            Dictionary<string, string> dicName2Mac = new Dictionary<string, string>();
            Dictionary<string, string> dicNameMac = TemplateCommonLogic.Current.modelData.dicDeviceTemplateSelect;
            foreach (string realMac in dicNameMac.Keys)
            {
                dicName2Mac[dicNameMac[realMac]] = realMac;
            }

            foreach (BindListResponseObj bindobj in this.BindList)
            {
                if (bindobj.BindType != 2)
                {
                    if (dicName2Mac.ContainsKey(bindobj.BindMacAddr))
                    {
                        bindobj.BindMacAddr = dicName2Mac[bindobj.BindMacAddr];
                    }
                }
            }
            TemplateCommonLogic.Current.SaveDeviceMemmoryData(this.DeviceMac, this.DeviceEpoint);
        }

    }
}
