/*
 * Keeps an in-memory cache of rooms keyed by room Id, loaded from the home's "Room_" files, and
 * makes sure a favorite room is always present in that cache. It also keeps a separate map from
 * device address to room Id, which is saved in its own file. InitAllRoom rebuilds the room cache.
 * RefreshAllRoomByLocation first reconciles the home config's floor entries against the room files
 * and then calls InitAllRoom. Adding, removing or moving a room or a device updates the cache,
 * saves the affected room files and registers them with the auto-backup logic; moving a single
 * device also updates the address map. Name sorting zero-pads digit runs so that numbers order by
 * value, and SetRoomInfoToGateway writes device-room lines and a home/floor/room/gateway tree as
 * files to the main gateway on a background thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Phone.MainPage;
using Shared.Phone.UserView;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 房间逻辑处理
    /// 管理员存储位置 /HomeInfo/所用房间数据/
    /// 家庭成员存储位置 /HomeInfo/已授权主帐号ID/所用房间数据/
    /// 提供接口：
    ///     添加一个房间
    ///     删除一个房间
    ///     获取一个房间
    ///     获取一个设备的房间
    /// </summary>
    public class RenvetoRoomLogic
    {
        /// <summary>
        /// Cache of every loaded room keyed by Room.Id, with the favorite room under the key
        /// "Favorite". Every query below reads only this cache, so after room files change on disk
        /// it reflects them only once InitAllRoom has run again.
        /// </summary>
        private Dictionary<string, Room> dicRooms = new Dictionary<string, Room>();

        /// <summary>
        /// 真实设备的房间Id(key:设备Mac, value:房间Id)
        /// </summary>
        private Dictionary<string, string> dicDeviceRoomId;

        /// <summary>
        /// Backing field for Current. It is created on the first read of Current, and later reads
        /// return that same instance.
        /// </summary>
        private static RenvetoRoomLogic m_Current;
        /// <summary>
        /// 静态访问
        /// </summary>
        public static RenvetoRoomLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoRoomLogic();
                }
                return m_Current;
            }
        }

        /// <summary>
        /// 主页房间切换
        /// </summary>
        public Room NowMainPageRoom = null;
        /// <summary>
        /// 分类房间切换
        /// </summary>
        public Room NowCategoryRoom = null;

        /// <summary>
        /// 重新装载房间数据
        /// </summary>
        public void InitAllRoom()
        {
            // Both selections are cleared because the cache is about to be refilled with newly
            // deserialized Room objects. Kept selections would point at rooms that are no longer
            // in the cache.
            NowMainPageRoom = null;
            NowCategoryRoom = null;
            this.dicRooms.Clear();
            // The favorite room is put back right after Clear, so it exists even when no room file
            // loads. The loop below reloads every file whose name starts with "Room_", and a room
            // whose Id is already cached is replaced by the copy read from disk.
            this.CheckLoveRoom();

            List<string> listFile = RenvetoFileLogic.Current.GetRootPathListFile();
            foreach (var file in listFile)
            {
                if (file.StartsWith("Room_"))
                {
                    Room room = GetRoomByFilePath(file);
                    // A file that fails to read or parse comes back as null and is skipped, so one
                    // damaged file does not stop the other rooms from loading.
                    if (room != null)
                    {
                        this.dicRooms[room.Id] = room;
                    }
                }
            }
            // Scenes are reloaded from local files, and the room list view is refreshed, only
            // after the room cache is fully rebuilt.
            RenvetoSceneLogic.Current.ReFreshByLocal();
            this.RefreshRoomListView();
        }


        #region 与服务器进行同步


        /// <summary>
        /// 根据本地文件刷新房间数据
        /// </summary>
        public void RefreshAllRoomByLocation()
        {
            List<string> listFile = RenvetoFileLogic.Current.GetRootPathListFile();
            // The favorite room's file is dropped from the list, so the floor checks below look
            // only at ordinary rooms and the favorite room's FloorId is not counted as a floor in
            // use.
            string favoriteFile = "Room_Favorite.json";
            if (listFile.Contains(favoriteFile))
            {
                listFile.Remove(favoriteFile);
            }

            List<string> listRoomFile = new List<string>();
            foreach (var file in listFile)
            {
                // Only files carrying the "Room_" prefix are handed to the floor checks, and each
                // is added under its full file name.
                if (file.StartsWith("Room_"))
                {
                    string key = file.Replace("Room_", string.Empty).Replace(".json", string.Empty);
                    listRoomFile.Add(file);
                }
            }
            //验证是否是管理员并执行相应检测方法
            if (UserCenterResourse.UserInfo.AuthorityNo == 3)
            {
                this.CheckMemberFloorData(listRoomFile);
            }
            else
            {
                this.CheckAdminFloorData(listRoomFile);
            }

            // After the floor entries have been reconciled, the room cache is rebuilt from the
            // same files.
            this.InitAllRoom();
        }

        public void RefreshRoomListView()
        {
            // The list refresh is posted to the main thread because it touches UI. If the left
            // list view has no instance yet, the null-conditional call does nothing.
            Application.RunOnMainThread(() => {
                LeftListRoomViewFrom.Instance?.RefreshListRoom();
            });
        }
        
        //检测房间中的无效楼层设置
        //当房间中存在无效楼层设置时设置成添加时对应的字符串
        private void CheckAdminFloorData(List<string> listRoomFile)
        {
            // With no floors configured there is nothing to reconcile, so a room's FloorId is left
            // unmatched and no placeholder floor is created.
            if (Config.Instance.Home.FloorDics.Count == 0)
            {
                return;
            }
            for (int i = 0; i < listRoomFile.Count; i++)
            {
                try
                {
                    byte[] data = Global.ReadFileByHomeId(listRoomFile[i]);
                    string roomJson = Encoding.UTF8.GetString(data);

                    Room room = JsonConvert.DeserializeObject<Room>(roomJson);

                    // Example: a room file has FloorId "F9" while FloorDics holds only "F1". Then
                    // FloorDics["F9"] is set to the localized unknown-floor text, so the room
                    // still shows under a named floor. This method does not save the config
                    // itself.
                    if (room.FloorId != string.Empty)
                    {
                        if (!Config.Instance.Home.FloorDics.ContainsKey(room.FloorId))
                        {
                            Config.Instance.Home.FloorDics[room.FloorId] = Language.StringByID(R.MyInternationalizationString.uUnKnownFloor);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one file is logged and the loop moves on to the next file, so
                    // one bad room file does not block the check for the others.
                    RenvetoLogLogic.Current.WriteLog(ex, string.Empty);
                }
            }
        }

        //检测房间中的无效楼层设置
        //清除没有房间使用的楼层
        private void CheckMemberFloorData(List<string> listRoomFile)
        {
            if (Config.Instance.Home.FloorDics.Count == 0)
            {
                return;
            }
            // Collects each distinct, non-empty FloorId that at least one room file refers to.
            List<string> tempList = new List<string>();
            for (int i = 0; i < listRoomFile.Count; i++)
            {
                try
                {
                    byte[] data = Global.ReadFileByHomeId(listRoomFile[i]);
                    string roomJson = Encoding.UTF8.GetString(data);

                    Room room = JsonConvert.DeserializeObject<Room>(roomJson);

                    if (room.FloorId != string.Empty && !tempList.Contains(room.FloorId))
                    {
                        tempList.Add(room.FloorId);
                    }
                }
                catch (Exception ex)
                {
                    RenvetoLogLogic.Current.WriteLog(ex, string.Empty);
                }
            }
            // Keys are gathered first and removed in a second loop, because a standard .NET
            // dictionary throws if it is changed while its keys are being enumerated. Example:
            // with floors {F1, F2, F3} and rooms that use F1 and F3, only F2 is removed.
            List<string> deleteList = new List<string>();
            foreach (string key in Config.Instance.Home.FloorDics.Keys)
            {
                if (!tempList.Contains(key))
                {
                    deleteList.Add(key);
                }
            }
            foreach (string key in deleteList)
            {
                Config.Instance.Home.FloorDics.Remove(key);
            }
            // The home config is saved whether or not any floor was removed.
            Config.Instance.Home.Save(false);
        }
        #endregion

        #region 对房间基本操作



        /// <summary>
        /// 添加一个房间
        /// </summary>
        public void AddRoom(Room room,bool refreshRoomView=true)
        {
            // If a file with this room's FileName already exists, the call does nothing at all:
            // the room is not cached, not saved and not registered for backup.
            if (Shared.Common.Global.IsExistsByHomeId(room.FileName))
            {
                return;
            }
            // The room is cached first, then written to its file, then registered for backup, so
            // later queries see it at once.
            this.dicRooms[room.Id] = room;
            room.Save();
            RenvetoAutoBackupLogic.AddOrEditorFile(room.FileName);
            // Passing false lets a caller that adds several rooms in a batch refresh the list view
            // once at the end.
            if (refreshRoomView) {
                this.RefreshRoomListView();
            }
        }


        public void RemoveRoom(string roomId,bool refreshLeftView=true)
        {
            // Both selections fall back to the favorite room before the lookup below. A selection
            // matching this Id is therefore reset even when the Id is not in the cache.
            if (NowMainPageRoom != null && NowMainPageRoom.Id == roomId)
            {
                NowMainPageRoom = this.GetLoveRoom();
            }
            if (NowCategoryRoom != null && NowCategoryRoom.Id == roomId)
            {
                NowCategoryRoom = this.GetLoveRoom();
            }
     
            Room room = this.GetRoomById(roomId);
            if (room == null)
            {
                return;
            }
            //如果这个房间有背景图片，那么删除掉
            if(room.BackgroundImageType==1 || room.BackgroundImageType == 2)
            {
                if (Shared.Common.Global.IsExistsByHomeId(room.BackgroundImage))
                {
                    Shared.Common.Global.DeleteFilebyHomeId(room.BackgroundImage);
                    RenvetoAutoBackupLogic.DeleteFile(room.BackgroundImage);
                }
            }

            //从收藏房间中移除这个房间的设备和场景
            var loveRoom = this.GetLoveRoom();
            // Every device key and scene Id that the removed room lists is also taken out of the
            // favorite room, which is then saved. Favorites that belong to other rooms stay.
            if (loveRoom != null)
            {
                for (int i = 0; i < room.ListDevice.Count; i++)
                {
                    loveRoom.ListDevice.Remove(room.ListDevice[i]);
                }
                for (int i = 0; i < room.ListSceneId.Count; i++)
                {
                    loveRoom.ListSceneId.Remove(room.ListSceneId[i]);
                }
                loveRoom.Save(false);
            }

            // The room leaves the cache before its file is deleted. The file delete is guarded by
            // an existence check, but the backup delete runs in either case.
            this.dicRooms.Remove(roomId);
            string roomFullPath = room.FileName;
            if (Shared.Common.Global.IsExistsByHomeId(roomFullPath))
            {
                Shared.Common.Global.DeleteFilebyHomeId(roomFullPath);
            }
            RenvetoAutoBackupLogic.DeleteFile(roomFullPath);

            //删除这个房间下真实设备的房间Id
            Current.DeleteRealDeviceByRoomId(roomId);
            // Clearing the address map entries that point at this room saves the map file only if
            // at least one entry matched. The list view refresh is optional.
            if (refreshLeftView) {
                this.RefreshRoomListView();
            }
        }

        //删除收藏房间以外的所有房间
        public void DeleteAllRoom()
        {
            // Ids are collected first because RemoveRoom removes entries from dicRooms, which
            // cannot change while its values are being enumerated.
            List<string> listRoomId = new List<string>();
            foreach (var room in this.dicRooms.Values)
            {
                if (!room.IsLove)
                {
                    listRoomId.Add(room.Id);
                }
            }

            foreach (string id in listRoomId)
            {
                // Each removal skips its own list refresh, and DeleteAllRoom does not refresh the
                // view afterwards either.
                this.RemoveRoom(id, false);
            }
        }

        
        #endregion

        #region 查询子项


        /// <summary>
        /// 获取一个收藏房间，这个房间是一个虚拟的房间，用于手机中保存所有房间设备
        /// 收藏房间包含所有点击设备上面的心按钮的设备
        /// 这个方法的目的是手机端数据缓存
        /// </summary>
        /// <returns></returns>
        public Room GetLoveRoom()
        {
            // CheckLoveRoom puts a room under "Favorite" first when it is missing, loading it from
            // file or creating it, so this indexer lookup finds an entry.
            this.CheckLoveRoom();
            return this.dicRooms["Favorite"];
        }

        /// <summary>
        /// 根据文件中的值获取一个房间数据
        /// 这个文件在本地数据库中
        /// </summary>
        /// <param name="roomFilePath"></param>
        /// <returns></returns>
        private Room GetRoomByFilePath(string roomFilePath)
        {
            try
            {
                // Reads the file's bytes through the home-scoped reader, decodes them as UTF-8 and
                // deserializes a Room. Any exception along the way is logged and turned into a
                // null result.
                byte[] data = Global.ReadFileByHomeId(roomFilePath);
                string roomJson = Encoding.UTF8.GetString(data);
                Room room = JsonConvert.DeserializeObject<Room>(roomJson);
                return room;
            }
            catch (Exception ex)
            {
                RenvetoLogLogic.Current.WriteLog(ex, string.Empty);
                return null;
            }
        }


        /// <summary>
        /// 获取一个房间数据
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public Room GetRoomById(string roomId)
        {
            // An unknown Id returns null instead of throwing, and many callers here rely on that
            // null to mean "no room".
            if (!this.dicRooms.ContainsKey(roomId))
            {
                return null;
            }
            return this.dicRooms[roomId];
        }

        /// <summary>
        /// 通过设备获取房间名
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public string GetRoomNameByDevice(CommonDevice device)
        {
            Room room = this.GetRoomByDevice(device);
            return this.GetRoomName(room);
        }

        /// <summary>
        /// Example: FloorId "F1" mapped to "1F" and room name "Kitchen" give "1F Kitchen". A
        /// FloorId missing from the config gives just "Kitchen", and a null room gives the
        /// localized not-assigned text.
        /// </summary>
        public string GetRoomName(Room room) {
            if (room == null) {
                return  Language.StringByID(R.MyInternationalizationString.uDeviceNotAssignedRoom);
            } else {
                if (Config.Instance.Home.FloorDics.ContainsKey(room.FloorId)) {
                    return Config.Instance.Home.FloorDics[room.FloorId] + " " + room.Name;
                } else {
                    return room.Name;
                }
            }
        }
        
        /// <summary>
        /// 获取这个设备所处于的房间
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public Room GetRoomByDevice(CommonDevice device)
        {
            // GetDeviceMainKeys yields the same key that rooms store in ListDevice. The first
            // non-favorite room in enumeration order whose list holds that key is returned. The
            // favorite room is skipped because it repeats devices that also sit in ordinary rooms.
            string deviceMac = LocalDevice.Current.GetDeviceMainKeys(device);
            foreach (var room in this.dicRooms.Values)
            {
                if (room.IsLove)
                {
                    continue;
                }
                if (room.ListDevice.Contains(deviceMac))
                {
                    return room;
                }
            }
            return null;
        }


        /// <summary>
        /// 通过 根据场景Id获取所在房间名称
        /// </summary>
        /// <param name="sceneId"></param>
        /// <returns></returns>
        public string GetRoomNameBySceneId(int sceneId)
        {
            // Unlike GetRoomNameByDevice, this returns null for an unplaced scene rather than
            // placeholder text, and gives the bare room name without a floor prefix.
            Room room = this.GetRoomBySceneId(sceneId);
            if (room == null)
            {
                return null;
            }
            return room.Name;
        }


        /// <summary>
        /// 根据场景Id获取所在房间
        /// </summary>
        /// <param name="sceneId"></param>
        /// <returns></returns>
        public Room GetRoomBySceneId(int sceneId)
        {
            // Scenes follow the same rule as devices: the favorite room is ignored, and the first
            // ordinary room listing the scene Id wins.
            foreach (var room in this.dicRooms.Values)
            {
                if (room.IsLove)
                {
                    continue;
                }
                if (room.ListSceneId.Contains(sceneId))
                {
                    return room;
                }
            }
            return null;
        }      


        /// <summary>
        /// 根据楼层Id获取所在房间
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<Room> GetRoomsByFloorId(string id)
        {
            List<Room> listRoom = new List<Room>();
            // With no floors configured, the id argument is ignored and every cached room,
            // including the favorite one, comes back sorted. Otherwise only rooms whose FloorId
            // equals id are returned.
            if (Config.Instance.Home.FloorDics.Count == 0)
            {
                foreach (var room in this.dicRooms.Values)
                {
                    listRoom.Add(room);
                }
            }
            else
            {
                foreach (var room in this.dicRooms.Values)
                {
                    if (room.FloorId == id)
                    {
                        listRoom.Add(room);
                    }
                }
            }
            return SortRoom(listRoom);
        }
        /// <summary>
        /// 获取所有房间
        /// </summary>
        /// <returns></returns>
        public List<Room> GetAllListRooms()
        {
            // Every cached room is returned, favorite included, in name order from SortRoom.
            List<Room> listRoom = new List<Room>();
            foreach (var room in this.dicRooms.Values)
            {
                listRoom.Add(room);
            }
            return SortRoom(listRoom);
        }
        
       /// <summary>
        /// 根据楼层Id获取所在房间,加上收藏房间时使用
       /// </summary>
       /// <param name="id"></param>
       /// <returns></returns>
        public List<Room> GetRoomsByFloorIdAppendLoveRoom(string id)
        {
            // The favorite room is filtered out before sorting and then inserted at index 0, so it
            // is always first whatever its name. GetLoveRoom creates it if it is missing.
            List<Room> listRoom = new List<Room>();
            if (Config.Instance.Home.FloorDics.Count == 0)
            {
                foreach (var room in this.dicRooms.Values)
                {
                    if (room.IsLove)
                    {
                        continue;
                    }
                    listRoom.Add(room);
                }
            }
            else
            {
                foreach (var room in this.dicRooms.Values)
                {
                    if (room.FloorId == id && !room.IsLove)
                    {
                        listRoom.Add(room);
                    }
                }
            }
            listRoom = SortRoom(listRoom);
            listRoom.Insert(0, this.GetLoveRoom());
            return listRoom;
        }

        #endregion



        #region 网关与房间的操作


        /// <summary>
        /// 获取网关所在的房间
        /// </summary>
        /// <param name="zbGateway"></param>
        /// <returns></returns>
        public Room GetRoomByGateway(ZbGateway zbGateway)
        {
            // Looks the room up through the gateway's Id, so the result comes from the locally
            // stored gateway rather than from the passed object's RoomId.
            return this.GetRoomByGateway(zbGateway.GwId);
        }


        /// <summary>
        /// 通过网关Id获取所在房间
        /// </summary>
        /// <param name="gatewayId"></param>
        /// <returns></returns>
        public Room GetRoomByGateway(string gatewayId)
        {
            // A gateway's room comes from the gateway's own RoomId field, not from any room's
            // lists. The result is null when the gateway is not stored locally or that room is not
            // cached.
            ZbGateway gateway = RenvetoGatewayLogic.Current.GetLocalGateway(gatewayId);
            if (gateway == null)
            {
                return null;
            }
            return Current.GetRoomById(gateway.RoomId);
        }


        /// <summary>
        /// 变更网关所在的房间
        /// </summary>
        /// <returns></returns>
        public void ChangedGatewayRoom(string gwId, string roomId)
        {
            // An unknown gateway Id is ignored silently. roomId is stored without checking it
            // against the room cache, then the gateway is saved and registered for backup.
            ZbGateway gateWay = RenvetoGatewayLogic.Current.GetLocalGateway(gwId);
            if (gateWay != null)
            {
                gateWay.RoomId = roomId;
                gateWay.ReSave();
                RenvetoAutoBackupLogic.AddOrEditorFile(gateWay.FilePath);
            }
        }


        #endregion



        #region 与设备相关操作

        /// <summary>
        /// 重新读取本地保存的真实设备房间Id数据
        /// </summary>
        public void InitRealDeviceRoomId()
        {
            // The map is reset before reading, so a missing file leaves an empty map rather than
            // the previous contents.
            this.dicDeviceRoomId = new Dictionary<string, string>();
            string path = DirNameResourse.DeviceRoomIdFile;
            string jsonStr = RenvetoFileLogic.Current.ReadFileTextContent(path);
            if (jsonStr != null)
            {
                this.dicDeviceRoomId = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonStr);
            }
        }

        /// <summary>
        /// 获取全部真实设备的房间Id数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetAllRealDeviceRoomData()
        {
            // Returns the field's own dictionary object, so changes a caller makes show up in this
            // class and are not written to the map file.
            return this.dicDeviceRoomId;
        }


        /// <summary>
        /// 保存一个真实设备的房间Id
        /// </summary>
        /// <param name="listDevice"></param>
        /// <param name="roomId"></param>
        public void SaveRealDeviceRoomId(List<CommonDevice> listDevice, string roomId, bool saveRoadDevice = true)
        {
            // A null or empty list changes nothing and writes nothing.
            if (listDevice == null || listDevice.Count == 0)
            {
                return;
            }
            //只有一个设备时，后续需要设备改变房间
            if (saveRoadDevice && listDevice.Count == 1 && !(listDevice[0] is OTADevice))
            {
                Current.ChangedRoom(listDevice[0], roomId, false);
            }

            bool isChanged = false;

            // Only the first device's address is used as the key for the whole list. An empty
            // roomId removes that address and counts as a change even if no entry existed, so the
            // file is still written.
            if(roomId == string.Empty)
            {
                this.dicDeviceRoomId.Remove(listDevice[0].DeviceAddr);
                isChanged = true;
            }
            else if (!this.dicDeviceRoomId.ContainsKey(listDevice[0].DeviceAddr))
            {
                this.dicDeviceRoomId[listDevice[0].DeviceAddr] = roomId;
                isChanged = true;
            }
            else
            {                
                // An existing entry is rewritten when its stored room is no longer cached or
                // differs from roomId. If it already names this valid room, nothing is saved.
                Room room = this.GetRoomById(this.dicDeviceRoomId[listDevice[0].DeviceAddr]);
                if (room == null || this.dicDeviceRoomId[listDevice[0].DeviceAddr] != roomId)
                {
                    this.dicDeviceRoomId[listDevice[0].DeviceAddr] = roomId;
                    isChanged = true;
                }
            }

            // The map file is written and registered for backup only when an entry actually
            // changed.
            if(isChanged)
            {
                //自动保存文件
                RenvetoFileLogic.Current.SaveFileContent(DirNameResourse.DeviceRoomIdFile, this.dicDeviceRoomId);
                RenvetoAutoBackupLogic.AddOrEditorFile(DirNameResourse.DeviceRoomIdFile);
            }
        }

        /// <summary>
        /// 取某个设备的房间名
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public string GeteRealDeviceRoomName(CommonDevice device)
        {
            // An unmapped address gives the not-assigned text. A mapped Id whose room was deleted
            // also ends there, because GetRoomById returns null and GetRoomName turns null into
            // that same text.
            if (!this.dicDeviceRoomId.ContainsKey(device.DeviceAddr))
            {
                return Language.StringByID(R.MyInternationalizationString.uDeviceNotAssignedRoom);
            }
            Room room = Current.GetRoomById(this.dicDeviceRoomId[device.DeviceAddr]);
            return Current.GetRoomName(room);
        }

        /// <summary>
        /// 取某个设备的房间
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public Room GeteRealDeviceRoom(CommonDevice device)
        {
            // Returns null both when the address is unmapped and when the mapped room is not in
            // the cache.
            if (!this.dicDeviceRoomId.ContainsKey(device.DeviceAddr))
            {
                return null;
            }
            Room room = Current.GetRoomById(this.dicDeviceRoomId[device.DeviceAddr]);
            return room;
        }

        /// <summary>
        /// 删除一个设备的房间Id
        /// 当这个设备被删除时
        /// </summary>
        /// <param name="device"></param>
        public void DeleteRealDeviceFromRoom(CommonDevice device)
        {
            // Wraps the single device's address in a list so the list overload does the removal
            // and the conditional save.
            List<string> listMac = new List<string>();
            listMac.Add(device.DeviceAddr);
            this.DeleteRealDeviceFromRoom(listMac);
        }

        /// <summary>
        /// 删除一个设备的房间Id
        /// 当这个设备被删除时
        /// </summary>
        /// <param name="listMac"></param>
        public void DeleteRealDeviceFromRoom(List<string> listMac)
        {
            // Addresses without an entry are skipped. The file is written only after at least one
            // entry was really removed.
            bool isDeleted = false; //当有值删除时，才对文件进行保存操作
            foreach(var mac in listMac)
            {
                if(this.dicDeviceRoomId.ContainsKey(mac))
                {
                    this.dicDeviceRoomId.Remove(mac);
                    isDeleted = true;
                }
            }
            if(!isDeleted)
            {
                return;
            }

            //自动保存文件
            RenvetoFileLogic.Current.SaveFileContent(DirNameResourse.DeviceRoomIdFile, this.dicDeviceRoomId);
            RenvetoAutoBackupLogic.AddOrEditorFile(DirNameResourse.DeviceRoomIdFile);
        }

        /// <summary>
        /// 当删除了一个房间之后，删除其房间下所有真实设备的房间Id
        /// </summary>
        public void DeleteRealDeviceByRoomId(string i_RoomId)
        {
            // Matching addresses are gathered before any removal, because the map cannot be
            // changed while its keys are being enumerated.
            List<string> listMac = new List<string>();
            foreach (string key in this.dicDeviceRoomId.Keys)
            {
                if (this.dicDeviceRoomId[key] == i_RoomId)
                {
                    if (!listMac.Contains(key)) {
                        listMac.Add(key);
                    }                    
                }
            }
            //从房间中脱离此设备
            this.DeleteRealDeviceFromRoom(listMac);
        }

        /// <summary>
        /// 变更设备所在的房间
        /// </summary>
        /// <param name="device"></param>
        public void ChangedRoom(CommonDevice device, string roomId, bool saveRealRoom = true)
        {
            // An empty roomId means "unassign". The device is removed from every ordinary room
            // list (deleteReal true, so a lone device also loses its address entry) and from the
            // favorite room, and the user page is flagged for a full refresh.
            if(roomId == string.Empty)
            {
                this.DeleteDevice(device);
                this.DeleteLoveDevice(device);
                UserPage.Instance.RefreshAllForm = true;
                return;
            }

            //获取一下这个设备是否在当年修改的房间下，如果在当前修改的房间下，那么就不进行任何操作
            //否，则进行删除操作
            if (!this.IsRoomChanged(device, roomId))
            {
                return;
            }

            //然后再对这个设备进行增加
            this.DeleteDevice(device, false);

            // If the target room is not cached, the device ends up in no room at all, yet the
            // refresh flag is still set.
            Room room = this.GetRoomById(roomId);
            if (room != null)
            {
                this.AddDevice(room, device, saveRealRoom);
            }
            UserPage.Instance.RefreshAllForm = true;
        }

        /// <summary>
        /// 检测是否设备房间发生了变化
        /// </summary>
        /// <param name="device"></param>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public bool IsRoomChanged(CommonDevice device, string roomId)
        {
            Room device_room_old = this.GetRoomByDevice(device);
            if (device_room_old == null || device_room_old.Id != roomId)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 添加一个设备到一个房间
        /// </summary>
        /// <param name="i_room"></param>
        /// <param name="device"></param>
        /// <param name="saveRealRoom"></param>
        /// <returns></returns>
        public void AddDevice(Room i_room, CommonDevice device, bool saveRealRoom)
        {
            // A null device is ignored. Any other device is saved locally even when it is already
            // listed in the room.
            if (device == null)
            {
                return;
            }
            device.Save();//设备只要加入进来，就保存到本地

            string deviceMac = LocalDevice.Current.GetDeviceMainKeys(device);
            // The room is changed and saved only when the key is new. The address map is touched
            // only for a non-favorite room, when saveRealRoom is set, and when exactly one local
            // device has this address. Several endpoints sharing one address give a count above 1
            // and leave the map alone.
            if (!i_room.ListDevice.Contains(deviceMac))
            {
                i_room.ListDevice.Add(deviceMac);
                i_room.Save();//这个不上传服务器，由用户自己再来维护
                
                if (!i_room.IsLove)
                {
                    //如果这个设备数据是唯一的情况下那么就修改一下这个设备的数据（即：不存在四拖一模块的设备）
                    if (saveRealRoom && LocalDevice.Current.GetDevicesCountByMac(device.DeviceAddr) == 1)
                    {
                        List<CommonDevice> list = new List<CommonDevice>();
                        list.Add(device);
                        this.SaveRealDeviceRoomId(list, i_room.Id, false);
                    }
                }
            }
        }



        /// <summary>
        /// Adds the device key to the favorite room at most once. The room is saved and the page
        /// flagged only when the key was new.
        /// </summary>
        public void AddLoveDevice(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }
            Room loveRoom = this.GetLoveRoom();
            if (loveRoom != null)
            {
                string deviceMac = LocalDevice.Current.GetDeviceMainKeys(device);
                if (!loveRoom.ListDevice.Contains(deviceMac))
                {
                    loveRoom.ListDevice.Add(deviceMac);
                    loveRoom.Save();//这个不上传服务器，由用户自己再来维护
                    UserPage.Instance.RefreshAllForm = true;
                }
            }
        }

        /// <summary>
        /// 删除一个设备
        /// </summary>
        /// <param name="device"></param>
        /// <param name="deleteReal">是否要删除真实设备，默认删除设备，删除场景中，不删除设备</param>
        public void DeleteDevice(CommonDevice device,bool deleteReal=true)
        {
            if (device == null)
            {
                return;
            }
            // The address entry is removed only when exactly one local device has this address.
            // Removing one endpoint of a shared-address unit therefore keeps the unit's room
            // entry.
            if (deleteReal)
            {
                //删除一个设备的房间Id
                //docno:0321 - 删除设备时，如果设备是多路模块，存在删除房间的bug
                //通过此方法检验删除设备时，是否存在
                if (LocalDevice.Current.GetDevicesCountByMac(device.DeviceAddr) == 1)
                {
                    //通过此方法判断是否是真实存在的设备
                    Current.DeleteRealDeviceFromRoom(device);
                }                
            }
            // Removes the key from the first ordinary room that lists it, saves that room and
            // registers it for backup, then calls itself again. The recursion stops once no
            // ordinary room lists the key, so copies in several rooms are all cleared.
            Room room = GetRoomByDevice(device);
            if (room == null)
            {
                return;
            }
            string deviceMac = LocalDevice.Current.GetDeviceMainKeys(device);
            room.ListDevice.Remove(deviceMac);
            room.Save();//这个不上传服务器，由用户自己再来维护
            RenvetoAutoBackupLogic.AddOrEditorFile(room.FileName);
            this.DeleteDevice(device,deleteReal);
        }

        /// <summary>
        /// 从收藏房间中删除一个设备
        /// </summary>
        /// <param name="device"></param>
        public void DeleteLoveDevice(CommonDevice device)
        {
            if (device == null)
            {
                return;
            }
            // Remove on an absent key changes nothing, but the favorite room is still saved,
            // registered for backup and the page flagged for refresh.
            Room room = this.GetLoveRoom();
            if (room != null)
            {
                string deviceMac = LocalDevice.Current.GetDeviceMainKeys(device);
                room.ListDevice.Remove(deviceMac);
                room.Save();//这个不上传服务器，由用户自己再来维护
                RenvetoAutoBackupLogic.AddOrEditorFile(room.FileName);
                UserPage.Instance.RefreshAllForm = true;
            }
        }

        /// <summary>
        /// 获取一个房间中的所有设备列表信息
        /// 这个设备列表不可直接修改，除非修改之后调用一个修改相关的返回值
        /// </summary>
        /// <param name="i_room"></param>
        /// <returns></returns>
        public List<CommonDevice> GetRoomListDevice(Room i_room)
        {
            // Groups the listed devices by address and collects each address's endpoints, skipping
            // keys with no local device. Example: keys for A ep2, B ep1 and A ep1 give A:[2,1] and
            // B:[1], and A's endpoints come out sorted as 1 then 2.
            Dictionary<string, List<int>> dicDeviceKey = new Dictionary<string, List<int>>();
            foreach (string deviceCley in i_room.ListDevice)
            {
                CommonDevice device = LocalDevice.Current.GetDevice(deviceCley);
                if (device != null)
                {
                    if (!dicDeviceKey.ContainsKey(device.DeviceAddr))
                    {
                        dicDeviceKey[device.DeviceAddr] = new List<int>();
                    }
                    dicDeviceKey[device.DeviceAddr].Add(device.DeviceEpoint);
                }
            }

            List<CommonDevice> listResult = new List<CommonDevice>();
            foreach (string key in dicDeviceKey.Keys)
            {
                List<int> listEpoint = dicDeviceKey[key];
                // Sorting the endpoints here puts each address's devices in ascending endpoint
                // order before they are looked up again by address and endpoint.
                listEpoint.Sort();

                for (int i = 0; i < listEpoint.Count; i++)
                {
                    CommonDevice device = LocalDevice.Current.GetDevice(key, listEpoint[i]);
                    listResult.Add(device);
                }
            }
            return listResult;
        }

        /// <summary>
        /// 这个房间中所有的设备类型
        /// </summary>
        /// <param name="i_room"></param>
        /// <returns></returns>
        public List<DeviceType> GetDeviceTypes(Room i_room)
        {
            // Adds one type per listed key that resolves to a local device. Types repeat when
            // several devices share one.
            List<DeviceType> listDeviceType = new List<DeviceType>();
            foreach (string deviceCley in i_room.ListDevice)
            {
                CommonDevice device = LocalDevice.Current.GetDevice(deviceCley);
                if (device != null)
                {
                    listDeviceType.Add(device.Type);
                }
            }
            return listDeviceType;
        }


        /// <summary>
        /// 获取一个房间中指定设备类型的所有设备列表信息
        /// 这个设备列表不可直接修改，除非修改之后调用一个修改相关的返回值
        /// </summary>
        /// <param name="room"></param>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public List<CommonDevice> GetRoomListDevice(Room room, DeviceType deviceType)
        {
            // Keeps ListDevice order and returns only devices of the requested type. Keys that no
            // longer resolve to a local device are skipped.
            List<CommonDevice> listResult = new List<CommonDevice>();
            foreach (string deviceCley in room.ListDevice)
            {
                CommonDevice device = LocalDevice.Current.GetDevice(deviceCley);
                if (device != null)
                {
                    if (device.Type == deviceType)
                    {
                        listResult.Add(device);
                    }
                }
            }
            return listResult;
        }

        /// <summary>
        /// 获取没有分配到房间的设备
        /// </summary>
        /// <returns></returns>
        public List<ZigBee.Device.CommonDevice> GetUnalloctedDevice()
        {
            // Puts every device key held by ordinary rooms into a set, then returns each
            // displayable local device whose key is not in it. A device that is only in the
            // favorite room therefore counts as unallocated.
            List<ZigBee.Device.CommonDevice> result = new List<ZigBee.Device.CommonDevice>();
            HashSet<string> dicHashSetDevice = new HashSet<string>();
            foreach (var tempRoom in this.dicRooms.Values)
            {
                if (tempRoom.IsLove)
                {
                    continue;
                }
                foreach (string key in tempRoom.ListDevice)
                {
                    if (!dicHashSetDevice.Contains(key))
                    {
                        dicHashSetDevice.Add(key);
                    }
                }
            }

            var listDevice = LocalDevice.Current.listAllDevice;
            foreach (var tempDevice in listDevice)
            {
                if (LocalDevice.Current.CanShowInHomeHomeMainPage(tempDevice))
                {
                    string mac = LocalDevice.Current.GetDeviceMainKeys(tempDevice);
                    if (!dicHashSetDevice.Contains(mac))
                    {
                        result.Add(tempDevice);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取所有房间设备
        /// </summary>
        /// <returns></returns>
        public List<CommonDevice> GetAllRoomListDevice()
        {
            // Shared rooms and the favorite room are skipped. A device listed in several ordinary
            // rooms appears once for each of them.
            List<CommonDevice> deviceList = new List<CommonDevice>();
            foreach (var room in this.dicRooms.Values)
            {
                if(room.IsSharedRoom || room.IsLove)
                {
                    continue;
                }
                deviceList.AddRange(this.GetRoomListDevice(room));
            }
            return deviceList;
        }

        /// <summary>
        /// 判断是否这个设备已经在收藏房间中
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool IsCollectInRoom(CommonDevice device)
        {
            // Goes through GetLoveRoom, so the favorite room is loaded or created if missing
            // before the check.
            string deviceMac = LocalDevice.Current.GetDeviceMainKeys(device);
            Room room = this.GetLoveRoom();
            return room.ListDevice.Contains(deviceMac);
        }
        
        /// <summary>
        /// 判断场景是否在收藏房间中
        /// </summary>
        public bool IsCollectInRoom(SceneUI scene)
        {
            Room room = this.GetLoveRoom();
            return room.ListSceneId.Contains(scene.Id);
        }

        #endregion


        #region 排序算法

        /// <summary>
        /// 返回指定楼层关键帧下的所有排序列表
        /// </summary>
        /// <param name="i_floorKeys"></param>
        /// <returns></returns>
        public List<Room> GetFloorSortRoom(string i_floorKeys, bool getShard = true)
        {
            // A null floor key is treated like an empty one, and an empty key means every floor.
            // The favorite room is always left out, and shared rooms are left out only when
            // getShard is false.
            if (i_floorKeys == null)
            {
                i_floorKeys = string.Empty;
            }
            List<Room> listResult = new List<Room>();
            foreach (Room tempRoom in this.dicRooms.Values)
            {
                if(i_floorKeys!=string.Empty)//获取指定楼层
                {
                    if (tempRoom.FloorId != i_floorKeys)
                    {
                        continue;
                    }
                }
                if(tempRoom.IsLove)
                {
                    continue;
                }
                if (!getShard && tempRoom.IsSharedRoom) {
                    continue;
                }
                listResult.Add(tempRoom);
            }

            return SortRoom(listResult);
        }

        public List<Room> SortRoom(List<Room> listRoom)
        {
            // All room names go into the bucket first, because the padding width must be the
            // longest digit run across the whole list, not per name.
            List<string> bucket = new List<string>();
            foreach (var room in listRoom) {
                bucket.Add(room.Name);
            }
            int maxNumberCount = GetNumberMaxLength(bucket);
            List<string[]> listSortName = new List<string[]>();
            foreach (Room room in listRoom)
            {
                string[] item = new string[2];
                item[0] = room.Id;
                item[1] = string.Empty;
                string numberText = string.Empty;
                string roomName = room.Name;
                // Builds a sort key where each digit run is left-padded with zeros. Example: "Room
                // 2" and "Room 10" with width 2 become "Room 02" and "Room 10", so 2 sorts before
                // 10.
                for (int i = 0; i < roomName.Length; i++)
                {
                    var chatCode = roomName[i];
                    if (char.IsNumber(chatCode))
                    {
                        numberText += chatCode;
                    }
                    else
                    {
                        if (numberText != string.Empty)
                        {
                            item[1] += numberText.PadLeft(maxNumberCount,'0');
                            numberText = string.Empty;
                        }
                        item[1] += chatCode;
                    }
                }
                // A digit run at the end of the name has no following character to flush it, so it
                // is padded and appended here.
                if (numberText != string.Empty)
                {
                    item[1] += numberText.PadLeft(maxNumberCount, '0');
                }
                listSortName.Add(item);
            }
            // Keys are compared with string.CompareTo, which is culture-sensitive. The sorted keys
            // are then mapped back to rooms through the cache by Id.
            listSortName.Sort((obj1, obj2) => {
                return obj1[1].CompareTo(obj2[1]) <= 0 ? -1 : 1;
            });
            List<Room> result = new List<Room>();
            foreach (string[] value in listSortName)
            {
                Room room = this.GetRoomById(value[0]);
                result.Add(room);
            }
            return result;
        }

        /// <summary>
        /// 获取楼层排序映射
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetFloorSortList()
        {
            // With no floors configured, an empty mapping is returned. Otherwise floor names get
            // the same zero-padded digit keys as rooms, and the result is filled by inserting
            // floor Ids in sorted order.
            if (Config.Instance.Home.FloorDics.Count == 0)
            {
                return new Dictionary<string, string>();
            }
            List<string> bucket = new List<string>();
            foreach (var floorName in Config.Instance.Home.FloorDics.Values) {
                bucket.Add(floorName);
            }
            int maxNumberCount = GetNumberMaxLength(bucket);
            List<string[]> listSortName = new List<string[]>();
            foreach (string key in Config.Instance.Home.FloorDics.Keys)
            {
                string[] item = new string[2];
                item[0] = key;
                item[1] = string.Empty;
                string numberText = string.Empty;
                string floorName = Config.Instance.Home.FloorDics[key];
                foreach (var chatCode in floorName)
                {
                    if (char.IsNumber(chatCode))
                    {
                        numberText += chatCode;
                    }
                    else
                    {
                        if (numberText != string.Empty)
                        {
                            item[1] += numberText.PadLeft(maxNumberCount, '0');
                            numberText = string.Empty;
                        }
                        item[1] += chatCode;
                    }
                }
                if (numberText != string.Empty)
                {
                    item[1] += numberText.PadLeft(maxNumberCount, '0');
                }
                listSortName.Add(item);
            }
            listSortName.Sort((obj1, obj2) => {
                return obj1[1].CompareTo(obj2[1]) <= 0 ? -1 : 1;
            });
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (string[] value in listSortName)
            {
                result[value[0]] = Config.Instance.Home.FloorDics[value[0]];
            }
            return result;
        }

        #endregion



        /// <summary>
        /// 将所有的房间相关信息刷入到网关中，从而实现app与网关的房间信息同步
        /// 这只是一个单向同步，不会读取网关的信息
        /// </summary>
        public void SetRoomInfoToGateway()
        {
            // Only AuthorityNo 1 or 2 may push room data. Nothing is sent when there is no main
            // gateway or the home is virtual.
            if(UserCenterResourse.UserInfo.AuthorityNo != 1 &&
                UserCenterResourse.UserInfo.AuthorityNo != 2)
            {
                return;
            }
            ZbGateway realMain = ZbGateway.MainGateWay;
            if (realMain == null || Config.Instance.Home.IsVirtually)
            {
                return;
            }
            //先将每个设备的信息保存到网关中
            string strSendDeviceRoomInfo = String.Empty;
           
            // One line per device in ordinary, non-shared rooms: quoted address, quoted hex
            // endpoint, quoted endpoint name and quoted room Id. Example: address "AB12", endpoint
            // 1, name "Lamp" and room "R1" give ` "AB12" "0x01" "Lamp" "R1"`. Lines are joined
            // with CRLF.
            foreach (Room tempRoom in this.dicRooms.Values)
            {
                if (tempRoom.IsSharedRoom || tempRoom.IsLove)
                {
                    continue;
                }
                List<CommonDevice> listDevice = this.GetRoomListDevice(tempRoom);
                foreach (var device in listDevice)
                {
                    if (strSendDeviceRoomInfo != String.Empty)
                    {
                        strSendDeviceRoomInfo += "\r\n";
                    }
                    strSendDeviceRoomInfo += " " + this.SetDoublMark(device.DeviceAddr) + " ";
                    strSendDeviceRoomInfo += this.SetDoublMark("0x" + Convert.ToString(device.DeviceEpoint, 16).PadLeft(2, '0')) + " ";
                    // Double quotes are stripped from the endpoint name because SetDoublMark wraps
                    // values in quotes without escaping them.
                    strSendDeviceRoomInfo += this.SetDoublMark(LocalDevice.Current.GetDeviceEpointName(device).Replace("\"", string.Empty)) + " ";
                    strSendDeviceRoomInfo += this.SetDoublMark(tempRoom.Id);
                }
            }


            // Builds a flat node list: the home with a null parent, each floor parented to the
            // home Id, and each room parented to its floor when that floor exists, else to the
            // home. The favorite room is skipped, but shared rooms are included here.
            List<AreaSpaceInfo> listAreaSpace = new List<AreaSpaceInfo>();
            AreaSpaceInfo homeArea = new AreaSpaceInfo();
            homeArea.name = Config.Instance.Home.Name;
            homeArea.uid = Config.Instance.Home.Id;
            homeArea.parentId = null;
            listAreaSpace.Add(homeArea);
            foreach (var floor in Config.Instance.Home.FloorDics.Keys)
            {
                AreaSpaceInfo floorArea = new AreaSpaceInfo();
                floorArea.name = Config.Instance.Home.FloorDics[floor];
                floorArea.uid = floor;
                floorArea.parentId = Config.Instance.Home.Id;
                listAreaSpace.Add(floorArea);
            }
            List<Room> listRoom = this.GetAllListRooms();
            foreach (var room in listRoom)
            {
                if (room.IsLove)
                {
                    continue;
                }
                AreaSpaceInfo roomArea = new AreaSpaceInfo();
                roomArea.name = room.Name;
                roomArea.uid = room.Id;
                if (Config.Instance.Home.FloorDics.ContainsKey(room.FloorId))
                {
                    roomArea.parentId = room.FloorId;
                }
                else
                {
                    roomArea.parentId = Config.Instance.Home.Id;
                }
                listAreaSpace.Add(roomArea);
            }
            GatewayAreaSpaceInfo gatewayArea = new GatewayAreaSpaceInfo();
            ZbGateway linuxGateway = RenvetoGatewayLogic.Current.GetLocalGateway(realMain.GwId);
            // Without a local copy of the main gateway or its MAC, the method returns before the
            // background thread starts, so neither file is sent.
            if (linuxGateway == null || linuxGateway.GwMac == string.Empty)
            {
                return;
            }
            // Example: MAC "AA:BB:CC:DD:EE:FF" becomes "AABBCCDDEEFF". Substring(2) drops the
            // first two characters, and the fixed prefix and suffix are then added around
            // "BBCCDDEEFF".
            string uid = linuxGateway.GwMac.Replace(":", string.Empty);
            gatewayArea.uid = "000101" + uid.Substring(2) + "07";            
            gatewayArea.name = RenvetoGatewayLogic.Current.GetGatewayName(linuxGateway);
            Room gatewayRoom = Current.GetRoomByGateway(linuxGateway);
            if (gatewayRoom != null)
            {
                gatewayArea.parentId = gatewayRoom.Id;
            }
            //固件版本
            gatewayArea.hwInfo = new GatewayHwInfo();            
            gatewayArea.pkgInfo = new GatewayPkgInfo() { version = linuxGateway.LinuxFirmwareVersion.ToString() };
            gatewayArea.swInfo = new List<GatewaySwInfo> { new GatewaySwInfo { ver = linuxGateway.LinuxFirmwareVersion.ToString() } };
            
            gatewayArea.ip = linuxGateway.GwIP;
            gatewayArea.mac = linuxGateway.GwMac;
            // Wraps the node list and the gateway entry in one object, which serializes to a JSON
            // body with "spaces" and "gateway" keys.
            z<List<AreaSpaceInfo>, GatewayAreaSpaceInfo> zSpeace = new z<List<AreaSpaceInfo>, GatewayAreaSpaceInfo>(listAreaSpace, gatewayArea);
            string strSendRoomInfo = JsonConvert.SerializeObject(zSpeace);

            // The device file is sent first and only if there are device lines. Create results 0
            // and 2 are both accepted, and any other result or a failed send stops the run before
            // space.json is written. The result of the final send is not checked.
            RenvetoThreadLogic.Current.RunThread(async () => {
                if (strSendDeviceRoomInfo != String.Empty)
                {
                    var data = await realMain.CreateFileAsync("DeviceRoomInfo.json", "/etc/renvetoDat");
                    if (data == null)
                    {
                        return;
                    }
                    if (data.Result != 0 && data.Result != 2)
                    {
                        return;
                    }
                    byte[] bDeviceRoomInfo = Encoding.UTF8.GetBytes(strSendDeviceRoomInfo);
                    var sendData = await realMain.SendFileAsync(bDeviceRoomInfo);
                    if (sendData == null || sendData.Result != 0)
                    {
                        return;
                    }
                }
                var spacedata = await realMain.CreateFileAsync("space.json", "/etc/renvetoDat");
                if (spacedata == null)
                {
                    return;
                }
                if (spacedata.Result != 0 && spacedata.Result != 2)
                {
                    return;
                }
                byte[] bSpaceRoomInfo = Encoding.UTF8.GetBytes(strSendRoomInfo);
                var sendStaceData = await realMain.SendFileAsync(bSpaceRoomInfo);
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Public fields are serialized by Json.NET under these lowercase names, giving each home,
        /// floor or room node a uid, name and parentId.
        /// </summary>
        private class AreaSpaceInfo
        {
            public string uid = string.Empty;
            public string name = string.Empty;
            public string parentId = string.Empty;
        }

        /// <summary>
        /// Gateway entry in space.json. The default name is overwritten with the gateway's name
        /// before sending, while deviceType keeps its fixed value.
        /// </summary>
        private class GatewayAreaSpaceInfo
        {
            public string uid = string.Empty;
            public string name = "renveto_bus_gatway";
            public string parentId = string.Empty;
            public int deviceType = 61184;
            public GatewayHwInfo hwInfo;
            public GatewayPkgInfo pkgInfo;
            public List<GatewaySwInfo> swInfo;
            public string ip = string.Empty;
            public string mac = string.Empty;
        }

        /// <summary>
        /// space.json的内容：区域列表(住宅,楼层,房间)与网关
        /// </summary>
        private class z<T1, T2>
        {
            /// <summary>
            /// spaces holds the node list and gateway holds the gateway entry; the constructor just
            /// stores both.
            /// </summary>
            public T1 spaces;
            public T2 gateway;

            public z(T1 i_spaces, T2 i_gateway)
            {
                spaces = i_spaces;
                gateway = i_gateway;
            }
        }

        /// <summary>
        /// Hardware info sent with fixed brand and model values; only the package and software
        /// entries carry the gateway's firmware version.
        /// </summary>
        private class GatewayHwInfo {
            public string brand = "MIPS";
            public string model = "MT7688";
        }

        private class GatewayPkgInfo
        {
            public string version = string.Empty;
        }

        private class GatewaySwInfo {
            public string name = "RENVETO";
            public string ver = string.Empty;
        }

        /// <summary>
        /// Wraps the text in double quotes without escaping, so any quote inside the text would
        /// break the quoted field. That is why callers strip quotes first.
        /// </summary>
        private string SetDoublMark(string i_text)
        {
            return "\"" + i_text + "\"";
        }

        
        /// <summary>
        /// 复制实体
        /// </summary>
        /// <param name="i_room"></param>
        public Room CloneRoomClass(Room i_room)
        {
            // Copies only the scalar fields listed here. ListDevice and ListSceneId are not
            // copied, so the clone keeps whatever a new Room starts with.
            Room room = new Room();
            room.Id = i_room.Id;
            room.FloorId = i_room.FloorId;
            room.TemperatrueDevice = i_room.TemperatrueDevice;
            room.HumidityDevice = i_room.HumidityDevice;
            room.Name = i_room.Name;
            room.BackgroundImage = i_room.BackgroundImage;
            room.BackgroundImageType = i_room.BackgroundImageType;
            return room;
        }

       

        public int GetRoomCount()
        {
            // The count includes the favorite room once it has been loaded or created.
            return this.dicRooms.Count;
        }
        
        /// <summary>
        /// 检测收藏房间，不存在时从本地文件读取，文件也不存在时创建一个新的收藏房间
        /// </summary>
        private void CheckLoveRoom()
        {
            // A cached favorite room is kept as is. Otherwise Room_Favorite.json under
            // Config.Instance.FullPath is read, and a null result means no file.
            if (dicRooms.ContainsKey("Favorite"))
            {
                return;
            }
            string roomLovePath = System.IO.Path.Combine(Config.Instance.FullPath, "Room_Favorite.json");
            string valutJson = RenvetoFileLogic.Current.ReadFileTextContent(roomLovePath);
            if (valutJson != null)//存在文件，则返回这个值
            {
                Room room = JsonConvert.DeserializeObject< Room>(valutJson);
                dicRooms["Favorite"]= room;
                return;
            }
           
            //创建一个新值
            Room newLoveRoom = new Room() { Name = Language.StringByID(R.MyInternationalizationString.Favorite), BackgroundImage = "RoomIcon/0.jpg", Id = "Favorite" };
            newLoveRoom.Save(false);
            dicRooms["Favorite"] = newLoveRoom;
        }

        /// <summary>
        /// Returns the length of the longest run of consecutive digits in any of the strings.
        /// Example: ["B12", "Floor 3 a 456"] gives 3. An empty list gives 0, and PadLeft(0) then
        /// leaves digits unchanged.
        /// </summary>
        private int GetNumberMaxLength(List<string> listText) {
            int number = 0;
            foreach (string str in listText) {
                string num = string.Empty;
                foreach (char each in str) {
                    // char.IsNumber accepts any Unicode number character, not just ASCII digits,
                    // so such characters also join a digit run.
                    if (char.IsNumber(each)) {
                        num += each;
                    } else {
                        if (num != string.Empty) {
                            if (number <= num.Length) {
                                number = num.Length;
                            }
                            num = string.Empty;
                        }
                    }
                }
                // A digit run that ends the string is only measured here, after its character
                // loop.
                if (number <= num.Length) {
                    number = num.Length;
                }
            }
            return number;
        }
    }
}
