/*
 * Shows a bottom-sheet filter for door lock records with two groups of toggle buttons, one for
 * users and one for unlock methods, and hands the chosen keys back through FinishSelectEvent.
 * ShowForm copies the caller's current selection into working lists and into snapshot lists, then
 * InitMiddleFrame draws the header and both groups. Each button's click handler edits the working
 * lists directly. It keeps the "-1" All entry exclusive with every other entry and never lets a
 * list become empty through a click. The reset button restores the snapshot and redraws both
 * groups, while confirm passes the working lists to FinishSelectEvent and closes the form.
 */
using System;
using System.Collections.Generic;

namespace Shared.Phone.UserCenter.DeviceDoorLock
{
    /// <summary>
    ///  门锁筛选界面
    /// </summary>
    public class DoorLockScreeningTypeForm : DialogCommonForm
    {
        #region 变量
        /// <summary>
        /// Working selections changed by button clicks. User entries are the string keys of the
        /// user dictionary plus "-1" and "-9999". Lock entries are the integer codes stored in the
        /// lock buttons' names.
        /// </summary>
        List<string> listSelectUser = new List<string>();
        List<int> listSelectLock = new List<int>();
        /// <summary>
        /// Snapshot of the selection as it was when ShowForm was called, read only by the reset
        /// button to restore the working lists.
        /// </summary>
        List<string> listOldSelectUser = new List<string>();
        List<int> listOldSelectLock = new List<int>();

        #endregion

        #region 事件

        /// <summary>
        /// 点击完成按钮
        /// </summary>
        public Action<List<string>, List<int>> FinishSelectEvent;

        #endregion

        #region 显示界面
        /// <summary>
        /// 显示界面
        /// </summary>
        /// <param name="dicUser">用户列表</param>
        public void ShowForm(Dictionary<string, string> dicUser, List<string> nowSelectUser, List<int> nowSelectLock)
        {
            // The caller's lists are copied rather than kept, so clicks do not touch the caller's
            // data until confirm hands the working lists back.
            listSelectUser.Clear();
            listSelectUser.AddRange(nowSelectUser);
            listSelectLock.Clear();
            listSelectLock.AddRange(nowSelectLock);
            listOldSelectUser.Clear();
            listOldSelectUser.AddRange(nowSelectUser);
            listOldSelectLock.Clear();
            listOldSelectLock.AddRange(nowSelectLock);

            // Must run after the lists are filled, since every button reads its initial highlight
            // from listSelectUser or listSelectLock when it is created.
            InitMiddleFrame(dicUser);
        }

