/*
 * Shows a relay, switch or socket as a row with one on/off switch. Tapping the row opens a detail
 * card whose height depends on the device's function type. In a virtual home the switch only flips
 * OnOffStatus and refreshes the row. Otherwise it marks the row, starts the response check and
 * sends SwitchControl 1 or 0.
 */
using System;

using ZigBee.Device;
using Shared.Common;
using Shared.Phone.UserCenter;
using Android.Runtime;

namespace Shared.Phone.Category.Controls
{
    public class DeviceRelayRowControl : DeviceRowCommon
    {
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
            MostRightIconControl btnSwitch = AddSwitchControl();
            btnSwitch.ButtonClickEvent += delegate {
                // A virtual home makes no network call. The local OnOffStatus is inverted from the
                // switch's selection, and the row redraws from it.
                if (Config.Instance.Home.IsVirtually)
                {
                    ((LightBase)i_device).OnOffStatus = btnSwitch.IsSelected ? 0 : 1;
                    RefreshControlInfo(device);
                    return;
                } 

                // The row is shown in its new state before the device answers.
                // StartCheckResponeResult gets true when switching off.
                Boolean willOpen = (btnSwitch.IsSelected == false);
                this.SetRowOpenStatu(willOpen);
                this.StartCheckResponeResult(willOpen == false);
                if (willOpen)
                {
                    this.SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.uOpen1));
                    i_device.SwitchControl(1);
                }
                else
                {
                    this.SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.Close));
                    i_device.SwitchControl(0);
                }
            };
        }

        /// <summary>
        /// 添加细节信息被点击的事件
        /// </summary>
        /// <param name="i_device"></param>
        private void AddDetailInfoEvent(CommonDevice i_device)
        {
            this.frameTable.ButtonClickEvent += delegate
            {
                // A.开关 and A插座 both get a 1290-high card; every other function type gets 1316.
                Int32 height = 0;
                if (i_device.DfunctionType == DeviceFunctionType.A开关)
                {
                    height = 1290;
                }
                else if (i_device.DfunctionType == DeviceFunctionType.A插座)
                {
                    height = 1290;
                }
                else
                {
                    height = 1316;
                }

                MainPage.ControlForm.DeviceRelayDetailCardForm form = new MainPage.ControlForm.DeviceRelayDetailCardForm();
                form.RowOrCardControl = this;
                form.AddForm(i_device, base.nowSelectRoom, 965, height);
                form.FormCloseEvent += CardDetailInfoBackEvent;
            };
        }

        /// <summary>
        /// 检查设备开关状态
        /// </summary>
        /// <returns></returns>
        public override Boolean CheckIsOpenStatu(CommonDevice i_device)
        {
            // Only devices derived from LightBase are expected, and the relay counts as on when
            // OnOffStatus is exactly 1.
            return ((LightBase)i_device).OnOffStatus == 1;
        }

        /// <summary>
        /// 发送设备状态请求
        /// </summary>
        public override void SendStatuComand()
        {
            // Polling is skipped in a virtual home; otherwise it requests light status when the
            // base check allows it.
            if (Config.Instance.Home.IsVirtually) { return; }

            if (CheckCanSendStatuComand())
            {
                RenvetoDeviceAttributeLogic.Current.SendLightStatuComand(device);
            }
        }

        #endregion

    }
}
