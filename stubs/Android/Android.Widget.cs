// Stand-in for Mono.Android: android.widget (layouts, TextView keeping its text, ImageView); no Java VM and no screen.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Text { get; set; }
        public void SetText(string text, BufferType type) { Text = text; }
        /// <summary>
        /// The color is ignored in this stub; Android's TextView sets its text color.
        /// </summary>
        public void SetTextColor(Color color) { }

        public sealed class BufferType : Java.Lang.Object
        {
            public static readonly BufferType Normal = new BufferType();
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// The resource id is ignored in this stub; Android's ImageView shows that drawable.
        /// </summary>
        public void SetImageResource(int resId) { }
    }
}
