/*
 * Holds the signed-in user's settings as one lazily loaded, process-wide instance stored as JSON
 * in Config.json. Instance calls ReFresh on first read, which deserializes the file and decrypts
 * the stored password fields into their plain, non-serialized counterparts. Save does the reverse
 * before it writes the whole object. Token builds a Base64 credential from Account and a password
 * hash, and switches to a fixed experience credential when experience mode is on. FullPath joins
 * the root folder, Guid and HomeId into the per-home directory that Global uses.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shared.IO;
using Shared.Phone.UserCenter;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace Shared.Common
{
    [Serializable]
    public class Config
    {
        const string fileName = "Config.json";
        /// <summary>
        /// Backing field for Instance. It stays null until the first read or an explicit ReFresh,
        /// which replaces it with a freshly loaded object.
        /// </summary>
        static Config config;
        public static Config Instance
        {
            get
            {
                if (Config.config == null)
                {
                    Config.ReFresh();
                }

                return Config.config;
            }
        }

        /// <summary>
        /// Fields marked JsonIgnore live only in memory, and ReFresh resets them to their defaults
        /// whenever it reloads the file.
        /// </summary>
        [JsonIgnore]
        public int AccountType = 0;

        [JsonIgnore]
        public bool TheSameLoginAccount;

        /// <summary>
        /// Persisted. The push receiver and the activity creation hook store a non-empty
        /// registration id here and then call Save.
        /// </summary>
        public string RegistrationID = string.Empty;

        /// <summary>
        /// IsLogin is computed from this value; DateTime.MinValue means no login has been recorded.
        /// </summary>
        public DateTime LoginDateTime = DateTime.MinValue;

        public string Account = string.Empty;

        /// <summary>
        /// Only the encrypted PasswordEncrypt reaches disk; Save and ReFresh convert between the
        /// two fields.
        /// </summary>
        [JsonIgnore]
        public string Password = string.Empty;

        public string PasswordEncrypt = string.Empty;

        [JsonIgnore]
        public string MD5PWD = string.Empty;

        public string Md5pwdEncrypt = string.Empty;
        /// <summary>
        /// When Password is set, it takes the MD5 of Password as uppercase hex with the dashes
        /// removed; otherwise it uses MD5PWD as stored. It joins the result as Account:hash,
        /// Base64-encodes the UTF-8 bytes and rewrites each '=' padding character as %3D. For
        /// example, a hashed password with a two-character ASCII account gives 2+1+32 = 35 bytes;
        /// 35 mod 3 = 2 leaves one '=', so the token ends in %3D.
        /// </summary>
        [JsonIgnore]
        public string Token
        {
            get
            {
                if (RenvetoExperienceAccountLogic.Current.IsExperience)
                {
                    return TokenExperience;
                }

                string pwd;
                byte[] bytes;
                if(string.IsNullOrEmpty(Password))
                {
                    pwd = MD5PWD;
                }
                else
                {
                    bytes = Encoding.UTF8.GetBytes(Password);
                    MD5CryptoServiceProvider pMD5 = new MD5CryptoServiceProvider();
                    byte[] byte_Md5 = pMD5.ComputeHash(bytes);
                    pwd = BitConverter.ToString(byte_Md5).Replace("-", "");
                }

                string temp = Account + ":" + pwd;

                bytes = Encoding.UTF8.GetBytes(temp);

                return Convert.ToBase64String(bytes).Replace("=", "%3D");
            }
        }
        [JsonIgnore]
        private string m_TokenExperience;

       /// <summary>
       /// Built once from fixed account and password literals, in the same way as Token, and cached
       /// in m_TokenExperience, so every later read returns the same string.
       /// </summary>
       [JsonIgnore]
        public string TokenExperience
        {
            get
            {
                if (this.m_TokenExperience != null)
                {
                    return this.m_TokenExperience;
                }
                byte[] bytes = Encoding.UTF8.GetBytes("EXPERIENCE_ACCOUNT_PASSWORD");
                MD5CryptoServiceProvider pMD5 = new MD5CryptoServiceProvider();
                byte[] byte_Md5 = pMD5.ComputeHash(bytes);


                string pwd = BitConverter.ToString(byte_Md5).Replace("-", "");

                string temp = "experience.user@mail.example:" + pwd;

                bytes = Encoding.UTF8.GetBytes(temp);

                this.m_TokenExperience = Convert.ToBase64String(bytes).Replace("=", "%3D");

                return this.m_TokenExperience;
            }
        }


        [JsonIgnore]
        private House m_Home;
        /// <summary>
        /// Looks HomeId up through RenvetoResidenceLogic on first read and caches the result. An
        /// unknown id yields an empty House, so the getter never returns null; assigning null only
        /// makes the next read look the house up again. Changing HomeId does not clear the cache.
        /// </summary>
        [JsonIgnore]
        public House Home
        {
            get
            {
                if (this.m_Home != null)
                {
                    return this.m_Home;
                }
                House house = RenvetoResidenceLogic.Current.GetHouseByHouseId(this.HomeId);
                if (house == null)
                {
                    house = new House();
                }
                this.m_Home = house;
                return this.m_Home;
            }
            set
            {
                this.m_Home = value;
            }
        }

        /// <summary>
        /// True while fewer than seven whole days have passed since LoginDateTime. For example, 6
        /// days 23 hours gives Days = 6 and true, exactly 7 days gives false, and the MinValue
        /// default gives false.
        /// </summary>
        [JsonIgnore]
        public bool IsLogin
        {
            get
            {
                return (DateTime.Now - this.LoginDateTime).Days < 7;
            }
        }

        public string Guid = string.Empty;

        [JsonIgnore]
        public string AdminRequestBaseUrl = string.Empty;

        [JsonIgnore]
        public string AdminRequestToken = string.Empty;

        [JsonIgnore]
        public string ConnEmqClientId = string.Empty;

        [JsonIgnore]
        public string LoginToken = string.Empty;

        /// <summary>
        /// Reads Guid and HomeId from Instance rather than from this object, so on any other Config
        /// object it still points at the singleton's home directory.
        /// </summary>
        [JsonIgnore]
        public string FullPath
        {
            get
            {
                return System.IO.Path.Combine(FileUtils.RootPath, Instance.Guid, Instance.HomeId);
            }
        }

        public string HomeId = string.Empty;

        public List<string> HomeFilePathList = new List<string>();

        /// <summary>
        /// Refreshes the encrypted copies from the plain Password and MD5PWD first, because only
        /// the encrypted fields are serialized; then the whole object overwrites Config.json.
        /// </summary>
        public void Save()
        {
            PasswordEncrypt = UserCenterLogic.EncryptPassword("KEY_HERE", Password);
            Md5pwdEncrypt = UserCenterLogic.EncryptPassword("KEY_HERE", MD5PWD);
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this));
            FileUtils.WriteFileByBytes(fileName, bytes);
        }

        /// <summary>
        /// Replaces the singleton with the file's content, falling back to a new default Config
        /// when deserialization yields null. It then decrypts the persisted password fields; empty
        /// encrypted values leave the plain fields at their empty defaults.
        /// </summary>
        public static void ReFresh()
        {
            byte[] bytes = FileUtils.ReadFile(fileName);
            Config.config = JsonConvert.DeserializeObject<Config>(Encoding.UTF8.GetString(bytes));
            if (Config.config == null)
            {
                Config.config = new Config();
            }
            if (Config.config.PasswordEncrypt != string.Empty)
            {
                Config.config.Password = UserCenterLogic.DecryptPassword("KEY_HERE", Config.config.PasswordEncrypt);
            }
            if (Config.config.Md5pwdEncrypt != string.Empty)
            {
                Config.config.MD5PWD = UserCenterLogic.DecryptPassword("KEY_HERE", Config.config.Md5pwdEncrypt);
            }
        }
    }
}
