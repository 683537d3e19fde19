/*
 * Builds modal pop-up dialogs from nested layouts: a confirm prompt, an hours input prompt, an
 * error notice and a self-closing timed notice. Each method first creates and shows its own
 * Dialog. It then fills the dialog with a translucent backdrop that closes it on tap, a white
 * panel holding a title and a message, and, except for the timed notice, a bottom bar of cancel
 * and confirm buttons. The methods return at once, and results reach the caller only through the
 * callback passed in. The input prompt reports bad input through ShowErrorTip, stacking the error
 * dialog over the input dialog, which stays open.
 */
using System;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using static Android.Widget.TextView;

namespace Shared.Phone.Device.Logic.LogicView
{
    /// <summary>
    /// 提示信息弹出框
    /// </summary>
    public class TipView
    {
        /// <summary>
        /// 确认弹出框
        /// </summary>
        /// <param name="action"></param>
        public static void ShowConfrimTip(Action action)
        {
            // The dialog is shown before any children exist; every later view is attached beneath
            // it through AddChidren.
            Dialog dialog = new Dialog();
            dialog.Show();


            // The backdrop gets no size here; it is the dialog's first child and hosts the panel.
            FrameLayout frameLayout = new FrameLayout()
            {
                BackgroundColor = Common.ZigbeeColor.Current.LogicTranslucentColor,
            };
            dialog.AddChidren(frameLayout);

            // A tap that reaches the backdrop dismisses without running action, so cancel,
            // backdrop and confirm are the three ways out and only confirm reports back.
            frameLayout.MouseUpEventHandler += (object sender, MouseEventArgs e) =>
             {
                 dialog.Close();
             };

            // The panel is 792 wide and 478 high in design units. It is split into a 351-high top
            // part and a 127-high button bar, since 351 + 127 = 478.
            FrameLayout fl_frameLayout = new FrameLayout
            {
                X=Application.GetRealWidth(144),
                Y=Application.GetRealHeight(706),
                Width=Application.GetRealWidth(792),
                Height=Application.GetRealHeight(478),
                BackgroundColor= Shared.Common.ZigbeeColor.Current.LogicBlankBackgroundColor,
                Radius=(uint)Application.GetRealHeight(17)
            };
            frameLayout.AddChidren(fl_frameLayout);

            FrameLayout fl_topLayout = new FrameLayout
            {
                Width=Application.GetRealWidth(792),
                Height=Application.GetRealHeight(351)
            };
            fl_frameLayout.AddChidren(fl_topLayout);

            Button btn_tip = new Button
            {
                TextID = Shared.R.MyInternationalizationString.Tip,
                TextAlignment = TextAlignment.Center,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicTipColor,
                TextSize = 16,
                Y = Application.GetRealHeight(69),
                X = Application.GetRealWidth(150),
                Height = Application.GetRealHeight(63),
                Width = Application.GetRealWidth(492)
            };
            fl_topLayout.AddChidren(btn_tip);


            // The localized message has its {0} placeholder replaced by a line break so it shows
            // on two lines, and IsMoreLines lets the 115-high button wrap it. Its top is 35 below
            // the title's bottom, and the title starts at 69 with a height of 63.
            Button btn_tipText = new Button
            {
                Text = Language.StringByID(Shared.R.MyInternationalizationString.SetDoorLockNomallyOpen).Replace("{0}", "\r\n"),
                TextAlignment = TextAlignment.Center,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicTipTextColor,
                TextSize = 14,
                Y = btn_tip.Bottom+Application.GetRealHeight(35),
                X = Application.GetRealWidth(60),
                Height = Application.GetRealHeight(115),
                Width = Application.GetRealWidth(674),
                IsMoreLines=true
            };
            fl_topLayout.AddChidren(btn_tipText);

            // Placing the bar at fl_topLayout.Bottom makes it start exactly where the 351-high top
            // part ends.
            FrameLayout fl_bottom = new FrameLayout
            {
                Y=fl_topLayout.Bottom,
                Width = Application.GetRealWidth(792),
                Height = Application.GetRealHeight(127),
                Gravity = Gravity.Center,
            };
            fl_frameLayout.AddChidren(fl_bottom);

            Button btn_cancel = new Button
            {
                TextAlignment = TextAlignment.Center,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnCancelColor,
                TextSize =  14,
                Height=fl_bottom.Height,
                Width=Application.GetRealWidth(397),
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicMiddleBackgroundColor,
                TextID=  Shared.R.MyInternationalizationString.cancel
            };
            fl_bottom.AddChidren(btn_cancel);
            // Only the lower-left corner is rounded so the button follows the panel's rounded
            // outline; the confirm button takes the lower-right corner.
            btn_cancel.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerBottomLeft);

