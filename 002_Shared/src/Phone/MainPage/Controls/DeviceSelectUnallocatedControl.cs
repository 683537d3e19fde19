/*
 * Shows one device as a selectable row: a round icon, the device's endpoint name, a check mark on
 * the right, and a bottom divider line. Selection is kept in a private status field. The
 * IsSelected setter switches the icon, name, icon background colour, and check mark together. It
 * does nothing when the row is already in the requested state.
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;
using ZigBee.Device;

namespace Shared.Phone.MainPage.Controls {
    public class DeviceSelectUnallocatedControl : FrameRowControl {
        public DeviceSelectUnallocatedControl (int i_ChidrenYaxis = 0) : base (i_ChidrenYaxis) {
            // Only the top-left corner is rounded, with a radius of 58 in design height units.
            this.SetCornerWithSameRadius (Application.GetRealHeight (58), RENVETOUtils.RectCornerTopLeft);
        }

        /// <summary>
        /// Each child's Y is shifted by chidrenYaxis when it is non-zero. This offsets the row's
        /// contents without moving the row itself.
        /// </summary>
        public void InitControl (CommonDevice i_device) {
            this.device = i_device;
 
            this.frameIconBackGroud = new FrameLayout ();
            this.frameIconBackGroud.Height = GetPictrueRealSize (112);
            this.frameIconBackGroud.Width = GetPictrueRealSize (112);
            this.frameIconBackGroud.Gravity = Gravity.CenterVertical;
            this.frameIconBackGroud.X = Application.GetRealWidth(46);
            this.frameIconBackGroud.Radius = (uint) GetPictrueRealSize (56);
            this.frameIconBackGroud.BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor;
            this.AddChidren (this.frameIconBackGroud, ChidrenBindMode.NotBind);
            if (chidrenYaxis != 0) {
                frameIconBackGroud.Y = frameIconBackGroud.Y + chidrenYaxis;
            }

            this.btnDeviceIcon = new IconViewControl (78, true);
            this.btnDeviceIcon.Gravity = Gravity.Center;

            LocalDevice.Current.SetDeviceIconToControl (this.btnDeviceIcon, i_device);
            this.frameIconBackGroud.AddChidren (this.btnDeviceIcon);
            // The bind mode changes only after the icon is inside the background frame, so the
            // frame and its icon respond as part of the row.
            this.ChangedChidrenBindMode (frameIconBackGroud, ChidrenBindMode.BindEvent);

            // The name takes the row's full height and is centred vertically. It starts at X 181,
            // the same as the divider line below it.
            this.btnDeviceName = new NormalViewControl (Application.GetRealWidth(600), this.Height, false);
            this.btnDeviceName.X = Application.GetRealWidth (181);
            this.btnDeviceName.Text = LocalDevice.Current.GetDeviceEpointName (i_device);
            this.btnDeviceName.SelectedTextColor = ZigbeeColor.Current.GXCTextSelectedColor;
            this.btnDeviceName.Gravity = Gravity.CenterVertical;
            this.AddChidren (this.btnDeviceName, ChidrenBindMode.BindEvent);
            if (chidrenYaxis != 0) {
                btnDeviceName.Y = btnDeviceName.Y + chidrenYaxis;
            }

            this.btnSelect = new MostRightIconControl (70, 70);
            this.btnSelect.X = Application.GetRealWidth(895);
            this.btnSelect.UseClickStatu = false;
            this.btnSelect.UnSelectedImagePath = "Room/ItemUnSelected_Black.png";
            this.btnSelect.SelectedImagePath = "Room/ItemSelected.png";
            this.AddChidren (this.btnSelect, ChidrenBindMode.NotBind);
            this.btnSelect.InitControl ();
            // The check mark is first added with NotBind, so InitControl can build its inner icon,
            // and only then switched to BindEvent.
            this.ChangedChidrenBindMode (btnSelect, ChidrenBindMode.BindEvent);
            if (chidrenYaxis != 0) {
                // Only the inner icon is moved, because that is the part the vertical offset
                // applies to.
                btnSelect.btnIcon.Y = btnSelect.btnIcon.Y + chidrenYaxis;
            }

            var btnBack = new NormalViewControl (Application.GetRealWidth(835), ControlCommonResourse.BottomLineHeight, false);
            btnBack.X = Application.GetRealWidth(181);
            // The divider sits on the row's bottom edge, starting at X 181, so it lines up under
            // the name and not under the icon.
            btnBack.Y = this.Height - ControlCommonResourse.BottomLineHeight;
            btnBack.BackgroundColor = UserCenterColor.Current.ButtomLine;
            this.AddChidren (btnBack, ChidrenBindMode.NotBind);
        }

        public CommonDevice device;

        /// <summary>
        /// The selection state that IsSelected reads and the two Set methods write.
        /// </summary>
        StatuMode Statu;

        FrameLayout frameIconBackGroud;
        IconViewControl btnDeviceIcon;
        NormalViewControl btnDeviceName;
        MostRightIconControl btnSelect;

        /// <summary>
        /// Setting true or false goes through the guarded Set methods, so a repeated assignment
        /// leaves the controls untouched.
        /// </summary>
        public bool IsSelected {
            set {
                if (value == false) {
                    SetUnselectStatu ();
                } else {
                    this.SetSelectStatu ();
                }
            }
            get {
                return (this.Statu == StatuMode.SELECT) ? true : false;
            }
        }

        void SetSelectStatu () {
            // The early return skips redundant updates when the row is already selected.
            // SetUnselectStatu has the same guard.
            if (this.Statu == StatuMode.SELECT) {
                return;
            }

            this.btnDeviceIcon.IsSelected = true;
            this.btnDeviceName.IsSelected = true;
            this.frameIconBackGroud.BackgroundColor = ZigbeeColor.Current.GXCSelectedBackgroundColor;
            this.btnSelect.IsSelected = true;
            this.Statu = StatuMode.SELECT;
        }

        void SetUnselectStatu () {
            if (this.Statu == StatuMode.UN_SELECT) {
                return;
            }

            this.btnDeviceIcon.IsSelected = false;
            this.btnDeviceName.IsSelected = false;
            this.frameIconBackGroud.BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor;
            this.btnSelect.IsSelected = false;
            this.Statu = StatuMode.UN_SELECT;
        }
    }
}
