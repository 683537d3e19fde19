using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>The hidden options, unlocked through the key dialog of Second authentication: the gateway's file list.</summary>
    public class HiddenOptionTests
    {
        [Fact]
        public void KeyDialogUnlocksTheHiddenMenuWhoseGatewayFileListDeletesAFile()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800021005", "abc12345");
                s.AddGateway();
                // Putting a device in a room writes the room file to the gateway.
                s.PutInRoom("On/off light", "Kitchen");
                Assert.Contains("/etc/renvetoDat/DeviceRoomInfo.json", Files(s));
                OpenFileList(s);
                s.Tap(Stack.Text(R.uDelete));
                s.Tap(Stack.Text(R.OkMsg));
                s.WaitFor("删除文件成功");
                Assert.DoesNotContain("/etc/renvetoDat/DeviceRoomInfo.json", Files(s));
            }
        }

        [Fact]
        public void GatewayFileListDeletesTheChosenFilesAtOnce()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800021006", "abc12345");
                s.AddGateway();
                s.PutInRoom("On/off light", "Kitchen");
                OpenFileList(s);
                s.Tap("一键删除");
                s.Tap("DeviceRoomInfo.json");
                s.Tap("删除");
                s.Tap(Stack.Text(R.OkMsg));
                s.Until(() => !Files(s).Contains("/etc/renvetoDat/DeviceRoomInfo.json"));
                Assert.Contains("/etc/renvetoDat/space.json", Files(s));
            }
        }

        /// <summary>From the device's room page: unlocks the hidden menu through the key dialog and opens the main gateway's file list.</summary>
        static void OpenFileList(Stack s)
        {
            s.Send("back");
            s.SecondAuthentication();
            s.Send("press " + s.Find(Stack.Text(R.uSecondAuthentication)));
            // The key the dialog takes for the menu: 2887, the time as HHmm, and 7 plus the minute's last digit.
            var now = DateTime.Now;
            s.Send("type " + s.Screen.First(l => l.Contains("[input]")).Trim().Split('.')[0] + " 2887" + now.ToString("HHmm") + (7 + now.Minute % 10));
            s.Tap(Stack.Text(R.OkMsg));
            s.Send("back");
            s.Send("back");
            s.Tap("隐匿菜单");
            s.Tap("广播到的网关");
            s.Tap("ZigBee Gateway " + s.GatewayIp.Split('.').Last() + "(" + Stack.Text(R.uMainGateway) + ")");
            s.Tap("网关文件列表");
            s.WaitFor("DeviceRoomInfo.json");
        }

        static string[] Files(Stack s) => ((JObject)s.State("gateway.json")["Files"]).Properties().Select(p => p.Name).ToArray();
    }
}
