using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>The door lock's page and the lock's alarms, against the gateway stand-in.</summary>
    public class DoorLockTests
    {
        const string Lock = "00124B00AA000010";

        [Fact]
        public void TheLockPageReadsTheVolumeTheLockKeeps()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800018004", "abc12345");
                s.AddGateway();
                s.PutInRoom("Door lock", "Hall");
                s.OpenCard("Hall", "Door lock");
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
    }
}
