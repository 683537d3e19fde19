/*
 * Start page for handing a residence to another account. It shows an illustration, a heading, an
 * irreversibility warning and three numbered conditions above two bottom buttons. TransferDiv, set
 * in ShowForm before the layout is built, chooses the title and heading. The left button opens
 * TransferResidenceByIdForm to type the account. The right button scans a QR code and looks up the
 * scanned text here in SearchMemberInfo, which repeats the ByIdForm lookup without a progress bar.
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
	public class TransferResidenceMainForm:EditorCommonForm
	{
        /// <summary>
        /// 1 means handing over to a user, and any other value means authorizing commissioning
        /// personnel. It must be set before InitMiddleFrame, because the heading text reads it.
        /// </summary>
        int TransferDiv;
        public void ShowForm(int i_TransferDiv)
        {
            TransferDiv = i_TransferDiv;
        // The localized title is a template with a {0} slot. The slot is replaced with an empty
        // string because no name is known on this page.
        SetTitleText(i_TransferDiv == 1 ? Language.StringByID(R.MyInternationalizationString.HandoverToUser).Replace("{0}",string.Empty):Language.StringByID(R.MyInternationalizationString.AuthorizedToCommissioningPersonnel).Replace("{0}", string.Empty));
            InitMiddleFrame();
        }
        private void InitMiddleFrame()
        {
            PicViewControl pic = new PicViewControl(804, 268, true);
            pic.Gravity = Gravity.CenterHorizontal;
            pic.Y = Application.GetRealHeight(222);
            pic.UnSelectedImagePath = "Item/TransferOfResidence.png";
            bodyFrameLayout.AddChidren(pic);
            NormalViewControl group = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(90));
            group.Y = Application.GetRealHeight(593);
            group.TextSize = 20;
            group.IsBold = true;
            group.TextAlignment = TextAlignment.Center;
            // Uses the same TransferDiv split as the title to choose between the two fixed heading
            // strings.
            group.Text = TransferDiv == 1 ? "转移住宅到其他用户账号" : "转移住宅到其他调试人员账号";
            bodyFrameLayout.AddChidren(group);
            NormalViewControl tips = new NormalViewControl(900, 60, true);
            tips.X = Application.GetRealWidth(135);
            tips.Y = group.Bottom + Application.GetRealHeight(257);
            tips.TextID = R.MyInternationalizationString.uThisOperationIsIrreversiblePleaseNote;
            bodyFrameLayout.AddChidren(tips);
            // The three condition lines share the left edge of the warning text and stack with 30
            // scaled units between them.
            NormalViewControl right1 = new NormalViewControl(900, 55, true);
            right1.X = tips.X;
            right1.Y = tips.Bottom + Application.GetRealHeight(30);
            right1.TextSize = 12;
            right1.TextColor = UserCenterColor.Current.TextGrayColor1;
            right1.Text = "1.接收方为有效注册账号";
            bodyFrameLayout.AddChidren(right1);
            NormalViewControl right2 = new NormalViewControl(900, 55, true);
            right2.X = tips.X;
            right2.Y = right1.Bottom + Application.GetRealHeight(30);
            right2.TextSize = 12;
            right2.TextColor = UserCenterColor.Current.TextGrayColor1;
            right2.Text = "2.接收方与转移方不可以为同一个账号";
            bodyFrameLayout.AddChidren(right2);
            NormalViewControl right3 = new NormalViewControl(900, 55, true);
            right3.X = tips.X;
            right3.Y = right2.Bottom + Application.GetRealHeight(30);
            right3.TextSize = 12;
            right3.TextColor = UserCenterColor.Current.TextGrayColor1;
            right3.Text = "3.转移成功后，将取消转移方成员对该住宅的使用权";
            bodyFrameLayout.AddChidren(right3);
            // This button and the scan button are each 372 wide and sit side by side at the
            // bottom. The scan button lies on the qrCaption image.
            BottomClickButton btnCommonEdit = new BottomClickButton(372);
            btnCommonEdit.Gravity = Gravity.Bottom;
            btnCommonEdit.X = Application.GetRealWidth(115);
            btnCommonEdit.TextID = R.MyInternationalizationString.uInputAccount;
            bodyFrameLayout.AddChidren(btnCommonEdit);
            btnCommonEdit.ButtonClickEvent += (sender, e) =>
            {
                var mainForm = new TransferResidenceByIdForm();
                // The same TransferDiv is passed on, so the typed-account path keeps the same
                // transfer kind.
                mainForm.AddForm(TransferDiv);
            };
            // The image sizes use integer division, 858 / 2 = 429 by 368 / 2 = 184, and the
            // constructor's true flag passes them as design units.
            NormalViewControl qrCaption = new NormalViewControl(858 / 2, 368 / 2, true);
            qrCaption.Y = Application.GetRealHeight(1454);
            qrCaption.X = btnCommonEdit.Right + Application.GetRealWidth(78);
            qrCaption.UnSelectedImagePath = "Item/ScanQrCodeGroud.png";
            bodyFrameLayout.AddChidren(qrCaption);
            BottomClickButton scanQrCodeBtn = new BottomClickButton(372);
            scanQrCodeBtn.Gravity = Gravity.Bottom;
            scanQrCodeBtn.X = qrCaption.X + Application.GetRealWidth(28);
            scanQrCodeBtn.TextID = R.MyInternationalizationString.uScanQRcode;
            // The button is transparent and drawn 28 units inside the image, so the image shows
            // through as its background.
            scanQrCodeBtn.BackgroundColor = UserCenterColor.Current.Transparent;
            scanQrCodeBtn.UseClickStatu = false;
            bodyFrameLayout.AddChidren(scanQrCodeBtn);
            scanQrCodeBtn.ButtonClickEvent += (sender, e) =>
            {
                QRCode.ScanQRcode((string qrCode) =>
                {
                    // A null or empty scan result ends here, with no lookup.
                    if (string.IsNullOrEmpty(qrCode))
                        return;
                    RenvetoThreadLogic.Current.RunThread(() =>
                    {
                        // The scanned text is used directly as the account id, with no trimming.
                        SearchMemberInfo(qrCode);
                    }, ShowErrorMode.YES);
                }, Language.StringByID(R.MyInternationalizationString.uCancel), Language.StringByID(R.MyInternationalizationString.uFlashlamp), Language.StringByID(R.MyInternationalizationString.uScanQRcode));
            };
        }
        /// <summary>
        /// Runs on a worker thread, and only the UI work is sent back through RunMain.
        /// </summary>
        private void SearchMemberInfo(string accountId)
        {
            AccountInfoPra askPara = new AccountInfoPra();
            askPara.Account = accountId;
            var responseData = UserCenterLogic.GetByteResponseDataByRequestHttps("ZigbeeUsers/GetSubAccountInfo",
                false, askPara, new List<string> { "AccountNoExists" });
            if (responseData == null)
            {
                return;
            }
            var pack = JsonConvert.DeserializeObject<ResponsePack>(Encoding.UTF8.GetString(responseData));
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
            // Fills Account with the scanned string before the result is shown.
            infoResult.Account = accountId;
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                var addMemberInfoForm = new AddMemberInfoForm();
                addMemberInfoForm.AddForm(infoResult, TransferDiv);
            },ShowErrorMode.YES);
        }
	}
}
