using System.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>Second authentication by a gesture drawn on the lock's nine points: set, change, and the check before a sensitive switch.</summary>
    public class GestureTests
    {
        [Fact]
        public void GestureIsSetChangedAndAskedBeforeTheRemoteUnlockSwitch()
        {
            using (var s = new Stack())
            {
                s.Register("13800021004", "abc12345");
                s.Tap(Stack.Text(R.Me));
                s.SecondAuthentication();
                s.Tap(Stack.Text(R.uGestureAuthentication));
                // Four points are too few; the second drawing must repeat the first.
                Draw(s, "1235");
                s.WaitFor(Stack.Text(R.必须不小于个点));
                Draw(s, "12369");
                s.WaitFor(Stack.Text(R.请再次输入));
                Draw(s, "12369");
                s.WaitFor(Stack.Text(R.uGotoEditor));
                Assert.Equal("12369", (string)s.State("cloud.json")["Accounts"][0]["GesturePwd"]);

                // A change first checks the gesture in force.
                s.Tap(Stack.Text(R.uGestureAuthentication));
                Draw(s, "12369");
                s.WaitFor(Stack.Text(R.设置洞洞六手势密码));
                Draw(s, "14789");
                Draw(s, "14789");
                s.WaitFor(Stack.Text(R.uGotoEditor));
                Assert.Equal("14789", (string)s.State("cloud.json")["Accounts"][0]["GesturePwd"]);

                // The remote unlock switch asks for it: the old gesture is refused, the new one turns the switch on.
                s.Tap("<Item/Switch2.png>");
                Draw(s, "12369");
                s.WaitFor(Stack.Text(R.uOldPsswordIsError));
                Draw(s, "14789");
                s.WaitFor(Stack.Text(R.uGotoEditor));
                Assert.Contains(s.Screen, l => l.EndsWith("[tap, selected] <Item/Switch2.png>"));
            }
        }

        /// <summary>Draws the gesture and waits the second the app shows it before taking it.</summary>
        static void Draw(Stack s, string points)
        {
            s.Send("draw " + points);
            s.Send("wait 1.2");
        }
    }
}
