// Stand-in for Mono.Android: the Android namespace itself (Manifest permission names, android.R) and namespaces the app imports (support library, provider, print, text, webkit, media, ...); no Java VM.
using Android.Content;
using Android.Runtime;

namespace Android
{
    public sealed class Manifest : Java.Lang.Object
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }

    /// <summary>android.R; the app names no id of it.</summary>
    public sealed class Resource { }
}

namespace Android.Support.V4.Content
{
    public class FileProvider : Java.Lang.Object
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
            Android.Net.Uri.Parse("content://" + authority + "/" + file.AbsolutePath.TrimStart('/'));
    }
}

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        public Fragment() { }
        protected Fragment(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

// Namespaces that app files import without naming a type of them; one type each keeps the import valid.
namespace Android.Provider { public sealed class UserDictionary : Java.Lang.Object { } }
namespace Android.Print { public sealed class PrintAttributes : Java.Lang.Object { } }
namespace Android.Text { public class TextUtils : Java.Lang.Object { } }
namespace Android.Text.Method { public class ScrollingMovementMethod : Java.Lang.Object { } }
namespace Android.Webkit { public class WebViewClient : Java.Lang.Object { } }
namespace Android.Views.Animations { public class AnimationUtils : Java.Lang.Object { } }
namespace Android.Views.InputMethods { public sealed class InputMethodManager : Java.Lang.Object { } }
namespace Android.Media { public class MediaPlayer : Java.Lang.Object { } }
namespace Android.Opengl { public class GLES20 : Java.Lang.Object { } }
namespace Android.Database { public interface ICursor : IJavaObject { } }
namespace Android.Animation { public class ValueAnimator : Java.Lang.Object { } }
namespace Javax.Xml.Transform { public class OutputKeys : Java.Lang.Object { } }
