/*
 * Shows the sensors assigned to one security zone and lets the user add, delete or bypass them.
 * ShowForm stores the zone ID and wires the add button, then InitSensorDevicesListInfo rebuilds
 * the body from the zone's sensor list and adds one row per device through AddRowLayout. The row
 * buttons and the add flow call DeleteRow, SetBypassStatu and AddNewSensorDevice. These await the
 * safeguard logic and change the screen only when the call reports success. Every path reads the
 * zone ID from the shared zoonID field, so ShowForm must run before any of them.
 */
using System.Collections.Generic;
using Shared.Common;
using ZigBee.Device;
using static ZigBee.Device.Safeguard;

namespace Shared.Phone.UserCenter.Safety
{
    public class GarrisonAreaExistSensorForm : EditorCommonForm
    {
        /// <summary>
        /// Null while the zone has no sensors, because the empty-state branch clears it; otherwise
        /// the list that holds the current rows.
        /// </summary>
        VerticalListControl listView;
        /// <summary>
        /// Zone ID sent with every query and change in this form; it is set once in ShowForm.
        /// </summary>
        int zoonID;
        public void ShowForm(string SectorsName, int i_zoonID)
        {
            this.zoonID = i_zoonID;

            // The title is the area name followed by the localized "add new sensor" text.
            this.SetTitleText(SectorsName + Language.StringByID(R.@string.ID_AddNewSensor));

            var btnAdd = new MostRightIconControl(69, 69);
            btnAdd.UnSelectedImagePath = "Item/Add.png";
            this.topFrameLayout.AddChidren(btnAdd);
            btnAdd.InitControl();
            btnAdd.ButtonClickEvent += (sender, e) => {
                AddNewSensorDevice();
            };

            InitSensorDevicesListInfo();
        }
        private void InitSensorDevicesListInfo()
        {
            // The body is cleared on each rebuild, so after an add or bypass change the whole list
            // is created again instead of being patched.
            ClearBodyFrame();
            var listInfo = RenvetoSafeguardLogic.Current.GetSensorDevicesInfoByZoonID(this.zoonID);

            // An empty zone shows the not-found image, and listView is cleared so that no old list
            // is kept.
            if (listInfo.Count == 0)
            {
                ShowNotDataImage(this.bodyFrameLayout, Language.StringByID(R.@string.ID_SensorDevicesNotFoundTips));
                this.listView = null;
                return;
            }

            listView = new VerticalListControl(29);
            // The list is moved up by 6 and made 6 taller, so its bottom edge still meets the
            // bottom of the body frame.
            this.listView.Y = Application.GetRealHeight(-6);
            this.listView.Height = this.bodyFrameLayout.Height+ Application.GetRealHeight(6);
            this.listView.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(listView);



			RenvetoThreadLogic.Current.RunMainInThread(() => {
				int maxIndex = listInfo.Count - 1;
				for (int i = 0; i < listInfo.Count; i++)
				{
					// Every row except the last gets a bottom divider; with 3 entries maxIndex is
					// 2, so rows 0 and 1 get a line and row 2 does not.
					AddRowLayout(listInfo[i], !(i == maxIndex));
				}
				// The list height is adjusted only after all rows exist, so it fits the real
				// content.
				listView.AdjustRealHeight(Application.GetRealHeight(23));
			});

        }


