/*
 * Tests that sign in a fresh account and check the user's own pages, both on screen and in the
 * cloud's stored state. Each test builds its own Stack through SignedIn, drives it by taps, typing
 * and sent commands, and disposes it when the using block ends. Results are checked against
 * cloud.json in the stack's data folder, which is re-read on every call. Messages are put straight
 * into the cloud by posting to the stack's server, not produced by gateways.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;
using S = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>The signed-in user's own pages in Me: the user's name and avatar, the message centre, feedback, the PIN of the second authentication.</summary>
    public class UserCenterTests
    {
        /// <summary>
        /// This one number registers the account and also receives the verification code in the PIN
        /// test, so Accounts[0] is always this account.
        /// </summary>
        const string Phone = "13800000002";

        [Fact]
        public void ChangedUserNameIsSavedWhenLeavingThePageAndShownInMe()
        {
            using (var stack = SignedIn())
            {
                stack.Tap("<ImageView>");
                // The name field is found by its current text, the phone number in quotes.
                stack.Type("'" + Phone + "'", "Alice");
                // Leaving the page is what saves the name, so the cloud check below only passes
                // once back has been sent.
                stack.Send("back");
                Assert.True(stack.Shows("Alice"));
                Assert.Equal("Alice", (string)Cloud(stack)["Accounts"][0]["UserName"]);
            }
        }

        [Fact]
        public void AvatarFromTheAlbumIsUploadedAndKeptByTheCloud()
        {
            using (var stack = SignedIn())
            {
                // The personal info, then its icon.
                stack.Tap("<ImageView>");
                stack.Tap("<ImageView>");
                stack.Send("photo " + Stack.Photo);
                stack.Tap(Stack.Text(S.uGetPictrueFromAlbum));
                // The avatar is uploaded in the background, so the test polls until the cloud
                // holds the photo's bytes as Base64.
                stack.Until(() => (string)stack.State("cloud.json")["Accounts"][0]["HeadImage"] == Convert.ToBase64String(File.ReadAllBytes(Stack.Photo)));
            }
        }

        [Fact]
        public void MessageCentreMarksReadDeletesAndClears()
        {
            using (var stack = SignedIn())
            {
                // The cloud makes messages from what the gateways report; a test puts them in directly.
                string home = (string)Cloud(stack)["Homes"][0]["Id"];
                AddMessage(stack, home, "/Scene/Exec_Respon", "{\"Data\":{\"ScenesName\":\"GoodNight\"}}");
                AddMessage(stack, home, "/Logic/Execute_Respon", "{\"Data\":{\"LogicName\":\"AwayLogic\"}}");
                stack.Tap("<Item/Message.png>");
                // Waiting for the second message means both rows are loaded before they are
                // counted.
                stack.WaitFor("AwayLogic");
                // Each unread row carries the NewVersion marker, so two posted messages give two
                // markers.
                Assert.Equal(2, stack.Screen.Count(l => l.EndsWith(" <Item/NewVersion.png>")));

                // Opening one row marks only that message as read: one marker remains, and only
                // its topic has IsReading set in the cloud.
                stack.Tap("GoodNight");
                Assert.Single(stack.Screen, l => l.EndsWith(" <Item/NewVersion.png>"));
                Assert.Equal(new[] { "/Scene/Exec_Respon" }, Messages(stack).Where(m => (bool)m["IsReading"]).Select(m => (string)m["Topic"]));
                Menu(stack, S.MsgCenter_AllIsRead);
                Assert.DoesNotContain(stack.Screen, l => l.EndsWith(" <Item/NewVersion.png>"));
                Assert.All(Messages(stack), m => Assert.True((bool)m["IsReading"]));

                // Deleting one of the two rows and confirming leaves one Delete button and one
                // stored message.
                stack.Tap(Stack.Text(S.uDelete));
                stack.Tap(Stack.Text(S.OkMsg));
                Assert.Single(stack.Screen, l => l.EndsWith(" " + Stack.Text(S.uDelete)));
                Assert.Single(Messages(stack));
                Menu(stack, S.MsgCenter_ClearAllMsg);
                Assert.False(stack.Shows(Stack.Text(S.uDelete)));
                Assert.Empty(Messages(stack));
            }
        }

        [Fact]
        public void FailedArmingAndDisarmingShowInTheMessageCentre()
        {
            using (var stack = SignedIn())
            {
                string home = (string)Cloud(stack)["Homes"][0]["Id"];
                // Records of an arming and a disarming that the gateway refused still get a row.
                AddMessage(stack, home, "/Security/EnableMode_Respon", "{\"Data\":{\"ModeId\":1,\"Result\":1}}");
                // The two records differ in their Result value, and each still gets its own row.
                AddMessage(stack, home, "/Security/WithdrawMode_Respon", "{\"Data\":{\"ModeId\":1,\"Result\":2}}");
                stack.Tap("<Item/Message.png>");
                stack.WaitFor(Stack.Text(S.MsgCenter_AbnormalDefenseSettings));
                stack.WaitFor(Stack.Text(S.uRemoveGarrisonFail));
            }
        }

        [Fact]
        public void PersonalInformationLeadsToTheThirdPartyAccounts()
        {
            using (var stack = SignedIn())
            {
                stack.Tap("<ImageView>");
                stack.Tap(Stack.Text(S.uAuthenticatedOtherPartyAccount));
                stack.WaitFor(Stack.Text(S.uPleaseBind));
            }
        }

        [Fact]
        public void FeedbackIsKeptInTheCloud()
        {
            using (var stack = SignedIn())
            {
                stack.Tap(Stack.Text(S.Suggestions));
                stack.Type(Stack.Text(S.uYouSuggestionMsg), "The lights answer slowly");
                stack.Tap(Stack.Text(S.uOptimization));
                stack.Type(Stack.Text(S.uPleaseInputYourContactInformation), "a@b.cn");
                stack.Tap(Stack.Text(S.uSubmit));
                stack.WaitFor(Stack.Text(S.uSubmitSuccessMsg));
                // Assert.Single fails if the cloud holds no feedback entry or more than one.
                var feedback = (JObject)Assert.Single(Cloud(stack)["Feedback"]);
                // The chosen type, uOptimization, is stored as "1".
                Assert.Equal(new[] { "The lights answer slowly", "1", "a@b.cn" }, new[] { "Content", "ContentType", "Email" }.Select(k => (string)feedback[k]));
            }
        }
        [Fact]
        public void PinIsSetChangedAndResetByCodeAndGuardsTheRemoteUnlockSwitch()
        {
            using (var stack = SignedIn())
            {
                // The PIN is set once, then checked after each change against the value the cloud
                // stores.
                stack.SecondAuthentication();
                stack.SetPin("1234");
                stack.WaitFor(Stack.Text(S.uGotoEditor));
                Assert.Equal("1234", Pin(stack));
                // A change asks for the old PIN first: a wrong one is refused, the right one lets the new in.
                stack.Tap(Stack.Text(S.uPasswordAuthentication));
                // 9999 is the wrong old PIN and is refused. 1234 lets the change in, and 5678 is
                // entered once as the new PIN and once to confirm it.
                stack.Pin("9999");
                stack.Pin("1234");
                stack.Pin("5678");
                stack.Pin("5678");
                stack.WaitFor(Stack.Text(S.uGotoEditor));
                Assert.Equal("5678", Pin(stack));
                // Forgotten: a code to the account's phone lets a new PIN in without the old.
                stack.Tap(Stack.Text(S.uPasswordAuthentication));
                // This link is matched by its literal text rather than through Stack.Text.
                stack.Tap("忘记二级密码");
                stack.Tap(Stack.Text(S.StringGetVerificationCode));
                // The code comes from the stack for the account's phone, so the old PIN is never
                // needed.
                stack.Type(Stack.Text(S.StringVerificationCode), stack.VerificationCode(Phone));
                // The Delete key of the PIN pad shows that the code was accepted.
                stack.WaitFor(Stack.Text(S.uDelete));
                stack.Pin("2468");
                stack.Pin("2468");
                stack.WaitFor(Stack.Text(S.uGotoEditor));
                Assert.Equal("2468", Pin(stack));
                // The remote unlock switch turns on only after the PIN: a wrong one is refused.
                stack.Tap("<Item/Switch2.png>");
                // 5678 is the earlier PIN and is now refused.
                stack.Pin("5678");
                stack.WaitFor(Stack.Text(S.uOldPsswordIsError));
                stack.Pin("2468");
                stack.WaitFor("<Item/Switch2.png>");
                // The switch is selected only after the current PIN, 2468, is entered.
                Assert.Contains(stack.Screen, l => l.EndsWith("[tap, selected] <Item/Switch2.png>"));
            }
        }


        /// <summary>Registers an account (the app signs in by itself and makes the first residence) and opens Me</summary>
        static Stack SignedIn()
        {
            var stack = new Stack();
            // Registering also signs in and creates the first home, which the message tests read
            // as Homes[0].
            stack.Register(Phone, "abc12345");
            stack.Tap(Stack.Text(S.Me));
            return stack;
        }

        /// <summary>A choice of the message centre's menu, confirmed</summary>
        static void Menu(Stack stack, int choice)
        {
            stack.Tap("<Item/More.png>");
            stack.Tap(Stack.Text(choice));
            stack.Tap(Stack.Text(S.OkMsg));
            // This pause gives the menu action time to reach the cloud before the tests read
            // cloud.json.
            stack.Send("wait 1");
        }

        static JObject Cloud(Stack stack) => JObject.Parse(File.ReadAllText(Path.Combine(stack.Data, "cloud.json")));

        /// <summary>The account's PIN as the cloud keeps it</summary>
        static string Pin(Stack stack) => (string)Cloud(stack)["Accounts"][0]["StringPwd"];

        static JArray Messages(Stack stack) => (JArray)Cloud(stack)["Messages"];

        static void AddMessage(Stack stack, string home, string topic, string payload)
        {
            using (var http = new HttpClient())
            {
                var body = new JObject { ["HomeId"] = home, ["Topic"] = topic, ["PayloadJson"] = payload }.ToString();
                // .Result blocks until the post finishes, and EnsureSuccessStatusCode throws on a
                // non-success status, which fails the test before anything is tapped.
                http.PostAsync(stack.Server + "/StandIn/AddMessage", new StringContent(body, Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
            }
        }
    }
}
