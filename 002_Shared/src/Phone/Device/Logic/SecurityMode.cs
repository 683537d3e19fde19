/*
 * Shows four mutually exclusive security options for a logic action and saves the chosen one
 * through LogicIfon.AddSecurityactions. Each option row's funnextBtn tick doubles as the selection
 * state. The click handlers show one tick and hide the other three, and the edit preset reads the
 * actions of CurrentLogic to set a tick. The save handler maps whichever tick is visible to
 * SecuritySetting, SecurityModeId and Password values, then the page removes itself and pushes
 * LogicCommunalPage onto HomePage. IsDeviceEditor must be set before Show, since Show reads it
 * only once.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Shared.Common;
using Shared.Phone.Device.Logic.LogicView;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using Shared.R;


namespace Shared.Phone.Device.Logic
{
    public class SecurityMode : FrameLayout
    {
        /// <summary>
        /// Kept across saves on the same page. The save handler removes each key before adding it
        /// again, because Dictionary.Add throws on a key that already exists.
        /// </summary>
        Dictionary<string, object> actionsInfo = new Dictionary<string, object>();
        public bool IsDeviceEditor;//是否是编辑页面
        public SecurityMode()
        {
            Tag = "Logic";
        }

        public void Show()
        {
            TopView top = new TopView();
            AddChidren(top.TopRowView(false));
            top.toptitleNameBtn.TextID = MyInternationalizationString.securitymode;
            top.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                RemoveFromParent();
            };
            // A plain FrameLayout, so rows are placed by hand: each row's Y is the Bottom of the
            // row above.
            FrameLayout middle = new FrameLayout
            {
                Y = top.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 184),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor,
            };
            AddChidren(middle);
            LogicView.SaveView saveView = new LogicView.SaveView();
            saveView.frameLayout.BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor;
            // Pins the save bar to the bottom: its top sits 260 scaled units above the bottom of
            // middle.
            saveView.frameLayout.Y = middle.Height-Application.GetRealHeight(260);
            middle.AddChidren(saveView.Show());
            // Each row starts with its tick hidden, so nothing is selected until a tap or the edit
            // preset.
            FunView athomeView = new FunView();
            athomeView.iconBtn.UnSelectedImagePath = "ZigeeLogic/athome.png";
            athomeView.funnameBtn.TextID = MyInternationalizationString.logicathomegarrison;
            athomeView.funnextBtn.Width = Application.GetRealWidth(60);
            athomeView.funnextBtn.Height = Application.GetRealWidth(60);
            athomeView.funnextBtn.UnSelectedImagePath = "ZigeeLogic/selected.png";
            athomeView.funnextBtn.Visible = false;
            middle.AddChidren(athomeView.FunFrameView());

            FunView leaveView = new FunView();
            leaveView.funFrameLayout.Y = athomeView.funFrameLayout.Bottom;
            leaveView.iconBtn.UnSelectedImagePath = "ZigeeLogic/leavehome.png";
            leaveView.funnameBtn.TextID = MyInternationalizationString.logicremovehomegarrison;
            leaveView.funnextBtn.Width = Application.GetMinRealAverage(60);
            leaveView.funnextBtn.Height = Application.GetMinRealAverage(60);
            leaveView.funnextBtn.UnSelectedImagePath = "ZigeeLogic/selected.png";
            leaveView.funnextBtn.Visible = false;
            middle.AddChidren(leaveView.FunFrameView());

            FunView withdrawalView = new FunView();
            withdrawalView.funFrameLayout.Y = leaveView.funFrameLayout.Bottom;
            withdrawalView.iconBtn.UnSelectedImagePath = "ZigeeLogic/withdrawal.png";
            withdrawalView.funnameBtn.TextID = MyInternationalizationString.withdrawal;
            withdrawalView.funnextBtn.Width = Application.GetRealWidth(60);
            withdrawalView.funnextBtn.Height = Application.GetRealWidth(60);
            withdrawalView.funnextBtn.UnSelectedImagePath = "ZigeeLogic/selected.png";
            withdrawalView.funnextBtn.Visible = false;
            middle.AddChidren(withdrawalView.FunFrameView());

            FunView urgentwithdView = new FunView();
            urgentwithdView.funFrameLayout.Y = withdrawalView.funFrameLayout.Bottom;
            // The last row is taller and its divider takes the blank colour, closing the list.
            urgentwithdView.funFrameLayout.Height = Application.GetRealHeight(180);
            urgentwithdView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor;
            urgentwithdView.iconBtn.UnSelectedImagePath = "ZigeeLogic/withdrawal.png";
            urgentwithdView.funnameBtn.TextID = MyInternationalizationString.urgentwithdrawal;
            urgentwithdView.funnextBtn.Width = Application.GetRealWidth(60);
            urgentwithdView.funnextBtn.Height = Application.GetRealWidth(60);
            urgentwithdView.funnextBtn.UnSelectedImagePath = "ZigeeLogic/selected.png";
            urgentwithdView.funnextBtn.Visible = false;
            middle.AddChidren(urgentwithdView.FunFrameView());

            // Each handler shows its own tick and hides the other three. So at most one tick is
            // visible, and only one branch in the save handler adds keys.
            athomeView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                athomeView.funnextBtn.Visible = true;
                leaveView.funnextBtn.Visible = false;
                withdrawalView.funnextBtn.Visible = false;
                urgentwithdView.funnextBtn.Visible = false;
            };

            leaveView.clickviewBtn.MouseUpEventHandler += (sender,e)=> {
                athomeView.funnextBtn.Visible = false;
                leaveView.funnextBtn.Visible = true;
                withdrawalView.funnextBtn.Visible = false;
                urgentwithdView.funnextBtn.Visible = false;
            };

            withdrawalView.clickviewBtn.MouseUpEventHandler += (seder, e) => {
                athomeView.funnextBtn.Visible = false;
                leaveView.funnextBtn.Visible = false;
                withdrawalView.funnextBtn.Visible = true;
                urgentwithdView.funnextBtn.Visible = false;
            };

            urgentwithdView.clickviewBtn.MouseUpEventHandler += (seder, e) => {
                athomeView.funnextBtn.Visible = false;
                leaveView.funnextBtn.Visible = false;
                withdrawalView.funnextBtn.Visible = false;
                urgentwithdView.funnextBtn.Visible = true;
            };
            // Preset from the existing logic: the loop skips non-security actions and stops at the
            // first action with LinkType 6. That action alone decides, and if its SecuritySetting
            // is neither 0 nor 1, nothing is ticked.
            if (IsDeviceEditor)
            {
                // Each action is cast to Dictionary<string, object>, and its values are compared
                // through ToString, so a number or a string holding 6 both match.
                foreach (Dictionary<string, object> item in Shared.Common.Logic.CurrentLogic.Actions)
                {
                    //判断联动类型为安防布撤防
                    if (item["LinkType"].ToString() == "6")
                    {
                        //如果是固件报警
                        if (item["SecuritySetting"].ToString() == "0")
                        {
                            //固件报警的时候，紧急布撤防的密码为“888888”
                            if (item["Password"].ToString() == "888888")
                            {
                                athomeView.funnextBtn.Visible = false;
                                leaveView.funnextBtn.Visible = false;
                                withdrawalView.funnextBtn.Visible = false;
                                urgentwithdView.funnextBtn.Visible = true;
                                break;
                            }
                            else
                            {
                                // SecuritySetting 0 with any other password selects the withdrawal
                                // row.
                                athomeView.funnextBtn.Visible = false;
                                leaveView.funnextBtn.Visible = false;
                                withdrawalView.funnextBtn.Visible = true;
                                urgentwithdView.funnextBtn.Visible = false;
                                break;
                            }

                        }//如果是系统备份
                        else if (item["SecuritySetting"].ToString() == "1")
                        {
                            //如果安全模式id为1，则为在家布防，默认密码：666666
                            if (item["SecurityModeId"].ToString() == "1")
                            {
                                athomeView.funnextBtn.Visible = true;
                                leaveView.funnextBtn.Visible = false;
                                withdrawalView.funnextBtn.Visible = false;
                                urgentwithdView.funnextBtn.Visible = false;
                                break;
                            }//如果安全模式id不为1，则为离家布防，默认密码：666666
                            else
                            {
                                // Any SecurityModeId other than 1, not only 2, selects the
                                // leave-home row.
                                athomeView.funnextBtn.Visible = false;
                                leaveView.funnextBtn.Visible = true;
                                withdrawalView.funnextBtn.Visible = false;
                                urgentwithdView.funnextBtn.Visible = false;
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            // Saving requires a tick; with none visible, a prompt is shown and nothing is stored.
            saveView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                if (!athomeView.funnextBtn.Visible && !leaveView.funnextBtn.Visible && !withdrawalView.funnextBtn.Visible && !urgentwithdView.funnextBtn.Visible)
                {
                    ShowMsgControl showMsgControl = new ShowMsgControl(ShowMsgType.Normal, Language.StringByID(MyInternationalizationString.securitytip),Language.StringByID(MyInternationalizationString.confrim), null, -1);
                    showMsgControl.Show();
                    return;
                }
                // Fixed fields come first: LinkType 6 matches what the edit preset looks for, and
                // CheckIASStatus and IsDelayStart are both set to 0.
                if (actionsInfo.ContainsKey("LinkType"))
                {
                    actionsInfo.Remove("LinkType");
                }
                if (actionsInfo.ContainsKey("CheckIASStatus"))
                {
                    actionsInfo.Remove("CheckIASStatus");
                }
                if (actionsInfo.ContainsKey("IsDelayStart"))
                {
                    actionsInfo.Remove("IsDelayStart");
                }
                actionsInfo.Add("LinkType", 6);
                actionsInfo.Add("CheckIASStatus", 0);
                actionsInfo.Add("IsDelayStart", 0);
                // The three selection keys are cleared before exactly one option adds them again,
                // since adding a key twice would throw.
                if (actionsInfo.ContainsKey("Password"))
                {
                    actionsInfo.Remove("Password");
                }
                if (actionsInfo.ContainsKey("SecuritySetting"))
                {
                    actionsInfo.Remove("SecuritySetting");
                }
                if (actionsInfo.ContainsKey("SecurityModeId"))
                {
                    actionsInfo.Remove("SecurityModeId");
                }
                // Mapping: at-home gives setting 1 and mode 1, and leave-home gives setting 1 and
                // mode 2, both with the same password. The two withdrawal options both give
                // setting 0 and mode 0 and differ only in password, which is how the edit preset
                // tells them apart.
                if (athomeView.funnextBtn.Visible)
                {
                    actionsInfo.Add("SecuritySetting", "1");
                    actionsInfo.Add("SecurityModeId", "1");
                    actionsInfo.Add("Password", "666666");
                }
                if (leaveView.funnextBtn.Visible)
                {
                    actionsInfo.Add("SecuritySetting", "1");
                    actionsInfo.Add("SecurityModeId", "2");
                    actionsInfo.Add("Password", "666666");
                }
                if (withdrawalView.funnextBtn.Visible)
                {
                    actionsInfo.Add("SecuritySetting", "0");
                    actionsInfo.Add("SecurityModeId", "0");
                    actionsInfo.Add("Password", "999999");
                }
                if (urgentwithdView.funnextBtn.Visible)
                {
                    actionsInfo.Add("SecuritySetting", "0");
                    actionsInfo.Add("SecurityModeId", "0");
                    actionsInfo.Add("Password", "888888");
                }
                // The dictionary handed over is the instance this page keeps and reuses on every
                // save.
                LogicIfon.AddSecurityactions(actionsInfo);
                // The page then leaves its parent, and LogicCommunalPage is pushed with
                // HomePage.PageIndex raised by one.
                RemoveFromParent();
                LogicCommunalPage logicCommunalPage = new LogicCommunalPage();
                HomePage.Instance.AddChidren(logicCommunalPage);
                HomePage.Instance.PageIndex++;
                logicCommunalPage.Show(() => { });


            };
        }
    }
}
