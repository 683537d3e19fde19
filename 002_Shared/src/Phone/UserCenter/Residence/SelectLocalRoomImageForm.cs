/*
 * Lets the user pick one of the bundled room pictures. It lays out 22 images, RoomIcon/0.jpg to
 * RoomIcon/21.jpg, two per row, each covered by a tinted overlay that takes the tap. A tap passes
 * that picture's path to FinishSelectEvent, if one is set, and closes the form; closing also
 * clears the callback.
 */
using System;
using Shared.Common;

namespace Shared.Phone.UserCenter.Residence
{
    /// <summary>
    /// SelectLocalRoomImageForm
    /// </summary>
    public class SelectLocalRoomImageForm : EditorCommonForm
    {
        /// <summary>
        /// FinishSelectEvent
        /// </summary>
        public Action<string> FinishSelectEvent;

        /// <summary>
        /// ShowForm
        /// </summary>
        public void ShowForm()
        {
            InitMiddleFrame();
            SetTitleText(Language.StringByID(R.MyInternationalizationString.LocalPicture));
        }

        void InitMiddleFrame()
        {
            ClearBodyFrame();

            VerticalListControl nListView = new VerticalListControl();
            nListView.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(nListView);

            //图片区域，前后各1个图片,两边的空间简单,图片间距58
            int imageHeight = GetPictrueRealSize(311);
            int imageWidth = GetPictrueRealSize(467);
            int xSpace = GetPictrueRealSize(58);

            // The outer margins are xSpace each, and the gap between the two columns takes
            // whatever width remains.
            int centerXSpace = nListView.Width - xSpace * 2 - imageWidth * 2;

            FrameLayout pControl = null;
            // Even indexes start a new row frame and go in the left column, odd ones go on the
            // right, so 22 images give 11 rows.
            for (int i = 0; i < 22; ++i)
            {
                ImageView btnIcon = new ImageView();
                if (i % 2 == 0)
                {
                    btnIcon.X = xSpace;

                    pControl = new FrameLayout();
                    // Row height adds the 58 top spacing above the image.
                    pControl.Height = imageHeight + Application.GetRealHeight(58);
                    nListView.AddChidren(pControl);
                }
                else
                {
                    btnIcon.X = xSpace + imageWidth + centerXSpace;
                }

                btnIcon.Y = Application.GetRealHeight(58);
                btnIcon.Width = imageWidth;
                btnIcon.Height = imageHeight;
                btnIcon.ImagePath = string.Format("RoomIcon/{0}.jpg", i);
                btnIcon.Radius = (uint)Application.GetRealHeight(17);
                pControl.AddChidren(btnIcon);

                // Added after the image with the same bounds and radius, so this overlay is what
                // receives the tap.
                FrameLayout pZhezhaoControl = new FrameLayout();
                pZhezhaoControl.Width = btnIcon.Width;
                pZhezhaoControl.Height = btnIcon.Height;
                pZhezhaoControl.Y = btnIcon.Y;
                pZhezhaoControl.X = btnIcon.X;
                pZhezhaoControl.Radius = (uint)Application.GetRealHeight(17);
                pZhezhaoControl.BackgroundColor = UserCenterColor.Current.PictrueZhezhaoColor;
                pControl.AddChidren(pZhezhaoControl);

                pZhezhaoControl.MouseUpEventHandler += new System.EventHandler<MouseEventArgs>((object sender, MouseEventArgs e) =>
                {
                    if (FinishSelectEvent != null)
                    {
                        FinishSelectEvent(btnIcon.ImagePath);
                    }
                    // The form closes even when no listener is set.
                    CloseForm();
                });
            }

            // Bottom spacer so the last row keeps the same gap below it.
            FrameLayout pPaddingControl = new FrameLayout();
            pPaddingControl.Height = Application.GetRealHeight(58);
            nListView.AddChidren(pPaddingControl);
        }

        /// <summary>
        /// Drops the caller's callback before base cleanup, so the closed form holds no reference
        /// to it.
        /// </summary>
        public override void CloseFormBefore()
        {
            FinishSelectEvent = null;
            base.CloseFormBefore();
        }
    }
}
