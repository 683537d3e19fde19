using Xunit;
using S = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>Sharing part of a residence: the owner shares a room with a member, who uses its devices.</summary>
    public class ShareTests
    {
        const string Light = "On/off light";
        const string Pwd = "abc12345";

        [Fact]
        public void MemberSwitchesTheLightOfASharedRoom()
        {
            using (var owner = new Stack(gateway: true))
            {
                owner.Register("13800009301", Pwd);
                owner.AddGateway();
                owner.PutInRoom(Light, "Hall");
                owner.AddMember("13800009302", Pwd);
                // The member's page: shared content, add, tick the room, share.
                owner.Tap("13800009302");
                owner.Tap(Stack.Text(S.uShared2));
                owner.Tap("<Item/Add.png>");
                owner.WaitFor("Hall");
                // Ticks the room's unselected box.
                owner.Tap("<Item/ItemUnSelected.png>");
                owner.Tap(Stack.Text(S.uShared2));
                owner.WaitFor(Stack.Text(S.uNotCanShardRoomMsg));
                owner.Send("back");
                owner.WaitFor("Hall");

                // This phone has no gateway process of its own and reaches the owner's gateway at
                // the same address.
                using (var member = new Stack(owner))
                {
                    member.SignIn("13800009302", Pwd);
                    member.WaitFor(Stack.Text(S.uWell), 30);
                    member.Tap(Stack.Text(S.uWell));
                    member.Tap(Stack.Text(S.Category));
                    member.Tap("Hall");
                    member.Tap(Stack.Text(S.uFunction));
                    member.WaitFor(Light);
                    member.Tap(Light);
                    member.Tap("<Item/Switch.png>");
                    // Polls the owner's gateway state up to 20 times, 0.2 s each, while the
                    // member's app runs.
                    for (int i = 0; i < 20 && owner.LightOn() != 1; i++)
                        member.Send("wait 0.2");
                    Assert.Equal(1, owner.LightOn());
                }
            }
        }
    }
}
