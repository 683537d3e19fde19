/*
 * Provides two custom views for a ZXing scan screen. The first is a layout-backed bar with title,
 * cancel and flash labels; tapping cancel or flash raises OnCancel or OnTorch. The second is an
 * overlay that darkens the screen around a centred square scan window, outlines the window in
 * white and marks its corners in blue. The overlay recomputes its geometry from the canvas on
 * every Draw, so it follows the view's size. Corner length, line width and text size are computed
 * once from the display density.
 */
using System;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Content;
using Android.Util;

namespace GateWay.Droid
{
    /// <summary>
    /// zxing扫码界面文字等
    /// </summary>
    public class ZXingCustomScanView : RelativeLayout
    {
        /// <summary>
        /// When no handler is assigned, the null-conditional Invoke makes a tap do nothing.
        /// </summary>
        public Action OnCancel;
        public Action OnTorch;

        public TextView cancelTextView;
        public TextView flashTextView;
        public TextView titleTextView;
        string cancelText = "Cancel";
        string flashText = "Flash";
        public ZXingCustomScanView(Context context) : base(context)
        {
            View.Inflate(context, Resource.Layout.zxing_scan, this);

            titleTextView = FindViewById<TextView>(Resource.Id.zxingscantitle);
            cancelTextView = FindViewById<TextView>(Resource.Id.zxingscantitlecancel);
            // The constructor writes the default labels to the views; the properties below later
            // update both the field and the view.
            cancelTextView.Text = cancelText;
            flashTextView = FindViewById<TextView>(Resource.Id.zxingscantitleflash);
            flashTextView.Text = flashText;
            cancelTextView.Click += Cancel_Click;
            flashTextView.Click += Flash_Click;
        }

        public string CancelText
        {
            get { return cancelText; }
            set
            {
                cancelText = value;
                cancelTextView.Text = cancelText;
            }
        }
        public string FlashText
        {
            get { return flashText; }
            set
            {
                flashText = value;
                flashTextView.Text = flashText;
            }
        }

        void Flash_Click(object sender, EventArgs e)
        {
            OnTorch?.Invoke();
        }

        void Cancel_Click(object sender, EventArgs e)
        {
            OnCancel?.Invoke();
        }
    }
    /// <summary>
    /// zxing扫码界面样式
    /// </summary>
    public class ZXingOverlayView : View
    {
        public ZXingOverlayView(Context context): base(context)
        {
            InitData(context);
        }

        public ZXingOverlayView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InitData(context);
        }

        private float screenRate;
        private float lineWidth;
        private float textSize;
        private float left;      //矩形框左侧到屏幕边缘的距离
        private float width;     //矩形框的边长

        private float height;    //屏幕的高
        private float top;       //矩形框顶部到屏幕顶部的距离
        private Paint paint;

        public override void Draw(Canvas canvas)
        {
            // The scan window is a square three quarters of the canvas width, centred both ways. A
            // 1080 x 1920 canvas gives left 135, width and height 756, and top (1920 - 756) / 2 =
            // 582.
            left = canvas.Width * 0.125f;
            width = canvas.Width * 0.75f;
            height = canvas.Width * 0.75f;
            top = (canvas.Height - height) / 2f;
            // A fresh Paint is built on each draw, and every helper sets its own colour before
            // drawing.
            paint = new Paint() { AntiAlias = true };
            paint.SetStyle(Paint.Style.FillAndStroke);

            // Drawing order matters: the dim bands first, then the window, then the white border,
            // then the blue corners on top of it.
            AddScreenFillRect(canvas);
            AddCenterClearRect(canvas);
            AddWhiteCanvas(canvas);
            AddCornerLineWithCanvas(canvas);
        }

        private void InitData(Context context)
        {
            //根据不同分辨率，计算线条宽度，获取边角的长度。
            screenRate = 15 * context.Resources.DisplayMetrics.Density;
            // All sizes scale with density. At a density of 3, the corner arms are 45 pixels long,
            // the lines are 6 pixels thick and the text is 48 pixels.
            lineWidth = 2 * context.Resources.DisplayMetrics.Density;
            textSize = 16 * context.Resources.DisplayMetrics.Density;
        }

        //绘制灰色遮罩背景
        private void AddScreenFillRect(Canvas canvas)
        {
            // An alpha of 128 gives half-transparent black. The four bands cover the areas above,
            // left of, right of and below the window, leaving the window itself undimmed.
            paint.Color = Color.Black;
            paint.Alpha = 128;
            canvas.DrawRect(0, 0, canvas.Width, top, paint);
            canvas.DrawRect(0, top, left, top + width, paint);
            canvas.DrawRect(width + left, top, canvas.Width, top + width, paint);
            canvas.DrawRect(0, top + width, canvas.Width, canvas.Height, paint);
        }

        private void AddCenterClearRect(Canvas canvas)
        {
            paint.Color = Color.Transparent;
            // The window is already clear because the bands skip it. Drawing a transparent colour
            // with normal blending leaves its pixels unchanged.
            canvas.DrawRect(left, top, left + width, top + width, paint);
        }
        //绘制白色外边框
        private void AddWhiteCanvas(Canvas canvas)
        {
            paint.Color = Color.Rgb(255, 255, 255);
            // Draws a 2-pixel border on each side. The right and bottom strips sit just outside
            // the window edge.
            canvas.DrawRect(left, top, left + width, top + 2, paint);
            canvas.DrawRect(left, top, left + 2, top + height, paint);
            canvas.DrawRect(left + width, top, left + width + 2, top + height, paint);
            canvas.DrawRect(left, top + height, left + width, top + height + 2, paint);
        }

        //绘制四个角的颜色
        private void AddCornerLineWithCanvas(Canvas canvas)
        {
            // Each corner gets two bars, screenRate long and lineWidth thick. The right-hand
            // vertical bars start at left + width, outside the window, next to the white border.
            paint.Color = Color.Rgb(22, 118, 188);
            //左上角
            canvas.DrawRect(left, top, left + screenRate, top + lineWidth, paint);
            canvas.DrawRect(left, top, left + lineWidth, top + screenRate, paint);
            //右上角
            canvas.DrawRect(left + width - screenRate, top, left + width, top + lineWidth, paint);
            canvas.DrawRect(left + width, top, left + width + lineWidth, top + screenRate, paint);
            //左下角
            canvas.DrawRect(left, top + width, left + screenRate, top + width + lineWidth, paint);
            canvas.DrawRect(left, top + width - screenRate, left + lineWidth, top + width, paint);
            //右下角
            canvas.DrawRect(left + width - screenRate, top + width, left + width + lineWidth, top + width + lineWidth, paint);
            canvas.DrawRect(left + width, top + width - screenRate, left + width + lineWidth, top + width + lineWidth, paint);
        }
        private void AddTextWithCanvas(Canvas canvas)
        {
            //绘制扫描区下文字
            paint.Color = Color.Rgb(255, 255, 255);
            paint.SetTypeface(Typeface.DefaultBold);
            paint.TextSize = textSize;
            String text = "BottomText";
            float tWidth = paint.MeasureText(text);
            // The label is centred horizontally, with its baseline one text size below the window.
            // A 200-pixel-wide text on a 1080 canvas starts at x = 440.
            canvas.DrawText(text, (canvas.Width - tWidth) / 2, top + width + textSize, paint);
        }
    }
}
