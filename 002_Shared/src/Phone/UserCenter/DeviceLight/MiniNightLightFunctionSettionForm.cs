/*
 * Shows the settings page for one device. On it the user renames the device, moves it to a room
 * and, when allowed, sets its function type. ShowForm stores the device in a field that every
 * event handler reads later. The name is committed in two places: when text input finishes, and
 * again when Save is pressed. Each compares the trimmed text with the current stored name and
 * calls LocalDevice.ReName only when they differ. Save closes the form only if no rename was
 * needed or the rename succeeded.
 */
using System;
using Shared;
using Shared.Common;
using Shared.Phone;
using Shared.Phone.UserCenter.Device;
using ZigBee.Device;
using StringId = Shared.R.MyInternationalizationString;

namespace Shared.Phone.UserCenter.DeviceLight
{
    public class MiniNightLightFunctionSettionForm : EditorCommonForm
    {
        /// <summary>
        /// Set by ShowForm before the body is built, and read by all the handlers below. They act
        /// on whichever device was last passed in.
        /// </summary>
        private CommonDevice device;
        public void ShowForm(CommonDevice i_device)
        {
            this.device = i_device;
            this.SetTitleText(Language.StringByID(StringId.uFunctionSettingUp));//功能设置
            this.InitMiddleFrame();
        }

        /// <summary>
        /// 中间主体
        /// </summary>
        private void InitMiddleFrame()
        {
            // Clears the body first, so calling ShowForm again rebuilds the page instead of adding
            // a second set of controls.
            this.ClearBodyFrame();

            PicViewControl btnDeviceIcon = new PicViewControl(508, 204);
            btnDeviceIcon.Y = Application.GetRealHeight(179);
            btnDeviceIcon.Gravity = Gravity.CenterHorizontal;
            btnDeviceIcon.UnSelectedImagePath = "DeviceItem/MiniNightLightDevice.png";
            this.bodyFrameLayout.AddChidren(btnDeviceIcon);

            VerticalFrameControl frame1 = new VerticalFrameControl(0);
            frame1.Height = this.bodyFrameLayout.Height;
            this.bodyFrameLayout.AddChidren(frame1);


            InformationEditorControl controlInformation = new InformationEditorControl();
            // Rows added to frameTableDeviceEditor below are finalized by FinishInitControl, which
            // runs after the last row.
            FrameListControl frameTableDeviceEditor = controlInformation.InitControl(frame1.frameTable, Language.StringByID(StringId.uDeviceEditor), 1166, true);//设备设置
            #region 设备信息

            string captionName1 = Language.StringByID(StringId.uDeviceEpointNote);//设备名称
            string value1 = LocalDevice.Current.GetDeviceEpointName(device);
            FrameCaptionInputControl btnDeviceName = new FrameCaptionInputControl(captionName1, value1, frameTableDeviceEditor.rowSpace / 2);
            // Input is capped at 48 bytes rather than characters, so multi-byte text allows fewer
            // characters.
            btnDeviceName.txtInput.MaxByte = 48;
            frameTableDeviceEditor.AddChidren(btnDeviceName);
            btnDeviceName.InitControl();
            btnDeviceName.AddBottomLine();

            // When input finishes, blank text is reset to the stored name, so an empty name is
            // never sent here. A different name is renamed with errors shown. A success tip
            // appears only if ReName returns true.
            btnDeviceName.txtInput.FinishInputEvent += delegate ()
            {
                string devicename = LocalDevice.Current.GetDeviceEpointName(device);

                if (btnDeviceName.Text.Trim() == string.Empty)
                    btnDeviceName.Text = devicename;

                if (devicename != btnDeviceName.Text.Trim())
                {
                    bool isSucceed = LocalDevice.Current.ReName(device, btnDeviceName.Text.Trim(), ShowErrorMode.YES);
                    if (!isSucceed)
                        return;
                    string remindStr = Language.StringByID(StringId.uDeviceEpointReNoteSuccess);
                    this.ShowMassage(ShowMsgType.Tip, remindStr);
                }
            };


            string captionName2 = Language.StringByID(StringId.uBelongArea);
            BelongAreaControl btnDeviceArea = new BelongAreaControl(frameTableDeviceEditor.rowSpace / 2);
            frameTableDeviceEditor.AddChidren(btnDeviceArea);
            btnDeviceArea.InitControl(captionName2, device);
            btnDeviceArea.AddBottomLine();
            // The room choice is applied straight away through RenvetoRoomLogic, without waiting
            // for Save.
            btnDeviceArea.SelectRoomEvent += delegate (string roomKeys)
            {
                RenvetoRoomLogic.Current.ChangedRoom(device, roomKeys, true);
            };
            #endregion

            #region 设备操作类型控制块
            DeviceFunctionTypeRowControl btnDeviceType = new DeviceFunctionTypeRowControl(device, frameTableDeviceEditor.rowSpace / 2);
            // The function-type row is added and initialized only when the control reports it can
            // be shown. Otherwise it is never added to the table.
            if (btnDeviceType.CanShowRow)
            {
                frameTableDeviceEditor.AddChidren(btnDeviceType);
                btnDeviceType.InitControl();
                btnDeviceType.AddBottomLine();
            }

            #endregion

            // Must follow every AddChidren on the table so the table can finish its layout with
            // all rows present.
            controlInformation.FinishInitControl();

            #region 底部按钮

            BottomClickButton frameBottomClick = new BottomClickButton(907);
            frameBottomClick.TextID = StringId.uSave;//保存
            this.bodyFrameLayout.AddChidren(frameBottomClick);
            // Save repeats the rename check on the current trimmed text. If ReName fails, the
            // handler returns and the form stays open. When the name is unchanged, the form closes
            // without calling ReName.
            frameBottomClick.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
            {
                string newname = btnDeviceName.Text.Trim();
                string devicename = LocalDevice.Current.GetDeviceEpointName(device);
                if (devicename != newname)
                {
                    bool isSucceed = LocalDevice.Current.ReName(device, newname, ShowErrorMode.YES);
                    if (!isSucceed)
                        return;
                }

                CloseForm();
            };
            #endregion
        }
    }
}
