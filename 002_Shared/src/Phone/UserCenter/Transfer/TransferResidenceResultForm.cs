/*
 * Dialog that reports whether a residence transfer succeeded. ShowForm keeps the account result,
 * turns off closing by the back action and builds a white card. Only a failure gets a close icon,
 * and only a success gets a congratulation line filled with the member's name and the current home
 * name. The bottom button closes the form and then runs FinishEvent once. The clearEvent flag
 * stops CloseFormBefore from clearing the event during that close, while any other close drops the
 * event without calling it.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Shared.Common;

namespace Shared.Phone.UserCenter.Transfer
{
    public class TransferResidenceResultForm:DialogCommonForm
	{
        public Action FinishEvent;
        /// <summary>
        /// Read only on success, to name the new administrator.
        /// </summary>
        AccountInfoResult memberResult;
        public void ShowForm(AccountInfoResult i_memberResult, bool i_result)
        {
            memberResult = i_memberResult;
            // With back-closing off, success can be dismissed only by the bottom button, and
            // failure by that button or the close icon.
            CloseFormByClickBack = false;
            InitMiddleFrame(i_result);
        }

        private void InitMiddleFrame(bool success)
        {
            FrameLayout whiteFrame = new FrameLayout();
            whiteFrame.Width = Application.GetRealWidth(838);
            whiteFrame.Height = Application.GetRealHeight(1097);
            whiteFrame.Y = Application.GetRealHeight(392);
            whiteFrame.BackgroundColor = UserCenterColor.Current.White;
            whiteFrame.Gravity = Gravity.CenterHorizontal;
            whiteFrame.Radius = (uint)Application.GetRealHeight(17);
            bodyFrameLayout.AddChidren(whiteFrame);
            if (!success)
            {
                IconViewControl closeIcon = new IconViewControl(86, true);
                closeIcon.Y = Application.GetRealHeight(23);
                closeIcon.X = whiteFrame.Width - closeIcon.IconSize - Application.GetRealWidth(58);
                closeIcon.UnSelectedImagePath = "Item/CancelIcon.png";
                whiteFrame.AddChidren(closeIcon);
                closeIcon.ButtonClickEvent += (sender, e) =>
                {
                    CloseForm();
                };
            }
            IconViewControl icon = new IconViewControl(420,true);
            icon.Y = Application.GetRealHeight(92);
            icon.Gravity = Gravity.CenterHorizontal;
            icon.UnSelectedImagePath = success ? "Item/AdjustSuccessIcon.png" : "Item/AdjustFailIcon.png";
            whiteFrame.AddChidren(icon);
            NormalViewControl caption = new NormalViewControl(whiteFrame.Width, Application.GetRealHeight(85));
            caption.Y = icon.Bottom + Application.GetRealHeight(29);
            caption.TextAlignment = TextAlignment.Center;
            caption.IsBold = true;
            caption.TextSize = 20;
            caption.TextID = success ? 16164 : 16165;
            whiteFrame.AddChidren(caption);
            if (success)
            {
                string AddCaption = Language.StringByID(R.MyInternationalizationString.uCongratulationsXXBecomingNNAdministrator);
                // The user name is used when it is not empty, and the account string otherwise.
                string showName = !string.IsNullOrEmpty(memberResult.UserName) ? memberResult.UserName : memberResult.Account;
                // {0} becomes the member's name and {1} the name of the home currently in Config.
                AddCaption = AddCaption.Replace("{0}", showName).Replace("{1}", Config.Instance.Home.Name);
                NormalViewControl caption2 = new NormalViewControl(whiteFrame.Width - Application.GetRealWidth(100), Application.GetRealHeight(105));
                caption2.Y = caption.Bottom + Application.GetRealHeight(12);
                caption2.Gravity = Gravity.CenterHorizontal;
                caption2.TextSize = 12;
                caption2.TextColor = UserCenterColor.Current.TextGrayColor1;
                caption2.TextAlignment = TextAlignment.Center;
                caption2.IsMoreLines = true;
                caption2.Text = AddCaption;
                whiteFrame.AddChidren(caption2);
            }
            BottomClickButton buttonOk = new BottomClickButton(688);
            buttonOk.Y = Application.GetRealHeight(867);
            // The button text, like the caption above it, is chosen by the success flag.
            buttonOk.TextID = success ? 15056 : 15784;
            whiteFrame.AddChidren(buttonOk);
            buttonOk.ButtonClickEvent += (sender, e) =>
            {
                // clearEvent is cleared before CloseForm, so CloseFormBefore keeps FinishEvent for
                // the call that follows. It is set to null afterwards so it cannot run a second
                // time.
                clearEvent = false;
                CloseForm();
                if (FinishEvent != null)
                {
                    FinishEvent();
                }
                FinishEvent = null;
            };
        }

        /// <summary>
        /// Starts true, so any close other than the bottom button discards FinishEvent.
        /// </summary>
        private bool clearEvent = true;
        public override void CloseFormBefore()
        {
            if (clearEvent)
            {
                FinishEvent = null;
            }
            base.CloseFormBefore();
        }
    }
}
