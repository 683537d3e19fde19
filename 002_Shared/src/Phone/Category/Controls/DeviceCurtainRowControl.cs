/*
 * Shows a curtain or roller shade as a row with open, stop and close buttons, and opens the
 * curtain detail card when the row is tapped. In a real home the buttons send
 * CurtainUpDownStopControl codes 0, 2 and 1. In a virtual home, open and close just set the lift
 * percentage to 100 or 0. The open and close icons follow the device's WcdType.
 * RefreshIconControlImage caches the last WcdType it applied, and SendStatuComand asks the device
 * for that type while it is still -1.
 */
using System;

using Shared.Common;
using ZigBee.Device;
using Shared.Phone.UserCenter;
using Android.Views;

namespace Shared.Phone.Category.Controls
{
    public class DeviceCurtainRowControl : DeviceRowCommon
    {
        #region Fields

        /// <summary>
        /// These are created in InitControl. A null btnOpen tells RefreshIconControlImage the
        /// buttons do not exist yet.
        /// </summary>
        private MostRightIconControl btnOpen;
        private MostRightIconControl btnStop;
        private MostRightIconControl btnClose;

        #endregion

        #region Events & Methods

        /// <summary>
        /// 初始化Control
        /// </summary>
        /// <param name="i_device"></param>
        /// <param name="i_nowSelectRoom"></param>
        public override void InitControl(CommonDevice i_device, Room i_nowSelectRoom)
        {
            base.InitControl(i_device, i_nowSelectRoom);
            AddDetailInfoEvent(i_device);
            btnOpen = new MostRightIconControl(69, 69);
            btnOpen.btnIcon.UseClickStatu = true;
            this.frameTable.AddChidren(btnOpen);
            btnOpen.InitControl();
            btnOpen.X = Application.GetRealWidth(625) - btnOpen.XOffset;
            btnOpen.ButtonClickEvent += delegate {
                // In a virtual home, open sets the lift to 100, so CheckIsOpenStatu reports open.
                // The base refresh is called directly, which leaves the icons alone; they depend
                // only on WcdType.
                if (Config.Instance.Home.IsVirtually)
                {
                    ((Rollershade)i_device).WcdCurrentPositionLiftPercentage = 100;
                    base.RefreshControlInfo(i_device);
                    return;
                }

                ((Rollershade)i_device).CurtainUpDownStopControl(0);
            };

            btnStop = new MostRightIconControl(69, 69);
            btnStop.btnIcon.UseClickStatu = true;
            // The stop images are fixed and set before InitControl. The open and close images are
            // set later by RefreshIconControlImage.
            btnStop.UnSelectedImagePath = "RollerShade/Stop.png";
            btnStop.SelectedImagePath = "RollerShade/StopSelected.png";
            this.frameTable.AddChidren(btnStop);
            btnStop.InitControl();
            btnStop.X = Application.GetRealWidth(769) - btnOpen.XOffset;
            btnStop.ButtonClickEvent += delegate {
                // Stop has no virtual-home behaviour; it sends code 2 only in a real home.
                if (Config.Instance.Home.IsVirtually == false)
                {
                    ((Rollershade)i_device).CurtainUpDownStopControl(2);
                }
            };

            btnClose = new MostRightIconControl(69, 69);
            btnClose.btnIcon.UseClickStatu = true;
            this.frameTable.AddChidren(btnClose);
            btnClose.InitControl();
            btnClose.X = Application.GetRealWidth(896) - btnOpen.XOffset;
            btnClose.ButtonClickEvent += delegate {
                // In a virtual home, close sets the lift to 0, so the row reads as closed.
                if (Config.Instance.Home.IsVirtually)
                {
                    ((Rollershade)i_device).WcdCurrentPositionLiftPercentage = 0;
                    base.RefreshControlInfo(i_device);
                    return;
                }

                ((Rollershade)i_device).CurtainUpDownStopControl(1);
            };

            RefreshIconControlImage(i_device);
        }

        /// <summary>
        /// 添加细节信息被点击的事件
        /// </summary>
        /// <param name="i_device"></param>
        private void AddDetailInfoEvent(CommonDevice i_device)
        {
            this.frameTable.ButtonClickEvent += delegate
            {
                // Each tap creates a new 965 by 1316 card linked back to this row.
                MainPage.ControlForm.DeviceCurtainDetailCardForm form = new MainPage.ControlForm.DeviceCurtainDetailCardForm();
                form.RowOrCardControl = this;
                form.AddForm(i_device, base.nowSelectRoom, 965, 1316);
                form.FormCloseEvent += CardDetailInfoBackEvent;
            };
        }

        /// <summary>
        /// 检查设备开关状态
        /// </summary>
        /// <returns></returns>
        public override Boolean CheckIsOpenStatu(CommonDevice i_device)
        {
            // Any positive lift counts as open. For example, 30 is open and only 0 is closed.
            return ((Rollershade)i_device).WcdCurrentPositionLiftPercentage > 0;
        }

        /// <summary>
        /// 发送设备状态请求
        /// </summary>
        public override void SendStatuComand()
        {
            if (Config.Instance.Home.IsVirtually) { return; }

            if (CheckCanSendStatuComand())
            {
                RenvetoDeviceAttributeLogic.Current.SendCurtainStatuComand(device);
            }

            // This check runs even when CheckCanSendStatuComand declined the status request, so an
            // unknown type is re-read on every poll until it is known.
            if (((Rollershade)device).WcdType == -1)
            {
                ((Rollershade)device).ReadWcdType();
            }
        }

        public override void RefreshControlInfo(CommonDevice i_device)
        {
            RefreshIconControlImage(i_device);
            base.RefreshControlInfo(i_device);
        }

        private void RefreshIconControlImage(CommonDevice i_device)
        {
            if (btnOpen == null)
            {
                return;
            }
            // The device's WcdType is compared with the cached value, and the images are
            // reassigned only when it changes.
            Int32 wcdType = ((Rollershade)i_device).WcdType;
            if (WcdType == wcdType)
            {
                return;
            }
            WcdType = wcdType;
            // Type 0 gets up and down arrows; every other value, including -1, gets open and close
            // images.
            if (WcdType == 0)
            {
                btnOpen.UnSelectedImagePath = "RollerShade/Up.png";
                btnOpen.SelectedImagePath = "RollerShade/UpSelected.png";
                btnClose.UnSelectedImagePath = "RollerShade/Down.png";
                btnClose.SelectedImagePath = "RollerShade/DownSelected.png";
            }
            else
            {
                btnOpen.UnSelectedImagePath = "RollerShade/Open.png";
                btnOpen.SelectedImagePath = "RollerShade/OpenSelected.png";
                btnClose.UnSelectedImagePath = "RollerShade/Close.png";
                btnClose.SelectedImagePath = "RollerShade/CloseSelected.png";
            }
        }
        /// <summary>
        /// The cache starts at -2. The device values -1 and 0 both differ from it, so the first
        /// call with buttons present always sets the images.
        /// </summary>
        private Int32 WcdType = -2;
        #endregion
    }
}
