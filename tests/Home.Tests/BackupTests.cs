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
                Register(s, "13800004001");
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

        /// <summary>Registers a phone account on the screens, then passes the notice and the first-run guides to the Me page.</summary>
        static void Register(Stack s, string phone)
        {
            s.Tap("<Item/Check1.png>");
            s.Tap(Stack.Text(R.Register));
            s.Type(Stack.Text(R.PleaseInputPhoneNum), phone);
            s.Type(Stack.Text(R.PleaseInputPWD), "abc12345");
            s.Type(Stack.Text(R.PleaseComfirePWD), "abc12345");
            s.Tap(Stack.Text(R.SendVerificationCode));
            s.WaitFor(Stack.Text(R.Confrim));
            s.Tap(Stack.Text(R.Confrim));
            s.Type(Stack.Text(R.PleaseInputVerificationCode), s.VerificationCode(phone));
            // The form's title is Register too: the button is the last.
            s.Send("tap " + s.Screen.Where(l => l.EndsWith(" " + Stack.Text(R.Register))).Select(l => l.Trim().Split('.')[0]).Last());
            s.WaitFor(Stack.Text(R.uWell), 30);
            while (s.Shows(Stack.Text(R.uWell)) || s.Shows(Stack.Text(R.IKnow)))
                s.Tap(s.Shows(Stack.Text(R.uWell)) ? Stack.Text(R.uWell) : Stack.Text(R.IKnow));
            s.Tap(Stack.Text(R.Me));
        }
    }
}
