// Stand-in for Mono.Android: android.util (IAttributeSet, DisplayMetrics of the 1080x1920 stand-in screen); no Java VM.
using Android.Runtime;

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject { }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 3f;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
    }
}
