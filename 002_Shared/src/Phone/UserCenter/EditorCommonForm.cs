/*
 * Full-page form with a fixed layout: a top menu strip, a title bar with a back button and a
 * title, and a body area below them. AddForm pushes the page onto HomePage, increments PageIndex,
 * builds the layout in InitForm and calls ShowForm by reflection. It saves the arguments so the
 * reload view can call ShowForm again with them. Helpers set the title, remove or fetch the back
 * button through tags on the title bar, add a help link, show an empty-data picture, ask for text
 * input and clear the body. Closing restores scrolling, drops handlers and saved arguments, and
 * empties the body.
 */
using Shared.Phone.UserView;
using System;
using System.Collections.Generic;
using static Android.Graphics.Paint;

namespace Shared.Phone.UserCenter
{
    public class EditorCommonForm : CommonFormBase
    {
        /// <summary>
        /// When set, the back button calls this instead of closing the form.
        /// </summary>
        public Action<BackViewControl> BackButtonClickEvent;//返回按钮事件(如果需要返回到特定界面,可自定义,否则可以不赋值)

        public NormalFrameLayout topMenuFrameLayout;//顶部菜单视图

        public NormalFrameLayout topFrameLayout;// 顶部视图区域视图

        public NormalFrameLayout bodyFrameLayout;//body区域视图

        private object[] m_parameter;

        private bool m_ScrollEnabled = true;

        /// <summary>
        /// Mirrors HomePage.Instance.ScrollEnabled. The setter writes both values only when
        /// HomePage's value differs from the new one, so if HomePage already has that value the
        /// field keeps its old one.
        /// </summary>
        public bool ScrollEnabled
        {
            get { return m_ScrollEnabled; }
            set
            {
                if (HomePage.Instance.ScrollEnabled != value)
                {
                    HomePage.Instance.ScrollEnabled = value;
                    m_ScrollEnabled = value;
                }
            }
        }
        public override void InitForm()
        {
            base.InitForm();
            //初始化顶部菜单,顶部视图区域,body区域
            InitTopFrameLayout();
            // The body must be created after the title bar, because its Y comes from
            // topFrameLayout.Bottom.
            InitBodyFrameLayout();
            //设置滚动条为默认
            ScrollEnabled = true;
        }

        public override void LoadShowFormMethod(params object[] parameter)
        {
            // Saved so the reload button in ShowReLoadView can run ShowForm again with the same
            // arguments.
            m_parameter = parameter;
            base.LoadShowFormMethod(parameter);
        }
        /// <summary>
        /// 初始化顶部菜单,顶部视图区域
        /// </summary>
        public void InitTopFrameLayout()
        {
            // On a repeat call, the children of the previous title bar are cleared before the new
            // layouts are added.
            if (topFrameLayout != null)
            {
                topFrameLayout.RemoveAll();
            }

            topMenuFrameLayout = new NormalFrameLayout();
            topMenuFrameLayout.Height = ControlCommonResourse.TopMenuFrameHeight;
            topMenuFrameLayout.BackgroundColor = UserCenterColor.Current.TopFrameLayout;
            topMenuFrameLayout.Name = "topMenuFrameLayout";
            this.AddChidren(topMenuFrameLayout);

            topFrameLayout = new NormalFrameLayout();
            topFrameLayout.Height = ControlCommonResourse.TopFrameHeight;
            topFrameLayout.BackgroundColor = UserCenterColor.Current.TopFrameLayout;
            topFrameLayout.Y = topMenuFrameLayout.Bottom;
            topFrameLayout.Name = "topFrameLayout";
            this.AddChidren(topFrameLayout);

            int topFrameLine = 1;
            NormalViewControl btnLine = new NormalViewControl(topFrameLayout.Width, topFrameLine, false);
            btnLine.BackgroundColor = 0x40000000;
            btnLine.Y = topFrameLayout.Height - topFrameLine;
            topFrameLayout.AddChidren(btnLine);
            // These tags let SetTitleText, RemoveBackButton and GetBackButton find the controls
            // later by key.
            topFrameLayout.AddTag("btnLine", btnLine);

            BackViewControl btnBack = new BackViewControl();
            topFrameLayout.AddChidren(btnBack);
            btnBack.InitControl();
            btnBack.ButtonClickEvent += (sender, e) =>
            {
                // A custom handler replaces the default close, so the form stays open unless the
                // handler closes it.
                if (this.BackButtonClickEvent != null)
                {
                    BackButtonClickEvent.Invoke(btnBack);
                    return;
                }
                CloseForm();
            };
            topFrameLayout.AddTag("btnBack", btnBack);

            Button txtTitle = new Button();
            txtTitle.Name = "txtTitle";
            txtTitle.TextSize = 17;

            txtTitle.X = 161.GetRealWidth();
            txtTitle.Height = 75.GetRealHeight();
            txtTitle.Width = 850.GetRealWidth();
            txtTitle.Gravity = Gravity.CenterVertical;
            txtTitle.TextColor = UserCenterColor.Current.TopLayoutTitleText;
            txtTitle.TextAlignment = TextAlignment.CenterLeft;
            txtTitle.IsBold = true;

            topFrameLayout.AddChidren(txtTitle);
            topFrameLayout.AddTag("txtTitle", txtTitle);
        }

