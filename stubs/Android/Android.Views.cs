// Stand-in for Mono.Android: android.view (View, ViewGroup, listeners, MotionEvent, surfaces, window); no Java VM and no screen.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    /// <summary>A view that keeps its state; nothing is drawn, no layout is inflated and no event is raised.</summary>
    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; }
        public bool Enabled { get; set; } = true;
        public bool Selected { get; set; }
        public ViewStates Visibility { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public event EventHandler Click;
        /// <summary>
        /// The listener is not kept and is not tied to Click. On Android, setting a listener also
        /// makes the view clickable.
        /// </summary>
        public void SetOnClickListener(IOnClickListener l) { }
        public void SetOnTouchListener(IOnTouchListener l) { }

        public void SetBackgroundResource(int resid) { }
        public View FindViewById(int id) => null;
        public T FindViewById<T>(int id) where T : View => null;
        public static View Inflate(Context context, int resource, ViewGroup root) => null;
        public virtual void Draw(Canvas canvas) { }

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// The child is not kept and gets no parent, so adding the same view twice raises no error;
        /// Android throws when a child already has a parent.
        /// </summary>
        public virtual void AddView(View child) { }
        public virtual void RemoveView(View view) { }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    public sealed class LayoutInflater : Java.Lang.Object
    {
        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => null;
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        public MotionEvent(MotionEventActions action) { Action = action; }
        public MotionEventActions Action { get; }
    }

    public enum TextAlignment
    {
        Inherit = 0,
        Gravity = 1,
        TextStart = 2,
        TextEnd = 3,
        Center = 4,
        ViewStart = 5,
        ViewEnd = 6,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        CenterVertical = 16,
        Center = 17,
    }

    public enum SurfaceType
    {
        Normal = 0,
        PushBuffers = 3,
    }

    public interface ISurfaceHolder : IJavaObject
    {
        void AddCallback(ISurfaceHolderCallback callback);
        void SetType(SurfaceType type);
    }

    public interface ISurfaceHolderCallback : IJavaObject
    {
        void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Format format, int width, int height);
        void SurfaceCreated(ISurfaceHolder holder);
        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    /// <summary>No surface is ever created, so no callback is raised.</summary>
    public class SurfaceView : View
    {
        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs) { Holder = new SurfaceHolder(); }
        public ISurfaceHolder Holder { get; }

        sealed class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
        {
            public void AddCallback(ISurfaceHolderCallback callback) { }
            public void SetType(SurfaceType type) { }
        }
    }

    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    /// <summary>The stand-in screen: 1080x1920, as the app's designs.</summary>
    public sealed class Display : Java.Lang.Object
    {
        public void GetSize(Point outSize) { outSize.X = 1080; outSize.Y = 1920; }
    }

    internal sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public class Window : Java.Lang.Object
    {
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        /// <summary>
        /// The gravity is dropped and Attributes is left unchanged; Android stores it in the
        /// window's layout attributes.
        /// </summary>
        public void SetGravity(GravityFlags gravity) { }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
    }
}
