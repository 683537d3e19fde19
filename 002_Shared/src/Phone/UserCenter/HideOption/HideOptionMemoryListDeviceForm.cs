/*
 * Lists every device in LocalDevice.Current.listAllDevice, each row showing its endpoint name
 * above its file path; tapping a row serializes that device with Newtonsoft.Json and shows the
 * JSON in a content form.
 */
using Newtonsoft.Json;
using Shared.Common;
using ZigBee.Device;
namespace Shared.Phone.UserCenter.HideOption
{
    public class HideOptionMemoryListDeviceForm : EditorCommonForm
    {
        public void ShowForm()
        {
            this.SetTitleText("设备列表");

            this.InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            // The list is built once in ShowForm and has no refresh.
            VerticalListControl listView = new VerticalListControl(23);
            listView.BackgroundColor = UserCenterColor.Current.White;
            listView.Height = this.bodyFrameLayout.Height;
            this.bodyFrameLayout.AddChidren(listView);

            var list = LocalDevice.Current.listAllDevice;
            for (int i = 0; i < list.Count; i++)
            {
                // The last row gets no bottom line; for example, with 3 devices only rows 0 and 1
                // get one.
                this.AddRowControl(listView, list[i], i != list.Count - 1);
            }

            listView.AdjustRealHeight(Application.GetRealHeight(23), true);
        }


        private void AddRowControl(VerticalListControl listView, CommonDevice device, bool addLine)
        {
            RowLayoutControl row1 = new RowLayoutControl(listView.rowSpace / 2);
            listView.AddChidren(row1);
            row1.frameTable.AddTopView(LocalDevice.Current.GetDeviceEpointName(device), 800, true);
            row1.frameTable.AddBottomView(device.FilePath, 800, true);

            if (addLine)
            {
                row1.frameTable.AddBottomLine();
            }

            row1.frameTable.AddRightArrow();
            row1.frameTable.ButtonClickEvent += (sender, e) =>
            {
                // The device is serialized at click time, so the JSON reflects its fields at that
                // moment.
                string json = JsonConvert.SerializeObject(device);
                HideOptionFileContentForm contr = new HideOptionFileContentForm();
                contr.AddForm(string.Empty);
                contr.SetTextContent(json);
            };
        }
    }
}
