using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>Me, devices: a new device paired through the gateway, the list's settings sent to the gateway, a smart speaker's rooms and devices.</summary>
    public class DeviceManageTests
    {
        [Fact]
        public void NewDeviceJoinsAndIsNamedAndTheListSendsNameFunctionAndIdentify()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009401", "abc12345");
                s.AddGateway();
                s.Tap(Stack.Text(R.Me));
                s.Tap(Stack.Text(R.uDevice));
                // The 3-way relay's guide, then the search: the gateway lets the waiting relay join, the app shows it as new.
                s.Tap("<Item/Add.png>");
                s.Tap(Stack.Text(R.uDeviceDirectionName11));
                s.Tap(Stack.Text(R.uNextway));
                s.WaitFor(Stack.Text(R.uDeviceEditor), 30);
                Type(s, "3-way relay (new)", "Porch relay");
                s.Tap(Stack.Text(R.uFinish));
                s.Send("back");
                s.WaitFor("Porch relay");
                Assert.Equal("Porch relay", (string)Device(s, "00124B00AA000011")["MacName"]);

                // A device's name and function type go to the gateway; identify makes it blink.
                s.Tap("On/off light");
                Type(s, "On/off light", "Hall lamp");
                s.Tap(Stack.Text(R.uFunctionType));
                s.Tap(Stack.Text(R.uSocket1));
                s.Tap(Stack.Text(R.uFinish));
                s.Tap(Stack.Text(R.uSave));
                s.WaitFor("Hall lamp");
                var light = Device(s, "00124B00AA000001")["Endpoints"][0];
                Assert.Equal(new[] { "Hall lamp", "200" }, new[] { (string)light["Name"], (string)light["FunctionType"] });
                s.Send("tap " + Number(s.Screen.SkipWhile(l => !l.EndsWith(" Hall lamp")).First(l => l.EndsWith(" " + Stack.Text(R.uFixedPosition)))));
                s.GatewayTold("identify 00124B00AA000001/1: the device blinks");
            }
        }

        [Fact]
        public void SmartSpeakerGetsARoomAndItsDeviceByNickname()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009402", "abc12345");
                s.AddGateway();
                s.PutInRoom("On/off light", "Lounge");
                // The speaker is bound in its maker's app, which tells the cloud.
                var cloud = s.State("cloud.json");
                s.Post("StandIn/AddSpeaker", new JObject
                {
                    ["UserID"] = cloud["Accounts"][0]["Guid"], ["HomeID"] = cloud["Homes"][0]["Id"], ["PlatfromName"] = "Baidu", ["Remark"] = "Kitchen"
                }.ToString());
                s.Tap(Stack.Text(R.uDevice));
                s.Tap("智能音箱");
                s.WaitFor("小度(Kitchen)");
                s.Tap("小度(Kitchen)");
                s.Tap("<Item/Add.png>");
                s.Tap("房间列表");
                s.Tap("Lounge");
                s.Tap(Stack.Text(R.uFunction));
                s.Tap("<SmartSound/Nickname.png>");
                s.Type("请输入昵称", "lamp");
                s.Tap(Stack.Text(R.OkMsg));
                s.Send("back");
                s.Tap("确认");
                s.WaitFor("Lounge");
                var room = s.State("cloud.json")["Speakers"][0]["LayerList"][0]["RoomList"].Single();
                var device = room["DeviceList"].Single();
                Assert.Equal(new[] { "Lounge", "00124B00AA000001", "lamp" }, new[] { (string)room["RoomName"], (string)device["DeviceAddress"], (string)device["NicksName"] });
            }
        }

        /// <summary>Types into the input that shows the value.</summary>
        static void Type(Stack s, string value, string text) => s.Send("type " + Number(s.Screen.First(l => l.EndsWith("[input] '" + value + "'"))) + " " + text);

        static int Number(string line) => int.Parse(line.Trim().Split('.')[0]);

        /// <summary>The device as the gateway keeps it.</summary>
        static JToken Device(Stack s, string mac) => s.State("gateway.json")["Devices"].First(d => (string)d["Mac"] == mac);
    }
}
