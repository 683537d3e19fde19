using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>The automation list on the Category page: an automation disabled, enabled and deleted in the gateway.</summary>
    public class AutomationListTests
    {
        [Fact]
        public void AutomationIsDisabledEnabledAndDeleted()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009501", "abc12345");
                s.AddGateway();
                // The simplest automation: at once, it disarms the security.
                s.NewAutomation(30);
                Button(s, R.timecondition);
                Button(s, R.immediateexecution);
                s.Tap(Stack.Text(R.complete));
                Button(s, R.Save);
                Button(s, R.addfunction);
                Button(s, R.securitymode);
                Button(s, R.withdrawal);
                Button(s, R.Save);
                s.Send("type " + (s.Find(Stack.Text(R.automationname)) + 1) + " Morning");
                Button(s, R.Save);
                s.WaitFor("Morning");
                Assert.Equal(1, Enabled(s));

                Button(s, "Morning");
                s.Until(() => Enabled(s) == 0);
                Button(s, "Morning");
                s.Until(() => Enabled(s) == 1);
                s.Tap(Stack.Text(R.del));
                s.Tap(Stack.Text(R.confrim));
                s.WaitFor(Stack.Text(R.automationaddtext).Replace("{\\r\\n}", "\\n"));
                s.Until(() => !((JArray)s.State("gateway.json")["Logics"]).Any());
            }
        }

        /// <summary>Taps the button that follows the text on the screen (the logic pages' rows).</summary>
        static void Button(Stack s, int text) => Button(s, Stack.Text(text));

        static void Button(Stack s, string text) => s.Send("tap " + (s.Find(text) + 1));

        /// <summary>The automation's enable flag in the gateway's kept state.</summary>
        static int Enabled(Stack s) => (int)((JArray)s.State("gateway.json")["Logics"]).Single()["IsEnable"];
    }
}
