/*
 * Lets the user set a roller-shade curtain's motor direction, set its down and up limit points,
 * and reset the motor. ShowForm stores the curtain and runs InitMiddleFrame on a worker thread,
 * because InitCurtainDefultData blocks while it waits for the gateway to report the direction
 * attribute; the rows are then built on the main thread. Each action sends its command as soon as
 * it is made, through RenvetoDeviceCurtainLogic or the device itself, so the bottom button only
 * closes the form. curtainData holds the direction shown in the first row and is replaced on every
 * load. In template or virtual homes, the limit and reset controls are disabled and the direction
 * is read from template data.
 */
using System;
using System.Collections.Generic;
using Shared;
using Shared.Common;
using Shared.Phone;
using Shared.Phone.TemplateData;

using Shared.Phone.UserCenter.Device;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DeviceCurtain
{
    public class SiphonateDirectionAndLimitSettionForm : EditorCommonForm
    {
        /// <summary>
        /// Cached settings read from the device. Direction false means the positive (normal)
        /// direction and true means the reversed one.
        /// </summary>
        private class CurtainData
        {
            public bool Direction = false;
        }
        /// <summary>
        /// Curtain passed to ShowForm; every command on this page targets it.
        /// </summary>
        ZigBee.Device.Rollershade curtainDevice;
        CurtainData curtainData;
        /// <summary>
        /// Created in InitMiddleFrame; the Add...Row methods append to it, so they can only run
        /// after it exists.
        /// </summary>
        VerticalListControl listView;


        public void ShowForm(ZigBee.Device.Rollershade i_CurtainDevice)
        {
            curtainDevice = i_CurtainDevice;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.EditorCurtainContralBtnValue));

            // Runs off the main thread because the load polls with Thread.Sleep for up to about
            // three seconds.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                InitMiddleFrame();
            });
        }

        private void InitMiddleFrame()
        {
            // If the direction could not be read, the reload view is shown instead of the rows.
            bool initRusult = InitCurtainDefultData();
            if (initRusult == false)
            {
                this.ShowReLoadView();
                return;
            }

            // The controls are built on the main thread, in call order: direction, then limits,
            // then motor reset, from top to bottom.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                bodyFrameLayout.BackgroundColor = UserCenterColor.Current.White;
                // Clearing first lets a second run, such as the one after a motor reset, rebuild
                // the page without duplicate rows.
                ClearBodyFrame();
                listView = new VerticalListControl(29);
                listView.Y = Application.GetRealHeight(-6);
                listView.Height = bodyFrameLayout.Height;
                bodyFrameLayout.AddChidren(listView);


                this.AddDirectionRow();
                this.AddLimitRow();
                this.AddElectricalMachineryRow();

                // Only closes the form; the direction, limits and reset have each already been
                // sent when the user chose them.
                BottomClickButton btnSave = new BottomClickButton(907);
                btnSave.TextID = R.MyInternationalizationString.CancelSave;
                bodyFrameLayout.AddChidren(btnSave);
                btnSave.ButtonClickEvent += (sender, e) =>
                {
                    this.CloseForm();
                };
            });
        }
        /// <summary>
        /// Adds the direction row. It shows the cached direction and opens a two-item selector
        /// where index 0 is positive and index 1 is counter.
        /// </summary>
        private void AddDirectionRow()
        {
            FrameRowControl settingDirection = new FrameRowControl(listView.rowSpace / 2);

            listView.AddChidren(settingDirection);

            settingDirection.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.EditorCurtainSettingDirection), 600, true);
            settingDirection.AddRightArrow();

            NormalViewControl btnStatu = settingDirection.AddMostRightView("", 300, true);
            btnStatu.TextID = curtainData.Direction == false ? R.MyInternationalizationString.DirectionPositive : R.MyInternationalizationString.DirectionCounter;
            settingDirection.AddBottomLine();

            // Captured by the click handler and updated after each successful change, so reopening
            // the selector preselects the current direction.
            int nowSelectNo = curtainData.Direction == false ? 0 : 1;


            settingDirection.ButtonClickEvent += (sender, e) =>
            {
                List<string> listText = new List<string>();
                listText.Add(Language.StringByID(R.MyInternationalizationString.DirectionPositive));
                listText.Add(Language.StringByID(R.MyInternationalizationString.DirectionCounter));

                BottomItemSelectForm form = new BottomItemSelectForm();
                form.AddForm(Language.StringByID(R.MyInternationalizationString.uDirectionSelect), listText, null, nowSelectNo);
                form.FinishSelectEvent += (index) =>
                {
                    // The command goes to the device first. On false, the handler returns and the
                    // label, selection and cache keep their old values. For example, choosing
                    // index 1 sends true, and the counter text is shown only if that call
                    // succeeds.
                    bool curtainResult = RenvetoDeviceCurtainLogic.Current.SetCurtainDirection(curtainDevice, index == 0 ? false : true);
                    if (curtainResult == false)
                    {
                        return;
                    }

                    nowSelectNo = index;
                    btnStatu.Text = listText[index];
                    curtainData.Direction = (index == 0 ? false : true);
                };
            };
        }
        /// <summary>
        /// Adds the limit header with an expand/collapse arrow, plus a panel below it that holds
        /// the down and up limit cards side by side.
        /// </summary>
        private void AddLimitRow()
        {
            // The panel starts expanded at GetRealHeight(714).
            FrameLayout frameBack = new FrameLayout();
            frameBack.Height = Application.GetRealHeight(714);


            FrameRowControl settingLimit = new FrameRowControl(listView.rowSpace / 2);
            settingLimit.UseClickStatu = false;
            listView.AddChidren(settingLimit);

            settingLimit.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.EditorCurtainSettingLimit), 600, true);

            var btnRinght = settingLimit.AddMostRightEmptyIcon(58, 58);
            // NotBind keeps the arrow's clicks apart from the row, which has its own click status
            // turned off.
            settingLimit.ChangedChidrenBindMode(btnRinght, ChidrenBindMode.NotBind);



            btnRinght.UseClickStatu = false;
            btnRinght.UnSelectedImagePath = "Item/RightNext.png";
            btnRinght.SelectedImagePath = "Item/Down.png";
            // Starting selected shows Down.png, which matches the panel starting expanded.
            btnRinght.IsSelected = true;


            btnRinght.ButtonClickEvent += (sender, e) =>
            {
                btnRinght.IsSelected = !btnRinght.IsSelected;

                // A height above 10 counts as expanded, so the panel collapses to 0; otherwise it
                // goes back to GetRealHeight(714). The arrow's selection flips on every click, in
                // step with the panel.
                if (frameBack.Height > 10)
                {
                    frameBack.Height = 0;
                }
                else
                {
                    frameBack.Height = Application.GetRealHeight(714);
                }
            };

            settingLimit.AddBottomLine();

            listView.AddChidren(frameBack);

            // The down card sits at x 228 and the up card at x 619 within the same panel.
            AddDownLimitControl(frameBack);
            AddUpLimitControl(frameBack);
        }

        /// <summary>
        /// Builds the down-limit card. A round button drives the curtain down, and a text button
        /// pair below it commits the down limit after the user confirms.
        /// </summary>
        private void AddDownLimitControl(FrameLayout frameBack)
        {
            FrameLayout frameIcon = new FrameLayout();
            frameIcon.X = Application.GetRealWidth(228);
            frameIcon.Y = Application.GetRealHeight(121);
            frameIcon.Width = GetPictrueRealSize(265);
            frameIcon.Height = GetPictrueRealSize(495);
            frameIcon.BackgroundImagePath = "Item/DeviceLimitGround.png";

            frameBack.AddChidren(frameIcon);



            FrameLayoutStatuControl frameIconback = new FrameLayoutStatuControl();
            frameIconback.Height = GetPictrueRealSize(144);
            frameIconback.Width = GetPictrueRealSize(144);
            // A radius of half the 144 side turns the square into a circle.
            frameIconback.Radius = (uint)GetPictrueRealSize(144) / 2;
            frameIconback.BackgroundColor = 0xFF_EF_F2_FB;
            frameIconback.Gravity = Gravity.CenterHorizontal;
            frameIconback.Y = GetPictrueRealSize(35);

            frameIcon.AddChidren(frameIconback);


            NormalViewControl imageDown = new NormalViewControl(GetPictrueRealSize(69), GetPictrueRealSize(35));
            imageDown.UnSelectedImagePath = "Item/DownTriangle.png";
            imageDown.Gravity = Gravity.Bottom;

            frameIconback.AddChidren(imageDown, ChidrenBindMode.BindEvent);

            // The OK text, the direction label and their two underlines form one pressable group,
            // placed 265 down in the card.
            FrameLayoutStatuControl frameBtns = new FrameLayoutStatuControl();
            frameBtns.Y = GetPictrueRealSize(265);
            frameBtns.Height = GetPictrueRealSize(120);

            frameIcon.AddChidren(frameBtns);


            NormalViewControl btnOk = new NormalViewControl(frameIcon.Width, GetPictrueRealSize(60));
            btnOk.TextID = R.MyInternationalizationString.ButtonOk;
            btnOk.TextAlignment = TextAlignment.Center;
            btnOk.TextColor = UserCenterColor.Current.TextOrangeColor;

            frameBtns.AddChidren(btnOk, ChidrenBindMode.BindEvent);

            NormalViewControl okLine = new NormalViewControl(GetPictrueRealSize(100), ControlCommonResourse.BottomLineHeight);
            okLine.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
            okLine.Gravity = Gravity.CenterHorizontal;
            // The line sits 8 units above the bottom of the OK text, so it reads as an underline.
            okLine.Y = btnOk.Bottom - GetPictrueRealSize(8);

            frameBtns.AddChidren(okLine, ChidrenBindMode.BindEvent);


            NormalViewControl btnDown = new NormalViewControl(frameIcon.Width, GetPictrueRealSize(60));
            btnDown.TextID = R.MyInternationalizationString.EditorCornSettingLimiteEndPointDown;
            // Stacked under the OK text: in GetPictrueRealSize units, OK spans 0 to 60 and this
            // label spans 60 to 120, which fills the group's height of 120.
            btnDown.Y = btnOk.Bottom;
            btnDown.TextAlignment = TextAlignment.Center;
            btnDown.TextColor = UserCenterColor.Current.TextOrangeColor;

            frameBtns.AddChidren(btnDown, ChidrenBindMode.BindEvent);

            NormalViewControl downLine = new NormalViewControl(GetPictrueRealSize(124), ControlCommonResourse.BottomLineHeight);
            downLine.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
            downLine.Gravity = Gravity.CenterHorizontal;
            downLine.Y = btnDown.Bottom - GetPictrueRealSize(8);
            frameBtns.AddChidren(downLine, ChidrenBindMode.BindEvent);


            frameIconback.ButtonClickEvent += (sender, e) =>
            {
                // Pressing the circle sends control value 1 through the device; the up card sends
                // 0.
                curtainDevice.CurtainUpDownStopControl(1);
            };
            // In template or virtual homes, the circle cannot be clicked.
            if (Config.Instance.Home.IsShowTemplate || Config.Instance.Home.IsVirtually)
            {
                frameIconback.CanClick = false;
            }

            // Tints the circle while it is pressed and restores the idle color on release.
            frameIconback.SelectStatuEvent += (select) =>
            {
                if (select == true)
                {
                    frameIconback.BackgroundColor = 0xFF_FE_F1_ED;
                }
                else
                {
                    frameIconback.BackgroundColor = 0xFF_EF_F2_FB;
                }
            };


            frameBtns.ButtonClickEvent += (sender, e) =>
            {

                string msg = Language.StringByID(R.MyInternationalizationString.EditorCornSettingLimiteDownTip);
                // The limit is committed only if the user confirms; the call is awaited inside the
                // confirm callback.
                this.ShowMassage(ShowMsgType.Confirm, msg, async () =>
                {
                    await RenvetoDeviceCurtainLogic.Current.CommitCurtainLimitPoint(curtainDevice, ZigBee.Device.Rollershade.CurtainPrivateInstalledLimi.DownLimit, -1, -1);
                });

            };
            if (Config.Instance.Home.IsShowTemplate || Config.Instance.Home.IsVirtually)
            {
                frameBtns.CanClick = false;
            }

            // Pressing the button pair highlights the whole card: the background image switches to
            // the selected one, and the texts and circle turn white. Releasing restores the idle
            // look.
            frameBtns.SelectStatuEvent += (select) =>
            {
                if (select == true)
                {
                    frameIconback.BackgroundColor = UserCenterColor.Current.White;
                    btnOk.TextColor = UserCenterColor.Current.White;
                    btnDown.TextColor = UserCenterColor.Current.White;
                    frameIcon.BackgroundImagePath = "Item/DeviceLimitGroundSelected.png";
                }
                else
                {
                    frameIconback.BackgroundColor = 0xFF_EF_F2_FB; ;
                    btnOk.TextColor = UserCenterColor.Current.TextOrangeColor;
                    btnDown.TextColor = UserCenterColor.Current.TextOrangeColor;
                    frameIcon.BackgroundImagePath = "Item/DeviceLimitGround.png";

                }
            };

        }

        /// <summary>
        /// Same layout and handlers as AddDownLimitControl, but placed at x 619, with an up
        /// triangle, control value 0 and the UpLimit point.
        /// </summary>
        private void AddUpLimitControl(FrameLayout frameBack)
        {
            FrameLayout frameIcon = new FrameLayout();
            frameIcon.X = Application.GetRealWidth(619);
            frameIcon.Y = Application.GetRealHeight(121);
            frameIcon.Width = GetPictrueRealSize(265);
            frameIcon.Height = GetPictrueRealSize(495);
            frameIcon.BackgroundImagePath = "Item/DeviceLimitGround.png";

            frameBack.AddChidren(frameIcon);

            FrameLayoutStatuControl frameIconback = new FrameLayoutStatuControl();
            frameIconback.Height = GetPictrueRealSize(144);
            frameIconback.Width = GetPictrueRealSize(144);
            frameIconback.Radius = (uint)GetPictrueRealSize(144) / 2;
            frameIconback.BackgroundColor = 0xFF_EF_F2_FB;
            frameIconback.Gravity = Gravity.CenterHorizontal;
            frameIconback.Y = GetPictrueRealSize(35);

            frameIcon.AddChidren(frameIconback);


            NormalViewControl imageDown = new NormalViewControl(GetPictrueRealSize(69), GetPictrueRealSize(35));
            imageDown.UnSelectedImagePath = "Item/UpTriangle.png";
            imageDown.Gravity = Gravity.Bottom;

            frameIconback.AddChidren(imageDown, ChidrenBindMode.BindEvent);

            FrameLayoutStatuControl frameBtns = new FrameLayoutStatuControl();
            frameBtns.Y = GetPictrueRealSize(265);
            frameBtns.Height = GetPictrueRealSize(120);

            frameIcon.AddChidren(frameBtns);


            NormalViewControl btnOk = new NormalViewControl(frameIcon.Width, GetPictrueRealSize(60));
            btnOk.TextID = R.MyInternationalizationString.ButtonOk;
            btnOk.TextAlignment = TextAlignment.Center;
            btnOk.TextColor = UserCenterColor.Current.TextOrangeColor;

            frameBtns.AddChidren(btnOk, ChidrenBindMode.BindEvent);

            NormalViewControl okLine = new NormalViewControl(GetPictrueRealSize(100), ControlCommonResourse.BottomLineHeight);
            okLine.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
            okLine.Gravity = Gravity.CenterHorizontal;
            okLine.Y = btnOk.Bottom - GetPictrueRealSize(8);

            frameBtns.AddChidren(okLine, ChidrenBindMode.BindEvent);


            NormalViewControl btnDown = new NormalViewControl(frameIcon.Width, GetPictrueRealSize(60));
            btnDown.TextID = R.MyInternationalizationString.EditorCornSettingLimiteEndPointUp;
            btnDown.Y = btnOk.Bottom;
            btnDown.TextAlignment = TextAlignment.Center;
            btnDown.TextColor = UserCenterColor.Current.TextOrangeColor;

            frameBtns.AddChidren(btnDown, ChidrenBindMode.BindEvent);

            NormalViewControl downLine = new NormalViewControl(GetPictrueRealSize(124), ControlCommonResourse.BottomLineHeight);
            downLine.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
            downLine.Gravity = Gravity.CenterHorizontal;
            downLine.Y = btnDown.Bottom - GetPictrueRealSize(8);

            frameBtns.AddChidren(downLine, ChidrenBindMode.BindEvent);


            frameIconback.ButtonClickEvent += (sender, e) =>
            {
                curtainDevice.CurtainUpDownStopControl(0);
            };
            if (Config.Instance.Home.IsShowTemplate || Config.Instance.Home.IsVirtually)
            {
                frameIconback.CanClick = false;
            }

            frameIconback.SelectStatuEvent += (select) =>
            {
                if (select == true)
                {
                    frameIconback.BackgroundColor = 0xFF_FE_F1_ED;
                }
                else
                {
                    frameIconback.BackgroundColor = 0xFF_EF_F2_FB;
                }
            };


            frameBtns.ButtonClickEvent += (sender, e) =>
             {
                 string msg = Language.StringByID(R.MyInternationalizationString.EditorCornSettingLimiteUpTip);
                 this.ShowMassage(ShowMsgType.Confirm, msg, async () =>
                 {
                     await RenvetoDeviceCurtainLogic.Current.CommitCurtainLimitPoint(curtainDevice, ZigBee.Device.Rollershade.CurtainPrivateInstalledLimi.UpLimit, -1, -1);
                 });

             };
            if (Config.Instance.Home.IsShowTemplate || Config.Instance.Home.IsVirtually)
            {
                frameBtns.CanClick = false;
            }

            frameBtns.SelectStatuEvent += (select) =>
            {
                if (select == true)
                {
                    frameIconback.BackgroundColor = UserCenterColor.Current.White;
                    btnOk.TextColor = UserCenterColor.Current.White;
                    btnDown.TextColor = UserCenterColor.Current.White;
                    frameIcon.BackgroundImagePath = "Item/DeviceLimitGroundSelected.png";
                }
                else
                {
                    frameIconback.BackgroundColor = 0xFF_EF_F2_FB; ;
                    btnOk.TextColor = UserCenterColor.Current.TextOrangeColor;
                    btnDown.TextColor = UserCenterColor.Current.TextOrangeColor;
                    frameIcon.BackgroundImagePath = "Item/DeviceLimitGround.png";

                }
            };

        }

        /// <summary>
        /// Adds the motor reset row. After confirmation, RestoreCurtain runs on a worker thread
        /// and, on success, the page reloads.
        /// </summary>
        private void AddElectricalMachineryRow()
        {
            FrameRowControl settingElectricalMachinery = new FrameRowControl(listView.rowSpace / 2);

            listView.AddChidren(settingElectricalMachinery);

            settingElectricalMachinery.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.EditorCornSettingLimiteElectricalMachineryState), 600, true);

            settingElectricalMachinery.AddBottomLine();

            settingElectricalMachinery.ButtonClickEvent += (sender, e) =>
            {
                string msg = Language.StringByID(R.MyInternationalizationString.EditorCornSettingLimiteQuestionReset);

                // The localized text holds a {0} placeholder, which is turned into a line break
                // here.
                msg = msg.Replace("{0}", "\r\n");

                this.ShowMassage(ShowMsgType.Confirm, msg, () =>
                {
                    RenvetoThreadLogic.Current.RunThread(async () =>
                    {
                        // On a false result, the handler returns and the current page stays as it
                        // is.
                        bool result = await RenvetoDeviceCurtainLogic.Current.RestoreCurtain(curtainDevice);

                        if (result == false)
                        {
                            return;
                        }
                        // The reload repeats the gateway query and rebuilds every row, so the
                        // direction shown is the one the device reports after the reset.
                        this.InitMiddleFrame();
                    });

                });


            };

            if (Config.Instance.Home.IsShowTemplate || Config.Instance.Home.IsVirtually)
            {
                settingElectricalMachinery.CanClick = false;
            }
        }






        /// <summary>
        /// 获得窗帘方向信息
        /// </summary>
        /// <returns></returns>
        private bool InitCurtainDefultData()
        {
            // A fresh CurtainData on each call means a reload never keeps a direction from an
            // earlier read.
            curtainData = new CurtainData();

            // Virtual homes read the direction from template data and skip the gateway query and
            // the progress bar.
            if (Config.Instance.Home.IsVirtually)
            {
                var data = TemplateDeviceDataLogic.Current.GetCurtainLimitPoint(curtainDevice);
                this.curtainData.Direction = data.Direction;

                return true;
            }

            ShowProgressBar("");

            bool receiptData = false;

            // Main keys identify this curtain, so reports from other devices are ignored in the
            // handler.
            string mainkeys = LocalDevice.Current.GetDeviceMainKeys(curtainDevice);

            // The handler is registered under the name CurtainDeviceAttribute before the query is
            // sent, so an early reply is not missed. It writes curtainData and sets receiptData,
            // which the loop below polls.
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("CurtainDeviceAttribute", ReceiveComandDiv.A设备属性上报, (device) =>
              {
                  string key = LocalDevice.Current.GetDeviceMainKeys(device);

                  // Only reports from cluster 258 of this curtain are read.
                  if (mainkeys == key && device.DeviceStatusReport.CluterID == 258)
                  {
                      foreach (CommonDevice.AttributeDataObj attribute in device.DeviceStatusReport.AttriBute)
                      {
                          // bit-0：窗帘转动方向。 0：正常；非0：相反。
                          if (attribute.AttributeId == 23)
                          {

                              // Only bit 0 counts: data 0x03 gives reversed (true), while 0x02
                              // gives normal (false).
                              if ((attribute.AttriButeData & 0x01) > 0)
                              {
                                  this.curtainData.Direction = true;
                              }
                              else
                              {
                                  this.curtainData.Direction = false;
                              }
                              receiptData = true;
                          }
                      }
                  }

              });

            RenvetoDeviceCurtainLogic.Current.SetGetCurtainLimitSettionComand(curtainDevice);

            // Polls every 100 ms until data arrives. count runs from 30 down to 0, so there are at
            // most 31 sleeps, about 3.1 s. With no reply, the loop exits with count at -1; a reply
            // after 5 sleeps leaves count at 25.
            int count = 30;
            for (; receiptData == false && count >= 0; count--)
            {
                System.Threading.Thread.Sleep(100);
            }

            this.CloseProgressBar();

            // A count of zero or below is treated as a timeout. The tip joins the timeout text
            // with gateway details, and false sends InitMiddleFrame to the reload view.
            if (count <= 0)
            {
                string text = Language.StringByID(R.MyInternationalizationString.PhoneDeviceCurtainSettionInfoTimeOut);

                text = UserCenterLogic.CombineGatewayTimeOutMsg(text, null, "回复超时", true);

                this.ShowMassage(ShowMsgType.Tip, text, null);
                return false;
            }

            // The handler is removed once the direction is read, so later reports no longer change
            // curtainData.
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("CurtainDeviceAttribute");
            return true;
        }



        /// <summary>
        /// Removes the attribute handler when the form closes. This also covers the timeout path,
        /// which returns before the removal in InitCurtainDefultData.
        /// </summary>
        public override void CloseFormBefore()
        {
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("CurtainDeviceAttribute");
            base.CloseFormBefore();
        }
    }
}
