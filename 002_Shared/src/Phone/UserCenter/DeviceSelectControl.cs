/*
 * Shows one device as a selectable list row, with its icon, endpoint name, room name and a hidden
 * check mark on the right. The row stores only the device's main keys, and the device property
 * looks up the current device from them on every read. InitControl must run before the selection
 * state changes, because SetSelectStatu and SetUnselectStatu show and hide the btnSelect icon that
 * InitControl creates. When autoSelect is set, each click flips IsSelected.
 */
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 设备选择列表
    /// </summary>
    public class DeviceSelectControl : FrameRowControl
    {
        /// <summary>
        /// This resolves the device again from MainKeys on each access, so the row follows whatever
        /// LocalDevice holds now.
        /// </summary>
        public CommonDevice device
        {
            get 
            {
                return LocalDevice.Current.GetDevice(this.MainKeys);
            } // device
        }

        /// <summary>
        /// This holds the selection state. IsSelected compares it with StatuMode.SELECT.
        /// </summary>
        private StatuMode Statu;
        /// <summary>
        /// 使用户可选中当前
        /// </summary>
        private MostRightIconControl btnSelect;

        /// <summary>
        /// When this is false, setting IsSelected to false is ignored, so a selected row stays
        /// selected.
        /// </summary>
        public bool SelectCancel = true;
        public bool IsSelected
        {
            get
            {
                return this.Statu == StatuMode.SELECT;
            }
            // True always selects. False deselects only when SelectCancel allows it.
            set
            {
                if (!value)
                {
                    if (this.SelectCancel)
                    {
                        this.SetUnselectStatu();
                    }
                }
                else
                {
                    this.SetSelectStatu();
                }
            }
        }
        public DeviceSelectControl(CommonDevice i_device,bool autoSelect,int i_ChidrenYaxis = 0)
            : base(i_ChidrenYaxis)
        {
            // Only the main keys are kept, not the device object passed in.
            this.MainKeys = LocalDevice.Current.GetDeviceMainKeys(i_device);
            if (autoSelect)
            {
                this.ButtonClickEvent += delegate(object sender, MouseEventArgs e)
                {
                    // This toggles the selection and goes through the IsSelected setter, so the
                    // SelectCancel rule still applies.
                    this.IsSelected = this.Statu == StatuMode.SELECT ? false : true;
                }; // this.ButtonClickEvent
            }
        }
        /// <summary>
        /// 自定义初始化
        /// </summary>
        public void InitControl()
        {
            // The device icon uses size 81. The name and room labels below each use width 850.
            IconViewControl btnDeviceIcon = this.AddLeftIcon(81);
            LocalDevice.Current.SetDeviceIconToControl(btnDeviceIcon, this.device);

            string txtName = LocalDevice.Current.GetDeviceEpointName(this.device);
            this.AddTopView(txtName, 850, true);
            // 展示房间名称
            string txtRoom = RenvetoRoomLogic.Current.GetRoomNameByDevice(this.device);
            this.AddBottomView(txtRoom, 850, true);

            // The check icon starts hidden and only becomes visible while the row is selected.
            this.btnSelect = this.AddMostRightEmptyIcon(58, 58);
            this.btnSelect.Visible = false;
            this.btnSelect.UnSelectedImagePath = "Item/ItemSelected.png";
        }

        /// <summary>
        /// 设置选择状态
        /// </summary>
        private void SetSelectStatu()
        {
            // Selecting a row that is already selected does nothing.
            if (this.Statu == StatuMode.SELECT)
            {
                return;
            }
            this.btnSelect.Visible = true;
            this.Statu = StatuMode.SELECT;
        }

        private void SetUnselectStatu()
        {
            // Returns when the row is not selected; only a selected row is updated.
            if (this.Statu != StatuMode.SELECT)
            {
                return;
            }
            this.btnSelect.Visible = false;
            this.Statu = StatuMode.UN_SELECT;
        }
    } // DeviceSelectControl
}
