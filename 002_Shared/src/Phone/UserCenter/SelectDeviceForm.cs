/*
 * Device picker form: shows devices as selectable rows, pre-selects those whose main keys are in
 * the given list, and returns the selected devices through a callback on Finish. Rows are built on
 * the main thread after the list container is added. Finish reads the selection from the rows at
 * click time. ActionSelectDeviceEx, when set, takes precedence and leaves the form open; otherwise
 * the form closes and ActionSelectDevice is called once. With SelectOnlyOne, oldSelectRow tracks
 * the single selected row so that choosing another clears it.
 */
using System;
using System.Collections.Generic;
using Shared.Phone.UserView;
using Shared;
using Shared.Phone.UserCenter;
using ZigBee.Device;


namespace Shared.Phone.UserCenter
{
    public class SelectDeviceForm : EditorCommonForm
    {
        public Action<List<CommonDevice>> ActionSelectDevice;
        public Action<List<CommonDevice>> ActionSelectDeviceEx;
        private VerticalListControl listView;
        /// <summary>
        /// SelcetCancel controls whether pre-selected rows can be unselected; SelectOnlyOne makes
        /// the rows single-select.
        /// </summary>
        public void ShowForm(List<CommonDevice> i_listShowDevice, List<string> i_listSelectDevice,bool SelcetCancel = true,bool SelectOnlyOne = false)
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uSelectDevice));
            this.InitMiddleFrame(i_listShowDevice, i_listSelectDevice, SelcetCancel, SelectOnlyOne);
        }

        private void InitMiddleFrame(List<CommonDevice> i_listShowDevice, List<string> i_listSelectDevice, bool SelcetCancel, bool SelectOnlyOne)
        {
            ClearBodyFrame();
            // An empty device list shows a placeholder image and no Finish button, so neither
            // callback can run.
            if (i_listShowDevice.Count == 0)
            {
                ShowNotDataImage(bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.uNotHadAddTarget), "Item/NoFunction.png",683,392);
                return;
            }

            this.listView = new VerticalListControl(29);

            // The list is shifted up by 6 and made 6 taller, so it still reaches the bottom of the
            // body.
            listView.Y = Application.GetRealHeight(-6);
            listView.Height = bodyFrameLayout.Height + Application.GetRealHeight(6);
            listView.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(listView);


            //当真正去运行显示时，放到主线程中。 原来子线程中修改界面，上层会被卡住上传。再主线程中显示则会有设备不能及时销毁问题

            RenvetoThreadLogic.Current.RunMainInThread(delegate ()
            {
                // totalCount is the index of the last row; every row except the last gets a bottom
                // divider.
                int totalCount = i_listShowDevice.Count-1;
                for (int i = 0; i < i_listShowDevice.Count; i++)
                {
                    this.AddDeviceRow(i_listShowDevice[i], i_listSelectDevice, SelcetCancel, SelectOnlyOne,i != totalCount);
                }

                listView.AdjustRealHeightByBottomButton(Application.GetRealHeight(23), Application.GetRealHeight(6));
            }, ShowErrorMode.YES);


            //底部按钮
            BottomClickButton btnOK = new BottomClickButton(907);
            btnOK.TextID = R.MyInternationalizationString.uFinish;
            bodyFrameLayout.AddChidren(btnOK);
            btnOK.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
            {
                // The selection is read from the rows when Finish is pressed, so it includes every
                // tap made since the form was shown.
                List<CommonDevice> listDevice = this.GetListDeviceFromRow();
                if (ActionSelectDeviceEx != null)
                {
                    ActionSelectDeviceEx(listDevice);
                    return;
                }

                CloseForm();

                if (ActionSelectDevice != null)
                {
                    ActionSelectDevice(listDevice);
                    // Cleared after one use, so another Finish tap does not call it again.
                    ActionSelectDevice = null;
                }
            };
        }

        private void AddDeviceRow(CommonDevice device, List<string> i_listSelectDevice, bool SelcetCancel, bool SelectOnlyOne,bool addLine)
        {
            string strDeviceMainKeys = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(device);

            DeviceSelectControl row = new DeviceSelectControl(device, !SelectOnlyOne,listView.rowSpace / 2);
            row.MainKeys = strDeviceMainKeys;
            listView.AddChidren(row);

            row.InitControl();

            if(addLine)
            {
                row.AddBottomLine();
            }

            string strDeviceMainKeys2 = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(device);
            // Pre-selection is matched by the device's main keys string. SelectCancel is set only
            // on these pre-selected rows; all other rows keep their default.
            if (i_listSelectDevice.Contains(strDeviceMainKeys2))
            {
                row.SelectCancel = SelcetCancel;
                row.IsSelected = true;

                if (SelectOnlyOne)
                {
                    this.oldSelectRow = row;
                }
            }

            if (SelectOnlyOne)
            {
                // The tapped row toggles first. If a different row was selected, that row is
                // cleared and forgotten. For example, with A selected, tapping B selects B, clears
                // A and remembers B. Tapping B again toggles B but leaves oldSelectRow pointing at
                // it, because the keys match.
                row.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
                {
                    row.IsSelected = !row.IsSelected;
                    if(this.oldSelectRow != null)
                    {
                        if (this.oldSelectRow.MainKeys != row.MainKeys)
                        {
                            this.oldSelectRow.IsSelected = false;
                            this.oldSelectRow = null;

                        }
                    }

                    if(row.IsSelected)
                    {
                        this.oldSelectRow = row;
                    }

                };
            }

        }

        private DeviceSelectControl oldSelectRow;

        /// <summary>
        /// Walks every child of the list in display order, keeps only device rows and collects the
        /// devices of the selected ones.
        /// </summary>
        private List<CommonDevice> GetListDeviceFromRow()
        {
            List<CommonDevice> listDevice = new List<CommonDevice>();

            for (int i = 0; i < this.listView.ChildrenCount; i++)
            {
                View childControl = this.listView.GetChildren(i);
                if (childControl is DeviceSelectControl)
                {
                    DeviceSelectControl row = (DeviceSelectControl)childControl;

                    if (row.IsSelected)
                    {
                        listDevice.Add(row.device);
                    }
                }
            }

            return listDevice;
        }

        public override void CloseFormBefore()
        {
            // Dropping the Ex callback on close keeps a closed form from reporting a selection.
            this.ActionSelectDeviceEx = null;

            base.CloseFormBefore();
        }

    }
}
