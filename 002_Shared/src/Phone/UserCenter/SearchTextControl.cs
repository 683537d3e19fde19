/*
 * Shows a rounded search box with a search icon, a text input and a clear button. It runs the
 * bound action on a background thread whenever the trimmed input changes. BindEvent builds the
 * child views and starts a polling loop that runs only while Parent is not null, so the control
 * must already be attached when it is called. The text-change handler and the loop share
 * nextSearchKeys and isCanSearch. The handler raises the flag; the loop calls the action with a
 * snapshot of the keys and clears the flag only if no newer input arrived. Setting Text needs
 * txtSearch, which BindEvent creates.
 */
using System;
using Shared.Common;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 搜索框
    /// </summary>
    public class SearchTextControl : FrameLayout
    {
        private TextInputControl txtSearch;
        private Action<string> actionMethod;//绑定的方法
        /// <summary>
        /// Raised by the text-change handler and cleared by the search loop once the latest keys
        /// have been searched.
        /// </summary>
        private bool isCanSearch = false;//是否能进行搜素
        private string m_Text = string.Empty;
        /// <summary>
        /// 文字
        /// </summary>
        public string Text
        {
            get { return m_Text; }
            set
            {
                m_Text = value;
                this.txtSearch.Text = m_Text;
            }
        }

        string tipText = string.Empty;
        string nextSearchKeys = string.Empty;

        public SearchTextControl(string i_tipText, int width = 965, int height = 104)
        {
            tipText = i_tipText;
            this.Width = Application.GetRealWidth(width);
            this.Height = Application.GetRealHeight(height);
            this.Gravity = Gravity.Bottom | Gravity.Left;
            this.Radius = (uint)Application.GetRealHeight(17);
            BackgroundColor = 0xFFF8F7F7;
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControl(Action<string> action)
        {
            var btnSearchImg = new IconViewControl(52, true);
            btnSearchImg.Gravity = Gravity.Left | Gravity.CenterVertical;
            btnSearchImg.X = ControlCommonResourse.XXLeft;
            btnSearchImg.UnSelectedImagePath = "Item/Search.png";
            this.AddChidren(btnSearchImg);

            var btnCloseImg = new IconViewControl(58, true);
            // The close icon sits half of XXLeft in from the right edge.
            btnCloseImg.X = Width - ControlCommonResourse.XXLeft / 2 - btnCloseImg.IconSize;
            btnCloseImg.UnSelectedImagePath = "Item/CancelIcon.png";
            btnCloseImg.Gravity = Gravity.Left | Gravity.CenterVertical;
            this.AddChidren(btnCloseImg);
            btnCloseImg.ButtonClickEvent += (sender, e) =>
            {
                this.Text = string.Empty;
            };
            //搜索文本
            int tmpNormal = btnCloseImg.X - Application.GetRealWidth(142);
            // The input runs from X 132 to 142 units short of the close icon's X, leaving room for
            // both icons.
            txtSearch = new TextInputControl(tmpNormal, Application.GetRealHeight(49), false);
            txtSearch.X = Application.GetRealWidth(132);
            txtSearch.PlaceholderText = tipText;
            txtSearch.Gravity = Gravity.Left | Gravity.CenterVertical;
            txtSearch.TextSize = 12;
            txtSearch.PlaceholderTextColor = UserCenterColor.Current.TextGrayColor1;
            this.AddChidren(txtSearch);
            string oldText = string.Empty;//记录输入框原始文本
            txtSearch.TextChangeEventHandler += (sender, e) =>
            {
                nextSearchKeys = txtSearch.Text.Trim();
                m_Text = nextSearchKeys;
                // Trimmed text equal to the last value, such as after adding a trailing space,
                // does not trigger another search.
                if (oldText == nextSearchKeys)
                {
                    return;
                }
                oldText = nextSearchKeys;//不相等则将当前输入的内容赋给旧的
                isCanSearch = true;
            };
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        public void BindEvent(Action<string> action)
        {
            actionMethod = action;
            InitControl(action);
            StartSearchKeysThead();
        }
        /// <summary>
        /// 启动一个线程，用于执行搜索操作
        /// </summary>
        void StartSearchKeysThead()
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                while (this.Parent != null)//文本框存在
                {
                    if (!isCanSearch)
                    {
                        // With nothing pending, the loop checks once a second.
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                    var tmpKeyword = nextSearchKeys;//必须重新定义变量，否则actionMethod执行异步（casting）线程很长时间这里的线程跑超前
                    // For example, if a search for "a" is running and the user types "ab", the
                    // keys differ afterwards. The flag stays set, and "ab" is searched on the next
                    // pass without the one-second wait.
                    actionMethod.Invoke(tmpKeyword);
                    //上次搜索操作结束后，没有发现搜索的词语没有改变过
                    if (tmpKeyword == nextSearchKeys)
                        isCanSearch = false;
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 文本框从父对象上移除，相关的变量也移除
        /// </summary>
        public override void RemoveFromParent()
        {
            // Drops the action before removal; the polling loop ends once Parent is null.
            actionMethod = null;
            base.RemoveFromParent();
        }
    }
}
