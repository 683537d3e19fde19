// Stand-in for Mono.Android: android.graphics (Color, Point, Rect, Paint, Canvas, Bitmap: size read from a PNG header, a missing picture a blank placeholder, pixels written as PNG); no Java VM, nothing is drawn.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb) { ToArgb = argb; }
        public int ToArgb { get; }
        public static Color Rgb(int red, int green, int blue) => new Color(unchecked((int)0xFF000000) | (red << 16) | (green << 8) | blue);
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color Transparent => new Color(0);
    }

    public enum Format
    {
        Unknown = 0,
    }

    public class Point : Java.Lang.Object
    {
        public int X { get; set; }
        public int Y { get; set; }
    }

    public class PointF : Java.Lang.Object { }

    public sealed class Rect : Java.Lang.Object { }

    public class Typeface : Java.Lang.Object
    {
        public static Typeface DefaultBold { get; } = new Typeface();
    }

    /// <summary>Keeps its settings; text width is estimated as half the text size per character.</summary>
    public class Paint : Java.Lang.Object
    {
        public bool AntiAlias { get; set; }
        public Color Color { get; set; }
        public int Alpha { get; set; } = 255;
        public float TextSize { get; set; } = 12f;
        public void SetStyle(Style style) { }
        public Typeface SetTypeface(Typeface typeface) => typeface;
        public float MeasureText(string text) => (text ?? "").Length * TextSize / 2f;

        public sealed class Style : Java.Lang.Object
        {
            public static readonly Style FillAndStroke = new Style();
        }
    }

    /// <summary>A canvas the size of the stand-in screen; drawing does nothing.</summary>
    public class Canvas : Java.Lang.Object
    {
        public int Width { get; } = 1080;
        public int Height { get; } = 1920;
        public void DrawRect(float left, float top, float right, float bottom, Paint paint) { }
        public void DrawText(string text, float x, float y, Paint paint) { }
    }

    /// <summary>ARGB pixels of the given size (transparent until set); Compress writes them as a PNG.</summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        int[] pixels;
        public Bitmap(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }

        int[] Pixels => pixels ??= new int[Width * Height];
        public void SetPixel(int x, int y, Color color) { Pixels[y * Width + x] = color.ToArgb; }

        /// <summary>Writes the pixels as a PNG (the only format written here) and returns true.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            var raw = new MemoryStream();
            for (int y = 0; y < Height; y++)
            {
                raw.WriteByte(0);
                for (int x = 0; x < Width; x++)
                {
                    int c = Pixels[y * Width + x];
                    raw.WriteByte((byte)(c >> 16)); raw.WriteByte((byte)(c >> 8)); raw.WriteByte((byte)c); raw.WriteByte((byte)(c >> 24));
                }
            }
            var z = new MemoryStream();
            using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            stream.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var ihdr = new byte[13];
            Be(ihdr, 0, Width); Be(ihdr, 4, Height); ihdr[8] = 8; ihdr[9] = 6;
            Chunk(stream, "IHDR", ihdr);
            Chunk(stream, "IDAT", z.ToArray());
            Chunk(stream, "IEND", new byte[0]);
            return true;
        }

        static void Be(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            Be(head, 0, data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= i < 8 ? head[i] : data[i - 8];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            var tail = new byte[4];
            Be(tail, 0, (int)~crc);
            s.Write(tail, 0, 4);
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            public static readonly CompressFormat Png = new CompressFormat();
        }
    }

    public static class BitmapFactory
    {
        /// <summary>Size of the blank placeholder that stands for a missing picture.</summary>
        public const int PlaceholderSize = 200;

        /// <summary>
        /// Reads a PNG's width and height from its header; null where the file is not a PNG. The app's
        /// pictures are art that the project doesn't ship: a missing one (no path, no file) decodes as a
        /// blank placeholder of PlaceholderSize square.
        /// </summary>
        public static Bitmap DecodeFile(string pathName)
        {
            if (string.IsNullOrEmpty(pathName) || !File.Exists(pathName)) return new Bitmap(PlaceholderSize, PlaceholderSize);
            try
            {
                var head = new byte[24];
                using (var fs = File.OpenRead(pathName))
                {
                    if (fs.Read(head, 0, 24) < 24 || head[1] != 'P' || head[2] != 'N' || head[3] != 'G') return null;
                }
                int w = (head[16] << 24) | (head[17] << 16) | (head[18] << 8) | head[19];
                int h = (head[20] << 24) | (head[21] << 16) | (head[22] << 8) | head[23];
                return new Bitmap(w, h);
            }
            catch (IOException) { return null; }
            catch (UnauthorizedAccessException) { return null; }
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }

    public class GradientDrawable : Drawable { }
}
