// Stand-in for ZXing.Net.Mobile on Android (namespace ZXing.Mobile): the camera scanner screen
// (MobileBarcodeScanner) and the writer that renders a code to an Android Bitmap (BarcodeWriter,
// BitmapRenderer). ZXing's core (encoding, BitMatrix, Result) is the real ZXing.Net package.
// There is no camera on this machine: a scan ends at once without a result. The renderer draws the
// matrix it is given, black on white.
using System.Threading.Tasks;
using Android.Graphics;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing.Mobile
{
    /// <summary>The scanner screen.</summary>
    public class MobileBarcodeScanner
    {
        /// <summary>Prepares the scanner for the app.</summary>
        public static void Initialize(Android.App.Application application)
        {
        }

        /// <summary>True when CustomOverlay is shown over the camera in place of the default overlay.</summary>
        public bool UseCustomOverlay { get; set; }

        /// <summary>The overlay view.</summary>
        public Android.Views.View CustomOverlay { get; set; }

        /// <summary>Shows the scanner and gives the code read, or null when the scan ends without one: here always null, as no camera is there.</summary>
        public Task<Result> Scan()
        {
            return Task.FromResult<Result>(null);
        }

        /// <summary>Closes the scanner.</summary>
        public void Cancel()
        {
        }

        /// <summary>Turns the flashlight on or off.</summary>
        public void Torch(bool on)
        {
        }
    }

    /// <summary>Writes a code to an Android Bitmap through its Renderer.</summary>
    public class BarcodeWriter : BarcodeWriter<Bitmap>
    {
        public BarcodeWriter()
        {
            Renderer = new BitmapRenderer();
        }
    }

    /// <summary>Renders a code's matrix to an Android Bitmap of the matrix's size.</summary>
    public class BitmapRenderer : IBarcodeRenderer<Bitmap>
    {
        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content)
        {
            return Render(matrix, format, content, null);
        }

        /// <summary>A set bit is a black pixel, the rest are white.</summary>
        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            var bitmap = new Bitmap(matrix.Width, matrix.Height);
            for (int y = 0; y < matrix.Height; y++)
            {
                for (int x = 0; x < matrix.Width; x++)
                    bitmap.SetPixel(x, y, matrix[x, y] ? Color.Black : Color.Rgb(255, 255, 255));
            }
            return bitmap;
        }
    }
}
