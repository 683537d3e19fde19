/*
 * Lets the user edit the custom push text of the current logic rule, capped at 50 characters, with
 * a counter of how many remain. The text box starts from
 * Common.Logic.CurrentLogic.LogicCustomPushText. The change handler caps the input and updates the
 * counter. The confirm button writes the trimmed text back and, when it is not empty, passes the
 * logic to Send.Zj and closes the page.
 */
using System;
using Shared;
using Shared.Phone.Device.Logic.LogicView;
using Shared.R;
namespace Shared.Phone.Device.Logic
{
    public class CustomText: FrameLayout
    {
        public void Show()
        {
            TopView topview = new TopView();
            this.AddChidren(topview.TopRowView(false));
            topview.toptitleNameBtn.TextID = MyInternationalizationString.custompush;
            topview.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                this.RemoveFromParent();
            };
            FrameLayout downLayout = new FrameLayout()
            {
                Y = topview.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 184),
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicMiddleBackgroundColor
            };
            this.AddChidren(downLayout);

            EditTextView textBox = new EditTextView()
            {
                Width = Application.GetRealWidth(1080),
                Height = Application.GetRealHeight(600),
                TextAlignment = TextAlignment.Left,
                TextColor =  Shared.Common.ZigbeeColor.Current.LogicTextBlackColor,
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBlankBackgroundColor,
                Text= Shared.Common.Logic.CurrentLogic.LogicCustomPushText,
                TextSize = 14
            };
            downLayout.AddChidren(textBox);
            textBox.HideSoftInput();
            // Shows the number of characters left, starting at 50, or at 50 minus the length of
            // the existing text; 12 existing characters show 38.
            Button textBtn = new Button()
            {
                Width = Application.GetRealWidth(80),
                Height = Application.GetRealHeight(50),
                X = Application.GetRealWidth(950),
                Y = Application.GetRealHeight(525),
                TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnCancelColor,
                Text = "50"
            };    
            downLayout.AddChidren(textBtn);
            // txStr2 keeps the last accepted 50-character text, and txStr1 the first 50 characters
            // of an over-long input; both are cleared whenever the text drops below 50.
            string txStr1 = "";
            string txStr2 = "";
            if (!string.IsNullOrEmpty(Common.Logic.CurrentLogic.LogicCustomPushText))
            {
                textBtn.Text = 50 - Common.Logic.CurrentLogic.LogicCustomPushText.Length + "";
            }
            textBox.TextChangeEventHandler += (sender, e) =>
            {
                int length = e.Length;              
                // Over 50, the box is set back to txStr2 when one is kept. If the extra character
                // was typed at the end, the first 50 characters match txStr2 and nothing visible
                // changes. If it was inserted earlier, they differ, and the earlier text is
                // restored without the insertion. When nothing was kept, for example after pasting
                // past 50, the first 50 characters are kept. The counter is not updated in this
                // branch.
                if (length > 50)
                {                
                    string et = e.Substring(0, 50);
                    txStr1 = et;
                    if (txStr1 == txStr2)
                    {
                        txStr2 = txStr1;
                    }
                    else if (txStr2 == "")
                    {
                        txStr2 = txStr1;
                    }
                    else
                    {
                        txStr1 = txStr2;
                        
                    }
                    textBox.Text = txStr2;
                }
                else
                {
                    if (length == 50)
                    {
                        txStr2 = e.Substring(0, 50);
                    }
                    else
                    {
                        txStr1 = "";
                        txStr2 = "";
                    }
                    textBtn.Text = 50 - length + "";
                    
                }
            };
            Button allBtn = new Button()
            {
                Y = downLayout.Height - Application.GetRealHeight(260),
                X = Application.GetRealWidth(85),
                Height = Application.GetRealHeight(130),
                Width = Application.GetRealWidth(910),
                Radius = (uint)Application.GetRealHeight(60),
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBtnSaveBackgroundColor,
                TextID = MyInternationalizationString.confrim,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnSaveTextColor,
                TextSize = 16
            };
            downLayout.AddChidren(allBtn);
            downLayout.AddChidren(allBtn);
            allBtn.MouseUpEventHandler += (sender, e) =>
            {
                //获取输入的文字
                Shared.Common.Logic.CurrentLogic.LogicCustomPushText = textBox.Text.Trim();
                // The trimmed text is stored before the check, so an empty entry still replaces
                // the saved text while the tip is shown and the page stays open.
                if (string.IsNullOrEmpty(Common.Logic.CurrentLogic.LogicCustomPushText))
                {
                    Shared.Phone.UserCenter.ShowMsgControl showMsg = new Shared.Phone.UserCenter.ShowMsgControl(Shared.Phone.UserCenter.ShowMsgType.Normal, Language.StringByID(MyInternationalizationString.tiptextnull),
                   Language.StringByID(MyInternationalizationString.confrim), null, -1);
                    showMsg.Show();
                }
                else
                {
                    Send.Zj(true, Shared.Common.Logic.CurrentLogic);
                    this.RemoveFromParent();
                }              
            };
        }
        public CustomText()
        {
        }
    }
}
