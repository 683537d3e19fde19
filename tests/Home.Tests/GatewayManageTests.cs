using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>A bound gateway from the gateway list: its information, a new name, its removal from the residence, locating it, refreshing it and switching to another.</summary>
    public class GatewayManageTests
    {
        [Fact]
        public void RenameAndRemoveTheGateway()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009301", "abc12345");
                string name = s.AddGateway();
                s.Tap(Stack.Text(R.Me));
                s.Tap(Stack.Text(R.uDevice));
                s.Tap(Stack.Text(R.uGatewayManagement));
                s.WaitFor(Row(name));
                s.Tap(Row(name));
                // The gateway's information: its name and id.
                s.Tap(Stack.Text(R.uGeneralInformation));
                s.WaitFor((string)s.State("cloud.json")["Gateways"][0]["GatewayUniqueId"]);
                Assert.True(s.Shows(name), string.Join("\n", s.Screen));
                s.Send("back");
                // A new name reaches the gateway and shows in the list.
                s.Send("type " + s.Screen.First(l => l.EndsWith("[input] '" + name + "'")).Trim().Split('.')[0] + " Hall");
                s.Tap(Stack.Text(R.uSave));
                s.WaitFor(Row("Hall"));
                s.Until(() => (string)s.State("gateway.json")["GwName"] == "Hall");
                // Removed from the residence: the cloud releases it, its home id is cleared, the list is empty.
                s.Tap(Stack.Text(R.uDelete));
                s.Tap(Stack.Text(R.OkMsg));
                s.WaitFor(Stack.Text(R.uHadNotBindGatewayMsg));
                Assert.Empty((JArray)s.State("cloud.json")["Gateways"]);
                s.Until(() => (string)s.State("gateway.json")["HomeId"] == "");
                // A new search finds it as new.
                s.Tap("<Item/Add.png>");
                s.SearchWired("Hall");
            }
        }
        [Fact]
        public void LocateBlinksTheGatewayAndRefreshReadsADeviceJoinedAtTheGateway()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009302", "abc12345");
                string name = s.AddGateway();
                s.Tap(Stack.Text(R.Me));
                s.Tap(Stack.Text(R.uDevice));
                s.WaitFor("On/off light");
                // A device joins at the gateway by its own button: the app's list doesn't know it yet.
                s.Gateway("join");
                s.Send("wait 2");
                Assert.False(s.Shows("3-way relay (new)"));
                s.Tap(Stack.Text(R.uGatewayManagement));
                s.WaitFor(Row(name));
                s.Tap(Stack.Text(R.uFixedPosition));
                s.GatewayTold("locate: the gateway's light blinks");
                // Refreshing the active gateway reads its devices again and goes back to the device list.
                s.Tap(Stack.Text(R.uRefresh));
                s.Tap(Stack.Text(R.OkMsg));
                s.WaitFor("3-way relay (new)");
                Assert.True(s.Shows(Stack.Text(R.DeviceManagement)));
            }
        }
        [Fact]
        public void SwitchingToTheSecondGatewayListsItsDevices()
        {
            using (var s = new Stack(2))
            {
                s.Register("13800009303", "abc12345");
                string name = s.AddGateway();
                // A second gateway on the home network, bound from the gateway list: not the home's main gateway.
                s.SecondGateway();
                s.Tap(Stack.Text(R.Me));
                s.Tap(Stack.Text(R.uDevice));
                s.Tap(Stack.Text(R.uGatewayManagement));
                s.AddFromGatewayList("Hall gateway");
                s.WaitFor("Hall gateway(" + Stack.Text(R.uChidrenGateway) + ")");
                Assert.True(s.Shows(Row(name)), string.Join("\n", s.Screen));
                Assert.Equal(2, ((JArray)s.State("cloud.json")["Gateways"]).Count);
                // Switched to it, the device list is its own: its night light, once, and none of the main gateway's devices.
                s.Tap(Stack.Text(R.uSwitch1));
                s.Tap(Stack.Text(R.OkMsg));
                s.WaitFor("Night light");
                s.Send("wait 2");
                Assert.Single(s.Screen, l => l.EndsWith(" Night light"));
                Assert.False(s.Shows("On/off light"));
                Assert.Contains(s.Screen, l => l.TrimEnd().EndsWith(" Hall gateway"));
            }
        }

        /// <summary>The gateway list's row text: the name and the main-gateway mark.</summary>
        static string Row(string name) => name + "(" + Stack.Text(R.uMainGateway) + ")";
    }
}
