using System.Linq;
using Xunit;
using S = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>The cloud account: register, sign in and out, forgotten password, against the cloud stand-in.</summary>
    public class AccountTests
    {
        const string Phone = "13800000001";

        [Fact]
        public void RegisterSignsInToTheHomePageAndTheAccountSignsInAgainByCode()
        {
            using (var stack = new Stack())
            {
                string code = Register(stack, "abc12345");
                SignOut(stack);
                Agree(stack);
                stack.Tap(Stack.Text(S.LoginByCode));
                stack.Tap(Stack.Text(S.SendVerificationCode));
                stack.Type(Stack.Text(S.PleaseInputVerificationCode), NewCode(stack, code));
                stack.Tap(Stack.Text(S.Login));
                Home(stack);
            }
        }

        [Fact]
        public void ForgottenPasswordIsResetAndOnlyTheNewOneSignsIn()
        {
            using (var stack = new Stack())
            {
                string code = Register(stack, "abc12345");
                SignOut(stack);
                Agree(stack);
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
                Agree(stack);
                stack.Type(Stack.Text(S.PleaseInputPWD), "abc12345");
                stack.Tap(Stack.Text(S.Login));
                stack.WaitFor(Stack.Text(S.USERNAMEORPWDERROR));
                stack.Type(Stack.Text(S.PleaseInputPWD), "new12345");
                stack.Tap(Stack.Text(S.Login));
                Home(stack);
            }
        }

        /// <summary>Registers the phone number with the code from the cloud (returned); the app signs in by itself</summary>
        static string Register(Stack stack, string password)
        {
            Agree(stack);
            stack.Tap(Stack.Text(S.Register));
            stack.Type(Stack.Text(S.PleaseInputPhoneNum), Phone);
            stack.Type(Stack.Text(S.PleaseInputPWD), password);
            stack.Type(Stack.Text(S.PleaseComfirePWD), password);
            stack.Tap(Stack.Text(S.SendVerificationCode));
            stack.WaitFor(Stack.Text(S.Confrim));
            stack.Tap(Stack.Text(S.Confrim));
            string code = stack.VerificationCode(Phone);
            stack.Type(Stack.Text(S.PleaseInputVerificationCode), code);
            // The title of the form says Register too: tap the button, the last one.
            stack.Send("tap " + stack.Screen.Last(l => l.EndsWith(" " + Stack.Text(S.Register))).Trim().Split('.')[0]);
            Home(stack);
            return code;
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

        /// <summary>Waits for the home page (a new account has no gateway), closing the app's first-run notice and guides</summary>
        static void Home(Stack stack)
        {
            for (int i = 0; i < 60 && !stack.Shows(Stack.Text(S.NewAccountNeedBingGW)); i++)
            {
                if (stack.Shows(Stack.Text(S.uWell)))
                    stack.Tap(Stack.Text(S.uWell));
                else if (stack.Shows(Stack.Text(S.IKnow)))
                    stack.Tap(Stack.Text(S.IKnow));
                else
                    stack.Send("wait 0.5");
            }
            stack.WaitFor(Stack.Text(S.NewAccountNeedBingGW), 0);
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

        /// <summary>Ticks the privacy policy on the sign-in form (each new form asks again)</summary>
        static void Agree(Stack stack)
        {
            stack.Tap("<Item/Check1.png>");
        }
    }
}
