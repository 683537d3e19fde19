/*
 * Lets the user pick, from a given device list, which devices become alarm targets of one zone and
 * what each of them should do. Devices that are already alarm targets of the zone get no row.
 * Tapping a row opens a status form chosen by device type, and the task list it returns is kept in
 * dicSaveDevice under the device's main key. The Finish button turns every stored entry into an
 * AlarmActionObj and sends them all in one call, closing the form on success. ShowForm must run
 * first, because row building reads the zone id and device list it stores.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZigBee.Device;
using Shared.Common;
using static ZigBee.Device.Safeguard;

namespace Shared.Phone.UserCenter.Safety
{
    public class AlarmTargetAddDeviceForm : EditorCommonForm
    {
        /// <summary>
        /// Pending choice for one device: the address and endpoint copied into the outgoing action,
        /// plus the tasks picked in the status form.
        /// </summary>
        private class TaskInfoData
        {
            public string MacAddress = string.Empty;
            public int    Epoint;
            public List<TaskListInfo> listInfos = new List<TaskListInfo>();
        }

        /// <summary>
        /// One entry per device main key. A new selection for the same device replaces the old one,
        /// and an empty selection removes it, so only devices with at least one task are sent.
        /// </summary>
        private Dictionary<string, AlarmTargetAddDeviceForm.TaskInfoData> dicSaveDevice = new Dictionary<string, AlarmTargetAddDeviceForm.TaskInfoData>();

        private VerticalListControl listView;
        private int zoonID;
        private List<CommonDevice> listAllDevice;
        /// <summary>
        /// Both fields are set before the body is built, because InitMiddleFrame reads them.
        /// </summary>
        public void ShowForm(int i_zoonID, string i_deviceText, List<CommonDevice> i_listDevice)
        {
            this.zoonID = i_zoonID;
            this.listAllDevice = i_listDevice;


            this.SetTitleText(i_deviceText);
            this.InitMiddleFrame(i_deviceText);
        }

        private void InitMiddleFrame(string titleText)
        {
            this.ClearBodyFrame();

            FrameLayout frameBack = new FrameLayout();
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            frameBack.Height = Application.GetRealHeight(8);
            bodyFrameLayout.AddChidren(frameBack);

            

            this.listView = new VerticalListControl(12);
            this.listView.Y = frameBack.Bottom;
            this.listView.BackgroundColor = UserCenterColor.Current.White;
            this.listView.Height = this.bodyFrameLayout.Height - frameBack.Bottom;
            this.bodyFrameLayout.AddChidren(this.listView);

            BottomClickButton btnNext = new BottomClickButton(907);
            btnNext.TextID = R.MyInternationalizationString.uFinish;
            this.bodyFrameLayout.AddChidren(btnNext);
            btnNext.ButtonClickEvent += (sender, e) =>
                {
                    this.DoSaveSelectDeviceAsync();
                };


            RenvetoThreadLogic.Current.RunMainInThread(() => {

                // Index of the last element of the full list; only that element's row omits the
                // bottom line. Example: with three devices totalCount is 2, so indices 0 and 1 get
                // a line and index 2 does not.
                int totalCount = this.listAllDevice.Count - 1;
                for (int i = 0; i < this.listAllDevice.Count; i++)
                {
                    if (!RenvetoSafeguardLogic.Current.IsAlarmDeviceExist(this.zoonID, this.listAllDevice[i]))
                    {
                        this.AddRowLayout(this.listAllDevice[i], i != totalCount);
                    }
                }



                // Runs after the loop so the adjustment sees every added row.
                this.listView.AdjustRealHeightByBottomButton(Application.GetRealHeight(23));
            }, ShowErrorMode.YES);
            
        }


        private void AddRowLayout(CommonDevice device, bool addLine)
        {
            // Computed once and captured by the click handler. AddAlarmSettionDataToMemory derives
            // the same key from the same device, so lookups and stores use the same entry.
            string strDeviceMainKey = LocalDevice.Current.GetDeviceMainKeys(device);
            

            FrameRowControl rowDevice = new FrameRowControl(listView.rowSpace / 2);
            this.listView.AddChidren(rowDevice);

            var iconDevice = rowDevice.AddLeftIcon(81);
            LocalDevice.Current.SetDeviceIconToControl(iconDevice, device);
            var txtDevice = rowDevice.AddLeftCaption(LocalDevice.Current.GetDeviceEpointName(device), 700);
            txtDevice.TextSize = 15;
            rowDevice.AddRightArrow();
            if (addLine)
            {
                rowDevice.AddBottomLine();
            }



            // Starts blank and shows the status text returned by the status form once a choice is
            // finished.
            var btnStatu = rowDevice.AddMostRightView(string.Empty, 500);
            rowDevice.ButtonClickEvent += (sender, e) =>
            {
                // Stays null when this device has no stored choice yet; otherwise the earlier task
                // list is handed to the status form.
                List<TaskListInfo> listTaskInfos = null;
                if (this.dicSaveDevice.ContainsKey(strDeviceMainKey))
                {
                    listTaskInfos = this.dicSaveDevice[strDeviceMainKey].listInfos;
                }


                // Dimmable and color dimmable lights and window coverings have their own status
                // forms; every other device type uses the switch form. All three report back
                // through FinishSelectEvent in the same way.
                if (device.Type == ZigBee.Device.DeviceType.DimmableLight || device.Type == ZigBee.Device.DeviceType.ColorDimmableLight)
                {
                    AlarmTargetStatuSelectLightForm formSelectStatu = new AlarmTargetStatuSelectLightForm();
                    formSelectStatu.AddForm(device, listTaskInfos);
                    formSelectStatu.FinishSelectEvent += (statuText, listInfo) =>
                        {
                            btnStatu.Text = statuText;
                            this.AddAlarmSettionDataToMemory(device, listInfo);
                        };
                }
                else if (device.Type == ZigBee.Device.DeviceType.WindowCoveringDevice)
                {
                    AlarmTargetStatuSelectCurtainForm formSelectStatu = new AlarmTargetStatuSelectCurtainForm();
                    formSelectStatu.AddForm(device, listTaskInfos);
                    formSelectStatu.FinishSelectEvent += (statuText, listInfo) =>
                    {
                        btnStatu.Text = statuText;
                        this.AddAlarmSettionDataToMemory(device, listInfo);
                    };
                }
                else
                {
                    AlarmTargetStatuSelectSwitchForm formSelectStatu = new AlarmTargetStatuSelectSwitchForm();
                    formSelectStatu.AddForm(device, listTaskInfos);
                    formSelectStatu.FinishSelectEvent += (statuText, listInfo) =>
                    {
                        btnStatu.Text = statuText;
                        this.AddAlarmSettionDataToMemory(device, listInfo);
                    };
                }
            };
        }

        /// <summary>
        /// Stores or clears the chosen tasks for one device. Null or empty input removes any entry.
        /// Otherwise a fresh TaskInfoData replaces the old entry and its own list is filled with
        /// the given items, so later changes to the caller's list object do not change what is
        /// stored.
        /// </summary>
        private void AddAlarmSettionDataToMemory(CommonDevice device, List<TaskListInfo> listInfo)
        {
            string strDeviceMainKey = LocalDevice.Current.GetDeviceMainKeys(device);

            if (listInfo == null || listInfo.Count == 0)
            {
                if (this.dicSaveDevice.ContainsKey(strDeviceMainKey))
                {
                    this.dicSaveDevice.Remove(strDeviceMainKey);
                }
            }
            else
            {
                var newData = new TaskInfoData();
                this.dicSaveDevice[strDeviceMainKey] = newData;
                newData.MacAddress = device.DeviceAddr;
                newData.Epoint = device.DeviceEpoint;
                newData.listInfos.AddRange(listInfo);
            }
        }

        /// <summary>
        /// With nothing chosen the form just closes without a call. Otherwise each stored entry
        /// becomes one action with Type 0 and its task list, and all actions go out in one request.
        /// If the request reports failure, the form stays open with the choices intact.
        /// </summary>
        private async void DoSaveSelectDeviceAsync()
        {
            if (this.dicSaveDevice.Count == 0)
            {
                this.CloseForm();
                return;
            }


            List<AlarmActionObj> listAction = new List<AlarmActionObj>();
            foreach (var v in this.dicSaveDevice.Values)
            {
                var action = new AlarmActionObj();
                action.DeviceAddr = v.MacAddress;
                action.Epoint = v.Epoint;
                action.Type = 0;
                action.TaskList = v.listInfos;
                listAction.Add(action);
            }



            if (await RenvetoSafeguardLogic.Current.AddAlarmTagetToSafety(this.zoonID, listAction))
            {
                this.CloseForm();
            }
        }
    }
}
