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
                // The stand-in's unit runs cooling at 24 degrees in a 26 degree room.
                OpenCard(s, "13800009102", "Air conditioner gateway");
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
