/*
 * Shows a gateway's picture and details and lets the user rename it, set its room, and finish the
 * add flow. InitMiddleFrame first asks whether the gateway exists in the cloud, and that one
 * answer decides whether the name row is editable, whether the more-settings link appears, and
 * what the finish button does. Name changes go through SetGatewayName on a worker thread, either
 * when the user leaves the input or when finish is pressed. Only the finish path closes the form
 * and may open the add-success form.
 */
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.GatewayManage
{
    public class GatewayProductInfoForm : EditorCommonForm
    {
        private ZigBee.Device.ZbGateway zbGateway;
        public void ShowForm(ZigBee.Device.ZbGateway i_zbGateway)
        {
            this.zbGateway = i_zbGateway;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddGateway));
            this.InitMiddleFrame();
        }




        void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            var vfc = new VerticalFrameControl(0);
            vfc.Height = this.bodyFrameLayout.Height;
            this.bodyFrameLayout.AddChidren(vfc);


            // Read once while the form is built. The controls and the finish handler capture this
            // value, so it is not checked again later.
            var isExistGatewayInCloud = RenvetoGatewayLogic.Current.IsGatewayExist(this.zbGateway);

            FrameLayout picFrame = new FrameLayout();
            picFrame.Width = Application.GetRealWidth(855);
            picFrame.Height = Application.GetRealHeight(570);
            picFrame.Gravity = Gravity.CenterHorizontal;
            picFrame.Y = Application.GetRealHeight(58);
            vfc.frameTable.AddChidren(picFrame);

            // The picture is chosen by the gateway's image type; a type value of 5, for example,
            // gives Gateway/RealGateway5.png. When that file is not found, the path comes back
            // empty and the generic picture is used instead.
            var linuxCode = this.zbGateway.LinuxImageType.ToString();
            string imagePath = "Gateway/RealGateway" + linuxCode + ".png";
            imagePath = Shared.IO.FileUtils.GetImageFilePath(imagePath);
            if (imagePath == string.Empty)
            {
                imagePath = Shared.IO.FileUtils.GetImageFilePath("Gateway/RealGateway.png");
            }

            // The bitmap is decoded only to read its pixel size. It is then disposed, and the size
            // is passed to the picture control.
            Android.Graphics.Bitmap btemp = Android.Graphics.BitmapFactory.DecodeFile(imagePath);
            int width_old = btemp.Width;
            int heigth_old = btemp.Height;
            btemp.Dispose();
            btemp = null;

            var picView = new PicViewControl(width_old, heigth_old, true);
            picView.Gravity = Gravity.Left;
            picView.UnSelectedImagePath = imagePath;
            picFrame.AddChidren(picView);


            var infoControl = new InformationEditorControl();
            string key = "";
            string value = "";
            var listGatewayInfo = infoControl.InitControl(vfc.frameTable, Language.StringByID(R.MyInternationalizationString.uDeviceEditor),
                1028, true);

            key = Language.StringByID(R.MyInternationalizationString.uDeviceNote);
            value = RenvetoGatewayLogic.Current.GetGatewayName(this.zbGateway);

            FrameCaptionInputControl btnGateName = null;

            // Only a gateway known to the cloud gets an editable name row, limited to 32 bytes.
            // Otherwise the name is shown read-only and btnGateName stays null.
            if (isExistGatewayInCloud)
            {
                btnGateName = new FrameCaptionInputControl(key, value, listGatewayInfo.rowSpace / 2);
                btnGateName.txtInput.MaxByte = 32;
                listGatewayInfo.AddChidren(btnGateName);

                btnGateName.InitControl();
                btnGateName.AddBottomLine();

                btnGateName.txtInput.FinishInputEvent += () =>
                  {
                      var nowValue = RenvetoGatewayLogic.Current.GetGatewayName(this.zbGateway);
                      // An emptied input is restored to the current name, so the rename below is
                      // skipped.
                      if (btnGateName.Text == string.Empty)
                      {
                          btnGateName.Text = nowValue;
                      }
                      // Renames only when the text differs from the stored name. The text is
                      // captured in newName before the worker starts, and closeForm false keeps
                      // the form open.
                      if (nowValue != btnGateName.Text)
                      {
                          // SetGatewayName runs on a worker thread here.
                          var newName = btnGateName.Text;
                          RenvetoThreadLogic.Current.RunThread(() =>
                          {
                              this.SetGatewayName(newName, false);
                          });
                      }
                  };
            }
            else
            {
                var btnGateName1 = new FrameCaptionViewControl(key, value, listGatewayInfo.rowSpace / 2);
                btnGateName1.UseClickStatu = false;
                listGatewayInfo.AddChidren(btnGateName1);

                btnGateName1.InitControl();
                btnGateName1.AddBottomLine();
            }

            key = Language.StringByID(R.MyInternationalizationString.uDeviceType);
            // The type row looks up model info by the key "1"; when nothing is found the value is
            // left empty.
            var deviceNameInfo = Shared.Common.LocalDevice.Current.GetDeviceModelIdNameInfo("1");
            var btnType = new FrameCaptionViewControl(key,
                deviceNameInfo != null ? deviceNameInfo.A类型名字 :
                string.Empty, listGatewayInfo.rowSpace / 2);
            btnType.UseClickStatu = false;
            listGatewayInfo.AddChidren(btnType);

            btnType.InitControl();
            btnType.AddBottomLine();

            var btnBel = new BelongAreaControl(listGatewayInfo.rowSpace / 2);
            listGatewayInfo.AddChidren(btnBel);
            var title = Language.StringByID(R.MyInternationalizationString.uInstallationLocation);
            btnBel.InitControl(title, this.zbGateway);
            btnBel.AddBottomLine();
            // A room change is applied immediately by gateway id, without waiting for the finish
            // button.
            btnBel.SelectRoomEvent += (roomKeys) =>
            {
                RenvetoRoomLogic.Current.ChangedGatewayRoom(this.zbGateway.GwId, roomKeys);
            };


            infoControl.FinishInitControl(true, false);

            // The more-settings link and its underline exist only for cloud-known gateways. The
            // link replaces this form with the gateway editor form.
            if (isExistGatewayInCloud)
            {
                var c1 = new NormalViewControl(vfc.frameTable.Width, Application.GetRealHeight(49), false);

                c1.Y = Application.GetRealHeight(1388);
                c1.TextSize = 12f;
                c1.TextAlignment = TextAlignment.Center;
                c1.TextColor = UserCenterColor.Current.TextOrangeColor;
                c1.Text = Language.StringByID(R.MyInternationalizationString.uMoreSettion);

                c1.ButtonClickEvent += (sender, e) =>
                {
                    var nextForm = new GatewayInfoEditorForm();
                    this.AddFromAndRemoveNowForm(nextForm, this.zbGateway);
                };

                vfc.frameTable.AddChidren(c1);

                // The underline is as wide as the measured link text and sits 8 scaled units above
                // the link's bottom edge.
                var txtWidth = c1.GetRealWidthByText();

                var bottomLine = new NormalViewControl(txtWidth, ControlCommonResourse.BottomLineHeight, false);
                bottomLine.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
                bottomLine.Gravity = Gravity.CenterHorizontal;
                bottomLine.Y = c1.Bottom - Application.GetRealHeight(8);
                vfc.frameTable.AddChidren(bottomLine);
            }


            var btnConfirm = new BottomClickButton(907);
            btnConfirm.TextID = R.MyInternationalizationString.uFinish;
            this.bodyFrameLayout.AddChidren(btnConfirm);
            // For a gateway not in the cloud, finish just closes the form. Otherwise btnGateName
            // exists, and its text is validated and saved.
            btnConfirm.MouseUpEventHandler += (sender, e) =>
            {
                if (isExistGatewayInCloud == false)
                {
                    this.CloseForm();
                    return;
                }
                this.FinishButtonClick(btnGateName.Text);
            };

        }





        /// <summary>
        /// An empty name shows an error and stops. Any other name is saved on a worker thread, and
        /// the form closes afterwards.
        /// </summary>
        void FinishButtonClick(string gwName)
        {
            if (string.IsNullOrEmpty(gwName))
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uGatewayNameMastInput);
                this.ShowMassage(ShowMsgType.Error, msg);
                return;
            }

            RenvetoThreadLogic.Current.RunThread(() =>
            {
                this.SetGatewayName(gwName, true);
            });
        }

        /// <summary>
        /// Runs on a worker thread around a blocking rename. A failed rename leaves the form open.
        /// With closeForm set, the form closes on the main thread, and the add-success form opens
        /// only when no GatewayListForm is registered among the open forms.
        /// </summary>
        void SetGatewayName(string gatewayName, bool closeForm)
        {
            this.ShowProgressBar();
            var resultStatu = RenvetoGatewayLogic.Current.ReName(zbGateway, gatewayName);
            this.CloseProgressBar(ShowReLoadMode.NO);
            if (!resultStatu)
            {
                return;
            }

            if (closeForm)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    this.CloseForm();
                    if (!UserCenterResourse.DicActionForm.ContainsKey("GatewayListForm"))
                    {
                        var form = new GatewayAddSuccessForm();
                        form.AddForm();
                    }

                });
            }
        }


    }
}
