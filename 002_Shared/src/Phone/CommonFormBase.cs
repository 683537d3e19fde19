/*
 * Base class for the app's screens and dialogs. A form registers itself with UserCenterLogic when
 * InitForm runs and unregisters when it closes, and other forms look it up by key in
 * UserCenterResourse.DicActionForm. Subclasses attach the form in AddForm and then usually call
 * LoadShowFormMethod, which uses reflection to call a public ShowForm method on the concrete type.
 * Closing always goes through CloseForm, which also runs when anything calls RemoveFromParent: it
 * hides the progress bar, runs the CloseFormBefore hook, detaches, unregisters and runs
 * CloseFormAfter. Other helpers forward to shared singletons for messages, logging, progress and
 * screen-size scaling, or validate the text inputs in the view tree.
 */
using System;
using Shared.Phone.UserView;
using Shared.Phone.UserCenter;
using System.Reflection;
using Shared.Phone;
using Shared.Common;
using System.Threading.Tasks;
using ZigBee.Device;

namespace Shared.Phone
{
    public class CommonFormBase : FrameLayout
    {
        /// <summary>
        /// Compared with UserCenterResourse.NowActionFormID, so ShowProgressBar and NowFormIsAction
        /// only behave as expected once it is set.
        /// </summary>
        public string FormID = string.Empty;

        /// <summary>
        /// Subclasses call this after attaching the form to the screen, so registration with
        /// UserCenterLogic happens here rather than in the constructor; an open entry is also
        /// written to the log.
        /// </summary>
        public virtual void InitForm()
        {
            UserCenterLogic.AddActionForm(this);

            RenvetoLogLogic.Current.WriteLog(1, FormID + " 界面打开");
        }

        public virtual void LoadShowFormMethod(params object[] parameter)
        {
            // Looks up a public method named ShowForm on the runtime type and calls it with these
            // arguments, so their count and types must match that method's signature;
            // LoadFormMethodByName catches and reports any failure.
            LoadFormMethodByName(this, "ShowForm", parameter);
        }

        public virtual void AddForm(params object[] parameter)
        {
            CloseInputPanel();
        }

        /// <summary>
        /// Closes this form first, then opens the given one and passes the parameters on to its
        /// AddForm.
        /// </summary>
        public void AddFromAndRemoveNowForm(CommonFormBase form, params object[] parameter)
        {
            CloseForm();
            form.AddForm(parameter);
        }

        public virtual void CloseFormBefore()
        {
            CloseInputPanel();
        }

        public virtual void CloseFormAfter() { }

