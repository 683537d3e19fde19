using System.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>Automations made on the Category page and carried out by the gateway stand-in.</summary>
    public class AutomationTests
    {
        [Fact]
        public void ADoorSensorsAutomationSwitchesTheLightOn()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800018001", "abc12345");
                s.AddGateway();
                s.PutInRoom("On/off light", "Hall");
                s.MoveToRoom("Door/window sensor", "Hall");
                // If the door opens, the light goes on.
                s.NewAutomation();
                Row(s, R.device);
                s.Tap("Door/window sensor");
                Row(s, R.logicopen);
                s.Tap(Stack.Text(R.complete));
                Row(s, R.execute);
                Row(s, R.device);
                s.Tap("On/off light");
                Row(s, R.open);
                s.Tap(Stack.Text(R.complete));
                Row(s, R.Save);
                s.WaitFor("automation1");

                s.Gateway("alarm 00124B00AA00000D 1 1");
                for (int i = 0; i < 30 && s.LightOn() == 0; i++)
                    s.Send("wait 0.1");
                Assert.Equal(1, s.LightOn());
            }
        }

        [Fact]
        public void RepeatPageOffersTheYearlyRepeat()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800018002", "abc12345");
                s.AddGateway();
                s.PutInRoom("Door/window sensor", "Hall");
                s.NewAutomation();
                Row(s, R.device);
                s.Tap("Door/window sensor");
                Row(s, R.logicopen);
                s.Tap(Stack.Text(R.complete));
                Row(s, R.setupcycle);
                s.WaitFor(Stack.Text(R.monthly));
                Assert.True(s.Shows(Stack.Text(R.everyyear)), string.Join("\n", s.Screen));
            }
        }

        [Fact]
        public void EditingACustomTimeKeepsItsTime()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800018003", "abc12345");
                s.AddGateway();
                s.NewAutomation();
                Row(s, R.timecondition);
                Row(s, R.immediateexecution);
                s.Tap(Stack.Text(R.complete));
                Row(s, R.sunrise);
                Row(s, R.logiccustom);
                // A time half a day from now, where the wheel does not start.
                string time = (System.DateTime.Now.Hour + 12) % 24 + ":05";
                s.Pick(time.Replace(':', ' '));
                LastSave(s);
                s.On("LogicCommunalPage");
                Assert.True(s.Shows(time), string.Join("\n", s.Screen));

                // The condition is edited and saved as it is.
                s.Tap(Stack.Text(R.edit));
                s.On("TimePoint");
                LastSave(s);
                s.On("LogicCommunalPage");
                Assert.True(s.Shows(time), string.Join("\n", s.Screen));
            }
        }

        /// <summary>Taps the row (a button after its caption) of the logic pages.</summary>
        static void Row(Stack s, int caption) => s.Send("tap " + (s.Find(Stack.Text(caption)) + 1));

        /// <summary>Taps the time page's Save: each type shown adds its own, over the one before.</summary>
        static void LastSave(Stack s) => s.Send("tap " + (int.Parse(s.Screen.Last(l => l.EndsWith(" " + Stack.Text(R.Save))).Trim().Split('.')[0]) + 1));
    }
}
