/*
 * Shows one row with a device's function type (switch, socket or light) and lets the user change
 * it. The creator sets SetCanSelect and then calls InitControl, which reads that flag to decide
 * whether the row gets an arrow and a click handler. A click lists the three types in a
 * BottomItemSelectForm. A new choice is sent to the gateway on a worker thread. The device is
 * changed, saved and queued for backup only when the gateway accepts it, and then the label and
 * FinishSelectEvent are updated on the main thread. listFunctionType and listTextId are matched by
 * index throughout.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 设备功能类型(开关/插座/灯光)的行控件，点击后选择新的类型并发送给网关
    /// </summary>
    public class DeviceFunctionTypeRowControl : FrameRowControl
    {
        #region 变量
        /// <summary>
        /// 选择了新的功能类型的回调(参数为选择的索引)
        /// </summary>
        public Action<int> FinishSelectEvent;
        /// <summary>
        /// 能否选择(false时只显示)
        /// </summary>
        public bool SetCanSelect = true;
        /// <summary>
        /// 当前功能类型的文本
        /// </summary>
        public string Text
        {
            // Empty until InitControl has created btnFunction.
            get { return btnFunction == null ? string.Empty : btnFunction.Text; }
        }
        /// <summary>
        /// 这个设备能否切换功能类型
        /// </summary>
        public bool CanShowRow
        {
            get
            {
                // Only OnOffOutput and AirSwitch devices qualify. A null device gives false.
                return device != null && (device.Type == DeviceType.OnOffOutput || device.Type == DeviceType.AirSwitch);
            }
        }
        /// <summary>
        /// 设备
        /// </summary>
        private CommonDevice device;
        /// <summary>
        /// 功能类型的文本控件
        /// </summary>
        private NormalViewControl btnFunction;
        /// <summary>
        /// 可选的功能类型
        /// </summary>
        private List<DeviceFunctionType> listFunctionType = new List<DeviceFunctionType> { DeviceFunctionType.A开关, DeviceFunctionType.A插座, DeviceFunctionType.A灯光 };
        /// <summary>
        /// 功能类型的文本ID(与listFunctionType一一对应)
        /// </summary>
        private List<int> listTextId = new List<int> { 15665, 15666, 15071 };
        #endregion

        #region 初始化
        /// <summary>
        /// 设备功能类型的行控件
        /// </summary>
        /// <param name="i_device">设备</param>
        /// <param name="i_ChidrenYaxis">子控件Y轴偏移量</param>
        public DeviceFunctionTypeRowControl(CommonDevice i_device, int i_ChidrenYaxis = 0) : base(i_ChidrenYaxis)
        {
            device = i_device;
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        public void InitControl()
        {
            AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uFunctionType), 400);
            // The arrow and the click handler are both added only when selection is allowed.
            if (SetCanSelect)
            {
                AddRightArrow();
            }
            // A function type missing from listFunctionType shows an empty label, because
            // GetFunctionTypeText returns string.Empty for it.
            btnFunction = AddMostRightView(GetFunctionTypeText(device.DfunctionType), 500);
            if (!SetCanSelect)
            {
                // A display-only row turns off its click status and gets no click handler.
                UseClickStatu = false;
                return;
            }
            ButtonClickEvent += (sender, e) =>
            {
                ShowSelectFunctionType();
            };
        }
        #endregion

        #region 选择功能类型
        /// <summary>
        /// 显示功能类型的选择界面
        /// </summary>
        private void ShowSelectFunctionType()
        {
            var listText = new List<string>();
            foreach (int textId in listTextId)
            {
                listText.Add(Language.StringByID(textId));
            }
            var form = new BottomItemSelectForm();
            // SelectRowCanCancel is false, so tapping the selected row again does not clear the
            // selection.
            form.SelectRowCanCancel = false;
            // The current type's index pre-selects its row. The index is -1 when the device's type
            // is none of the three.
            form.AddForm(Language.StringByID(R.MyInternationalizationString.uSelectFunctionType), listText, null, listFunctionType.IndexOf(device.DfunctionType));
            form.FinishSelectEvent += (index) =>
            {
                // A negative index or the same type as now sends nothing to the gateway.
                if (index < 0 || listFunctionType[index] == device.DfunctionType)
                {
                    return;
                }
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    // The progress bar is shown and closed around the blocking gateway call on the
                    // worker thread.
                    ProgressBar.Show();
                    bool result = LocalDevice.Current.SendDeviceFunctionTypeToGateway(device, listFunctionType[index]);
                    ProgressBar.Close();
                    // On failure the device stays unchanged and only a tip is shown, on the main
                    // thread.
                    if (!result)
                    {
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            var msgContr = new ShowMsgControl(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.uSetDeviceFunctionTypeFail));
                            msgContr.Show();
                        });
                        return;
                    }
                    // The local type is changed only after the gateway accepted it, so the device
                    // file never records a type the gateway rejected.
                    device.DfunctionType = listFunctionType[index];
                    device.ReSave();
                    // Queues the re-saved device file for automatic backup.
                    RenvetoAutoBackupLogic.AddOrEditorFile(device.FilePath);
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        // The label and the callback are updated on the main thread because this
                        // code runs on the worker thread.
                        btnFunction.Text = GetFunctionTypeText(device.DfunctionType);
                        FinishSelectEvent?.Invoke(index);
                    });
                });
            };
        }

        /// <summary>
        /// 功能类型的文本
        /// </summary>
        private string GetFunctionTypeText(DeviceFunctionType functionType)
        {
            int index = listFunctionType.IndexOf(functionType);
            // Example: A插座 is at index 1 in listFunctionType, so its text comes from
            // listTextId[1].
            return index == -1 ? string.Empty : Language.StringByID(listTextId[index]);
        }
        #endregion

        #region UI主线程方法
        /// <summary>
        /// 在UI x线程中使用，从父元素移除
        /// </summary>
        public override void RemoveFromParent()
        {
            // Clears the callback before removal, so a gateway reply that finishes later can no
            // longer invoke it.
            FinishSelectEvent = null;
            base.RemoveFromParent();
        }
        #endregion
    }
}
