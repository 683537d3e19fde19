// Part of the stand-in for the phone (Android): the screen's pixels of a picture the app shows as PNG bytes,
// so that the host can read a code on the screen as another phone's camera would (scan).
using System;
using System.IO;
using System.IO.Compression;

namespace AndroidHost
{
    /// <summary>Reads 8-bit RGB and RGBA PNGs (not interlaced); other pictures give null.</summary>
    public static class Png
    {
        /// <summary>The picture's pixels as RGBA bytes, row by row, on a white margin of a tenth of its size a side (the screen around it).</summary>
        public static (byte[] Rgba, int Width, int Height)? Read(byte[] png)
        {
            if (png.Length < 33 || png[1] != 'P' || png[2] != 'N' || png[3] != 'G')
                return null;
            int width = 0, height = 0, channels = 0;
            var data = new MemoryStream();
            for (int at = 8; at + 8 <= png.Length;)
            {
                int length = Be(png, at);
                string type = System.Text.Encoding.ASCII.GetString(png, at + 4, 4);
                if (type == "IHDR")
                {
                    width = Be(png, at + 8);
                    height = Be(png, at + 12);
                    channels = png[at + 17] == 6 ? 4 : png[at + 17] == 2 ? 3 : 0;
                    if (png[at + 16] != 8 || png[at + 20] != 0)
                        return null;
                }
                else if (type == "IDAT")
                    data.Write(png, at + 8, length);
                at += 12 + length;
            }
            if (channels == 0 || width <= 0 || height <= 0)
                return null;
            var raw = new MemoryStream();
            data.Position = 0;
            using (var z = new ZLibStream(data, CompressionMode.Decompress))
                z.CopyTo(raw);
            var bytes = raw.ToArray();
            int stride = width * channels;
            if (bytes.Length < height * (stride + 1))
                return null;
            int margin = Math.Max(width, height) / 10, outWidth = width + 2 * margin, outHeight = height + 2 * margin;
            var rgba = new byte[outWidth * outHeight * 4];
            Array.Fill(rgba, (byte)255);
            var previous = new byte[stride];
            for (int y = 0; y < height; y++)
            {
                var row = new byte[stride];
                int filter = bytes[y * (stride + 1)];
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= channels ? row[i - channels] : 0, b = previous[i], c = i >= channels ? previous[i - channels] : 0;
                    int x = bytes[y * (stride + 1) + 1 + i];
                    row[i] = (byte)(filter == 1 ? x + a : filter == 2 ? x + b : filter == 3 ? x + (a + b) / 2 : filter == 4 ? x + Paeth(a, b, c) : x);
                }
                for (int x = 0; x < width; x++)
                {
                    int to = ((y + margin) * outWidth + x + margin) * 4;
                    Array.Copy(row, x * channels, rgba, to, 3);
                    rgba[to + 3] = channels == 4 ? row[x * channels + 3] : (byte)255;
                }
                previous = row;
            }
            return (rgba, outWidth, outHeight);
        }

        static int Paeth(int a, int b, int c)
        {
            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
        }

        static int Be(byte[] b, int i) => (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];
    }
}