        void InitMiddleFrame(Dictionary<string, string> dicUser)
        {
            // The header is a rounded strip 116 units tall. Its half height is used both as the
            // corner radius and as the offset of the white body below it.
            int halfRoundHeigth = Application.GetRealHeight(116) / 2;
            int blankHeigth = Application.GetRealHeight(195);

            FrameLayout layoutTotal = new FrameLayout();
            layoutTotal.Y = Application.GetRealHeight(933);
            // Total height is 988 plus the full header height, that is, both halves of
            // halfRoundHeigth.
            layoutTotal.Height = Application.GetRealHeight(988) + halfRoundHeigth + halfRoundHeigth;
            layoutTotal.BackgroundColor = UserCenterColor.Current.Transparent;

            bodyFrameLayout.AddChidren(layoutTotal);

            NormalFrameLayout detailBackFrame = new NormalFrameLayout();
            // The body starts halfway down the header, and the header is added after it. The body
            // therefore fills in behind the header's lower half, so only the header's top corners
            // appear rounded.
            detailBackFrame.Y = halfRoundHeigth;
            detailBackFrame.Height = layoutTotal.Height;
            detailBackFrame.BackgroundColor = UserCenterColor.Current.White;
            layoutTotal.AddChidren(detailBackFrame);


            FrameLayout layoutButton = new FrameLayout();
            layoutButton.Width = bodyFrameLayout.Width;
            layoutButton.Height = halfRoundHeigth * 2;
            layoutButton.BackgroundColor = UserCenterColor.Current.White;
            // A radius equal to half the strip's height makes its ends fully round.
            layoutButton.Radius = (uint)halfRoundHeigth;
            layoutTotal.AddChidren(layoutButton);

            //绘制标题 
            NormalViewControl labTitle = new NormalViewControl(detailBackFrame.Width, Application.GetRealHeight(63), false);
            labTitle.Y = Application.GetRealHeight(35);

            labTitle.TextID = R.MyInternationalizationString.uScreeningType;
            labTitle.TextColor = UserCenterColor.Current.TextColor4;
            labTitle.TextSize = 16;
            labTitle.TextAlignment = TextAlignment.Center;
            layoutButton.AddChidren(labTitle);

            //取消按钮
            var BtnbtnCancel = new NormalViewControl(200, 58, true);
            BtnbtnCancel.X = Application.GetRealWidth(81);
            BtnbtnCancel.Y = Application.GetRealHeight(40);
            BtnbtnCancel.TextColor = UserCenterColor.Current.TextGrayColor1;
            BtnbtnCancel.TextID = R.MyInternationalizationString.uResettion;
            layoutButton.AddChidren(BtnbtnCancel);

            //取消按钮
            BtnbtnCancel.ButtonClickEvent += (sender, e) =>
            {
                // Clearing the body removes both groups and the divider. The header strip is a
                // child of layoutTotal, not of detailBackFrame, so its title and buttons survive
                // the redraw.
                detailBackFrame.RemoveAll();
                NormalViewControl labLine2 = new NormalViewControl(detailBackFrame.Width, ControlCommonResourse.BottomLineHeight, false);
                labLine2.Y = (Application.GetRealHeight(138) - ControlCommonResourse.BottomLineHeight) - halfRoundHeigth;

                labLine2.BackgroundColor = UserCenterColor.Current.ButtomLine;
                detailBackFrame.AddChidren(labLine2);

                // Restores the selection captured in ShowForm, not an empty or all-selected state.
                // This must happen before the groups are rebuilt, because each button reads its
                // highlight from these lists.
                listSelectUser.Clear();
                listSelectUser.AddRange(listOldSelectUser);
                listSelectLock.Clear();
                listSelectLock.AddRange(listOldSelectLock);

                InitUserSelectControl(dicUser, detailBackFrame, labLine2.Bottom);
                InitUnLockSelectControl(detailBackFrame, labLine2.Bottom);
            };

            //完成按钮
            var btnNext = new NormalViewControl(200, 58, true);
            btnNext.X = Application.GetRealWidth(800);
            btnNext.Y = Application.GetRealHeight(40);
            btnNext.TextAlignment = TextAlignment.Right;
            btnNext.TextColor = 0xfffb744a;
            btnNext.TextID = R.MyInternationalizationString.uConfirm1;
            layoutButton.AddChidren(btnNext);

            //完成按钮
            btnNext.ButtonClickEvent += (sender, e) =>
            {
                //选好筛选条件，窗口关闭
                FinishSelectEvent?.Invoke(listSelectUser, listSelectLock);
                // The callback receives the form's own list instances, not copies, and is invoked
                // before CloseForm runs.
                CloseForm();
            };

            #region 画页面
            NormalViewControl labLine = new NormalViewControl(detailBackFrame.Width, ControlCommonResourse.BottomLineHeight, false);
            // The body is offset by halfRoundHeigth, so subtracting it here puts the divider's
            // bottom 138 units below the top of layoutTotal: halfRound + (138 − lineHeight −
            // halfRound) + lineHeight = 138.
            labLine.Y = (Application.GetRealHeight(138) - ControlCommonResourse.BottomLineHeight) - halfRoundHeigth;

            labLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
            detailBackFrame.AddChidren(labLine);

            // Both groups are positioned from the divider's bottom using fixed offsets, so the
            // lock group's position does not depend on how many user buttons exist.
            InitUserSelectControl(dicUser, detailBackFrame, labLine.Bottom);
            InitUnLockSelectControl(detailBackFrame, labLine.Bottom);
            #endregion

        }