        /// <summary>
        /// 初始化body区域视图
        /// </summary>
        public void InitBodyFrameLayout()
        {
            if (bodyFrameLayout != null)
            {
                bodyFrameLayout.RemoveAll();
            }
            bodyFrameLayout = new NormalFrameLayout();
            bodyFrameLayout.Height = ControlCommonResourse.BodyFrameHeight;
            bodyFrameLayout.Y = topFrameLayout.Bottom;
            bodyFrameLayout.BackgroundColor = UserCenterColor.Current.BodyFrameLayout;
            bodyFrameLayout.Name = "bodyFrameLayout";
            this.AddChidren(bodyFrameLayout);
        }

        /// <summary>
        /// 添加表单(如果有扩展方法,可以在此扩展)
        /// </summary>
        public override void AddForm(params object[] parameter)
        {
            // IsFormAdding stays true while the page is attached, built and shown.
            // LoadFormMethodByName catches ShowForm errors, so the flag is still reset afterwards.
            ControlCommonResourse.IsFormAdding = true;
            base.AddForm(parameter);
            HomePage.Instance.AddChidren(this);
            HomePage.Instance.PageIndex++;
            InitForm();

            LoadShowFormMethod(parameter);
            ControlCommonResourse.IsFormAdding = false;
        }

        public override void CloseFormBefore()
        {
            base.CloseFormBefore();
            ScrollEnabled = true;
            BackButtonClickEvent = null;
            m_parameter = null;
            // Runs while the page is still attached, because CloseForm calls this hook before
            // detaching; ClearBodyFrame does nothing once Parent is null.
            ClearBodyFrame();
        }

        /// <summary>
        /// 添加帮助所需控件
        /// </summary>
        /// <returns></returns>
        public NormalViewControl AddHelpControl()
        {
            NormalViewControl helpControl = new NormalViewControl(bodyFrameLayout.Width, 50.GetRealHeight(), false);
            // The help text sits at a fixed height in the body. The underline below it is as wide
            // as the measured text and is raised 8 scaled units so it overlaps the bottom of the
            // text line.
            helpControl.Y = 1388.GetRealHeight();
            helpControl.TextSize = 12;
            helpControl.TextAlignment = TextAlignment.Center;
            helpControl.TextColor = UserCenterColor.Current.TextOrangeColor;
            helpControl.Text = Language.StringByID(R.MyInternationalizationString.uSearchHelp);
            bodyFrameLayout.AddChidren(helpControl);
            int textWidth = helpControl.GetRealWidthByText();

            NormalViewControl line = new NormalViewControl(textWidth, ControlCommonResourse.BottomLineHeight, false);
            line.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
            line.Gravity = Gravity.CenterHorizontal;
            line.Y = helpControl.Bottom - 8.GetRealHeight();
            bodyFrameLayout.AddChidren(line);

            return helpControl;
        }

