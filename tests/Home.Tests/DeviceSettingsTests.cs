using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>
    /// The settings pages of the maker's own devices (panels, PIR sensor, AC gateway, curtain, firmware, the mini
    /// gateway's night light): what the user sets there is kept by the gateway stand-in and read back.
    /// </summary>
    public class DeviceSettingsTests
    {
        const string Pir = "00124B00AA000013", Panel = "00124B00AA000014", AcGateway = "00124B00AA000005", Curtain = "00124B00AA000004";

        [Fact]
        public void MultiFunctionPanelTakesATemperatureSourceItsProximitySensorAndACorrection()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800001711", "abc12345");
                s.AddGateway();
                OpenSettings(s, "Multi-function panel");
                s.WaitFor(Stack.Text(R.TemperatureSource));
                s.Tap("<Item/Switch2.png>");
                // Setting is null until the gateway has kept Proximity, so the ?. and == true keep
                // the poll false instead of throwing.
                s.Until(() => Setting(s, Panel, "Proximity")?.StartsWith("01") == true);
                // The 2-key panel's temperature sensor becomes the panel's temperature source.
                s.Tap(Stack.Text(R.TemperatureSource));
                s.WaitFor(Stack.Text(R.TemperatureSensor));
                s.Tap(Stack.Text(R.TemperatureSensor));
                s.Tap(Stack.Text(R.Save));
                // 1026 is the Zigbee temperature measurement cluster (0x0402): the panel must be
                // bound to endpoint 5 of device 00124B00AA000009 for that cluster.
                s.Until(() => ((JArray)s.State("gateway.json")["Binds"]).Any(b => (string)b["DeviceAddr"] == Panel && (int)b["BindCluster"] == 1026
                    && (string)b["BindMacAddr"] == "00124B00AA000009" && (int)b["BindEpoint"] == 5));
                // Its temperature reads 1.5 degrees high: corrected by -1.5 (direction 2, 150).
                s.WaitFor(Stack.Text(R.DataCorrection));
                s.Tap(Stack.Text(R.DataCorrection));
                // Types into the input whose current value is '0'.
                s.Type("'0'", "-1.5");
                s.Tap(Stack.Text(R.Finish));
                // 150 is 0x96, so the expected string carries direction 02 followed by 96.
                s.Until(() => Setting(s, Panel, "Correction0000") == "029600");

                // Opened again, the page reads both back from the gateway.
                s.Send("back");
                // Two backs return to the device list, so the next tap opens a fresh page that
                // must read its values from the gateway.
                s.Send("back");
                s.Tap("Multi-function panel");
                s.WaitFor("[tap, selected] <Item/Switch2.png>");
                // The chosen source must appear within the four screen lines after the Temperature
                // source caption; on failure the whole screen is dumped.
                Assert.True(s.Screen.SkipWhile(l => !l.EndsWith(" " + Stack.Text(R.TemperatureSource))).Take(4).Any(l => l.EndsWith(" " + Stack.Text(R.TemperatureSensor))),
                    string.Join("\n", s.Screen));
            }
        }

        [Fact]
        public void PirSensorKeepsItsWorkModeLightLevelAndBoundLight()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800001712", "abc12345");
                s.AddGateway();
                s.PutInRoom("On/off light", "Hall");
                s.Tap(Stack.Text(R.uDevice));
                s.WaitFor("PIR sensor");
                s.Tap("PIR sensor");
                s.Tap(Stack.Text(R.uWorkMode));
                s.WaitFor(Stack.Text(R.uFullAutoMode));
                s.Tap(Stack.Text(R.uControlMode));
                s.Tap(Stack.Text(R.uHafeAutoMode));
                s.Tap(Stack.Text(R.uFinish));
                s.Tap(Stack.Text(R.uSave));
                // mode: the byte at character 14 of the settings
                s.Until(() => Setting(s, Pir, "PirSettings")?.Substring(14, 2) == "00");
                s.WaitFor(Stack.Text(R.uWorkMode));
                s.Tap(Stack.Text(R.uWorkMode));
                s.WaitFor(Stack.Text(R.uHafeAutoMode));
                s.Send("back");

                // The sensor measures 35 lux; its light level goes down to 98 and it switches the light.
                s.Tap(Stack.Text(R.uBindTargets));
                s.WaitFor(Stack.Text(R.StringDevicePirSenserLuxMark) + "：35lux");
                s.Tap("<Item/MinusSign2.png>");
                s.Tap("<Item/MinusSign2.png>");
                s.Tap(Stack.Text(R.StringPirResultSetTargetTip));
                s.WaitFor("On/off light");
                s.Tap("On/off light");
                s.Tap(Stack.Text(R.uConfirm1));
                s.Tap(Stack.Text(R.StringPublicSave));
                // 0x62 is 98, the light level after the two minus taps, kept at characters 2 and
                // 3; the bind to the light's address must also exist before the page is reopened.
                s.Until(() => Setting(s, Pir, "PirSettings")?.Substring(2, 2) == "62"
                    && ((JArray)s.State("gateway.json")["Binds"]).Any(b => (string)b["DeviceAddr"] == Pir && (string)b["BindMacAddr"] == "00124B00AA000001"));
                s.WaitFor(Stack.Text(R.uBindTargets));
                s.Tap(Stack.Text(R.uBindTargets));
                s.WaitFor("98lux");
                Assert.True(s.Shows("On/off light"), string.Join("\n", s.Screen));
            }
        }

        [Fact]
        public void AcGatewayShowsItsModelAndIndoorUnitsWhoseModesAndSwingAreKept()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800001713", "abc12345");
                s.AddGateway();
                OpenSettings(s, "Air conditioner gateway");
                // The model version comes from the AC gateway's module (0x0258).
                s.WaitFor("IRACC_V1");
                s.Tap(Stack.Text(R.uIndoorUnitSettion));
                s.WaitFor(Stack.Text(R.uIndoorUnit) + "3");
                s.Tap(Stack.Text(R.uIndoorUnit) + "2");
                s.WaitFor(Stack.Text(R.uAirConditionerSwing));
                s.Tap("<Item/Switch2.png>");
                // Turning swing on for indoor unit 2 must leave 0 under that endpoint's 514/4097
                // key.
                s.Kept(AcGateway, 2, "514/4097", 0);
                // Dry mode (bit value 2 of the five) is left out of the unit's modes.
                s.Tap(Stack.Text(R.uAirConditionerMode));
                s.WaitFor(Stack.Text(R.uMode_Dry));
                s.Tap(Stack.Text(R.uMode_Dry));
                s.Tap(Stack.Text(R.uSave));
                // All five mode bits are 31; clearing dry's bit value 2 leaves 29.
                s.Kept(AcGateway, 2, "513/4099", 29);
                s.WaitFor(Stack.Text(R.uAirConditionerMode));
                s.Tap(Stack.Text(R.uAirConditionerMode));
                s.WaitFor(Stack.Text(R.uMode_Dry));
                // Five modes minus dry leave four ticked rows.
                Assert.Equal(4, s.Screen.Count(l => l.EndsWith(" <Item/ItemSelected.png>")));
                // Unit 1 still holds 1 under 514/4097, so the swing change touched only unit 2.
                s.Kept(AcGateway, 1, "514/4097", 1);
            }
        }

        [Fact]
        public void CurtainDirectionAndOpenLimitAreKept()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800001714", "abc12345");
                s.AddGateway();
                OpenSettings(s, "Curtain");
                s.Tap(Stack.Text(R.uDirectionAndLimit));
                s.WaitFor(Stack.Text(R.uForwardDirection));
                s.Tap(Stack.Text(R.uDirection));
                s.Tap(Stack.Text(R.uReverseDirection));
                s.Tap(Stack.Text(R.uFinish));
                // 258 is the Zigbee window covering cluster (0x0102); reverse direction is kept as
                // 1.
                s.Kept(Curtain, 1, "258/23", 1);
                // The curtain (3000 mm) moves to 20% and that is saved as its open limit; the close limit stays.
                s.Send("slide SeekBarControl 20");
                s.Kept(Curtain, 1, "258/8", 20);
                s.Send("wait 0.5");
                s.Tap(Stack.Text(R.uSave));
                s.Tap(Stack.Text(R.OkMsg));
                // The open limit is 20% of the 3000 mm travel: 3000 × 0.2 = 600.
                s.Kept(Curtain, 1, "258/16", 600);
                // The close limit keeps the full 3000.
                s.Kept(Curtain, 1, "258/17", 3000);
                s.Send("back");
                s.Tap(Stack.Text(R.uDirectionAndLimit));
                s.WaitFor(Stack.Text(R.uReverseDirection));
                Assert.True(s.Shows("20%"), string.Join("\n", s.Screen));
            }
        }

        [Fact]
        public void FirmwareRowOfARenvetoDeviceShowsItsVersion()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800001715", "abc12345");
                s.AddGateway();
                OpenSettings(s, "PIR sensor");
                s.Tap(Stack.Text(R.uFirmwareUpdate));
                s.WaitFor(Stack.Text(R.uVersionAbbreviation) + "0.00.01");
            }
        }

        [Fact]
        public void MiniGatewaysNightLightIsRenamedOnTheGatewaysPage()
        {
            using (var s = new Stack(true, "--mini"))
            {
                s.Register("13800001716", "abc12345");
                // AddGateway returns the gateway's name, which labels its row as the main gateway.
                string gateway = s.AddGateway();
                s.Tap(Stack.Text(R.Me));
                s.Tap(Stack.Text(R.uDevice));
                s.Tap(Stack.Text(R.uGatewayManagement));
                s.WaitFor(gateway + "(" + Stack.Text(R.uMainGateway) + ")");
                s.Tap(gateway + "(" + Stack.Text(R.uMainGateway) + ")");
                s.Tap(Stack.Text(R.uFunctionSettingUp));
                s.Type("'" + Stack.Text(R.uMiniNightLight) + "'", "Bedside");
                s.Tap(Stack.Text(R.uSave));
                // The night light is endpoint 0 of node 00124B00AA000016, and its name must change
                // there.
                s.Until(() => (string)Node(s, "00124B00AA000016")["Endpoints"][0]["Name"] == "Bedside");
                s.Tap(Stack.Text(R.uFunctionSettingUp));
                s.WaitFor("'Bedside'");
            }
        }

        /// <summary>From the home page: the device's settings page (Me, devices).</summary>
        internal static void OpenSettings(Stack s, string device)
        {
            s.Tap(Stack.Text(R.Me));
            s.Tap(Stack.Text(R.uDevice));
            // Waits for the row before tapping, because the list may not be filled yet.
            s.WaitFor(device);
            s.Tap(device);
        }

        /// <summary>
        /// Throws if no device has that Mac, because First has no default.
        /// </summary>
        internal static JObject Node(Stack s, string mac) => (JObject)((JArray)s.State("gateway.json")["Devices"]).First(d => (string)d["Mac"] == mac);

        /// <summary>A setting the device keeps (gateway stand-in's state), or null.</summary>
        static string Setting(Stack s, string mac, string name) => (string)Node(s, mac)["Kept"]?[name];
    }
}