        /// <summary>
        /// 显示用户筛选界面
        /// </summary>
        private void InitUserSelectControl(Dictionary<string, string> i_dicUser, FrameLayout detailBackFrame, int YY)
        {
            // Builds a local dictionary with "-1" for All and "-9999" for Other around the
            // caller's entries. Add throws ArgumentException if the caller's dictionary already
            // holds either key.
            Dictionary<string, string> dicUser = new Dictionary<string, string>();
            dicUser.Add("-1", Language.StringByID(R.MyInternationalizationString.uAll));
            foreach (var item in i_dicUser.Keys)
            {
                dicUser.Add(item, i_dicUser[item]);
            }
            dicUser.Add("-9999", Language.StringByID(R.MyInternationalizationString.uOther));//短信验证码

            #region 选择使用者界面
            NormalViewControl labLock = new NormalViewControl(600, 58, true);
            labLock.TextID = R.MyInternationalizationString.uUserSelect;
            labLock.X = Application.GetRealWidth(81);
            labLock.Y = YY + Application.GetRealHeight(69);
            detailBackFrame.AddChidren(labLock);

            FrameLayout layoutUserSelecitonParent = new FrameLayout();
            layoutUserSelecitonParent.Name = "User";
            // Up to eight entries fit in two rows of four inside the fixed 205-unit area, so a
            // plain frame is used. More entries go into a scrolling list whose inner frame grows
            // with the row count.
            if (dicUser.Count <= 8)
            {
                layoutUserSelecitonParent.Height = Application.GetRealHeight(205);
                layoutUserSelecitonParent.Y = labLock.Bottom + Application.GetRealHeight(35);
                layoutUserSelecitonParent.Width = Application.GetRealWidth(912);
                layoutUserSelecitonParent.Gravity = Gravity.TopCenter;
                detailBackFrame.AddChidren(layoutUserSelecitonParent);
            }
            else
            {
                VerticalListControl listView = new VerticalListControl(0);
                listView.Height = Application.GetRealHeight(205);
                listView.Y = labLock.Bottom + Application.GetRealHeight(35);
                listView.Width = Application.GetRealWidth(912);
                listView.Gravity = Gravity.TopCenter;
                detailBackFrame.AddChidren(listView);

                // Row count is the ceiling of Count / 4. With 10 entries, 10 % 4 = 2, so 10 / 4 +
                // 1 = 3 rows and a frame height of 3 × 92 units.
                var heigth = dicUser.Count % 4 == 0 ? dicUser.Count / 4 : dicUser.Count / 4 + 1;
                layoutUserSelecitonParent.Height = heigth * Application.GetRealHeight(92);
                listView.AddChidren(layoutUserSelecitonParent);
            }

            int newX = 0;
            int newY = 0;
            int count = 0;
            // Lays out buttons left to right, four per row, with a 26-unit gap. After every fourth
            // button, X returns to 0 and Y moves below that button plus 29. The click handlers
            // treat child 0 of this frame as the All button.
            foreach (var item in dicUser.Keys)
            {
                count += 1;
                // Name carries the dictionary key, so the click handler and ButtonAllSelectClick
                // can map the button back to its list entry.
                NormalViewControl btnSelect = InitUserSelectButton(listSelectUser.Contains(item));
                btnSelect.Name = item;

                btnSelect.X = newX;
                btnSelect.Y = newY;
                btnSelect.Text = dicUser[item];
                layoutUserSelecitonParent.AddChidren(btnSelect);
                newX = btnSelect.Right + Application.GetRealWidth(26);
                if (count % 4 == 0)
                {
                    newX = 0;
                    newY = btnSelect.Bottom + Application.GetRealHeight(29);
                }
            }
            #endregion

            NormalViewControl labLine3 = new NormalViewControl(Application.GetRealWidth(919), ControlCommonResourse.BottomLineHeight, false);
            labLine3.Gravity = Gravity.TopCenter;
            // Fixed at 386 below YY, regardless of how tall the user area is. The lock group label
            // sits at 464 below the same YY.
            labLine3.Y = YY + Application.GetRealHeight(386);
            labLine3.BackgroundColor = UserCenterColor.Current.ButtomLine;
            detailBackFrame.AddChidren(labLine3);
        }