            // X = btn_cancel.Right and Width = 792 - 397 = 395 make the two buttons fill the bar
            // edge to edge without overlap.
            Button btn_confrim = new Button
            {
                TextAlignment = TextAlignment.Center,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicBlankBackgroundColor,
                TextSize = 14,
                X= btn_cancel.Right,
                Height = fl_bottom.Height,
                Width = fl_bottom.Width-btn_cancel.Width,
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBtnTypeColor,
                TextID= Shared.R.MyInternationalizationString.confrim
            };
            fl_bottom.AddChidren(btn_confrim);
            btn_confrim.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerBottomRight);

            btn_cancel.MouseUpEventHandler += (object sender, MouseEventArgs e) =>
            {
                dialog.Close();
            };

            // The dialog is closed before action runs. action must be non-null, or Invoke throws
            // NullReferenceException when confirm is tapped.
            btn_confrim.MouseUpEventHandler += (object sender, MouseEventArgs e) =>
            {
                dialog.Close();
                action.Invoke();
            };
        }



        /// <summary>
        /// Asks for a whole number of hours, prefilled with 12, and passes the entered text to
        /// action once it parses as a value from 1 to 12. When _if is true only the confirm button
        /// is shown; otherwise cancel and confirm share the bar.
        /// </summary>
        public static void ShowInputTip(bool _if,Action<string> action)
        {

            Dialog dialog = new Dialog();
            dialog.Show();


            FrameLayout frameLayout = new FrameLayout()
            {
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicTranslucentColor,
            };
            dialog.AddChidren(frameLayout);

            // As in the other methods, a backdrop tap closes the dialog without calling action.
            frameLayout.MouseUpEventHandler += (object sender, MouseEventArgs e) =>
            {
                dialog.Close();
            };

            FrameLayout fl_frameLayout = new FrameLayout
            {
                X = Application.GetRealWidth(144),
                Y = Application.GetRealHeight(706),
                Width = Application.GetRealWidth(792),
                Height = Application.GetRealHeight(478),
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBlankBackgroundColor,
                Radius = (uint)Application.GetRealHeight(17)
            };
            frameLayout.AddChidren(fl_frameLayout);

            FrameLayout fl_topLayout = new FrameLayout
            {
                Width = Application.GetRealWidth(792),
                Height = Application.GetRealHeight(351)
            };
            fl_frameLayout.AddChidren(fl_topLayout);

            Button btn_tip = new Button
            {
                Y = Application.GetRealHeight(69),
                X = Application.GetRealWidth(150),
                Height = Application.GetRealHeight(63),
                Width = Application.GetRealWidth(492),
                TextID = Shared.R.MyInternationalizationString.invalidSetting,
                TextAlignment = TextAlignment.Center,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicTipColor,
                TextSize = 16
            };
            fl_topLayout.AddChidren(btn_tip);

            // The row reads label, number box, unit. The label ends at 50 + 336 = 386, the box
            // spans 409 to 541 and the unit starts at 564, leaving a 23-unit gap on each side. The
            // label is right-aligned and the unit left-aligned so both sit against the box.
            Button btn_lockOpen = new Button
            {
                Y = Application.GetRealHeight(187),
                X = Application.GetRealWidth(50),
                Height = Application.GetRealHeight(58),
                Width = Application.GetRealWidth(336),
                TextID = Shared.R.MyInternationalizationString.lockOpen,
                TextAlignment = TextAlignment.CenterRight,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnCancelColor,
                TextSize = 14
            };
            fl_topLayout.AddChidren(btn_lockOpen);

            // IsNumberKeyboardType only requests a numeric keyboard. The text is still checked on
            // confirm, because it can be cleared or can hold a value out of range.
            EditText editTime = new EditText
            {
                X = Application.GetRealWidth(409),
                Y = Application.GetRealHeight(173),
                Height = Application.GetRealHeight(81),
                Width = Application.GetRealWidth(132),
                Radius = (uint)Application.GetMinRealAverage(17),
                BackgroundColor = Common.ZigbeeColor.Current.LogicMiddleBackgroundColor,
                TextColor = Common.ZigbeeColor.Current.LogicTextBlackColor,
                TextAlignment = TextAlignment.Center,
                TextSize = 14,
                Text="12",
                IsNumberKeyboardType =true
            };
            fl_topLayout.AddChidren(editTime);

            Button btn_hour = new Button
            {
                Y = Application.GetRealHeight(187),
                X = Application.GetRealWidth(564),
                Height = Application.GetRealHeight(58),
                Width = Application.GetRealWidth(151),
                TextID = Shared.R.MyInternationalizationString.hour,
                TextAlignment = TextAlignment.CenterLeft,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnCancelColor,
                TextSize = 14
            };
            fl_topLayout.AddChidren(btn_hour);

            FrameLayout fl_bottom = new FrameLayout
            {
                Y = fl_topLayout.Bottom,
                Width = Application.GetRealWidth(792),
                Height = Application.GetRealHeight(127),
                Gravity = Gravity.Center,
            };
            fl_frameLayout.AddChidren(fl_bottom);

            Button btn_cancel = new Button
            {
                TextAlignment = TextAlignment.Center,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnCancelColor,
                TextSize = 14,
                Height = fl_bottom.Height,
                Width = Application.GetRealWidth(397),
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicMiddleBackgroundColor,
                TextID = Shared.R.MyInternationalizationString.cancel
            };
            fl_bottom.AddChidren(btn_cancel);
           

            Button btn_confrim = new Button
            {
                TextAlignment = TextAlignment.Center,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicBlankBackgroundColor,
                TextSize = 14,
                X = btn_cancel.Right,
                Height = fl_bottom.Height,
                Width = fl_bottom.Width - btn_cancel.Width,
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBtnTypeColor,
                TextID = Shared.R.MyInternationalizationString.confrim
            };
            fl_bottom.AddChidren(btn_confrim);
            

            // With _if true, cancel is shrunk to zero width at X 0 and confirm spans all 792 units
            // with both bottom corners rounded. The else branch restores the 397 and 395 split and
            // rounds one corner on each button.
            if (_if)
            {
                btn_cancel.X = Application.GetRealWidth(0);
                btn_cancel.Width = Application.GetRealWidth(0);
                btn_confrim.X = Application.GetRealWidth(0);
                btn_confrim.Width = Application.GetRealWidth(792);
                btn_confrim.SetCornerWithSameRadius(Application.GetRealHeight(17), 
                    RENVETOUtils.RectCornerBottomLeft|RENVETOUtils.RectCornerBottomRight);
            }
            else
            {
                btn_cancel.X = Application.GetRealWidth(0);
                btn_cancel.Width = Application.GetRealWidth(397);
                btn_confrim.X = Application.GetRealWidth(397);
                btn_confrim.Width = fl_bottom.Width - btn_cancel.Width;
                btn_cancel.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerBottomLeft);
                btn_confrim.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerBottomRight);
            }

            btn_cancel.MouseUpEventHandler += (object sender, MouseEventArgs e) =>
            {
                dialog.Close();
            };

            // Checks run in order: empty text first, then parse and range. On either failure this
            // dialog stays open and a single-button ShowErrorTip opens over it.
            btn_confrim.MouseUpEventHandler += (object sender, MouseEventArgs e) =>
            {
                if (string.IsNullOrEmpty(editTime.Text))
                {
                    // Empty text, including a cleared prefill, gets the timeNull message with only
                    // a confirm button.
                    ShowErrorTip(Language.StringByID(Shared.R.MyInternationalizationString.timeNull), true);
                }
                // 两个最大值，一个app特定值，一个指令最大值
                else if (!int.TryParse(editTime.Text, out int hours)
                    || hours < 1
                    || hours > 12
                    || hours > 2147483646)
                {
                    // Reached for non-numeric text such as "abc" and for numbers such as "0" or
                    // "13". The message is three localized strings joined with no separator.
                    string strv = Language.StringByID(Shared.R.MyInternationalizationString.less) + Language.StringByID(Shared.R.MyInternationalizationString.or) + Language.StringByID(Shared.R.MyInternationalizationString.more);
                    ShowErrorTip(strv, true);
                }
                else
                {
                    // action receives the raw text rather than the parsed number, so "05" passes
                    // validation as 5 but is handed on as "05". The callback runs while the dialog
                    // is still open, and the dialog closes after it returns.
                    action.Invoke(editTime.Text);
                    dialog.Close();
                }
            };

        }

        /// <summary>
        /// 错误类型弹出框
        /// </summary>
        /// <param name="tipText">提示文本</param>
        /// <param name="_if">是否只显示确认按钮</param>
        public static void ShowErrorTip(string tipText,bool _if)
        {
            // Uses the same frame as the confirm prompt, but shows the caller's tipText in a
            // single 58-high line instead of a localized message. IsMoreLines is not set here, so
            // the text has only that one 692-wide line.
            Dialog dialog = new Dialog();
            dialog.Show();


            FrameLayout frameLayout = new FrameLayout()
            {
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicTranslucentColor,
            };
            dialog.AddChidren(frameLayout);

            frameLayout.MouseUpEventHandler += (object sender, MouseEventArgs e) =>
            {
                dialog.Close();
            };

            FrameLayout fl_frameLayout = new FrameLayout
            {
                X = Application.GetRealWidth(144),
                Y = Application.GetRealHeight(706),
                Width = Application.GetRealWidth(792),
                Height = Application.GetRealHeight(478),
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBlankBackgroundColor,
                Radius = (uint)Application.GetRealHeight(17)
            };
            frameLayout.AddChidren(fl_frameLayout);

            FrameLayout fl_topLayout = new FrameLayout
            {
                Width = Application.GetRealWidth(792),
                Height = Application.GetRealHeight(351)
            };
            fl_frameLayout.AddChidren(fl_topLayout);

            Button btn_tip = new Button
            {
                Y = Application.GetRealHeight(69),
                X = Application.GetRealWidth(150),
                Height = Application.GetRealHeight(63),
                Width = Application.GetRealWidth(492),
                TextID = Shared.R.MyInternationalizationString.tip,
                TextAlignment = TextAlignment.Center,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicTipColor,
                TextSize = 16
            };
            fl_topLayout.AddChidren(btn_tip);

            Button btn_lockOpen = new Button
            {
                Y = Application.GetRealHeight(187),
                X = Application.GetRealWidth(50),
                Height = Application.GetRealHeight(58),
                Width = Application.GetRealWidth(692),
                Text = tipText,
                TextAlignment = TextAlignment.Center,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnCancelColor,
                TextSize = 14
            };
            fl_topLayout.AddChidren(btn_lockOpen);
           

            FrameLayout fl_bottom = new FrameLayout
            {
                Y = fl_topLayout.Bottom,
                Width = Application.GetRealWidth(792),
                Height = Application.GetRealHeight(127),
                Gravity = Gravity.Center,
            };
            fl_frameLayout.AddChidren(fl_bottom);

            Button btn_cancel = new Button
            {
                TextAlignment = TextAlignment.Center,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnCancelColor,
                TextSize = 14,
                Height = fl_bottom.Height,
                Width = Application.GetRealWidth(397),
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicMiddleBackgroundColor,
                TextID = Shared.R.MyInternationalizationString.cancel
            };
            fl_bottom.AddChidren(btn_cancel);

            Button btn_confrim = new Button
            {
                TextAlignment = TextAlignment.Center,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicBlankBackgroundColor,
                TextSize = 14,
                X = btn_cancel.Right,
                Height = fl_bottom.Height,
                Width = fl_bottom.Width - btn_cancel.Width,
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBtnTypeColor,
                TextID = Shared.R.MyInternationalizationString.confrim
            };
            fl_bottom.AddChidren(btn_confrim);


            // The button layout switch matches ShowInputTip: _if true leaves a single full-width
            // confirm button, false gives a 397 and 395 split.
            if (_if)
            {
                btn_cancel.X = Application.GetRealWidth(0);
                btn_cancel.Width = Application.GetRealWidth(0);
                btn_confrim.X = Application.GetRealWidth(0);
                btn_confrim.Width = Application.GetRealWidth(792);
                btn_confrim.SetCornerWithSameRadius(Application.GetRealHeight(17),
                    RENVETOUtils.RectCornerBottomLeft | RENVETOUtils.RectCornerBottomRight);
            }
            else
            {
                btn_cancel.X = Application.GetRealWidth(0);
                btn_cancel.Width = Application.GetRealWidth(397);
                btn_confrim.X = Application.GetRealWidth(397);
                btn_confrim.Width = fl_bottom.Width - btn_cancel.Width;
                btn_cancel.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerBottomLeft);
                btn_confrim.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerBottomRight);
            }
            btn_cancel.MouseUpEventHandler += (object sender, MouseEventArgs e) =>
            {
                dialog.Close();
            };

            // Both buttons only close the dialog and nothing is reported back, so the caller
            // cannot tell which one was tapped.
            btn_confrim.MouseUpEventHandler += (object sender, MouseEventArgs e) =>
            {
                dialog.Close();
            };
        }

        /// <summary>
        /// 闪烁视图
        /// </summary>
        /// <param name="tipText"></param>
        /// <param name="timeValue"></param>
        public static void ShowFlashTip(string tipText,int timeValue=1)
        {

            // Shows a smaller 622 by 317 panel with a title and tipText but no buttons. It closes
            // on a backdrop tap or after timeValue seconds.
            Dialog dialog = new Dialog();
            dialog.Show();


            FrameLayout frameLayout = new FrameLayout()
            {
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicTranslucentColor,
            };
            dialog.AddChidren(frameLayout);

            frameLayout.MouseUpEventHandler += (object sender, MouseEventArgs e) =>
            {
                dialog.Close();
            };

            FrameLayout fl_frameLayout = new FrameLayout
            {
                X = Application.GetRealWidth(230),
                Y = Application.GetRealHeight(717),
                Width = Application.GetRealWidth(622),
                Height = Application.GetRealHeight(317),
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBlankBackgroundColor,
                Radius = (uint)Application.GetRealHeight(17)
            };
            frameLayout.AddChidren(fl_frameLayout);


            Button btn_tip = new Button
            {
                Y = Application.GetRealHeight(58),
                X = Application.GetRealWidth(150),
                Height = Application.GetRealHeight(63),
                Width = Application.GetRealWidth(322),
                TextID = Shared.R.MyInternationalizationString.tip,
                TextAlignment = TextAlignment.Center,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicTipColor,
                TextSize = 16
            };
            fl_frameLayout.AddChidren(btn_tip);

            Button btn_lockOpen = new Button
            {
                Y = Application.GetRealHeight(156),
                X = Application.GetRealWidth(50),
                Height = Application.GetRealHeight(58),
                Width = Application.GetRealWidth(522),
                Text = tipText,
                TextAlignment = TextAlignment.Center,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnCancelColor,
                TextSize = 14
            };
            fl_frameLayout.AddChidren(btn_lockOpen);

           



            // A background thread sleeps timeValue * 1000 ms, so the default 1 gives 1000 ms and 3
            // gives 3000 ms. It then closes the dialog through RunOnMainThread so the UI call runs
            // on the main thread. IsBackground keeps the thread from holding the process open.
            // timeValue must be non-negative: 0 closes almost at once, and a negative product
            // makes Thread.Sleep throw on that thread.
            new System.Threading.Thread(new System.Threading.ThreadStart(
                () => {
                    System.Threading.Thread.Sleep(timeValue * 1000);
                    Application.RunOnMainThread(() =>
                    {
                        dialog.Close();
                    });
                }))
            { IsBackground = true }.Start();
        }
    }
}
