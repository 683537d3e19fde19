/*
 * Wraps ZXing for two jobs: scanning a QR code through the camera with a custom overlay, and
 * rendering text as a QR code PNG. A scan first goes through the current BaseActivity's SetCamera
 * callback, then reports the decoded text, or null, to the caller's action.
 */
using System;
using System.IO;
using ZXing.Mobile;
using ZXing;
using Android.Graphics;
using Android.Content;
using Android.Widget;
using Android.Net.Wifi;
using Android.Views;

namespace Shared
{
    public static class QRCode
    {
        /// <summary>
        /// Created on the first scan whose callback flag is true and reused afterwards, so the
        /// overlay texts passed on later calls are not applied.
        /// </summary>
        static MobileBarcodeScanner scanner;

        public static void ScanQRcode(Action<string> action, string cancel = "取消", string flashText = "闪光灯", string titleText = "二维码扫描")
        {
            (Application.Activity as BaseActivity).SetCamera(async (obj) =>
            {
                // A false flag skips the scanner and reports null straight away.
                if (obj)
                {
                    if (scanner == null)
                    {
                        MobileBarcodeScanner.Initialize(Application.Activity.Application);
                        var customOverlay = new GateWay.Droid.ZXingCustomScanView(Application.Activity.Application);
                        customOverlay.cancelTextView.Text = cancel;
                        customOverlay.flashTextView.Text = flashText;
                        customOverlay.titleTextView.Text = titleText;

                        bool bOn = false;
                        scanner = new MobileBarcodeScanner()
                        {
                            UseCustomOverlay=true,
                            CustomOverlay =customOverlay,
                        };

                        customOverlay.OnCancel += () =>
                        {
                            scanner?.Cancel();
                        };
                        customOverlay.OnTorch += () =>
                        {
                            // bOn is captured by the handler, so each tap flips the torch state
                            // kept since the scanner was built.
                            bOn = !bOn;
                            scanner?.Torch(bOn);
                        };
                    }

                    var result = await scanner.Scan();

                    // A cancelled scan comes back as null, which is passed on the same way as a
                    // failed one.
                    if (result != null)
                    {
                        action?.Invoke(result.Text);
                    }
                    else
                    {
                        action?.Invoke(null);
                    }
                }
                else
                {
                    action?.Invoke(null);
                }
            });
        }

        public static byte[] BytesFromText(string text, int width = 300, int height = 300)
        {
            var writer = new BarcodeWriter()
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new ZXing.Common.EncodingOptions
                {
                    Width = width,
                    Height = height,
                    Margin = 0
                }
            };
            // BitmapRenderer makes Write return an Android Bitmap. Margin 0 leaves no quiet-zone
            // border around the code.
            writer.Renderer = new BitmapRenderer();

            Bitmap bitmap = writer.Write(text);
            using (MemoryStream ms = new MemoryStream())
            {
                // PNG is lossless, so the quality argument of 100 has no effect on the output.
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, ms);
                ms.Position = 0;
                return ms.ToArray();
            }
        }
    }
}
