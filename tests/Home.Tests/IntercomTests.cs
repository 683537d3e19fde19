using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>The video intercom of the residence's building: its outdoor units, and a password for a visitor.</summary>
    public class IntercomTests
    {
        [Fact]
        public void OutdoorUnitsListAndAVisitorPasswordIsMade()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009401", "abc12345");
                // What the intercom service holds from its installation: the residence is room 1502 of building 2, unit 3,
                // whose outdoor unit is "Gate A".
                string home = (string)s.State("cloud.json")["Homes"][0]["Id"];
                s.Post("StandIn/AddVideoBinding", "{\"HomeID\":\"" + home + "\",\"FLCommunityID\":\"7\",\"FLBuildingID\":\"0203\",\"FLRoomID\":\"1502\"}");
                s.Post("StandIn/AddVideoMonitor", "{\"cmtID\":\"7\",\"unitno\":\"0203\",\"aliasName\":\"Gate A\",\"uuid\":\"GATE-A\"}");
                s.AddGateway();
                s.Tap("<Item/videoIntercom.png>");
                Assert.True(s.Shows("Gate A") && s.Shows("2" + Stack.Text(R.dong) + "3" + Stack.Text(R.unit)), string.Join("\n", s.Screen));
                // The row after the units makes a visitor password (its title and then the row's button): the intercom
                // service keeps it for the room, the app shows it.
                s.Send("tap " + (s.Find("二维码/临时密码") + 1));
                JArray passwords = null;
                for (int i = 0; i < 20 && (passwords = (JArray)s.State("cloud.json")["VideoPasswords"]).Count == 0; i++)
                    s.Send("wait 0.5");
                Assert.True(passwords.Count == 1, string.Join("\n", s.Screen));
                var password = (JObject)passwords[0];
                Assert.Equal("1502", (string)password["roomno"]);
                s.WaitFor("'" + (string)password["code"] + "'");
            }
        }
    }
}
