/*
 * A one-button message dialog whose title, message and confirm text can be set either before or
 * after its views exist. Each setter stores the string and, once Create has looked up the views,
 * also pushes it to the matching view. Create inflates the layout, fills the views and wires the
 * confirm button. A confirm tap passes the dialog and the stored auto-close flag to the registered
 * listener, which decides whether to dismiss it or do more. On each window focus change the width
 * is set to seventy percent of the display width, which requires the context to be an Activity.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using GateWay.Droid.RalmeTorVideo;
using Android.OS;
using Android.App;

namespace GateWay.Droid.RalmeTorVideo.widget
{

    public class TipDiaglog : Android.App.Dialog, View.IOnClickListener, View.IOnTouchListener
    {
        /// <summary>
        /// The dialog never dismisses itself. The receiver gets the dialog, the tapped view and the
        /// flag from SetAutoClose, and must call Dismiss.
        /// </summary>
        public interface OnConfirmClickListener
        {
            void onSureClick(TipDiaglog dialoog, View v, bool bol);
        }

        private string titleText = "提示"; //自定义对话框标题
        private string contentText = ""; //自定义对话框文本
        private string confirmText = "确认"; //自定义对话框的确定按钮名称
        public object Tag;

        Context mContext;
        /// <summary>
        /// Defaults to false. It is only reported to the listener and never acted on here.
        /// </summary>
        private bool isClose;//是否自动关闭dialog
        private TextView contentView;
        private TextView titleView;
        private TextView okView;

        private OnConfirmClickListener onConfirmClickListener;

        /// <summary>
        /// Custom_Dialog supplies the window style.
        /// </summary>
        public TipDiaglog(Context context) : base(context, Resource.Style.Custom_Dialog)
        {
            mContext = context;
        }

        public void SetAutoClose(bool bol)
        {//设置是否自动关闭dialog
            isClose = bol;
        }

        public void SetTitleText(String _titleText)
        {
            titleText = _titleText;
            // Before Create, titleView is null; the value is only stored here and applied when
            // Create runs.
            if (titleView != null)
            {
                titleView.SetText(titleText, null);
            }
        }

        public void SetContentText(String _contentText)
        {
            contentText = _contentText;
            if (contentView != null)
            {
                contentView.SetText(contentText, null);
            }
        }

        public void SetConfirmText(string text)
        {
            confirmText = text;
            if (okView != null)
            {
                okView.SetText(confirmText, null);
            }
        }

        // 初始化界面的确定监听器
        public override void Create()
        {
            base.Create();
            try
            {
                // If the layout lacks one of these ids, the cast or SetText throws. The catch then
                // swallows the exception, leaving later fields null and the confirm button
                // unwired.
                SetContentView(Resource.Layout.custom_dialog6);
                contentView = (TextView)FindViewById(Resource.Id.message);
                titleView = (TextView)FindViewById(Resource.Id.title);
                okView = (TextView)FindViewById(Resource.Id.confirm);
                contentView.SetText(contentText, null);
                titleView.SetText(titleText, null);
                okView.SetText(confirmText, null);

                okView.SetOnTouchListener(this);
                okView.SetOnClickListener(this);
            }
            catch (Exception ex)
            {
                var exception = ex.Message;
            }
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
            try
            {
                // The cast fails for a context that is not an Activity; the exception is swallowed
                // and the window keeps its styled size.
                var display = ((Activity)mContext).WindowManager.DefaultDisplay;
                WindowManagerLayoutParams lp = Window.Attributes;
                Point size = new Point();
                display.GetSize(size);
                // Example: a display 1080 pixels wide gives 1080 * 0.7 = 756, truncated to an int.
                lp.Width = (int)(size.X * 0.7); // 宽度为屏幕宽度的70%
                Window.SetGravity(GravityFlags.Center);
            }
            catch (Exception ex)
            {
                var exception = ex.Message;
            }
        }
        public void SetConfirmClickListener(OnConfirmClickListener l)
        {
            onConfirmClickListener = l;
        }

        public void OnClick(View v)
        {
            // Only the confirm view has this listener attached; with no listener registered, a tap
            // does nothing.
            if (v.Equals(okView))
            {
                if (onConfirmClickListener != null)
                {
                    onConfirmClickListener.onSureClick(this, v, isClose);
                }
            }
        }


        public bool OnTouch(View v, MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                // Swaps the background for the pressed look. Returning false lets the click still
                // reach OnClick.
                v.SetBackgroundResource(Resource.Drawable.input_selected);
            }
            else if (e.Action == MotionEventActions.Up)
            {
                v.SetBackgroundResource(Resource.Drawable.custom_dialog_yes_bg);
            }
            return false;
        }
    }


}
