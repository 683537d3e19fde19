/*
 * Shows the account found by a lookup so the current user can confirm it as the target of a
 * transfer. ShowForm stores the account and the transfer mode, sets the title and then builds the
 * page: avatar, account, display name, a prompt and a confirm button. Confirming refuses an
 * account equal to the current user's own phone or email. Otherwise it closes this page and opens
 * TransferingResidenceForm with the same account and mode.
 */
using System;

namespace Shared.Phone.UserCenter.Transfer
{
    /// <summary>
    /// 查询到的账户
    /// </summary>
    public class AddMemberInfoForm : EditorCommonForm
    {
        /// <summary>
        /// Transfer mode, passed on unchanged to the next form. A value of 1 selects the
        /// ownership-handover wording, and any other value selects the delegation wording.
        /// </summary>
        int TransferDiv;
        /// <summary>
        /// Account picked as the transfer target. ShowForm must set it before InitMiddleFrame reads
        /// it.
        /// </summary>
        AccountInfoResult memberResult;
        public void ShowForm(AccountInfoResult i_infoResult, int i_TransferDiv)
        {
            this.TransferDiv = i_TransferDiv;
            this.memberResult = i_infoResult;

            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAccountInfo));

            InitMiddleFrame();
        }

        //初始化中间布局
        void InitMiddleFrame()
        {
            this.ClearBodyFrame();
            ImageView backgImageView = new ImageView();
            backgImageView.Height = GetPictrueRealSize(207);
            backgImageView.Width = GetPictrueRealSize(207);
            // A radius of half the converted side, after integer division, turns the square image
            // into a circle.
            backgImageView.Radius = (uint)GetPictrueRealSize(207) / 2;
            // When the account carries no head image bytes, the bundled default avatar is shown
            // instead.
            if (memberResult.HeadImage != null)
            {
                backgImageView.ImageBytes = memberResult.HeadImage;
            }
            else
            {
                backgImageView.ImagePath = "Center/Admin.png";
            }
            backgImageView.Y = Application.GetRealHeight(219);
            backgImageView.Gravity = Gravity.CenterHorizontal;
            this.bodyFrameLayout.AddChidren(backgImageView);

            NormalViewControl msgAccount = new NormalViewControl(800, 50, true);
            msgAccount.IsBold = true;
            msgAccount.Y = Application.GetRealHeight(472);
            msgAccount.Gravity = Gravity.CenterHorizontal;
            msgAccount.Text = memberResult.Account;
            msgAccount.TextAlignment = TextAlignment.Center;
            msgAccount.TextColor = UserCenterColor.Current.TextGrayColor1;
            this.bodyFrameLayout.AddChidren(msgAccount);

            NormalViewControl msgOwnerName = new NormalViewControl(800, 55, true);
            msgOwnerName.IsBold = true;
            msgOwnerName.Y = Application.GetRealHeight(541);
            msgOwnerName.Gravity = Gravity.CenterHorizontal;
            msgOwnerName.TextAlignment = TextAlignment.Center;
            msgOwnerName.TextSize = 16;
            // When the user name is null or empty, the account is shown a second time in its
            // place.
            msgOwnerName.Text = string.IsNullOrEmpty(memberResult.UserName) ? memberResult.Account : memberResult.UserName;
            this.bodyFrameLayout.AddChidren(msgOwnerName);

            string msg = Language.StringByID(R.MyInternationalizationString.uPleaseConfirmAccoutIsRightAndClick);
            // The localized prompt may contain a {0} slot. That slot is filled with a line break
            // so the text wraps there. A prompt without the slot is shown unchanged.
            if (msg.Contains("{0}"))
            {
                msg = String.Format(msg, "\r\n");
            }
            NormalViewControl msgShow = new NormalViewControl(800, 100, true);
            msgShow.IsBold = true;
            msgShow.Y = Application.GetRealHeight(913);
            msgShow.TextSize = 12;
            msgShow.Text = msg;
            msgShow.IsMoreLines = true;
            msgShow.TextAlignment = TextAlignment.Center;
            msgShow.TextColor = UserCenterColor.Current.TextGrayColor2;
            msgShow.Gravity = Gravity.CenterHorizontal;
            this.bodyFrameLayout.AddChidren(msgShow);

            BottomClickButton btnSure = new BottomClickButton(688);
            btnSure.Y = Application.GetRealHeight(1045);
            btnSure.TextID = R.MyInternationalizationString.uConfirm1;
            this.bodyFrameLayout.AddChidren(btnSure);
            btnSure.ButtonClickEvent += (sender, e) =>
            {
                // The target counts as the current user when it equals either the logged-in user's
                // phone or their email. In that case the page stays open and only the
                // mode-specific tip is shown.
                if (memberResult.Account == UserCenterResourse.UserInfo.Phone || memberResult.Account == UserCenterResourse.UserInfo.Email)
                {
                    if (TransferDiv == 1)
                    {
                        ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.uYouCannotTransferOwnershipToYourself));
                    }
                    else
                    {
                        ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.uYouCanotDelegateToYourself));
                    }
                    return;
                }
                // The account and mode are handed on unchanged to the transfer page, which then
                // starts its own countdown before anything is sent.
                this.CloseForm();
                TransferingResidenceForm transferForm = new TransferingResidenceForm();
                transferForm.AddForm(memberResult, TransferDiv);
            };
        }
    }  
}