        /// <summary>
        /// 显示无网络连接
        /// </summary>
        public override void ShowReLoadView()
        {
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                // Runs on the main thread and does nothing if the body is no longer attached, for
                // example when the form closed before this ran.
                if (bodyFrameLayout == null || bodyFrameLayout.Parent == null)
                {
                    return;
                }

                // Subclass hook that runs before the reload overlay is added.
                ReLoadModelEventMethod();

                FrameLayout frame = new FrameLayout();
                frame.BackgroundColor = UserCenterColor.Current.White;
                bodyFrameLayout.AddChidren(frame);

                BottomClickButton reloadButton = new BottomClickButton(907);
                reloadButton.Gravity = Gravity.Center;
                reloadButton.TextID = R.MyInternationalizationString.uDoReload;
                frame.AddChidren(reloadButton);
                // Retry marks HTTP as reachable again, empties the body and reruns ShowForm with
                // the saved arguments.
                reloadButton.ButtonClickEvent += (sender, e) =>
                {
                    RenvetoWifiLogic.Current.CanAccessHttp = true;
                    ClearBodyFrame();
                    LoadShowFormMethod(m_parameter);
                };

                //仅删除指定视图
                var topRemove = new List<View>();
                // Removes every title bar child except those named btnBack or txtTitle;
                // InitTopFrameLayout gives the title button the name txtTitle. Children are
                // collected first and removed after the loop, so the removals do not shift the
                // indexes being walked.
                for (var i = 0; i < topFrameLayout.ChildrenCount; i++)
                {
                    var p = topFrameLayout.GetChildren(i);
                    if (p.Name == "btnBack" || p.Name == "txtTitle")
                    {
                        continue;
                    }
                    topRemove.Add(p);
                }
                foreach (var p in topRemove)
                {
                    if (p != null)
                    {
                        p.RemoveFromParent();
                    }
                }
            });
        }

        public virtual void ReLoadModelEventMethod()
        {

        }

        public void ShowDialogInputForm(string i_TitleText, string i_InputText, string i_TipText, Action<DialogInputControl, string> i_ComfirmClickEvent)
        {
            DialogInputControl dialogForm = new DialogInputControl(36);

            dialogForm.SetTitleText(i_TitleText);
            // A null tip or null initial text leaves the dialog's own defaults in place.
            if (i_TipText != null)
            {
                dialogForm.SetTipText(i_TipText);
            }
            if (i_InputText != null)
            {
                dialogForm.Text = i_InputText;
            }

            // Confirm passes both the dialog and the entered text to the caller's handler.
            dialogForm.ComfirmClickEvent += new Action<string>((textValue) =>
            {
                if (i_ComfirmClickEvent != null)
                {
                    i_ComfirmClickEvent(dialogForm, textValue);
                }
            });
        }

        public void ShowNotDataImage(FrameLayout frameTable, string i_Text,string Imagepath= "Item/NoFunction.png", int imageWith = 683, int imageHeight = 392)
        {
            ShowNotDataImage(frameTable, new string[] { i_Text }, Imagepath, imageWith, imageHeight);
        }

        public void ShowNotDataImage(FrameLayout frameTable, string[] listText, string Imagepath= "Item/NoFunction.png", int imageWith = 683, int imageHeight = 392)
        {
            PicViewControl picView = new PicViewControl(imageWith, imageHeight, true);
            picView.UnSelectedImagePath = Imagepath;
            // The picture's vertical centre is placed at 38.2% of the frame height. For a frame
            // 1000 high, at a scale where 196 stays 196, Y = 382 - 196 = 186.
            picView.Y = (int)(frameTable.Height * 0.382) - (imageHeight / 2).GetRealHeight();
            picView.Gravity = Gravity.CenterHorizontal;
            frameTable.AddChidren(picView);

            // Each text line is 50 scaled units high; the lines are stacked one under another,
            // starting 32 scaled units below the picture.
            int top = picView.Bottom + 32.GetRealHeight();

            for (int i = 0; i < listText.Length; i++)
            {
                NormalViewControl textView = new NormalViewControl(frameTable.Width, 50.GetRealHeight(), false);
                textView.Y = top;
                textView.Text = listText[i];
                textView.TextAlignment = TextAlignment.Center;
                textView.TextSize = 12;
                textView.TextColor = UserCenterColor.Current.TextGrayColor1;
                frameTable.AddChidren(textView);

                top = textView.Bottom;
            }
        }
        public virtual int FormActionAgainEvent() { return -1; }

        /// <summary>
        /// 清除Body层控件
        /// </summary>
        public void ClearBodyFrame()
        {
            // Does nothing when the form or its body is not attached.
            if (this.Parent == null)
            {
                return;
            }

            if (bodyFrameLayout == null || bodyFrameLayout.Parent == null)
            {
                return;
            }
            bodyFrameLayout.RemoveAll();
        }

        #region "主界面菜单设置"

        public void SetTitleText(string title)
        {
            Button titleButton = (Button)topFrameLayout.GetTagByKey("txtTitle");
            titleButton.Text = title;
        }

        public void RemoveBackButton()
        {
            BackViewControl btnBack = (BackViewControl)topFrameLayout.GetTagByKey("btnBack");
            if (btnBack != null)
            {
                btnBack.RemoveFromParent();
            }
        }

        public BackViewControl GetBackButton()
        {
            BackViewControl btnBack = (BackViewControl)topFrameLayout.GetTagByKey("btnBack");

            return btnBack;
        }
        #endregion

    }
}
