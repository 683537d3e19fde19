/*
 * With a gateway and a light placed in Hall, the test marks the light offline on the gateway and
 * asks for a resync from the light's More menu, expecting the failure message. Once the light is
 * back online, the same resync must end on the device settings page with no failure shown.
 */
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>A device's bindings written again to it (resync, on the device's settings page).</summary>
    public class ResyncTests
    {
        [Fact]
        public void ResyncFailsWhileTheDeviceIsOffLineAndRunsOnceItIsBack()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800018003", "abc12345");
                s.AddGateway();
                s.PutInRoom("On/off light", "Hall");
                s.Tap(Stack.Text(R.uDevice));
                s.WaitFor("On/off light");
                s.Tap("On/off light");
                // The light goes offline only after its page is open, so the next tap's resync
                // meets an unreachable device.
                s.Gateway("online 00124B00AA000001 0");
                s.Tap("<Item/More.png>");
                s.Tap(Stack.Text(R.Synchronization));
                s.WaitFor(Stack.Text(R.SynchronizationFailed));
                s.Tap(Stack.Text(R.OkMsg));

                s.Gateway("online 00124B00AA000001 1");
                s.Tap("<Item/More.png>");
                s.Tap(Stack.Text(R.Synchronization));
                // The pause gives the resync time to finish before the page and any failure
                // message are checked.
                s.Send("wait 1");
                s.WaitFor(Stack.Text(R.uDeviceSettion));
                Assert.False(s.Shows(Stack.Text(R.SynchronizationFailed)), string.Join("\n", s.Screen));
            }
        }
    }
}
