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
                Until(s, () => s.Shows(Status("40%")));
                s.Tap("<RollerShade/Open.png>");
                Until(s, () => s.Shows(Status("100%")));
                s.Tap("<RollerShade/Close.png>");
                Until(s, () => s.Shows(Status(R.Close)));
            }
        }

        [Fact]
        public void AirConditionerSwitchesChangesModeAndTemperature()
        {
            using (var s = new Stack(gateway: true))
            {
                // The stand-in's unit runs cooling at 24 degrees in a 26 degree room.
                OpenCard(s, "13800009102", "Air conditioner gateway");
                s.Tap("<AC/OpenOrClose.png>");
                Until(s, () => s.Shows(Status(R.Close)));
                s.Tap("<AC/OpenOrClose.png>");
                Until(s, () => s.Shows(Status("26℃")));
                s.Tap("<AC/Mode_Cool.png>");
                s.Tap(Stack.Text(R.Mode_Heat));
                s.WaitFor(Stack.Text(R.Mode_Heat));
                s.Tap("<AC/Add.png>");
                s.Send("wait 1");
                // The Category row shows the reported mode and heating setpoint (22 + 1).
                s.Send("back");
                Until(s, () => s.Shows(Stack.Text(R.Mode_Heat) + "," + Stack.Text(R.Fan_Low) + ",23 ℃"));
            }
        }

        [Fact]
        public void SensorReadingSetOnTheGatewayShowsOnItsCard()
        {
            using (var s = new Stack(gateway: true))
            {
                OpenCard(s, "13800009103", "Temperature and humidity sensor", Stack.Text(R.TemperatureSensor));
                Assert.True(s.Shows("23.5"));
                s.Gateway("set 00124B00AA00000A 2 1026 0 2710");
                s.WaitFor("27.1");
            }
        }

        /// <summary>The card's status line: the text id Current and the status.</summary>
        static string Status(int id) => Status(Stack.Text(id));

        static string Status(string status) => Stack.Text(R.Current) + "  " + status;

        /// <summary>
        /// Registers, adds the gateway stand-in, puts the device into a new room (its settings page) and
        /// opens its control card from its row on the Category page (the row shows the name, or the row's name).
        /// </summary>
        static void OpenCard(Stack s, string phone, string device, string row = null)
        {
            try { s.Register(phone, "abc12345"); } catch { System.Diagnostics.Process.Start("cp", "-r " + s.Data + " /tmp/team/jdev/fail-" + phone).WaitForExit(); throw; } // TEMP
            s.Tap(Stack.Text(R.AddSmartGW));
            s.Tap(Stack.Text(R.uWiredGateway));
            if (s.Shows(Stack.Text(R.uNeglect)))
                s.Tap(Stack.Text(R.uNeglect));
            s.Tap(Stack.Text(R.uNextway));
            string gateway = "ZigBee Gateway " + s.GatewayIp.Split('.').Last();
            s.WaitFor(gateway + Stack.Text(R.uNewTip1), 30);
            s.Tap(gateway + Stack.Text(R.uNewTip1));
            s.WaitFor(Stack.Text(R.uFinish), 30);
            s.Tap(Stack.Text(R.uFinish));
            s.WaitFor(Stack.Text(R.uGobackToHomePage));
            s.Tap(Stack.Text(R.uGobackToHomePage));

            s.Tap(Stack.Text(R.Me));
            s.Tap(Stack.Text(R.uResidence));
            s.WaitFor(Stack.Text(R.uNowResidence));
            s.Tap(Stack.Text(R.uMyHome));
            s.Tap("<Item/Add.png>");
            s.Tap(Stack.Text(R.MyRoom_NewRoom));
            s.Type(Stack.Text(R.uPleaseInputRoomName), "Lounge");
            s.Tap(Stack.Text(R.uSave));
            s.Send("back");
            s.Send("back");

            s.Tap(Stack.Text(R.uDevice));
            s.WaitFor(device);
            s.Tap(device);
            s.Tap(Stack.Text(R.uDeviceNotAssignedRoom));
            s.Tap("Lounge");
            s.Tap(Stack.Text(R.uFinish));
            s.Tap(Stack.Text(R.uSave));
            s.Send("back");

            s.Tap(Stack.Text(R.Category));
            s.Tap("Lounge");
            s.Tap(Stack.Text(R.uFunction));
            s.WaitFor(row ?? device);
            s.Tap(row ?? device);
        }

        /// <summary>Waits (the app runs meanwhile) until the screen is as asked; at most 15 seconds.</summary>
        static void Until(Stack s, System.Func<bool> done)
        {
            for (int i = 0; i < 30 && !done(); i++)
                s.Send("wait 0.5");
            Assert.True(done(), string.Join("\n", s.Screen));
        }
    }
}
