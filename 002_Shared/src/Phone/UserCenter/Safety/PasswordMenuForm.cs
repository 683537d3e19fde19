/*
 * Builds the password settings menu with two rows: user passwords and PIN code management. Each
 * row shows a title and a gray tip line stacked inside one frame. A tap on either row first awaits
 * the admin validation dialog and goes no further unless it returns true. The PIN row then loads
 * all passwords and opens the editor if an entry with user ID 5 exists, and otherwise opens the
 * add form.
 */
using System;
using Shared.Common;

namespace Shared.Phone.UserCenter.Safety
{
    public class PasswordMenuForm:EditorCommonForm
    {
        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(R.@string.ID_Password_Setting));
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();
            VerticalListControl listView = new VerticalListControl(23);
            listView.Height = this.bodyFrameLayout.Height;
            listView.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(listView);
            FrameRowControl childen1 = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(childen1);
            IconViewControl image1 =  childen1.AddLeftIcon(81,null);
            image1.UnSelectedImagePath = "Item/PswSettionSelected.png";
            // The title and the tip line go into the same row. The title is placed 12 and the tip
            // 72 (scaled) below the row's child Y offset, so the tip sits under the title.
            NormalViewControl tvName = childen1.AddLeftCaption(Language.StringByID(R.@string.ID_UserPassword_Setting), 700, 60, true);
            tvName.TextSize = 15;
            tvName.Y = Application.GetRealHeight(12) + childen1.chidrenYaxis;
            childen1.AddChidren(tvName);
            NormalViewControl txtTips1 = childen1.AddLeftCaption(Language.StringByID(R.@string.ID_SetUpFiveGroupOfPasswords), 700, 50, true);
            txtTips1.Y = Application.GetRealHeight(72) + childen1.chidrenYaxis;
            txtTips1.TextSize = 12;
            txtTips1.TextColor = UserCenterColor.Current.TextGrayColor1;
            childen1.AddChidren(txtTips1);
            childen1.AddRightArrow();
            childen1.AddBottomLine();
            // The password list opens only after admin validation succeeds.
            childen1.ButtonClickEvent +=  async (sender, e) => {
                bool ret = await RenvetoSafeguardLogic.Current.ShowSafetyAdminValidatedDialog();
                if (!ret)
                {
                    return;
                }
                PasswordListUserForm form = new PasswordListUserForm();
                form.AddForm();
            };


            FrameRowControl childen2 = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(childen2);
            IconViewControl image2 = childen2.AddLeftIcon(81, null);
            image2.UnSelectedImagePath = "Item/PswSettionSelected.png";
            NormalViewControl tvName2 = childen2.AddLeftCaption(Language.StringByID(R.@string.ID_PinCodeManagement), 700, 60, true);
            tvName2.TextSize = 15;
            tvName2.Y = Application.GetRealHeight(12) + childen2.chidrenYaxis;
            childen2.AddChidren(tvName2);
            NormalViewControl txtTips2 = childen2.AddLeftCaption(Language.StringByID(R.@string.ID_BindOrModifyPinCode), 700, 50, true);
            txtTips2.Y = Application.GetRealHeight(72) + childen2.chidrenYaxis;
            txtTips2.TextSize = 12;
            txtTips2.TextColor = UserCenterColor.Current.TextGrayColor1;
            childen2.AddChidren(txtTips2);
            // The second row is the last one, so it has a right arrow but no bottom divider.
            childen2.AddRightArrow();

            childen2.ButtonClickEvent += async (sender, e) => {

                bool ret = await RenvetoSafeguardLogic.Current.ShowSafetyAdminValidatedDialog();
                if (!ret)
                {
                    return;
                }

                // The PIN code is stored with the user passwords. If the load fails (null), the
                // tap does nothing.
                var lstPwd = await RenvetoSafeguardLogic.Current.GetAllUserPassword();
                if (lstPwd == null)
                {
                    return;
                }

                foreach (var item in lstPwd)
                {
                    // The first entry with UserId 5 opens the editor with its password and tip,
                    // and the loop stops there.
                    if (item.UserId == 5)
                    {
                        CoercePswEditorForm f = new CoercePswEditorForm();
                        f.AddForm(item.Password, item.PassWordTips);
                        return;

                    }
                }

                // When no entry with UserId 5 exists, the add form opens with an empty string.
                CoercePswAddNewForm form = new CoercePswAddNewForm();
                form.AddForm(string.Empty);
               

            };

            // The height is adjusted once both rows are in the list.
            listView.AdjustRealHeight(Application.GetRealHeight(23));
        }
    }
}
