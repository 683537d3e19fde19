using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>Residences, and the floors and rooms inside one, kept through the app's own screens, and a residence handed over to another account.</summary>
    public class ResidenceTests
    {
        [Fact]
        public void AddRenameSwitchAndDeleteAResidence()
        {
            using (var s = new Stack())
            {
                // A new account gets a default residence, which the home page names.
                s.Register("13800002001", "abc12345");
                Assert.True(s.Shows(Stack.Text(R.uMyHome)));
                OpenResidenceList(s);

                s.Tap("<Item/Add.png>");
                s.Type(Stack.Text(R.uPleaseInputResidenceName), "Villa");
                s.Tap(Stack.Text(R.OkMsg));
                s.WaitFor("Villa");

                s.Send("tap " + After(s, "Villa", Stack.Text(R.uChanged1)));
                s.Type(Stack.Text(R.uPleaseInputResidenceName), "Cottage");
                s.Tap(Stack.Text(R.OkMsg));
                s.WaitFor("Cottage");

                // Switching makes it the current residence; only the current one can be deleted.
                s.Tap("Cottage");
                s.Tap(Stack.Text(R.OkMsg));
                s.Until(() => s.Shows("Cottage") && Current(s) == "Cottage");
                s.Tap("Cottage");
                s.Tap(Stack.Text(R.Online_delete));
                s.Tap(Stack.Text(R.OkMsg));
                // The list comes again from the cloud: the default residence is left, and current.
                s.Until(() => !s.Shows("Cottage") && Current(s) == Stack.Text(R.uMyHome));
                // The last own residence cannot be deleted.
                s.Tap(Stack.Text(R.uMyHome));
                Assert.True(s.Shows(Stack.Text(R.MyResidence_clickShuiFuXinXi)) && !s.Shows(Stack.Text(R.Online_delete)));
            }
        }

        [Fact]
        public void AddRenameAndDeleteAFloorAndARoom()
        {
            using (var s = new Stack())
            {
                s.Register("13800002002", "abc12345");
                OpenResidenceList(s);
                s.Tap(Stack.Text(R.uMyHome));

                s.Tap("<Item/Add.png>");
                s.Tap(Stack.Text(R.Residence_floor));
                s.Type(Stack.Text(R.Residence_floorHintText), "Ground");
                s.Tap(Stack.Text(R.OkMsg));
                s.Tap("Ground");

                s.Tap("<Item/Add.png>");
                s.Type(Stack.Text(R.uPleaseInputRoomName), "Kitchen");
                s.Tap(Stack.Text(R.uSave));
                s.Tap(Stack.Text(R.uEditor));
                s.Type(Stack.Text(R.uPleaseInputRoomName), "Pantry");
                s.Tap(Stack.Text(R.uSave));
                Assert.True(s.Shows("Pantry") && !s.Shows("Kitchen"));
                s.Tap(Stack.Text(R.uDelete));
                s.Tap(Stack.Text(R.OkMsg));
                Assert.False(s.Shows("Pantry"));

                s.Send("back");
                s.Tap(Stack.Text(R.Residence_rename));
                s.Type(Stack.Text(R.Residence_floorHintText), "Upper");
                s.Tap(Stack.Text(R.OkMsg));
                Assert.True(s.Shows("Upper") && !s.Shows("Ground"));
                s.Tap(Stack.Text(R.Online_delete));
                s.Tap(Stack.Text(R.OkMsg));
                Assert.False(s.Shows("Upper") || s.Shows(Stack.Text(R.Residence_floorList)));
            }
        }

        [Fact]
        public void ResidenceIsTransferredToAnotherAccountById()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800002003", "abc12345");
                s.AddGateway();
                s.RegisterInCloud("13800002004", "abc12345");
                OpenResidenceList(s);
                // The transfer wants the PIN of the second authentication, which the owner sets on the way.
                s.Tap(Stack.Text(R.uTransfer));
                s.Tap(Stack.Text(R.OkMsg));
                s.SetPin("1234");
                s.Send("back");
                s.Tap(Stack.Text(R.uTransfer));
                s.Pin("1234");
                // With no backup yet, one is made and uploaded first.
                s.WaitFor(Stack.Text(R.uAddBackup));
                s.Tap(Stack.Text(R.OkMsg));
                s.WaitFor(Stack.Text(R.uInputAccount), 30);
                s.Tap(Stack.Text(R.uInputAccount));
                s.Type(Stack.Text(R.uPleaseInputReceiverPhoneOrEmail), "13800002004");
                s.Tap(Stack.Text(R.uNextway));
                s.Tap(Stack.Text(R.uConfirm1));
                // The transfer waits 15 seconds for a change of mind, then the receiver owns the residence.
                s.WaitFor(Stack.Text(R.uTransferSuccess), 40);
                var cloud = s.State("cloud.json");
                Assert.Equal((string)cloud["Accounts"][1]["Guid"], (string)cloud["Homes"][0]["OwnerGuid"]);
                Assert.Single((JArray)cloud["Backups"]);
                // The old owner has no residence left: the app signs out.
                s.Tap(Stack.Text(R.uFinish));
                s.WaitFor(Stack.Text(R.LoginByCode));
            }
        }


        /// <summary>The name on the row marked as the current residence</summary>
        static string Current(Stack s)
        {
            int i = s.Screen.FindIndex(l => l.EndsWith(" " + Stack.Text(R.uNowResidence)));
            return i > 0 ? s.Screen[i - 1].Split("] ").Last() : null;
        }

        static void OpenResidenceList(Stack s)
        {
            s.Tap(Stack.Text(R.Me));
            s.Tap(Stack.Text(R.uResidence));
            s.WaitFor(Stack.Text(R.uNowResidence));
        }

        /// <summary>The number of the first view showing the text after the line showing the other.</summary>
        static int After(Stack s, string first, string text)
        {
            var line = s.Screen.SkipWhile(l => !l.EndsWith(" " + first)).Skip(1).First(l => l.EndsWith(" " + text));
            return int.Parse(line.Trim().Split('.')[0]);
        }
    }
}
