// Stand-in for Mono.Android: android.graphics (Color, Point, Rect, Paint, Canvas, Bitmap sizes read from PNG headers); no Java VM, nothing is drawn.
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
        public static Color White => new Color(-1);
        public static Color Transparent => new Color(0);
    }

    public enum Format
    {
        Unknown = 0,
    }

    public class Point : Java.Lang.Object
    {
        public Point() { }
        public Point(int x, int y) { X = x; Y = y; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    public class PointF : Java.Lang.Object
    {
        public PointF() { }
        public PointF(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    public sealed class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;
    }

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
        public Typeface Typeface { get; private set; }
        public Style PaintStyle { get; private set; } = Style.Fill;
        public void SetStyle(Style style) { PaintStyle = style; }
        public Typeface SetTypeface(Typeface typeface) { Typeface = typeface; return typeface; }
        public float MeasureText(string text) => (text ?? "").Length * TextSize / 2f;

        public sealed class Style : Java.Lang.Object
        {
            public static readonly Style Fill = new Style();
            public static readonly Style Stroke = new Style();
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

    public sealed class Bitmap : Java.Lang.Object
    {
        public Bitmap(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }
    }

    public static class BitmapFactory
    {
        /// <summary>Reads a PNG's width and height from its header; null where the file is missing or not a PNG.</summary>
        public static Bitmap DecodeFile(string pathName)
        {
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
