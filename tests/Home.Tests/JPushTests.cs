using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>JPush on the phone: the registration id goes to the cloud at sign-in; an "Offline" notice signs the user out.</summary>
    public class JPushTests
    {
        [Fact]
        public void RegistrationIdReachesTheCloudAndAnOfflineNoticeSignsOut()
        {
            using (var s = new Stack())
            {
                s.Send("push id 1a0018970a1b2c3d");
                s.Register("13800021006", "abc12345");
                Assert.Equal("1a0018970a1b2c3d", (string)s.State("cloud.json")["Accounts"][0]["RegID"]);
                s.Send("push received {\"Type\":\"Offline\"}");
                s.WaitFor(Stack.Text(R.Login));
                Assert.False(s.Shows(Stack.Text(R.Me)));
            }
        }
    }
}
