/*
 * Shows a heading and a list of devices given by their keys, in the order of the keys. Each key is
 * resolved through LocalDevice, and keys with no matching device produce no row. Rows show the
 * device's icon and endpoint name, drawn gray when the device is reported offline, and do not
 * react to taps.
 */
using Android.Views;
using System;
using System.Collections.Generic;
using int32_t = System.Int32;

// ReSharper disable once CheckNamespace
namespace Shared.Phone.UserCenter.Residence
{
    /// <summary>
    /// 查看配房中的所有设备列表
    /// </summary>
    public class LookRoomDeviceListForm : EditorCommonForm
    {
        /// <summary>
        /// 显示窗体的内容
        /// </summary>
        /// <param name="titleName">配房窗体标题名称</param>
        /// <param name="detailTile">列表标头</param>
        /// <param name="listDevice">设备的主键</param>
        public void ShowForm(string titleName, string detailTile, List<string> listDevice)
        {
            this.SetTitleText(titleName);
            this.InitMiddleFrame(detailTile, listDevice);
        }

        /// <summary>
        /// Builds a white header strip holding detailTile and, below it, the list filling the
        /// remaining height.
        /// </summary>
        private void InitMiddleFrame(string detailTile, List<string> listDevice)
        {
            this.ClearBodyFrame();

            var layoutControl = new FrameLayout();
            layoutControl.BackgroundColor = UserCenterColor.Current.White;
            layoutControl.Height = Application.GetRealHeight(115);
            this.bodyFrameLayout.AddChidren(layoutControl);

            var txtName = new NormalViewControl(800, 60, true);
            txtName.Y = Application.GetRealHeight(49);
            txtName.X = ControlCommonResourse.XXLeft;
            txtName.TextSize = 15;
            txtName.TextColor = UserCenterColor.Current.TextColor2;
            txtName.Text = detailTile;
            layoutControl.AddChidren(txtName);

            // 加设备列表
            var listView = new VerticalListControl(23);
            listView.Y = layoutControl.Bottom;
            listView.Height = this.bodyFrameLayout.Height - layoutControl.Height;
            listView.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(listView);
            // Rows are created inside RunMainInThread; the list height is adjusted once, after all
            // rows are added.
            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                for (int32_t i = 0; i < listDevice.Count; i++)
                {
                    var device = Shared.Common.LocalDevice.Current.GetDevice(listDevice[i]);
                    if (device != null)
                    {
                        // The bottom line is decided by position in the key list, so the row for
                        // the last key gets none.
                        this.AddDeviceRow(listView, device, i != listDevice.Count - 1);
                    }

                }
                listView.AdjustRealHeight(Application.GetRealHeight(23), true);
            }, ShowErrorMode.YES);
        }

        private void AddDeviceRow(VerticalListControl listView, ZigBee.Device.CommonDevice device, bool addLine)
        {
            var frameRow = new FrameRowControl(listView.rowSpace / 2);
            // Click feedback is off because the rows have no click handler.
            frameRow.UseClickStatu = false;
            listView.AddChidren(frameRow);
            var icon = frameRow.AddLeftIcon(81);
            Shared.Common.LocalDevice.Current.SetDeviceIconToControl(icon, device);
            var txtName = frameRow.AddLeftCaption(Shared.Common.LocalDevice.Current.GetDeviceEpointName(device), 700, true);
            txtName.TextSize = 15;
            // Offline devices keep their row, but the name turns gray.
            if (!Shared.Common.LocalDevice.Current.CheckDeviceIsOnline(device, true))
            {
                txtName.TextColor = UserCenterColor.Current.TextGrayColor1;
            }
            if (addLine)
            {
                frameRow.AddBottomLine();
            }
        }
    }
}
