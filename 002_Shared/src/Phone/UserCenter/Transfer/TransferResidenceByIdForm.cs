/*
 * Looks up a receiver account typed by the user before a residence is transferred or authorized.
 * ShowForm stores TransferDiv, picks the title from it and builds one input row with a Next
 * button. The button trims the input and runs SearchMemberInfo on a worker thread through
 * RenvetoThreadLogic. SearchMemberInfo calls GetSubAccountInfo and then, on the main thread, opens
 * either MemberNotEsixtForm or AddMemberInfoForm, passing TransferDiv on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.ResponseEntity;
using Shared.Phone.UserCenter.Member;

namespace Shared.Phone.UserCenter.Transfer
{
    public class TransferResidenceByIdForm : EditorCommonForm
    {
        /// <summary>
        /// A value of 1 selects the residence-transfer title, and any other value selects the
        /// authorized-account title. The value is forwarded unchanged to AddMemberInfoForm.
        /// </summary>
        int TransferDiv;
        public void ShowForm(int i_TransferDiv)
        {
            TransferDiv = i_TransferDiv;
            SetTitleText(i_TransferDiv == 1 ? Language.StringByID(R.MyInternationalizationString.uTransferResidenceAccount) : Language.StringByID(R.MyInternationalizationString.uAuthorizedAccount));
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            ClearBodyFrame();

            FrameLayout whiteCaption = new FrameLayout();
            whiteCaption.Height = Application.GetRealHeight(248);
            whiteCaption.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(whiteCaption);
            FrameRowControl editor=new FrameRowControl();
            editor.UseClickStatu = false;
            editor.Y = Application.GetRealHeight(23);
            whiteCaption.AddChidren(editor);
            var line = editor.AddBottomLine();
            TextInputControl txtCode = new TextInputControl(Application.GetRealWidth(900), editor.Height);
            txtCode.MustInput = true;
            txtCode.X = ControlCommonResourse.XXLeft;
            txtCode.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPleaseInputReceiverPhoneOrEmail);
            editor.AddChidren(txtCode,ChidrenBindMode.NotBind);
            txtCode.btnLine = line;
            BottomClickButton buttonOK = new BottomClickButton(688);
            buttonOK.Y = Application.GetRealHeight(706);
            buttonOK.TextID = R.MyInternationalizationString.uNextway;
            buttonOK.CheckForm = true;
            bodyFrameLayout.AddChidren(buttonOK);
            buttonOK.ButtonClickEvent += (sender, e) =>
            {
                // The request inside SearchMemberInfo blocks until the response arrives, so it is
                // run on a worker thread. Leading and trailing spaces are removed from the account
                // first.
                var strCode = txtCode.Text.Trim();
                 RenvetoThreadLogic.Current.RunThread(() =>{
                     SearchMemberInfo(strCode);
                 }, ShowErrorMode.YES);
            };
        }
        private void SearchMemberInfo(string accountId)
        {
            // The progress bar is closed right after the request, before the null check, so it is
            // hidden on every return path.
            ShowProgressBar("");
            AccountInfoPra askPara = new AccountInfoPra();
            askPara.Account = accountId;
            // Listing "AccountNoExists" lets that state code come back as a response pack, so the
            // check below can react to it.
            var responseData = UserCenterLogic.GetByteResponseDataByRequestHttps("ZigbeeUsers/GetSubAccountInfo",
                false, askPara, new List<string> { "AccountNoExists" });
            CloseProgressBar(ShowReLoadMode.NO);
            if (responseData == null)
            {
                return;
            }
            var pack= JsonConvert.DeserializeObject<ResponsePack>(Encoding.UTF8.GetString(responseData));
            // A missing account is handled here. Any other failing code was shown by the request,
            // which then returned null.
            if (pack.StateCode == "AccountNoExists")
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                   {
                       var form = new MemberNotEsixtForm();
                       form.AddForm(Language.StringByID(R.MyInternationalizationString.uAccountInfo));
                   },ShowErrorMode.YES);
                return;
            }
            var infoResult = JsonConvert.DeserializeObject<AccountInfoResult>(pack.ResponseData.ToString());
            // The account string the user entered is written into the result before it goes to the
            // next form.
            infoResult.Account= accountId;
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                // Forms are created inside RunMain, because this method runs on a worker thread.
                var addMemberInfoForm = new AddMemberInfoForm();
                addMemberInfoForm.AddForm(infoResult, TransferDiv);
            },ShowErrorMode.YES);
        }
    }
}
