// Stand-in for the app's cloud server: StandIn/ paths (not called by the app) that put in what the
// video-intercom service holds from its own installation: a residence's binding to a community's building
// and room (what VideoIntercom/CheckBindRecord answers) and the building's outdoor units (api.php/Device/getmonitorUUID).
using Newtonsoft.Json.Linq;

namespace CloudServerStandIn
{
    public static class Intercom
    {
        static State S => Program.S;

        public static void Register()
        {
            // HomeID, FLCommunityID, FLBuildingID (4 digits: building, unit), FLBuildingName, FLRoomID, FLSecretKey, UserKey; one per residence
            Program.Map("StandIn/AddVideoBinding", r =>
            {
                if (r.Str("HomeID") == string.Empty) return Reply.Code("ParameterOrEmpty");
                var v = new JObject();
                foreach (var f in new[] { "HomeID", "FLCommunityID", "FLBuildingID", "FLBuildingName", "FLRoomID", "FLSecretKey", "UserKey" }) v[f] = r.Str(f);
                return Accounts.Change(() =>
                {
                    S.VideoBindings.RemoveAll(x => (string)x["HomeID"] == r.Str("HomeID"));
                    S.VideoBindings.Add(v);
                });
            }, false);
            // cmtID, unitno: the community and building; aliasName, uuid: the outdoor unit
            Program.Map("StandIn/AddVideoMonitor", r =>
            {
                if (r.Str("cmtID") == string.Empty || r.Str("unitno") == string.Empty || r.Str("uuid") == string.Empty) return Reply.Code("ParameterOrEmpty");
                var m = new JObject { ["cmtID"] = r.Str("cmtID"), ["unitno"] = r.Str("unitno"), ["aliasName"] = r.Str("aliasName"), ["uuid"] = r.Str("uuid") };
                return Accounts.Change(() =>
                {
                    S.VideoMonitors.RemoveAll(x => (string)x["uuid"] == r.Str("uuid"));
                    S.VideoMonitors.Add(m);
                });
            }, false);
        }
    }
}
