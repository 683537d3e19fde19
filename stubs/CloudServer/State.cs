// Stand-in for the app's cloud server: the server's whole state (accounts, residences, gateways,
// members, shares, backups, messages, door locks, ...), kept in one JSON file (--data) that is
// loaded at start and written again after every change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudServerStandIn
{
    public class Account
    {
        public string Guid;
        public int UserId;
        public string Phone = string.Empty;
        public string Email = string.Empty;
        public string AreaCode = "86";
        /// <summary>MD5 of the password, upper-case hex (what Config.Token carries)</summary>
        public string Md5Pwd;
        public string UserName = string.Empty;
        public string HeadImage;
        public string GesturePwd = string.Empty;
        public string StringPwd = string.Empty;
        public string RegID = string.Empty;
        /// <summary>The client id on the cloud's broker of the account's latest sign-in</summary>
        public string EmqClientId;
        public string Latitude;
        public string Longitude;
        public string CreatedOnUtc;
    }

    public class Home
    {
        public string Id;
        public string Name;
        public string OwnerGuid;
        public double Longitude;
        public double Latitude;
        public string CreatedOnUtc;
    }

    /// <summary>A sub-account bound to a residence; Id is the member's DistributedMark</summary>
    public class Member
    {
        public string Id;
        public string HomeId;
        public string Guid;
        public int AccountType;
        public bool IsAllowRemoteCtrl = true;
        public string CreatedOnUtc;
    }

    public class Gateway
    {
        public string GatewayUniqueId;
        public string HomeId;
        public string AesKey = string.Empty;
        public string MacMark = string.Empty;
        public bool MqttOnlineStatus;
        public string CreatedOnUtc;
    }

    public class Share
    {
        public string Id;
        public string HomeId;
        public string SubGuid;
        public string ShareName;
        public string Data;
        public string TimeSpan;
    }

    /// <summary>Kind: 0 app backup, 1 app auto backup, 2 gateway backup, 3 gateway auto backup</summary>
    public class Backup
    {
        public string Id;
        public string HomeId;
        public int Kind;
        public string Name;
        public string GatewayUniqueId;
        public string CreatedOnUtc;
        public List<BackupFile> Files = new List<BackupFile>();
    }

    public class BackupFile
    {
        public string Id;
        public string Name;
        public string Content;
        public string CreatedOnUtc;
    }

    public class Message
    {
        public string Id;
        public string HomeId;
        public string Topic;
        public string PayloadJson;
        public bool IsReading;
        public string CreatedOnUtc;
    }

    public class DoorLockUser
    {
        public string Id;
        public string HomeId;
        public string DoorLockId;
        public string DoorLockLocalUserId;
        public string CloudAccountId;
        public int OpenLockMode;
        public string Data;
        public string UserIdRemarks;
        public bool IsAdminDoorLock;
        public bool IsFreezeUser;
        public bool IsTempUnlockAuthority;
        public string EntryTime;
        public string LastChangeTime;
        public string CreatedOnUtc;
    }

    public class DoorLockPwd
    {
        public string Id;
        public string HomeId;
        public string LocalDoorLockId;
        public string TempPwdId;
        public string TempPwd;
        public string ValidBeginTime;
        public string ValidEndTime;
        public string CreatedOnUtc;
    }

    public class DoorLockHistory
    {
        public string Id;
        public string HomeId;
        public string DoorLockId;
        public string CloudAccountId;
        public int OpenLockMode;
        public int? OtherOpenLockMode;
        public string NormallyOpenContinuedTime = string.Empty;
        public bool UnlockIsSuccess = true;
        public string UnlockTime;
        public string AlarmMsg = string.Empty;
        public string MsgKeyId = string.Empty;
    }

    public class Template
    {
        public string Id;
        public string OwnerGuid;
        public string TemplateName;
        public string CreatedOnUtc;
        public List<TemplateDetail> Details = new List<TemplateDetail>();
    }

    public class TemplateDetail
    {
        public string DetailName;
        public string DetailContent;
    }

    public class Firmware
    {
        public string Name;
        public string FirmwareVersion;
        public string HardwareVersion;
        public string DeviceType;
        public int FirmwareManaFirstType = 1;
        public int? FirmwareManaSecondType;
        public string Remarks = string.Empty;
        public string DistributedMark;
        public string CreatedOnUtc;
        public string Content;
    }

    public class AuthUser
    {
        public string Id;
        public string OpenID;
        public string AccessToken;
        public string RefreshToken;
        public string Platform = "WeChat";
        public string UserName;
        public string AccountGuid;
    }

    public class VerCode
    {
        public string Account;
        public string Code;
        public DateTime CreatedUtc;
        public DateTime? VerifiedUtc;
    }

    public class AdminToken
    {
        public string Token;
        public string HomeId;
        public string MemberGuid;
    }

    public class State
    {
        public int NextUserId = 1;
        public List<Account> Accounts = new List<Account>();
        public List<VerCode> Codes = new List<VerCode>();
        public List<AuthUser> AuthUsers = new List<AuthUser>();
        public List<AdminToken> AdminTokens = new List<AdminToken>();
        public List<Home> Homes = new List<Home>();
        public List<Member> Members = new List<Member>();
        public List<Gateway> Gateways = new List<Gateway>();
        public List<Share> Shares = new List<Share>();
        public List<Backup> Backups = new List<Backup>();
        public List<Message> Messages = new List<Message>();
        public List<DoorLockUser> DoorLockUsers = new List<DoorLockUser>();
        public List<DoorLockPwd> DoorLockPwds = new List<DoorLockPwd>();
        public List<DoorLockHistory> DoorLockHistory = new List<DoorLockHistory>();
        public List<JObject> Feedback = new List<JObject>();
        public List<Template> Templates = new List<Template>();
        public List<Firmware> Firmwares = new List<Firmware>();
        public List<JObject> AirQuality = new List<JObject>();
        public List<JObject> LogicConfigs = new List<JObject>();
        public List<JObject> Speakers = new List<JObject>();
        public List<JObject> VideoBindings = new List<JObject>();
        public List<JObject> VideoMonitors = new List<JObject>();
        public List<JObject> VideoPasswords = new List<JObject>();
        public List<JObject> AreaCodes = new List<JObject>();
        public List<GatewayKey> GatewayKeys = new List<GatewayKey>();

        [JsonIgnore]
        public string FilePath;

        public static State Load(string path)
        {
            State s = null;
            if (File.Exists(path))
            {
                s = JsonConvert.DeserializeObject<State>(File.ReadAllText(path), Settings);
            }
            if (s == null)
            {
                s = new State();
            }
            s.FilePath = path;
            if (s.AreaCodes.Count == 0)
            {
                // The dialling codes the area-code page lists (ZigbeeUsers/GetAreaCode)
                string[] codes = { "China", "86", "Hong Kong", "852", "Macao", "853", "Taiwan", "886", "United States", "1", "United Kingdom", "44", "Germany", "49", "France", "33", "Japan", "81", "Singapore", "65", "Australia", "61" };
                for (int i = 0; i < codes.Length; i += 2)
                {
                    s.AreaCodes.Add(new JObject { ["Name"] = codes[i], ["Code"] = codes[i + 1], ["Id"] = NewId(), ["CreatedOnUtc"] = Now() });
                }
                s.Save();
            }
            return s;
        }

        public void Save()
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            Directory.CreateDirectory(dir);
            string tmp = FilePath + ".tmp";
            File.WriteAllText(tmp, JsonConvert.SerializeObject(this, Formatting.Indented, Settings));
            File.Move(tmp, FilePath, true);
        }

        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        public static string NewId()
        {
            return System.Guid.NewGuid().ToString("N");
        }

        /// <summary>UTC time as the app reads it ("yyyy-MM-ddTHH:mm:ss", one "T")</summary>
        public static string Now()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss");
        }

        public Account FindAccount(string account)
        {
            if (string.IsNullOrWhiteSpace(account))
            {
                return null;
            }
            account = account.Trim();
            return Accounts.FirstOrDefault(a => a.Phone == account || string.Equals(a.Email, account, StringComparison.OrdinalIgnoreCase) && a.Email != string.Empty);
        }

        public Account FindGuid(string guid)
        {
            return Accounts.FirstOrDefault(a => a.Guid == guid);
        }

        public Home FindHome(string id)
        {
            return Homes.FirstOrDefault(h => h.Id == id);
        }
    }
}
