/*
 * First instruction page for adding a wireless gateway in AP mode. It shows a picture, a heading
 * and one label per "{0}"-separated piece of localized text. Each label's height is estimated from
 * its text width so longer pieces wrap onto extra rows and push later labels down. Next replaces
 * this form with WirelessApDirection2Form.
 */
using Android.Graphics;
using System;
using ZigBee.Device;
using Shared;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    /// <summary>
    /// WirelessApDirection1Form
    /// </summary>
    public class WirelessApDirection1Form : EditorCommonForm
    {
        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddWirelessGateway));
            this.InitMiddleFrame();
        }
        void InitMiddleFrame()
        {
            //清空
            this.ClearBodyFrame();
            //Wifi AP图片
            var btnDirImage = new FrameLayout();
            btnDirImage.Width = this.GetPictrueRealSize(386);
            btnDirImage.Height = this.GetPictrueRealSize(255);
            btnDirImage.Gravity = Gravity.Center;
            btnDirImage.Y = Application.GetRealHeight(228);
            btnDirImage.BackgroundImagePath = @"Gateway/WirelessApDirection.png";
            this.bodyFrameLayout.AddChidren(btnDirImage);
            //标题
            var msg1 = new NormalViewControl(300, 60, true);
            msg1.TextID = R.MyInternationalizationString.uGatewayPowerDistributionNetwork;
            msg1.X = Application.GetRealWidth(75);
            msg1.Y = btnDirImage.Bottom + Application.GetRealHeight(213);
            msg1.IsBold = true;
            msg1.TextSize = 14;
            this.bodyFrameLayout.AddChidren(msg1);
            //6行内容
            string[] listDescption = Language.StringByID(R.MyInternationalizationString.uAddWirelessApGatewayMsg1).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            int sumY = msg1.Bottom + Application.GetRealHeight(23);
            foreach (var descText in listDescption)
            {
                //设置Text的宽度，X位置
                var itemText = new NormalViewControl(942, 60, true);
                itemText.TextColor = UserCenterColor.Current.TextGrayColor1;
                itemText.TextSize = 12;
                itemText.Text = descText;
                itemText.Y = sumY;
                itemText.X = Application.GetRealWidth(75);
                itemText.IsMoreLines = true;

                //判断个数，判断高度
                itemText.Height = Application.GetRealHeight(60) * GetRowCountByTextLength(itemText, 942);
                this.bodyFrameLayout.AddChidren(itemText);
                sumY = itemText.Bottom;
            }
            //增加帮助控件
            var btnHelp = this.AddHelpControl();
            btnHelp.ButtonClickEvent += (sender, e) =>
            {
                var actionFrom = new AddGatewayHelpForm();
                actionFrom.AddForm(@"Ap");
            };
            //底部按钮
            var btnNext = new BottomClickButton(907);
            btnNext.TextID = R.MyInternationalizationString.uNextway;
            this.bodyFrameLayout.AddChidren(btnNext);
            // This form is removed as the next step is added.
            btnNext.ButtonClickEvent += (sender, e) =>
            {
                var frm = new Shared.Phone.UserCenter.GatewayAdd.WirelessApDirection2Form();
                this.AddFromAndRemoveNowForm(frm);
            };
        }
        /// <summary>
        /// Estimates wrapped line count as the rendered text width divided by the scaled label
        /// width. One line is added only when the leftover exceeds 8. For example, with a width of
        /// 942, text 2000 wide gives 2 lines with 116 left over, so 3 lines. Text 950 wide leaves
        /// 8, so it stays at 1 line.
        /// </summary>
        int GetRowCountByTextLength(NormalViewControl btnContr, int i_width)
        {
            int sumLength = btnContr.GetRealWidthByText();
            int widthX = Application.GetRealWidth(i_width);
            int result = sumLength / widthX;
            int ys = sumLength % widthX;
            // An overflow of 8 or less is not given its own line. Text 8 or less wide therefore
            // yields 0 lines and a zero-height label.
            if (ys > 8)
            {
                result++;
            }
            return result;
        }
    }
}
