using System;
using System.Collections.Generic;
using System.Text;
using Shared.Phone.UserCenter;
using Newtonsoft.Json;

#if GATEWAY
using Shared.Gateway.Logic;
#endif

namespace Shared.Common
{
    [Serializable]
    public class SceneUI
    {
        public int Id = -1;
        public string Name = string.Empty;
        public string IconPath = "Scene/SceneDefault.png";
        public int IconPathType = 0;
        [JsonIgnore] public string FileName { get { return string.Format("Scene_{0}.json", this.Id); } }
        public int DelayTime = 0;
        public bool IsSharedScene;
        public List<ZigBee.Device.Scene.DeviceListData> AdjustTargetList = new List<ZigBee.Device.Scene.DeviceListData>();

        [JsonIgnore]
        public int SceneDelayTime = 0;

        [JsonIgnore]
        public int RemainTime = 0;
        [JsonIgnore]
        public bool RemainThreadAction = false;

        public void Save(bool autoBackup = true)
        {
            Global.WriteFileByBytesByHomeId(this.FileName, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this)));
            if (autoBackup)
            {
                RenvetoAutoBackupLogic.AddOrEditorFile(this.FileName);
            }
        }
    }
}
