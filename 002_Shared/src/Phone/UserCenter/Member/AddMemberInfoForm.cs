/*
 * Shows an account that was looked up and, once the user confirms, binds it to the current home as
 * a sub-account. ShowForm stores the lookup result and builds the layout from it. The confirm
 * button runs BindSubAccount on a worker thread, which posts the bind request and then reads the
 * member list again to find the new member's full record. Back on the main thread it hands that
 * record to the member list form, closes the account-input form and this form, and shows a success
 * tip. Both the layout and the bind step read memberResult, so ShowForm must run first.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Common;

namespace Shared.Phone.UserCenter.Member
{
    /// <summary>
    /// 查询到的成员信息,确认后把账号绑定为当前住宅的成员(子账号)
    /// </summary>
    public class AddMemberInfoForm : EditorCommonForm
    {
        /// <summary>
        /// Set by ShowForm and dereferenced by both InitMiddleFrame and BindSubAccount, so it has
        /// to be assigned before either of them runs.
        /// </summary>
        private AccountInfoResult memberResult;

        /// <summary>
        /// 显示界面
        /// </summary>
        /// <param name="i_infoResult">查询到的账号信息</param>
        public void ShowForm(AccountInfoResult i_infoResult)
        {
            this.memberResult = i_infoResult;

            SetTitleText(Language.StringByID(R.MyInternationalizationString.uMemberInformation));

            InitMiddleFrame();
        }

        //初始化中间布局
        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            ImageView btnIcon = new ImageView();
            btnIcon.Height = GetPictrueRealSize(207);
            btnIcon.Width = GetPictrueRealSize(207);
            // A corner radius of half the side length turns the square image into a circle.
            btnIcon.Radius = (uint)GetPictrueRealSize(207) / 2;
            // Uses the head image bytes returned by the lookup when there are any, and otherwise
            // the bundled default icon.
            if (memberResult.HeadImage != null)
            {
                btnIcon.ImageBytes = memberResult.HeadImage;
            }
            else
            {
                btnIcon.ImagePath = "Center/Admin.png";
            }
            btnIcon.Y = Application.GetRealHeight(219);
            btnIcon.Gravity = Gravity.CenterHorizontal;
            this.bodyFrameLayout.AddChidren(btnIcon);

            //账号
            NormalViewControl lblAccount = new NormalViewControl(800, 50, true);
            lblAccount.IsBold = true;
            lblAccount.Y = Application.GetRealHeight(472);
            lblAccount.Gravity = Gravity.CenterHorizontal;
            lblAccount.Text = memberResult.Account;
            lblAccount.TextAlignment = TextAlignment.Center;
            lblAccount.TextColor = UserCenterColor.Current.TextGrayColor1;
            this.bodyFrameLayout.AddChidren(lblAccount);

            //用户名,没有时显示账号
            NormalViewControl lblName = new NormalViewControl(800, 55, true);
            lblName.IsBold = true;
            lblName.Y = Application.GetRealHeight(541);
            lblName.Gravity = Gravity.CenterHorizontal;
            lblName.TextAlignment = TextAlignment.Center;
            lblName.TextSize = 16;
            lblName.Text = string.IsNullOrEmpty(memberResult.UserName) ? memberResult.Account : memberResult.UserName;
            this.bodyFrameLayout.AddChidren(lblName);

            //请确认账号无误后点击确认添加
            string msg = Language.StringByID(R.MyInternationalizationString.uPleaseConfirmAccoutIsRightAndClick);
            // The localized hint may contain a {0} slot, which is filled with a line break so the
            // hint splits over two lines. Text without the slot is shown as it is.
            if (msg.Contains("{0}"))
            {
                msg = String.Format(msg, "\r\n");
            }
            NormalViewControl lblMsg = new NormalViewControl(800, 100, true);
            lblMsg.IsBold = true;
            lblMsg.Y = Application.GetRealHeight(913);
            lblMsg.TextSize = 12;
            lblMsg.Text = msg;
            lblMsg.IsMoreLines = true;
            lblMsg.TextAlignment = TextAlignment.Center;
            lblMsg.TextColor = UserCenterColor.Current.TextGrayColor2;
            lblMsg.Gravity = Gravity.CenterHorizontal;
            this.bodyFrameLayout.AddChidren(lblMsg);

            //确认添加
            BottomClickButton btnSure = new BottomClickButton(688);
            btnSure.Y = Application.GetRealHeight(1045);
            btnSure.TextID = R.MyInternationalizationString.uConfirmAdd;
            this.bodyFrameLayout.AddChidren(btnSure);
            btnSure.ButtonClickEvent += (sender, e) =>
            {
                // BindSubAccount makes blocking HTTPS calls and touches the UI only through
                // RunMain, so it is started off the UI thread.
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    BindSubAccount();
                }, ShowErrorMode.YES);
            };
        }

        /// <summary>
        /// 绑定子账号,成功后把新成员加到成员列表(在子线程中执行)
        /// </summary>
        private void BindSubAccount()
        {
            // The progress bar is closed on both paths below, before the early return and before
            // any UI step.
            this.ShowProgressBar();
            BindSubAccountPra pra = new BindSubAccountPra();
            pra.Account = memberResult.Account;
            // A false result ends the flow after closing the progress bar; this form stays open,
            // so the user is still on it.
            bool result = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/BindSubAccount", false, pra, null, true);
            if (!result)
            {
                this.CloseProgressBar(ShowReLoadMode.NO);
                return;
            }

            //重新获取成员列表,取得新成员的完整信息(删除成员时需要它的SubAccountDistributedMark)
            MemberInfoRes newMember = null;
            // An empty response or a null list leaves newMember null. The bind has already
            // succeeded at this point, so the flow still closes the forms and reports success, and
            // only the list update is skipped.
            string responseData = UserCenterLogic.GetResponseDataByRequestHttps("ZigbeeUsers/GetSubAccountByDistributedMark", false, new MemberListInfoPra(), null, true);
            if (string.IsNullOrEmpty(responseData) == false)
            {
                List<MemberInfoRes> list = JsonConvert.DeserializeObject<List<MemberInfoRes>>(responseData);
                if (list != null)
                {
                    // Matches on the account, the only key this form holds; Find returns null when
                    // no entry matches.
                    newMember = list.Find((info) => info.Account == memberResult.Account);
                }
            }
            this.CloseProgressBar(ShowReLoadMode.NO);

            // UI changes go through RunMain because this method runs on a worker thread.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                if (newMember != null)
                {
                    //通知成员列表添加一行
                    this.LoadFormMethodByName("MemberListForm", "AddRowLayoutByOtherForm", newMember);
                }
                //关闭输入账号的界面与该界面
                this.CloseFormByFormName("AddMemberByIdForm");
                this.CloseForm();

                // The tip is created after both forms are closed, so it shows over whatever screen
                // remains.
                ShowMsgControl msgControl = new ShowMsgControl(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.uAddMemberSuccess));
                msgControl.Show();
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 绑定子账号的参数
        /// </summary>
        private class BindSubAccountPra : IfacePraCommon
        {
            /// <summary>
            /// 成员的账号(邮箱或手机号)
            /// </summary>
            public string Account = string.Empty;
            /// <summary>
            /// 住宅
            /// </summary>
            public string HouseDistributedMark = Config.Instance.Home.Id;
        }
    }
}
