using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>Scenes made on the Category page and run by the gateway stand-in.</summary>
    public class SceneTests
    {
        [Fact]
        public void ASceneSwitchesItsSecondDeviceOnlyAfterItsDelayStep()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800018002", "abc12345");
                s.AddGateway();
                s.PutInRoom("On/off light", "Hall");
                s.MoveToRoom("Dimmer", "Hall");
                // The light, a delay (its default, a second), the dimmer.
                s.NewScene("Evening", "Hall");
                s.AddSwitchingOn("On/off light");
                // The middle step: Add, then Delay, saved with its default.
                s.Tap("<Item/Add.png>");
                s.Tap(Stack.Text(R.Delay));
                s.Tap(Stack.Text(R.uSave));
                s.SaveSceneSwitchingOn("Dimmer");
                s.WaitFor("Evening");

                // Run from its room: the light goes on at once, the dimmer a second later.
                s.Tap("Evening");
                // Up to 20 polls of 0.1 s, about 2 s of app time, stopping once the light reads 1.
                for (int i = 0; i < 20 && s.LightOn() == 0; i++)
                    s.Send("wait 0.1");
                Assert.Equal(1, s.LightOn());
                // Checked straight after the light came on, before the one-second delay step has
                // passed.
                Assert.Equal(0, DimmerOn(s));
                // Up to 30 polls of 0.1 s, about 3 s, for the dimmer to read 1.
                for (int i = 0; i < 30 && DimmerOn(s) == 0; i++)
                    s.Send("wait 0.1");
                Assert.Equal(1, DimmerOn(s));
            }
        }

        [Fact]
        public void ASceneKeepsThePictureFromTheAlbum()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800018003", "abc12345");
                s.AddGateway();
                s.PutInRoom("On/off light", "Hall");
                s.NewScene("Evening", "Hall");
                // The photo host command gives the test picture to the album before the picture
                // choices open.
                s.Send("photo " + Stack.Photo);
                s.Tap("<FrameLayout>");
                s.Tap(Stack.Text(R.MyAblums));
                s.SaveSceneSwitchingOn("On/off light");
                // HomeFile returns null until some Scene_ file holds the name; this is read again
                // on each call.
                string Kept() => s.HomeFile("Scene_*.json", "Evening");
                s.Until(() => Kept() != null);
                var scene = JObject.Parse(File.ReadAllText(Kept()));
                Assert.Equal(2, (int)scene["IconPathType"]);
                // IconPath is relative to the scene file's folder, and the stored picture must
                // match the photo byte for byte.
                Assert.Equal(File.ReadAllBytes(Stack.Photo), File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(Kept()), (string)scene["IconPath"])));
            }
        }

        [Fact]
        public void AnAirConditionersStepInAutoModeOpensAgainWithItsTemperature()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800018011", "abc12345");
                s.AddGateway();
                s.PutInRoom("Air conditioner gateway", "Hall");
                s.NewScene("Warm", "Hall");
                s.Tap("<Item/Add.png>");
                s.Tap(Stack.Text(R.uFunction));
                s.Tap(Stack.Text(R.uIndoorUnit) + "1");
                // Switched on in auto mode (the picker's first mode) at 26 degrees.
                s.Tap(Stack.Text(R.uSimpleOpen));
                // Find waits for the picker's first row; its view number and a single item, 26,
                // are sent as a pick.
                s.Send("pick " + s.Find("[picker] 16 ℃ | " + Stack.Text(R.Mode_Auto) + " | " + Stack.Text(R.Fan_Low)) + " 26");
                s.Tap(Stack.Text(R.uFinish));
                s.Tap(Stack.Text(R.uFinish));
                // Reopening the step must show 26 with auto mode and low fan kept.
                s.Tap(Stack.Text(R.uEditor));
                s.WaitFor("[picker] 26 ℃ | " + Stack.Text(R.Mode_Auto) + " | " + Stack.Text(R.Fan_Low));
            }
        }

        /// <summary>
        /// Reads the same attribute as LightOn, for the device with this MAC.
        /// </summary>
        static int DimmerOn(Stack s) => (int)((JArray)s.State("gateway.json")["Devices"]).First(d => (string)d["Mac"] == "00124B00AA000002")["Endpoints"][0]["Attributes"]["6/0"];
    }
}
