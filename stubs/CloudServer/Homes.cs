// Stand-in for the app's cloud server: residences (App/AddHome, EditHome, DelHome, GetHomePager,
// SellHome), their gateways, members (sub-accounts), shared content (ZigbeeDataShare/...), the
// connection data for shared residences (App/GetSharedHomeApiControl) and the cloud's broker (EmqMqtt, see Emq).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CloudServerStandIn
{
    public static class Homes
    {
        static State S => Program.S;

        public static void Register()
        {
            Program.Map("App/AddHome", AddHome);
            Program.Map("App/EditHome", EditHome);
            Program.Map("App/DelHome", DelHome);
            Program.Map("App/GetHomePager", GetHomePager);
            Program.Map("App/SellHome", SellHome);
            Program.Map("App/GetSharedHomeApiControl", GetSharedHomeApiControl);
            Program.Map("App/BindGatewayToHome", BindGateway);
            Program.Map("App/ReleaseGatewayToHome", ReleaseGateway);
            Program.Map("App/GetSingleHomeGatewayPagger", GetGateways);
            Program.Map("ZigbeeUsers/GetSubAccountByDistributedMark", GetMembers);
            Program.Map("ZigbeeUsers/BindSubAccount", BindSubAccount);
            Program.Map("ZigbeeUsers/UpSubAccount", UpSubAccount);
            Program.Map("ZigbeeUsers/DeletedSubAccount", DeletedSubAccount);
            Program.Map("ZigbeeUsers/ChangeSubAccountIsAllowRemoteCtrl", ChangeRemoteCtrl);
            Program.Map("ZigbeeUsers/SubAccountDelShareHome", SubAccountDelShareHome);
            Program.Map("ZigbeeDataShare/AddShareData", AddShare);
            Program.Map("ZigbeeDataShare/EditShareData", EditShare);
            Program.Map("ZigbeeDataShare/DeleteShareData", DeleteShare);
            Program.Map("ZigbeeDataShare/GetOneShareData", GetOneShare);
            Program.Map("ZigbeeDataShare/GetShareDataBySubAccount", GetSharesBySubAccount);
            Program.Map("ZigbeeDataShare/GetShareDataByHouseGuid", GetSharesByHome);
            Program.Map("EmqMqtt/GetConnMqttInfo", r => MqttInfo(r, null));
            Program.Map("EmqMqtt/ShareMemberConnMqttInfo", r => MqttInfo(r, r.Home()));
        }

        /// <summary>null when the caller reaches the level in the residence, else the state code to answer</summary>
        static Reply Deny(Req r, Home home, int level, string lowCode = "SubAccountNoOperator")
        {
            if (home == null) return Reply.Code("NoRecord");
            int have = r.Level(home);
            if (have == 0) return Reply.Code("NoPermission");
            return have < level ? Reply.Code(lowCode) : null;
        }

        static object AddHome(Req r)
        {
            string name = r.Str("Name").Trim();
            if (name == string.Empty) return Reply.Code("ParameterOrEmpty");
            if (S.Homes.Any(h => h.OwnerGuid == r.Caller.Guid && h.Name == name)) return Reply.Code("Exist");
            var home = new Home { Id = State.NewId(), Name = name, OwnerGuid = r.Caller.Guid, CreatedOnUtc = State.Now() };
            return Accounts.Change(() => S.Homes.Add(home), new JArray(new JObject { ["Id"] = home.Id }));
        }

        static object EditHome(Req r)
        {
            var home = r.Home();
            var deny = Deny(r, home, 2);
            if (deny != null) return deny;
            string name = r.Str("Name").Trim();
            if (name == string.Empty) return Reply.Code("ParameterOrEmpty");
            if (S.Homes.Any(h => h != home && h.OwnerGuid == home.OwnerGuid && h.Name == name)) return Reply.Code("Exist");
            return Accounts.Change(() =>
            {
                home.Name = name;
                home.Longitude = r.Tok("Longitude")?.ToObject<double>() ?? 0;
                home.Latitude = r.Tok("Latitude")?.ToObject<double>() ?? 0;
            });
        }

        static object DelHome(Req r)
        {
            var home = r.Home();
            var deny = Deny(r, home, 3);
            if (deny != null) return deny;
            if (S.Gateways.Any(g => g.HomeId == home.Id)) return Reply.Code("CurrentHomeExixtsGatewayBind");
            return Accounts.Change(() =>
            {
                foreach (var m in S.Members.Where(m => m.HomeId == home.Id)) Emq.Push(m.Guid, "Push/Deleted");
                RemoveHome(home.Id);
            });
        }

        static void RemoveHome(string id)
        {
            S.Homes.RemoveAll(h => h.Id == id);
            S.Members.RemoveAll(x => x.HomeId == id);
            S.AdminTokens.RemoveAll(x => x.HomeId == id);
            S.Shares.RemoveAll(x => x.HomeId == id);
            S.Backups.RemoveAll(x => x.HomeId == id);
            S.Messages.RemoveAll(x => x.HomeId == id);
            S.DoorLockUsers.RemoveAll(x => x.HomeId == id);
            S.DoorLockPwds.RemoveAll(x => x.HomeId == id);
            S.DoorLockHistory.RemoveAll(x => x.HomeId == id);
        }

        /// <summary>The caller's own residences, then those shared with the caller (ResidenceRes)</summary>
        static object GetHomePager(Req r)
        {
            var list = new List<JObject>();
            foreach (var h in S.Homes.Where(h => h.OwnerGuid == r.Caller.Guid))
            {
                list.Add(HomeObj(h, false, 0));
            }
            foreach (var m in S.Members.Where(m => m.Guid == r.Caller.Guid))
            {
                var h = S.FindHome(m.HomeId);
                if (h != null) list.Add(HomeObj(h, true, m.AccountType));
            }
            var page = Program.Pager(list, r);
            page["RegionName"] = string.Empty;
            return Reply.Ok(page);
        }

        static JObject HomeObj(Home h, bool shared, int accountType)
        {
            return new JObject
            {
                ["Id"] = h.Id,
                ["Name"] = h.Name,
                ["Longitude"] = h.Longitude,
                ["Latitude"] = h.Latitude,
                ["CreatedOnUtc"] = h.CreatedOnUtc,
                ["IsOthreShare"] = shared,
                ["MainUserDistributedMark"] = h.OwnerGuid,
                ["AccountType"] = accountType
            };
        }

        /// <summary>Hands the residence over to another account</summary>
        static object SellHome(Req r)
        {
            var home = r.Home();
            var deny = Deny(r, home, 3);
            if (deny != null) return deny;
            var to = S.FindAccount(r.Str("ToAccount"));
            if (to == null) return Reply.Code("AccountNoExists");
            if (to.Guid == home.OwnerGuid) return Reply.Code("SameAccount");
            return Accounts.Change(() =>
            {
                S.Members.RemoveAll(m => m.HomeId == home.Id && m.Guid == to.Guid);
                S.Shares.RemoveAll(x => x.HomeId == home.Id && x.SubGuid == to.Guid);
                home.OwnerGuid = to.Guid;
            });
        }

        /// <summary>For a member: the address and token that reach the owner's side of a shared residence</summary>
        static object GetSharedHomeApiControl(Req r)
        {
            var home = S.FindHome(r.Str("SharedHid", "HomeId"));
            if (home == null) return Reply.Code("NoRecord");
            var member = S.Members.FirstOrDefault(m => m.HomeId == home.Id && m.Guid == (r.Admin?.MemberGuid ?? r.Caller.Guid));
            string mainId = r.Str("MainAccountId");
            if (member == null || (mainId != string.Empty && mainId != home.OwnerGuid)) return Reply.Code("NoPermission");
            var token = S.AdminTokens.FirstOrDefault(a => a.HomeId == home.Id && a.MemberGuid == member.Guid);
            if (token == null)
            {
                token = new AdminToken { Token = State.NewId() + State.NewId(), HomeId = home.Id, MemberGuid = member.Guid };
                S.AdminTokens.Add(token);
                S.Save();
            }
            return Reply.Ok(new JObject { ["RequestBaseUrl"] = Program.BaseUrl, ["RequestToken"] = token.Token });
        }

        static object BindGateway(Req r)
        {
            var home = r.Home();
            var deny = Deny(r, home, 2);
            if (deny != null) return deny;
            var ids = r.StrList("BindGateways").Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            if (ids.Count == 0) return Reply.Code("ParameterOrEmpty");
            // Bound to another residence of the same account: refused; of another account's: taken over.
            if (S.Gateways.Any(g => ids.Contains(g.GatewayUniqueId) && g.HomeId != home.Id && S.FindHome(g.HomeId)?.OwnerGuid == home.OwnerGuid)) return Reply.Code("BindGatewaysExists");
            return Accounts.Change(() =>
            {
                S.Gateways.RemoveAll(g => ids.Contains(g.GatewayUniqueId) && g.HomeId != home.Id);
                foreach (var id in ids.Where(id => !S.Gateways.Any(g => g.GatewayUniqueId == id)))
                {
                    var key = Emq.KeyOf(id);
                    S.Gateways.Add(new Gateway { GatewayUniqueId = id, HomeId = home.Id, MacMark = key.MacMark, AesKey = key.AesKey, CreatedOnUtc = State.Now() });
                }
                foreach (var id in ids) Emq.GatewayBound(home, id);
            });
        }

        static object ReleaseGateway(Req r)
        {
            var home = r.Home();
            var deny = Deny(r, home, 2);
            if (deny != null) return deny;
            var ids = r.StrList("BindGateways");
            if (ids.Count == 0) return Reply.Code("ParameterOrEmpty");
            var found = S.Gateways.Where(g => ids.Contains(g.GatewayUniqueId)).ToList();
            if (found.Count == 0) return Reply.Code("NoExist");
            if (found.Any(g => g.HomeId != home.Id)) return Reply.Code("NoBind");
            return Accounts.Change(() => S.Gateways.RemoveAll(g => found.Contains(g)));
        }

        static object GetGateways(Req r)
        {
            var home = r.Home();
            var deny = Deny(r, home, 1);
            if (deny != null) return deny;
            return Reply.Ok(Program.Pager(S.Gateways.Where(g => g.HomeId == home.Id)
                .Select(g => new { g.GatewayUniqueId, g.AesKey, g.MacMark, MqttOnlineStatus = Emq.Online(g.GatewayUniqueId) }), r));
        }

        /// <summary>The members of a residence (MemberInfoRes); DistributedMark here names the residence</summary>
        static object GetMembers(Req r)
        {
            var home = S.FindHome(r.Str("DistributedMark", "HouseDistributedMark", "HomeId"));
            var deny = Deny(r, home, 1);
            if (deny != null) return deny;
            var list = new JArray();
            foreach (var m in S.Members.Where(m => m.HomeId == home.Id))
            {
                var a = S.FindGuid(m.Guid);
                if (a == null) continue;
                list.Add(new JObject
                {
                    ["AccountType"] = m.AccountType,
                    ["Account"] = a.Phone != string.Empty ? a.Phone : a.Email,
                    ["UserName"] = a.UserName,
                    ["SubAccountDistributedMark"] = a.Guid,
                    ["IsAllowRemoteCtrl"] = m.IsAllowRemoteCtrl,
                    ["DistributedMark"] = m.Id
                });
            }
            return Reply.Ok(list);
        }

        static object BindSubAccount(Req r)
        {
            var home = r.Home();
            var deny = Deny(r, home, 2, "BeRestrict");
            if (deny != null) return deny;
            string account = r.Str("Account").Trim();
            if (account == string.Empty) return Reply.Code("ParameterOrEmpty");
            var a = S.FindAccount(account);
            if (a == null) return Reply.Code("AccountNoExists");
            if (a.Guid == r.Caller.Guid && r.Admin == null) return Reply.Code("SameAccount");
            if (a.Guid == home.OwnerGuid) return Reply.Code("NoAddMainAccount");
            if (S.Members.Any(m => m.HomeId == home.Id && m.Guid == a.Guid)) return Reply.Code("Exist");
            return Accounts.Change(() => S.Members.Add(new Member { Id = State.NewId(), HomeId = home.Id, Guid = a.Guid, CreatedOnUtc = State.Now() }));
        }

        /// <summary>Makes a member an administrator of the residence, or back (the app flips AccountType likewise)</summary>
        static object UpSubAccount(Req r)
        {
            var m = S.Members.FirstOrDefault(x => x.Id == r.Str("DistributedMark"));
            if (m == null) return Reply.Code("NoExist");
            var deny = Deny(r, S.FindHome(m.HomeId), 3, "Fail");
            if (deny != null) return deny;
            return Accounts.Change(() => { m.AccountType = m.AccountType == 1 ? 0 : 1; Emq.Push(m.Guid, "Push/Update"); });
        }

        static object DeletedSubAccount(Req r)
        {
            var home = r.Home();
            var deny = Deny(r, home, 2);
            if (deny != null) return deny;
            var m = S.Members.FirstOrDefault(x => x.HomeId == home.Id && (x.Guid == r.Str("SubAccount") || x.Id == r.Str("SubAccount")));
            if (m == null) return Reply.Code("NoExist");
            return Accounts.Change(() => { RemoveMember(m); Emq.Push(home.Id + "_" + m.Guid, "PrimaryUserDelYou"); });
        }

        static void RemoveMember(Member m)
        {
            S.Members.Remove(m);
            S.AdminTokens.RemoveAll(x => x.HomeId == m.HomeId && x.MemberGuid == m.Guid);
            S.Shares.RemoveAll(x => x.HomeId == m.HomeId && x.SubGuid == m.Guid);
        }

        static object ChangeRemoteCtrl(Req r)
        {
            var home = r.Home();
            if (home == null) return Reply.Code("HomeIdNoRecord");
            if (r.Level(home) < 2) return Reply.Code("BeRestrict");
            var m = S.Members.FirstOrDefault(x => x.HomeId == home.Id && x.Id == r.Str("DistributedMark"));
            if (m == null) return Reply.Code("DistributedMarkNoRecord");
            bool? allow = r.Bool("IsAllowRemoteCtrl");
            if (allow == null) return Reply.Code("ParameterOrEmpty");
            return Accounts.Change(() => { m.IsAllowRemoteCtrl = allow.Value; Emq.Push(m.Guid, "Push/Update"); });
        }

        /// <summary>A member leaves a residence shared with it</summary>
        static object SubAccountDelShareHome(Req r)
        {
            var m = S.Members.FirstOrDefault(x => x.HomeId == r.Str("HouseId", "HomeId") && x.Guid == r.Caller.Guid);
            if (m == null) return Reply.Code("NoRecord");
            return Accounts.Change(() => RemoveMember(m));
        }

        static JObject ShareObj(Share s, bool withData)
        {
            return new JObject
            {
                ["DistributedMark"] = s.Id,
                ["HouseDistributedMark"] = s.HomeId,
                ["SubAccountDistributedMark"] = s.SubGuid,
                ["ShareName"] = s.ShareName,
                ["TimeSpan"] = s.TimeSpan,
                ["ShareDataBytes"] = withData ? s.Data : null
            };
        }

        /// <summary>The share's content: a JSON field, or the file part of a multipart upload</summary>
        static string ShareData(Req r)
        {
            string data = r.Str("ShareDataBytes");
            if (data == string.Empty && r.Files.Count > 0) data = Convert.ToBase64String(r.Files[0]);
            return data;
        }

        static string Stamp()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        static object AddShare(Req r)
        {
            var home = r.Home();
            var deny = Deny(r, home, 2, "BeRestrict");
            if (deny != null) return deny;
            string sub = r.Str("SubAccountDistributedMark");
            string name = r.Str("ShareName");
            if (sub == string.Empty || name == string.Empty) return Reply.Code("ParameterOrEmpty");
            if (!S.Members.Any(m => m.HomeId == home.Id && m.Guid == sub)) return Reply.Code("NoRecord");
            if (S.Shares.Any(x => x.HomeId == home.Id && x.SubGuid == sub && x.ShareName == name)) return Reply.Code("Exist");
            var share = new Share { Id = State.NewId(), HomeId = home.Id, SubGuid = sub, ShareName = name, Data = ShareData(r), TimeSpan = Stamp() };
            return Accounts.Change(() => S.Shares.Add(share), share.Id);
        }

        static object EditShare(Req r)
        {
            var share = S.Shares.FirstOrDefault(x => x.Id == r.Str("DistributedMark"));
            if (share == null) return Reply.Code("NoRecord");
            var deny = Deny(r, S.FindHome(share.HomeId), 2, "BeRestrict");
            if (deny != null) return deny;
            return Accounts.Change(() =>
            {
                if (r.Str("ShareName") != string.Empty) share.ShareName = r.Str("ShareName");
                share.Data = ShareData(r);
                share.TimeSpan = Stamp();
            });
        }

        static object DeleteShare(Req r)
        {
            var share = S.Shares.FirstOrDefault(x => x.Id == r.Str("DistributedMark"));
            if (share == null) return Reply.Code("NoRecord");
            var deny = Deny(r, S.FindHome(share.HomeId), 2, "Fail");
            if (deny != null) return deny;
            return Accounts.Change(() => { S.Shares.Remove(share); Emq.Push(share.SubGuid, "Push/DeletedShareData"); });
        }

        /// <summary>A share may be read by the residence's managers and by the member it is shared with</summary>
        static bool CanRead(Req r, Home home, string subGuid)
        {
            int level = r.Level(home);
            return level >= 2 || (level == 1 && subGuid == (r.Admin?.MemberGuid ?? r.Caller.Guid));
        }

        static object GetOneShare(Req r)
        {
            var share = S.Shares.FirstOrDefault(x => x.Id == r.Str("DistributedMark"));
            if (share == null) return Reply.Code("NoRecord");
            if (!CanRead(r, S.FindHome(share.HomeId), share.SubGuid)) return Reply.Code("NoPermission");
            return Reply.Ok(ShareObj(share, true));
        }

        static object GetSharesBySubAccount(Req r)
        {
            var home = r.Home();
            string sub = r.Str("SubAccountDistributedMark");
            if (home == null || sub == string.Empty) return Reply.Code("ParameterOrEmpty");
            if (!CanRead(r, home, sub)) return Reply.Code("NoPermission");
            return Reply.Ok(new JArray(S.Shares.Where(x => x.HomeId == home.Id && x.SubGuid == sub).Select(x => ShareObj(x, false))));
        }

        static object GetSharesByHome(Req r)
        {
            var home = r.Home();
            if (home == null) return Reply.Code("NoExist");
            var deny = Deny(r, home, 2);
            if (deny != null) return deny;
            return Reply.Ok(new JArray(S.Shares.Where(x => x.HomeId == home.Id).Select(x => ShareObj(x, false))));
        }

        /// <summary>The cloud's MQTT broker (Emq) and the caller's client id there, that of its latest sign-in</summary>
        static object MqttInfo(Req r, Home shared)
        {
            if (shared != null)
            {
                var m = S.Members.FirstOrDefault(x => x.HomeId == shared.Id && x.Guid == r.Caller.Guid);
                if (m == null) return Reply.Code("NoPermission");
                if (!m.IsAllowRemoteCtrl) return Reply.Code("NotAllowRemoteCtrl");
            }
            if (r.Caller.EmqClientId == null) Accounts.Change(() => r.Caller.EmqClientId = State.NewId());
            return Reply.Ok(new JObject
            {
                ["ConnEmqDomainPort"] = Program.EmqAddress,
                ["ConnEmqClientId"] = r.Caller.EmqClientId,
                ["ConnEmqUserName"] = r.Caller.Guid,
                ["ConnEmqPwd"] = Program.Md5(r.Caller.Guid)
            });
        }
    }
}
