/*
 * Builds a form for entering correction offsets for a device's temperature and humidity readings
 * and sending them to that device. ShowForm stores the device and builds two matching input rows,
 * plus a hint and a finish button. Each row's edit box and minus/plus buttons keep a parsed offset
 * field and a last-text field up to date. The finish button runs SaveTarget on a background task,
 * which checks that both texts are non-empty and then sends temperature and then humidity through
 * RenvetoDevicePanelLogic.Current.CorrectTemperature, each as a magnitude and a sign code.
 * ShowForm must be called first, because it is the only place the device is set.
 */
using System;
using System.Threading.Tasks;
using Shared.Common;

namespace Shared.Phone.UserCenter.DevicePanel
{
    public class DataCorrectionForm : EditorCommonForm
    {
        /// <summary>
        /// Target device for both correction calls; it is set only in ShowForm, so SaveTarget needs
        /// ShowForm to have run first.
        /// </summary>
        private ZigBee.Device.CommonDevice device;

        private Button btnFinifh;

        /// <summary>
        /// Offsets last parsed from the rows, temperature here and humidity below. Both start at 0,
        /// matching the "0" that each edit box starts with, so an untouched row sends a zero
        /// correction.
        /// </summary>
        private double correctTValue = 0;
        private double correctHValue = 0;

        /// <summary>
        /// Entry point. It stores the device before building the UI, because the finish handler
        /// reads it later.
        /// </summary>
        public void ShowForm(ZigBee.Device.CommonDevice device) {
            this.device = device;
            SetTitleText(Language.StringByID(R.MyInternationalizationString.DataRevision));
            this.InitMiddleFrame();
        }

        private async void InitMiddleFrame()
        {

            // Clears the body first, so calling ShowForm again rebuilds the rows instead of
            // stacking a second set.
            ClearBodyFrame();
            TemperatureDataUI();
            TipUI();
        }

