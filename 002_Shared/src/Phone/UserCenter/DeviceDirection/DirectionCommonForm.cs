/*
 * Shared base for the device-direction screens. Its InitForm extends the editor form setup with a
 * help link and a bottom button. The help link opens DeviceDirectionHelpForm, and the bottom
 * button opens DeviceSearchForm. Subclasses only add their picture and step texts in their own
 * ShowForm.
 */
using Shared.Common;
using Shared.Phone;
using Shared.Phone.UserCenter.Device;
using StringId = Shared.R.MyInternationalizationString;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    /// 设备说明通用窗体
    /// </summary>
    public class DirectionCommonForm : EditorCommonForm
    {
        public override void InitForm()
        {
            // The base setup runs first, so bodyFrameLayout exists before the help link and button
            // are added to it.
            base.InitForm();
            this.InitHelpControl();
        }

        /// <summary>
        /// 初始化“帮助”框
        /// </summary>
        private void InitHelpControl()
        {
            NormalViewControl btnHelp = this.AddHelpControl();
            btnHelp.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
            {
                DeviceDirectionHelpForm helpForm = new DeviceDirectionHelpForm();
                helpForm.AddForm();
            };

            BottomClickButton frameBottomClick = new BottomClickButton(907);
            frameBottomClick.TextID = StringId.uNextway;//开始添加
            this.bodyFrameLayout.AddChidren(frameBottomClick);

            // Each tap creates a new DeviceSearchForm and passes this form's FormID to AddForm.
            frameBottomClick.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
            {
                DeviceSearchForm deviceForm = new DeviceSearchForm();
                deviceForm.AddForm(FormID);
            };
        }
    }
}
