using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>Backups of the residence's app data in the cloud, through the app's own screens.</summary>
    public class BackupTests
    {
        [Fact]
        public void BackUpChangeAndRestoreTheAppData()
        {
            using (var s = new Stack())
            {
                s.Register("13800004001", "abc12345");
                s.Tap(Stack.Text(R.Me));
                OpenResidence(s);
                s.Tap("<Item/Add.png>");
                s.Tap(Stack.Text(R.MyRoom_NewRoom));
                s.Type(Stack.Text(R.uPleaseInputRoomName), "Kitchen");
                s.Tap(Stack.Text(R.uSave));
                Assert.True(s.Shows("Kitchen"));

                // Back up, and rename the backup.
                OpenBackups(s);
                s.Tap("<Item/Add.png>");
                s.Type(Stack.Text(R.InputBackupPageNamePrompt), "Before");
                s.Tap(Stack.Text(R.OkMsg));
                s.WaitFor("Before");
                s.Tap("Before");
                s.Type(Stack.Text(R.InputBackupPageNamePrompt), "Saved");
                s.Tap(Stack.Text(R.OkMsg));
                s.WaitFor("Saved");

                // Delete the room; the restore brings it back.
                s.Send("back");
                OpenResidence(s);
                s.Tap(Stack.Text(R.uDelete));
                s.Tap(Stack.Text(R.OkMsg));
                Assert.False(s.Shows("Kitchen"));
                OpenBackups(s);
                s.Tap(Stack.Text(R.Recover));
                s.Tap(Stack.Text(R.OkMsg));
                s.WaitFor(Stack.Text(R.restoreSuccess), 30);
                s.Tap(Stack.Text(R.OkMsg));
                s.Tap(Stack.Text(R.Me));
                OpenResidence(s);
                Assert.True(s.Shows("Kitchen"));

                // The backup is deleted from the cloud's list.
                OpenBackups(s);
                s.Tap(Stack.Text(R.uDelete));
                s.Tap(Stack.Text(R.OkMsg));
                for (int i = 0; i < 30 && s.Shows("Saved"); i++)
                    s.Send("wait 0.5");
                Assert.False(s.Shows("Saved"));
            }
        }

        [Fact]
        public void BackUpAndRestoreTheGatewaysData()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800004002", "abc12345");
                s.AddGateway();
                s.Tap(Stack.Text(R.Me));
                // The gateway sends its data to the cloud; then its automatic backup is turned on.
                UploadGatewayData(s, "GwOne");
                s.Tap("<Item/Switch2.png>");
                Assert.True(AutoBackupOn(s));

                // The restore brings the gateway's data back as it was: automatic backup off.
                s.Tap(Stack.Text(R.uDwonloadDataFromDb));
                s.WaitFor("GwOne");
                s.Tap("GwOne");
                s.Tap(Stack.Text(R.uDownLoad));
                s.Tap(Stack.Text(R.OkMsg));
                s.WaitFor(Stack.Text(R.uDwonloadDataFromDb), 150);
                s.Send("back");
                OpenGatewayData(s);
                Assert.False(AutoBackupOn(s));
            }
        }

        [Fact]
        public void ANewGatewayReplacingTheOldOneGetsItsRooms()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800004003", "abc12345");
                string old = s.AddGateway();
                // The room goes to the gateway too (its files), and the gateway's data to the cloud.
                s.PutInRoom("On/off light", "Hall");
                UploadGatewayData(s, "Old");
                s.Send("back");
                s.Send("back");

                // A new gateway box (another id, no data) takes the old one's place on the network and is added.
                s.Gateway("quit");
                s.Send("wait 2");
                var box = Process.Start(new ProcessStartInfo("dotnet") { ArgumentList = { Path.Combine(AppContext.BaseDirectory, "Gateway.dll"),
                    "--ip", s.GatewayIp, "--id", "5A47000000B2", "--name", "New box", "--state", Path.Combine(s.Data, "gateway2.json") }, RedirectStandardInput = true, RedirectStandardOutput = true });
                try
                {
                    box.BeginOutputReadLine();
                    s.AddFromGatewayList("New box");

                    // It replaces the old one with the old one's backup.
                    s.WaitFor("New box" + "(" + Stack.Text(R.uMainGateway) + ")");
                    s.Tap("New box" + "(" + Stack.Text(R.uMainGateway) + ")");
                    s.Tap("<Item/More.png>");
                    s.Tap(Stack.Text(R.uReplace));
                    s.Tap(old);
                    s.Tap(Stack.Text(R.uConfirm1));
                    s.Tap(Stack.Text(R.OkMsg));
                    s.WaitFor("Old");
                    s.Tap("Old");
                    s.Tap(Stack.Text(R.uReplace));
                    s.WaitFor(Stack.Text(R.OkMsg), 5);
                    s.Tap(Stack.Text(R.OkMsg));
                    // The restored data is the new gateway's before it restarts (the app waits a minute for that):
                    // the devices' rooms as the app stored them on the old one.
                    s.WaitFor(Stack.Text(R.uGatewayRerooting), 30);
                    var rooms = Encoding.UTF8.GetString(Convert.FromBase64String((string)s.State("gateway2.json")["Files"]["/etc/renvetoDat/DeviceRoomInfo.json"]));
                    Assert.Contains("\"On/off light\"", rooms);
                }
                finally
                {
                    box.Kill(true);
                }
            }
        }

        /// <summary>From the Me page: the main gateway's data page, where the gateway sends its data to the cloud as a backup of that name.</summary>
        static void UploadGatewayData(Stack s, string name)
        {
            s.Tap(Stack.Text(R.uDevice));
            s.Tap(Stack.Text(R.uGatewayManagement));
            s.Tap(Stack.Text(R.uMainGateway));
            OpenGatewayData(s);
            s.Tap(Stack.Text(R.uUploadDataToDb));
            s.Type(Stack.Text(R.uPleaseInpuBackupName), name);
            s.Tap(Stack.Text(R.OkMsg));
            s.WaitFor(Stack.Text(R.uUploadDataSuccess), 30);
            s.WaitFor(Stack.Text(R.uDwonloadDataFromDb));
        }

        /// <summary>From the gateway's page: its data page, once it has read the automatic backup switch.</summary>
        static void OpenGatewayData(Stack s)
        {
            s.Tap(Stack.Text(R.uDataUploadAndDownLoad));
            s.Send("wait 1");
            s.WaitFor(Stack.Text(R.uDwonloadDataFromDb));
        }

        static bool AutoBackupOn(Stack s) => s.Screen.Any(l => l.EndsWith("selected] <Item/Switch2.png>"));

        /// <summary>From the Me page: the current residence's page with its rooms.</summary>
        static void OpenResidence(Stack s)
        {
            s.Tap(Stack.Text(R.uResidence));
            s.WaitFor(Stack.Text(R.uMyHome));
            s.Tap(Stack.Text(R.uMyHome));
        }

        /// <summary>From the residence's page, back to the Me page and into the backup list.</summary>
        static void OpenBackups(Stack s)
        {
            s.Send("back");
            s.Send("back");
            s.Tap(Stack.Text(R.uDataBackup));
            s.WaitFor(Stack.Text(R.AutoBackup));
        }
    }
}