        private void TemperatureDataUI()
        {
            // Scrolling is turned off because the container holds exactly two fixed rows of 150
            // units each.
            var totalFrame = new VerticalScrolViewLayout();
            totalFrame.Height = Application.GetRealHeight(320);
            bodyFrameLayout.AddChidren(totalFrame);
            totalFrame.ScrollEnabled = false;
            // Pass 0 builds the temperature row and pass 1 the humidity row. Both use the same
            // layout: an icon, a label, and then a minus button, edit box and plus button laid
            // over one background image.
            for (var i = 0; i < 2; i++)
            {
                var firstFrame = new FrameLayout() { Height = Application.GetRealHeight(150), BackgroundColor = ZigbeeColor.Current.XMWhite };
                totalFrame.AddChidren(firstFrame);

                var icon = new Button() { X = Application.GetRealWidth(58), Y = Application.GetRealHeight(46), Width = Application.GetMinRealAverage(81), Height = Application.GetMinRealAverage(81) };
                firstFrame.AddChidren(icon);
                var btnName = new Button() { Width = Application.GetRealWidth(790), X = icon.Right + Application.GetRealWidth(20), TextColor = ZigbeeColor.Current.TextBlack, TextAlignment = TextAlignment.CenterLeft, TextSize = 15 };
                firstFrame.AddChidren(btnName);
                var groundFrame = new FrameLayout() { X = Application.GetRealWidth(685), Y = Application.GetRealHeight(35), Width = Application.GetMinRealAverage(314), Height = Application.GetMinRealAverage(81), BackgroundImagePath = "BindPic/CorrectTemperatureBackGround.png" };
                firstFrame.AddChidren(groundFrame);
                var btnNoon = new Button() { Width = Application.GetMinRealAverage(98), Height = Application.GetMinRealAverage(81) };
                groundFrame.AddChidren(btnNoon);
                var btnNum = new EditText() { Width = Application.GetMinReal(115), Height = Application.GetRealHeight(80), X = Application.GetRealWidth(98), Text = "0", PlaceholderTextColor = ZigbeeColor.Current.XMGray3, TextColor = ZigbeeColor.Current.XMBlack, TextSize = 20, TextAlignment = TextAlignment.Center };
                groundFrame.AddChidren(btnNum);
                var btnNight = new Button() { X = Application.GetRealWidth(216), Width = Application.GetMinRealAverage(98), Height = Application.GetMinRealAverage(81) };
                groundFrame.AddChidren(btnNight);
                // Divider along the bottom edge of the row. It is hidden for the humidity row,
                // which is the last one.
                var lineFrameFirst = new Button() { Y = firstFrame.Height - 1, X = icon.Right + Application.GetRealWidth(20), Width = Application.GetRealWidth(849), Height = 1, BackgroundColor = ZigbeeColor.Current.XMRowLine };
                firstFrame.AddChidren(lineFrameFirst);

                // A per-pass copy of the loop index, so each row's handlers keep their own row
                // number when they run later.
                var curIndex = i;
                if (curIndex == 0)
                {
                    icon.UnSelectedImagePath = "Device/SensorTemperature.png";
                    btnName.Text = $"{Language.StringByID(R.MyInternationalizationString.TemperatureXm)}  (℃)";
                    // Starts the last-text value as "0", so SaveTarget accepts an untouched row.
                    invalidText1 = btnNum.Text;
                }
                else
                {
                    lineFrameFirst.Visible = false;
                    icon.UnSelectedImagePath = "Device/SensorHumidity.png";
                    btnName.Text = $"{Language.StringByID(R.MyInternationalizationString.ElectricFloorHeatingHumidity)}  (%)";
                    invalidText2 = btnNum.Text;
                }


                // Keeps the row's offset and last text in step with typing. If a non-empty text
                // fails to parse and does not start with "-", a tip is shown and both fields are
                // left unchanged. If the text starts with "-" but does not parse, for example a
                // lone "-", TryParse leaves flag at 0, so the offset becomes 0.
                btnNum.TextChangeEventHandler += new Action<View, string>((sender, e) =>
                {
                    if (!string.IsNullOrEmpty((sender as EditText).Text))
                    {
                        var content = (sender as EditText).Text;
                        var first = content.Substring(0, 1);
                        var p = Double.TryParse(content, out Double flag);
                        if (!p && first != "-")
                        {
                            flag = 0;
                            new Tip() { MaxWidth = 150, Text = Language.StringByID(R.MyInternationalizationString.PleaseEnterTheNumber), Direction = AMPopTipDirection.Bottom, CloseTime = 1 }.Show(CommonPage.Instance);
                            return;
                        }
                        if (curIndex == 0)
                        {
                            correctTValue = flag;
                        }
                        else
                        {
                            correctHValue = flag;
                        }
                    }
                    // This runs for empty text as well, so clearing the box sets the last text to
                    // "" and SaveTarget will refuse to send.
                    if (curIndex == 0)
                    {
                        invalidText1 = btnNum.Text;
                    }
                    else
                    {
                        invalidText2 = btnNum.Text;
                    }
                });

                // Minus button. It lowers the shown value by 0.1 (for example "0" becomes "-0.1")
                // and stores it back as the offset. If the text is empty or does not parse,
                // nothing changes except copying the text into the last-text field.
                btnNoon.MouseDownEventHandler += async (sender, e) =>
                {
                    if (!string.IsNullOrEmpty(btnNum.Text) && Double.TryParse(btnNum.Text, out var c1))
                    {
                        c1 -= 0.1;
                        btnNum.Text = c1.ToString();
                        if (curIndex == 0)
                        {
                            correctTValue = Double.Parse(btnNum.Text);
                        }
                        else
                        {
                            correctHValue = Double.Parse(btnNum.Text);
                        }
                    }
                    if (curIndex == 0)
                    {
                        invalidText1 = btnNum.Text;
                    }
                    else
                    {
                        invalidText2 = btnNum.Text;
                    }
                };

                // Plus button. It works like the minus button but adds 0.1, so "-0.1" goes back to
                // "0".
                btnNight.MouseDownEventHandler += async (sender, e) =>
                {
                    if (!string.IsNullOrEmpty(btnNum.Text) && Double.TryParse(btnNum.Text, out var c1))
                    {
                        c1 += 0.1;
                        btnNum.Text = c1.ToString();
                        if (curIndex == 0)
                        {
                            correctTValue = Double.Parse(btnNum.Text);
                        }
                        else
                        {
                            correctHValue = Double.Parse(btnNum.Text);
                        }
                    }
                    if (curIndex == 0)
                    {
                        invalidText1 = btnNum.Text;
                    }
                    else
                    {
                        invalidText2 = btnNum.Text;
                    }

                };
            }

        }

