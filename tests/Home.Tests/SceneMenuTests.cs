/*
 * The test builds a Kitchen scene with a delay step picked on the wheels, followed by the light
 * switched on, and checks the scene the gateway keeps. It then renames the scene through Edit and
 * deletes it, reading gateway.json each time to confirm the change reached the gateway.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>A scene added with a delay step picked on the wheels, then edited and deleted through its tile's swipe menu.</summary>
    public class SceneMenuTests
    {
        [Fact]
        public void SceneWithAPickedDelayIsAddedEditedAndDeletedThroughItsTilesMenu()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800021003", "abc12345");
                s.AddGateway();
                s.PutInRoom("On/off light", "Kitchen");
                s.Tap(Stack.Text(R.Category));
                s.Tap("<Item/Add_Category.png>");
                s.Type(Stack.Text(R.PleaseInputSceneName), "Evening");
                s.Tap(Stack.Text(R.uDeviceNotAssignedRoom));
                s.Tap("Kitchen");
                s.Tap(Stack.Text(R.uFinish));
                // A delay of 1 minute 30 seconds, then the light on.
                s.Tap("<Item/Add.png>");
                s.Tap(Stack.Text(R.Delay));
                // The wheels read as minutes and seconds, so 01 30 gives 1 × 60 + 30 = 90, the
                // DelayTime asserted below.
                s.Pick("01 30");
                s.Tap(Stack.Text(R.uSave));
                s.SaveSceneSwitchingOn("On/off light");
                s.WaitFor("Kitchen");
                s.Tap("Kitchen");
                s.WaitFor("Evening");
                var members = (JArray)Scenes(s).Single()["DeviceList"];
                // The delay step is the member of Type 2 and the light is the one of Type 0, so
                // each Single call also checks that there is one of each.
                Assert.Equal(90, (int)members.Single(m => (int)m["Type"] == 2)["DelayTime"]);
                Assert.Equal("00124B00AA000001", (string)members.Single(m => (int)m["Type"] == 0)["DeviceAddr"]);

                // The tile keeps its menu after the edit redraws it.
                s.Tap(Stack.Text(R.Edit));
                s.Type(Stack.Text(R.PleaseInputSceneName), "Night");
                s.Tap(Stack.Text(R.uFinish));
                s.WaitFor("Night");
                Assert.Equal("Night", (string)Scenes(s).Single()["ScenesName"]);
                s.Tap(Stack.Text(R.Delete));
                s.Tap(Stack.Text(R.OkMsg));
                // Deletion is polled for up to 20 half-second waits, about 10 seconds.
                for (int i = 0; i < 20 && Scenes(s).Count > 0; i++)
                    s.Send("wait 0.5");
                Assert.Empty(Scenes(s));
                Assert.False(s.Shows("Night"));
            }
        }

        static JArray Scenes(Stack s) => (JArray)s.State("gateway.json")["Scenes"];
    }
}
