using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>The gateway on the home network: the app finds it, binds it to the residence, lists its devices and switches one.</summary>
    public class GatewayTests
    {
        const string Light = "On/off light";

        [Fact]
        public void AddTheGatewayAndSeeItsDevices()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009201", "abc12345");
                s.AddGateway();
                // The gateway took the residence's id, and the cloud bound it to the same residence.
                string home = (string)s.State("gateway.json")["HomeId"];
                Assert.NotEqual("", home);
                Assert.Equal(home, (string)((JArray)s.State("cloud.json")["Gateways"]).Single()["HomeId"]);

                s.Tap(Stack.Text(R.Me));
                s.Tap(Stack.Text(R.uDevice));
                s.WaitFor(Light);
                Assert.True(s.Shows(Stack.Text(R.uNowGateway)) && s.Shows("Curtain") && s.Shows("Air conditioner gateway") && s.Shows("Door lock"));
            }
        }

        [Fact]
        public void SwitchALightAndSeeItsStateComeBack()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009202", "abc12345");
                s.AddGateway();
                // New devices are in no room: the user makes one and puts the light in it on the light's settings page.
                s.PutInRoom(Light, "Kitchen");
                // The room's row on the Category page opens the light's control card.
                s.OpenCard("Kitchen", Light);
                s.WaitFor(Status(R.Close));

                s.Tap("<Item/Switch.png>");
                s.WaitFor(Status(R.uOpen1));
                for (int i = 0; i < 20 && s.LightOn() != 1; i++)
                    s.Send("wait 0.2");
                Assert.Equal(1, s.LightOn());
                // Switched off at the wall: the gateway's report shows on the card.
                s.Gateway("set 00124B00AA000001 1 6 0 0");
                s.WaitFor(Status(R.Close));
            }
        }

        [Fact]
        public void TakeOverTheGatewayOfAnotherAccountsResidence()
        {
            using (var first = new Stack(gateway: true))
            {
                first.Register("13800009203", "abc12345");
                string name = first.AddGateway();
                using (var second = new Stack(first))
                {
                    first.RegisterInCloud("13800009204", "abc12345");
                    second.SignIn("13800009204", "abc12345");
                    second.Home();
                    // The search lists the gateway as bound elsewhere: the user takes it over.
                    second.Tap(Stack.Text(R.AddSmartGW));
                    second.Tap(Stack.Text(R.uWiredGateway));
                    if (second.Shows(Stack.Text(R.uNeglect)))
                        second.Tap(Stack.Text(R.uNeglect));
                    second.Tap(Stack.Text(R.uNextway));
                    second.WaitFor(Stack.Text(R.uNeedToRebind), 30);
                    second.Tap(name);
                    second.Tap(Stack.Text(R.OkMsg));
                    // Back on the list, the gateway no longer needs rebinding: the cloud has it in the new residence.
                    second.WaitFor(Stack.Text(R.uFixedPosition), 60);
                    Assert.False(second.Shows(Stack.Text(R.uNeedToRebind)));
                    var cloud = first.State("cloud.json");
                    string home = (string)((JArray)cloud["Homes"]).Single(h => (string)h["OwnerGuid"] == (string)cloud["Accounts"][1]["Guid"])["Id"];
                    Assert.Equal(home, (string)((JArray)cloud["Gateways"]).Single()["HomeId"]);
                    Assert.Equal(home, (string)first.State("gateway.json")["HomeId"]);
                }
            }
        }

        /// <summary>The card's status line: the text id Current and the status.</summary>
        static string Status(int id) => Stack.Text(R.Current) + "  " + Stack.Text(id);
    }
}
