/*
 * Shows the bind targets of one panel key, lets the user add scene or device targets through a
 * mode menu and child pages, and removes one target or clears them all on the gateway. Show builds
 * the title bar and the pull-to-refresh area, decides whether the bind table must be reread, then
 * calls InitListInfo, which queries the gateway on a background task and rebuilds the list on the
 * main thread with RefreshList. Most state lives on the shared currentKey object: panelMode,
 * bindList and currentKeySelectModeText are read and overwritten by this page, by the add pages'
 * callbacks and by the delete handlers, and then saved with ReSave. RefreshList discards and
 * re-creates the whole middle area each time it runs, so the list and the empty-state controls are
 * always rebuilt from currentKey.bindList. Gateway calls run off the UI thread, and every UI
 * change is routed back through Application.RunOnMainThread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Common;
using Shared.Phone.UserView;
using Shared.R;
using ZigBee.Device;
using static ZigBee.Device.BindObj;

namespace Shared.Phone.UserCenter.DeviceBind
{
    /// <summary>
    /// 绑定目标页面
    /// </summary>
    public class BindTargetsPage : BindCommonLayout
    {
        /// <summary>
        /// 当前按键
        /// </summary>
        private Panel currentKey;
        /// <summary>
        /// Pull-to-refresh container for the rows. middleFrameLayout replaces it on every
        /// RefreshList, so any earlier reference to it points at a control that is no longer on
        /// screen.
        /// </summary>
        private VerticalFrameRefreshControl midVerticalRefreshLayout;
        /// <summary>
        /// Cluster of the bindings the key currently shows. InitListInfo sets it from panelMode,
        /// and the add handlers set it again. It filters bind-table entries, and in RemoveTargets a
        /// value of 0x08 also removes the target's 0x06 binding. Until one of these runs it is 0.
        /// </summary>
        private int currentClusterID;
        /// <summary>
        /// Snapshot of LocalDevice.Current.listAllDevice taken in InitListInfo. RefreshList looks
        /// up each device binding here by address and endpoint to get its name, icon and room.
        /// </summary>
        private List<CommonDevice> localDeviceList = new List<CommonDevice>();
        /// <summary>
        /// Room scene list. It is replaced on each InitListInfo and cleared when the page is
        /// removed.
        /// </summary>
        private List<Shared.Common.SceneUI> scList = new List<Shared.Common.SceneUI>();
        /// <summary>
        /// 空白图片
        /// </summary>
        private Button entryStatusPic;
        /// <summary>
        /// 空白图片提示语
        /// </summary>
        private Button btnPicTip;
        /// <summary>
        /// 增加场景后回调
        /// </summary>
        private Action<List<BindListResponseObj>> action = null;

        /// <summary>
        /// Callback subscribed to the switch-mode AddDevicePage from the add button handlers. Each
        /// time that page is opened the field is overwritten with a new delegate that replaces
        /// bindList and rebuilds the list.
        /// </summary>
        private Action<List<BindListResponseObj>> devicBindAction = null;
        /// <summary>
        /// 包含缺省图
        /// </summary>
        private FrameLayout blankFrameLayout;
        /// <summary>
        /// Mode codes the key supports, as returned by GetTypeMode. It stays null until a fetch
        /// succeeds, and the mode menu fetches it again while it is null.
        /// </summary>
        private List<int> typeModeList = null;
        /// <summary>
        /// Show sets this to true only when the key has no bindings yet, and a pull-down refresh
        /// sets it to true. When it is false, InitListInfo only rereads the key mode and keeps the
        /// bindList already held by the key.
        /// </summary>
        private bool IsRead = false;//是否读取绑定表

        /// <summary>
        /// 显示页面
        /// </summary>
        public BindTargetsPage(Panel key)
            : base()
        {
            // Only stores the key. No controls exist until Show is called.
            this.currentKey = key;
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        private void InitListInfo()
        {
            // Gateway reads run on a background task so the UI thread is not blocked. Any
            // exception is caught and discarded, so the steps after the throwing call are skipped.
            Task.Run(async () =>
            {
                try
                {
                    // The device list is copied again on every call, so RefreshList matches
                    // bindings against the device set as it is now, not as it was when the page
                    // opened.
                    localDeviceList.Clear();
                    scList.Clear();// 场景列表
                    foreach (var item in LocalDevice.Current.listAllDevice)
                    {
                        localDeviceList.Add(item);
                    }
                    scList = RenvetoSceneLogic.Current.GetAllRoomSceneList();
                    // Fetched here so the mode menu usually has the list ready. The result can be
                    // null if the device did not answer, and SideslipFramelayout then tries again.
                    typeModeList = await GetTypeMode();
                    // A null result, or one without status data, means the gateway gave no
                    // configuration. The else branch then shows a timeout tip and skips the list
                    // rebuild.
                    var readPanelConfigModeData = RenvetoDeviceBindLogic.Current.ReadPanelConfigureInfoAsync(currentKey);
                    if (readPanelConfigModeData != null && readPanelConfigModeData.deviceStatusReportData != null)
                    {
                        // Each attribute overwrites panelMode, and the bind read below runs once
                        // per attribute. With several attributes, the last one decides the final
                        // mode and list.
                        foreach (var item in readPanelConfigModeData.deviceStatusReportData.AttriBute)
                        {
                            currentKey.panelMode = item.AttriButeData;//当前key模式
                            // Maps the mode code to a cluster: scene 0x01 and switch modes 100–102
                            // to 0x06, dimmer modes 200, 201 and 203–205 to 0x08, curtain modes
                            // 300–304 to 0x0102. A code in none of these lists, for example 202 or
                            // 0xFFFF, leaves currentClusterID at its previous value.
                            if (currentKey.panelMode == 0x01)//场景
                            {
                                currentClusterID = 0x06;
                            }
                            else if (currentKey.panelMode == 100 || currentKey.panelMode == 101 || currentKey.panelMode == 102)//开关
                            {
                                currentClusterID = 0x06;
                            }
                            else if (currentKey.panelMode == 200 || currentKey.panelMode == 201 || currentKey.panelMode == 203 || currentKey.panelMode == 204 || currentKey.panelMode == 205)//调光
                            {
                                currentClusterID = 0x08;
                            }
                            else if (currentKey.panelMode == 300 || currentKey.panelMode == 301 || currentKey.panelMode == 302 || currentKey.panelMode == 303 || currentKey.panelMode == 304)//窗帘
                            {
                                currentClusterID = 0x0102;
                            }
                            // Stays null when IsRead is false. The branches below then keep the
                            // current bindList and only update the mode label.
                            GetDeviceBindResponseAllData devicebindAll = null;
                            if (IsRead)
                            {
                                devicebindAll = RenvetoDeviceBindLogic.Current.GetDeviceBindAsync(currentKey);
                                List<BindListResponseObj> listWrite = new List<BindListResponseObj>();
                                List<BindListResponseObj> listRead = new List<BindListResponseObj>();
                                if (devicebindAll != null && devicebindAll.getAllBindResponseData != null)
                                {
                                    // The key's list is cleared only after a valid reply, so on a
                                    // timeout the bindings already held are kept and shown again.
                                    currentKey.bindList.Clear();
                                    foreach (var info in devicebindAll.getAllBindResponseData.BindList)
                                    {
                                        // Entries on other clusters are dropped. For cluster 0x06,
                                        // scene entries (BindType 2) go to listRead and all other
                                        // entries to listWrite. Example in switch mode 100: {0x06
                                        // type 0, 0x06 type 2, 0x08 type 0} gives listWrite =
                                        // first entry and listRead = second, and the third is
                                        // ignored.
                                        if (info.BindCluster == currentClusterID)
                                        {
                                            if (info.BindCluster == 0x06)
                                            {
                                                if (info.BindType == 2)//场景
                                                {
                                                    listRead.Add(info);
                                                }
                                                else//灯
                                                {
                                                    listWrite.Add(info);
                                                }
                                                continue;
                                            }
                                            else if (currentClusterID == 0x08)
                                            {
                                                if (info.BindCluster == 0x08)
                                                {
                                                    currentKey.bindList.Add(info);
                                                }
                                            }
                                            else
                                            {
                                                currentKey.bindList.Add(info);
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    // Shown when the bind table read fails. The mode label and
                                    // ReSave below still run, and the main-thread rebuild after
                                    // the loop still happens.
                                    Application.RunOnMainThread(() =>
                                    {
                                        CommonPage.Loading.Hide();
                                        midVerticalRefreshLayout.EndHeaderRefreshing();
                                        new Tip()
                                        {
                                            MaxWidth = 150,
                                            Text = Language.StringByID(MyInternationalizationString.GwResponseOvertime) + "(5007)",
                                            Direction = AMPopTipDirection.Bottom,
                                            CloseTime = 1
                                        }.Show(CommonPage.Instance);
                                    });
                                }
                                // For scene and switch modes, bindList becomes the matching half
                                // of the 0x06 split, and only after a valid reply. The label set
                                // here is the value the add handlers and the mode menu compare
                                // against, so it also records which add page this key uses.
                                if (currentKey.panelMode == 0x01)//场景
                                {
                                    if (devicebindAll != null && devicebindAll.getAllBindResponseData != null)
                                    {
                                        currentKey.bindList = listRead;
                                    }
                                    currentKey.currentKeySelectModeText = Language.StringByID(MyInternationalizationString.AddScene);


                                }
                                else if (currentKey.panelMode == 100 || currentKey.panelMode == 101 || currentKey.panelMode == 102)//开关
                                {
                                    if (devicebindAll != null && devicebindAll.getAllBindResponseData != null)
                                    {
                                        currentKey.bindList = listWrite;
                                    }
                                    currentKey.currentKeySelectModeText = Language.StringByID(MyInternationalizationString.AddSwitch);


                                }
                                else if (currentKey.panelMode == 200 || currentKey.panelMode == 201 || currentKey.panelMode == 203 || currentKey.panelMode == 204 || currentKey.panelMode == 205)//调光
                                {
                                    // Dimmer and curtain lists were already filled in the loop
                                    // above, so only the label is set here.
                                    currentKey.currentKeySelectModeText = Language.StringByID(MyInternationalizationString.AddDimmer);//添加调光控制目标
                                }
                                else if (currentKey.panelMode == 300 || currentKey.panelMode == 301 || currentKey.panelMode == 302 || currentKey.panelMode == 303 || currentKey.panelMode == 304)//窗帘
                                {
                                    currentKey.currentKeySelectModeText = Language.StringByID(MyInternationalizationString.AddCurtain);//添加窗帘控制目标
                                }
                            }
                            // Saves the key after each attribute, including when only the mode
                            // changed because IsRead was false.
                            currentKey.ReSave();
                        }

                        // Rebuilds the list and ends the loading and header-refresh indicators
                        // started by Show or by the pull-down.
                        Application.RunOnMainThread(() =>
                        {
                            RefreshList();
                            CommonPage.Loading.Hide();
                            midVerticalRefreshLayout.EndHeaderRefreshing();
                        });
                    }
                    else
                    {
                        // No configuration reply: the indicators are stopped, a timeout tip is
                        // shown, and the list is left as it was.
                        Application.RunOnMainThread(() =>
                        {
                            CommonPage.Loading.Hide();
                            midVerticalRefreshLayout.EndHeaderRefreshing();
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(MyInternationalizationString.GwResponseOvertime) + "(108_ 6533)",
                                Direction = AMPopTipDirection.Bottom,
                                CloseTime = 1
                            }.Show(CommonPage.Instance);
                        });
                    }
                }
                catch
                {

                }
            });
        }

        /// <summary>
        /// 显示
        /// </summary>
        public void Show()
        {
            // TopFrameLayout comes from the base layout and creates the title bar and back
            // controls. The back button and its larger frame both remove this page.
            TopFrameLayout(this, Language.StringByID(MyInternationalizationString.PanelBindTargets));
            btnBack.MouseUpEventHandler += new EventHandler<MouseEventArgs>((sender, e) =>
            {
                this.RemoveFromParent();
            });
            btnBackFrameLayout.MouseUpEventHandler += new EventHandler<MouseEventArgs>((sender, e) =>
            {
                this.RemoveFromParent();
            });


            // Creates midFrameLayout, which middleFrameLayout fills with the refresh control.
            MidFrameLayout(this);
            // Tap area on the right of the title bar that holds the add button. It has its own
            // handler with the same add logic, so taps beside the icon also start adding.
            FrameLayout frameAdd = new FrameLayout()
            {
                X = Application.GetRealWidth(714),
                Width = Application.GetRealWidth(192),
            };
            titleFrameLayout.AddChidren(frameAdd);
            var btnAdd = new Button()
            {
                X = Application.GetRealWidth(62),
                Height = Application.GetMinReal(72),
                Width = Application.GetMinReal(72),
                UnSelectedImagePath = "BindPic/BindAdd.png",
            };
            frameAdd.AddChidren(btnAdd);
            btnAdd.MouseDownEventHandler += new EventHandler<MouseEventArgs>((sender, e) =>
            {
                #region 长按键 添加绑定目标

                // With targets already bound, the key's type is fixed and the handler opens the
                // add page for the current label directly. With no targets, it resets panelMode
                // and shows the mode menu so the user can pick a type first.
                if (currentKey.bindList.Count != 0)
                {
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddScene))
                    {
                        // The scene branch also forces panelMode to 0x01 before AddScenePage is
                        // opened.
                        currentClusterID = 0x06;
                        currentKey.panelMode = 0x01;
                        AddScenePage addScenePage = new AddScenePage(currentKey);
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addScenePage);
                        // The page is added to HomePage and its PageIndex is advanced, the same
                        // order every add branch in this file uses before calling Show.
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;
                        addScenePage.Show();

                        // When the child page returns, its list replaces bindList entirely and the
                        // rows are rebuilt from it.
                        Action<List<BindListResponseObj>> aciton1 = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();
                        });
                        addScenePage.action += aciton1;//回调RefreshList方法

                    }
                    // These are separate if tests, but the label can equal only one string, so at
                    // most one branch opens a page.
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddSwitch))//添加开关控制目标
                    {
                        currentClusterID = 0x06;
                        AddDevicePage addDevicePage = new AddDevicePage(currentKey, "AddSwitch");
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addDevicePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;

                        addDevicePage.Show();
                        // Unlike the other branches, the switch callback is kept in the
                        // devicBindAction field before it is subscribed.
                        devicBindAction = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();
                        });
                        addDevicePage.actionAddDevicePage += devicBindAction;
                    }
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddDimmer))//添加调光控制目标
                    {
                        currentClusterID = 0x08;
                        AddDevicePage addDevicePage = new AddDevicePage(currentKey, "AddDimmer");
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addDevicePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;

                        addDevicePage.Show();
                        Action<List<BindListResponseObj>> aciton1 = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();
                        });
                        addDevicePage.actionAddDevicePage += aciton1;
                    }
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddCurtain))//添加窗帘控制目标
                    {
                        currentClusterID = 0x0102;
                        AddDevicePage addDevicePage = new AddDevicePage(currentKey, "AddCurtain");
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addDevicePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;
                        addDevicePage.Show();
                        Action<List<BindListResponseObj>> aciton1 = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();
                        });
                        addDevicePage.actionAddDevicePage += aciton1;//回调RefreshList方法
                    }

                }
                else
                {
                    // Puts the key back into an unassigned mode before the menu opens. Choosing an
                    // entry in the menu then opens the add page for that type.
                    currentKey.panelMode = 0xFFFF;
                    SideslipFramelayout();//弹框方式
                }
                #endregion
            });
            // Same add routine as the button's handler, attached to the surrounding frame.
            frameAdd.MouseDownEventHandler += new EventHandler<MouseEventArgs>((sender, e) =>
            {
                #region 长按键 添加绑定目标

                if (currentKey.bindList.Count != 0)
                {
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddScene))
                    {
                        currentClusterID = 0x06;
                        currentKey.panelMode = 0x01;
                        AddScenePage addScenePage = new AddScenePage(currentKey);
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addScenePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;
                        addScenePage.Show();

                        Action<List<BindListResponseObj>> aciton1 = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();
                        });
                        addScenePage.action += aciton1;//回调RefreshList方法

                    }
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddSwitch))//添加开关控制目标
                    {
                        currentClusterID = 0x06;
                        AddDevicePage addDevicePage = new AddDevicePage(currentKey, "AddSwitch");
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addDevicePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;

                        addDevicePage.Show();
                        devicBindAction = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();
                        });
                        addDevicePage.actionAddDevicePage += devicBindAction;
                    }
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddDimmer))//添加调光控制目标
                    {
                        currentClusterID = 0x08;
                        AddDevicePage addDevicePage = new AddDevicePage(currentKey, "AddDimmer");
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addDevicePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;

                        addDevicePage.Show();
                        Action<List<BindListResponseObj>> aciton1 = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();
                        });
                        addDevicePage.actionAddDevicePage += aciton1;
                    }
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddCurtain))//添加窗帘控制目标
                    {
                        currentClusterID = 0x0102;
                        AddDevicePage addDevicePage = new AddDevicePage(currentKey, "AddCurtain");
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addDevicePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;
                        addDevicePage.Show();
                        Action<List<BindListResponseObj>> aciton1 = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();
                        });
                        addDevicePage.actionAddDevicePage += aciton1;//回调RefreshList方法
                    }

                }
                else
                {
                    currentKey.panelMode = 0xFFFF;
                    SideslipFramelayout();//弹框方式
                }
                #endregion
            });

            // The indicator started here is hidden by one of InitListInfo's main-thread callbacks.
            CommonPage.Loading.Start("");//加载中
            // Must run before InitListInfo, because its callbacks call EndHeaderRefreshing and
            // RefreshList, which use the refresh control created here.
            middleFrameLayout();
            // A key that already holds bindings, for example ones saved by ReSave earlier, skips
            // the bind table read and shows its stored list. An empty key reads from the gateway.
            if (currentKey.bindList.Count == 0)
            {
                IsRead = true;
            }
            else
            {
                IsRead = false;
            }
            InitListInfo();
        }

        /// <summary>
        /// 中间窗口
        /// </summary>
        private void middleFrameLayout()
        {
            // The 29 is passed through to the control. The height is made one pixel taller than
            // the middle frame.
            midVerticalRefreshLayout = new VerticalFrameRefreshControl(29)
            {
                Height = midFrameLayout.Height + 1//调整高度1个像素
            };
            midFrameLayout.AddChidren(midVerticalRefreshLayout);


            // Pulling down always forces a full bind table read, whatever IsRead was when the page
            // opened.
            midVerticalRefreshLayout.BeginHeaderRefreshingAction += () =>
            {
                midVerticalRefreshLayout.BeginHeaderRefreshing();
                IsRead = true;
                InitListInfo();
            };

            // The empty-state controls are placed inside the refresh control, so they are rebuilt
            // together with it.
            BlankPicUI();

        }

        /// <summary>
        /// 缺省图
        /// </summary>
        private void BlankPicUI()
        {
            // Created hidden. RefreshList sizes and shows these controls only when bindList is
            // empty.
            blankFrameLayout = new FrameLayout();
            midVerticalRefreshLayout.AddChidren(blankFrameLayout);

            entryStatusPic = new Button()
            {
                X = Application.GetRealWidth(213),
                Y = Application.GetRealHeight(418),
                UnSelectedImagePath = "BindPic/BindEmptyPic.png",
                Visible = false
            };
            blankFrameLayout.AddChidren(entryStatusPic);
            btnPicTip = new Button()
            {
                Y = Application.GetRealHeight(1020),

                Text = Language.StringByID(MyInternationalizationString.NoControlTargets),
                TextColor = ZigbeeColor.Current.XMGray3,
                Gravity = Gravity.Center,
                Visible = false,
                TextSize = 12
            };
            blankFrameLayout.AddChidren(btnPicTip);

        }
        /// <summary>
        /// 刷新
        /// </summary>
        private async void RefreshList()
        {
            // Both containers are cleared and middleFrameLayout runs again. This creates a new
            // refresh control, new empty-state controls and a new pull handler, so every row below
            // is added to fresh controls.
            midVerticalRefreshLayout.RemoveAll();
            midFrameLayout.RemoveAll();
            middleFrameLayout();
            // Empty list: shows the 654×556 picture and the tip, and the blank frame fills the
            // whole refresh area.
            if (currentKey.bindList.Count == 0)
            {
                entryStatusPic.Height = Application.GetRealHeight(556);
                entryStatusPic.Width = Application.GetRealWidth(654);
                btnPicTip.Height = Application.GetRealHeight(49);
                btnPicTip.Visible = true;
                entryStatusPic.Visible = true;
                blankFrameLayout.Height = midVerticalRefreshLayout.Height;
            }
            else
            {
                // Non-empty list: the empty-state controls are shrunk to zero and hidden so they
                // take no space above the rows.
                entryStatusPic.Height = Application.GetRealHeight(0);
                entryStatusPic.Width = Application.GetRealWidth(0);
                btnPicTip.Height = Application.GetRealHeight(0);
                btnPicTip.Visible = false;
                entryStatusPic.Visible = false;
                blankFrameLayout.Height = Application.GetRealHeight(0);

                // Scene mode has no header row. All other modes get the mode row from
                // BindModeDisplay, with its clear-all delete control, above the targets.
                if (currentKey.panelMode == 0x01)
                {
                    midVerticalRefreshLayout.Y = Application.GetRealHeight(0);
                }
                else
                {
                    BindModeDisplay();
                }


                // One row per binding. Each row's delete handler captures its own bindDevice, so
                // it removes exactly that entry.
                for (var i = 0; i < currentKey.bindList.Count; i++)
                {
                    var bindDevice = currentKey.bindList[i];

                    RowLayoutControl rowLayout = new RowLayoutControl(midVerticalRefreshLayout.rowSpace / 2);
                    rowLayout.BackgroundColor = ZigbeeColor.Current.XMWhite;
                    midVerticalRefreshLayout.AddChidren2(rowLayout);

                    rowLayout.frameTable.UseClickStatu = false;
                    var iconViewItem = rowLayout.frameTable.AddLeftIcon(81);
                    iconViewItem.Y = Application.GetRealHeight(49);
                    iconViewItem.UnSelectedImagePath = "DoorLock/DoorLockUserPic.png";

                    int index = i;
                    string topText = "";
                    string bottomText = "";
                    SceneUI sceneUI = null;
                    bool isScene = false;//是否场景
                    // The last row's separator is painted white so no line shows under the list.
                    if (index == currentKey.bindList.Count - 1)
                    {
                        rowLayout.LineColor = ZigbeeColor.Current.XMWhite;
                    }
                    // The whole list is treated as scenes if any entry has BindType 2.
                    // InitListInfo's split gives the scene mode only scene entries and the switch
                    // mode only device entries, so for 0x06 the list does not mix the two kinds.
                    foreach (var bindObj in currentKey.bindList)
                    {
                        if (bindObj.BindType == 2)
                        {
                            isScene = true;
                        }
                    }
                    if (isScene)
                    {
                        // A scene that is not found locally is shown as its ID, for example ID 5
                        // as the offline-scene text plus "_ID_5", with an empty second line.
                        sceneUI = RenvetoSceneLogic.Current.GetSceneUIBySceneId(bindDevice.BindScenesId);
                        iconViewItem.UnSelectedImagePath = "Scene/SceneIcon.png";
                        if (sceneUI == null)
                        {
                            topText = Language.StringByID(MyInternationalizationString.OffLineScene) + "_ID_" + bindDevice.BindScenesId.ToString();
                        }
                        else
                        {
                            topText = sceneUI.Name;
                            // The scene's zone becomes the second line. A null zone shows the
                            // undistributed label.
                            var floorName = RenvetoSceneLogic.Current.GetZoneById(sceneUI.Id);//楼层
                            if (floorName != null)
                            {
                                bottomText = floorName;
                            }
                            else
                            {
                                bottomText = Language.StringByID(MyInternationalizationString.Undistributed);
                            }

                        }
                    }
                    else
                    {
                        // For each local device the same Find is repeated with the same predicate,
                        // so each pass gives the same result and the same texts. If no local
                        // devices exist, topText stays empty and the default icon stays.
                        foreach (var device in localDeviceList)
                        {
                            // A binding matches a device only when both the address and the
                            // endpoint are equal.
                            var localDevice = localDeviceList.Find((obj) =>
                            {
                                return obj.DeviceAddr == bindDevice.BindMacAddr && obj.DeviceEpoint == bindDevice.BindEpoint;
                            });
                            if (localDevice != null)
                            {
                                // Second-line rules: floor and room name give "floor,room", for
                                // example "1F,Kitchen". A room name without a floor gives the room
                                // name alone. A missing room name, or no room at all, gives the
                                // undistributed label.
                                var room = RenvetoRoomLogic.Current.GetRoomByDevice(localDevice);
                                if (room != null)
                                {
                                    var floorID = room.FloorId;
                                    var roomName = room.Name;
                                    var floorName = RenvetoResidenceLogic.Current.GetFloorNameById(floorID);//楼层
                                    if (String.IsNullOrEmpty(floorName))
                                    {
                                        if (String.IsNullOrEmpty(roomName))
                                        {
                                            bottomText = Language.StringByID(MyInternationalizationString.Undistributed);
                                        }
                                        else
                                        {
                                            bottomText = roomName;
                                        }
                                    }
                                    else
                                    {
                                        if (String.IsNullOrEmpty(roomName))
                                        {
                                            bottomText = Language.StringByID(MyInternationalizationString.Undistributed);
                                        }
                                        else
                                        {
                                            bottomText = floorName + "," + roomName;
                                        }
                                    }


                                }
                                else
                                {
                                    bottomText = Language.StringByID(MyInternationalizationString.Undistributed);
                                }
                                iconViewItem.UnSelectedImagePath = localDevice.IconPath;
                                iconViewItem.Text = "";
                                // A device without an endpoint name is shown by its endpoint
                                // number followed by the circuit label, for example endpoint 2
                                // becomes "2" plus that label.
                                if (String.IsNullOrEmpty(localDevice.DeviceEpointName))
                                {
                                    topText = (localDevice.DeviceEpoint).ToString() + Language.StringByID(MyInternationalizationString.uDeviceCircuit);
                                }
                                else
                                {
                                    topText = localDevice.DeviceEpointName;
                                }
                            }
                            else
                            {
                                // A binding with no local device is shown as "address_endpoint"
                                // with the offline text beside the icon.
                                topText = bindDevice.BindMacAddr + "_" + bindDevice.BindEpoint.ToString();
                                iconViewItem.TextAlignment = TextAlignment.CenterLeft;
                                iconViewItem.TextColor = UserCenterColor.Current.Gray;
                                iconViewItem.Text = Language.StringByID(MyInternationalizationString.uOffLine);
                            }
                        }
                    }

                    var btnTopText = rowLayout.frameTable.AddTopView(topText, 800, true);
                    var btnBottomText = rowLayout.frameTable.AddBottomView(bottomText, 800, true);

                    rowLayout.frameTable.AddBottomLine();

                    // Swipe or delete control for this row. It passes the captured binding and its
                    // own button, which RemoveTargets uses as the anchor for failure tips.
                    var btnDel = rowLayout.AddDeleteControl();
                    btnDel.ButtonClickEvent += (sender, e) =>
                    {
                        RemoveTargets(bindDevice, btnDel);
                    };
                }
                // Run after all rows are added so the scroll area's height fits the rows plus a
                // gap of 23.
                midVerticalRefreshLayout.AdjustTableHeight(Application.GetRealHeight(23));
            }
        }

        /// <summary>
        /// Adds the header row that shows the key's mode name and a delete control that clears
        /// every binding of the key and resets its mode. Only RefreshList calls it, and only for
        /// modes other than scene.
        /// </summary>
        public void BindModeDisplay()
        {
            RowLayoutControl rowLayout = new RowLayoutControl(midVerticalRefreshLayout.rowSpace / 2);
            rowLayout.BackgroundColor = ZigbeeColor.Current.XMWhite;
            midVerticalRefreshLayout.AddChidren2(rowLayout);

            rowLayout.frameTable.UseClickStatu = false;
            var tvKeyMode = rowLayout.frameTable.AddLeftCaption(Language.StringByID(MyInternationalizationString.keyMode), 400, true);

            string keyModeName = "";
            // Turns the mode code into its localized name. 202 and any code not listed leave the
            // name empty, so the right side of the row shows nothing.
            switch (currentKey.panelMode)
            {
                case 100:
                    keyModeName = Language.StringByID(MyInternationalizationString.OnOffOn);
                    break;
                case 101:
                    keyModeName = Language.StringByID(MyInternationalizationString.OnOffoFF);
                    break;
                case 102:
                    keyModeName = Language.StringByID(MyInternationalizationString.OnOffOnOff);
                    break;
                case 200:
                    keyModeName = Language.StringByID(MyInternationalizationString.DimmerMode1);
                    break;
                case 201:
                    keyModeName = Language.StringByID(MyInternationalizationString.DimmerMode2);
                    break;
                case 203:
                    keyModeName = Language.StringByID(MyInternationalizationString.DimmerMode3);
                    break;
                case 204:
                    keyModeName = Language.StringByID(MyInternationalizationString.DimmerMode4);
                    break;
                case 205:
                    keyModeName = Language.StringByID(MyInternationalizationString.DimmerMode5);
                    break;
                case 300:
                    keyModeName = Language.StringByID(MyInternationalizationString.WcdUp);
                    break;
                case 301:
                    keyModeName = Language.StringByID(MyInternationalizationString.WcdDown);
                    break;
                case 302:
                    keyModeName = Language.StringByID(MyInternationalizationString.WcdStop);
                    break;
                case 303:
                    keyModeName = Language.StringByID(MyInternationalizationString.WcdUpStop);
                    break;
                case 304:
                    keyModeName = Language.StringByID(MyInternationalizationString.WcdDownStop);
                    break;
                case 202:
                    break;
                default:
                    break;
            }
            var tvInputKeyMode = rowLayout.frameTable.AddMostRightView(keyModeName, 800, true);
            rowLayout.frameTable.AddBottomLine();

            var btnDel = rowLayout.AddDeleteControl();
            btnDel.ButtonClickEvent += async (sender, e) =>
            {
                // The {0} in the localized title is replaced by a line break, which splits the
                // question over two lines.
                string title = Language.StringByID(MyInternationalizationString.ClearAllTargets).Replace("{0}", "\r\n");//清除所有绑定目标吗？
                var dlg = new ShowMsgControl(ShowMsgType.Confirm, title,
                    Language.StringByID(MyInternationalizationString.DoorlockConfirm), null);
                dlg.Show();
                dlg.ConfirmClickEvent += () =>
                {
                    // Written by the background task and read in its finally block on the main
                    // thread. It decides whether the local state is reset.
                    bool isDelSuccess = false;
                    #region 清空
                    Task.Run(() =>
                    {
                        try
                        {
                            Application.RunOnMainThread(() =>
                            {
                                CommonPage.Loading.Start("");
                            });
                            // A reply with a non-zero Result means the gateway refused to clear. A
                            // failure tip is shown and the key is left unchanged.
                            var clearAllModelData = RenvetoDeviceBindLogic.Current.ClearBindInfoAsync(currentKey);
                            if (clearAllModelData != null && clearAllModelData.clearBindInfoResponseData != null)
                            {
                                if (clearAllModelData.clearBindInfoResponseData.Result != 0)
                                {
                                    Application.RunOnMainThread(() =>
                                    {
                                        new Tip()
                                        {
                                            MaxWidth = 150,
                                            Text = Language.StringByID(MyInternationalizationString.RemoveFailed),
                                            Direction = AMPopTipDirection.Left,
                                            CloseTime = 1
                                        }.Show(btnDel);
                                        CommonPage.Loading.Hide();
                                    });
                                }
                                else
                                {
                                    // After clearing, the key is set back to its default mode on
                                    // cluster 0x06. A non-zero or missing Status is retried once,
                                    // and only a second failure shows the change-mode tip and
                                    // keeps isDelSuccess false. A null response at either attempt
                                    // counts as success.
                                    var setModeDataCluster6 = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey, Panel.KeyMode.Default, 0x06);//配置面板模式
                                    if (setModeDataCluster6 != null)
                                    {
                                        if (setModeDataCluster6.setWritableValueResponData?.Status != 0)
                                        {
                                            var setModeDataCluster6_Second = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey, Panel.KeyMode.Default, 0x06);//配置面板模式

                                            if (setModeDataCluster6_Second != null)
                                            {
                                                if (setModeDataCluster6_Second.setWritableValueResponData?.Status != 0)
                                                {
                                                    Application.RunOnMainThread(() =>
                                                    {
                                                        new Tip()
                                                        {
                                                            MaxWidth = 150,
                                                            Text = Language.StringByID(MyInternationalizationString.ChangeBindMode),
                                                            Direction = AMPopTipDirection.Left,
                                                            CloseTime = 2
                                                        }.Show(btnDel);

                                                    });
                                                }
                                                else
                                                {
                                                    isDelSuccess = true;

                                                }
                                            }
                                            else
                                            {
                                                isDelSuccess = true;
                                            }

                                        }
                                        else
                                        {
                                            isDelSuccess = true;
                                        }
                                    }
                                    else
                                    {
                                        isDelSuccess = true;
                                    }
                                }
                            }
                            else
                            {
                                // No reply to the clear request: a timeout tip is shown, and
                                // isDelSuccess stays false.
                                Application.RunOnMainThread(() =>
                                {
                                    new Tip()
                                    {
                                        MaxWidth = 150,
                                        Text = Language.StringByID(MyInternationalizationString.GwResponseOvertime) + "(5006)",
                                        Direction = AMPopTipDirection.Left,
                                        CloseTime = 2
                                    }.Show(btnDel);
                                });
                            }
                        }
                        catch
                        {

                        }
                        finally
                        {
                            // Runs whether or not an exception was thrown. On success the key is
                            // reset to mode 0xFFFF with an empty list, the empty state is shown,
                            // and the key is saved. The loading indicator is hidden in every case.
                            Application.RunOnMainThread(() =>
                            {
                                if (isDelSuccess)
                                {
                                    currentKey.panelMode = 0xFFFF;
                                    currentKey.bindList.Clear();
                                    RefreshList();
                                    currentKey.ReSave();
                                }
                                CommonPage.Loading.Hide();
                            });
                        }
                    });



                    #endregion
                };
            };
        }
        /// <summary>
        /// 删除绑定目标
        /// </summary>
        /// <returns>0：成功</returns>
        private int RemoveTargets(BindListResponseObj bindDevice, Button btnDel)
        {
            // Written only inside the background task. The only caller in this page does not use
            // the return value.
            int result = -1;
            // The request is addressed to this key by its own address and endpoint. The targets to
            // unbind are added to RemoveBindList below.
            DelDeviceBindData delDevice = new DelDeviceBindData()
            {
                DeviceAddr = currentKey.DeviceAddr,//设备地址  短地址  3个字节
                Epoint = currentKey.DeviceEpoint//目的ID
            };
            // Device bindings (list type 0 or 1) are sent as type 0. In dimmer mode the same
            // target's 0x06 binding is also removed, for example a dimmer target on endpoint 1
            // gives one entry for cluster 0x08 and one for 0x06.
            if (bindDevice.BindType == 0 || bindDevice.BindType == 1)//设备
            {
                RemoveBindListObj person = new RemoveBindListObj()
                {
                    BindCluster = bindDevice.BindCluster,//绑定集群ID
                    BindType = 0,//绑定目标类型  0：绑定设备    1：绑定场景
                    BindMacAddr = bindDevice.BindMacAddr,//绑定目标短地址
                    BindEpoint = bindDevice.BindEpoint//绑定目标端点
                };
                delDevice.RemoveBindList.Add(person);
                if (currentClusterID == 0x08)
                {
                    RemoveBindListObj person_ = new RemoveBindListObj()
                    {
                        BindCluster = 0x06,//绑定集群ID
                        BindType = 0,//绑定目标类型  0：绑定设备    1：绑定场景
                        BindMacAddr = bindDevice.BindMacAddr,//绑定目标短地址
                        BindEpoint = bindDevice.BindEpoint//绑定目标端点
                    };
                    delDevice.RemoveBindList.Add(person_);
                }
            }
            else if (bindDevice.BindType == 2)//场景
            {
                // Scene bindings arrive with BindType 2 but are sent with request type 1 and the
                // scene ID. Any other BindType adds nothing, and the request goes out with an
                // empty list.
                RemoveBindListObj scene = new RemoveBindListObj()
                {
                    BindCluster = bindDevice.BindCluster,
                    BindType = 1,//场景编号  0：绑定设备    1：绑定场景
                    BindScenesId = bindDevice.BindScenesId
                };
                delDevice.RemoveBindList.Add(scene);
            }

            Task.Run(() =>
            {
                try
                {
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Start("");
                    });
                    var delModelData = new DelDeviceBindResponseAllData();
                    // Called synchronously inside the task. The newly constructed object is
                    // replaced by the reply, which is null when the gateway does not answer.
                    delModelData = RenvetoDeviceBindLogic.Current.DelDeviceBindAsync(delDevice);
                    if (delModelData != null && delModelData.delDeviceBindResponseData != null)
                    {

                        if (delModelData.delDeviceBindResponseData?.RemoveBindList != null)
                        {
                            foreach (var model in delModelData.delDeviceBindResponseData.RemoveBindList)
                            {
                                // Each result entry is handled on its own. 0 removes the entry
                                // locally, 1 rereads the whole bind table, and 2 depends on the
                                // second result object. Other values do nothing.
                                switch (model.Result)
                                {
                                    case 0://成功
                                        {
                                            // The entry is removed on the background thread, and
                                            // the rebuild follows on the main thread. For a scene,
                                            // the key also returns to mode 0xFFFF before it is
                                            // saved.
                                            currentKey.bindList.Remove(bindDevice);
                                            Application.RunOnMainThread(() =>
                                                                                               {
                                                                                                   RefreshList();
                                                                                                   if (model.BindType == 2)
                                                                                                   {
                                                                                                       currentKey.panelMode = 0xFFFF;
                                                                                                   }
                                                                                                   currentKey.ReSave();
                                                                                               });
                                            result = 0;
                                        }
                                        break;
                                    case 1:

                                        {
                                            // Rebuilds bindList from a fresh table read with the
                                            // same cluster filter as InitListInfo. Scene and
                                            // switch modes then take the matching 0x06 half. For
                                            // other modes the entries added inside the loop are
                                            // kept, and the list is redrawn in finally.
                                            currentKey.bindList.Clear();
                                            try
                                            {
                                                Application.RunOnMainThread(() =>
                                                {
                                                    CommonPage.Loading.Start("");
                                                });
                                                var devicebindAll = RenvetoDeviceBindLogic.Current.GetDeviceBindAsync(currentKey);
                                                List<BindListResponseObj> listWrite = new List<BindListResponseObj>();
                                                List<BindListResponseObj> listRead = new List<BindListResponseObj>();
                                                if (devicebindAll != null && devicebindAll.getAllBindResponseData != null)
                                                {
                                                    foreach (var info in devicebindAll.getAllBindResponseData.BindList)
                                                    {
                                                        if (info.BindCluster == currentClusterID)
                                                        {
                                                            if (info.BindCluster == 0x06)
                                                            {
                                                                if (info.BindType == 2)//场景
                                                                {
                                                                    listRead.Add(info);
                                                                }
                                                                else//灯
                                                                {
                                                                    listWrite.Add(info);
                                                                }
                                                                continue;
                                                            }
                                                            else
                                                            {
                                                                currentKey.bindList.Add(info);
                                                            }
                                                        }
                                                    }
                                                }
                                                if (currentKey.panelMode == 0x01)//场景
                                                {
                                                    currentKey.bindList = listRead;
                                                }
                                                else if (currentKey.panelMode == 100 || currentKey.panelMode == 101 || currentKey.panelMode == 102)//开关
                                                {
                                                    currentKey.bindList = listWrite;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            finally
                                            {
                                                Application.RunOnMainThread(() =>
                                                {
                                                    RefreshList();
                                                    CommonPage.Loading.Hide();
                                                });
                                            }
                                            break;
                                        }

                                    case 2:
                                        // A result of 2 defers to removeBindResultResponseData. A
                                        // Result of 0 there removes the entry and redraws without
                                        // saving the key, and anything else shows the failure tip
                                        // on the row's button.
                                        if (delModelData.removeBindResultResponseData != null)
                                        {
                                            if (delModelData.removeBindResultResponseData.Result == 0)
                                            {
                                                currentKey.bindList.Remove(bindDevice);
                                                Application.RunOnMainThread(() =>
                                                                                                   {
                                                                                                       RefreshList();
                                                                                                   });
                                                result = 0;
                                            }
                                            else
                                            {
                                                Application.RunOnMainThread(() =>
                                                {
                                                    new Tip()
                                                    {
                                                        MaxWidth = 150,
                                                        Text = Language.StringByID(MyInternationalizationString.RemoveFailed),
                                                        Direction = AMPopTipDirection.Left,
                                                        CloseTime = 2
                                                    }.Show(btnDel);
                                                });
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // A reply without a removal list is treated as a failed removal.
                            Application.RunOnMainThread(() =>
                            {
                                new Tip()
                                {
                                    MaxWidth = 150,
                                    Text = Language.StringByID(MyInternationalizationString.RemoveFailed),
                                    Direction = AMPopTipDirection.Left,
                                    CloseTime = 2
                                }.Show(btnDel);
                            });
                        }

                    }
                    else
                    {
                        // No reply at all: a timeout tip is shown on the main page, not on the
                        // row.
                        Application.RunOnMainThread(() =>
                        {
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(MyInternationalizationString.GwResponseOvertime) + "(5003)",
                                Direction = AMPopTipDirection.Bottom,
                                CloseTime = 2
                            }.Show(CommonPage.Instance);
                        });
                    }
                }
                catch
                {
                }
                finally
                {
                    // Hides the indicator on every path, including after an exception. For result
                    // 1 this also follows the hide in that branch's own finally.
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Hide();
                    });
                }
            });
            return result;

        }
        /// <summary>
        /// 弹框方式
        /// </summary>
        private async void SideslipFramelayout()
        {
            // The dialog is filled with a transparent frame that closes it on tap, so a tap
            // outside the side panel dismisses the menu.
            Dialog dialog = new Dialog();
            dialog.Show();
            FrameLayout frameLayout = new FrameLayout()
            {
                BackgroundColor = 0,
            };
            dialog.AddChidren(frameLayout);
            frameLayout.MouseUpEventHandler += delegate (object sender11, MouseEventArgs e11)
            {
                dialog.Close();
            };

            // Panel anchored at the upper right with a background image. The scroll list inside
            // holds one row per mode.
            var sidelipFrameLayout = new FrameLayout()
            {
                Height = Application.GetMinReal(628),
                Width = Application.GetMinReal(415),
                Y = Application.GetRealHeight(160),
                X = Application.GetRealWidth(605),
                BackgroundImagePath = "DoorLock/SideslipPic.png",
            };
            frameLayout.AddChidren(sidelipFrameLayout);

            var sidelipVerticalScrolViewLayout = new VerticalScrolViewLayout()
            {
                Height = Application.GetRealHeight(600),
                Y = Application.GetRealHeight(28)
            };
            sidelipFrameLayout.AddChidren(sidelipVerticalScrolViewLayout);

            // The row currently drawn as selected. Each tap turns its text gray again before the
            // new row is marked.
            Button oldbuttonText = null;
            string currentKeySelectModeText = currentKey.currentKeySelectModeText;
            // The list is still null if InitListInfo's fetch failed or has not finished yet. It is
            // fetched here, and a second failure closes the dialog before any rows are built.
            if (typeModeList == null)
            {
                Application.RunOnMainThread(() =>
                {
                    CommonPage.Loading.Start();
                });
                typeModeList = await GetTypeMode();
                if (typeModeList == null)
                {
                    Application.RunOnMainThread(() =>
                    {
                        new Tip()
                        {
                            MaxWidth = 150,
                            Text = Language.StringByID(MyInternationalizationString.GwResponseOvertime) + "(0003)",
                            Direction = AMPopTipDirection.Bottom,
                            CloseTime = 1
                        }.Show(CommonPage.Instance);
                        CommonPage.Loading.Hide();
                    });
                    dialog.Close();
                    return;
                }
                else
                {
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Hide();
                    });
                }
            }

            int index = 0;

            // A row is created for every code, but only 0x01, 100, 200 and 300 get a label. Other
            // codes, such as 0x00, 101 and 102 in the virtual list, give rows with empty text.
            foreach (var model in typeModeList)
            {
                index += 1;
                var frameMoedel = new FrameLayout()
                {
                    Height = Application.GetRealHeight(150)
                };
                sidelipVerticalScrolViewLayout.AddChidren(frameMoedel);
                var btnMethodText = new Button()
                {
                    Width = Application.GetRealWidth(268),
                    Height = Application.GetRealHeight(58),
                    X = Application.GetRealWidth(115),
                    Y = Application.GetRealHeight(69),

                    TextColor = ZigbeeColor.Current.XMGray3,
                    TextSize = 14,
                    IsBold = false,
                    TextAlignment = TextAlignment.CenterLeft
                };
                frameMoedel.AddChidren(btnMethodText);
                Button lineView = new Button()
                {
                    Y = frameMoedel.Height - 1,
                    X = Application.GetRealWidth(115),
                    Width = Application.GetRealWidth(300),
                    Height = 1,
                    BackgroundColor = ZigbeeColor.Current.XMRowLine
                };
                frameMoedel.AddChidren(lineView);
                // With no label chosen yet, the scene row (code 1) is shown as the default
                // selection.
                if (String.IsNullOrEmpty(currentKey.currentKeySelectModeText))
                {
                    if (model == 1)
                    {
                        btnMethodText.TextColor = ZigbeeColor.Current.XMBlack;
                        btnMethodText.IsBold = true;
                        oldbuttonText = btnMethodText;
                    }
                }
                if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddScene))
                {
                    if (model == 1)
                    {
                        btnMethodText.TextColor = ZigbeeColor.Current.XMBlack;
                        btnMethodText.IsBold = true;
                        oldbuttonText = btnMethodText;
                    }
                }
                else if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddSwitch))
                {
                    if (model == 100)
                    {
                        btnMethodText.TextColor = ZigbeeColor.Current.XMBlack;
                        btnMethodText.IsBold = true;
                        oldbuttonText = btnMethodText;
                    }
                }
                else if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddDimmer))
                {
                    if (model == 200)
                    {
                        btnMethodText.TextColor = ZigbeeColor.Current.XMBlack;
                        btnMethodText.IsBold = true;
                        oldbuttonText = btnMethodText;
                    }
                }
                else if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddCurtain))
                {
                    if (model == 300)
                    {
                        btnMethodText.TextColor = ZigbeeColor.Current.XMBlack;
                        btnMethodText.IsBold = true;
                        oldbuttonText = btnMethodText;
                    }
                }
                // Sets the visible label. The curtain row hides its separator because it is drawn
                // as the final entry.
                switch (model)
                {
                    case 0x01:
                        {
                            btnMethodText.Text = Language.StringByID(MyInternationalizationString.AddScene);
                        }
                        break;
                    case 100:
                        {
                            btnMethodText.Text = Language.StringByID(MyInternationalizationString.AddSwitch);
                        }
                        break;
                    case 200:
                        {
                            btnMethodText.Text = Language.StringByID(MyInternationalizationString.AddDimmer);
                        }
                        break;
                    case 300:
                        {
                            btnMethodText.Text = Language.StringByID(MyInternationalizationString.AddCurtain);
                            lineView.Visible = false;
                        }
                        break;
                }
                if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddScene))
                {
                    if (model == 1)
                    {
                        btnMethodText.TextColor = ZigbeeColor.Current.XMBlack;
                        btnMethodText.IsBold = true;
                        oldbuttonText = btnMethodText;
                    }
                }
                if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddSwitch))
                {
                    if (model == 100)
                    {
                        btnMethodText.TextColor = ZigbeeColor.Current.XMBlack;
                        btnMethodText.IsBold = true;
                        oldbuttonText = btnMethodText;
                    }
                }
                if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddDimmer))
                {
                    if (model == 200)
                    {
                        btnMethodText.TextColor = ZigbeeColor.Current.XMBlack;
                        btnMethodText.IsBold = true;
                        oldbuttonText = btnMethodText;
                    }
                }
                if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddCurtain))
                {
                    if (model == 300)
                    {
                        btnMethodText.TextColor = ZigbeeColor.Current.XMBlack;
                        btnMethodText.IsBold = true;
                        oldbuttonText = btnMethodText;
                    }
                }

                // A tap marks this row, saves its text as the key's label, then opens the add page
                // whose label matches and closes the dialog. A row with empty text saves an empty
                // label, matches no page, and leaves the dialog open.
                btnMethodText.MouseUpEventHandler += new EventHandler<MouseEventArgs>((sender, e) =>
                {
                    if (!btnMethodText.IsSelected)
                    {
                        if (oldbuttonText != null)
                        {
                            oldbuttonText.TextColor = ZigbeeColor.Current.XMGray3;
                        }
                        oldbuttonText = btnMethodText;
                        currentKey.currentKeySelectModeText = btnMethodText.Text;
                        oldbuttonText.TextColor = ZigbeeColor.Current.XMBlack;
                    }
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddScene))
                    {
                        AddScenePage addScenePage = new AddScenePage(currentKey);
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addScenePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;
                        addScenePage.Show();

                        // The scene page's callback replaces bindList with the returned list and
                        // rebuilds the rows, as on the main page.
                        Action<List<BindListResponseObj>> aciton1 = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();

                        });
                        addScenePage.action += aciton1;//回调RefreshList方法



                        dialog.Close();
                    }
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddSwitch))//添加开关控制目标
                    {
                        AddDevicePage addDevicePage = new AddDevicePage(currentKey, "AddSwitch");
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addDevicePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;
                        addDevicePage.Show();

                        Action<List<BindListResponseObj>> action2 = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();
                        });
                        addDevicePage.actionAddDevicePage += action2;
                        dialog.Close();
                    }
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddDimmer))//添加调光控制目标
                    {
                        AddDevicePage addDevicePage = new AddDevicePage(currentKey, "AddDimmer");
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addDevicePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;
                        addDevicePage.Show();
                        Action<List<BindListResponseObj>> aciton3 = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();
                        });
                        addDevicePage.actionAddDevicePage += aciton3;
                        dialog.Close();
                    }
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddCurtain))//添加窗帘控制目标
                    {
                        AddDevicePage addDevicePage = new AddDevicePage(currentKey, "AddCurtain");
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addDevicePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;
                        addDevicePage.Show();
                        Action<List<BindListResponseObj>> aciton4 = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();
                        });
                        addDevicePage.actionAddDevicePage += aciton4;//回调RefreshList方法
                        dialog.Close();
                    }
                });
                // Same selection and navigation as the text handler, attached to the whole row so
                // taps next to the text also count.
                frameMoedel.MouseUpEventHandler += new EventHandler<MouseEventArgs>((sender, e) =>
                {
                    if (!btnMethodText.IsSelected)
                    {
                        if (oldbuttonText != null)
                        {
                            oldbuttonText.TextColor = ZigbeeColor.Current.XMGray3;
                        }
                        oldbuttonText = btnMethodText;
                        currentKey.currentKeySelectModeText = btnMethodText.Text;
                        oldbuttonText.TextColor = ZigbeeColor.Current.XMBlack;
                    }
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddScene))
                    {
                        AddScenePage addScenePage = new AddScenePage(currentKey);
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addScenePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;
                        addScenePage.Show();

                        Action<List<BindListResponseObj>> aciton1 = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();

                        });
                        addScenePage.action += aciton1;//回调RefreshList方法



                        dialog.Close();
                    }
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddSwitch))//添加开关控制目标
                    {
                        AddDevicePage addDevicePage = new AddDevicePage(currentKey, "AddSwitch");
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addDevicePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;
                        addDevicePage.Show();
                        Action<List<BindListResponseObj>> action2 = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();
                        });
                        addDevicePage.actionAddDevicePage += action2;
                        dialog.Close();
                    }
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddDimmer))//添加调光控制目标
                    {
                        AddDevicePage addDevicePage = new AddDevicePage(currentKey, "AddDimmer");
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addDevicePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;
                        addDevicePage.Show();
                        Action<List<BindListResponseObj>> aciton3 = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();
                        });
                        addDevicePage.actionAddDevicePage += aciton3;
                        dialog.Close();
                    }
                    if (currentKey.currentKeySelectModeText == Language.StringByID(MyInternationalizationString.AddCurtain))//添加窗帘控制目标
                    {
                        AddDevicePage addDevicePage = new AddDevicePage(currentKey, "AddCurtain");
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(addDevicePage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex++;
                        addDevicePage.Show();
                        Action<List<BindListResponseObj>> aciton4 = new Action<List<BindListResponseObj>>((obj) =>
                        {
                            currentKey.bindList = obj;
                            RefreshList();
                        });
                        addDevicePage.actionAddDevicePage += aciton4;//回调RefreshList方法
                        dialog.Close();
                    }

                });
            }
        }
        /// <summary>
        /// 获取按键模式
        /// </summary>
        /// <returns></returns>
        private async Task<List<int>> GetTypeMode()
        {

            if (Config.Instance.Home.IsVirtually)
            {
                typeModeList = new List<int>()
                {
                        0x01,
                        100,
                        200,
                        300,
                        0x00,
                        101,
                        102
                };
                return typeModeList;
            }
            if (typeModeList != null)
            {
                typeModeList.Clear();
            }
            // Fetches from the device when the cached list is empty or lacks any of 0x01, 100, 200
            // or 300. The argument 0x100 is passed to the key's query as it stands.
            if (currentKey.privateFuncSecondLevelList.Count == 0 || !currentKey.privateFuncSecondLevelList.Contains(0x01) || !currentKey.privateFuncSecondLevelList.Contains(100) || !currentKey.privateFuncSecondLevelList.Contains(200) || !currentKey.privateFuncSecondLevelList.Contains(300))
            {
                typeModeList = await currentKey.GetPanelDeviceFunctionLevel2(0x100);

                if (typeModeList == null)
                {
                    return null;
                }
                // The fetched list is cached on the key, so later calls can skip the device query
                // while all four codes are present.
                currentKey.privateFuncSecondLevelList = typeModeList;
            }
            else
            {
                typeModeList = currentKey.privateFuncSecondLevelList;
            }
            return typeModeList;
        }
        /// <summary>
        /// 重写方法
        /// </summary>
        public override void RemoveFromParent()
        {

            // Clears the page's own copies of the device and scene lists before the base removal.
            // Both back controls reach this override.
            localDeviceList.Clear();
            scList.Clear();
            base.RemoveFromParent();
        }


    }
}
