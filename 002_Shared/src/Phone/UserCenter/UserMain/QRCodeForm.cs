/*
 * Draws a dialog card showing the user's round avatar, user name, a QR code that encodes the
 * account, and a tip line. The card is built from a dark top band and a white bottom band with
 * rounded corners. Square middle sections cover the inner halves of those bands, so only the outer
 * corners of the card look rounded.
 */
using Shared.Common;
using Shared.IO;
using Android.Graphics;
using Newtonsoft.Json;

namespace Shared.Phone.UserCenter.UserMain
{
    public class QRCodeForm : DialogCommonForm
    {
        public void ShowForm()
        {
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            // One radius is shared by the outer card and both end bands.
            uint radi = (uint)GetRealSizeEx(17);
            
            FrameLayout frame = new FrameLayout();
            frame.Width = GetRealSizeEx(688);
            frame.Height = GetRealSizeEx(968);
            frame.Y = GetRealHeight(498);
            frame.Gravity = Gravity.CenterHorizontal;
            frame.Radius = radi;
            bodyFrameLayout.AddChidren(frame);

            FrameLayout frameCell = new FrameLayout();           
            frameCell.Height = GetRealSizeEx(100);
            frameCell.BackgroundColor = 0xFF232323;
            frameCell.Radius = radi;
            frame.AddChidren(frameCell);

            FrameLayout frameCell1 = new FrameLayout();
            frameCell1.Y = frame.Height - GetRealSizeEx(100);
            frameCell1.Height = GetRealSizeEx(100);
            frameCell1.BackgroundColor = UserCenterColor.Current.White;
            frameCell1.Radius = radi;
            frame.AddChidren(frameCell1);

            // In unscaled units: the top band spans 0–100, and this section covers 50–274, hiding
            // the band's lower rounded corners. The white section then runs 274–918, which reaches
            // halfway into the bottom band at 868–968.
            FrameLayout frameMiddleTop = new FrameLayout();
            frameMiddleTop.Height = GetRealSizeEx(274) - frameCell.Height / 2;
            frameMiddleTop.Y = frameCell.Height / 2;
            frameMiddleTop.BackgroundColor = 0xFF232323;
            frame.AddChidren(frameMiddleTop);

            FrameLayout frameMiddleBottom = new FrameLayout();
            frameMiddleBottom.Height = GetRealSizeEx(694) - frameCell1.Height / 2;
            frameMiddleBottom.Y = frameMiddleTop.Bottom;
            frameMiddleBottom.BackgroundColor = UserCenterColor.Current.White;
            frame.AddChidren(frameMiddleBottom);

            ImageView picUserIcon = new ImageView();
            picUserIcon.Height = GetRealSizeEx(294);
            picUserIcon.Width = GetRealSizeEx(294);
            picUserIcon.Radius = (uint)(GetRealSizeEx(294)) / 2;
            // Moved up by half its size so that it sits centred across the dark/white boundary.
            // Its radius of half the size makes it a circle.
            picUserIcon.Y = frameMiddleBottom.Y - GetRealSizeEx(294) / 2;
            picUserIcon.Gravity = Gravity.CenterHorizontal;
            picUserIcon.ImageBytes = FileUtils.ReadFile(UserCenterResourse.UserInfo.UserIconFile);
            frame.AddChidren(picUserIcon);

            NormalViewControl btnUserName = new NormalViewControl(frame.Width, GetRealHeight(50), false);
            btnUserName.IsBold = true;
            btnUserName.Y =picUserIcon.Bottom + GetRealSizeEx(23);
            btnUserName.Text = UserCenterResourse.UserInfo.UserName;
            btnUserName.TextAlignment = TextAlignment.Center;
            btnUserName.TextColor = UserCenterColor.Current.TextGrayColor2;
            frame.AddChidren(btnUserName);

            PicViewControl picQRCode = new PicViewControl(GetRealSizeEx(236), GetRealSizeEx(236), false);
            // The bitmap size comes from GetPictrueRealSize, while the view size comes from
            // GetRealSizeEx, both based on 236.
            picQRCode.ImageBytes = QRCode.BytesFromText(UserCenterResourse.UserInfo.Account, GetPictrueRealSize(236), GetPictrueRealSize(236));
            picQRCode.Gravity = Gravity.CenterHorizontal;
            picQRCode.Y = btnUserName.Bottom + GetRealSizeEx(69);
            frame.AddChidren(picQRCode);

            NormalViewControl btnTipText = new NormalViewControl(frame.Width, GetRealHeight(60), false);
            btnTipText.Y = picQRCode.Bottom + GetRealSizeEx(35);
            btnTipText.TextAlignment = TextAlignment.Center;
            btnTipText.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnTipText.TextID = R.ID.UserCenter_AuthCode_Tip;
            frame.AddChidren(btnTipText);
        }
    }
}
