using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>
    /// A Wi-Fi gateway and a mini gateway added through their hotspot: the phone joins the gateway's hotspot,
    /// hands it the home Wi-Fi, joins that again, and the search finds the gateway, which is bound to the residence.
    /// </summary>
    public class HotspotTests
    {
        [Fact]
        public void AddAWifiGatewayThroughItsHotspot()
        {
            AddThroughHotspot("13800009221", Stack.Text(R.uWirelessGateway), "renvetoZigbeeGW_01");
        }

        [Fact]
        public void AddAMiniGatewayThroughItsHotspot()
        {
            AddThroughHotspot("13800009222", Stack.Text(R.uMiniGateway), "renvetoZigbeeGW-01");
        }

        static void AddThroughHotspot(string account, string row, string hotspot)
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register(account, "abc12345");
                s.Tap(Stack.Text(R.AddSmartGW));
                s.OpenAddPages(row);
                // Next shows once the user has been sent to the phone's Wi-Fi settings, where he joins the hotspot.
                s.Tap(Stack.Text(R.uGotoSettion));
                s.Send("wifi " + hotspot);
                s.Tap(Stack.Text(R.uNextway));
                s.Type(Stack.Text(R.uPleaseInputHomeWifiAccount), "Home");
                s.Type(Stack.Text(R.uPleaseInputWifiPassword), "wifi1234");
                s.Tap(Stack.Text(R.uNextway));
                s.Until(() =>
                {
                    var gateway = s.State("gateway.json");
                    return (string)gateway["WifiSsid"] == "Home" && (string)gateway["WifiPassword"] == "wifi1234";
                });
                // Back on the home Wi-Fi, the search finds the gateway.
                s.Tap(Stack.Text(R.uGotoSettion));
                s.Send("wifi Home");
                s.Tap(Stack.Text(R.uNextway));
                string name = "ZigBee Gateway " + s.GatewayIp.Split('.').Last();
                s.WaitFor(name + Stack.Text(R.uNewTip1), 30);
                s.BindFound(name);
                string home = (string)s.State("gateway.json")["HomeId"];
                Assert.NotEqual("", home);
                Assert.Equal(home, (string)((JArray)s.State("cloud.json")["Gateways"]).Single()["HomeId"]);
            }
        }
    }
}
