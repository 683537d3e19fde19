/*
 * Represents one home and saves it as JSON under a per-account, per-home folder. CurrentFloorId
 * resolves the selected floor against FloorDics and otherwise falls back to the first floor from
 * RenvetoRoomLogic. GetCurrentFloorName turns that id into a name through RenvetoResidenceLogic.
 * Save stamps LastEditorTime, writes the file through RenvetoFileLogic and, for the current home
 * only, queues it for automatic backup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Shared.IO;
using Shared.Phone.UserCenter;
using Newtonsoft.Json;

namespace Shared.Common
{
    [Serializable]
    public class House
    {
        public string Id = string.Empty;
        public string Name = string.Empty;
        public string ResidenceAddressName = string.Empty;
        public Dictionary<string, string> FloorDics = new Dictionary<string, string>();
        /// <summary>
        /// Goes through the CurrentFloorId getter, so reading the name can reset the stored floor
        /// id.
        /// </summary>
        [JsonIgnore]
        public string GetCurrentFloorName
        {
            get
            {
                return RenvetoResidenceLogic.Current.GetFloorNameById(CurrentFloorId);
            }
        }

        public int TemplateMode = -1;
        public string SelectTemplate = string.Empty;
        [JsonIgnore]
        public bool IsShowTemplate = false;
        public bool SendTemplateSuccess = false;
        /// <summary>
        /// 该属性其他设备不会使用
        /// </summary>
        [JsonIgnore]
        public List<string> listGatewayId;

        public List<string> ListUintName = new List<string>();
        public List<string> ListUintContent = new List<string>();

        /// <summary>
        /// Save overwrites this using the same yyyy/MM/dd HH:mm format.
        /// </summary>
        public string LastEditorTime = "1970/12/31 23:59";
        private string m_CurrentFloorId = string.Empty;
        [JsonIgnore]
        public string FileName
        {
            get
            {
                // For example, Id "abc" gives "House_abc.json"; Save uses this both as the file
                // name and as the backup entry.
                return "House_" + Id + ".json";
            }
        }

        public bool IsOthreShare = false;
        public string MainUserDistributedMark = null;
        public bool IsVirtually = false;
        public int AccountType = 0;
        public double Longitude = 0;
        public double Latitude = 0;

        public House() { }

        [JsonIgnore]
        public int HouseDataDiv = 1;
        [JsonIgnore]
        public string NowHomeOnlineStatu = "3";//页面家不能动
        [JsonIgnore]
        public string SaveDirctoryName = string.Empty;

        [JsonIgnore]
        public string CurrentFloorId
        {
            get
            {
                // With no floors the result is empty and the stored id is left untouched.
                if (FloorDics.Count == 0)
                {
                    return string.Empty;
                }
                if (FloorDics.ContainsKey(m_CurrentFloorId))
                {
                    return m_CurrentFloorId;
                }
                else
                {
                    // The fallback id is written back into m_CurrentFloorId. If that id is not a
                    // key of FloorDics, the next read takes this branch again. An empty sort list
                    // leaves the id empty.
                    m_CurrentFloorId = string.Empty;
                    // The fallback floor comes from RenvetoRoomLogic's sort list, not from this
                    // instance's FloorDics. It is therefore only meaningful when this house is the
                    // one that logic is working on.
                    Dictionary<string, string> dicDescSortedFloor = RenvetoRoomLogic.Current.GetFloorSortList();
                    // Takes only the first key of the sort list.
                    foreach (var item in dicDescSortedFloor.Keys)
                    {
                        m_CurrentFloorId = item;
                        break;
                    }
                    return m_CurrentFloorId;
                }
            }
            set
            {
                m_CurrentFloorId = value;
            }
        }

        /// <summary>
        /// 保存房屋信息
        /// </summary>
        /// <param name="autoBackup">是否自动备份:设备状态的改变时就不备份了,只有设备的属性通过UDP更改后才备份.Zigbee属性内容经常通过UDP发生变化,不能每次发生变化时都进行备份.</param>
        public void Save(bool autoBackup = true)
        {
            // Nothing is written while IsShowTemplate is set.
            if (IsShowTemplate)
            {
                return;
            }
            LastEditorTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
            // The folder is RootPath/Guid/Id and is created on first save, so Id "abc" is saved to
            // RootPath/Guid/abc/House_abc.json.
            string tempPath = Path.Combine(FileUtils.RootPath, Config.Instance.Guid, this.Id);//房屋内存路径
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            tempPath = Path.Combine(tempPath, FileName);
            RenvetoFileLogic.Current.SaveFileContent(tempPath, this);
            // Houses other than Config.Instance.HomeId are saved but never queued for backup.
            if (autoBackup && Id == Config.Instance.HomeId)//自动备份
            {
                RenvetoAutoBackupLogic.AddOrEditorFile(FileName);
            }
        }
    }
}
