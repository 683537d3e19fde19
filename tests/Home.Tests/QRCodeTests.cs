using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>My account's QR code, as another phone reads it off the screen.</summary>
    public class QRCodeTests
    {
        [Fact]
        public void MyQRCodeReadsAsMyAccount()
        {
            using (var s = new Stack())
            {
                s.Register("13800021008", "abc12345");
                s.Tap(Stack.Text(R.Me));
                s.Tap("<ImageView>");
                s.Tap(Stack.Text(R.uQRCode));
                s.Send("scan");
                Assert.Contains("scanned: 13800021008", s.Screen);
            }
        }
    }
}
