using System.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>Security (arm, a sensor's alarm, disarm; areas' alarm targets and push; duress contacts) and the door lock's remote unlock, against the gateway stand-in.</summary>
    public class SecurityTests
    {
        const string DoorSensor = "00124B00AA00000D", Lock = "00124B00AA000010";

        [Fact]
        public void ArmingAtHomeThenTheDoorSensorsAlarmIsShownAndLoggedThenDisarming()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009001", "abc12345");
                s.AddGateway();
                Safety(s);
                FirstMenu(s, R.uGarrisonAreaList);
                s.Tap(Stack.Text(R.uPerimeterSectors));
                s.Tap(Stack.Text(R.ID_ExistSensor));
                s.Tap("<Item/Add.png>");
                s.Tap("Door/window sensor");
                s.Tap(Stack.Text(R.uFinish));
                s.WaitFor(Stack.Text(R.ID_MaskSetting));
                s.Send("back");
                s.Send("back");
                s.Send("back");
                // Arming asks for a security user password: user 1's is set on the gateway first.
                Menu(s, R.uPasswordSettion);
                s.Pin("1234");
                s.Tap(Stack.Text(R.ID_UserPassword_Setting));
                s.WaitFor(Stack.Text(R.ID_Password) + "1");
                s.Tap(Stack.Text(R.ID_Password) + "1");
                s.Pin("2580");
                s.Pin("2580");
                s.WaitFor(Stack.Text(R.uNowUsePassword));
                s.Send("back");
                s.Send("back");
                s.Send("back");

                // The gateway refuses a wrong user password, and the app says so.
                s.Tap("<Safeguard/ProtectionAtHome.png>");
                s.Pin("1111");
                s.WaitFor(Stack.Text(R.uUserPasswordIsError));
                s.Tap(Stack.Text(R.OkMsg));
                Assert.True(Selected(s, "<Safeguard/WithdrawGarrison.png>"));
                s.Tap("<Safeguard/ProtectionAtHome.png>");
                s.Pin("2580");
                s.Until(() => Selected(s, "<Safeguard/ProtectionAtHome.png>"));
                s.Gateway("alarm " + DoorSensor + " 1 1");
                s.WaitFor(Stack.Text(R.uDoorOrWindowHadBeenOpen));
                // The security log keeps the alarm: the zone and the sensor.
                s.Tap(Stack.Text(R.uSecurityLog));
                Assert.True(s.Shows(Stack.Text(R.uPerimeterSectors)) && s.Shows("Door/window sensor"), string.Join("\n", s.Screen));

                s.Tap("<Safeguard/WithdrawGarrison.png>");
                s.Pin("2580");
                s.Until(() => Selected(s, "<Safeguard/WithdrawGarrison.png>"));
                Assert.False(Selected(s, "<Safeguard/ProtectionAtHome.png>"));
                // The gateway reported the alarm to the cloud too: the message centre lists it.
                s.Send("back");
                s.Tap("<Item/Message.png>");
                s.WaitFor(Stack.Text(R.uDoorOrWindowHadBeenOpen));
            }
        }

        [Fact]
        public void TheLockOpensRemotelyWithItsPasswordAndTheSecondaryPassword()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009002", "abc12345");
                s.AddGateway();
                // A password user (type 0) enrolled at the lock itself.
                s.Gateway("lockuser " + Lock + " 0 1 123456");
                // The lock goes into a room, where the Category page shows it.
                s.Tap(Stack.Text(R.Me));
                s.Tap(Stack.Text(R.uResidence));
                s.Tap(Stack.Text(R.uMyHome));
                s.Tap("<Item/Add.png>");
                s.Tap(Stack.Text(R.MyRoom_NewRoom));
                s.Type(Stack.Text(R.uPleaseInputRoomName), "Hall");
                s.Tap(Stack.Text(R.uSave));
                s.Send("back");
                s.Send("back");
                s.Tap(Stack.Text(R.uDevice));
                s.WaitFor("Door lock");
                s.Tap("Door lock");
                s.Tap(Stack.Text(R.uInstallationLocation) + "：");
                s.Tap("Hall");
                s.Tap(Stack.Text(R.uFinish));
                s.Tap(Stack.Text(R.uSave));
                s.Send("back");
                s.Tap(Stack.Text(R.Category));
                s.Tap(Stack.Text(R.uFunction));
                s.Tap("Hall");
                s.Tap("Door lock");
                s.WaitFor("<DoorLock/DoorLockOpen.png>", 30);

                // The first unlock binds the lock's password; the app then wants unlocking by app allowed
                // in the secondary authentication, whose password the owner sets now.
                s.Tap("<DoorLock/DoorLockOpen.png>");
                s.Tap(Stack.Text(R.GoSetting));
                s.Tap("<Item/Switch2.png>");
                s.Type(Stack.Text(R.InputUnlockPasswrd), "123456");
                s.Tap("confrim");
                s.WaitFor(Stack.Text(R.GoSetting));
                s.Tap(Stack.Text(R.GoSetting));
                s.SetPin("1234");
                s.Send("tap " + s.Screen.Last(l => l.EndsWith(" <Item/Switch2.png>")).Trim().Split('.')[0]);
                s.Pin("1234");
                s.Send("back");
                s.Send("back");

                s.Tap("<DoorLock/DoorLockOpen.png>");
                s.Tap(Stack.Text(R.DoorlockConfirm));
                s.Pin("1234");
                // The page shows the lock open for a while; the lock's report of the open goes into its history.
                s.Until(() => !s.Shows("<DoorLock/RecordIcon.png>"));
                s.Until(() => s.Shows("<DoorLock/RecordIcon.png>"));
                s.Tap("<DoorLock/RecordIcon.png>");
                s.WaitFor("<Item/UnLockSuccess.png>");
            }
        }

        [Fact]
        public void AnAreasSceneTargetShowsItsNameAndTheAreasPushSwitchIsKept()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009003", "abc12345");
                s.AddGateway();
                s.PutInRoom("On/off light", "Hall");
                s.NewScene("Night", "Hall");
                s.SaveSceneSwitchingOn("On/off light");
                s.WaitFor("Night");
                Safety(s);
                FirstMenu(s, R.uGarrisonAreaList);
                s.Tap(Stack.Text(R.uInteriorSectors));
                // The scene as the area's alarm target: the list names it as the gateway does.
                s.Tap(Stack.Text(R.ID_AlarmAccessoriesManagement));
                s.Tap("<Item/Add.png>");
                s.Tap(Stack.Text(R.uScence));
                s.Tap("Night");
                s.Tap(Stack.Text(R.uFinish));
                s.On("AlarmTargetAddMenuForm");
                s.Send("back");
                s.WaitFor("Night");
                s.Send("back");

                // The area's push switch turned off is still off when the app reads the areas again.
                Assert.True(Selected(s, "<Item/Switch2.png>"));
                s.Tap("<Item/Switch2.png>");
                s.Until(() => !Selected(s, "<Item/Switch2.png>"));
                s.Send("back");
                s.Send("back");
                s.Send("back");
                Safety(s);
                Menu(s, R.uGarrisonAreaList);
                s.Pin("1234");
                s.Tap(Stack.Text(R.uInteriorSectors));
                Assert.False(Selected(s, "<Item/Switch2.png>"), string.Join("\n", s.Screen));
            }
        }

        [Fact]
        public void ADuressContactIsAddedWithItsNote()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009004", "abc12345");
                s.AddGateway();
                Safety(s);
                FirstMenu(s, R.uPasswordSettion);
                s.Tap(Stack.Text(R.ID_PinCodeManagement));
                s.Pin("9999");
                s.Pin("9999");
                s.WaitFor(Stack.Text(R.uContactPersion));
                s.Tap("<Item/Add.png>");
                s.Type(Stack.Text(R.uPleaseInputPhoneNumber), "13900001111");
                s.Type(Stack.Text(R.uPlesaeInputNoteInformation), "Mum");
                s.Tap(Stack.Text(R.uFinish));
                s.WaitFor("+86 139****1111 (Mum)");
            }
        }

        /// <summary>From a page with the navigation bar: the security page.</summary>
        static void Safety(Stack s)
        {
            s.Tap(Stack.Text(R.Me));
            s.Tap(Stack.Text(R.uSafety));
            s.WaitFor("<Safeguard/ProtectionAtHome.png>");
        }

        /// <summary>A choice of the security page's menu the first time: it asks for the account's secondary password, which the owner sets here (1234).</summary>
        static void FirstMenu(Stack s, int text)
        {
            Menu(s, text);
            s.Tap(Stack.Text(R.OkMsg));
            s.SetPin("1234");
            s.Send("back");
            Menu(s, text);
            s.Pin("1234");
        }

        /// <summary>A choice of the top right menu.</summary>
        static void Menu(Stack s, int text)
        {
            s.Tap("<Item/More.png>");
            s.Tap(Stack.Text(text));
        }

        static bool Selected(Stack s, string text) => s.Screen.Any(l => l.EndsWith("[tap, selected] " + text));
    }
}
