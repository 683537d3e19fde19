using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>
    /// The door lock's page and alarms, its administration (its users given to accounts, frozen, enrolled and removed,
    /// temporary passwords, its clock) and its linkage, against the gateway stand-in, where a user opens the lock at the
    /// lock (console unlock).
    /// </summary>
    public class DoorLockTests
    {
        const string Lock = "00124B00AA000010";

        [Fact]
        public void LockUsersAreGivenFrozenEnrolledAndRemoved()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800001721", "abc12345");
                s.AddGateway();
                // The lock's users go to members with authority: the member gets it.
                s.AddMember("13800001722", "abc12345");
                s.WaitFor("13800001722");
                s.Tap("13800001722");
                s.Tap("<Item/NotAuthority.png>");
                s.Tap(Stack.Text(R.OkMsg));
                s.WaitFor(Stack.Text(R.uConfirm1));
                s.Tap(Stack.Text(R.uConfirm1));
                for (int i = 0; i < 4 && !s.Shows(Stack.Text(R.uDevice)); i++)
                    s.Send("back");
                s.Gateway("lockuser " + Lock + " 0 1 123456");
                UserManagement(s);
                // The lock's password user 1 is given to the member.
                Give(s, "13800001722");
                s.WaitFor(Stack.Text(R.FrozenUser));
                s.Tap("<DoorLock/Switch.png>");
                s.Tap(Stack.Text(R.DoorlockConfirm));
                // The switch shows the member frozen and the cloud keeps it; at the lock, the frozen user's password is refused.
                Func<string> freezeSwitch = () => s.Screen.FirstOrDefault(l => l.EndsWith(" <DoorLock/Switch.png>")) ?? "";
                Func<bool> cloudFrozen = () => (bool)s.State("cloud.json")["DoorLockUsers"].Single(u => (string)u["DoorLockLocalUserId"] == "1")["IsFreezeUser"];
                s.Until(() => (int?)User(s, 1)?["Frozen"] == 1 && freezeSwitch().Contains("[tap, selected]") && cloudFrozen());
                s.Gateway("unlock " + Lock + " 1");
                s.Send("wait 1");
                Assert.Equal(1, (int)LockEndpoint(s)["Attributes"]["257/0"]);
                // Unfrozen: the switch is off again, and the user opens the lock.
                s.Tap("<DoorLock/Switch.png>");
                s.Tap(Stack.Text(R.DoorlockConfirm));
                s.Until(() => freezeSwitch().Contains("[tap] ") && !cloudFrozen());
                s.Gateway("unlock " + Lock + " 1");
                s.Until(() => (int)LockEndpoint(s)["Attributes"]["257/0"] == 2);

                // The owner enrols a password at the lock (user 2), names it, and removes it again.
                s.Send("back");
                s.WaitFor("13800001721");
                s.Tap("13800001721");
                s.Tap(Stack.Text(R.LockMethod));
                Enrol(s, R.AddPassword, "0 2 654321");
                s.Type(Stack.Text(R.Password) + "ID2", "Back door");
                s.Tap(Stack.Text(R.DoorLockComplete));
                s.WaitFor("'Back door'");
                s.Send("tap " + s.Screen.Last(l => l.EndsWith(" " + Stack.Text(R.uDelete))).Trim().Split('.')[0]);
                s.Tap(Stack.Text(R.DoorlockConfirm));
                s.Until(() => User(s, 2) == null && !s.Shows("'Back door'"));
            }
        }

        [Fact]
        public void ATemporaryPasswordOpensTheLockAndTheLocksClockIsSet()
        {
            using (var s = new Stack(gateway: true))
            {
                GenerateTemporaryPassword(s, "13800001723");
                string password = s.Screen.First(l => l.Contains("[input, off] '")).Split('\'')[1];
                s.Tap(Stack.Text(R.Confrim));
                // The lock keeps it as its user 246 for a day: the password opens it at the lock.
                s.Until(() => (string)User(s, 246)?["PIN"] == password);
                s.Gateway("unlock " + Lock + " 246");
                s.Until(() => (int)LockEndpoint(s)["Attributes"]["257/0"] == 2);

                // The lock's clock is read and set to the phone's time.
                s.WaitFor("<DoorLock/Left.png>");
                s.Tap("<DoorLock/Left.png>");
                s.Tap(Stack.Text(R.uDoorLocksTime));
                Func<string, bool> date = l => l.Contains("[tap] 20") && l.Contains(Stack.Text(R.Year));
                s.Until(() => s.Screen.Any(date));
                s.Send("tap " + s.Screen.First(date).Trim().Split('.')[0]);
                s.Tap(Stack.Text(R.Complete));
                s.Until(() => LockEndpoint(s)["Attributes"]["10/8"] != null);
            }
        }

        [Fact]
        public void ACancelledEndDatePickerKeepsTheTemporaryPasswordsDay()
        {
            using (var s = new Stack(gateway: true))
            {
                GenerateTemporaryPassword(s, "13800001725");
                // The end date's picker is opened and cancelled: the end stays a day after the start.
                s.Tap(Stack.Text(R.InValidTime));
                s.Tap(Stack.Text(R.Date));
                s.Tap(Stack.Text(R.Cancel));
                s.Send("back");
                s.Tap(Stack.Text(R.Confrim));
                s.Until(() => User(s, 246)?["ValidTo"] != null);
                Assert.True((long)User(s, 246)["ValidTo"] - (long)User(s, 246)["ValidFrom"] > 12 * 3600, User(s, 246).ToString());
            }
        }

        [Fact]
        public void OpeningTheLockWithAPasswordRunsItsLinkage()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800001724", "abc12345");
                s.AddGateway();
                s.PutInRoom("On/off light", "Kitchen");
                s.Gateway("lockuser " + Lock + " 0 1 123456");
                UserManagement(s);
                Give(s, "13800001724");
                // The owner's linkage: when password 1 opens the lock, the light goes on.
                s.Tap(Stack.Text(R.LinkageEvent));
                s.WaitFor("<ZigeeLogic/lockadd.png>");
                s.Tap("<ZigeeLogic/lockadd.png>");
                TapButtonAfter(s, Stack.Text(R.selectunlockingmode));
                TapButtonAfter(s, "13800001724");
                TapButtonAfter(s, Stack.Text(R.Password) + "ID1");
                s.Tap(Stack.Text(R.complete));
                TapButtonAfter(s, Stack.Text(R.addaction));
                TapButtonAfter(s, Stack.Text(R.device));
                s.Tap("On/off light");
                TapButtonAfter(s, Stack.Text(R.open));
                s.Tap(Stack.Text(R.complete));
                TapButtonAfter(s, Stack.Text(R.Save));
                s.Until(() => ((JArray)s.State("gateway.json")["Logics"]).Any(l => (string)l["Conditions"][0]["MacAddr"] == Lock));
                Assert.Equal(0, s.LightOn());
                s.Gateway("unlock " + Lock + " 1");
                s.Until(() => s.LightOn() == 1);
            }
        }

        [Fact]
        public void TheLockPageReadsTheVolumeTheLockKeeps()
        {
            using (var s = new Stack(gateway: true))
            {
                LockPage(s, "13800018004");
                // The page reads the lock's volume (the stand-in's lock starts at 50%); the dialog sets 30%.
                s.WaitFor("[tap, selected] <DoorLock/VolumeIcon.png>", 30);
                s.Tap("<DoorLock/VolumeIcon.png>");
                s.WaitFor("50%");
                s.Send("slide DiyImageVerticalSeekBar 30");
                s.Tap("<FrameLayout>");
                s.Send("wait 1");
                s.Send("back");
                s.Tap("Door lock");
                s.WaitFor("[tap, selected] <DoorLock/VolumeIcon.png>", 30);
                s.Tap("<DoorLock/VolumeIcon.png>");
                s.WaitFor("30%");
            }
        }

        [Fact]
        public void ALockAlarmShowsInTheMessages()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800018005", "abc12345");
                s.AddGateway();
                // The lock reports that it is jammed (door lock cluster, alarm code 0); the gateway tells the cloud.
                s.Gateway("lockalarm " + Lock + " 257 0");
                s.Send("wait 1");
                s.Tap("<Item/Message.png>");
                s.WaitFor(Stack.Text(R.uDoorLockAlarmMsg1));
                Assert.True(s.Shows("Door lock"), string.Join("\n", s.Screen));
            }
        }

        [Fact]
        public void AnAT1FLockEnrolsItsElderFingerprintAndItsFace()
        {
            // The stand-in's lock is an AT1F, whose fingerprint row is the elder fingerprint (source 13) and whose card row is the face (14).
            var table = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "devices.json")));
            table["Devices"].Single(d => (string)d["Mac"] == Lock)["Model"] = "SIM-LOCK-AT1F";
            string devices = Path.Combine(Path.GetTempPath(), "home-test-" + Guid.NewGuid().ToString("N") + "-devices.json");
            File.WriteAllText(devices, table.ToString());
            try
            {
                using (var s = new Stack(true, "--devices", devices))
                {
                    s.Register("13800018006", "abc12345");
                    s.AddGateway();
                    UserManagement(s);
                    s.WaitFor("13800018006");
                    s.Tap("13800018006");
                    s.Tap(Stack.Text(R.LockMethod));
                    // An elder fingerprint enrolled at the lock (user 3) opens the next step.
                    Enrol(s, R.AddDoorLockCalmFingerprint, "13 3");
                    s.WaitFor(Stack.Text(R.EntryCalmFingerprintSuccess));
                    // Its face row enrols a face (source 14, user 4).
                    s.Tap(Stack.Text(R.DoorLockComplete));
                    Enrol(s, R.AddDoorLockFaceID, "14 4");
                    s.WaitFor(Stack.Text(R.EntryFaceIDSuccess));
                }
            }
            finally
            {
                File.Delete(devices);
            }
        }

        /// <summary>On a member's unlock methods: adds the method of that row, which the lock then enrols (lockuser SOURCE USER [PASSWORD]), and goes on.</summary>
        static void Enrol(Stack s, int row, string lockuser)
        {
            s.Tap("<DoorLock/AddIcon.png>");
            s.Tap(Stack.Text(row));
            s.Gateway("lockuser " + Lock + " " + lockuser);
            s.WaitFor("[tap] " + Stack.Text(R.NextStepXm));
            s.Tap(Stack.Text(R.NextStepXm));
        }

        /// <summary>Registers, adds the gateway, puts the lock in a room (Hall) and opens the lock's page from it.</summary>
        static void LockPage(Stack s, string phone)
        {
            s.Register(phone, "abc12345");
            s.AddGateway();
            s.PutInRoom("Door lock", "Hall");
            s.OpenCard("Hall", "Door lock");
        }

        /// <summary>Taps the button that follows the caption (the logic pages' rows are a caption, then a button).</summary>
        static void TapButtonAfter(Stack s, string caption)
        {
            s.Find(caption);
            s.Send("tap " + s.Screen.SkipWhile(l => !l.EndsWith(" " + caption)).First(l => l.EndsWith("[tap] <Button>")).Trim().Split('.')[0]);
        }

        /// <summary>From the home page: the lock's user management, with the owner's secondary password set on the way.</summary>
        static void UserManagement(Stack s)
        {
            DeviceSettingsTests.OpenSettings(s, "Door lock");
            s.Tap(Stack.Text(R.uUserManage));
            SecondaryPassword(s);
            s.Tap(Stack.Text(R.uUserManage));
            s.Pin("1234");
            s.WaitFor(Stack.Text(R.Undistributed));
        }

        /// <summary>From user management: gives the lock's unassigned password user 1 to the account and opens the account's page.</summary>
        static void Give(Stack s, string account)
        {
            // The unassigned page offers the accounts that user management has read from the cloud by then.
            s.WaitFor(account);
            s.Tap(Stack.Text(R.Undistributed));
            s.WaitFor(Stack.Text(R.Password) + "ID1");
            s.Tap(Stack.Text(R.Password) + "ID1");
            s.Tap(account);
            s.Tap(Stack.Text(R.Complete));
            s.WaitFor(Stack.Text(R.DistributeSuccess));
            s.Send("back");
            s.WaitFor(account);
            s.Tap(account);
        }

        /// <summary>Registers, opens the lock's page and generates a temporary password (setting the secondary password on the way).</summary>
        static void GenerateTemporaryPassword(Stack s, string phone)
        {
            LockPage(s, phone);
            s.WaitFor("<DoorLock/SettingIcon.png>", 30);
            s.Tap("<DoorLock/SettingIcon.png>");
            s.Tap(Stack.Text(R.TemporaryPassword));
            SecondaryPassword(s);
            s.Tap(Stack.Text(R.TemporaryPassword));
            s.Pin("1234");
            s.WaitFor(Stack.Text(R.ClickGenerate));
            s.Tap(Stack.Text(R.ClickGenerate));
        }

        /// <summary>Asked for the secondary authentication: the owner sets its password (1234) and comes back.</summary>
        static void SecondaryPassword(Stack s)
        {
            s.Tap(Stack.Text(R.GoSetting));
            s.SetPin("1234");
            s.Send("back");
        }

        static JObject LockEndpoint(Stack s) => (JObject)DeviceSettingsTests.Node(s, Lock)["Endpoints"][0];

        static JObject User(Stack s, int id) => (JObject)LockEndpoint(s)["Users"].FirstOrDefault(u => (int)u["UserId"] == id);
    }
}
