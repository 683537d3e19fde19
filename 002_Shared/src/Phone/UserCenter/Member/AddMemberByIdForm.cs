/*
 * Adds a member by account. The user types an account and taps Next, which queries the server on a
 * worker thread. A reply with state code AccountNoExists opens the member-not-exist form. Any
 * other reply is parsed as account info and opens the member information form. A null response
 * opens nothing. Forms are always opened on the main thread because the query runs off it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.ResponseEntity;

namespace Shared.Phone.UserCenter.Member
{
    /// <summary>
    /// 输入账号添加成员:查询到账号时打开成员信息界面,查不到时打开成员不存在界面
    /// </summary>
    public class AddMemberByIdForm : EditorCommonForm
    {
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddMember));

            InitMiddleFrame();
        }

        //初始化中间布局
        private void InitMiddleFrame()
        {
            // Clears the body so this layout is built from an empty frame.
            this.ClearBodyFrame();

            FrameLayout whiteCaption = new FrameLayout();
            whiteCaption.Height = Application.GetRealHeight(248);
            whiteCaption.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(whiteCaption);

            FrameRowControl editor = new FrameRowControl();
            editor.UseClickStatu = false;
            editor.Y = Application.GetRealHeight(23);
            whiteCaption.AddChidren(editor);
            var line = editor.AddBottomLine();

            //账号(邮箱或手机号)
            TextInputControl txtAccount = new TextInputControl(Application.GetRealWidth(900), editor.Height);
            txtAccount.MustInput = true;
            txtAccount.X = ControlCommonResourse.XXLeft;
            txtAccount.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPleaseInputAddMemberId);
            editor.AddChidren(txtAccount, ChidrenBindMode.NotBind);
            // Links the row's bottom line to the input box.
            txtAccount.btnLine = line;

            //下一步
            BottomClickButton btnNext = new BottomClickButton(688);
            btnNext.Y = Application.GetRealHeight(706);
            btnNext.TextID = R.MyInternationalizationString.uNextway;
            btnNext.CheckForm = true;
            bodyFrameLayout.AddChidren(btnNext);
            btnNext.ButtonClickEvent += (sender, e) =>
            {
                // The text is read and trimmed on the UI thread before the worker starts, and the
                // worker only receives the copied string.
                string account = txtAccount.Text.Trim();
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    SearchMemberInfo(account);
                }, ShowErrorMode.YES);
            };
        }

        /// <summary>
        /// 根据账号搜索成员(在子线程中执行)
        /// </summary>
        /// <param name="accountId">输入的账号</param>
        private void SearchMemberInfo(string accountId)
        {
            // The progress bar is shown for the duration of the blocking request and closed
            // without a reload option.
            this.ShowProgressBar();
            AccountInfoPra data = new AccountInfoPra();
            data.Account = accountId;
            // AccountNoExists is named in the list passed to the request, and that state code is
            // handled separately below.
            byte[] responseBuffer = UserCenterLogic.GetByteResponseDataByRequestHttps("ZigbeeUsers/GetSubAccountInfo", false, data,
                new List<string>() { "AccountNoExists" }, true);
            this.CloseProgressBar(ShowReLoadMode.NO);
            if (responseBuffer == null)
            {
                // A null response opens nothing.
                return;
            }

            // The response body is decoded as UTF-8 JSON into a ResponsePack, and its StateCode
            // decides which form opens.
            ResponsePack responsePack = JsonConvert.DeserializeObject<ResponsePack>(Encoding.UTF8.GetString(responseBuffer));
            if (responsePack.StateCode == "AccountNoExists")
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    MemberNotEsixtForm memberNotExist = new MemberNotEsixtForm();
                    memberNotExist.AddForm(Language.StringByID(R.MyInternationalizationString.uAddMember));
                }, ShowErrorMode.YES);
                return;
            }
            // The account info is the ResponseData part of the pack, which is deserialized a
            // second time from its string form.
            AccountInfoResult infoResult = JsonConvert.DeserializeObject<AccountInfoResult>(responsePack.ResponseData.ToString());
            //以输入的账号为准
            infoResult.Account = accountId;
            // The next form is built on the main thread because this method runs on a worker
            // thread.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                AddMemberInfoForm addForm = new AddMemberInfoForm();
                addForm.AddForm(infoResult);
            }, ShowErrorMode.YES);
        }
    }
}
