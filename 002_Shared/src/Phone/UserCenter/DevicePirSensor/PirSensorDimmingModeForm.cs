/*
 * Lets the user edit three dimming values of a PIR sensor configuration: turn-on brightness, slow
 * start time and slow close time. ShowForm keeps the passed configuration in a field and then
 * builds the page. Each row builder reads its current value from that field for the label and for
 * the picker's start position. Each picker's callback writes the chosen value straight back into
 * the same field. The Save button writes nothing itself and only closes the form, so every change
 * is already in the field by the time the form closes.
 */
using System.Collections.Generic;
using Shared.Common;
using ZigBee;
using ZigBee.Device;
using static ZigBee.Device.IASZone;

namespace Shared.Phone.UserCenter.DevicePirSensor
{
    public class PirSensorDimmingModeForm : EditorCommonForm
    {
        /// <summary>
        /// Configuration being edited. ShowForm must set it before InitMiddleFrame runs, since
        /// every row reads and writes it.
        /// </summary>
        ConfigureParamates pirConfigure;
        public void ShowForm(ConfigureParamates i_pirConfigure)
        {
            pirConfigure = i_pirConfigure;
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uDimmingMode)); //地灯调光模式
            InitMiddleFrame();
        }
        void InitMiddleFrame()
        {
            // Starts from an empty body so the rows are not added on top of earlier content.
            ClearBodyFrame();
            FrameLayout frameBack = new FrameLayout();
            frameBack.Height = Application.GetRealHeight(11);
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(frameBack);

            VerticalListControl listView = new VerticalListControl();
            listView.Height = Application.GetRealHeight(700);
            listView.Y = frameBack.Bottom;
            listView.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(listView);

            AddTurnOnBrightnessRow(listView);
            AddSlowStartupRow(listView);
            AddSlowCloseRow(listView);

            listView.AdjustRealHeight(Application.GetRealHeight(23),true);

            BottomClickButton btnSave = new BottomClickButton();
            btnSave.TextID = R.MyInternationalizationString.uSave;
            bodyFrameLayout.AddChidren(btnSave);
            // Closing is all Save does; the pickers have already written their choices into
            // pirConfigure.
            btnSave.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                CloseForm();
            };
        }
        /// <summary>
        /// Builds the brightness row with ten choices, 10% to 100% in steps of 10. The stored
        /// dimmerLevel goes through CalculateLightLevelPersent for display, and a chosen percentage
        /// goes back through CalculateLightLevel before it is stored.
        /// </summary>
        void AddTurnOnBrightnessRow(VerticalListControl listView)
        {
            List<string> listSelect = new List<string>();
            for (int i = 10; i <= 100; i += 10)
            {
                listSelect.Add(i + "%");
            }
            int nowValue= RenvetoDeviceCommonLogic.Current.CalculateLightLevelPersent(pirConfigure.dimmerLevel);
            // IndexOf gives -1 when the current percent is not one of the ten entries, e.g. 35%.
            // The label still shows 35%, but the picker then opens on the first entry, 10%.
            int index = listSelect.IndexOf(nowValue + "%");
            FrameRowControl btnCell = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(btnCell);
            NormalViewControl btnCaption = btnCell.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uTurnOnBrightness), 400, true);
            btnCaption.TextSize = 15;
            btnCell.AddRightArrow();
            NormalViewControl btnStatu = btnCell.AddMostRightView(nowValue + "%", 400, true);
            btnCell.AddBottomLine();
            btnCell.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                PickerView.Show(listSelect, (int value) =>
                {
                    btnStatu.Text = listSelect[value];
                    // Strips the % sign to get the number back; e.g. picker index 4 gives "50%",
                    // and 50 is passed on.
                    string temp = listSelect[value].Replace("%", string.Empty);
                    pirConfigure.dimmerLevel = RenvetoDeviceCommonLogic.Current.CalculateLightLevel(System.Convert.ToDecimal(temp));
                    // Remembering the choice makes the next opening of the picker start on it.
                    index = value;
                }, index == -1 ? 0 : index, Language.StringByID(R.MyInternationalizationString.uBrightness), Language.StringByID(R.MyInternationalizationString.uFinish), Language.StringByID(R.MyInternationalizationString.uCancel));
            };
        }
        /// <summary>
        /// Builds the slow start row with eleven choices, 0 to 10 seconds, each a number followed
        /// by the localized seconds suffix held in miao.
        /// </summary>
        void AddSlowStartupRow(VerticalListControl listView)
        {
            List<string> listTime = new List<string>();
            string miao = Language.StringByID(R.MyInternationalizationString.uSecond);
            for (int i = 0; i <= 10; i++)
            {
                listTime.Add(i + miao);
            }
            // The lookup compares whole strings. A stored dimmerOnTime outside 0 to 10 yields -1,
            // and the picker then opens on the first entry, 0 seconds.
            int index = listTime.IndexOf(pirConfigure.dimmerOnTime + miao);
            FrameRowControl btnCell = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(btnCell);
            NormalViewControl btnCaption = btnCell.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uSlowStartup), 400, true);
            btnCaption.TextSize = 15;
            btnCell.AddRightArrow();
            NormalViewControl btnStatu = btnCell.AddMostRightView(pirConfigure.dimmerOnTime + miao, 400, true);
            btnCell.AddBottomLine();
            btnCell.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                PickerView.Show(listTime, (int value) =>
                {
                    btnStatu.Text = listTime[value];
                    // Removing the suffix leaves only the digits; e.g. "7" plus the suffix becomes
                    // 7.
                    pirConfigure.dimmerOnTime = System.Convert.ToInt32(listTime[value].Replace(miao, string.Empty));
                }, index == -1 ? 0 : index, btnCaption.Text, Language.StringByID(R.MyInternationalizationString.uFinish), Language.StringByID(R.MyInternationalizationString.uCancel));
            };
        }

        /// <summary>
        /// Works like the slow start row but is bound to dimmerOffTime. As the last row of the list
        /// it gets no bottom line.
        /// </summary>
        void AddSlowCloseRow(VerticalListControl listView)
        {
            List<string> listTime = new List<string>();
            string miao = Language.StringByID(R.MyInternationalizationString.uSecond);
            for (int i = 0; i <= 10; i++)
            {
                listTime.Add(i + miao);
            }
            int index = listTime.IndexOf(pirConfigure.dimmerOffTime + miao);
            FrameRowControl btnCell = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(btnCell);
            NormalViewControl btnCaption = btnCell.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uSlowClose), 400, true);
            btnCaption.TextSize = 15;
            btnCell.AddRightArrow();
            NormalViewControl btnStatu = btnCell.AddMostRightView(pirConfigure.dimmerOffTime + miao, 400, true);
            btnCell.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                PickerView.Show(listTime, (int value) =>
                {
                    btnStatu.Text = listTime[value];
                    pirConfigure.dimmerOffTime = System.Convert.ToInt32(listTime[value].Replace(miao, string.Empty));
                }, index == -1 ? 0 : index, btnCaption.Text, Language.StringByID(R.MyInternationalizationString.uFinish), Language.StringByID(R.MyInternationalizationString.uCancel));
            };
        }
    }
}
