using System.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>The key panel: a key is bound to a light on the panel's settings, the key then switches the light.</summary>
    public class PanelTests
    {
        const string Light = "On/off light";
        const string Panel = "2-key panel";

        [Fact]
        public void BindAKeyToALightPressItAndRemoveTheBinding()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009401", "abc12345");
                s.AddGateway();
                s.PutInRoom(Light, "Kitchen");
                // The panel's settings: key 1's binding targets (the panel tells its key modes), a switch target in on/off mode.
                OpenTargets(s);
                s.WaitFor(Stack.Text(R.NoControlTargets));
                s.Tap("<BindPic/BindAdd.png>");
                s.Tap(Stack.Text(R.AddSwitch));
                s.WaitFor(Light);
                s.Tap(Light);
                s.Tap(Stack.Text(R.ChooseKeyMode));
                s.WaitFor(Stack.Text(R.OnOffOnOff));
                s.Tap(Stack.Text(R.OnOffOnOff));
                s.Tap(Stack.Text(R.ConfimBind));
                // The target is listed under the key's mode.
                s.WaitFor("1" + Stack.Text(R.uDeviceCircuit));
                Assert.True(s.Shows(Stack.Text(R.OnOffOnOff)) && s.Shows("Kitchen"));

                // The key pressed on the panel switches the light through the binding; its card shows the report.
                for (int i = 0; i < 4; i++)
                    s.Send("back");
                s.OpenCard("Kitchen", Light);
                s.WaitFor(Status(R.Close));
                s.Gateway("press 00124B00AA000009 1");
                s.WaitFor(Status(R.uOpen1));
                s.Until(() => s.LightOn() == 1);

                // Removed, the binding no longer switches the light.
                s.Send("back");
                s.Tap(Stack.Text(R.Me));
                OpenTargets(s);
                s.WaitFor(Stack.Text(R.uDelete));
                // The target's own delete, the last (the mode row's clears all the key's targets).
                s.Send("tap " + s.Screen.Last(l => l.EndsWith(" " + Stack.Text(R.uDelete))).Trim().Split('.')[0]);
                s.WaitFor(Stack.Text(R.NoControlTargets));
                s.Gateway("press 00124B00AA000009 1");
                s.Send("wait 1");
                Assert.Equal(1, s.LightOn());
            }
        }

        [Fact]
        public void KeyColourSavedOnThePanel()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009402", "abc12345");
                s.AddGateway();
                s.Tap(Stack.Text(R.Me));
                OpenSettings(s);
                // Key 1's backlight: the colour when pressed (the second colour row), typed as hex.
                s.Tap(Stack.Text(R.uBackLight));
                s.WaitFor(Stack.Text(R.uSave));
                s.Send("tap " + s.Screen.Last(l => l.EndsWith(" " + Stack.Text(R.uColor))).Trim().Split('.')[0]);
                s.Send("type " + s.Screen.First(l => l.Contains("[input] 'FFFFFF'")).Trim().Split('.')[0] + " FF0000");
                s.Tap(Stack.Text(R.Confrim));
                s.Tap(Stack.Text(R.uSave));
                // The panel keeps key 1's open colour (attribute 0x4041 of its settings cluster 0xFC01).
                s.Kept("00124B00AA000009", 1, "64513/16449", 0xFF0000);
            }
        }

        /// <summary>From the Me page: the binding targets of the panel's first key.</summary>
        static void OpenTargets(Stack s)
        {
            OpenSettings(s);
            s.Tap(Stack.Text(R.uBindTargets));
        }

        /// <summary>From the Me page: the settings of the panel's first key.</summary>
        static void OpenSettings(Stack s)
        {
            s.Tap(Stack.Text(R.uDevice));
            s.WaitFor(Panel);
            s.Tap(Panel);
            s.Tap(Stack.Text(R.uPanelSettion));
        }

        /// <summary>The card's status line: the text id Current and the status.</summary>
        static string Status(int id) => Stack.Text(R.Current) + "  " + Stack.Text(id);
    }
}
