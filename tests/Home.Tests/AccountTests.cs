using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using S = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>The cloud account: register, sign in and out (by itself at a restart), the first-use guide, forgotten and changed password, e-mail and phone number, the demo home, against the cloud stand-in.</summary>
    public class AccountTests
    {
        const string Phone = "13800000001";

        [Fact]
        public void RegisterSignsInToTheHomePageAndTheAccountSignsInAgainByCode()
        {
            using (var stack = new Stack())
            {
                string code = stack.Register(Phone, "abc12345");
                SignOut(stack);
                stack.Agree();
                stack.Tap(Stack.Text(S.LoginByCode));
                stack.Tap(Stack.Text(S.SendVerificationCode));
                stack.Type(Stack.Text(S.PleaseInputVerificationCode), NewCode(stack, code));
                stack.Tap(Stack.Text(S.Login));
                stack.Home();
            }
        }

        [Fact]
        public void ForgottenPasswordIsResetAndOnlyTheNewOneSignsIn()
        {
            using (var stack = new Stack())
            {
                string code = stack.Register(Phone, "abc12345");
                SignOut(stack);
                stack.Agree();
                stack.Tap(Stack.Text(S.ForgotPWD_1));
                stack.Type(Stack.Text(S.PleaseInputPhoneNum), Phone);
                stack.Tap(Stack.Text(S.SendVerificationCode));
                stack.Type(Stack.Text(S.PleaseInputVerificationCode), NewCode(stack, code));
                stack.Type(Stack.Text(S.PleaseInputPWD), "new12345");
                stack.Type(Stack.Text(S.PleaseComfirePWD), "new12345");
                stack.Tap(Stack.Text(S.ComfirmReset));
                stack.WaitFor(Stack.Text(S.ResetScucessPleaseLogin));
                stack.Tap(Stack.Text(S.Login));

                // The old password is refused with the app's own message; the new one signs in.
                stack.Agree();
                stack.Type(Stack.Text(S.PleaseInputPWD), "abc12345");
                stack.Tap(Stack.Text(S.Login));
                stack.WaitFor(Stack.Text(S.USERNAMEORPWDERROR));
                stack.Type(Stack.Text(S.PleaseInputPWD), "new12345");
                stack.Tap(Stack.Text(S.Login));
                stack.Home();
            }
        }

        [Fact]
        public void SigningInOnASecondPhoneSignsTheFirstOut()
        {
            using (var first = new Stack())
            {
                first.Register(Phone, "abc12345");
                using (var second = new Stack(first))
                {
                    second.SignIn(Phone, "abc12345");
                    // The cloud's push reaches the first phone: the app's message, then its sign-in form.
                    first.WaitFor(Stack.Text(S.uHadBeenLoginAndOffLine), 30);
                    first.WaitFor(Stack.Text(S.LoginByCode));
                }
            }
        }

        [Fact]
        public void FirstSignInShowsTheGuideOnceAndARestartSignsInByItselfWhileThePasswordHolds()
        {
            using (var stack = new Stack())
            {
                string code = stack.RegisterInCloud(Phone, "abc12345");
                stack.SignIn(Phone, "abc12345");
                stack.WaitFor(Stack.Text(S.uWell), 30);
                stack.Tap(Stack.Text(S.uWell));
                // The guide's four pages, each closed by I know, then the home page.
                foreach (int hint in new[] { S.uLongClickMyHomeCanChangedHome, S.uSlideLeftAndRightToSwitchRoomCards, S.uSlideRightToRoomList, S.uTheContentsOfTheRoomAreShownHere })
                {
                    Assert.True(stack.Shows(Stack.Text(hint).Replace("{0}", "\\n")), string.Join("\n", stack.Screen));
                    stack.Tap(Stack.Text(S.IKnow));
                }
                Assert.True(stack.Shows(Stack.Text(S.NewAccountNeedBingGW)));

                // The phone restarts: the app signs in by itself with the saved password; no notice or guide again.
                stack.Restart();
                HomeWithoutGuide(stack);

                // The password is reset on another phone: at the next start the sign-in form asks for it.
                stack.Post("ZigbeeUsers/ForgetPassword", "{\"Account\":\"" + Phone + "\"}");
                stack.Post("ZigbeeUsers/ValidatorCode", "{\"Account\":\"" + Phone + "\",\"Code\":\"" + NewCode(stack, code) + "\"}");
                stack.Post("ZigbeeUsers/ResetPassword", "{\"Account\":\"" + Phone + "\",\"Password\":\"new12345\",\"AgainPassword\":\"new12345\"}");
                stack.Restart();
                stack.WaitFor(Stack.Text(S.LoginByCode), 30);
                Assert.Contains(stack.Screen, l => l.Contains("'" + Phone + "'"));
                stack.Agree();
                stack.Type(Stack.Text(S.PleaseInputPWD), "new12345");
                stack.Tap(Stack.Text(S.Login));
                HomeWithoutGuide(stack);
            }
        }

        [Fact]
        public void BoundEmailChangedPhoneNumberAndChangedPasswordSignIn()
        {
            const string NewPhone = "13900000001";
            using (var stack = new Stack())
            {
                stack.Register(Phone, "abc12345");
                stack.Tap(Stack.Text(S.Me));
                stack.Tap("<ImageView>");
                // An e-mail is bound with the code sent to it (typed into the first of the code boxes).
                stack.Tap(Stack.Text(S.uEmail));
                stack.Type(Stack.Text(S.StringEmail), "a@b.cn");
                stack.Tap(Stack.Text(S.StringGetVerificationCode));
                stack.Send("type " + (stack.Find(Stack.Text(S.StringEmail)) + 1) + " " + stack.VerificationCode("a@b.cn"));
                stack.Tap(Stack.Text(S.OkMsg));
                stack.WaitFor("a@b.cn");

                // The phone number changes with a code to the old number, then one to the new: the app signs out.
                stack.Tap(Stack.Text(S.uPhone));
                stack.Tap(Stack.Text(S.uGetVerificationCode));
                string code = stack.VerificationCode(Phone);
                stack.Send("type " + (stack.Find(Stack.Text(S.uCheckAuthenticationBeforeEditorPhoneNumber)) + 1) + " " + code);
                stack.Type(Stack.Text(S.uPleaseInputNewPhoneNumber), NewPhone);
                stack.Tap(Stack.Text(S.uGetVerificationCode));
                stack.Send("type " + (stack.Find(Stack.Text(S.uAuthenticationSuccessAndBindNewPhone)) + 1) + " " + stack.VerificationCode(NewPhone));
                stack.Tap(Stack.Text(S.OkMsg));
                stack.WaitFor(Stack.Text(S.LoginByCode));
                var account = (JObject)stack.State("cloud.json")["Accounts"][0];
                Assert.Equal(new[] { NewPhone, "a@b.cn" }, new[] { (string)account["Phone"], (string)account["Email"] });

                // Signed in with the new number, the password changes: the app signs out, the old one is refused.
                stack.SignIn(NewPhone, "abc12345");
                stack.WaitFor(Stack.Text(S.NewAccountNeedBingGW), 30);
                stack.Tap(Stack.Text(S.Me));
                stack.Tap("<ImageView>");
                stack.Tap(Stack.Text(S.uSystemPassword));
                stack.Type(Stack.Text(S.uOldPassword), "abc12345");
                stack.Type(Stack.Text(S.InputNewPassword), "new12345");
                stack.Type(Stack.Text(S.RepeatInputPassword), "new12345");
                stack.Tap(Stack.Text(S.DoEditor));
                stack.WaitFor(Stack.Text(S.StringPasswordHadChange));
                stack.Tap(Stack.Text(S.OkMsg));
                stack.SignIn(NewPhone, "abc12345");
                stack.WaitFor(Stack.Text(S.USERNAMEORPWDERROR));
                stack.Type(Stack.Text(S.PleaseInputPWD), "new12345");
                stack.Tap(Stack.Text(S.Login));
                stack.WaitFor(Stack.Text(S.NewAccountNeedBingGW), 30);
            }
        }

        [Fact]
        public void ExperienceHomeShowsItsRoomsAndSwitchesADimmer()
        {
            using (var stack = new Stack())
            {
                stack.Agree();
                stack.Tap(Stack.Text(S.uExperienceAccount));
                stack.WaitFor(Stack.Text(S.uWell), 30);
                stack.Tap(Stack.Text(S.uWell));
                stack.Tap(Stack.Text(S.Category));
                Assert.All(new[] { S.uLivingRoom, S.uBalcony, S.uBedroom, S.uVestibule, S.uKitchen, S.uCorridor }, room => Assert.True(stack.Shows(Stack.Text(room))));
                // The bedroom's dimmer (its first light) switches on at its last level, and its card sets another.
                stack.Tap(Stack.Text(S.uBedroom));
                stack.Tap(Stack.Text(S.uFunction));
                stack.Tap("<Item/Switch.png>");
                Assert.True(stack.Shows("39%"), string.Join("\n", stack.Screen));
                stack.Tap(Stack.Text(S.uLight) + "1");
                stack.Send("slide WaveSeekBar 70");
                Assert.True(stack.Shows(Stack.Text(S.Current) + "  " + Stack.Text(S.uBrightness) + "  70%"), string.Join("\n", stack.Screen));
                stack.Send("back");
                Assert.True(stack.Shows("70%"), string.Join("\n", stack.Screen));
            }
        }

        /// <summary>The home page comes without the notice or the guide (given a moment to come if they would)</summary>
        static void HomeWithoutGuide(Stack stack)
        {
            stack.WaitFor(Stack.Text(S.NewAccountNeedBingGW), 30);
            stack.Send("wait 2");
            Assert.True(stack.Shows(Stack.Text(S.NewAccountNeedBingGW)), string.Join("\n", stack.Screen));
        }


        /// <summary>The code the cloud prints after the given one (the same value again only by chance)</summary>
        static string NewCode(Stack stack, string previous)
        {
            string code = stack.VerificationCode(Phone);
            for (int i = 0; i < 30 && code == previous; i++)
            {
                System.Threading.Thread.Sleep(100);
                code = stack.VerificationCode(Phone);
            }
            return code;
        }


        /// <summary>Me, the user's information, sign out</summary>
        static void SignOut(Stack stack)
        {
            stack.Tap(Stack.Text(S.Me));
            stack.Tap("<ImageView>");
            stack.Tap(Stack.Text(S.uLogoutAccount));
            stack.Tap(Stack.Text(S.OkMsg));
            stack.WaitFor(Stack.Text(S.LoginByCode));
            Assert.Contains(stack.Screen, l => l.Contains("'" + Phone + "'"));
        }

    }
}