        /// <summary>
        /// 显示解锁方式筛选界面
        /// </summary>
        private void InitUnLockSelectControl(FrameLayout detailBackFrame, int YY)
        {
            NormalViewControl labUnLockWay = new NormalViewControl(600, 58, true);
            labUnLockWay.TextID = R.MyInternationalizationString.uSelectUnLockWay;
            labUnLockWay.X = Application.GetRealWidth(81);
            // YY is the same divider bottom passed to the user group, so this offset places the
            // lock group below the user area and its divider.
            labUnLockWay.Y = YY + Application.GetRealHeight(464);
            detailBackFrame.AddChidren(labUnLockWay);

            FrameLayout layoutUnLockWay = new FrameLayout();
            layoutUnLockWay.Name = "Lock";
            layoutUnLockWay.Height = Application.GetRealHeight(205);
            layoutUnLockWay.Y = labUnLockWay.Bottom + Application.GetRealHeight(35);
            layoutUnLockWay.Width = Application.GetRealWidth(912);
            layoutUnLockWay.Gravity = Gravity.TopCenter;
            detailBackFrame.AddChidren(layoutUnLockWay);

            // Seven buttons in a fixed layout: All and three more on the first row, three on the
            // second. Each Name holds the integer code that the click handler converts back with
            // Convert.ToInt32 and compares against listSelectLock. All is added first, which makes
            // it child 0 of layoutUnLockWay.
            NormalViewControl btnSelect_All = InitLockSelectButton(listSelectLock.Contains(-1));
            btnSelect_All.TextID = R.MyInternationalizationString.uAll;
            btnSelect_All.Name = "-1";
            layoutUnLockWay.AddChidren(btnSelect_All);

            NormalViewControl btnSelect2 = InitLockSelectButton(listSelectLock.Contains(0));
            btnSelect2.X = btnSelect_All.Right + Application.GetRealWidth(26);
            btnSelect2.TextID = R.MyInternationalizationString.uPassword;
            btnSelect2.Name = "0";
            layoutUnLockWay.AddChidren(btnSelect2);

            NormalViewControl btnSelect3 = InitLockSelectButton(listSelectLock.Contains(15));
            btnSelect3.X = btnSelect2.Right + Application.GetRealWidth(26);
            btnSelect3.TextID = R.MyInternationalizationString.uFingerPrint;
            btnSelect3.Name = "15";
            layoutUnLockWay.AddChidren(btnSelect3);

            NormalViewControl btnSelect4 = InitLockSelectButton(listSelectLock.Contains(3));
            btnSelect4.X = btnSelect3.Right + Application.GetRealWidth(26);
            btnSelect4.TextID = R.MyInternationalizationString.uIcCard;
            btnSelect4.Name = "3";
            layoutUnLockWay.AddChidren(btnSelect4);

            NormalViewControl btnSelect5 = InitLockSelectButton(listSelectLock.Contains(9000));
            btnSelect5.Y = btnSelect_All.Bottom + Application.GetRealWidth(29);
            btnSelect5.TextID = R.MyInternationalizationString.uNormallyOpenMode;
            btnSelect5.Name = "9000";
            layoutUnLockWay.AddChidren(btnSelect5);

            NormalViewControl btnSelect6 = InitLockSelectButton(listSelectLock.Contains(14));
            btnSelect6.X = btnSelect5.Right + Application.GetRealWidth(26);
            btnSelect6.Y = btnSelect5.Y;
            btnSelect6.TextID = R.MyInternationalizationString.uFaceRecognition;
            btnSelect6.Name = "14";
            layoutUnLockWay.AddChidren(btnSelect6);

            NormalViewControl btnSelect7 = InitLockSelectButton(listSelectLock.Contains(13));
            btnSelect7.X = btnSelect6.Right + Application.GetRealWidth(26);
            btnSelect7.Y = btnSelect5.Y;
            btnSelect7.TextID = R.MyInternationalizationString.uStriaVenosus;
            btnSelect7.Name = "13";
            layoutUnLockWay.AddChidren(btnSelect7);
        }

        /// <summary>
        /// 初始化按钮
        /// </summary>
        private NormalViewControl InitUserSelectButton(bool select)
        {
            NormalViewControl btnContr = new NormalViewControl(207, 63, true);
            btnContr.RadiusEx = 17;
            btnContr.TextAlignment = TextAlignment.Center;
            if (select)
            {
                btnContr.TextColor = UserCenterColor.Current.White;
                btnContr.BackgroundColor = 0xff232323;
            }
            else
            {
                btnContr.TextColor = UserCenterColor.Current.TextGrayColor3;
                btnContr.BackgroundColor = 0xffededed;
            }

            // Toggles the clicked key's membership in listSelectUser and the button's colors. The
            // key is read from Name at click time, because the caller sets Name only after this
            // method returns.
            btnContr.ButtonClickEvent += (sender, e) =>
            {
                var btnName = sender.Name;
                if (listSelectUser.Contains(btnName))
                {
                    // A click on a selected button is ignored when it is All or the last remaining
                    // selection. All can therefore only be cleared by choosing another user, and
                    // the list never becomes empty through clicks.
                    if (sender.Name == "-1" || listSelectUser.Count == 1)
                        return;
                    btnContr.TextColor = UserCenterColor.Current.TextGrayColor3;
                    btnContr.BackgroundColor = 0xffededed;
                    listSelectUser.Remove(btnName);
                }
                else
                {
                    btnContr.TextColor = UserCenterColor.Current.White;
                    btnContr.BackgroundColor = 0xff232323;
                    listSelectUser.Add(btnName);

                    //如果是全选
                    if (sender.Name == "-1")
                    {
                        // Choosing All clears every other user button and removes its key, so
                        // {"a","b"} becomes {"-1"}.
                        ButtonAllSelectClick(btnContr);
                    }
                    else if (listSelectUser.Contains("-1"))
                    {
                        // Choosing a specific user while All is selected turns All off. This
                        // assumes child 0 of the frame is the All button.
                        var parentControl = sender.Parent as FrameLayout;
                        var btnAll = parentControl.GetChildren(0) as NormalViewControl;
                        btnAll.TextColor = UserCenterColor.Current.TextGrayColor3;
                        btnAll.BackgroundColor = 0xffededed;

                        listSelectUser.Remove("-1");
                    }
                }
            };

            return btnContr;
        }

