/*
 * Describes a room and saves it as UTF-8 JSON through Global.WriteFileByBytesByHomeId, and can
 * also register the file for automatic backup.
 */
using System;
using System.Collections.Generic;
using Shared.Phone.UserCenter;
using Newtonsoft.Json;

namespace Shared.Common
{
    [Serializable]
    public class Room
    {
        /// <summary>
        /// Each new Room gets a fresh GUID, which deserialization replaces with the stored id.
        /// </summary>
        public string Id = Guid.NewGuid().ToString();
        public string Name = string.Empty;
        public string BackgroundImage = string.Empty;
        public int BackgroundImageType = 0;
        public string TemperatrueDevice = string.Empty;
        public string HumidityDevice = string.Empty;
        public List<string> ListDevice = new List<string>();
        public List<int> ListSceneId = new List<int>();
        public string FloorId = string.Empty;
        public bool IsSharedRoom = false;
        [JsonIgnore]
        public bool IsLove
        {
            get
            {
                // Only the room whose Id is the literal "Favorite" counts.
                return Id == "Favorite";
            }
        }
        [JsonIgnore]
        public string FileName
        {
            get
            {
                // For example, Id "Favorite" gives "Room_Favorite.json".
                return "Room_" + Id + ".json";
            }
        }

        public void Save(bool autoBackup = true)
        {
            Global.WriteFileByBytesByHomeId(FileName, System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this)));
            // Unlike House.Save, the backup is queued whichever home is current.
            if (autoBackup)
            {
                RenvetoAutoBackupLogic.AddOrEditorFile(FileName);
            }
        }
    }
}
