/*
 * Keeps the account's homes in step between the server, the per-home folders under the root path
 * and account Guid, and the shared Config.Instance state. Creating, renaming and listing homes go
 * through server requests first. Their results are then written to House JSON files, and the file
 * names are recorded in Config.Instance.HomeFilePathList. The current home (Config.Instance.Home
 * and HomeId) is chosen or changed by several of these paths, and each one that changes it calls
 * Config.Instance.Save. Lists of homes read back from disk are ordered by a name key in which
 * every digit run is zero-padded, so numbers compare by value.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using Newtonsoft.Json;

using Shared.Common;
using static Shared.Common.SendDataToServer;
using Shared.Common.ResponseEntity;
using Shared.IO;


namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 住宅相关的所有操作（增加，删除，修改）
    /// </summary>
    public class RenvetoResidenceLogic
    {
        /// <summary>
        /// Backing field for Current; it stays null until Current is first read.
        /// </summary>
        private static RenvetoResidenceLogic m_Current;

        /// <summary>
        /// Single shared instance, created on first access and returned on every later access.
        /// </summary>
        public static RenvetoResidenceLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoResidenceLogic();
                }

                return m_Current;
            }
        }

        /// <summary>
        /// 创建新住宅
        /// </summary>
        /// <param name="residenceName"></param>
        /// <returns></returns>
        public string CreatNewResidence(string residenceName)
        {
            // Only the name is set here; the version string and login token are filled in by the
            // field initializers of AddResidencePra.
            var pra = new AddResidencePra();
            pra.Name = residenceName;
            // A null or empty response ends the method with null, so callers must treat null as
            // "not created".
            var str = UserCenterLogic.GetResponseDataByRequestHttps("App/AddHome", false, pra, null, true);
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }

            // The response is read as a list, and only the first entry's Id is used both for the
            // local copy and as the return value.
            var residenceList = JsonConvert.DeserializeObject<List<NewResidenceInfo>>(str);
            //保存到内存
            AddHouseToMemmory(residenceList[0].Id, residenceName);
            return residenceList[0].Id;
        }

        /// <summary>
        /// The field initializers run when the object is constructed, so the token is whatever
        /// Config.Instance.Token holds at that moment.
        /// </summary>
        class AddResidencePra:IfacePraCommon
        {
            public string RequestVersion = CommonPage.RequestVersion;
            public string LoginAccessToken = Config.Instance.Token;
            public string Name = string.Empty;
        }

        /// <summary>
        /// Only Id is read from each entry in the create-home response.
        /// </summary>
        class NewResidenceInfo
        {
            public string Id = string.Empty;
        }

        /// <summary>
        /// 添加住宅到内存中
        /// </summary>
        /// <param name="houseId"></param>
        /// <param name="houseName"></param>
        public void AddHouseToMemmory(string houseId, string houseName, bool isOthreShare = false, int accountType = 0)
        {
            // Builds a House from the given values only; other fields keep the defaults of House.
            var house = new House();
            house.Id = houseId;
            house.Name = houseName;
            house.IsOthreShare = isOthreShare;
            house.AccountType = accountType;

            //检查文件夹是否存在，不存在则进行创建
            Global.CreateHomeDirectory(houseId);
            //保存住宅文件
            house.Save(true);
            // The recorded entry is the file name the saved house reports, not a full path;
            // GetHouseByFilePath later rebuilds the full path from it.
            Config.Instance.HomeFilePathList.Add(house.FileName);
            Config.Instance.Save();

            // When no current home is set yet (empty Id), the new home becomes current. It is
            // reloaded from its saved file rather than reusing the object above.
            if (Config.Instance.Home.Id == string.Empty)
            {
                Config.Instance.Home = this.GetHouseByFilePath(house.FileName);
                Config.Instance.HomeId = house.Id;
   
            }
        }

        /// <summary>
        /// 切换住宅
        /// </summary>
        /// <param name="residenceId"></param>
        public bool SwitchResidence(string residenceId)
        {
            // The progress bar is closed only after InitUserCenterMenmoryAndThread returns, so it
            // stays visible for the whole reinitialisation.
            ProgressBar.Show("");

            // Id and House are stored and saved before reinitialising, because the
            // reinitialisation runs against the new current home.
            Config.Instance.HomeId = residenceId;
            Config.Instance.Home = this.GetHouseByHouseId(residenceId);

            Config.Instance.Save();

            bool result = UserCenterLogic.InitUserCenterMenmoryAndThread(false);

            ProgressBar.Close(false);
            return result;

        }

        /// <summary>
        /// 更改住宅名称
        /// 先去更改服务端数据，成功后则修改本地数据
        /// </summary>
        /// <param name="residenceId"></param>
        /// <param name="residenceName"></param>
        public bool EditorResidenceName(string residenceId, string residenceName)
        {
            // IsOtherAccountCtrl is always false here, and the token is set explicitly.
            var pra = new EditorResidencePra();
            pra.HomeId = residenceId;
            pra.Name = residenceName;
            pra.IsOtherAccountCtrl = false;
            pra.LoginAccessToken = Config.Instance.Token;


            // Local data is changed only when the server reports success; on failure nothing local
            // is touched and false is returned.
            bool result = UserCenterLogic.GetResultStatuByRequestHttps("App/EditHome", false, pra, null, true);
            if (result)
            {
                this.EditorHouseByHouseId(residenceId, residenceName);
            }

            return result;

        }


        public void EditorHouseByHouseId(string residenceId, string residenceName)
        {
            // Config.Instance.Home is a separate object from the one read from file below, so its
            // name is updated on its own.
            if (Config.Instance.Home.Id == residenceId)
            {
                Config.Instance.Home.Name = residenceName;
            }

            var house = this.GetHouseByHouseId(residenceId);
            // If the house file cannot be read, the method returns before saving and before the
            // refresh flag is set. By then the in-memory current home may already carry the new
            // name.
            if (house == null)
            {
                return;
            }

            house.Name = residenceName;
            house.Save(true);

            //用于更新首页信息（比如住宅名称）
            UserView.UserPage.Instance.RefreshAllForm = true;
        }


        /// <summary>
        /// 根据住宅ID读取本地住宅文件
        /// </summary>
        /// <param name="houseId"></param>
        /// <returns></returns>
        public House GetHouseByHouseId(string houseId)
        {
            // Layout is RootPath/Guid/houseId/House_houseId.json, the same layout the other
            // readers in this class use.
            string filePath = Path.Combine(FileUtils.RootPath, Config.Instance.Guid, houseId, "House_" + houseId + ".json");

            // A null from the reader means the file is absent or unreadable, and null is passed on
            // to the caller.
            byte[] fileBytes = RenvetoFileLogic.Current.ReadFileByteContent(filePath);
            if (fileBytes == null)
            {
                return null;
            }

            return JsonConvert.DeserializeObject<House>(Encoding.UTF8.GetString(fileBytes));
        }

        /// <summary>
        /// 根据住宅文件名读取本地住宅文件
        /// </summary>
        /// <param name="filePath"> House_0B739AF2A6D844DFB71A40ECBE7E2113.json </param>
        /// <returns></returns>
        public House GetHouseByFilePath(string filePath)
        {
            // The folder name is recovered from the file name. For example, "House_ABC.json"
            // yields folder "ABC", giving RootPath/Guid/ABC/House_ABC.json.
            var newPath = Path.Combine(FileUtils.RootPath, Config.Instance.Guid, GetHouseIdByFilePath( filePath), filePath);
            byte[] fileBytes = RenvetoFileLogic.Current.ReadFileByteContent(newPath);
            if (fileBytes == null)
            {
                return null;
            }

            return JsonConvert.DeserializeObject<House>(Encoding.UTF8.GetString(fileBytes));
        }

        /// <summary>
        /// 初始化住宅（去服务端请求当前账户下的住宅，如果能连接上网络，会清空以前的缓存）
        /// </summary>
        public List<string> GetHomeListsFromDb(bool checkNetwork)
        {
            // With checkNetwork true and no HTTP access, the cached list is returned without any
            // request; with checkNetwork false the request is always attempted.
            if (checkNetwork && !RenvetoWifiLogic.Current.CanAccessHttp)
            {
                return Config.Instance.HomeFilePathList;
            }

            // PageSize 999 asks for all homes in a single page.
            var pra = new ResidenceListReqDto()
            {
                RequestVersion = CommonPage.RequestVersion,
                ReqDto = new ResidenceListObj()
                {
                    LoginAccessToken = Config.Instance.Token,
                    PageSetting = new ResidenceListPageSettingObj()
                    {
                        PageSize = 999
                    }
                }
            };

            try
            {
                var json = JsonConvert.SerializeObject(pra);
                // The last argument, 5, is passed through unchanged to RequestHttpsZigbeeAsync.
                var responsePack = CommonPage.Instance.RequestHttpsZigbeeAsync("App/GetHomePager", Encoding.UTF8.GetBytes (json), 5);
                if (responsePack == null)
                {
                    // A null response returns null rather than the cached list, so callers must
                    // handle both.
                    return null;
                }

                // The state code is compared case-insensitively. Any other code leaves the config
                // untouched, and the current list is returned below.
                if (responsePack.StateCode.ToUpper() == "SUCCESS")
                {
                    var res = JsonConvert.DeserializeObject<ResidenceRes>(responsePack.ResponseData.ToString());
                    if (res.TotalCount > 0)
                    {
                        //清除以前的文件路径记录
                        Config.Instance.HomeFilePathList.Clear();

                        //把住宅保存到本地，并判断本地是否存在，存在则重写，不存在则新建
                        var newResidenceList = new List<House>();
                        //根据服务端的数据列表
                        foreach (var residence in res.PageData)
                        {
                            Config.Instance.HomeFilePathList.Add("House_" + residence.Id + ".json");
                            // An existing local file is reused so that fields the server does not
                            // send survive. Either way, the server values below overwrite the
                            // shared fields.
                            var tempResidence = this.GetHouseByHouseId(residence.Id);
                            if (tempResidence == null)
                            {
                                tempResidence = new House()
                                {
                                    Id = residence.Id,
                                    Name = residence.Name,
                                    IsOthreShare = residence.IsOthreShare,
                                    AccountType =residence.AccountType,
                                    MainUserDistributedMark = residence.MainUserDistributedMark,
                                    Longitude = residence.Longitude,
                                    Latitude = residence.Latitude
                                };
                            }
                            //在本地数据存在的情况下刷新更细
                            else
                            {
                                tempResidence.Id = residence.Id;
                                tempResidence.Name = residence.Name;
                                tempResidence.IsOthreShare = residence.IsOthreShare;
                                tempResidence.AccountType = residence.AccountType;
                                tempResidence.MainUserDistributedMark = residence.MainUserDistributedMark;
                                tempResidence.Longitude = residence.Longitude;
                                tempResidence.Latitude = residence.Latitude;
                            }

                            //检查文件夹是否存在，不存在则进行创建
                            Global.CreateHomeDirectory(residence.Id);


                            tempResidence.Save(false);

                            newResidenceList.Add(tempResidence);
                        }

                        // Folders on disk whose house is no longer listed by the server are
                        // removed, but only when that house has HouseDataDiv equal to 1; other
                        // local houses are kept.
                        List<House> localAllHouse = GetAllLocalResidenceListByDirectory();

                        //删除文件夹（文件夹存在 但是配置里不存在的情况）
                        foreach (var localHouse in localAllHouse)
                        {
                            if (localHouse.HouseDataDiv == 1 && !Config.Instance.HomeFilePathList.Contains(localHouse.FileName))
                            {
                                var path = Path.Combine(FileUtils.RootPath, Config.Instance.Guid, localHouse.Id);
                                RenvetoFileLogic.Current.DeleteDirectory(path);
                            }
                        }

                        //在不相同账户的情况下需要修改HomeId，不然保存后，用户获取不到最新的数据
                        if (!Config.Instance.TheSameLoginAccount ||
                            !Config.Instance.HomeFilePathList.Contains("House_" + Config.Instance.HomeId + ".json"))
                        {
                            // The first server home becomes current when the account changed or
                            // the saved HomeId is no longer listed. With an empty server list this
                            // branch is not reached, because TotalCount was above zero.
                            if (newResidenceList.Count > 0)
                            {
                                Config.Instance.HomeId = newResidenceList[0].Id;
                                Config.Instance.Home = this.GetHouseByHouseId (newResidenceList[0].Id);
                            }

                        }
                        Config.Instance.Save();
                    }
                    else
                    {
                        //账号下还没有住宅(刚注册),创建默认住宅,它成为当前住宅
                        this.CreatNewResidence(Language.StringByID(R.MyInternationalizationString.uMyHome));
                    }

                }

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown; the method still returns the config's list
                // below.
                RenvetoLogLogic.Current.WriteLog(ex, "");
            }

            return Config.Instance.HomeFilePathList;
        }

        /// <summary>
        /// 获取本地住宅列表
        /// </summary>
        /// <returns></returns>
        public List<House> GetLocalResidenceList()
        {
            // For a current home marked IsVirtually, the folders on disk are scanned instead of
            // the config's file list.
            if (Config.Instance.Home.IsVirtually)
            {
                return GetAllLocalResidenceListByDirectory();

            }
            else
            {
                var residences = new List<House>();
                foreach (var filePath in Config.Instance.HomeFilePathList)
                {
                    // Entries whose file cannot be read are skipped, so the result can be shorter
                    // than HomeFilePathList.
                    var house = this.GetHouseByFilePath(filePath);
                    if (house != null)
                    {
                        residences.Add(house);
                    }
                }

                //根据名称进行排序
                 return SortHouse(residences);

            }
        }

        /// <summary>
        /// 获取本地所有的住宅列表（通过搜索所有房屋文件夹判断）
        /// </summary>
        /// <returns></returns>
        public List<House> GetAllLocalResidenceListByDirectory()
        {
            var residences = new List<House>();
            var localPath = Path.Combine(FileUtils.RootPath, Config.Instance.Guid);

            var houses = new List<string>();
            // Each sub-folder of RootPath/Guid is treated as one home; its name is taken as the
            // last segment after splitting the path on "/".
            var houseIdDir = Directory.GetDirectories(localPath);
            foreach (var house in houseIdDir)
            {
                var arrayString = house.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                houses.Add(arrayString[arrayString.Length - 1]);
            }

            foreach (var houseId in houses)
            {
                var tempPath = Path.Combine(localPath, houseId);

                // Folders without a House_* file are skipped. Directory.GetFiles returns full
                // paths, and Path.Combine returns a rooted second argument unchanged, so files[0]
                // is read as is.
                var files = Directory.GetFiles(tempPath, "House_*");
                if (files.Length == 0)
                {
                    continue;
                }

                var houseText = RenvetoFileLogic.Current.ReadFileTextContent(Path.Combine(tempPath, files[0]));
                if (houseText == null)
                {
                    continue;
                }

                var house = JsonConvert.DeserializeObject<House>(houseText);
                residences.Add(house);

            }

            //根据名称进行排序
            return SortHouse(residences);
        }


        /// <summary>
        /// 根据名称进行排序（名称中的数字按数值大小排序）
        /// </summary>
        /// <returns></returns>
        public List<House> SortHouse(List<House> i_listHouse)
        {
            // The names are collected first so that one shared padding width can be computed
            // across the whole list.
            var listHouseName = new List<string>();
            foreach (var house in i_listHouse)
            {
                listHouseName.Add(house.Name);
            }

            int numberMaxLenth = GetNumberMaxLength(listHouseName);

            List<string[]> reuList = new List<string[]>();

            Dictionary<string, House> dic = new Dictionary<string, House>();
            foreach (var house in i_listHouse)
            {
                // Houses are keyed by Id so the sorted keys can be mapped back to House objects.
                dic[house.Id] = house;

                string[] strList = new string[2];
                strList[0] = house.Id;
                strList[1] = string.Empty;

                string number = string.Empty;
                var name = house.Name;
                // Builds the sort key: letters are copied as they are, and each run of digits is
                // left-padded with zeros to numberMaxLenth.
                foreach (char c in name)
                {
                    if (char.IsNumber(c))
                    {
                        number += c.ToString();
                        continue;
                    }

                    if (number != string.Empty)
                    {
                        strList[1] += number.PadLeft(numberMaxLenth, '0');
                        number = string.Empty;
                    }

                    strList[1] += c.ToString();
                }

                // A digit run at the end of the name has not been flushed by a following letter,
                // so it is padded here.
                if (number != string.Empty)
                {
                    strList[1] += number.PadLeft(numberMaxLenth, '0');
                }

                reuList.Add(strList);
            }


            // Keys are compared as strings. With width 2, "Home 2" and "Home 10" become "Home 02"
            // and "Home 10", so 2 sorts before 10.
            reuList.Sort((obj1, obj2) =>
                    {return obj1[1].CompareTo(obj2[1]) <= 0 ? -1 : 1;});


            // 进行排序
            var reHouseList = new List<House>();
            foreach (var list in reuList)
            {
                reHouseList.Add(dic[list[0]]);
            }

            return reHouseList;
        }

        /// <summary>
        /// 根据名称进行排序（名称中的数字按数值大小排序）
        /// SortHouse的重载
        /// </summary>
        /// <returns></returns>
        public List<ResidenceObj> SortHouse(List<ResidenceObj> i_listData)
        {
            // Same algorithm as the House overload: padded-digit keys, a string sort, then a
            // lookup of each Id in the dictionary.
            var listHouseName = new List<string>();
            foreach (var house in i_listData)
            {
                listHouseName.Add(house.Name);
            }

            int numberMaxLenth = GetNumberMaxLength(listHouseName);

            List<string[]> reuList = new List<string[]>();

            Dictionary<string, ResidenceObj> dic = new Dictionary<string, ResidenceObj>();
            foreach (var house in i_listData)
            {
                dic[house.Id] = house;

                string[] strList = new string[2];
                strList[0] = house.Id;
                strList[1] = string.Empty;

                string number = string.Empty;
                var name = house.Name;
                foreach (char c in name)
                {
                    if (char.IsNumber(c))
                    {
                        number += c.ToString();
                        continue;
                    }

                    if (number != string.Empty)
                    {
                        strList[1] += number.PadLeft(numberMaxLenth, '0');
                        number = string.Empty;
                    }

                    strList[1] += c.ToString();
                }

                if (number != string.Empty)
                {
                    strList[1] += number.PadLeft(numberMaxLenth, '0');
                }

                reuList.Add(strList);
            }


            reuList.Sort((obj1, obj2) =>
        {
            return obj1[1].CompareTo(obj2[1]) <= 0 ? -1 : 1;
        });



            // 进行排序
            var reHouseList = new List<ResidenceObj>();
            foreach (var list in reuList)
            {
                reHouseList.Add(dic[list[0]]);
            }

            return reHouseList;
        }





        /// <summary>
        /// Returns the length of the longest digit run across all texts. For example, "A12B345"
        /// gives runs "12" and "345", so the result is 3; texts without digits give 0.
        /// </summary>
        private int GetNumberMaxLength(List<string> listText)
        {
            int numberMaxLenth = 0;
            foreach (var text in listText)
            {
                string number = string.Empty;
                foreach (char c in text)
                {
                    if (char.IsNumber(c))
                    {
                        number += c.ToString();
                    }
                    else if (number != string.Empty)
                    {
                        if (numberMaxLenth <= number.Length)
                        {
                            numberMaxLenth = number.Length;
                        }
                        number = string.Empty;
                    }
                }

                // Checks a run that reaches the end of the text, since no following character
                // closed it inside the loop.
                if (numberMaxLenth <= number.Length)
                {
                    numberMaxLenth = number.Length;
                }
            }

            return numberMaxLenth;
        }



        /// <summary>
        /// 删除住宅的本地文件及文件夹，并从配置中移除
        /// </summary>
        /// <param name="houseId"></param>
        /// <returns></returns>
        public void DeleteHouseMemmory(string houseId)
        {
            // The file name is built from the Id and parsed back to find the folder, so the folder
            // name matches how GetHouseIdByFilePath reads names elsewhere.
            var filePath = this.GetHouseFilePathByHouseId(houseId);
            var directoryPath = Path.Combine(FileUtils.RootPath, Config.Instance.Guid, this.GetHouseIdByFilePath(filePath));
            if (!Directory.Exists(directoryPath))
            {
                // If the folder is missing, the method returns early and the config entry is left
                // in place.
                return;
            }

            var fileList = GetHouseFileListByHomeId(houseId);
            foreach (var file in fileList)
            {
                File.Delete(Path.Combine(directoryPath, file));
            }

            //最后删除文件夹
            Directory.Delete(directoryPath, true);

            // All entries equal to the file name are removed, so duplicates are cleared as well;
            // the config is then saved.
            Config.Instance.HomeFilePathList.RemoveAll(obj => obj == filePath);
            Config.Instance.Save();
        }

        /// <summary>
        /// 获取住宅文件夹下的文件列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetHouseFileListByHomeId(string houseId)
        {
            var result = new List<string>();

            var path = Path.Combine(FileUtils.RootPath, Config.Instance.Guid, houseId);
            if (!Directory.Exists(path))
            {
                // A missing folder gives an empty list, not null.
                return new List<string>();
            }

            var array = Directory.GetFiles(path);
            foreach (var file in array)
            {
                // Strips the folder path plus one separator character, so each entry is a name
                // relative to the house folder.
                var tempFile = file.Substring(path.Length + 1);
                Console.WriteLine(tempFile);
                result.Add(tempFile);
            }

            return result;
        }

        /// <summary>
        /// 根据FloorId，去当前的住宅数据里面寻求对应楼层名称
        /// </summary>
        /// <returns></returns>
        public string GetFloorNameById(string i_FloorId)
        {
            // A null Id or one not found in the current home's FloorDics yields an empty string,
            // not an exception.
            if (i_FloorId == null)
            {
                return string.Empty;
            }

            if (!Config.Instance.Home.FloorDics.ContainsKey(i_FloorId))
            {
                return string.Empty;
            }

            return Config.Instance.Home.FloorDics[i_FloorId];
        }



        #region 辅助方法

        /// <summary>  
        /// 根据住宅文件名解析住宅ID  
        /// </summary>  
        /// <param name="filePath"></param>  
        /// <returns></returns>  
        public string GetHouseIdByFilePath(string filePath)
        {
            // Splitting on both markers with empty entries removed turns "House_ABC.json" into
            // ["ABC"]. A name without the markers comes back whole, and an empty string returns
            // null.
            var array = filePath.Split(new[] { "House_", ".json" }, StringSplitOptions.RemoveEmptyEntries);
            if (array.Length >= 1)
            {
                return array[0];
            }

            return null;
        }

        public string GetHouseFilePathByHouseId(string houseId)
        {
            // Builds the same "House_" + id + ".json" name that GetHomeListsFromDb stores in
            // HomeFilePathList.
            return "House_" + houseId + ".json";
        }

        #endregion


    }
}
