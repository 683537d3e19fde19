using System.Linq;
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
                s.Tap(Stack.Text(R.uDevice));
                s.Tap(Stack.Text(R.uGatewayManagement));
                s.Tap(Stack.Text(R.uMainGateway));
                OpenGatewayData(s);

                // The gateway sends its data to the cloud; then its automatic backup is turned on.
                s.Tap(Stack.Text(R.uUploadDataToDb));
                s.Type(Stack.Text(R.uPleaseInpuBackupName), "GwOne");
                s.Tap(Stack.Text(R.OkMsg));
                s.WaitFor(Stack.Text(R.uUploadDataSuccess), 30);
                s.WaitFor(Stack.Text(R.uDwonloadDataFromDb));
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