        /// <summary>
        /// 初始化按钮
        /// </summary>
        private NormalViewControl InitLockSelectButton(bool select)
        {
            NormalViewControl btnContr = new NormalViewControl(207, 63, true);
            btnContr.RadiusEx = 17;
            btnContr.TextAlignment = TextAlignment.Center;
            if (select)
            {
                btnContr.TextColor = UserCenterColor.Current.White;
                btnContr.BackgroundColor = 0xff232323;
            }
            else
            {
                btnContr.TextColor = UserCenterColor.Current.TextGrayColor3;
                btnContr.BackgroundColor = 0xffededed;
            }

            btnContr.ButtonClickEvent += (sender, e) =>
            {
                // Same toggle rules as the user buttons, applied to listSelectLock with integer
                // codes. For example, with {-1} selected, clicking code 0 gives {0}, and clicking
                // 0 again is then ignored because it is the only entry.
                var type = Convert.ToInt32(sender.Name);
                if (listSelectLock.Contains(type))
                {
                    if (type == -1 || listSelectLock.Count == 1)  //-1为全选，取消全选无意义
                        return;

                    btnContr.TextColor = UserCenterColor.Current.TextGrayColor3;
                    btnContr.BackgroundColor = 0xffededed;
                    listSelectLock.Remove(type);
                }
                else
                {
                    btnContr.TextColor = UserCenterColor.Current.White;
                    btnContr.BackgroundColor = 0xff232323;
                    listSelectLock.Add(type);

                    //如果是全选
                    if (type == -1)
                    {
                        ButtonAllSelectClick(btnContr);
                    }
                    else if (listSelectLock.Contains(-1))
                    {
                        var parentControl = sender.Parent as FrameLayout;
                        var btnAll = parentControl.GetChildren(0) as NormalViewControl;
                        btnAll.TextColor = UserCenterColor.Current.TextGrayColor3;
                        btnAll.BackgroundColor = 0xffededed;
                        listSelectLock.Remove(-1);
                    }
                }
            };

            return btnContr;
        }
        #endregion

        #region 关闭界面前恢复数据
        public override void CloseFormBefore()
        {
            // Drops the subscriber so the form no longer holds the caller's delegate, and any
            // later ?.Invoke on it does nothing.
            FinishSelectEvent = null;

            base.CloseFormBefore();
        }
        #endregion

        #region 点击全选按钮

        /// <summary>
        /// 点击全选按钮
        /// </summary>
        /// <param name="btnContr"></param>
        private void ButtonAllSelectClick(NormalViewControl btnContr)
        {
            // Walks the parent's children by index. The loop ends when GetChildren returns null or
            // a child that is not a NormalViewControl, since the as cast then yields null.
            var parentControl = btnContr.Parent as FrameLayout;
            int i = 0;
            while (true)
            {
                var tempBtn = parentControl.GetChildren(i) as NormalViewControl;
                if (tempBtn == null)
                    break;

                // Every sibling except the clicked one is unhighlighted and removed, even if it
                // was already off, since Remove on a missing entry does nothing.
                if (tempBtn.Name != btnContr.Name)
                {
                    tempBtn.TextColor = UserCenterColor.Current.TextGrayColor3;
                    tempBtn.BackgroundColor = 0xffededed;
                    // The list to edit is chosen by the parent's Name, "User" or "Lock", set in
                    // the two init methods. Any parent other than "User" is treated as the lock
                    // group, and its child names must parse as integers.
                    if (parentControl.Name == "User")
                        listSelectUser.Remove(tempBtn.Name);
                    else
                        listSelectLock.Remove(Convert.ToInt32(tempBtn.Name));
                }

                i++;
            }
        }
        #endregion
    }
}
