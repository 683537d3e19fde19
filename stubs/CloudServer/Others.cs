// Stand-in for the app's cloud server: message centre, door-lock users, temporary passwords and
// history, firmware table, residence templates, air-quality history, feedback, logic push settings,
// the smart-speaker service (zigbeespeakerservice/...) and the video-intercom paths; plus a few
// StandIn/... paths (not called by the app) through which the gateway stand-in or a test records
// what a real gateway would have reported to the cloud.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CloudServerStandIn
{
    public static class Others
    {
        static State S => Program.S;

        public static void Register()
        {
            Program.Map("MessageCenter/GetMessageCenterPagger", GetMessages);
            Program.Map("MessageCenter/TagMessageMessageCenterItem", r => OneMessage(r, m => m.IsReading = true));
            Program.Map("MessageCenter/DelMessageCenterItem", r => OneMessage(r, m => S.Messages.Remove(m)));
            Program.Map("MessageCenter/TagAllOrClearMessageCenter", TagAllOrClear);

            Program.Map("DoorLock/AddDoorLock", AddDoorLock);
            Program.Map("DoorLock/UpdateDoorLock", UpdateDoorLock);
            Program.Map("DoorLock/DelDoorLock", DelDoorLock);
            Program.Map("DoorLock/GetDoorLockPager", GetDoorLocks);
            Program.Map("DoorLock/AddDoorLockPwd", AddDoorLockPwd);
            Program.Map("DoorLock/DelDoorLockPwd", DelDoorLockPwd);
            Program.Map("DoorLock/GetDoorLockPwdPagger", GetDoorLockPwds);
            Program.Map("DoorLock/AddDoorLockHistory", AddHistory);
            Program.Map("DoorLock/GetDoorLockHistoryPager", GetHistory);
            Program.Map("DoorLock/ClearDoorLockHistory", ClearHistory);
            Program.Map("App/GetDoorLockHistoryPager", GetHistory);
            Program.Map("App/ClearDoorLockHistory", ClearHistory);

            Program.Map("FirmwareMana/DetectionPlatformUploadFirmware", FirmwareList, false);
            Program.Map("FirmwareMana/DownloadPlatformUploadFirmwarePreLength", r => FirmwareBytes(r) is byte[] b ? Reply.Ok(b.LongLength) : Reply.Code("NoRecord"), false);
            Program.Map("FirmwareMana/DownloadPlatformUploadFirmware", r => (object)FirmwareBytes(r) ?? Reply.Code("DownloadFail"), false);

            Program.Map("ProjectTemplate/AddProTemplate", AddTemplate);
            Program.Map("ProjectTemplate/GetProTemplateList", r => Reply.Ok(new JArray(S.Templates.Where(t => t.OwnerGuid == r.Caller.Guid)
                .Select(t => new JObject { ["TemplateName"] = t.TemplateName, ["CreatedOnUtc"] = t.CreatedOnUtc, ["Id"] = t.Id }))));
            Program.Map("ProjectTemplate/GetProTemplateDetailList", r =>
            {
                var t = S.Templates.FirstOrDefault(x => x.Id == r.Str("TemplateId") && x.OwnerGuid == r.Caller.Guid);
                return t == null ? Reply.Code("NoRecord") : Reply.Ok(JArray.FromObject(t.Details));
            });
            Program.Map("ProjectTemplate/DeleteProTemplate", r =>
            {
                var t = S.Templates.FirstOrDefault(x => x.Id == r.Str("TemplateId") && x.OwnerGuid == r.Caller.Guid);
                return t == null ? Reply.Code("NoRecord") : Accounts.Change(() => S.Templates.Remove(t));
            });

            Program.Map("AirQuality/GetZigbeeAirQualiryHistory", AirQualityHistory);
            Program.Map("App/AddOpinionFeedback", r => r.Str("Content").Trim() == string.Empty ? Reply.Code("ParameterOrEmpty") : Accounts.Change(() => S.Feedback.Add(new JObject
            {
                ["Account"] = r.Caller.Guid,
                ["Content"] = r.Str("Content"),
                ["ContentType"] = r.Str("ContentType"),
                ["Email"] = r.Str("Email"),
                ["CreatedOnUtc"] = State.Now()
            })));
            Program.Map("App/HomeLogicConfig", r => LogicConfig(r, true));
            Program.Map("App/DelHomeLogicConfig", r => LogicConfig(r, false));

            Program.Map("zigbeespeakerservice/Auth", SpeakerAuth, false);
            Program.Map("zigbeespeakerservice/BatchEdit", SpeakerBatchEdit, false);

            Program.Map("VideoIntercom/CheckBindRecord", r =>
            {
                var v = S.VideoBindings.FirstOrDefault(x => (string)x["HomeID"] == r.Str("HomeID"));
                return v == null ? Reply.Code("NoRecord") : Reply.Ok(v);
            });
            Program.Map("api.php/Device/getmonitorUUID", r => new JObject
            {
                ["resCode"] = "0",
                ["list"] = new JArray(S.VideoMonitors.Where(x => (string)x["cmtID"] == r.Str("cmtID") && (string)x["unitno"] == r.Str("unitno"))
                    .Select(x => new JObject { ["aliasName"] = x["aliasName"], ["uuid"] = x["uuid"] }))
            }.ToString(), false);
            Program.Map("api.php/Device/setdynamicpwd", r =>
            {
                S.VideoPasswords.RemoveAll(x => (string)x["unitno"] == r.Str("unitno") && (string)x["roomno"] == r.Str("roomno") && (string)x["communityID"] == r.Str("communityID"));
                S.VideoPasswords.Add((JObject)r.Body.DeepClone());
                S.Save();
                return new JObject { ["resCode"] = "0" }.ToString();
            }, false);

            Program.Map("FeerView", r => Reply.Code("NoRecord"), false);

            Program.Map("StandIn/AddMessage", r =>
            {
                var msg = new Message { Id = State.NewId(), HomeId = r.Str("HomeId"), Topic = r.Str("Topic"), PayloadJson = r.Str("PayloadJson"), CreatedOnUtc = State.Now() };
                return Accounts.Change(() => S.Messages.Add(msg), msg.Id);
            }, false);
            // What a gateway reports to the cloud (the gateway stand-in started with --cloud): kept as the home's
            // messages; a door lock's operating event (code 2 unlock) also goes into the lock's history.
            Program.Map("StandIn/GatewayReport", r =>
            {
                var msg = new Message { Id = State.NewId(), HomeId = r.Str("HomeId"), Topic = r.Str("Topic"), PayloadJson = r.Str("PayloadJson"), CreatedOnUtc = State.Now() };
                var report = JObject.Parse(msg.PayloadJson);
                return Accounts.Change(() =>
                {
                    S.Messages.Add(msg);
                    if (msg.Topic != "/DoorLock/DoorLockOperatingEventNotificationCommand" || (int?)report["Data"]?["OperationEventCode"] != 2) return;
                    string lockId = report.Value<string>("DeviceAddr") + "_" + report.Value<int>("Epoint");
                    var user = S.DoorLockUsers.FirstOrDefault(x => x.HomeId == msg.HomeId && x.DoorLockId == lockId && x.DoorLockLocalUserId == report["Data"].Value<int>("UserID").ToString());
                    S.DoorLockHistory.Add(new DoorLockHistory
                    {
                        Id = State.NewId(), HomeId = msg.HomeId, DoorLockId = lockId, CloudAccountId = user?.CloudAccountId ?? string.Empty,
                        OpenLockMode = user?.OpenLockMode ?? report["Data"].Value<int>("OperationEventSoure"), UnlockTime = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss")
                    });
                }, msg.Id);
            }, false);
            Program.Map("StandIn/AddAirQualityRecord", r => Accounts.Change(() => S.AirQuality.Add(new JObject
            {
                ["HomeId"] = r.Str("HomeId"),
                ["GatewayId"] = r.Str("GatewayId"),
                ["DeviceAddr"] = r.Str("DeviceAddr"),
                ["Epoint"] = r.Int("Epoint", 0),
                ["DataType"] = r.Str("DataType"),
                ["Value"] = r.Str("Value"),
                ["EnterUtcTime"] = r.Str("EnterUtcTime") != string.Empty ? r.Str("EnterUtcTime") : State.Now()
            })), false);
            Program.Map("StandIn/AddSpeaker", r =>
            {
                var sp = new JObject
                {
                    ["Id"] = State.NewId(),
                    ["UserID"] = r.Str("UserID"),
                    ["HomeID"] = r.Str("HomeID"),
                    ["PlatfromName"] = r.Str("PlatfromName"),
                    ["Remark"] = r.Str("Remark"),
                    ["UserName"] = r.Str("UserName"),
                    ["IsDeleted"] = false,
                    ["CreatedOnUtc"] = State.Now(),
                    ["LayerList"] = new JArray()
                };
                return Accounts.Change(() => S.Speakers.Add(sp), sp["Id"]);
            }, false);
        }

        /// <summary>A time the app sent as text (DateTime.ToString() in the phone's culture, or ISO)</summary>
        static DateTime? Time(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            foreach (var c in new[] { CultureInfo.InvariantCulture, CultureInfo.CurrentCulture, new CultureInfo("en-US"), new CultureInfo("zh-CN"), new CultureInfo("en-GB") })
            {
                if (DateTime.TryParse(text, c, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime t)) return t;
            }
            return null;
        }

        static Reply HomeFor(Req r, out Home home)
        {
            home = r.Home();
            if (home == null) return Reply.Code(r.Str("HomeId") == string.Empty ? "ParameterOrEmpty" : "NoRecord");
            return r.Level(home) == 0 ? Reply.Code("NoPermission") : null;
        }

        static object GetMessages(Req r)
        {
            var deny = HomeFor(r, out Home home);
            if (deny != null) return deny;
            string topic = r.Str("Topic");
            DateTime? from = Time(r.Str("BeginTime")), to = Time(r.Str("EndTime"));
            var list = S.Messages.Where(m => m.HomeId == home.Id && (topic == string.Empty || m.Topic == topic))
                .Where(m => (from == null || Time(m.CreatedOnUtc) >= from) && (to == null || Time(m.CreatedOnUtc) <= to))
                .OrderByDescending(m => m.CreatedOnUtc)
                .Select(m => new { m.Id, m.Topic, m.IsReading, m.PayloadJson, m.CreatedOnUtc });
            return Reply.Ok(Program.Pager(list, r));
        }

        static object OneMessage(Req r, Action<Message> change)
        {
            var m = S.Messages.FirstOrDefault(x => x.Id == r.Str("Id"));
            if (m == null || r.Level(S.FindHome(m.HomeId)) == 0) return Reply.Code("NoRecord");
            return Accounts.Change(() => change(m));
        }

        /// <summary>TagAllOrClearType 0: every message of the residence read; otherwise all cleared (as MessageManagementForm sends them)</summary>
        static object TagAllOrClear(Req r)
        {
            var deny = HomeFor(r, out Home home);
            if (deny != null) return deny;
            int type = r.Int("TagAllOrClearType", 0);
            return Accounts.Change(() =>
            {
                if (type == 0) S.Messages.Where(m => m.HomeId == home.Id).ToList().ForEach(m => m.IsReading = true);
                else S.Messages.RemoveAll(m => m.HomeId == home.Id);
            });
        }

        static JObject LockObj(DoorLockUser u)
        {
            var o = JObject.FromObject(u);
            o.Remove("HomeId");
            return o;
        }

        static object AddDoorLock(Req r)
        {
            var deny = HomeFor(r, out Home home);
            if (deny != null) return deny;
            string lockId = r.Str("DoorLockId");
            if (lockId == string.Empty) return Reply.Code("ParameterOrEmpty");
            int mode = r.Int("OpenLockMode", 0);
            string local = r.Str("DoorLockLocalUserId"), cloud = r.Str("CloudAccountId");
            var u = S.DoorLockUsers.FirstOrDefault(x => x.HomeId == home.Id && x.DoorLockId == lockId && x.DoorLockLocalUserId == local && x.OpenLockMode == mode && x.CloudAccountId == cloud);
            if (u == null)
            {
                u = new DoorLockUser { Id = State.NewId(), HomeId = home.Id, DoorLockId = lockId, DoorLockLocalUserId = local, CloudAccountId = cloud, OpenLockMode = mode, CreatedOnUtc = State.Now() };
                S.DoorLockUsers.Add(u);
            }
            u.Data = r.Str("Data");
            u.UserIdRemarks = r.Str("UserIdRemarks");
            u.IsFreezeUser = r.Bool("IsFreezeUser") ?? false;
            u.IsTempUnlockAuthority = r.Bool("IsTempUnlockAuthority") ?? false;
            u.EntryTime = (Time(r.Str("EntryTime")) ?? DateTime.UtcNow).ToString("yyyy-MM-dd'T'HH:mm:ss");
            u.LastChangeTime = State.Now();
            var id = u.Id;
            return Accounts.Change(() => { }, id);
        }

        static object UpdateDoorLock(Req r)
        {
            var u = S.DoorLockUsers.FirstOrDefault(x => x.Id == r.Str("PrimaryId"));
            if (u == null || r.Level(S.FindHome(u.HomeId)) == 0) return Reply.Code("NoRecord");
            return Accounts.Change(() =>
            {
                u.OpenLockMode = r.Int("OpenLockMode", u.OpenLockMode);
                if (r.Tok("Data") != null) u.Data = r.Str("Data");
                u.IsFreezeUser = r.Bool("IsFreezeUser") ?? u.IsFreezeUser;
                u.IsTempUnlockAuthority = r.Bool("IsTempUnlockAuthority") ?? u.IsTempUnlockAuthority;
                if (r.Tok("UserIdRemarks") != null) u.UserIdRemarks = r.Str("UserIdRemarks");
                u.LastChangeTime = State.Now();
            });
        }

        /// <summary>DelDoorLockDelType 2: the one record PrimaryId names; otherwise the lock's records (of DoorLockLocalUserId when given)</summary>
        static object DelDoorLock(Req r)
        {
            if (r.Int("DelDoorLockDelType", 0) == 2)
            {
                var u = S.DoorLockUsers.FirstOrDefault(x => x.Id == r.Str("PrimaryId"));
                if (u == null || r.Level(S.FindHome(u.HomeId)) == 0) return Reply.Code("NoRecord");
                return Accounts.Change(() => S.DoorLockUsers.Remove(u));
            }
            var deny = HomeFor(r, out Home home);
            if (deny != null) return deny;
            string lockId = r.Str("DoorLockId"), local = r.Str("DoorLockLocalUserId");
            return Accounts.Change(() => S.DoorLockUsers.RemoveAll(x => x.HomeId == home.Id && x.DoorLockId == lockId && (local == string.Empty || x.DoorLockLocalUserId == local)));
        }

        static object GetDoorLocks(Req r)
        {
            var deny = HomeFor(r, out Home home);
            if (deny != null) return deny;
            string lockId = r.Str("DoorLockId"), cloud = r.Str("CloudAccountId"), local = r.Str("DoorLockLocalUserId");
            int? mode = r.Tok("OpenLockMode") == null ? (int?)null : r.Int("OpenLockMode", 0);
            var list = S.DoorLockUsers.Where(x => x.HomeId == home.Id && (lockId == string.Empty || x.DoorLockId == lockId)
                && (cloud == string.Empty || x.CloudAccountId == cloud) && (local == string.Empty || x.DoorLockLocalUserId == local)
                && (mode == null || x.OpenLockMode == mode)).Select(LockObj);
            return Reply.Ok(Program.Pager(list, r));
        }

        static object AddDoorLockPwd(Req r)
        {
            var deny = HomeFor(r, out Home home);
            if (deny != null) return deny;
            string lockId = r.Str("LocalDoorLockId"), pwdId = r.Str("TempPwdId");
            if (lockId == string.Empty) return Reply.Code("ParameterOrEmpty");
            return Accounts.Change(() =>
            {
                S.DoorLockPwds.RemoveAll(x => x.HomeId == home.Id && x.LocalDoorLockId == lockId && x.TempPwdId == pwdId);
                S.DoorLockPwds.Add(new DoorLockPwd
                {
                    Id = State.NewId(),
                    HomeId = home.Id,
                    LocalDoorLockId = lockId,
                    TempPwdId = pwdId,
                    TempPwd = r.Str("TempPwd"),
                    ValidBeginTime = r.Str("ValidBeginTime"),
                    ValidEndTime = r.Str("ValidEndTime"),
                    CreatedOnUtc = State.Now()
                });
            });
        }

        static object DelDoorLockPwd(Req r)
        {
            var deny = HomeFor(r, out Home home);
            if (deny != null) return deny;
            string lockId = r.Str("LocalDoorLockId");
            return Accounts.Change(() => S.DoorLockPwds.RemoveAll(x => x.HomeId == home.Id && x.LocalDoorLockId == lockId));
        }

        static object GetDoorLockPwds(Req r)
        {
            var deny = HomeFor(r, out Home home);
            if (deny != null) return deny;
            string lockId = r.Str("LocalDoorLockId");
            var list = S.DoorLockPwds.Where(x => x.HomeId == home.Id && (lockId == string.Empty || x.LocalDoorLockId == lockId))
                .Select(x => new { x.ValidBeginTime, x.ValidEndTime, x.Id, x.CreatedOnUtc, x.LocalDoorLockId, x.TempPwdId, x.TempPwd });
            return Reply.Ok(Program.Pager(list, r));
        }

        /// <summary>DoorLockId is the Id of the lock's cloud record (DoorLock/GetDoorLockPager) or the lock itself ("addr_endpoint")</summary>
        static object AddHistory(Req r)
        {
            var deny = HomeFor(r, out Home home);
            if (deny != null) return deny;
            string id = r.Str("DoorLockId");
            if (id == string.Empty) return Reply.Code("ParameterOrEmpty");
            var rec = S.DoorLockUsers.FirstOrDefault(x => x.Id == id && x.HomeId == home.Id);
            var h = new DoorLockHistory
            {
                Id = State.NewId(),
                HomeId = home.Id,
                DoorLockId = rec?.DoorLockId ?? id,
                CloudAccountId = rec?.CloudAccountId ?? r.Str("CloudAccountId"),
                OpenLockMode = rec?.OpenLockMode ?? r.Int("OpenLockMode", 9000),
                OtherOpenLockMode = r.Tok("OtherOpenLockMode") == null ? (int?)null : r.Int("OtherOpenLockMode", -1),
                NormallyOpenContinuedTime = r.Str("NormallyOpenContinuedTime"),
                UnlockIsSuccess = r.Bool("UnlockIsSuccess") ?? true,
                UnlockTime = (Time(r.Str("UnlockTime")) ?? DateTime.UtcNow).ToString("yyyy-MM-dd'T'HH:mm:ss")
            };
            return Accounts.Change(() => S.DoorLockHistory.Add(h));
        }

        static IEnumerable<DoorLockHistory> MatchHistory(Req r, Home home, string accountsField, string modesField)
        {
            string lockId = r.Str("DoorLockId");
            DateTime? from = Time(r.Str("UnlockTimeBegin")), to = Time(r.Str("UnlockTimeEnd"));
            var accounts = r.StrList(accountsField);
            var modes = r.StrList(modesField);
            bool? success = r.Bool("UnlockIsSuccess");
            return S.DoorLockHistory.Where(x => x.HomeId == home.Id && (lockId == string.Empty || x.DoorLockId == lockId)
                && (from == null || Time(x.UnlockTime) >= from) && (to == null || Time(x.UnlockTime) <= to)
                && (accounts.Count == 0 || accounts.Contains(x.CloudAccountId)) && (modes.Count == 0 || modes.Contains(x.OpenLockMode.ToString()))
                && (success == null || x.UnlockIsSuccess == success));
        }

        static object GetHistory(Req r)
        {
            var deny = HomeFor(r, out Home home);
            if (deny != null) return deny;
            var list = MatchHistory(r, home, "CloudAccountIdArr", "OpenLockModeArr").OrderByDescending(x => x.UnlockTime).Select(x =>
            {
                var o = JObject.FromObject(x);
                int sep = x.DoorLockId.LastIndexOf('_');
                o["DeviceMac"] = sep > 0 ? x.DoorLockId.Substring(0, sep) : x.DoorLockId;
                o["DeviceEpoint"] = sep > 0 && int.TryParse(x.DoorLockId.Substring(sep + 1), out int ep) ? ep : 0;
                return o;
            });
            return Reply.Ok(Program.Pager(list, r));
        }

        static object ClearHistory(Req r)
        {
            var deny = HomeFor(r, out Home home);
            if (deny != null) return deny;
            var gone = MatchHistory(r, home, "CloudAccountIds", "OpenLockModes").ToList();
            return Accounts.Change(() => S.DoorLockHistory.RemoveAll(x => gone.Contains(x)));
        }

        /// <summary>The firmware table (filled through StandIn/AddFirmware): the versions of one image kind, or the app's (by Name)</summary>
        static object FirmwareList(Req r)
        {
            string name = r.Str("Name"), hw = r.Str("HardwareVersion"), type = r.Str("DeviceType");
            int first = r.Int("FirmwareManaFirstType", 0);
            int? second = r.Tok("FirmwareManaSecondType") == null ? (int?)null : r.Int("FirmwareManaSecondType", 0);
            var list = S.Firmwares.Where(f => (name == string.Empty || f.Name == name) && (hw == string.Empty || f.HardwareVersion == hw)
                && (type == string.Empty || f.DeviceType == type) && (first == 0 || name != string.Empty || f.FirmwareManaFirstType == first)
                && (second == null || f.FirmwareManaSecondType == second))
                .Select(f => new { f.Name, f.FirmwareVersion, f.HardwareVersion, f.DeviceType, f.FirmwareManaFirstType, f.FirmwareManaSecondType, f.Remarks, f.DistributedMark, Id = f.DistributedMark, f.CreatedOnUtc });
            return Reply.Ok(Program.Pager(list, r));
        }

        static byte[] FirmwareBytes(Req r)
        {
            var f = S.Firmwares.FirstOrDefault(x => x.DistributedMark == r.Str("DistributedMark"));
            return f == null ? null : Convert.FromBase64String(f.Content ?? string.Empty);
        }

        static object AddTemplate(Req r)
        {
            string name = r.Str("TemplateName");
            var details = r.Tok("ProTemplateDetails") as JArray;
            if (name == string.Empty || details == null) return Reply.Code("ParameterOrEmpty");
            var t = new Template { Id = State.NewId(), OwnerGuid = r.Caller.Guid, TemplateName = name, CreatedOnUtc = State.Now(), Details = details.ToObject<List<TemplateDetail>>() };
            return Accounts.Change(() => S.Templates.Add(t), t.Id);
        }

        /// <summary>Stored readings of one sensor over the last day (timeType 0), week (1) or month (2)</summary>
        static object AirQualityHistory(Req r)
        {
            var deny = HomeFor(r, out Home home);
            if (deny != null) return deny;
            int days = r.Int("timeType", 0) == 2 ? 30 : (r.Int("timeType", 0) == 1 ? 7 : 1);
            var since = DateTime.UtcNow.AddDays(-days);
            string gw = r.Str("gatewayId"), addr = r.Str("deviceAddr"), type = r.Str("deviceType");
            int ep = r.Int("epoint", 0);
            var list = S.AirQuality.Where(x => (string)x["HomeId"] == home.Id && (gw == string.Empty || (string)x["GatewayId"] == gw)
                && (string)x["DeviceAddr"] == addr && (int)x["Epoint"] == ep && (type == string.Empty || (string)x["DataType"] == type)
                && (Time((string)x["EnterUtcTime"]) ?? DateTime.MinValue) >= since)
                .Select(x => { var o = (JObject)x.DeepClone(); o.Remove("HomeId"); return o; });
            return Reply.Ok(new JArray(list));
        }

        static object LogicConfig(Req r, bool add)
        {
            var deny = HomeFor(r, out Home home);
            if (deny != null) return deny;
            string logic = r.Str("LogicID");
            return Accounts.Change(() =>
            {
                S.LogicConfigs.RemoveAll(x => (string)x["HomeId"] == home.Id && (string)x["LogicID"] == logic);
                if (add)
                {
                    S.LogicConfigs.Add(new JObject { ["HomeId"] = home.Id, ["LogicID"] = logic, ["PushUserIds"] = r.Tok("PushUserIds"), ["PushContent"] = r.Str("PushContent") });
                }
            });
        }

        /// <summary>The speakers bound to a user's residence: GET lists, PUT renames, DELETE removes (the service answers "SUCCESS")</summary>
        static object SpeakerAuth(Req r)
        {
            if (r.Method == "GET")
            {
                var list = S.Speakers.Where(x => (string)x["UserID"] == r.Str("UserID") && (string)x["HomeID"] == r.Str("HomeID") && !(bool)x["IsDeleted"])
                    .Select(x => { var o = (JObject)x.DeepClone(); o.Remove("LayerList"); return o; }).ToList();
                var page = Program.Pager(list, r);
                return new JObject
                {
                    ["StateCode"] = "SUCCESS",
                    ["ResponseData"] = new JObject { ["PageSize"] = page["PageSize"], ["PageIndex"] = page["PageIndex"], ["RowCount"] = list.Count, ["PageTotal"] = page["TotalPages"], ["Data"] = page["PageData"] }
                }.ToString();
            }
            var sp = S.Speakers.FirstOrDefault(x => (string)x["Id"] == r.Str("AuthID") && (string)x["UserID"] == r.Str("UserID") && !(bool)x["IsDeleted"]);
            if (sp == null) return new JObject { ["StateCode"] = "NoRecord" }.ToString();
            if (r.Method == "PUT") sp["Remark"] = r.Str("Remark");
            else if (r.Method == "DELETE") sp["IsDeleted"] = true;
            S.Save();
            return new JObject { ["StateCode"] = "SUCCESS" }.ToString();
        }

        /// <summary>A speaker's control content (floors, rooms, devices, scenes): GET reads, POST replaces</summary>
        static object SpeakerBatchEdit(Req r)
        {
            var sp = S.Speakers.FirstOrDefault(x => (string)x["Id"] == r.Str("TokenID") && (string)x["UserID"] == r.Str("UserID") && !(bool)x["IsDeleted"]);
            if (sp == null) return new JObject { ["StateCode"] = "NoRecord" }.ToString();
            if (r.Method == "GET")
            {
                return new JObject { ["StateCode"] = "SUCCESS", ["ResponseData"] = new JObject { ["LayerList"] = sp["LayerList"] } }.ToString();
            }
            sp["LayerList"] = r.Tok("LayerList") ?? new JArray();
            S.Save();
            return new JObject { ["StateCode"] = "SUCCESS" }.ToString();
        }
    }
}