        void AddRowLayout(ZoneDeviceListData sensorInfo, bool addLine)
        {
            CommonDevice device = Shared.Common.LocalDevice.Current.GetDevice(sensorInfo.MacAddr, sensorInfo.Epoint);

            // Zone entries whose MAC and endpoint match no local device are skipped without a row,
            // so the list can have fewer rows than listInfo.
            if (device == null)
            {
                return;
            }

            var rowLayout = new DeviceRoomControl(device, listView.rowSpace / 2);
            listView.AddChidren(rowLayout);
            rowLayout.InitControl();
            rowLayout.frameTable.UseClickStatu = false;
            if (addLine)
            {
                rowLayout.frameTable.AddBottomLine();
            }
            var txtTips = rowLayout.frameTable.AddMostRightView(string.Empty, 350, true);
            txtTips.TextColor = UserCenterColor.Current.TextGrayColor1;

            // The mask button and the delete button take the row's full height and are attached to
            // the row's left and right sides.
            var btnShieldingTmp = new NormalViewControl(Application.GetRealWidth(184), rowLayout.Height,false);
            btnShieldingTmp.TextID = R.@string.ID_MaskSetting;
            btnShieldingTmp.BackgroundColor = 0xFF4A4A4A;
            btnShieldingTmp.TextColor = UserCenterColor.Current.TextColor3;
            btnShieldingTmp.TextAlignment = TextAlignment.Center;
            btnShieldingTmp.TextSize = 12;
            // An IsBypass value of 1 marks the sensor as bypassed: the right-side tip reads
            // "already bypassed" and the mask button offers to resume.
            if (sensorInfo.IsBypass == 1)
            {
                txtTips.TextID = R.@string.ID_AlreadyBypass;
                btnShieldingTmp.TextID = R.@string.ID_Resume_Shielding;
            }
            rowLayout.AddLeftView(btnShieldingTmp);
            btnShieldingTmp.ButtonClickEvent += (sender, e) => {
                SetBypassStatu(sensorInfo, device);
            };



            var btnDelTmp = new NormalViewControl(Application.GetRealWidth(184), rowLayout.Height,false);
            btnDelTmp.TextID = R.@string.ID_Delete;
            btnDelTmp.BackgroundColor = 0xFFF75858;
            btnDelTmp.TextColor = UserCenterColor.Current.TextColor3;
            btnDelTmp.TextAlignment = TextAlignment.Center;
            btnDelTmp.TextSize = 12;
            rowLayout.AddRightView(btnDelTmp);
            btnDelTmp.ButtonClickEvent += (sender, e) => {
                string msg = Language.StringByID(R.@string.ID_DeleteSensorTips);

                // Deletion happens only after the user confirms the message.
                ShowMassage(ShowMsgType.Confirm, msg, () => {
                    DeleteRow(rowLayout, device);

                });
            };

        }

        /// <summary>
        /// The row is removed only when the zone deletion succeeds; on failure the screen stays as
        /// it was.
        /// </summary>
        private async void DeleteRow(DeviceRoomControl rowLayout, CommonDevice device)
        {
            var ret= await RenvetoSafeguardLogic.Current.DeleteSensorDevice(this.zoonID, new List<CommonDevice>() { device });
            if (!ret)
            {
                return;
            }
            rowLayout?.RemoveFromParent();
            listView.AdjustRealHeight(Application.GetRealHeight(23));
            // When the last row has been deleted the list is rebuilt, which shows the empty-state
            // image in its place.
            if (listView.ChildrenCount == 0)
            {
                InitSensorDevicesListInfo();
            }
        }

        private async void SetBypassStatu(ZoneDeviceListData sensorInfo, CommonDevice device)
        {
            // The target state is the opposite of the current flag: 1 becomes 0 and any other
            // value becomes 1.
            int statu = sensorInfo.IsBypass == 1 ? 0 : 1;
            var ret = await RenvetoSafeguardLogic.Current.SetByPassStatuToSafety(this.zoonID, device, statu);
            if (!ret)
            {
                return;
            }
            // The local flag is updated only after the device accepts it, and the full rebuild
            // then redraws the tip and button text.
            sensorInfo.IsBypass = statu;
            InitSensorDevicesListInfo();
        }

        private void AddNewSensorDevice()
        {
            var devAlllist = GetCanAddSensorDevice();

            SelectDeviceForm form = new SelectDeviceForm();
            form.AddForm(devAlllist, new List<string>(), true, false);
            form.SetTitleText(Language.StringByID(R.@string.ID_Add_Select_Device));
           

            form.ActionSelectDeviceEx += async (List<CommonDevice> listDevice) => {
                // An empty selection just closes the picker.
                if (listDevice.Count == 0)
                {
                    form.CloseForm();
                    return;
                }
                //添加设备
                var ret = await RenvetoSafeguardLogic.Current.AddSensorDevice(this.zoonID, listDevice);
                // If the add fails, the picker stays open so the user can try again.
                if (ret)
                {
                    form.CloseForm();
                    InitSensorDevicesListInfo();
                }
            };
        }

        private List<CommonDevice> GetCanAddSensorDevice()
        {
            List<CommonDevice> lstTmp = new List<CommonDevice>();
            var lstAll = Shared.Common.LocalDevice.Current.listAllDevice;
            foreach (var item in lstAll)
            {
                // Only IAS zone devices qualify, and any device the logic already reports as an
                // existing sensor is left out.
                if (item.Type==DeviceType.IASZone && !RenvetoSafeguardLogic.Current.IsSensorDeviceExist(item))
                {
                    lstTmp.Add(item);
                }
            }
            return lstTmp;
        }

    }
}
