/*
 * Builds the add-device guide page for the airer smart clip. ShowForm sets the title, then
 * InitMiddleFrame places a scaled instruction picture with one label over it, plus two captions
 * that are each split at {0} into two stacked lines. The upper caption is right-aligned in a
 * 577-unit-wide column, and the lower one is centred across the body width. All controls end up in
 * bodyFrameLayout of the base form.
 */
using System;
using Android.Views;
using Android.Widget;
using Android.Content.Res;
using Android.Text;
namespace Shared.Phone.UserCenter.DeviceDirection
{
    public class AirerSmartClipDirectionForm : DirectionCommonForm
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
            // Sizes are in picture units (861 by 959) and go through GetPictrueRealSize, so the
            // label offsets inside mainFrame match the image at any scale.
            mainFrame.Width = GetPictrueRealSize(861);
            mainFrame.Height = GetPictrueRealSize(959);
            mainFrame.Gravity = Gravity.CenterHorizontal;
            mainFrame.Y = Application.GetRealHeight(130);
            bodyFrameLayout.AddChidren(mainFrame);

            //图片
            PicViewControl picView = new PicViewControl(mainFrame.Width, mainFrame.Height, false);
            picView.UnSelectedImagePath = "Instruct/Airer.png";
            mainFrame.AddChidren(picView);

            NormalViewControl topTextView = new NormalViewControl(GetPictrueRealSize(365), GetPictrueRealSize(45), false);
            topTextView.Y = GetPictrueRealSize(334);
            topTextView.X = GetPictrueRealSize(112);
            topTextView.TextAlignment = TextAlignment.Center;
            topTextView.TextColor = UserCenterColor.Current.TextGrayColor3;
            topTextView.TextSize = 10;
            topTextView.TextID = R.MyInternationalizationString.uSignalIcon349;
            mainFrame.AddChidren(topTextView);

            // The split works the same way for both captions: A{0}B gives two lines, a text
            // without {0} gives one, and arrStr[0] needs at least one non-empty piece.
            var arrStr = Language.StringByID(R.MyInternationalizationString.uSignalIcon350).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            //下面第一部分文本内容
            NormalViewControl middleTextViewFirst = new NormalViewControl(GetPictrueRealSize(577), Application.GetRealHeight(40), false);
            // These two lines are added to bodyFrameLayout, not mainFrame, so Y 683 is measured
            // from the top of the body in screen units, while their 577 width is in picture units.
            middleTextViewFirst.Y = Application.GetRealHeight(683);
            middleTextViewFirst.Text = arrStr[0];
            middleTextViewFirst.TextColor = UserCenterColor.Current.TextGrayColor3;
            // Right alignment makes both middle lines end at the same edge.
            middleTextViewFirst.TextAlignment = TextAlignment.CenterRight;
            middleTextViewFirst.TextSize = 10;
            bodyFrameLayout.AddChidren(middleTextViewFirst);

            //下面第二部分文本内容
            NormalViewControl middleTextViewSec = new NormalViewControl(GetPictrueRealSize(577), Application.GetRealHeight(40), false);
            // Starting at the first line's bottom stacks this line under it. If the caption had no
            // second piece, this label stays empty.
            middleTextViewSec.Y = middleTextViewFirst.Bottom;
            middleTextViewSec.TextSize = 10;
            if (arrStr.Length > 1)
            {
                middleTextViewSec.Text = arrStr[1];
            }
            middleTextViewSec.TextColor = UserCenterColor.Current.TextGrayColor3;
            middleTextViewSec.TextAlignment = TextAlignment.CenterRight;
            bodyFrameLayout.AddChidren(middleTextViewSec);

            //下面第一部分文本内容
            var arrStrBot = Language.StringByID(R.MyInternationalizationString.uSignalIcon351).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            // The lower caption's pieces fill two full-width centred lines, starting at screen
            // height 1037 in the body.
            NormalViewControl bottomTextViewFirst = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            bottomTextViewFirst.Y = Application.GetRealHeight(1037);
            bottomTextViewFirst.Text = arrStrBot[0];
            bottomTextViewFirst.TextColor = UserCenterColor.Current.TextGrayColor3;
            bottomTextViewFirst.TextAlignment = TextAlignment.Center;
            bodyFrameLayout.AddChidren(bottomTextViewFirst);

            //下面第二部分文本内容
            NormalViewControl bottomTextViewSec = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            bottomTextViewSec.Y = bottomTextViewFirst.Bottom;
            // Without a second piece, the bottom line is still added but shows no text.
            if (arrStrBot.Length > 1)
            {
                bottomTextViewSec.Text = arrStrBot[1];
            }
            bottomTextViewSec.TextColor = UserCenterColor.Current.TextGrayColor3;
            bottomTextViewSec.TextAlignment = TextAlignment.Center;
            bodyFrameLayout.AddChidren(bottomTextViewSec);
        }
    }
}
