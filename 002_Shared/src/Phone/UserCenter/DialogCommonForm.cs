/*
 * Modal dialog form. AddForm checks UserCenterLogic.CheckCanAddForm, attaches the dialog to the
 * topmost child of HomePage, builds it with InitForm, then calls ShowForm by reflection unless
 * AutoLoadShowFormMethord is false. While the dialog is open HomePage scrolling is off, and a tap
 * on its shaded body layer closes it when CloseFormByClickBack is true.
 */
using Shared.Phone.UserView;

namespace Shared.Phone.UserCenter
{
    public class DialogCommonForm : CommonFormBase
    {
        public FrameLayout bodyFrameLayout;//body区域视图
        public bool CloseFormByClickBack = true;//是否可以点击阴影关闭弹窗
        private bool oldScrollEnabled;
        public bool AutoLoadShowFormMethord = true;
        public override void InitForm()
        {
            //禁止屏幕滚动
            oldScrollEnabled = HomePage.Instance.ScrollEnabled;
            HomePage.Instance.ScrollEnabled = false;
            base.InitForm();
            bodyFrameLayout = new FrameLayout();
            bodyFrameLayout.BackgroundColor = UserCenterColor.Current.DialogBackColor;
            this.AddChidren(bodyFrameLayout);
            bodyFrameLayout.MouseUpEventHandler += (sender, e) =>
            {

                if (CloseFormByClickBack)
                {
                    CloseForm();
                }
            };
        }

        public override void AddForm(params object[] parameter)
        {
            base.AddForm(parameter);

            if (!UserCenterLogic.CheckCanAddForm(this))
            {
                return;
            }
            // The dialog is placed on the last child added to HomePage, the page currently on top.
            // If that child is not a ViewGroup, an error is shown and the dialog is not opened.
            var parent = HomePage.Instance.GetChildren(HomePage.Instance.ChildrenCount - 1);
            if (parent == null || !(parent is ViewGroup))
            {
                ShowMassage(ShowMsgType.Error, "ERROR:Not Found The ActionForm!");
                return;
            }
            ((ViewGroup)parent).AddChidren(this);
            InitForm();

            if (AutoLoadShowFormMethord)
            {
                LoadShowFormMethod(parameter);
            }
        }

        public override void CloseFormBefore()
        {
            // Scrolling is turned back on only if it was on before the dialog opened.
            if (oldScrollEnabled)
            {
                HomePage.Instance.ScrollEnabled = true;
            }
            base.CloseFormBefore();
        }
    }
}
