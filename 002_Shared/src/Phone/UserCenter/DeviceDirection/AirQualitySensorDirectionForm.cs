/*
 * Builds the add-device guide page for the air quality sensor. ShowForm sets the title, then
 * InitMiddleFrame lays out a scaled instruction picture, two hint labels over it and a two-line
 * caption below it, all inside bodyFrameLayout of the base form. Overlay positions use picture
 * units so they stay aligned with the image.
 */
using System;
using Android.Views;
using Android.Widget;
using Android.Content.Res;
using Android.Text;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    public class AirQualitySensorDirectionForm : DirectionCommonForm
    {
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));

            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            //主框控件
            FrameLayout mainFrame = new FrameLayout();
            // The frame takes the picture's size in picture units (897 by 705), converted by
            // GetPictrueRealSize, so the child offsets below can use the same units.
            mainFrame.Width = GetPictrueRealSize(897);
            mainFrame.Height = GetPictrueRealSize(705);
            mainFrame.Gravity = Gravity.CenterHorizontal;
            mainFrame.Y = Application.GetRealHeight(130);
            bodyFrameLayout.AddChidren(mainFrame);

            //图片
            PicViewControl picView = new PicViewControl(mainFrame.Width, mainFrame.Height, false);
            picView.UnSelectedImagePath = "Instruct/AirQualitySensor.png";
            mainFrame.AddChidren(picView);

            NormalViewControl figerInfoTip = new NormalViewControl(GetPictrueRealSize(501), GetPictrueRealSize(45), false);
            // Offsets 417 and 305 are picture units inside mainFrame, so the tip stays over the
            // same spot of the image on any screen.
            figerInfoTip.X = GetPictrueRealSize(417);
            figerInfoTip.Y = GetPictrueRealSize(305);
            figerInfoTip.TextAlignment = TextAlignment.Center;
            figerInfoTip.TextColor = UserCenterColor.Current.TextGrayColor3;
            figerInfoTip.TextSize = 10;
            figerInfoTip.TextID = R.MyInternationalizationString.uGreanPilotLampLinghtQuickly;
            mainFrame.AddChidren(figerInfoTip);
            string timeString = Language.StringByID(R.MyInternationalizationString.uLongClickPanelSomeSecond);
            // Only a text that contains the {0} placeholder is formatted, with 5 replacing {0}. A
            // text without it is shown unchanged.
            if (timeString.Contains("{0}"))
                timeString = string.Format(timeString, "5");

            NormalViewControl timeInfoTip = new NormalViewControl(GetPictrueRealSize(463), GetPictrueRealSize(45), false);
            timeInfoTip.Y = GetPictrueRealSize(200);
            timeInfoTip.TextColor = UserCenterColor.Current.TextGrayColor3;
            timeInfoTip.TextSize = 10;
            timeInfoTip.TextAlignment = TextAlignment.Center;
            timeInfoTip.Text = timeString;
            mainFrame.AddChidren(timeInfoTip);

            // Splitting on {0} with RemoveEmptyEntries turns a text such as A{0}B into [A, B] and
            // A{0} into [A], and the pieces become two stacked lines. arrStr[0] needs at least one
            // non-empty piece.
            var arrStr = Language.StringByID(R.MyInternationalizationString.uSignalIcon354).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            //下面第一部分文本内容
            NormalViewControl bottomTextViewFirst = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            bottomTextViewFirst.Y = Application.GetRealHeight(1037);
            bottomTextViewFirst.Text = arrStr[0];
            bottomTextViewFirst.TextColor = UserCenterColor.Current.TextGrayColor3;
            bottomTextViewFirst.TextAlignment = TextAlignment.Center;
            bodyFrameLayout.AddChidren(bottomTextViewFirst);

            //下面第二部分文本内容
            NormalViewControl NormalViewControl = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            // Starting at the first line's bottom edge stacks the second line directly under it.
            NormalViewControl.Y = bottomTextViewFirst.Bottom;
            // When the text had no second piece, this label is still added but holds no text.
            if (arrStr.Length > 1)
            {
                NormalViewControl.Text = arrStr[1];
            }
            NormalViewControl.TextColor = UserCenterColor.Current.TextGrayColor3;
            NormalViewControl.TextAlignment = TextAlignment.Center;
            bodyFrameLayout.AddChidren(NormalViewControl);
        }
    }
}
