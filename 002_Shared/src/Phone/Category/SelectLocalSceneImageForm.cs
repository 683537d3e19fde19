/*
 * Lets the user pick one of 14 built-in scene images laid out two per row, and hands the chosen
 * image path to FinishSelectEvent before closing. Call ShowForm to build the list. The event is
 * cleared when the form closes, so no later call reaches the caller.
 */
using System;
using ZigBee.Device;
using Shared.Phone.UserCenter;
using Android.Text;
using StringId = Shared.R.MyInternationalizationString;

namespace Shared.Phone.Category
{
    public class SelectLocalSceneImageForm : EditorCommonForm
    {
        public System.Action<string> FinishSelectEvent;

        public void ShowForm()
        {
            InitMiddleFrame();
            this.SetTitleText(Language.StringByID(StringId.SelectLocalImage));
        }

        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();
            var mainControl = new VerticalListControl(RowDirection.Vertical);
            mainControl.Height = this.bodyFrameLayout.Height;
            this.bodyFrameLayout.AddChidren(mainControl);

            var rowbuttonHeight = GetPictrueRealSize(220);
            var buttonWidth = GetPictrueRealSize(463);
            var btngap = GetPictrueRealSize(40);
            // This is the space left between the two columns. The right image's X then works out
            // to width minus gap minus image width, which leaves the same 40-unit margin on both
            // sides.
            var btnContinueGap = mainControl.Width - btngap * 2 - buttonWidth * 2;

            FrameLayout leftContentFrame = null;
            FrameLayout rightContentFrame = null;
            // Images run from 0 to 13. Each even index starts a new row frame and goes on the
            // left, and the next odd index joins that row on the right, so 14 images make 7 rows.
            for (int i = 0; i < 14; i++)
            {
                var btnIcon = new ImageView();
                btnIcon.Y = Application.GetRealHeight(58);
                btnIcon.Width = buttonWidth;
                btnIcon.Height = rowbuttonHeight;
                btnIcon.ImagePath = $"SceneIcon/{i}.png";
                btnIcon.Radius = (uint)Application.GetRealHeight(17);
                if (i % 2 == 0)
                {
                    btnIcon.X = btngap;
                    leftContentFrame = new FrameLayout();
                    leftContentFrame.Height = rowbuttonHeight + Application.GetRealHeight(58);
                    mainControl.AddChidren(leftContentFrame);
                }
                else
                {
                    btnIcon.X = btngap + buttonWidth + btnContinueGap;
                }
                leftContentFrame.AddChidren(btnIcon);

                // A shaded mask the size of the image sits over it and receives the tap.
                var maskFrame = new FrameLayout();
                maskFrame.Width = btnIcon.Width;
                maskFrame.Height = btnIcon.Height;
                maskFrame.Y = btnIcon.Y;
                maskFrame.X = btnIcon.X;
                maskFrame.Radius = (uint)Application.GetRealHeight(17);
                maskFrame.BackgroundColor = UserCenterColor.Current.PictrueZhezhaoColor;
                leftContentFrame.AddChidren(maskFrame);
                maskFrame.SetViewShadow(true, 5);

                maskFrame.MouseUpEventHandler += delegate (object sender, MouseEventArgs e)
                {
                    // Reports the image path, for example SceneIcon/3.png for the fourth image,
                    // then closes the form.
                    if (FinishSelectEvent != null)
                    {
                        FinishSelectEvent(btnIcon.ImagePath);
                    }
                    this.CloseForm();
                };
            }

            // A final empty frame, 58 high, after the seven rows adds spacing at the bottom.
            rightContentFrame = new FrameLayout();
            rightContentFrame.Height = Application.GetRealHeight(58);
            mainControl.AddChidren(rightContentFrame);
        }

        public override void CloseFormBefore()
        {
            this.FinishSelectEvent = null;
            base.CloseFormBefore();
        }
    }
}
