/*
 * Shows an empty-state page saying the account was not found and should be entered again, with a
 * back button that only closes this form. The title comes from whichever form opens it.
 */
using System;

namespace Shared.Phone.UserCenter.Member
{
    /// <summary>
    /// 成员不存在的界面(扫描或输入的账号在服务器上查不到时显示)
    /// </summary>
    public class MemberNotEsixtForm : EditorCommonForm
    {
        /// <summary>
        /// 显示界面
        /// </summary>
        /// <param name="i_title">标题,由打开它的界面决定</param>
        public void ShowForm(string i_title)
        {
            SetTitleText(i_title);

            InitMiddleFrame();
        }

        //初始化中间布局
        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            //账号不存在,请重新输入
            this.ShowNotDataImage(bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.uMemberIsNotEsixtAndInputAgain));

            //返回
            BottomClickButton btnBack = new BottomClickButton(688);
            btnBack.Y = Application.GetRealHeight(1045);
            btnBack.TextID = R.MyInternationalizationString.uGoBack;
            this.bodyFrameLayout.AddChidren(btnBack);
            btnBack.ButtonClickEvent += (sender, e) =>
            {
                this.CloseForm();
            };
        }
    }
}
