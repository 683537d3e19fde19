using Newtonsoft.Json.Linq;
using Xunit;
using S = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>Members of a residence: the owner adds an account, manages and removes it; the member sees the residence.</summary>
    public class MemberTests
    {
        const string Owner = "13800000001";
        const string Member = "13800000002";
        const string Pwd = "abc12345";

        [Fact]
        public void AddedMemberSeesTheSharedResidence()
        {
            using (var owner = OwnerWithMember())
            using (var member = new Stack(owner))
            {
                // The member signs in on their own phone: the owner's residence is theirs to use, as a member.
                SignInAsMember(member);
                Assert.True(member.Shows(Stack.Text(S.uMyHome)));
                member.Tap(Stack.Text(S.Me));
                member.WaitFor(Stack.Text(S.uResidence));
                Assert.Contains(member.Screen, l => l.EndsWith(". " + Stack.Text(S.uMember)));
                Assert.False(member.Shows(Stack.Text(S.Administrator)));
            }
        }

        [Fact]
        public void RemovedMemberLosesTheResidence()
        {
            using (var owner = OwnerWithMember())
            using (var member = new Stack(owner))
            {
                Promote(owner);

                // The member uses the residence on their own phone while the owner removes them.
                member.SignIn(Member, Pwd);
                member.WaitFor(Stack.Text(S.uWell), 30);
                owner.Tap(Stack.Text(S.RemoveBotton));
                owner.Tap(Stack.Text(S.OkMsg));
                owner.WaitFor(Stack.Text(S.MenberManagement));
                Assert.False(owner.Shows(Member));
                // The cloud's push signs the member out with the app's message; the cloud keeps no member.
                member.WaitFor(Stack.Text(S.uShardResidenceHadDeletePleaseTakeToAdmin));
                member.WaitFor(Stack.Text(S.LoginByCode));
                Assert.Empty((JArray)owner.State("cloud.json")["Members"]);
            }
        }

        [Fact]
        public void MemberLeavesTheSharedResidence()
        {
            using (var owner = OwnerWithMember())
            using (var member = new Stack(owner))
            {
                // Invited before ever signing in, the member has only the shared residence on the phone.
                SignInAsMember(member);
                member.Tap(Stack.Text(S.Me));
                member.Tap(Stack.Text(S.uResidence));
                member.WaitFor(Stack.Text(S.uNowResidence));
                member.Tap(Stack.Text(S.uMyHome));
                member.Tap(Stack.Text(S.Online_delete));
                member.Tap(Stack.Text(S.OkMsg));
                // Left, the member is asked to sign in again.
                member.WaitFor("'" + Member + "' (" + Stack.Text(S.PleaseInputPhoneNum) + ")");
                // Signing in again, the member lands in a home of their own: Me shows the owner's rows.
                member.SignIn(Member, Pwd);
                member.WaitFor(Stack.Text(S.Me), 30);
                member.Tap(Stack.Text(S.Me));
                member.WaitFor(Stack.Text(S.uDevice));
                Assert.Contains(member.Screen, l => l.EndsWith("[tap] " + Stack.Text(S.uMember)));
            }
        }

        /// <summary>The member signs in on a phone and passes the residence's welcome.</summary>
        static void SignInAsMember(Stack member)
        {
            member.SignIn(Member, Pwd);
            member.WaitFor(Stack.Text(S.uWell), 30);
            member.Tap(Stack.Text(S.uWell));
        }

        [Fact]
        public void MemberIsPromotedDemotedAndLosesRemoteControl()
        {
            using (var owner = OwnerWithMember())
            {
                Promote(owner);
                Assert.Equal(1, (int)Kept(owner)["AccountType"]);
                owner.Tap("<Item/HadAuthority.png>");
                Assert.True(owner.Shows(Stack.Text(S.uDownSubAccountLevel).Replace("{0}", Member)), string.Join("\n", owner.Screen));
                owner.Tap(Stack.Text(S.OkMsg));
                owner.WaitFor(Stack.Text(S.uMemberAuthorizationSuccess));
                owner.Tap(Stack.Text(S.uConfirm1));
                owner.WaitFor("<Item/NotAuthority.png>");
                Assert.Equal(0, (int)Kept(owner)["AccountType"]);
                // Remote control is allowed to a new member; the switch takes it away.
                Assert.True((bool)Kept(owner)["IsAllowRemoteCtrl"]);
                owner.Tap("<Item/Switch2.png>");
                Assert.False((bool)Kept(owner)["IsAllowRemoteCtrl"]);
            }
        }

        /// <summary>From the member list: the member made an administrator, the success page confirmed.</summary>
        static void Promote(Stack owner)
        {
            owner.Tap(Member);
            owner.WaitFor("<Item/NotAuthority.png>");
            owner.Tap("<Item/NotAuthority.png>");
            owner.Tap(Stack.Text(S.OkMsg));
            owner.WaitFor(Stack.Text(S.uSubAccountLevelIsUp));
            Assert.True(owner.Shows(Stack.Text(S.uMemberHadActionAuthority)));
            owner.Tap(Stack.Text(S.uConfirm1));
        }

        /// <summary>The owner registers on the phone and adds the member; the stack is left on the member list.</summary>
        static Stack OwnerWithMember()
        {
            var owner = new Stack();
            owner.Register(Owner, Pwd);
            owner.AddMember(Member, Pwd);
            Assert.True(owner.Shows(Member));
            return owner;
        }

        /// <summary>The member as the cloud keeps it</summary>
        static Newtonsoft.Json.Linq.JToken Kept(Stack owner) => Assert.Single(owner.State("cloud.json")["Members"]);
    }
}
