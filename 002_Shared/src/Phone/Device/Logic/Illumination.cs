/*
 * Builds a full-screen page that lets the user pick an illuminance value from 0 to 100 lux for a
 * logic condition on the given device. The seek bar's Progress holds the chosen value. The minus
 * and plus buttons and the drag events all change or read it, and each of them rewrites the label
 * above it. On save, the value is packed with the device address and endpoint into a string
 * dictionary and passed to LogicIfon.AddDeviceconditions. A new LogicCommunalPage is then pushed
 * onto HomePage.
 */
using System;
using Shared.Common;
using Shared.Phone;
using System.Collections.Generic;
using Shared;
using Shared.Phone.UserView;
using Shared.Phone.Device.Logic.LogicView;
using Newtonsoft.Json;
using ZigBee.Device;
namespace Shared.Phone.Device.Logic
{
    /// <summary>
    /// Tagged "Logic" so the page can be told apart from other views in the container.
    /// </summary>
    public class Illumination : FrameLayout
    {
        public Illumination()
        {
            this.Tag = "Logic";
        }
        /// <summary>
        /// progresValue is both the starting slider position and the value a save is compared
        /// against. _bool decides whether an unchanged value is still saved.
        /// </summary>
        public void Show(CommonDevice common,string name,int progresValue,bool _bool)
        {
            this.BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor;
            TopView topView = new TopView();
            AddChidren(topView.TopRowView(false));
            topView.toptitleNameBtn.Text = name;
            // The back button only detaches this page, so nothing chosen here is stored.
            topView.clickBtn.MouseDownEventHandler += (object sender, MouseEventArgs e) =>
            {
                RemoveFromParent();
            };
            // The content area fills the space below the top row, using Method.H minus 184 design
            // units as its height.
            FrameLayout mDashboardview = new FrameLayout() { Y = topView.topRowLayout.Bottom, Height = (Application.GetRealHeight(Method.H-184)), BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor };
            AddChidren(mDashboardview);
            FrameLayout clickview = new FrameLayout() { Height = Application.GetRealHeight(616), BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor };
            mDashboardview.AddChidren(clickview);
            // The label text is the localized prefix, then the number, then "lux". For example, a
            // value of 35 gives the prefix followed by "35lux". The three handlers below rebuild
            // the text in the same format.
            Button illuminationBtn = new Button() { X = Application.GetRealWidth(58), Y = Application.GetRealHeight(75), Height = Application.GetRealHeight(50), Width = Application.GetRealWidth(300), Text = Language.StringByID(R.MyInternationalizationString.illuminanceValue)+progresValue.ToString()+"lux", TextColor = ZigbeeColor.Current.LogicBtnCancelColor, TextSize = 12f, TextAlignment = TextAlignment.Center };
            clickview.AddChidren(illuminationBtn);
            Button dropBtn = new Button() { X = Application.GetRealWidth(847), Y = Application.GetRealHeight(46), Height = Application.GetRealWidth(104), Width = Application.GetRealWidth(104), UnSelectedImagePath = "ZigeeLogic/lesLuminositys.png" };
            clickview.AddChidren(dropBtn);
            Button addBtn = new Button() { X = dropBtn.Right, Y = Application.GetRealHeight(46), Height = Application.GetRealWidth(104), Width = Application.GetRealWidth(104), UnSelectedImagePath = "ZigeeLogic/addLuminosity.png" };
            clickview.AddChidren(addBtn);
            // The range is fixed at 0 to 100 and starts at progresValue. The save handler reads
            // Progress directly, so this control is the only store of the user's choice.
            DiyImageSeekBar horizontalSeekBarVol = new DiyImageSeekBar() { Y = Application.GetRealHeight(173), X = Application.GetRealWidth(84), Width = Application.GetRealWidth(913), Height = (Application.GetRealHeight(56)), IsProgressTextShow = false, IsClickable = true, ProgressBarColor = ZigbeeColor.Current.LogicProgressColorSelected, SeekBarBackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor, ThumbImagePath = "ZigeeLogic/progressbtn2.png", ThumbImageHeight = Application.GetRealHeight(56), ProgressTextColor = ZigbeeColor.Current.LogicBtnCancelColor, SeekBarViewHeight = Application.GetRealHeight(7), MaxValue = 100, MinValue = 0, Progress = (progresValue) };
            clickview.AddChidren(horizontalSeekBarVol);
            dropBtn.MouseUpEventHandler += (object sender, MouseEventArgs e) =>
            {
                // The value steps down by one, and the label is rewritten here by hand from the
                // new Progress.
                horizontalSeekBarVol.Progress--;
                illuminationBtn.Text = Language.StringByID(R.MyInternationalizationString.illuminanceValue) + (horizontalSeekBarVol.Progress) + "lux";
            };
            addBtn.MouseUpEventHandler += (object sender, MouseEventArgs e) =>
            {
                // The value steps up by one, mirroring the minus button.
                horizontalSeekBarVol.Progress++;
                illuminationBtn.Text = Language.StringByID(R.MyInternationalizationString.illuminanceValue) + (horizontalSeekBarVol.Progress) + "lux";
            };
            // This handler ignores the int argument and reads Progress, so the label always shows
            // what will be saved.
            EventHandler<int> progressLmeterChanged = (object sender,int e) =>
            {
                illuminationBtn.Text = Language.StringByID(R.MyInternationalizationString.illuminanceValue) + (horizontalSeekBarVol.Progress) + "lux";
            };
            // Both ongoing changes and the end of a drag refresh the label.
            horizontalSeekBarVol.OnProgressChangedEvent += progressLmeterChanged;
            horizontalSeekBarVol.OnStopTrackingTouchEvent += progressLmeterChanged;
            Button darkBtn = new Button() { X = Application.GetRealWidth(95), Y = Application.GetRealHeight(242), Height = Application.GetRealHeight(50), Width = Application.GetRealWidth(100),Text = Language.StringByID(R.MyInternationalizationString.dark),TextColor= ZigbeeColor.Current.LogicBtnNotSelectedColor,TextSize=12f,TextAlignment=TextAlignment.Center };
            clickview.AddChidren(darkBtn);
            // This fixed caption matches MinValue of the seek bar.
            Button darwLuminosityBtn = new Button() { X = Application.GetRealWidth(81), Y = darkBtn.Bottom, Height = Application.GetRealHeight(50), Width = Application.GetRealWidth(100), Text = "0lux", TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor, TextSize = 12f, TextAlignment = TextAlignment.Center };
            clickview.AddChidren(darwLuminosityBtn);
            Button lightBtn = new Button() { X = Application.GetRealWidth(950), Y = Application.GetRealHeight(242), Height = Application.GetRealHeight(50), Width = Application.GetRealWidth(100), Text = Language.StringByID(R.MyInternationalizationString.bright), TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor, TextSize = 12f, TextAlignment = TextAlignment.Center };
            clickview.AddChidren(lightBtn);
           // This fixed caption matches MaxValue of the seek bar.
           Button ligwLuminosityBtn = new Button() { X = Application.GetRealWidth(913), Y = lightBtn.Bottom, Height = Application.GetRealHeight(50), Width = Application.GetRealWidth(126), Text = "100lux", TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor, TextSize = 12f, TextAlignment = TextAlignment.Center };
            clickview.AddChidren(ligwLuminosityBtn);

            Button tipBtn = new Button() { X = Application.GetRealWidth(109), Y = Application.GetRealHeight(432), Height = Application.GetMinRealAverage(58), Width = Application.GetMinRealAverage(58), UnSelectedImagePath = "ZigeeLogic/tipIcon.png" };
            clickview.AddChidren(tipBtn);
            // The localized tip marks line breaks with the literal text "{\r\n}", which is
            // replaced by a real CRLF. IsMoreLines lets the text wrap across the 138-unit-high
            // button.
            Button tipTextBtn = new Button() { X = Application.GetRealWidth(173), Y = Application.GetRealHeight(432), Height = Application.GetRealHeight(138), Width = Application.GetRealWidth(818), Text = Language.StringByID(R.MyInternationalizationString.tipIlluminanceValue).Replace("{\\r\\n}","\r\n"), TextColor = ZigbeeColor.Current.LogicBtnCancelColor, TextSize = 12f, TextAlignment = TextAlignment.CenterLeft, IsMoreLines = true };
            clickview.AddChidren(tipTextBtn);
            //保存
            SaveView saveView = new SaveView();
            // The save bar is anchored 260 design units above the bottom of the content area.
            saveView.frameLayout.Y = (mDashboardview.Height - Application.GetRealHeight(260));
            mDashboardview.AddChidren(saveView.Show());
            saveView.clickviewBtn.MouseUpEventHandler += (object sender, MouseEventArgs e) =>
            {
                // Every value is sent as a string. AttriButeData1 carries the chosen lux, while
                // the other entries are fixed for this condition type.
                Dictionary<string, string> json = new Dictionary<string, string>();
                json.Add("Type", "1");
                json.Add("IsValid", "1");
                json.Add("MacAddr", common.DeviceAddr);
                json.Add("Epoint", common.DeviceEpoint.ToString());
                json.Add("Cluster_ID", "1024");
                json.Add("AttriButeId", "0");
                json.Add("AttriButeData1", horizontalSeekBarVol.Progress.ToString());
                json.Add("AttriButeData2", "0");
                json.Add("Range", "7");
                // When editing (_bool true), the condition is re-added only if the value moved.
                // For example, with progresValue 40 and the slider left at 40, nothing is added,
                // but navigation still happens.
                if (_bool && progresValue!=horizontalSeekBarVol.Progress)
                {
                    LogicIfon.AddDeviceconditions(common, json);
                }

                // When adding new (_bool false), the condition is always stored, even if the value
                // was not changed.
                if (!_bool)
                {
                    LogicIfon.AddDeviceconditions(common, json);
                }
                // Saving always pushes a fresh LogicCommunalPage and increments PageIndex. This
                // page is not removed here, and the callback passed to Show does nothing.
                LogicCommunalPage logicChoosePage = new LogicCommunalPage();
                HomePage.Instance.AddChidren(logicChoosePage);
                HomePage.Instance.PageIndex++;
                logicChoosePage.Show(()=> { });
            };
        }
    }
}