        public void CloseForm()
        {
            RenvetoLogLogic.Current.WriteLog(1, this.FormID + " 界面关闭");
            try
            {
                // The hooks run in a fixed order: subclass cleanup runs before the view is
                // detached, and CloseFormAfter runs only after the form is unregistered.
                CloseProgressBar();
                CloseFormBefore();

                // Calls the base FrameLayout version directly, because this class overrides
                // RemoveFromParent to call CloseForm and calling it here would recurse.
                base.RemoveFromParent();
                UserCenterLogic.RemoveActionForm(this);
                CloseFormAfter();
            }
            catch (Exception ex)
            {
                // Any exception in the close sequence is shown as a generic error and logged, and
                // the steps after the failing one are skipped.
                ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uUnKnownError));
                RenvetoLogLogic.Current.WriteLog(ex);
            }
        }

        /// <summary>
        /// Sends every detach, whoever requests it, through CloseForm so the hooks and
        /// unregistering always run.
        /// </summary>
        public override void RemoveFromParent()
        {
            CloseForm();
        }

        public virtual void GatewayOnlinePush(ZbGateway gateWay, bool online, bool hadGwOnline) { }

        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="text"></param>
        public void ShowProgressBar(string text = "")
        {
            // Only the form whose FormID equals NowActionFormID may show the shared progress bar;
            // a form in the background is ignored.
            if (this.FormID != UserCenterResourse.NowActionFormID)
            {
                return;
            }
            ProgressBar.Show(text);
        }

        /// <summary>
        /// 设置进度条的值
        /// </summary>
        /// <param name="value"></param>
        public void SetProgressValue(decimal value)
        {
            ProgressBar.SetValue(value);
        }
        public void SetProgressValue(string value)
        {
            ProgressBar.SetValue(value);
        }

        /// <summary>
        /// 设置进度条最大值
        /// </summary>
        /// <param name="value"></param>
        public void SetProgressMax(decimal value)
        {
            // A zero maximum becomes 100: SetProgressMax(0) sets a maximum of 100, while
            // SetProgressMax(5) passes 5 through.
            if (value == 0)
            {
                value = 100;
            }
            ProgressBar.SetMaxValue(value);
        }

        /// <summary>
        /// 关闭进度条
        /// </summary>
        public void CloseProgressBar(ShowReLoadMode mode = ShowReLoadMode.NO)
        {
            ProgressBar.Close();
            // With ShowReLoadMode.YES the subclass's ShowReLoadView runs after the bar closes; the
            // base version does nothing.
            if (mode == ShowReLoadMode.YES)
            {
                ShowReLoadView();
            }
        }

        public virtual void ShowReLoadView()
        {
        }

        #region "显示数据"

        public void ShowMassage(ShowMsgType msgType, string msg, Action action = null, string buttonText = null, int i_waitTime = -1)
        {
            RenvetoMessageLogic.Current.ShowMassage(msgType, msg, action, buttonText, i_waitTime);
        }

        public bool NowFormIsAction()
        {
            return UserCenterResourse.NowActionFormID == this.FormID;
        }

        public void CloseInputPanel()
        {
        }

        public int GetPictrueRealSize(int i_size)
        {
            return RenvetoControlLogic.Current.GetPictrueRealSize(i_size);
        }

        public int GetRealWidth(int i_size)
        {
            return RenvetoControlLogic.Current.GetRealWidth(i_size);
        }

        public int GetRealHeight(int i_size)
        {
            return RenvetoControlLogic.Current.GetRealHeight(i_size);
        }

        public int GetRealSizeEx(int i_size)
        {
            return RenvetoControlLogic.Current.GetRealSizeEx(i_size);
        }

        public bool IsFormOpen(string formId)
        {
            // True when any form is registered under this key, whether or not it is the front
            // form.
            return UserCenterResourse.DicActionForm.ContainsKey(formId);
        }

        /// <summary>
        /// 检查控件输入是否正确
        /// </summary>
        /// <returns></returns>
        public virtual bool CheckForm()
        {
            // Validates every TextInputControl nested anywhere in this form and returns false at
            // the first one that reports an error.
            return CheckControl(this);
        }

        private bool CheckControl(View view)
        {
            // Walks the tree depth first in child order. A non-null CheckError message is shown as
            // a tip, that control gets OnError true and the walk stops, so later controls are
            // neither checked nor reset. Each control that passed before it gets OnError false.
            // Views that are neither groups nor text inputs are skipped.
            if (view is ViewGroup)
            {
                var viewGroup = (ViewGroup)view;
                for (int i = 0; i < viewGroup.ChildrenCount; i++)
                {
                    var item = viewGroup.GetChildren(i);
                    if (item is ViewGroup)
                    {
                        // A false result from a nested group ends the whole walk.
                        bool isContinue = CheckControl((ViewGroup)item);
                        if (!isContinue)
                        {
                            return false;
                        }
                    }
                    else if (item is TextInputControl)
                    {
                        string msg = ((TextInputControl)item).CheckError();
                        if (msg != null)
                        {
                            ShowMassage(ShowMsgType.Tip, msg);
                            ((TextInputControl)item).OnError = true;
                            return false;
                        }
                        else
                        {
                            ((TextInputControl)item).OnError = false;
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        #region "抽象方法"

        /// <summary>
        /// 关闭指定界面
        /// </summary>
        /// <param name="formName"></param>
        public void CloseFormByFormName(string formName)
        {
            // An unknown key is ignored, and so is a null entry stored under the key.
            if (!UserCenterResourse.DicActionForm.ContainsKey(formName))
            {
                return;
            }
            var form = UserCenterResourse.DicActionForm[formName];
            if (form != null)
            {
                form.CloseForm();
            }
        }

        /// <summary>
        /// 调用窗体的方法
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="method"></param>
        /// <param name="parameter"></param>
        public object LoadFormMethodByName(string formName, string method, params object[] parameter)
        {
            // Returns null when no form is registered under formName; otherwise returns the value
            // of the named method.
            if (!UserCenterResourse.DicActionForm.ContainsKey(formName))
            {
                return null;
            }
            var comFrom = UserCenterResourse.DicActionForm[formName];

            return LoadFormMethodByName(comFrom, method, parameter);
        }

        /// <summary>
        /// 异步调用窗体的方法
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="method"></param>
        /// <param name="parameter"></param>
        public async Task<object> LoadFormMethodByNameAsync(string formName, string method, params object[] parameter)
        {
            if (!UserCenterResourse.DicActionForm.ContainsKey(formName))
            {
                return null;
            }
            var comFrom = UserCenterResourse.DicActionForm[formName];

            // The named method must return a Task. It is awaited, then its Result property is read
            // by reflection, because the result type is not known here.
            var task = LoadFormMethodByName(comFrom, method, parameter) as Task;
            await task;

            var type = task.GetType();
            var result = type.GetProperty("Result").GetValue(task, null);

            return result;
        }

        public object LoadFormMethodByName(CommonFormBase form, string method, params object[] parameter)
        {
            try
            {
                if (form == null)
                {
                    return null;
                }
                // GetMethod finds only public methods. A missing method, an ambiguous overload or
                // an exception thrown by the method itself all end in the catch below, which shows
                // a generic error and returns null. A void method also yields null.
                var m = form.GetType().GetMethod(method);
                return m.Invoke(form, parameter);
            }
            catch (Exception ex)
            {
                ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uUnKnownError));
                RenvetoLogLogic.Current.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据全路径加载窗体
        /// </summary>
        /// <param name="fullName"></param>
        public void LoadFormByFullName(string fullName, params object[] parameter)
        {
            // Finds the type by its namespace-qualified name in the assembly running this code,
            // creates it with its parameterless constructor, then opens it through its own
            // AddForm.
            Assembly ass = Assembly.GetExecutingAssembly();
            var form = (CommonFormBase)ass.CreateInstance(fullName); //,名称空间+类名

            form.AddForm(parameter);
        }


        #endregion
    }
}
