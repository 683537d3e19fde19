// Stand-in for Mono.Android: android.util (IAttributeSet, DisplayMetrics of the stand-in 1080x1920 screen, density 3); no Java VM.
using Android.Runtime;

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject { }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 3f;
    }
}
