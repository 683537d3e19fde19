/*
 * A frame layout with one click callback that fires on mouse up. The handler logs the click with
 * the frame's Y and the FormID of the nearest CommonFormBase found up the Parent chain. It then
 * runs ButtonClickEvent inside a try, so an exception shows an error message and is logged instead
 * of propagating. The removal overrides act only while the frame has a parent.
 */
namespace Shared.Phone.UserCenter
{
    public class FrameLayoutBase : FrameLayout
    {
        public System.Action<object, MouseEventArgs> ButtonClickEvent;
        public bool CanClick = true;
        public string MainKey = string.Empty;
        public string formName = null;
        public FrameLayoutBase()
        {
            MouseUpEventHandler += ButtonBase_MouseUpEventHandler;
        }

        private void ButtonBase_MouseUpEventHandler(object sender, MouseEventArgs e)
        {
            // If no callback is set at the first mouse up, the handler unhooks itself. Setting
            // ButtonClickEvent later then has no effect for this instance.
            if (ButtonClickEvent == null)
            {
                MouseUpEventHandler -= ButtonBase_MouseUpEventHandler;
                return;
            }

            // Clicks are ignored while CanClick is false or while
            // ControlCommonResourse.IsFormAdding is true.
            if (CanClick && !ControlCommonResourse.IsFormAdding)
            {
                WriteLog();

                try
                {
                    ButtonClickEvent.Invoke(this, e);
                }
                catch (System.Exception ex)
                {
                    ShowMsgControl msgControl = new ShowMsgControl(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uUnKnownError));
                    msgControl.Show();
                    RenvetoLogLogic.Current.WriteLog(ex);
                }
            }
        }

        public int GetPictrueRealSize(int i_size)
        {
            return RenvetoControlLogic.Current.GetPictrueRealSize(i_size);
        }

        public override void RemoveFromParent()
        {
            // The callback is cleared even when there is no parent, though the base removal is
            // skipped.
            ButtonClickEvent = null;
            if (Parent != null)
            {
                base.RemoveFromParent();
            }
        }

        public override void RemoveAll()
        {
            if (Parent != null)
            {
                base.RemoveAll();
            }
        }

        private void WriteLog()
        {
            // formName is looked up only once. Null means it has not been searched yet; an empty
            // string means no CommonFormBase ancestor was found. Later clicks reuse the stored
            // value.
            if (formName == null)
            {
                formName = string.Empty;
                View view = Parent;
                while (view != null)
                {
                    if (view is CommonFormBase)
                    {
                        formName = (view as CommonFormBase).FormID;
                        break;
                    }

                    view = view.Parent;
                }
            }

            RenvetoLogLogic.Current.WriteLog(1, $"{formName}的[Y{Y}]被点击");
        }
    }
}
