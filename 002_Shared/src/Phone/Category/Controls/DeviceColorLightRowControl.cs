/*
 * Shows a dimmable colour light as a row with one on/off switch, and opens the colour light detail
 * card when the row is tapped. The switch handler first reads Level. In a virtual home it then
 * edits only the local model. Otherwise it marks the row, starts the base class's response check,
 * and sends commands. The row counts as on when OnOffStatus is 1, and status polling requests
 * dimmable light attributes except in a virtual home.
 */
using System;

using Android.Graphics;
using ZigBee.Device;
using Shared.Common;
using Shared.Phone.UserCenter;
using Android.Runtime;

namespace Shared.Phone.Category.Controls
{
    public class DeviceColorLightRowControl : DeviceRowCommon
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
                // Level is read by reflection, so the device type must expose a readable Level
                // field or this throws before anything is sent.
                Int32 tmpLevel = Convert.ToInt32(i_device.GetType().InvokeMember("Level", System.Reflection.BindingFlags.GetField, null, i_device, null));

                // In a virtual home the switch flips OnOffStatus. If a light with Level 0 is
                // turned on, Level is set to 100 so it is not left on at zero.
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

                // willOpen is the opposite of the switch's current selection. The row shows the
                // new state before any reply arrives. StartCheckResponeResult receives true when
                // switching off.
                Boolean willOpen = (btnSwitch.IsSelected == false);
                this.SetRowOpenStatu(willOpen);
                this.StartCheckResponeResult(willOpen == false);

                if (willOpen)
                {
                    this.SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.uOpen1));
                    // For example, switching on with Level 0 sends only SetLevel(255) and returns.
                    // No SwitchControl(1) and no follow-up level request are sent.
                    if (tmpLevel == 0)
                    {
                        i_device.GetType().InvokeMember("SetLevel", System.Reflection.BindingFlags.InvokeMethod, null, i_device, new Object[] { 255 });
                        return;
                    }
                    i_device.SwitchControl(1);
                    // In every other switch-on case, a background thread waits 300 ms after
                    // SwitchControl(1) and then requests the level status.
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
                // Each tap builds a new 965 by 1316 card linked back to this row. Closing it runs
                // CardDetailInfoBackEvent.
                MainPage.ControlForm.DeviceColorLightDetailCardForm form = new MainPage.ControlForm.DeviceColorLightDetailCardForm(); 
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
            // The device must derive from LightBase, and only OnOffStatus 1 counts as on.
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
                RenvetoDeviceAttributeLogic.Current.SendDimmableLightStatuComand(device);
            }
        }

        #endregion
    }
}
