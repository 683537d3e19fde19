/*
 * Shows the wired gateway instructions: a picture, the steps text, a help link that opens the
 * wired help, and a next button that moves on to WiredGatewaySearchForm. The steps text is split
 * at "{0}" markers into separate paragraphs. Each paragraph is sized with GetRowCountByTextLength
 * and stacked directly under the previous one.
 */
using System;
using Shared.Common;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Newtonsoft.Json.Linq;
using Shared.Phone.UserCenter.GatewayManage;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    public class WiredGatewayDirectionForm : EditorCommonForm
    {
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddWiredGateway));

            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            ClearBodyFrame();
            PicViewControl picGw = new PicViewControl(496,781,true);
            picGw.Y = Application.GetRealHeight(86);
            picGw.Gravity = Gravity.CenterHorizontal;
            picGw.UnSelectedImagePath = "Gateway/WiredGatewayInstruct.png";
            bodyFrameLayout.AddChidren(picGw);

            //INofo
            string[] strSplitArray = Language.StringByID(R.MyInternationalizationString.uAddWiredGatewayMsg1).Split(new string[]{"{0}"},StringSplitOptions.RemoveEmptyEntries);
            int topMargin = picGw.Bottom + Application.GetRealHeight(66);
            foreach (string item in strSplitArray)
            {
                NormalViewControl tv = new NormalViewControl(910, 60,true);                
                tv.TextColor = UserCenterColor.Current.TextGrayColor1;
                tv.TextSize = 12;
                tv.Text = item;
                tv.Y = topMargin;
                tv.X = Application.GetRealWidth(75);
                tv.IsMoreLines = true;
                // Height is 60 units per estimated line. A three-line paragraph gets 180, and the
                // next paragraph starts at its bottom.
                tv.Height = Application.GetRealHeight(60) * GetRowCountByTextLength(tv, 910);
                bodyFrameLayout.AddChidren(tv);
                topMargin = tv.Bottom;
            }

            NormalViewControl btnHelp = AddHelpControl();
            btnHelp.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                AddGatewayHelpForm form = new AddGatewayHelpForm();
                form.AddForm("Wired");
            };

            BottomClickButton bottomButton = new BottomClickButton(907);
            bottomButton.TextID = R.MyInternationalizationString.uNextway;
            bodyFrameLayout.AddChidren(bottomButton);
            bottomButton.MouseUpEventHandler += delegate(object sender, MouseEventArgs e)
            {
                WiredGatewaySearchForm form = new WiredGatewaySearchForm();
                this.AddFromAndRemoveNowForm(form);
            };
        }

        /// <summary>
        /// Estimates the line count by dividing the text's rendered width by the real width of
        /// i_width; a leftover over 8 adds one line. Example: a text 2000 wide in a 910 column
        /// gives 2 full lines plus a remainder of 180, so 3 lines. A leftover of 8 or less is
        /// dropped. A text no wider than 8 gives 0 lines, and its view gets zero height.
        /// </summary>
        int GetRowCountByTextLength(NormalViewControl btnContr,int i_width)
        {
            int realWidth = btnContr.GetRealWidthByText();
            int specialWidth = Application.GetRealWidth(i_width);

            int rowCount = realWidth / specialWidth;
            int remain = realWidth % specialWidth;

            if (remain > 8)
            {
                rowCount = rowCount + 1;
            }

            return rowCount;
        }
    }
}