        private void TipUI()
        {
            // The tip row is placed at a fixed height near the bottom of the body, just above the
            // finish button.
            var tipFrame = new FrameLayout() { Y = Application.GetRealHeight(1426), Height = Application.GetMinRealAverage(58) };
            bodyFrameLayout.AddChidren(tipFrame);

            var icon = new Button() { Width = Application.GetMinRealAverage(58), Height = Application.GetMinRealAverage(58), UnSelectedImagePath = "BindPic/TemperaTureAttention.png" };
            tipFrame.AddChidren(icon);
            var label = new Button() { Width = Application.GetRealWidth(790), X = Application.GetRealWidth(56), TextColor = ZigbeeColor.Current.XMGray3, TextAlignment = TextAlignment.CenterLeft, TextSize = 12, Text = Language.StringByID(R.MyInternationalizationString.RemindDataRevision) };
            tipFrame.AddChidren(label);



            btnFinifh = new Button() { Width = Application.GetRealWidth(907), Height = Application.GetRealHeight(127), Y = Application.GetRealHeight(1496), Gravity = Gravity.CenterHorizontal, Radius = (uint)Application.GetRealHeight(127) / 2, TextID = R.MyInternationalizationString.Finish, BackgroundColor = ZigbeeColor.Current.XMBlack, TextColor = ZigbeeColor.Current.XMWhite, IsBold = true, TextSize = 16 };
            bodyFrameLayout.AddChidren(btnFinifh);
            // The save runs on MouseUp, so it starts when the press is released.
            btnFinifh.MouseUpEventHandler += (sender, e) =>
            {
                SaveTarget();
            };

            // Sizes the tip row to fit the icon, a 10-unit gap and the label's measured text, and
            // then centres it. This has to run after the label text is set.
            tipFrame.Width=icon.Width + Application.GetRealWidth(10) + label.GetTextWidth();
            tipFrame.Gravity = Gravity.CenterHorizontal;
        }



        /// <summary>
        /// Last text seen in the temperature and humidity edit boxes. SaveTarget checks only that
        /// these are non-empty; the actual values sent come from the correct fields.
        /// </summary>
        string invalidText1 = "";
        string invalidText2 = "";

        /// <summary>
        /// Runs on a background task. Tips and the loading indicator are posted to the main thread.
        /// Any exception inside is caught and dropped without a message.
        /// </summary>
        private void SaveTarget()
        {
            Task.Run(async () =>
            {
                try
                {
                    // Each missing entry shows its own prompt and stops before anything is sent.
                    if (string.IsNullOrEmpty(invalidText1))
                    {
                        Application.RunOnMainThread(() =>
                        {
                            new Tip() { MaxWidth = 150, Text = Language.StringByID(R.MyInternationalizationString.PleaseEnterTheTemperature), Direction = AMPopTipDirection.Bottom, CloseTime = 1 }.Show(CommonPage.Instance);
                        });
                        return;
                    }
                    if (string.IsNullOrEmpty(invalidText2))
                    {
                        Application.RunOnMainThread(() =>
                        {
                            new Tip() { MaxWidth = 150, Text = Language.StringByID(R.MyInternationalizationString.PleaseEnterHumidity), Direction = AMPopTipDirection.Bottom, CloseTime = 1 }.Show(CommonPage.Instance);
                        });
                        return;
                    }
                    Application.RunOnMainThread(() => { CommonPage.Loading.Start(); });
                    ShowProgressBar("");
                    var result = false;
                    // Sign encoding: status 0 means no offset, 1 means positive and 2 means
                    // negative, and value always carries the magnitude. For example, -1.5 is sent
                    // as status 2 with value 1.5, and 0 is sent as status 0 with value 0.
                    var status = 0;
                    double value = 0;
                    value = correctTValue;
                    if (correctTValue > 0)
                    {
                        status = 1;
                    }
                    else if (correctTValue < 0)
                    {
                        status = 2;
                        value = Math.Abs(correctTValue);
                    }

                    // The last argument picks the reading: 0 for temperature here, 1 for humidity
                    // below.
                    var setTAction = await RenvetoDevicePanelLogic.Current.CorrectTemperature(device, value, status, 0);
                    result = setTAction;
                    // Humidity is sent only if the temperature call succeeded. On failure the
                    // loading indicator is hidden and no tip is shown.
                    if (!result)
                    {
                        Application.RunOnMainThread(() => { CommonPage.Loading.Hide(); });
                        return;
                    }
                    // The status is reset because it still holds the temperature's sign code.
                    status = 0;
                    value = correctHValue;
                    if (correctHValue > 0)
                    {
                        status = 1;
                    }
                    else if (correctHValue < 0)
                    {
                        status = 2;
                        value = -1 * correctHValue;
                    }
                    var setTAction1 = await RenvetoDevicePanelLogic.Current.CorrectTemperature(device, value, status, 1);
                    result = setTAction1;
                    if (!result)
                    {
                        Application.RunOnMainThread(() => { CommonPage.Loading.Hide(); });
                        return;
                    }
                    // Success is reported only after both calls have returned true.
                    Application.RunOnMainThread(() =>
                    {
                        new Tip() { MaxWidth = 150, Text = Language.StringByID(R.MyInternationalizationString.SetSuccessXm), Direction = AMPopTipDirection.Bottom, CloseTime = 1 }.Show(CommonPage.Instance);
                        CommonPage.Loading.Hide();
                    });

                }
                catch { }
            });
        }
    }
}
