/*
 * Shows a colour-temperature light as a row with one on/off switch. A tap on the row opens one of
 * two detail cards. The switch logic matches the colour light row: Level is read by reflection, a
 * virtual home edits only the local model, and a real home marks the row, starts the response
 * check and sends commands. Status polling requests colour-temperature attributes except in a
 * virtual home.
 */
using System;

using ZigBee.Device;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.Category.Controls
{
    public class DeviceColorTemperatureRowControl : DeviceRowCommon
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
                // Reflection on Level: the concrete device type must have a Level field, or the
                // click throws.
                Int32 tmpLevel = Convert.ToInt32(i_device.GetType().InvokeMember("Level", System.Reflection.BindingFlags.GetField, null, i_device, null));
                // In a virtual home OnOffStatus is toggled locally. If the light is turned on
                // while Level is 0, Level is also set to 100.
                if (Config.Instance.Home.IsVirtually)
                {
                    ((LightBase)i_device).OnOffStatus = btnSwitch.IsSelected ? 0 : 1;
                    if (((LightBase)i_device).OnOffStatus == 1 && tmpLevel == 0)
                    {
                        i_device.GetType().InvokeMember("Level", System.Reflection.BindingFlags.SetField, null, i_device, new Object[] { 100 });
                    }
                    this.RefreshControlInfo(device);
                    return;
                }

                // The row is marked with the target state at once. StartCheckResponeResult gets
                // true when the light is being switched off.
                Boolean willOpen = (btnSwitch.IsSelected == false);
                this.SetRowOpenStatu(willOpen);
                this.StartCheckResponeResult(willOpen == false);
                if (willOpen)
                {
                    this.SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.uOpen1));
                    // If Level is 0, switching on sends SetLevel(255) and returns. It skips
                    // SwitchControl(1) and the delayed level request.
                    if (tmpLevel == 0)
                    {
                        i_device.GetType().InvokeMember("SetLevel", System.Reflection.BindingFlags.InvokeMethod, null, i_device, new Object[] { 255 });
                        return;
                    }
                    i_device.SwitchControl(1);
                    // After SwitchControl(1), a background thread sleeps 300 ms and then asks for
                    // the level status.
                    RenvetoThreadLogic.Current.RunThread(new Action(delegate
                    {
                        System.Threading.Thread.Sleep(300);
                        RenvetoDeviceAttributeLogic.Current.SendLevelStatuComand(i_device);
                    }));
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
                // The stored device decides which card to show: mini lights get
                // DeviceMiniLightDetailCardForm, and all others get the colour-temperature card.
                // Both are 965 by 1466 and link back to this row.
                if (Shared.Common.LocalDevice.Current.IsMiniLight(device) == false)
                {
                    MainPage.ControlForm.DeviceColorTemperatureLightDetailCardForm form = new MainPage.ControlForm.DeviceColorTemperatureLightDetailCardForm();
                    form.RowOrCardControl = this;
                    form.AddForm(i_device, base.nowSelectRoom, 965, 1466);
                    form.FormCloseEvent += CardDetailInfoBackEvent;
                }
                else
                {
                    MainPage.ControlForm.DeviceMiniLightDetailCardForm form = new MainPage.ControlForm.DeviceMiniLightDetailCardForm();
                    form.RowOrCardControl = this;
                    form.AddForm(i_device, base.nowSelectRoom, 965, 1466);
                    form.FormCloseEvent += CardDetailInfoBackEvent;
                }
            };
        }

        /// <summary>
        /// 检查设备开关状态
        /// </summary>
        /// <returns></returns>
        public override Boolean CheckIsOpenStatu(CommonDevice i_device)
        {
            // The cast means the device must derive from LightBase. The light is on only when
            // OnOffStatus equals 1.
            return ((LightBase)i_device).OnOffStatus == 1;
        }

        /// <summary>
        /// 发送设备状态请求
        /// </summary>
        public override void SendStatuComand()
        {
            if (Config.Instance.Home.IsVirtually) { return; }
            if (CheckCanSendStatuComand())
            {
                RenvetoDeviceAttributeLogic.Current.SendColorTemperatureLightStatuComand(device);
            }
        }

        #endregion
    }
}
