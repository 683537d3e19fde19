/*
 * Shows the result after a member's permission has changed: avatar, name, permission label, a
 * success line and, when the member is now an administrator, an extra note. ShowForm keeps the
 * given member and builds the layout from it. The avatar is read from a local cache file named
 * after the member's DistributedMark, with a default icon as fallback. The name and permission
 * labels are stacked under the avatar using each previous control's Bottom, while the success line
 * sits at a fixed height. The confirm button only closes this form.
 */
using System;
using System.IO;
using Shared.IO;

namespace Shared.Phone.UserCenter.Member
{
    /// <summary>
    /// 成员权限变更成功的界面(设置为管理员或撤销之后显示)
    /// </summary>
    public class SubAccountLevelUpSuccessForm : EditorCommonForm
    {
        /// <summary>
        /// Given by ShowForm; its AccountType is read as already holding the new permission.
        /// </summary>
        private MemberInfoRes memberInfo;

        /// <summary>
        /// 显示界面
        /// </summary>
        /// <param name="info">权限已经变更的成员(AccountType已是新的值)</param>
        public void ShowForm(MemberInfoRes info)
        {
            this.memberInfo = info;

            SetTitleText(Language.StringByID(R.MyInternationalizationString.uMemberAuthorization));

            InitMiddleFrame();
        }

        //初始化中间布局
        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            //成员头像,有缓存时用缓存
            string localIconPath = Path.Combine(UserCenterResourse.AccountOption.UserPictruePath, memberInfo.DistributedMark + ".png");
            ImageView btnUserIcon = new ImageView();
            btnUserIcon.Height = GetPictrueRealSize(207);
            btnUserIcon.Width = GetPictrueRealSize(207);
            btnUserIcon.Radius = (uint)GetPictrueRealSize(207) / 2;
            // Reads the cached file only when it exists; nothing is downloaded here, so a member
            // without a cached picture gets the default icon.
            if (File.Exists(localIconPath))
            {
                btnUserIcon.ImageBytes = FileUtils.ReadFile(localIconPath);
            }
            else
            {
                btnUserIcon.ImagePath = "Center/Admin.png";
            }
            btnUserIcon.Y = Application.GetRealHeight(219);
            btnUserIcon.Gravity = Gravity.CenterHorizontal;
            this.bodyFrameLayout.AddChidren(btnUserIcon);

            //用户名,没有时显示账号
            NormalViewControl lblName = new NormalViewControl(800, 55, true);
            lblName.IsBold = true;
            // Positioned from the icon's Bottom, so the 46-unit gap holds even if the icon size
            // changes.
            lblName.Y = btnUserIcon.Bottom + Application.GetRealHeight(46);
            lblName.Gravity = Gravity.CenterHorizontal;
            lblName.TextAlignment = TextAlignment.Center;
            lblName.TextSize = 16;
            lblName.Text = string.IsNullOrEmpty(memberInfo.UserName) ? memberInfo.Account : memberInfo.UserName;
            this.bodyFrameLayout.AddChidren(lblName);

            //权限: AccountType为1时是管理员(与成员管理界面相同的对应)
            NormalViewControl lblAuthority = new NormalViewControl(800, 50, true);
            lblAuthority.Y = lblName.Bottom + Application.GetRealHeight(12);
            lblAuthority.Gravity = Gravity.CenterHorizontal;
            lblAuthority.TextAlignment = TextAlignment.Center;
            lblAuthority.TextSize = 12;
            lblAuthority.TextColor = UserCenterColor.Current.TextGrayColor1;
            // AccountType 1 selects one text ID and any other value selects the other; the same
            // test below decides whether the extra note is added.
            lblAuthority.TextID = (memberInfo.AccountType == 1) ? 15145 : 15109;
            this.bodyFrameLayout.AddChidren(lblAuthority);

            //设置成功的提示,提升时追加权限已提升的说明
            NormalViewControl lblSuccess = new NormalViewControl(800, 85, true);
            lblSuccess.IsBold = true;
            lblSuccess.Y = Application.GetRealHeight(913);
            lblSuccess.Gravity = Gravity.CenterHorizontal;
            lblSuccess.TextAlignment = TextAlignment.Center;
            lblSuccess.TextSize = 20;
            lblSuccess.TextID = R.MyInternationalizationString.uMemberAuthorizationSuccess;
            this.bodyFrameLayout.AddChidren(lblSuccess);

            // Only a member whose AccountType is 1 gets the extra note, placed 12 units under the
            // success line.
            if (memberInfo.AccountType == 1)
            {
                NormalViewControl lblMsg = new NormalViewControl(800, 100, true);
                lblMsg.Y = lblSuccess.Bottom + Application.GetRealHeight(12);
                lblMsg.Gravity = Gravity.CenterHorizontal;
                lblMsg.TextAlignment = TextAlignment.Center;
                lblMsg.TextSize = 12;
                lblMsg.IsMoreLines = true;
                lblMsg.TextColor = UserCenterColor.Current.TextGrayColor2;
                lblMsg.TextID = R.MyInternationalizationString.uSubAccountLevelIsUp;
                this.bodyFrameLayout.AddChidren(lblMsg);
            }

            //确认,回到成员管理界面
            BottomClickButton btnOk = new BottomClickButton(688);
            btnOk.TextID = R.MyInternationalizationString.uConfirm1;
            this.bodyFrameLayout.AddChidren(btnOk);
            btnOk.ButtonClickEvent += (sender, e) =>
            {
                this.CloseForm();
            };
        }
    }
}
