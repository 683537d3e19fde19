/*
 * Gives door lock pages a reusable page scaffold and the dialogs for remote unlocking and for
 * choosing an unlock method. A page is built by calling TopFrameLayout and then MidFrameLayout,
 * which places the middle area under the top bar; the bottom helpers then draw into the middle
 * area or into the shadow layer. Remote unlocking has two stages: RemotePasswordDialog checks a
 * six-digit password on the lock and stores it, and RemoteUnlockRequest later sends that stored
 * password after the user confirms. Attempt counters and wait times are static fields of DoorLock,
 * so every lock and every form shares them. The side menu lists the methods a lock model supports,
 * stores the chosen label on the lock and reports it as a number through UndateUnlockMethodAction.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Shared.Common;
using Shared.Phone.UserView;
using ZigBee.Device;
using Shared.Phone.UserCenter.UserMain;
using Shared.R;

namespace Shared.Phone.UserCenter.DoorLock
{
    using DoorLock = ZigBee.Device.DoorLock;

    /// <summary>
    /// Base form for door lock pages. The public layout fields are created with each instance, but
    /// they join the view tree only when the builder methods below add them.
    /// </summary>
    public class DoorLockCommonLayout : EditorCommonForm
    {
        public Action<string> ChooseUnlockMethodAction;   // 选择开锁方式时标记
        /// <summary>
        /// Receives the number that TypeRefresh derives from the chosen unlock method. TypeRefresh
        /// sets this field to null right after invoking it, so each subscription hears exactly one
        /// refresh.
        /// </summary>
        public Action<int> UndateUnlockMethodAction;   //更新开锁方式
        public Action<string> devicNameSecAction;
                                                       //最顶部Layout
        public FrameLayout topFrameLayout = new FrameLayout()
        {
            Height = Application.GetRealHeight(184),
            BackgroundColor = ZigbeeColor.Current.XMTopFrameLayout
        };
        //中间的布局
        public FrameLayout midFrameLayout = new FrameLayout()
        {
            Height = Application.GetRealHeight(1741),
            BackgroundColor = ZigbeeColor.Current.XMMidFrameLayout
        };
        //底部阴影布局
        public FrameLayout shadowRadiusFrameLayout = new FrameLayout()
        {
            BackgroundColor = 0x0F000000
        };
        //底部圆角布局
        public FrameLayout bottomRadiusFrameLayout = new FrameLayout()
        {
            Height = Application.GetRealHeight(806),
            Y = Application.GetRealHeight(930),
            BackgroundColor = ZigbeeColor.Current.XMWhite
        };

        //底部取消按钮
        public Button btnCancel = new Button()
        {
            X = Application.GetRealWidth(81),
            Y = Application.GetRealHeight(40),
            Height = Application.GetRealHeight(58),
            Width = Application.GetRealWidth(101),
            Text = Language.StringByID(R.MyInternationalizationString.Cancel),
            TextColor = ZigbeeColor.Current.XMGray3,
            TextSize = 14,
        };
        //底部标题XX匹配人员
        public Button btnBottomTitle = new Button()
        {
            X = Application.GetRealWidth(396),
            Y = Application.GetRealHeight(35),
            Height = Application.GetRealHeight(63),
            Width = Application.GetRealWidth(284),
            Text = Language.StringByID(R.MyInternationalizationString.MatchPerson),
            TextColor = ZigbeeColor.Current.XMBlack,
            TextSize = 16,
        };
        //底部保存按钮
        public Button btnFinish = new Button()
        {
            X = Application.GetRealWidth(919),
            Y = Application.GetRealHeight(40),
            Height = Application.GetRealHeight(58),
            Width = Application.GetRealWidth(101),
            Text = Language.StringByID(R.MyInternationalizationString.Complete),
            TextColor = ZigbeeColor.Current.XMOrange,
            TextSize = 14
        };
        //底部分隔线
        public Button line = new Button()
        {
            Y = Application.GetRealHeight(138),
            Height = 1,
            BackgroundColor = ZigbeeColor.Current.XMRowLine
        };
        //标题布局
        public FrameLayout titleFrameLayout = new FrameLayout()
        {
            Y = Application.GetRealHeight(92),
            X = Application.GetRealWidth(116),
            Width = Application.GetRealWidth(964),
            Height = Application.GetRealHeight(69),
        };
        //返回按钮布局
        public FrameLayout btnBackFrameLayout = new FrameLayout()
        {
            Width = Application.GetRealWidth(116),
        };
        //返回按钮
        public Button btnBack = new Button()
        {
            Height = Application.GetRealHeight(51),
            Width = Application.GetRealWidth(30),
            X = Application.GetRealWidth(58),
            Y = Application.GetRealHeight(98),
            UnSelectedImagePath = "DoorLock/Left.png",
        };

        //顶部分隔线
        public Button btnTitleLine = new Button()
        {
            Y = Application.GetRealHeight(181),
            Height = 1,
            BackgroundColor = ZigbeeColor.Current.XMTitleLine,
        };

        /// <summary>
        /// Cancel button sized for a dialog row, 397 by 127 in design units. RemotePasswordDialog
        /// wires the DoorlockDialog's own dialogBtnCancel, not this field.
        /// </summary>
        public Button dialogBtnCancel = new Button()
        {
            Width = Application.GetRealWidth(397),
            Height = Application.GetRealHeight(127),
            Y = Application.GetRealHeight(380),
            TextID = R.MyInternationalizationString.Cancel,
            TextColor = ZigbeeColor.Current.XMGray3,
            BackgroundColor = ZigbeeColor.Current.XMMidFrameLayout,
        };

        /// <summary>
        /// Builds the top bar. It adds topFrameLayout to the form, then the back-button and title
        /// containers and the divider, and finally the title text. The title text is used exactly
        /// as passed, so callers must pass a string that is already localized.
        /// </summary>
        public void TopFrameLayout(FrameLayout frameLayout, string titleText)
        {
            // The divider sits at Y 181 inside a bar 184 high, so it lines the bar's lower edge.
            AddChidren(topFrameLayout);
            topFrameLayout.AddChidren(btnBackFrameLayout);
            topFrameLayout.AddChidren(titleFrameLayout);
            topFrameLayout.AddChidren(btnTitleLine);
            //顶部标题(标题受国际化影响)
            var btnTitle = new Button()
            {
                TextAlignment = Shared.TextAlignment.Left,
                Text = titleText,
                TextColor = ZigbeeColor.Current.XMTopTitleText,
                Width = Application.GetRealWidth(919),
                Height = Application.GetRealWidth(69),
                TextSize = 17,
                IsBold = true,
                X = Application.GetRealWidth(45),
            };
            // The title starts 45 in from titleFrameLayout, and that container itself starts at X
            // 116, just right of the back-button container, which is 116 wide.
            titleFrameLayout.AddChidren(btnTitle);
            //顶部返回按钮
            btnBackFrameLayout.AddChidren(btnBack);
        }

        /// <summary>
        /// Reads topFrameLayout.Bottom once, at call time, so the middle area starts right under
        /// the top bar. A later change to the top bar's size does not move it.
        /// </summary>
        public void MidFrameLayout(FrameLayout frameLayout)
        {

            midFrameLayout.Y = topFrameLayout.Bottom;
            AddChidren(midFrameLayout);
        }

        /// <summary>
        /// Puts a white block into the middle area starting at Y 978 with height 756. The block
        /// reaches 1734 of the middle area's 1741 design units.
        /// </summary>
        public void BottomFrameLayout(FrameLayout frameLayout)
        {
            //这里是一个白色的框，是为了覆盖密码界面被压缩框出现 粉色的框带来的丑陋。
            var bottomWhiteFrameLayout = new FrameLayout()
            {
                Height = Application.GetRealHeight(756),
                Y = Application.GetRealHeight(978),
                BackgroundColor = ZigbeeColor.Current.XMWhite
            };
            midFrameLayout.AddChidren(bottomWhiteFrameLayout);
        }

        /// <summary>
        /// Puts the rounded panel inside the shadow layer and fills it with the cancel button, the
        /// title, the finish button and the divider. The shadow layer itself is not attached here,
        /// so the caller must add shadowRadiusFrameLayout to a parent for any of this to show. The
        /// panel starts at Y 930 with height 806, so it ends at 1736 design units.
        /// </summary>
        public void BottomRadiusFrameLayout(FrameLayout frameLayout)
        {
            //底部阴影布局
            //底部圆角布局
            shadowRadiusFrameLayout.AddChidren(bottomRadiusFrameLayout);
            // Only the top-left and top-right corners are rounded, with a radius of 58 scaled by
            // screen height.
            bottomRadiusFrameLayout.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);

            //底部取消按钮
            bottomRadiusFrameLayout.AddChidren(btnCancel);
            //底部标题XX匹配人员
            bottomRadiusFrameLayout.AddChidren(btnBottomTitle);
            //底部保存按钮
            bottomRadiusFrameLayout.AddChidren(btnFinish);
            //底部分隔线
            bottomRadiusFrameLayout.AddChidren(line);
        }

        /// <summary>
        /// Asks for the lock's remote unlock password and checks it on the device. A wrong length
        /// or a rejected password uses up one of the shared DoorLock.RemoteUnlockCount attempts;
        /// once none are left, a 15-second wait starts, and after it the count goes back to 5. On
        /// success the password is stored on the lock and saved, and the counters are reset.
        /// btnNext, when given, becomes selected on success and unselected when the dialog is
        /// dismissed.
        /// </summary>
        public void RemotePasswordDialog(DoorLock doorLock, Button btnNext = null)
        {
            var dialog = new Dialog();
            var doorlockDialog = new DoorlockDialog(dialog, Language.StringByID(R.MyInternationalizationString.BindDoorLock));
            doorlockDialog.Show();
            doorlockDialog.dialogMidFraFrameLayout.Width = Application.GetRealWidth(677);
            doorlockDialog.dialogMidFraFrameLayout.Height = Application.GetRealHeight(69);
            doorlockDialog.dialogMidFraFrameLayout.X = Application.GetRealWidth(58);
            doorlockDialog.dialogMidFraFrameLayout.Y = Application.GetRealHeight(213);
            doorlockDialog.dialogMidFraFrameLayout.BackgroundColor = this.BackgroundColor = ZigbeeColor.Current.XMBorder;
            // The outer frame takes the border color and frame2 is white on top of it. frame2 is
            // inset by 1 on every side and is 2 smaller in each dimension (for example, 677 scaled
            // width minus 2), so exactly one pixel of border shows around the input.
            var frame2 = new FrameLayout()
            {
                Width = Application.GetRealWidth(677) - 2,
                Height = Application.GetRealHeight(69) - 2,
                X = 1,
                Y = 1,
                BackgroundColor = ZigbeeColor.Current.XMWhite
            };
            doorlockDialog.dialogMidFraFrameLayout.AddChidren(frame2);
            // Opens the number keyboard. The confirm handler accepts only input that is exactly
            // six characters long.
            var editInputPassword = new EditText()
            {
                X = Application.GetRealHeight(15),
                TextSize = 13f,
                PlaceholderTextColor = ZigbeeColor.Current.XMGray4,
                PlaceholderText = Language.StringByID(R.MyInternationalizationString.InputUnlockPasswrd),
                TextColor = ZigbeeColor.Current.XMGray2,
                TextAlignment = Shared.TextAlignment.Left,
                IsNumberKeyboardType = true
            };
            frame2.AddChidren(editInputPassword);

            //取消输入密码
            doorlockDialog.dialogBtnCancel.MouseUpEventHandler += (sender1, e1) =>
            {
                if (btnNext != null)
                {
                    btnNext.IsSelected = false;
                }
                dialog.Close();
            };
            // Time at which this dialog's lockout ends; MaxValue means this dialog has not started
            // one. The variable belongs to one dialog, so a new dialog opened while
            // RemoteUnlockCount is 0 starts at MaxValue. If the earlier wait has already passed,
            // its first confirm starts a fresh 15-second wait instead of restoring the attempts.
            DateTime oldTime = DateTime.MaxValue;
            //确定输入密码
            doorlockDialog.dialogBtnConfirm.MouseUpEventHandler += async (sender1, e1) =>
             {
                 // The loading indicator starts on every confirm. Each return path below hides it
                 // before showing its message.
                 Application.RunOnMainThread(() =>
                 {
                     CommonPage.Loading.Start();
                 });
                 //先判断是否还在等待时间内
                 if (DateTime.Now < DoorLock.minValue)
                 {
                     // DoorLock.minValue is static, so a wait started from any door lock's dialog
                     // also blocks this one until it passes.
                     CommonPage.Loading.Hide();
                     ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.NoFiftySeconds), null, null, -1);
                     return;
                 }
                 //如果没有次数但是时间超过为15秒 则恢复次数
                 if (DateTime.Now >= oldTime && DoorLock.RemoteUnlockCount == 0)
                 {
                     // Worked trace: after five failures the count is 0, and the next confirm at
                     // time T sets minValue and oldTime to T+15s. Confirms before T+15s stop at
                     // the wait check above. The first confirm at or after T+15s passes that
                     // check, meets this condition and restores five attempts.
                     DoorLock.RemoteUnlockCount = 5;
                     oldTime = DateTime.MaxValue;
                 }
                 if (DoorLock.RemoteUnlockCount <= 0)
                 {
                     // With no attempts left and no restore due, this confirm only starts the
                     // wait. The entered password is not checked and the count stays at 0.
                     DoorLock.minValue = DateTime.Now.AddSeconds(15);
                     oldTime = DoorLock.minValue;
                     CommonPage.Loading.Hide();
                     ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.AfterFiftySeconds), null, null, -1);
                     return;
                 }
                 // Only input of exactly six characters is sent to the lock. Any other length
                 // counts as a wrong password here and uses up an attempt without contacting the
                 // device.
                 if (editInputPassword.Text.Length == 6)
                 {
                     var responseData = await doorLock.VerifyPasswordAsync(editInputPassword.Text);
                     // A null reply is reported as a gateway timeout and does not use up an
                     // attempt.
                     if (responseData != null)
                     {
                         // The code treats result 0 as acceptance. Any other value uses up one
                         // attempt and shows how many remain.
                         if (responseData.result == 0)
                         {
                             Thread.Sleep(500);
                             // This stored password is what RemoteUnlockRequest later sends to
                             // RemoteControlAsync. There, an empty value means no password is
                             // bound and leads to the binding prompt.
                             doorLock.RemoteUnlockPassword = editInputPassword.Text;
                             // Clears the wait and restores both counters: failedCount to 3 for
                             // RemoteUnlockRequest's IsPawDispear replies, and the five password
                             // attempts. A later run of failures therefore starts from full
                             // counts.
                             DoorLock.minValue = DateTime.MinValue;
                             DoorLock.failedCount = 3;
                             DoorLock.RemoteUnlockCount = 5;
                             oldTime = DateTime.MaxValue;
                             CommonPage.Loading.Hide();
                             dialog.Close();
                             if (btnNext != null)
                             {
                                 btnNext.IsSelected = true;
                             }
                             // When the account's remote-unlock option is off, the user is offered
                             // a shortcut to SecondAuthenticationForm. The password stays stored
                             // either way.
                             if (UserCenterResourse.AccountOption.DoorUnLockByRemote == false)
                             {
                                 // The "{0}" placeholder is replaced by a line break, so the
                                 // localized tip shows on two lines. SecurityRequest and
                                 // SystemSecondAuthentication use the same technique.
                                 string remoteTip = Language.StringByID(R.MyInternationalizationString.RemoteUnlockBindSucessTip).Replace("{0}", "\r\n");
                                 var msgControl = new ShowDoorLockMsgControl(ShowDoorLockMsgControl.DoorLockMsgType.Confirm, remoteTip,
                                     Language.StringByID(R.MyInternationalizationString.GoSetting));
                                 msgControl.Show();
                                 msgControl.ConfirmClickEvent += () =>
                                 {
                                     var form = new SecondAuthenticationForm();
                                     form.AddForm();
                                 };
                             }
                             // ReSave runs after RemoteUnlockPassword has been set, whether or not
                             // the prompt above was shown.
                             doorLock.ReSave();
                         } else
                         {
                             // Example: starting from 5, the first rejected password leaves 4, and
                             // the tip reads the failure text, then the remaining-count text, 4,
                             // and the chances text.
                             DoorLock.RemoteUnlockCount--;
                             string errTip = Language.StringByID(R.MyInternationalizationString.OperrateFailed) + "," + Language.StringByID(R.MyInternationalizationString.Surplus)
                                + DoorLock.RemoteUnlockCount.ToString() + Language.StringByID(R.MyInternationalizationString.Opportunity);
                             CommonPage.Loading.Hide();
                             ShowMassage(ShowMsgType.Tip, errTip, null, null, -1);
                             return;
                         }
                         return;
                     } else
                     {
                         CommonPage.Loading.Hide();
                         ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.GwResponseOvertime), null, null, -1);
                         return;
                     }
                 } else
                 {
                     // Same cost as a rejected password. For example, entering four digits with
                     // one attempt left drops the count to 0, and the next confirm starts the
                     // wait.
                     DoorLock.RemoteUnlockCount--;
                     string errTip1 = Language.StringByID(R.MyInternationalizationString.PasswordError) + "," + Language.StringByID(R.MyInternationalizationString.Surplus)
                        + DoorLock.RemoteUnlockCount.ToString() + Language.StringByID(R.MyInternationalizationString.Opportunity);
                     CommonPage.Loading.Hide();
                     ShowMassage(ShowMsgType.Tip, errTip1, null, null, -1);
                     return;
                 }
             };
            //点击其它区域退出
            doorlockDialog.flMain.MouseUpEventHandler += (sender11, e11) =>
            {
                // Tapping outside the dialog behaves like cancel: it unselects btnNext and closes
                // the dialog.
                if (btnNext != null)
                {
                    btnNext.IsSelected = false;
                }
                dialog.Close();
            };
        }
        /// <summary>
        /// Static prompt pointing the user to second-security verification setup. Confirming opens
        /// SecondAuthenticationForm.
        /// </summary>
        public static void SecurityRequest(DoorLock doorLock)
        {
            string remoteTip = Language.StringByID(R.MyInternationalizationString.SetSecondarySecurityVerificationMode).Replace("{0}", "\r\n");
            var msgControl = new ShowDoorLockMsgControl(ShowDoorLockMsgControl.DoorLockMsgType.Confirm, remoteTip,
                  Language.StringByID(R.MyInternationalizationString.GoSetting));
            msgControl.Show();
            msgControl.ConfirmClickEvent += () =>
            {
                var form = new SecondAuthenticationForm();
                form.AddForm();
            };
        }
        /// <summary>
        /// Prompt shown when the lock has no stored remote password. Confirming opens
        /// FunctionSetting for this room and lock. A non-empty rename made there is copied into
        /// btnDoorLockTitle when that button is given.
        /// </summary>
        public void BindRemoteUnlockDoorlock(Room room, CommonDevice devDoorLock, Button btnDoorLockTitle = null)
        {
            DoorLock doorLock = devDoorLock as DoorLock;
            string remoteTip = Language.StringByID(R.MyInternationalizationString.BindRemoteUnlockDoorlock);
            var msgControl = new ShowDoorLockMsgControl(ShowDoorLockMsgControl.DoorLockMsgType.Confirm, remoteTip,
                 Language.StringByID(R.MyInternationalizationString.GoSetting));
            msgControl.Show();
            msgControl.ConfirmClickEvent += () =>
            {
                var functionSetting = new FunctionSetting(room, devDoorLock);
                HomePage.Instance.AddChidren(functionSetting);
                // The page is added to HomePage and PageIndex is increased by one before Show.
                // RemoteUnlockRequest uses the same three steps when a stored password has to be
                // bound again.
                HomePage.Instance.PageIndex++;
                functionSetting.Show();
                // The rename handler is attached after Show. Empty names are ignored, and without
                // a title button nothing on this page changes.
                functionSetting.devicNameAction += (deviceRename) =>
                {
                    if (!string.IsNullOrEmpty(deviceRename))
                    {
                        if (btnDoorLockTitle != null)
                        {
                            btnDoorLockTitle.Text = deviceRename;
                        }
                    }
                };
            };
        }
        /// <summary>
        /// Shown when a remote password is bound but the account's remote-unlock option is off.
        /// Confirming opens SecondAuthenticationForm.
        /// </summary>
        public void SystemSecondAuthentication()
        {
            string remoteTip = Language.StringByID(R.MyInternationalizationString.GoPersonalCenter).Replace("{0}", "\r\n");
            var msgControl = new ShowDoorLockMsgControl(ShowDoorLockMsgControl.DoorLockMsgType.Confirm, remoteTip,
                 Language.StringByID(R.MyInternationalizationString.GoSetting));
            msgControl.Show();
            msgControl.ConfirmClickEvent += () =>
            {
                var form = new SecondAuthenticationForm();
                form.AddForm();
            };
        }
        /// <summary>
        /// Entry point for remote unlocking, with three outcomes. Without a stored password it goes
        /// to the binding prompt. With the account option off it goes to the second-authentication
        /// prompt. Otherwise it asks for confirmation and sends the stored password. On confirm,
        /// the action parameter is reassigned to the unlock closure, so CheckSecondarySecurity
        /// receives that closure, not the value the caller passed.
        /// </summary>
        public void RemoteUnlockRequest(Room room, CommonDevice devDoorLock, Action action, Button progressButton = null, Button btnDoorLockPic = null, Button btnStatus = null, Button btnDoorLockTitle = null)
        {

            DoorLock doorLock = devDoorLock as DoorLock;

            // An empty stored password means RemotePasswordDialog has not bound one for this lock.
            if (string.IsNullOrEmpty(doorLock.RemoteUnlockPassword))
            {
                BindRemoteUnlockDoorlock(room, devDoorLock, btnDoorLockTitle);
            }
            else
            {
                if (UserCenterResourse.AccountOption.DoorUnLockByRemote == false)
                {
                    SystemSecondAuthentication();
                }
                else
                {
                    var msgControl = new ShowDoorLockMsgControl(ShowDoorLockMsgControl.DoorLockMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.SureToOpenDoorLock),
                    Language.StringByID(R.MyInternationalizationString.DoorlockConfirm));
                    msgControl.Show();
                    msgControl.ConfirmClickEvent += () =>
                    {
                        action = () =>
                        {
                            // The unlock runs on a thread-pool task, and every control change
                            // inside it is posted to the main thread with RunOnMainThread.
                            Task.Run(async () =>
                            {
                                Application.RunOnMainThread(() =>
                                {
                                    CommonPage.Loading.Start();
                                });
                                try
                                {
                                    // Before the request, the optional controls switch to their
                                    // opening state: progressButton moves up to Y 10, the picture
                                    // becomes selected and the status reads Opening. Any control
                                    // passed as null is skipped.
                                    if (progressButton != null)
                                    {
                                        Application.RunOnMainThread(() =>
                                        {
                                            progressButton.Y = Application.GetRealHeight(10);
                                        });
                                    }
                                    if (btnDoorLockPic != null)
                                    {
                                        Application.RunOnMainThread(() =>
                                        {
                                            btnDoorLockPic.IsSelected = true;
                                        });
                                    }
                                    if (btnStatus != null)
                                    {
                                        Application.RunOnMainThread(() =>
                                        {
                                            btnStatus.Text = Language.StringByID(R.MyInternationalizationString.Opening);
                                        });
                                    }
                                    // Sends the stored password. The reply has a nested
                                    // responseData that carries the status, plus an IsPawDispear
                                    // flag used when that nested part is missing.
                                    var responseData = await doorLock.RemoteControlAsync(doorLock.RemoteUnlockPassword);
                                    if (responseData != null)
                                    {
                                        if (responseData.responseData != null)
                                        {
                                            // The code treats status 0 as opened and resets
                                            // failedCount to 3, so later IsPawDispear replies are
                                            // counted from full again.
                                            if (responseData.responseData.status == 0)
                                            {
                                                DoorLock.failedCount = 3;
                                                if (progressButton != null)
                                                {
                                                    Application.RunOnMainThread(() =>
                                                    {
                                                        progressButton.Y = Application.GetRealHeight(10);
                                                    });
                                                }
                                                if (btnDoorLockPic != null)
                                                {
                                                    Application.RunOnMainThread(() =>
                                                    {
                                                        btnDoorLockPic.IsSelected = true;
                                                    });
                                                }
                                                // The success tip is inside this block, so it
                                                // appears only when btnStatus is given.
                                                if (btnStatus != null)
                                                {
                                                    Application.RunOnMainThread(() =>
                                                    {
                                                        btnStatus.Text = Language.StringByID(R.MyInternationalizationString.Current) + Language.StringByID(R.MyInternationalizationString.DoorLockOpen);
                                                        ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.UnlockSuccess), null, null, -1);
                                                    });
                                                }

                                                // Blocks this worker thread, not the main thread,
                                                // for five seconds. The opened state stays visible
                                                // that long before the finally block resets it.
                                                Thread.Sleep(5000);
                                            }
                                            else
                                            {
                                                ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.UnlockFailed), null, null, -1);
                                            }
                                        }
                                        else if (responseData.IsPawDispear)
                                        {
                                            // Counts IsPawDispear replies since the last reset to
                                            // 3. Trace: 3 becomes 2, then 1; the third such reply
                                            // brings it to 0 and triggers the rebinding branch.
                                            DoorLock.failedCount--;
                                            if (DoorLock.failedCount == 0)
                                            {
                                                Application.RunOnMainThread(() =>
                                                {
                                                    ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.DoorlockPasswordDispear), null, null, -1);
                                                    // Clearing the password sends the next
                                                    // RemoteUnlockRequest down the binding path.
                                                    // FunctionSetting is also opened at once so the user
                                                    // can bind a password again.
                                                    doorLock.RemoteUnlockPassword = "";
                                                    var functionSetting = new FunctionSetting(room, devDoorLock);
                                                    HomePage.Instance.AddChidren(functionSetting);
                                                    HomePage.Instance.PageIndex++;
                                                    functionSetting.Show();
                                                    functionSetting.devicNameAction += (deviceRename) =>
                                                    {
                                                        if (!string.IsNullOrEmpty(deviceRename))
                                                        {
                                                            if (btnDoorLockTitle != null)
                                                            {
                                                                btnDoorLockTitle.Text = deviceRename;
                                                            }
                                                        }
                                                    };
                                                });
                                            }
                                            else
                                            {
                                                ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.UnlockFailed), null, null, -1);
                                            }
                                        }
                                        else
                                        {
                                            // A reply with neither nested data nor the
                                            // IsPawDispear flag gets the same timeout message as
                                            // no reply at all.
                                            ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.GwResponseOvertime), null, null, -1);
                                        }
                                    }
                                    else
                                    {
                                        ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.GwResponseOvertime), null, null, -1);
                                    }
                                }
                                catch (Exception)
                                {

                                }
                                finally
                                {
                                    // Runs after success (following the five-second hold),
                                    // failure, timeout or a caught exception. It moves
                                    // progressButton back to Y 347, unselects the picture, sets
                                    // the status to closed and hides the loading indicator.
                                    Application.RunOnMainThread(() =>
                                    {
                                        if (progressButton != null)
                                        {
                                            progressButton.Y = Application.GetRealHeight(347);
                                        }
                                        if (btnDoorLockPic != null)
                                        {
                                            btnDoorLockPic.IsSelected = false;
                                        }
                                        if (btnStatus != null)
                                        {
                                            btnStatus.Text = Language.StringByID(R.MyInternationalizationString.Current) + Language.StringByID(R.MyInternationalizationString.CLose);
                                        }
                                        CommonPage.Loading.Hide();
                                    });
                                }
                            });
                        };
                        // Only the closure is handed over here. The door opens only if and when
                        // CheckSecondarySecurity invokes it.
                        RenvetoCheckLogic.Current.CheckSecondarySecurity(action);
                    };
                }
            }
        }
        //设置中点击的选项布局(不要动!!!容易牵一发动全身)
        public void CurrentSelectUnlockMethod(Button btnAllMethod, Button btnMethodText, Button oldbutton, Button oldbuttonText)
        {
            // Marks a row as the current choice: the icon switches to its selected image and the
            // label turns black and bold, the same look the tap handlers in SideslipFramelayout
            // give.
            btnAllMethod.IsSelected = true;
            btnMethodText.TextColor = ZigbeeColor.Current.XMBlack;
            btnMethodText.IsBold = true;
            oldbutton = btnAllMethod;
            oldbuttonText = btnMethodText;
        }
        //下面的开锁方式都不要动(要注意传递给App类型不一样!)
        public void DisplayAllUnlockMethod(DoorLock doorLock, int curIndex, Button btnAllMethod, Button btnMethodText)
        {
            // Gathers every device with the lock's MAC address to find its concrete model. The
            // model decides the fingerprint label and what indices 3 and 4 show.
            List<CommonDevice> devs = LocalDevice.Current.GetDevicesByMac(doorLock.DeviceAddr, true);
            DeviceEnumInfo inf = LocalDevice.Current.GetMyDeviceEnumInfo(devs);
            // Index map: 0 shows all methods, 1 password, 2 fingerprint, 3 face ID on
            // IntelligentLocks_AT1F and proximity card on every other model. Index 4 is handled
            // separately below. Any other index leaves both buttons unchanged.
            if (curIndex == 0)
            {
                btnAllMethod.UnSelectedImagePath = "DoorLock/AllMethod.png";
                btnAllMethod.SelectedImagePath = "DoorLock/AllMethodOn.png";
                btnMethodText.Text = Language.StringByID(R.MyInternationalizationString.AllMethod);
            }
            else if (curIndex == 1)
            {
                btnAllMethod.UnSelectedImagePath = "DoorLock/Password.png";
                btnAllMethod.SelectedImagePath = "DoorLock/PasswordOn.png";
                btnMethodText.Text = Language.StringByID(R.MyInternationalizationString.PasswordUnlock);
            }
            else if (curIndex == 2)
            {
                // IntelligentLocks_AT1F and IntelligentLocks_HAT1B get the CalmFingerprintUnlock
                // label and every other model gets FingerprintUnlock. The label decides which
                // number TypeRefresh reports for this row: 13 or 15.
                if (inf.ConcreteType == DeviceConcreteType.IntelligentLocks_AT1F)
                {
                    btnAllMethod.UnSelectedImagePath = "DoorLock/Fingerprint.png";
                    btnAllMethod.SelectedImagePath = "DoorLock/FingerprintOn.png";
                    btnMethodText.Text = Language.StringByID(R.MyInternationalizationString.CalmFingerprintUnlock);
                }
                else if (inf.ConcreteType == DeviceConcreteType.IntelligentLocks_HAT1B)
                {
                    btnAllMethod.UnSelectedImagePath = "DoorLock/Fingerprint.png";
                    btnAllMethod.SelectedImagePath = "DoorLock/FingerprintOn.png";
                    btnMethodText.Text = Language.StringByID(R.MyInternationalizationString.CalmFingerprintUnlock);
                }
                else
                {
                    btnAllMethod.UnSelectedImagePath = "DoorLock/Fingerprint.png";
                    btnAllMethod.SelectedImagePath = "DoorLock/FingerprintOn.png";
                    btnMethodText.Text = Language.StringByID(R.MyInternationalizationString.FingerprintUnlock);
                }
            }
            else if (curIndex == 3)
            {
                if (inf.ConcreteType == DeviceConcreteType.IntelligentLocks_AT1F)
                {
                    btnAllMethod.UnSelectedImagePath = "DoorLock/faceId.png";
                    btnAllMethod.SelectedImagePath = "DoorLock/faceIdOn.png";
                    btnMethodText.Text = Language.StringByID(R.MyInternationalizationString.FaceIDUnlock);
                }
                else if (inf.ConcreteType == DeviceConcreteType.IntelligentLocks_AT1TF)
                {
                    btnAllMethod.UnSelectedImagePath = "DoorLock/proximityCard.png";
                    btnAllMethod.SelectedImagePath = "DoorLock/proximityCardOn.png";
                    btnMethodText.Text = Language.StringByID(R.MyInternationalizationString.ProximithCardUnlock);
                }
                else
                {
                    btnAllMethod.UnSelectedImagePath = "DoorLock/proximityCard.png";
                    btnAllMethod.SelectedImagePath = "DoorLock/proximityCardOn.png";
                    btnMethodText.Text = Language.StringByID(R.MyInternationalizationString.ProximithCardUnlock);
                }
            }
            // Checked outside the chain above. Index 4 gets face ID only on
            // IntelligentLocks_AT1TF, the one model for which GetSupportType returns 4 and so the
            // only one whose menu has a fifth row.
            if (inf.ConcreteType == DeviceConcreteType.IntelligentLocks_AT1TF && curIndex == 4)
            {
                btnAllMethod.UnSelectedImagePath = "DoorLock/faceId.png";
                btnAllMethod.SelectedImagePath = "DoorLock/faceIdOn.png";
                btnMethodText.Text = Language.StringByID(R.MyInternationalizationString.FaceIDUnlock);
            }
        }
        /// <summary>
        /// Shows the unlock-method menu as a panel in a full-screen dialog. The number of rows
        /// comes from GetSupportType, and each row's icon and label come from
        /// DisplayAllUnlockMethod. The row matching the stored label is highlighted. Picking a
        /// different row stores its label on the lock and reports the matching number through
        /// TypeRefresh.
        /// </summary>
        public void SideslipFramelayout(DoorLock doorLock)
        {
            var dialog = new Dialog();
            dialog.Show();
            // A tap on this backdrop closes the dialog without changing the choice.
            var blackFramelayout = new FrameLayout() { BackgroundColor = 0 };
            dialog.AddChidren(blackFramelayout);
            blackFramelayout.MouseUpEventHandler += (sender11, e11) =>
            {
                dialog.Close();
            };
            var framelayout = new FrameLayout()
            {
                Width = Application.GetRealWidth(449),
                Y = Application.GetRealHeight(275),
                X = Application.GetRealWidth(596),
                BackgroundImagePath = "DoorLock/SideslipPic.png"
            };
            blackFramelayout.AddChidren(framelayout);
            var verticalScrolViewLayout = new VerticalScrolViewLayout()
            {
                Y = Application.GetRealHeight(28),
            };
            framelayout.AddChidren(verticalScrolViewLayout);
            // Hold the row last picked in this menu. The tap handlers use them to un-highlight
            // that row before highlighting the new one.
            Button oldbutton = null;
            Button oldbuttonText = null;
            // Row count is 1 plus GetSupportType: 5 for IntelligentLocks_AT1TF and 4 for every
            // other model.
            int i = 1 + GetSupportType(doorLock);
            // Panel and scroll view are sized to fit the rows exactly. For example, 4 rows give
            // 150 × 4 = 600 plus 6 design units, each part scaled by GetRealHeight.
            framelayout.Height = Application.GetRealHeight(150) * i + Application.GetRealHeight(6);
            verticalScrolViewLayout.Height = Application.GetRealHeight(150) * i + Application.GetRealHeight(6);
            for (int j = 0; j < i; j++)
            {
                var layout = new FrameLayout()
                {
                    Height = Application.GetRealHeight(150),
                    X = Application.GetRealWidth(81),
                };
                verticalScrolViewLayout.AddChidren(layout);

                var btnAllMethod = new Button()
                {
                    Width = Application.GetRealWidth(81),
                    Height = Application.GetRealHeight(81),
                    Y = Application.GetRealHeight(35),
                };
                layout.AddChidren(btnAllMethod);

                var btnMethodText = new Button()
                {
                    Width = Application.GetRealWidth(311),
                    Height = Application.GetRealHeight(58),
                    X = Application.GetRealWidth(92),
                    Y = Application.GetRealHeight(49),
                    TextColor = ZigbeeColor.Current.XMGray3,
                    TextSize = 14,
                    TextAlignment = Shared.TextAlignment.Left,
                };
                layout.AddChidren(btnMethodText);

                var line = new Button()
                {
                    Y = layout.Height - 1,
                    X = Application.GetRealWidth(81),
                    Width = Application.GetRealWidth(965),
                    Height = 1,
                    BackgroundColor = ZigbeeColor.Current.XMRowLine
                };
                layout.AddChidren(line);
                // The last row hides its divider so no line sits at the panel's bottom edge.
                if (j == i - 1)
                {
                    line.Visible = false;
                }

                // Tapping an already selected row only closes the dialog. Otherwise the previous
                // row is un-highlighted and this one is highlighted, ReSave is called, the label
                // goes into currentUserDisplayMethod and TypeRefresh reports its number. The icon
                // and label handlers below repeat these steps, so all three must be kept in step.
                layout.MouseUpEventHandler += (sender, e) =>
                {
                    if (btnAllMethod.IsSelected == false)
                    {
                        if (oldbutton != null)
                            oldbutton.IsSelected = false;
                        if (oldbuttonText != null)
                            oldbuttonText.TextColor = ZigbeeColor.Current.XMGray3;
                        oldbutton = btnAllMethod;
                        oldbuttonText = btnMethodText;
                        doorLock.ReSave();
                        btnAllMethod.IsSelected = true;
                        oldbuttonText.TextColor = ZigbeeColor.Current.XMBlack;
                        oldbuttonText.IsBold = true;
                        // The stored value is the label text in the current language. TypeRefresh
                        // and the initial highlight both match against localized strings.
                        doorLock.currentUserDisplayMethod = btnMethodText.Text;
                        TypeRefresh(doorLock);
                    }
                    dialog.Close();
                };
                // Same steps as the row handler, attached to the icon.
                btnAllMethod.MouseUpEventHandler += (sender, e) =>
                {
                    if (btnAllMethod.IsSelected == false)
                    {
                        if (oldbutton != null)
                            oldbutton.IsSelected = false;
                        if (oldbuttonText != null)
                            oldbuttonText.TextColor = ZigbeeColor.Current.XMGray3;
                        oldbutton = btnAllMethod;
                        oldbuttonText = btnMethodText;
                        doorLock.ReSave();
                        btnAllMethod.IsSelected = true;
                        oldbuttonText.TextColor = ZigbeeColor.Current.XMBlack;
                        oldbuttonText.IsBold = true;
                        doorLock.currentUserDisplayMethod = btnMethodText.Text;
                        TypeRefresh(doorLock);
                    }
                    dialog.Close();
                };
                // Same steps again, attached to the label.
                btnMethodText.MouseUpEventHandler += (sender, e) =>
                {
                    if (btnAllMethod.IsSelected == false)
                    {
                        if (oldbutton != null)
                            oldbutton.IsSelected = false;
                        if (oldbuttonText != null)
                            oldbuttonText.TextColor = ZigbeeColor.Current.XMGray3;
                        oldbutton = btnAllMethod;
                        oldbuttonText = btnMethodText;
                        doorLock.ReSave();
                        btnAllMethod.IsSelected = true;
                        oldbuttonText.TextColor = ZigbeeColor.Current.XMBlack;
                        oldbuttonText.IsBold = true;
                        doorLock.currentUserDisplayMethod = btnMethodText.Text;
                        TypeRefresh(doorLock);
                    }
                    dialog.Close();
                };
                // Fills in icon and label for index j before the highlight checks below, since
                // those checks pair labels with these same indices.
                DisplayAllUnlockMethod(doorLock, j, btnAllMethod, btnMethodText);
                // When no method is stored yet, row 0 (all methods) is highlighted, just as it is
                // for an explicit AllMethod choice.
                if (string.IsNullOrEmpty(doorLock.currentUserDisplayMethod) && j == 0)
                {
                    CurrentSelectUnlockMethod(btnAllMethod, btnMethodText, oldbutton, oldbuttonText);
                }
                if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.AllMethod) && j == 0)
                {
                    CurrentSelectUnlockMethod(btnAllMethod, btnMethodText, oldbutton, oldbuttonText);
                }
                // Each check pairs a stored label with the row index where DisplayAllUnlockMethod
                // places that label.
                if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.PasswordUnlock) && j == 1)
                {
                    CurrentSelectUnlockMethod(btnAllMethod, btnMethodText, oldbutton, oldbuttonText);
                }
                if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.FingerprintUnlock) && j == 2)
                {
                    CurrentSelectUnlockMethod(btnAllMethod, btnMethodText, oldbutton, oldbuttonText);
                }
                if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.ProximithCardUnlock) && j == 3)
                {
                    CurrentSelectUnlockMethod(btnAllMethod, btnMethodText, oldbutton, oldbuttonText);
                }
                if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.FaceIDUnlock) && j == 4)
                {
                    CurrentSelectUnlockMethod(btnAllMethod, btnMethodText, oldbutton, oldbuttonText);
                }
                if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.CalmFingerprintUnlock) && j == 5)
                {
                    CurrentSelectUnlockMethod(btnAllMethod, btnMethodText, oldbutton, oldbuttonText);
                }
            }
        }
        //根据不同的设备类型显示开锁方式(开锁方式名称不要动!)
        public int GetSupportType(DoorLock doorLock)
        {
            // The result counts the specific unlock methods, not the extra "all methods" row that
            // SideslipFramelayout adds.
            int j = 0;
            List<CommonDevice> devs = LocalDevice.Current.GetDevicesByMac(doorLock.DeviceAddr, true);
            DeviceEnumInfo inf = LocalDevice.Current.GetMyDeviceEnumInfo(devs);
            // Only IntelligentLocks_AT1TF gives 4. IntelligentLocks_AT1F, IntelligentLocks_AT1T,
            // IntelligentLocks_HAT1B, IntelligentLocks_HAT1T and every other model give 3.
            if (inf.ConcreteType == DeviceConcreteType.IntelligentLocks_AT1F)
            {
                j = 3;
            }
            else if (inf.ConcreteType == DeviceConcreteType.IntelligentLocks_AT1T)
            {
                j = 3;
            }
            else if (inf.ConcreteType == DeviceConcreteType.IntelligentLocks_AT1TF)
            {
                j = 4;
            }
            else if (inf.ConcreteType == DeviceConcreteType.IntelligentLocks_HAT1B)
            {
                j = 3;
            }
            else if (inf.ConcreteType == DeviceConcreteType.IntelligentLocks_HAT1T)
            {
                j = 3;
            }
            else
            {
                j = 3;
            }
            return j;
        }
        //更新状态
        public void TypeRefresh(DoorLock doorLock)
        {
            // Maps the stored label to a number by comparing it with the current language's
            // strings. PasswordUnlock gives 0, ProximithCardUnlock 3, CalmFingerprintUnlock 13,
            // FaceIDUnlock 14, FingerprintUnlock 15. Anything else, including AllMethod and an
            // empty value, gives -1.
            if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.PasswordUnlock))
            {
                UndateUnlockMethodAction?.Invoke(0);
            }
            else if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.ProximithCardUnlock))
            {
                UndateUnlockMethodAction?.Invoke(3);
            }
            else if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.CalmFingerprintUnlock))
            {
                UndateUnlockMethodAction?.Invoke(13);
            }
            else if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.FaceIDUnlock))
            {
                UndateUnlockMethodAction?.Invoke(14);
            }
            else if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.FingerprintUnlock))
            {
                UndateUnlockMethodAction?.Invoke(15);
            }
            else
            {
                UndateUnlockMethodAction?.Invoke(-1);
            }
            // Clears the callback after one use. A page that wants further updates must assign it
            // again before the next TypeRefresh.
            UndateUnlockMethodAction = null;
        }

        /// <summary>
        /// Builds and shows the error message on the main thread, so background tasks can call it
        /// directly.
        /// </summary>
        public void ShowErrorMsg(string msg)
        {
            Application.RunOnMainThread(() =>
            {
                var showMsgControl = new ShowMsgControl(ShowMsgType.Error, msg, null, null, -1);
                showMsgControl.Show();
            });
        }

        /// <summary>
        /// Shows a tip on the main thread and also hides the loading indicator, so one call can end
        /// a loading phase started with CommonPage.Loading.Start.
        /// </summary>
        public void ShowTipMsg(string msg)
        {
            Application.RunOnMainThread(() =>
            {
                var showMsgControl = new ShowMsgControl(ShowMsgType.Tip, msg, null, null, -1);
                showMsgControl.Show();
                CommonPage.Loading.Hide();
            });

        }
    }
}
