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
