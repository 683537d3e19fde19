/*
 * Shows a drying rack as a list row with up, stop and down buttons, and opens a detail card when
 * the row itself is tapped. InitControl creates the three buttons in that order. It wires up to
 * AirerUpDownStopControl code 0, stop to code 2 and down to code 1, then sets the icon paths. The
 * base row's on/off look comes from CheckIsOpenStatu, and status polling is skipped in a virtual
 * home.
 */
using System;

using Shared.Common;
using ZigBee.Device;
using Shared.Phone.UserCenter;
using Android.Views;
using Android.Runtime;

namespace Shared.Phone.Category.Controls
{
    public class DeviceAirerRowControl : DeviceRowCommon
    {
        #region Fields

        /// <summary>
        /// These stay null until InitControl runs. RefreshIconControlImage checks btnOpen for null
        /// to tell whether the buttons exist yet.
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
            // Up sends code 0 even in a virtual home. It then calls the base refresh directly,
            // which skips this class's override, so the icon paths are not reassigned.
            btnOpen.ButtonClickEvent += delegate { ((ZigBee.Device.Airer)i_device).AirerUpDownStopControl(0); base.RefreshControlInfo(i_device); };

            btnStop = new MostRightIconControl(69, 69);
            btnStop.btnIcon.UseClickStatu = true;
            // The stop images are set here, before InitControl. The up and down images are set
            // only later, by RefreshIconControlImage.
            btnStop.UnSelectedImagePath = "Airer/StopOffline.png";
            btnStop.SelectedImagePath = "Airer/Stop.png";
            this.frameTable.AddChidren(btnStop);
            btnStop.InitControl();
            // All three buttons subtract btnOpen's XOffset. They are all built at the same 69 by
            // 69 size.
            btnStop.X = Application.GetRealWidth(769) - btnOpen.XOffset;
            btnStop.ButtonClickEvent += delegate
            {
                // Stop is the only button that does nothing in a virtual home, and it never
                // refreshes the row.
                if (Config.Instance.Home.IsVirtually == false)
                {
                    ((Airer)i_device).AirerUpDownStopControl(2);
                }
            };

            btnClose = new MostRightIconControl(69, 69);
            btnClose.btnIcon.UseClickStatu = true;
            this.frameTable.AddChidren(btnClose);
            btnClose.InitControl();
            btnClose.X = Application.GetRealWidth(896) - btnOpen.XOffset;
            btnClose.ButtonClickEvent += delegate { ((ZigBee.Device.Airer)i_device).AirerUpDownStopControl(1); base.RefreshControlInfo(i_device); };

            // Both buttons now exist, so this call assigns the up and down images.
            RefreshIconControlImage(i_device);
        }

        /// <summary>
        /// 添加细节信息被点击的事件
        /// </summary>
        /// <param name="i_device"></param>
        private void AddDetailInfoEvent(CommonDevice i_device)
        {
            // Each tap builds a new 965 by 1316 card that points back to this row. Closing the
            // card runs CardDetailInfoBackEvent.
            this.frameTable.ButtonClickEvent += delegate
            {
                MainPage.ControlForm.DeviceAirerDetailCardForm form = new MainPage.ControlForm.DeviceAirerDetailCardForm();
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
            Boolean isOpen = false;

            // This reads the stored device field, not the argument. The test is an OR, so
            // OnOffStatus 0 with DryOnOffStatus 1 still returns true.
            Airer airer = device as Airer;
            if (airer.OnOffStatus == 1 || airer.DryOnOffStatus == 1 || airer.WindOnOffStatus == 1 || airer.DisinfectOnOffStatus == 1)
            {
                isOpen = true;
            }

            return isOpen;
        }

        /// <summary>
        /// 发送设备状态请求
        /// </summary>
        public override void SendStatuComand()
        {
            if (Config.Instance.Home.IsVirtually)
            {
                return;
            }

            if (CheckCanSendStatuComand())
            {
                // Indexes 2, 3, 4 and 5 each go to SendAirerComand, so one poll makes four
                // requests.
                for (Int32 index = 2; index < 6; index++)
                {
                    Shared.Phone.UserCenter.RenvetoDeviceAttributeLogic.Current.SendAirerComand(device, index);
                }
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

            // These paths are fixed and do not depend on device state. They are reassigned on
            // every refresh.
            btnOpen.UnSelectedImagePath = "Airer/UpOffline.png";
            btnOpen.SelectedImagePath = "Airer/Up.png";
            btnClose.UnSelectedImagePath = "Airer/DownOffline.png";
            btnClose.SelectedImagePath = "Airer/Down.png";
        }
        #endregion
    }
}
