/*
 * Builds a complete offline demo home on disk and in memory: a virtual administrator user, one
 * house, six sample rooms for each floor key, a fixed set of simulated Zigbee devices, and an
 * all-on and an all-off scene for each sample room. InitAllExperienceData is the entry point and
 * runs the steps in a fixed order, because each step reads what the step before it created. The
 * house comes before the floors, the floor keys before the room ids, the rooms before devices are
 * attached to them, and the devices before the scenes collect them. Device creation is driven by a
 * table: GetVirtualDeviceList yields records of type, count and room, and each record is sent by
 * reflection to a public method whose name is built from the enum member. Every device method
 * builds one or more endpoint objects that share a generated address, passes each through
 * SetBaseDataToDevice for the common fields and clusters, and then advances the shared
 * DeviceNumber counter.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.IO;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 体验账号逻辑类
    /// </summary>
    public class RenvetoExperienceAccountLogic
    {
        /// <summary>
        /// Created lazily on the first read of Current and reused afterwards. InitDeviceData reads
        /// this field directly rather than through Current, so Current must have been read at least
        /// once before InitAllExperienceData runs on the instance.
        /// </summary>
        private static RenvetoExperienceAccountLogic m_Current;

        public static RenvetoExperienceAccountLogic Current
        {
            get
            {
                // Only the first access creates an instance, so DeviceNumber and the rest of the
                // instance state carry over to every later call made through Current.
                if (m_Current == null)
                {
                    m_Current = new RenvetoExperienceAccountLogic();
                }
                return m_Current;
            }
        }

        public Boolean IsExperience
        {
            get
            {
                // True only while the configured Guid equals the literal that InitHomeData writes.
                // It becomes true once the experience home has been initialized and stays true
                // until something else replaces Config.Instance.Guid.
                return Shared.Common.Config.Instance.Guid == "chushiGuid";
            }
        }

        /// <summary>
        /// 初始化体验账户的所有数据
        /// </summary>
        public void InitAllExperienceData()
        {
            // The user info step touches no house, room or device data, so it can go first.
            this.InitUserInfoData();
            // Must come before InitFloorData, which dereferences Config.Instance.Home, and that
            // value is assigned only inside InitHomeData.
            this.InitHomeData();
            this.InitFloorData();
            // Room ids are built from the floor keys, so this step needs the FloorDics that
            // InitFloorData has just set.
            this.InitRoomData();
            // Devices must come after the rooms. SetBaseDataToDevice looks each room up by id and
            // skips the room attachment when the lookup returns null.
            this.InitDeviceData();
            // Scenes come last because they are built from each room's ListDevice, which the
            // device step fills.
            this.InitSceneData();
            // The room list view is refreshed once, after every store has been populated.
            RenvetoRoomLogic.Current.RefreshRoomListView();
        }

        /// <summary>
        /// 初始化体验账户-->用户信息
        /// </summary>
        private void InitUserInfoData()
        {
            UserCenterResourse.UserInfo = new UserInformation();
            // The virtual user gets authority number 1 and the localized administrator label, so
            // it is shown as an administrator account.
            UserCenterResourse.UserInfo.AuthorityNo = 1;
            UserCenterResourse.UserInfo.AuthorityText = Shared.Language.StringByID(R.MyInternationalizationString.Administrator);
            UserCenterResourse.UserInfo.UserName = Shared.Language.StringByID(R.MyInternationalizationString.uVirtualAccount);
        }

        /// <summary>
        /// 初始化体验账户-->家
        /// </summary>
        private void InitHomeData()
        {
            // A fixed house id, so every run targets the same folder under the experience Guid.
            String houseId = "abcdefghijklmn";
            // The Guid must be set before the path is built because the path contains it. This is
            // also the exact value that IsExperience compares against.
            Shared.Common.Config.Instance.Guid = "chushiGuid";
            String path = System.IO.Path.Combine(FileUtils.RootPath, Shared.Common.Config.Instance.Guid, houseId);
            // Any earlier experience folder is deleted recursively together with its contents and
            // then recreated empty, so each initialization starts from a blank house directory.
            if (System.IO.Directory.Exists(path))
            {
                System.IO.Directory.Delete(path, true);
            }
            System.IO.Directory.CreateDirectory(path);

            Shared.Common.House house_obj = new Shared.Common.House { Id = houseId, Name = Shared.Language.StringByID(R.MyInternationalizationString.uMyHome) };
            // Marks the house as virtual before it is saved.
            house_obj.IsVirtually = true;

            house_obj.Save(false);
            Shared.Common.Config.Instance.HomeId = house_obj.Id;
            // HomeId is set first, and Home is then obtained by looking the saved id up through
            // the residence logic rather than by reusing house_obj. Later steps read their data
            // from this Config.Instance.Home.
            Shared.Common.Config.Instance.Home = RenvetoResidenceLogic.Current.GetHouseByHouseId(house_obj.Id);

            RenvetoFileLogic.Current.CreatAllUserCenterDirectory();
        }

        /// <summary>
        /// 初始化体验账户-->楼层
        /// </summary>
        private void InitFloorData()
        {
            // Leaves the home with an empty floor map. GetAllFloorKeys then falls back to a single
            // empty key, so every room id and device RoomId starts with "_".
            Shared.Common.Config.Instance.Home.FloorDics = new Dictionary<String, String>();
        }

        /// <summary>
        /// 获取房间示例名称列表
        /// </summary>
        /// <returns></returns>
        private Dictionary<String, String> GetRoomSampleList()
        {
            // Maps fixed keys to localized room names. Each key becomes the suffix of a room id,
            // so it must match the suffixes hard-coded in GetVirtualDeviceList ("_KeTing",
            // "_YangTai" and so on); otherwise the devices find no room.
            Dictionary<String, String> sampleList = new Dictionary<String, String>();
            sampleList["KeTing"] = Language.StringByID(R.MyInternationalizationString.uLivingRoom);            //客厅
            sampleList["YangTai"] = Language.StringByID(R.MyInternationalizationString.uBalcony);           //阳台
            sampleList["WoShi"] = Language.StringByID(R.MyInternationalizationString.uBedroom);             //卧室
            sampleList["XuanGuan"] = Language.StringByID(R.MyInternationalizationString.uVestibule);          //玄关
            sampleList["ChuFang"] = Language.StringByID(R.MyInternationalizationString.uKitchen);           //厨房
            sampleList["ZouLang"] = Language.StringByID(R.MyInternationalizationString.uCorridor);           //走廊
            return sampleList;
        }

        /// <summary>
        /// 初始化体验账户-->房间
        /// </summary>
        private void InitRoomData()
        {
            // Room logic is initialized before any sample room is added.
            RenvetoRoomLogic.Current.InitAllRoom();
            List<String> floorKeys = GetAllFloorKeys();
            Dictionary<String, String> roomSampleList = GetRoomSampleList();
            foreach (String floorId in floorKeys)
            {
                foreach (String key in roomSampleList.Keys)
                {
                    Room room = new Room();
                    // Example: the fallback floor key "" with the key "KeTing" gives "_KeTing",
                    // which is exactly the RoomId string GetVirtualDeviceList produces for the
                    // living room.
                    room.Id = floorId + "_" + key;
                    room.Name = roomSampleList[key];
                    // Every sample room gets the same background image path; only the id, name and
                    // floor differ.
                    room.BackgroundImage = "RoomIcon/0.jpg";
                    room.FloorId = floorId;
                    RenvetoRoomLogic.Current.AddRoom(room, false);
                }
            }
        }

        /// <summary>
        /// 获取所有的楼层标识符
        /// </summary>
        /// <returns></returns>
        private List<String> GetAllFloorKeys()
        {
            List<String> floorKeys = new List<String>();
            // Copies the keys into a new list, so callers loop over a snapshot rather than the
            // live dictionary.
            foreach (String key in Shared.Common.Config.Instance.Home.FloorDics.Keys)
            {
                floorKeys.Add(key);
            }
            // The fallback guarantees at least one pass through each caller's floor loop. Without
            // it, an empty FloorDics would produce no rooms, no devices and no scenes.
            if (floorKeys.Count == 0)                               //体验账户-客厅、卧室。。。都是默认楼层，无楼层标识符
            {
                floorKeys.Add("");
            }
            return floorKeys;
        }

        /// <summary>
        /// 模拟设备类型
        /// </summary>
        private enum VirtualDeviceEnum
        {
            /// <summary>
            /// Each member name starts with a letter because C# identifiers cannot begin with a
            /// digit. InitDeviceData drops that first character and prefixes "Zigbee" to find the
            /// method, so every name must match a public Zigbee method exactly. The numeric values
            /// play no part in that lookup.
            /// </summary>
            A开合帘电机 = 1,
            A卷帘电机 = 2,
            A4按键面板 = 3,
            A3按键面板 = 4,
            A2按键面板 = 5,
            A简约4按键面板 = 7,
            A简约3按键面板 = 8,
            A简约2按键面板 = 9,
            A220pir传感器 = 10,
            A燃气传感器 = 11,
            A门窗磁传感器 = 12,
            A烟雾传感器 = 13,
            A红外传感器 = 14,
            A水浸传感器 = 15,
            A紧急按键 = 16,
            A3路继电器 = 17,
            A1路调光器 = 18,
            A空调网关 = 19,
            A空气开关 = 20,
            A智能门锁 = 21,
            A方悦单开双控面板 = 22,
            A方悦双开四控面板 = 23,
            A方悦四开八控面板 = 24,
            A方悦新风面板 = 25,
            A方悦新风小模块 = 26,
            A吸顶燃气传感器 = 27,
            A国标3路10A继电器小模块 = 28,
            A温湿度传感器 = 29,
        }

        /// <summary>
        /// 添加的设备配置信息
        /// </summary>
        private class AddDevicePra
        {
            /// <summary>
            /// One row of the device plan: which device method to call, how many devices to create
            /// and which room id to attach them to. Any field an initializer omits keeps the
            /// default shown here.
            /// </summary>
            public VirtualDeviceEnum DeviceType = VirtualDeviceEnum.A空气开关;
            public Int32 DeviceCount = 1;
            public String RoomId = String.Empty;
        }

        /// <summary>
        /// 获取虚拟设备的列表
        /// </summary>
        /// <returns></returns>
        private List<AddDevicePra> GetVirtualDeviceList()
        {
            // Repeats the same fixed plan for each floor key. With the single fallback key this
            // gives 21 records and 22 physical devices, because the living room gets two 4-key
            // panels.
            List<AddDevicePra> addPraList = new List<AddDevicePra>();
            List<String> floorKeys = GetAllFloorKeys();
            foreach (String floorId in floorKeys)
            {
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A2按键面板, RoomId = floorId + "_KeTing", DeviceCount = 1 });       //客厅
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A3按键面板, RoomId = floorId + "_KeTing", DeviceCount = 1 });
                // A count of 2 makes the method loop twice, giving two panels with consecutive
                // addresses. On a fresh instance these are DeviceAddr2 and DeviceAddr3, because
                // the 2-key and 3-key panels before them take DeviceAddr0 and DeviceAddr1.
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A4按键面板, RoomId = floorId + "_KeTing", DeviceCount = 2 });
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A空调网关, RoomId = floorId + "_KeTing", DeviceCount = 1 });

                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A220pir传感器, RoomId = floorId + "_YangTai", DeviceCount = 1 });  //阳台
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A卷帘电机, RoomId = floorId + "_YangTai", DeviceCount = 1 });
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A开合帘电机, RoomId = floorId + "_YangTai", DeviceCount = 1 });
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A2按键面板, RoomId = floorId + "_YangTai", DeviceCount = 1 });

                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A1路调光器, RoomId = floorId + "_WoShi", DeviceCount = 1 });      //卧室
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A3路继电器, RoomId = floorId + "_WoShi", DeviceCount = 1 });

                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A空气开关, RoomId = floorId + "_XuanGuan", DeviceCount = 1 });    //玄关
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A1路调光器, RoomId = floorId + "_XuanGuan", DeviceCount = 1 });
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A门窗磁传感器, RoomId = floorId + "_XuanGuan", DeviceCount = 1 });

                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A4按键面板, RoomId = floorId + "_ChuFang", DeviceCount = 1 });      //厨房
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A水浸传感器, RoomId = floorId + "_ChuFang", DeviceCount = 1 });
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A烟雾传感器, RoomId = floorId + "_ChuFang", DeviceCount = 1 });
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A燃气传感器, RoomId = floorId + "_ChuFang", DeviceCount = 1 });
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A吸顶燃气传感器, RoomId = floorId + "_ChuFang", DeviceCount = 1 });
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A国标3路10A继电器小模块, RoomId = floorId + "_ChuFang", DeviceCount = 1 });

                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A4按键面板, RoomId = floorId + "_ZouLang", DeviceCount = 1 });     //走廊
                addPraList.Add(new AddDevicePra { DeviceType = VirtualDeviceEnum.A温湿度传感器, RoomId = floorId + "_ZouLang", DeviceCount = 1 });
            }
            return addPraList;
        }

        /// <summary>
        /// The next address suffix. It is advanced once per physical device, not once per endpoint,
        /// so all endpoints of one device share "DeviceAddrN". Nothing in this class resets it, so
        /// a second initialization on the same instance continues numbering from where the first
        /// one stopped.
        /// </summary>
        private Int32 DeviceNumber = 0;                                    //虚拟设备设备地址序号

        /// <summary>
        /// 初始化账户账户-->设备
        /// </summary>
        private void InitDeviceData()
        {
            // The device, gateway and selected-gateway stores are refreshed from local data before
            // any virtual device is added to them.
            LocalDevice.Current.ReFreshByLocal();
            RenvetoGatewayLogic.Current.ReFreshByLocal();
            RenvetoGatewayLogic.Current.RefreshAppOldSelectGatewayId();
            // The reflection target type is read from the singleton field, which is why Current
            // must already exist.
            Type DeviceType = m_Current.GetType();
            List<AddDevicePra> addPraList = GetVirtualDeviceList();
            foreach (AddDevicePra model in addPraList)
            {
                // Example: A4按键面板 with its first character removed becomes "4按键面板", so the method
                // looked up is "Zigbee4按键面板".
                String addFunc = "Zigbee" + model.DeviceType.ToString().Substring(1);
                // GetMethod called with only a name searches public members, so each target must
                // stay public. When no method matches, it returns null and the Invoke below
                // throws.
                System.Reflection.MethodInfo GetTypeMethods = DeviceType.GetMethod(addFunc);             //动态获取函数
                // Arguments are passed as (count, room id), the parameter order that every Zigbee
                // method declares.
                GetTypeMethods.Invoke(this, new object[] { model.DeviceCount, model.RoomId });             //动态调用函数

            }



        }

        /// <summary>
        /// For each sample room that exists, creates an all-on scene and then an all-off scene,
        /// numbering them from 1 in creation order. Example: with one floor key the first room gets
        /// ids 1 and 2, and all six rooms together use ids 1 through 12.
        /// </summary>
        private void InitSceneData()
        {
            // The scene store is refreshed from local data before the virtual scenes are added.
            RenvetoSceneLogic.Current.ReFreshByLocal();
            List<String> floorKeys = GetAllFloorKeys();
            Dictionary<String, String> roomSampleList = GetRoomSampleList();
            Int32 sceneId = 1;

            foreach (String floorId in floorKeys)
            {
                foreach (String key in roomSampleList.Keys)
                {
                    // A room that is not found is skipped, and sceneId advances only for rooms
                    // that exist, so the scene ids stay consecutive.
                    Room room = RenvetoRoomLogic.Current.GetRoomById(floorId + "_" + key);
                    if (room != null)
                    {
                        // A status of 1 is written into each task's Data1 for the on scene.
                        List<Scene.DeviceListData> onSceneAdjustList = InitVirtualSceneAdjustList(room, 1);
                        String onSceneName = Shared.Language.StringByID(R.MyInternationalizationString.uAllLightOpen);
                        // The scene is registered with the id it will keep, and the id is
                        // incremented immediately afterwards, so the off scene below gets the next
                        // number.
                        SceneUI onSceneMode = RenvetoSceneLogic.Current.AddVirtualScene(sceneId, onSceneName, onSceneAdjustList);
                        sceneId++;
                        RenvetoSceneLogic.Current.AddSceneToRoom(room, onSceneMode);

                        // The same device filter is rebuilt with status 0 for the off scene,
                        // giving separate list objects for the two scenes.
                        List<Scene.DeviceListData> offSceneAdjustList = InitVirtualSceneAdjustList(room, 0);
                        String offSceneName = Shared.Language.StringByID(R.MyInternationalizationString.uAllLightClose);
                        SceneUI offSceneMode = RenvetoSceneLogic.Current.AddVirtualScene(sceneId, offSceneName, offSceneAdjustList);
                        sceneId++;
                        RenvetoSceneLogic.Current.AddSceneToRoom(room, offSceneMode);
                    }

                }
            }
            
        }

        /// <summary>
        /// 初始化虚拟场景对象的调节列表
        /// </summary>
        /// <param name="i_room"></param>
        /// <param name="statu"></param>
        /// <returns></returns>
        private List<Scene.DeviceListData> InitVirtualSceneAdjustList(Room i_room,Int32 statu)
        {
            // Builds one entry for each device address in the room that LocalDevice knows and
            // whose Type is OnOffOutput or DimmableLight. Each entry targets that address and
            // endpoint and carries a single task with Data1 set to statu. A room with no matching
            // devices yields an empty list, and InitSceneData still creates a scene from it.
            List<Scene.DeviceListData> onSceneAdjustList = new List<Scene.DeviceListData>();                        //指定场景-调节列表对象

            foreach (String addr in i_room.ListDevice)
            {
                // Addresses that LocalDevice cannot resolve are skipped rather than failing the
                // whole list.
                CommonDevice device = LocalDevice.Current.GetDevice(addr);
                if (device != null)
                {
                    if ((device.Type == DeviceType.OnOffOutput || device.Type == DeviceType.DimmableLight))
                    {
                        Scene.DeviceListData one = new Scene.DeviceListData();
                        one.Type = 0;
                        one.DeviceAddr = device.DeviceAddr;
                        one.Epoint = device.DeviceEpoint;
                        one.TaskList.Add(new Safeguard.TaskListInfo { TaskType = 1, Data1 = statu });
                        onSceneAdjustList.Add(one);
                    }
                }
            }
            return onSceneAdjustList;
        }

        /// <summary>
        /// 添加Zigbee开合帘电机
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee开合帘电机(int i_DeviceCount, string i_RoomId)
        {
            // One pass per physical motor. The address uses the current DeviceNumber, and the
            // counter advances only after the device has been registered and attached.
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                Rollershade curtains_OpenClose = new Rollershade { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                // Apart from the hardware version and model string, WcdType 4 here versus 0 in
                // Zigbee卷帘电机 is the only difference between the two motor kinds.
                curtains_OpenClose.WcdType = 4;
                this.SetBaseDataToDevice(curtains_OpenClose, 100, 100, "MWM65B-ZB.20", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee卷帘电机
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee卷帘电机(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                Rollershade curtains_up = new Rollershade { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                // Same single-endpoint layout as the open-close motor, but with WcdType 0 and its
                // own version and model values.
                curtains_up.WcdType = 0;
                this.SetBaseDataToDevice(curtains_up, 101, 101, "MVSM35B-ZB.20", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee四按键面板
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee4按键面板(int i_DeviceCount, string i_RoomId)
        {
            // Endpoint layout for each panel: 1–4 are Panel objects, 5–8 are lights and 9 is a
            // temperature sensor. All nine share one address because DeviceNumber is advanced only
            // after the last of them.
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                for (Int32 k = 1; k <= 4; k++)
                {
                    Panel one = new Panel { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    this.SetBaseDataToDevice(one, 200, 200, "MPT4/R4-ZB.18", i_RoomId);
                }
                for (Int32 k = 5; k <= 8; k++)
                {
                    ToggleLight one = new ToggleLight { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    one.DfunctionType = DeviceFunctionType.A灯光;
                    this.SetBaseDataToDevice(one, 200, 200, "MPT4/R4-ZB.18", i_RoomId);
                    // The name is assigned after SetBaseDataToDevice because that call clears
                    // DeviceEpointName; a name set earlier would be wiped. k - 4 gives lights
                    // numbered 1 to 4 for endpoints 5 to 8.
                    one.DeviceEpointName = Shared.Language.StringByID(R.MyInternationalizationString.uLight) + (k - 4).ToString();                         //灯光X
                }
                TemperatureSensor temp = new TemperatureSensor { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 9 };
                temp.SensorDiv = 1;
                this.SetBaseDataToDevice(temp, 200, 200, "MPT4/R4-ZB.18", i_RoomId);
                // A single increment after all nine endpoints, so the next device gets a new
                // address.
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee三按键面板
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee3按键面板(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Three-key layout: endpoints 1–3 are Panel objects, 4–6 are lights named 1–3
                // through k - 3, and endpoint 7 is the temperature sensor.
                for (Int32 k = 1; k <= 3; k++)
                {
                    Panel one = new Panel { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    this.SetBaseDataToDevice(one, 201, 201, "MPT3/R3-ZB.18", i_RoomId);
                }
                for (Int32 k = 4; k <= 6; k++)
                {
                    ToggleLight one = new ToggleLight { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    one.DfunctionType = DeviceFunctionType.A灯光;
                    this.SetBaseDataToDevice(one, 201, 201, "MPT3/R3-ZB.18", i_RoomId);
                    one.DeviceEpointName = Shared.Language.StringByID(R.MyInternationalizationString.uLight) + (k - 3).ToString();                         //灯光X
                }
                TemperatureSensor temp = new TemperatureSensor { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 7 };
                temp.SensorDiv = 1;
                this.SetBaseDataToDevice(temp, 201, 201, "MPT3/R3-ZB.18", i_RoomId);
                this.DeviceNumber++;
            }
        }

        public void Zigbee2按键面板(int i_DeviceCount, string i_RoomId)
        {
            // Two-key layout: endpoints 1–2 are Panel objects, 3–4 are lights named 1–2 through k
            // - 2, and endpoint 5 is the temperature sensor, all under one address.
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                for (Int32 k = 1; k <= 2; k++)
                {
                    Panel one = new Panel { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    this.SetBaseDataToDevice(one, 202, 202, "MPT2/R2-ZB.18", i_RoomId);
                }
                for (Int32 k = 3; k <= 4; k++)
                {
                    ToggleLight one = new ToggleLight { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    one.DfunctionType = DeviceFunctionType.A灯光;
                    this.SetBaseDataToDevice(one, 202, 202, "MPT2/R2-ZB.18", i_RoomId);
                    one.DeviceEpointName = Shared.Language.StringByID(R.MyInternationalizationString.uLight) + (k - 2).ToString();                         //灯光X
                }
                TemperatureSensor temp = new TemperatureSensor { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 5 };
                temp.SensorDiv = 1;
                this.SetBaseDataToDevice(temp, 202, 202, "MPT2/R2-ZB.18", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee简约4按键面板
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee简约4按键面板(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Same endpoint layout as the standard 4-key panel; only the version number 220
                // and the model string differ.
                for (Int32 k = 1; k <= 4; k++)
                {
                    Panel one = new Panel { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    this.SetBaseDataToDevice(one, 220, 220, "MPT4R4L/S-ZB.18", i_RoomId);
                }
                for (Int32 k = 5; k <= 8; k++)
                {
                    ToggleLight one = new ToggleLight { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    one.DfunctionType = DeviceFunctionType.A灯光;
                    this.SetBaseDataToDevice(one, 220, 220, "MPT4R4L/S-ZB.18", i_RoomId);
                    one.DeviceEpointName = Shared.Language.StringByID(R.MyInternationalizationString.uLight) + (k - 4).ToString();                         //灯光X
                }
                TemperatureSensor temp = new TemperatureSensor { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 9 };
                temp.SensorDiv = 1;
                this.SetBaseDataToDevice(temp, 220, 220, "MPT4R4L/S-ZB.18", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee简约3按键面板
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee简约3按键面板(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Same layout as the standard 3-key panel, with version 221 and its own model
                // string.
                for (Int32 k = 1; k <= 3; k++)
                {
                    Panel one = new Panel { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    this.SetBaseDataToDevice(one, 221, 221, "MPT3R3L/S-ZB.18", i_RoomId);
                }
                for (Int32 k = 4; k <= 6; k++)
                {
                    ToggleLight one = new ToggleLight { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    one.DfunctionType = DeviceFunctionType.A灯光;
                    this.SetBaseDataToDevice(one, 221, 221, "MPT3R3L/S-ZB.18", i_RoomId);
                    one.DeviceEpointName = Shared.Language.StringByID(R.MyInternationalizationString.uLight) + (k - 3).ToString();                         //灯光X
                }
                TemperatureSensor temp = new TemperatureSensor { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 7 };
                temp.SensorDiv = 1;
                this.SetBaseDataToDevice(temp, 221, 221, "MPT3R3L/S-ZB.18", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee简约2按键面板
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee简约2按键面板(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Same layout as the standard 2-key panel, with version 222 and its own model
                // string.
                for (Int32 k = 1; k <= 2; k++)
                {
                    Panel one = new Panel { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    this.SetBaseDataToDevice(one, 222, 222, "MPT2R2L/S-ZB.18", i_RoomId);
                }
                for (Int32 k = 3; k <= 4; k++)
                {
                    ToggleLight one = new ToggleLight { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    one.DfunctionType = DeviceFunctionType.A灯光;
                    this.SetBaseDataToDevice(one, 222, 222, "MPT2R2L/S-ZB.18", i_RoomId);
                    one.DeviceEpointName = Shared.Language.StringByID(R.MyInternationalizationString.uLight) + (k - 2).ToString();                         //灯光X
                }
                TemperatureSensor temp = new TemperatureSensor { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 5 };
                temp.SensorDiv = 1;
                this.SetBaseDataToDevice(temp, 222, 222, "MPT2R2L/S-ZB.18", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee220pir传感器
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee220pir传感器(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Endpoint 1 is an IAS zone sensor, and endpoint 2 on the same address is a light.
                IASZone PIRSwitch = new IASZone { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                PIRSwitch.IasDeviceType = 0x0d;  //PIR
                PIRSwitch.DeviceID = 1026;  //PIR
                this.SetBaseDataToDevice(PIRSwitch, 1200, 1200, "MSPIR01-ZB.10", i_RoomId);

                ToggleLight PIRSwitchAmbient = new ToggleLight { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 2 };
                PIRSwitchAmbient.DfunctionType = DeviceFunctionType.A灯光;
                this.SetBaseDataToDevice(PIRSwitchAmbient, 1200, 1200, "MSPIR01-ZB.10", i_RoomId);
                // As with the panels, the light name is set after the base call, which would
                // otherwise clear it.
                PIRSwitchAmbient.DeviceEpointName = Shared.Language.StringByID(R.MyInternationalizationString.uLight) + 1.ToString();                         //灯光1

                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee燃气传感器
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee燃气传感器(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Single-endpoint IAS zone device. The ceiling-mounted variant below uses the same
                // type and version values and differs only in its model string.
                IASZone Gas = new IASZone { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                Gas.IasDeviceType = 0x2b;
                Gas.DeviceID = 1026;
                this.SetBaseDataToDevice(Gas, 1300, 1300, "MSG01/M-ZB.10", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee吸顶燃气传感器
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee吸顶燃气传感器(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Identical to Zigbee燃气传感器 except for the model identifier, so any code telling
                // the two apart has only that string to go on.
                IASZone Gas = new IASZone { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                Gas.IasDeviceType = 0x2b;
                Gas.DeviceID = 1026;
                this.SetBaseDataToDevice(Gas, 1300, 1300, "MGCD01/ZB.10", i_RoomId);
                this.DeviceNumber++;
            }
        }


        /// <summary>
        /// 添加Zigbee门窗磁传感器
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee门窗磁传感器(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // The door contact sensor and the smoke sensor below both use version 1301. They
                // are distinguished by IasDeviceType and the model string.
                IASZone DoorContactSensor = new IASZone { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                DoorContactSensor.IasDeviceType = 0x15;
                DoorContactSensor.DeviceID = 1026;
                this.SetBaseDataToDevice(DoorContactSensor, 1301, 1301, "MSDC01/M-ZB.10", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee烟雾传感器
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee烟雾传感器(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Same construction as the door contact sensor, with its own IAS type and model
                // string.
                IASZone ir = new IASZone { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                ir.IasDeviceType = 0x28;
                ir.DeviceID = 1026;
                this.SetBaseDataToDevice(ir, 1301, 1301, "MSS01/M-ZB.10", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee红外传感器
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee红外传感器(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Single-endpoint IAS zone with its own version and model values. It is set up
                // like the other IAS sensors in this class.
                IASZone ir = new IASZone { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                ir.IasDeviceType = 0x0D;
                ir.DeviceID = 1026;
                this.SetBaseDataToDevice(ir, 1303, 1303, "MSPIR01/M-ZB.10", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee水浸传感器
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee水浸传感器(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Single-endpoint IAS zone; version 1304 and its model string set it apart from
                // the other sensors.
                IASZone szhousensor = new IASZone { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                szhousensor.IasDeviceType = 0x2a;
                szhousensor.DeviceID = 1026;
                this.SetBaseDataToDevice(szhousensor, 1304, 1304, "MSW01/M-ZB.10", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee紧急按键
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee紧急按键(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Built like the other IAS sensors, with IAS type 0x2c and version 1305.
                IASZone szhousensor = new IASZone { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                szhousensor.IasDeviceType = 0x2c;
                szhousensor.DeviceID = 1026;
                this.SetBaseDataToDevice(szhousensor, 1305, 1305, "MBU01/M-ZB.10", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee3路继电器
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee3路继电器(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Relay layout: endpoints 1–3 are lights named directly from k (1 to 3), followed
                // by Panel objects on endpoints 4–10, all under one address.
                for (Int32 k = 1; k <= 3; k++)
                {
                    ToggleLight one = new ToggleLight { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    one.DfunctionType = DeviceFunctionType.A灯光;
                    this.SetBaseDataToDevice(one, 2300, 2300, "MPR0310-ZB.10", i_RoomId);
                    one.DeviceEpointName = Shared.Language.StringByID(R.MyInternationalizationString.uLight) + k.ToString();                         //灯光X
                }
                for (Int32 k = 4; k <= 10; k++)
                {
                    Panel one = new Panel { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    this.SetBaseDataToDevice(one, 2300, 2300, "MPR0310-ZB.10", i_RoomId);
                }
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee1路调光器
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee1路调光器(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Dimmer layout: endpoints 1–7 are Panel objects and endpoint 8 is the dimmable
                // light. The Type reported by that light decides which extra clusters
                // SetBaseDataToDevice adds and whether the room scenes include it.
                for (Int32 k = 1; k <= 7; k++)
                {
                    Panel one = new Panel { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    this.SetBaseDataToDevice(one, 2300, 2300, "MPD0101-ZB.10", i_RoomId);
                }
                DimmableLight one8 = new DimmableLight { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 8 };
                one8.DfunctionType = DeviceFunctionType.A灯光;
                this.SetBaseDataToDevice(one8, 2300, 2300, "MPD0101-ZB.10", i_RoomId);
                // The light name is set after the base call because SetBaseDataToDevice resets it
                // to empty.
                one8.DeviceEpointName = Shared.Language.StringByID(R.MyInternationalizationString.uLight) + 1.ToString();                         //灯光1
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee空调网关
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee空调网关(int i_DeviceCount, string i_RoomId)
        {
            /*空调控制器*/
            OTADevice once_AirCondition = new OTADevice { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 200 };
            // One controller object on endpoint 200 takes the current address, and the counter
            // then advances once.
            this.SetBaseDataToDevice(once_AirCondition, 3600, 3600, "MAC/GW-ZB.10", i_RoomId);
            this.DeviceNumber++;
        }

        /// <summary>
        /// 添加Zigbee空气开关
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee空气开关(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Single-endpoint air switch. DfunctionType is assigned after the base call, which
                // leaves that field untouched.
                AirSwitch one = new AirSwitch { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                this.SetBaseDataToDevice(one, 4100, 4100, "MBCI01-ZB.10", i_RoomId);
                one.DfunctionType = DeviceFunctionType.A开关;
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee智能门锁
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee智能门锁(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Single-endpoint door lock, built with the same pattern as the air switch.
                ZigBee.Device.DoorLock one = new ZigBee.Device.DoorLock { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                this.SetBaseDataToDevice(one, 2800, 2800, "S-one", i_RoomId);
                one.DfunctionType = DeviceFunctionType.A开关;
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加方悦单开双控面板
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee方悦单开双控面板(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Single-key layout: endpoints 1–2 are Panel objects, the one-pass loop makes
                // endpoint 3 a light named 1 (k - 2), and endpoint 4 is the temperature sensor.
                for (Int32 k = 1; k <= 2; k++)
                {
                    Panel one = new Panel { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    this.SetBaseDataToDevice(one, 240, 240, "MP2B/TILE-ZB.18", i_RoomId);
                }
                for (Int32 k = 3; k <= 3; k++)
                {
                    ToggleLight one = new ToggleLight { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    one.DfunctionType = DeviceFunctionType.A灯光;
                    this.SetBaseDataToDevice(one, 240, 240, "MP2B/TILE-ZB.18", i_RoomId);
                    one.DeviceEpointName = Shared.Language.StringByID(R.MyInternationalizationString.uLight) + (k - 2).ToString();                         //灯光X
                }
                TemperatureSensor temp = new TemperatureSensor { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 4 };
                temp.SensorDiv = 1;
                this.SetBaseDataToDevice(temp, 240, 240, "MP2B/TILE-ZB.18", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加方悦双开四控面板
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee方悦双开四控面板(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Endpoints 1–4 are Panel objects, 5–6 are lights named 1–2 through k - 4, and
                // endpoint 7 is the temperature sensor.
                for (Int32 k = 1; k <= 4; k++)
                {
                    Panel one = new Panel { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    this.SetBaseDataToDevice(one, 241, 241, "MP4B/TILE-ZB.18", i_RoomId);
                }
                for (Int32 k = 5; k <= 6; k++)
                {
                    ToggleLight one = new ToggleLight { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    one.DfunctionType = DeviceFunctionType.A灯光;
                    this.SetBaseDataToDevice(one, 241, 241, "MP4B/TILE-ZB.18", i_RoomId);
                    one.DeviceEpointName = Shared.Language.StringByID(R.MyInternationalizationString.uLight) + (k - 4).ToString();                         //灯光X
                }
                TemperatureSensor temp = new TemperatureSensor { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 7 };
                temp.SensorDiv = 1;
                this.SetBaseDataToDevice(temp, 241, 241, "MP4B/TILE-ZB.18", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加方悦四开八控面板
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee方悦四开八控面板(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Endpoints 1–8 are Panel objects, 9–12 are lights named 1–4 through k - 8, and
                // endpoint 13 is the temperature sensor.
                for (Int32 k = 1; k <= 8; k++)
                {
                    Panel one = new Panel { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    this.SetBaseDataToDevice(one, 242, 242, "MP8B/TILE-ZB.18", i_RoomId);
                }
                for (Int32 k = 9; k <= 12; k++)
                {
                    ToggleLight one = new ToggleLight { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    one.DfunctionType = DeviceFunctionType.A灯光;
                    this.SetBaseDataToDevice(one, 242, 242, "MP8B/TILE-ZB.18", i_RoomId);
                    one.DeviceEpointName = Shared.Language.StringByID(R.MyInternationalizationString.uLight) + (k - 8).ToString();                         //灯光X
                }
                TemperatureSensor temp = new TemperatureSensor { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 13 };
                temp.SensorDiv = 1;
                this.SetBaseDataToDevice(temp, 242, 242, "MP8B/TILE-ZB.18", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加方悦新风面板
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee方悦新风面板(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // The fresh-air panel has the fresh-air controller on endpoint 1 and a temperature
                // sensor on endpoint 2 of the same address.
                FreshAir FreshAir1 = new FreshAir { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                this.SetBaseDataToDevice(FreshAir1, 250, 250, "MPFA/TILE-ZB.18", i_RoomId);

                TemperatureSensor fs_temp = new TemperatureSensor { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 2 };
                fs_temp.SensorDiv = 1;
                this.SetBaseDataToDevice(fs_temp, 250, 250, "MPFA/TILE-ZB.18", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加方悦新风小模块
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee方悦新风小模块(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // The small module has only the fresh-air endpoint, with no sensor endpoint beside
                // it.
                FreshAir FreshAir1 = new FreshAir { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                this.SetBaseDataToDevice(FreshAir1, 2310, 2310, "MFA01-ZB.10", i_RoomId);
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加国标3路10A继电器小模块
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee国标3路10A继电器小模块(int i_DeviceCount, string i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Endpoints 1–4 are Panel objects, and 5–7 are lights named 1–3 through k - 4.
                // This device has no sensor endpoint.
                for (Int32 k = 1; k <= 4; k++)
                {
                    Panel one = new Panel { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    this.SetBaseDataToDevice(one, 2000, 2000, "MLR0310-ZB.20", i_RoomId);
                }
                for (Int32 k = 5; k <= 7; k++)
                {
                    ToggleLight one = new ToggleLight { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = k };
                    one.DfunctionType = DeviceFunctionType.A灯光;
                    this.SetBaseDataToDevice(one, 2000, 2000, "MLR0310-ZB.20", i_RoomId);
                    one.DeviceEpointName = Shared.Language.StringByID(R.MyInternationalizationString.uLight) + (k - 4).ToString();                         //灯光X
                }
                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 添加Zigbee温湿度传感器
        /// </summary>
        /// <param name="i_DeviceCount"></param>
        /// <param name="i_RoomId"></param>
        public void Zigbee温湿度传感器(Int32 i_DeviceCount, String i_RoomId)
        {
            for (Int32 i = 0; i < i_DeviceCount; i++)
            {
                // Two TemperatureSensor endpoints share one address and differ only in SensorDiv,
                // which is 2 on endpoint 1 and 1 on endpoint 2.
                TemperatureSensor one = new TemperatureSensor { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 1 };
                one.SensorDiv = 2;
                this.SetBaseDataToDevice(one, 1308, 1308, "MTH01/M-ZB.10", i_RoomId);

                TemperatureSensor two = new TemperatureSensor { DeviceAddr = "DeviceAddr" + this.DeviceNumber.ToString(), DeviceEpoint = 2 };
                two.SensorDiv = 1;
                this.SetBaseDataToDevice(two, 1308, 1308, "MTH01/M-ZB.10", i_RoomId);

                this.DeviceNumber++;
            }
        }

        /// <summary>
        /// 设置模拟设备的must属性
        /// </summary>
        /// <param name="device"></param>
        private void SetBaseDataToDevice(CommonDevice device,Int32 HwVersion,Int32 ImgTypeId,String ModelIdentifier,String roomId)
        {
            // Every simulated endpoint passes through here. The names are reset to empty, so
            // callers that want an endpoint name must assign it after this call returns.
            device.DeviceEpointName = string.Empty;
            device.HadReadDeviceStatu = true;
            device.DeviceName = string.Empty;
            // Each virtual device is marked online with IsOnline 1 and flagged as having had its
            // status read.
            device.IsOnline = 1;

            // Every caller in this class passes the same number for HwVersion and ImgTypeId.
            device.HwVersion = HwVersion;
            device.ImgTypeId = ImgTypeId;
            device.DriveCode = 0;
            device.ManufacturerName = "RENVETO";
            device.ModelIdentifier = ModelIdentifier;                     

            // No gateway id is assigned to the virtual devices.
            device.CurrentGateWayId = string.Empty;

            // Cluster 3 is appended to both lists of every device. The lists are added to rather
            // than replaced, so running this twice on one object would duplicate the entries.
            device.InClusterList.Add(new CommonDevice.InClusterObj { InCluster = 3 });
            device.OutClusterList.Add(new CommonDevice.OutClusterObj { OutCluster = 3 });

            // The extra clusters depend on the Type value of the device object, not on the
            // arguments. AirSwitch and the light types get cluster 6 in and out, the light types
            // also get input cluster 8, and WindowCoveringDevice gets input cluster 258.
            if (device.Type == DeviceType.AirSwitch ||
                device.Type == DeviceType.OnOffOutput || device.Type == DeviceType.DimmableLight || device.Type == DeviceType.ColorDimmableLight)
            {
                device.InClusterList.Add(new CommonDevice.InClusterObj { InCluster = 6 });
                device.OutClusterList.Add(new CommonDevice.OutClusterObj { OutCluster = 6 });
            }
            if (device.Type == DeviceType.OnOffOutput || device.Type == DeviceType.DimmableLight || device.Type == DeviceType.ColorDimmableLight)
            {
                device.InClusterList.Add(new CommonDevice.InClusterObj { InCluster = 8 });
            }
            if (device.Type == DeviceType.WindowCoveringDevice)
            {
                device.InClusterList.Add(new CommonDevice.InClusterObj { InCluster = 258 });
            }
            // The device is put into LocalDevice memory before the room attachment, so it is
            // registered even when the room lookup below finds nothing.
            LocalDevice.Current.AddVirtualDeviceToMemory(device);

            // A room id that does not resolve leaves the device in memory but in no room, and
            // InitSceneData will then never include it in a scene.
            Room room = RenvetoRoomLogic.Current.GetRoomById(roomId);
            if (room != null)
            {
                RenvetoRoomLogic.Current.AddDevice(room, device,true);
            }
        }
    }
}
