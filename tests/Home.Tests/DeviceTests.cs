using System.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>Devices behind the gateway from their control screens: the gateway changes state and reports, the app shows it.</summary>
    public class DeviceTests
    {
        [Fact]
        public void CurtainOpensClosesAndGoesToAPosition()
        {
            using (var s = new Stack(gateway: true))
            {
                // The stand-in's curtain is closed.
                OpenCard(s, "13800009101", "Curtain");
                s.Send("slide CurtainSeekBar 40");
                s.WaitFor(Status("40%"));
                s.Tap("<RollerShade/Open.png>");
                s.WaitFor(Status("100%"));
                s.Tap("<RollerShade/Close.png>");
                s.WaitFor(Status(R.Close));
            }
        }

        [Fact]
        public void AirConditionerSwitchesChangesModeAndTemperature()
        {
            using (var s = new Stack(gateway: true))
            {
                // The stand-in's first indoor unit runs cooling at 24 degrees in a 26 degree room.
                OpenCard(s, "13800009102", "Air conditioner gateway", Stack.Text(R.uIndoorUnit) + "1");
                s.Tap("<AC/OpenOrClose.png>");
                s.WaitFor(Status(R.Close));
                s.Tap("<AC/OpenOrClose.png>");
                s.WaitFor(Status("26℃"));
                s.Tap("<AC/Mode_Cool.png>");
                s.Tap(Stack.Text(R.Mode_Heat));
                s.WaitFor(Stack.Text(R.Mode_Heat));
                s.Tap("<AC/Add.png>");
                s.Send("wait 1");
                // The Category row shows the reported mode and heating setpoint (22 + 1).
                s.Send("back");
                s.WaitFor(Stack.Text(R.Mode_Heat) + "," + Stack.Text(R.Fan_Low) + ",23 ℃");
            }
        }

        [Fact]
        public void SensorReadingSetOnTheGatewayShowsOnItsCardAndInItsHistory()
        {
            using (var s = new Stack(gateway: true))
            {
                OpenCard(s, "13800009103", "Temperature and humidity sensor", Stack.Text(R.TemperatureSensor));
                s.WaitFor("23.5");
                s.Gateway("set 00124B00AA00000A 2 1026 0 2710");
                s.WaitFor("27.1");
                // The gateway reported the reading to the cloud; the history's chart shows it.
                s.Tap(Stack.Text(R.CheckAirQualitySensorHistory));
                s.WaitFor(Stack.Text(R.uTemperature) + ":27.1℃");
            }
        }

        [Fact]
        public void TemperatureJustBelowZeroShowsOnItsCardAndInItsHistory()
        {
            using (var s = new Stack(gateway: true))
            {
                OpenCard(s, "13800009107", "Temperature and humidity sensor", Stack.Text(R.TemperatureSensor));
                s.WaitFor("23.5");
                // -0.05 degrees (65531 as the unsigned reading) shows as 0.
                s.Gateway("set 00124B00AA00000A 2 1026 0 65531");
                s.Until(() => !s.Shows("23.5"));
                s.Tap(Stack.Text(R.CheckAirQualitySensorHistory));
                s.WaitFor(Stack.Text(R.uTemperature) + ":0℃");
            }
        }

        [Fact]
        public void DimmerAndColourTemperatureLightInTheirRoomsSwitchAndDim()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009104", "abc12345");
                s.AddGateway();
                s.PutInRoom("Dimmer", "Lounge");
                // A room made while a device is in another: the device file, then the room layout, go to the gateway.
                s.PutInRoom("Colour temperature light", "Study");
                Assert.Contains("\"Study\"", File(s, "space.json"));
                Assert.Contains("\"00124B00AA000003\" \"0x01\"", File(s, "DeviceRoomInfo.json"));

                // The stand-in's dimmer is off at level 128, the colour-temperature light on at 200.
                s.OpenCard("Lounge", "Dimmer");
                s.Tap("<Item/Switch.png>");
                s.WaitFor(Status(Stack.Text(R.uBrightness) + "  50%"));
                s.Send("slide WaveSeekBar 30");
                s.WaitFor(Status(Stack.Text(R.uBrightness) + "  30%"));
                s.Kept("00124B00AA000002", 8, "8/0", 77);
                s.Send("back");
                s.OpenCard("Study", "Colour temperature light");
                s.Send("slide WaveSeekBar 40");
                s.WaitFor(Status(Stack.Text(R.uBrightness) + "  40%"));
                // The card opened again shows the colour temperature read from the light (250 mireds); set to 5000K it is
                // 200 mireds at the light, and the card opened again shows that.
                s.Send("back");
                s.OpenCard("Study", "Colour temperature light");
                s.WaitFor("4000K");
                s.Send("slide SeekBarControl 50");
                s.Kept("00124B00AA000003", 1, "768/7", 200);
                s.Send("back");
                s.OpenCard("Study", "Colour temperature light");
                s.WaitFor("5000K");
                s.Tap("<Item/Switch.png>");
                s.WaitFor(Status(R.Close));
                s.Kept("00124B00AA000003", 1, "6/0", 0);
            }
        }

        [Fact]
        public void AirQualityCardFollowsAPm25Report()
        {
            using (var s = new Stack(gateway: true))
            {
                OpenCard(s, "13800009105", "Air quality sensor");
                s.WaitFor("18");
                s.Gateway("set 00124B00AA00000C 1 1066 0 57");
                s.WaitFor("57");
            }
        }

        [Fact]
        public void AirQualityLightWindowKeepsItsTimeWhenAPickIsCancelled()
        {
            using (var s = new Stack(gateway: true))
            {
                OpenCard(s, "13800009107", "Air quality sensor");
                // The light's settings open while it is on.
                s.Tap("<AirQualitySensor/light.png>");
                s.WaitFor("[tap] " + Stack.Text(R.SetAirQualitySensorLight));
                s.Tap(Stack.Text(R.SetAirQualitySensorLight));
                s.Tap("<BindPic/BindAdd.png>");
                // 8:00 to 10:00; then 9:30 turned on the start's wheels and cancelled.
                s.Tap(Stack.Text(R.LEDSetTime));
                s.Pick(Stack.Text(R.Morning) + " 8 0");
                s.Tap(Stack.Text(R.Complete));
                s.Tap(Stack.Text(R.LEDSetTime));
                s.Pick(Stack.Text(R.Morning) + " 10 0");
                s.Tap(Stack.Text(R.Complete));
                s.Tap("8:00");
                s.Pick(Stack.Text(R.Morning) + " 9 30");
                s.Tap(Stack.Text(R.Cancel));
                s.WaitFor("8:00");
                s.Tap(Stack.Text(R.Save));
                // slot 0, on, 8:00 to 10:00
                s.Until(() => ((string)DeviceSettingsTests.Node(s, "00124B00AA00000C")["Kept"]?["LedTime00"])?.StartsWith("000108000A00") == true);
            }
        }

        [Fact]
        public void AirerCardShowsItsFunctionsAndItsTimerIsKept()
        {
            const string Airer = "00124B00AA000007";
            using (var s = new Stack(gateway: true))
            {
                // The light from the card; the wind (endpoint 3) switched on at the airer.
                OpenCard(s, "13800009106", "Airer");
                s.WaitFor(Status(R.Close));
                s.Tap("<Airer/LightOffline.png>");
                s.WaitFor(Status(R.uOpen1));
                s.Kept(Airer, 2, "6/0", 1);
                s.Gateway("set " + Airer + " 3 6 0 1");
                for (int i = 0; i < 20 && !Selected(s, "<Airer/WindOffline.png>"); i++)
                    s.Send("wait 0.2");
                Assert.True(Selected(s, "<Airer/WindOffline.png>") && Selected(s, "<Airer/LightOffline.png>") && !Selected(s, "<Airer/DryOffline.png>"));

                // The disinfect timer (endpoint 5) from the device's function settings: the picker's first choice, a minute, shown in its row at once.
                s.Send("back");
                s.Tap(Stack.Text(R.Me));
                s.Tap(Stack.Text(R.uDevice));
                s.WaitFor("Airer");
                s.Tap("Airer");
                s.Tap(Stack.Text(R.uFunctionSettingUp));
                s.Tap(Stack.Text(R.AirerDisinfectTime) + "：");
                s.Tap(Stack.Text(R.Complete));
                Assert.True(s.Shows("1" + Stack.Text(R.AirerMin)));
                s.Kept(Airer, 5, "6/16385", 1);
                s.Send("back");
                s.Tap(Stack.Text(R.uFunctionSettingUp));
                Assert.True(s.Shows("1" + Stack.Text(R.AirerMin)));

                // The card shows the disinfect time left; with disinfect on, the card opened again counts it down.
                while (!s.Shows(Stack.Text(R.Category)))
                    s.Send("back");
                s.OpenCard("Lounge", "Airer");
                s.WaitFor("00:01:00");
                s.Tap("<Airer/DisinfectOffline.png>");
                s.Until(() => Selected(s, "<Airer/DisinfectOffline.png>"));
                s.Send("back");
                s.OpenCard("Lounge", "Airer");
                s.Until(() => s.Screen.Any(l => l.Contains(" 00:00:")));
            }
        }

        static bool Selected(Stack s, string view) => s.Screen.Any(l => l.EndsWith("selected] " + view));

        /// <summary>A file the app stored on the gateway (its kept state).</summary>
        static string File(Stack s, string name) =>
            System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String((string)s.State("gateway.json")["Files"]["/etc/renvetoDat/" + name]));

        /// <summary>The card's status line: the text id Current and the status.</summary>
        static string Status(int id) => Status(Stack.Text(id));

        static string Status(string status) => Stack.Text(R.Current) + "  " + status;

        /// <summary>
        /// Registers, adds the gateway stand-in, puts the device into a room and opens its control card from
        /// its row on the Category page (the row shows the device's name, or the given row name).
        /// </summary>
        static void OpenCard(Stack s, string phone, string device, string row = null)
        {
            s.Register(phone, "abc12345");
            s.AddGateway();
            s.PutInRoom(device, "Lounge");
            s.OpenCard("Lounge", row ?? device);
        }
    }
}
