using System;
using System.Globalization;
using System.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>The phone's location, reported to the cloud while a geofence automation needs it.</summary>
    public class LocationTests
    {
        [Fact]
        public void FixesReachTheCloudOnceAGeofenceAutomationExists()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800021007", "abc12345");
                s.AddGateway();
                s.Send("locate 31.2304 121.4737");
                Assert.Contains("! the app's location service is not running", s.Screen);

                // An automation: at home (the map's point), then the light on (a device the automation lists by its room).
                s.PutInRoom("On/off light", "Kitchen");
                s.NewAutomation();
                TapAfter(s, Stack.Text(R.location));
                TapAfter(s, Stack.Text(R.athome));
                s.Tap(Stack.Text(R.complete));
                s.Tap(Stack.Text(R.uSave));
                TapAfter(s, Stack.Text(R.addfunction));
                TapAfter(s, Stack.Text(R.device));
                s.Tap("On/off light");
                TapAfter(s, Stack.Text(R.open));
                s.Tap(Stack.Text(R.complete));
                TapAfter(s, Stack.Text(R.Save));
                s.WaitFor("automation1");

                s.Send("locate 31.2304 121.4737");
                var account = s.State("cloud.json")["Accounts"][0];
                for (int i = 0; i < 20 && account["Latitude"]?.Type != Newtonsoft.Json.Linq.JTokenType.String; i++)
                {
                    s.Send("wait 0.5");
                    account = s.State("cloud.json")["Accounts"][0];
                }
                // The app reports it on China's map datum, a few hundred metres off.
                Assert.InRange(double.Parse((string)account["Latitude"], CultureInfo.InvariantCulture), 31.2204, 31.2404);
                Assert.InRange(double.Parse((string)account["Longitude"], CultureInfo.InvariantCulture), 121.4637, 121.4837);
            }
        }

        /// <summary>Taps the first view taking a tap after the one showing the text (the logic pages put the button after its caption).</summary>
        static void TapAfter(Stack s, string text)
        {
            var line = s.Screen.SkipWhile(l => !l.EndsWith(" " + text)).Skip(1).First(l => l.Contains("[tap"));
            s.Send("tap " + line.Trim().Split('.')[0]);
        }
    }
}
