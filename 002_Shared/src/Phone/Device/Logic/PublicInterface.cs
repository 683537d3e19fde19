/*
 * Builds the pop-ups used when editing logic: single-choice lists, an operator-and-value picker
 * for thresholds, and the localised option lists that feed them. Each dialog method adds a
 * FrameLayout overlay to the caller's frame and places a CompleteView inside it. It then turns off
 * HomePage scrolling and returns the result through a callback before removing the overlay and
 * turning scrolling back on. Selection state lives in local variables captured by the row and
 * button handlers, so each call keeps its own state. GetViewList supplies string lists a caller
 * can pass to SingleSelectionShow, and the picker methods convert between stored operator codes
 * and picker indexes in both directions.
 */
using System;
using Android.Graphics.Drawables;
using Android.Widget;
using Shared.Common;
using Android.Views;
using Android.Graphics;
using Shared.R;
using Shared.Phone.UserView;
using System.Collections.Generic;
namespace Shared.Phone.Device.Logic
{
    /// <summary>
    /// Holds no fields; every method works only on its arguments and on HomePage.Instance, so one
    /// instance can serve any number of dialogs.
    /// </summary>
    public class PublicInterface
    {
        //弹出选项框
        public void SingleSelectionShow(FrameLayout frame,List<string> list,int titleText,string stateText,Action<string> action)
        {
            FrameLayout ClickFra = new FrameLayout { BackgroundColor = ZigbeeColor.Current.LogicViewBackgroundColor };
            frame.AddChidren(ClickFra);
            CompleteView completeView = new CompleteView();
            completeView.Btntitle.TextID = titleText;
            ClickFra.AddChidren(completeView.Show(list.Count));
            // Scrolling stays off until cancel or a successful complete turns it back on; a
            // complete press with nothing chosen leaves it off and the overlay open.
            HomePage.Instance.ScrollEnabled = false;
            completeView.Btncancel.MouseUpEventHandler += (sender, e) =>
            {
                HomePage.Instance.ScrollEnabled = true;
                ClickFra.RemoveFromParent();
            };
            // Placeholder buttons in no layout, so the first real selection can hide or deselect
            // them without a special case; the icon's Tag of unknown marks that nothing is chosen
            // yet.
            Button checkIconBtn = new Button { Tag = "unknown" };
            Button checkTextBtn = new Button { Tag = "unknown" };
            for (int i = 0; i < list.Count; i++)
            {
				string info = list[i];
                var mFun = new mFunView();
                mFun.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                mFun.titleBtn.SelectedTextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                // Rows stack 160 design units apart starting at 160, so row 0 sits at 160 and row
                // 2 at 480 before GetRealHeight converts them.
                mFun.frameLayout.Y = Application.GetRealHeight(160 + 160 * i);
                completeView.fraView.AddChidren(mFun.Show());
                mFun.titleBtn.Text = info;
                mFun.clickviewBtn.Tag = info;
                // Only the last row's line takes the logic background colour; the lines above it
                // keep their own colour.
                if (list.Count - 1==i)
                {
                    mFun.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                }
                // Applies the same swap as a tap so the preset row shows as selected; if several
                // entries equal stateText, the last one wins because each swap hides the
                // previously marked icon.
                if (stateText == info)
                {
                    checkIconBtn.Visible = false;
                    mFun.selectedIconBtn.Visible = true;
                    checkIconBtn = mFun.selectedIconBtn;
                    checkIconBtn.Tag = mFun.clickviewBtn.Tag.ToString();
                    checkTextBtn.IsSelected = false;
                    mFun.titleBtn.IsSelected = true;
                    checkTextBtn = mFun.titleBtn;
                }
                // Each handler captures its own mFun, a fresh variable per iteration, but shares
                // checkIconBtn and checkTextBtn with all rows, so a tap hides the previous icon
                // and clears the previous title before marking this row.
                mFun.clickviewBtn.MouseUpEventHandler += (sender1, e1) =>
                {
                    checkIconBtn.Visible = false;
                    mFun.selectedIconBtn.Visible = true;
                    checkIconBtn = mFun.selectedIconBtn;
                    checkIconBtn.Tag = mFun.clickviewBtn.Tag.ToString();
                    checkTextBtn.IsSelected = false;
                    mFun.titleBtn.IsSelected = true;
                    checkTextBtn = mFun.titleBtn;
                };
            }
            completeView.Btncomplete.MouseUpEventHandler += (sender1, e1) =>
            {
                // The selected icon's Tag holds the row text copied from clickviewBtn; while it is
                // still unknown the press is ignored.
                if (checkIconBtn.Tag.ToString() == "unknown")
                    return;
                // action receives the row's text, not its index.
                action.Invoke(checkIconBtn.Tag.ToString());
                HomePage.Instance.ScrollEnabled = true;
                ClickFra.RemoveFromParent();
            };
        }
        //弹出选项框
        public void SingleSelectionShow(FrameLayout frame,List<string> list,int titleText,string stateText,Action<string> completeAction,
										Action cancelAction)
        {
            // Same list dialog as the overload above, except that cancelling also runs
            // cancelAction and a tap on the overlay counts as cancel.
            FrameLayout ClickFra = new FrameLayout { BackgroundColor = ZigbeeColor.Current.LogicViewBackgroundColor };
            frame.AddChidren(ClickFra);
            CompleteView completeView = new CompleteView();
            completeView.Btntitle.TextID = titleText;
            ClickFra.AddChidren(completeView.Show(list.Count));
            HomePage.Instance.ScrollEnabled = false;
			// One handler serves both the cancel button and the overlay itself, so either path
			// restores scrolling, removes the overlay and calls cancelAction exactly as written
			// here.
			EventHandler<MouseEventArgs> mouseEvent = (sender, e) =>
			{
				HomePage.Instance.ScrollEnabled = true;
				ClickFra.RemoveFromParent();
				cancelAction.Invoke();
			};
			completeView.Btncancel.MouseUpEventHandler += mouseEvent;
			ClickFra.MouseUpEventHandler += mouseEvent;
            Button checkIconBtn = new Button { Tag = "unknown" };
            Button checkTextBtn = new Button { Tag = "unknown" };
            for (int i = 0; i < list.Count; i++)
            {
				string info = list[i];
                var mFun = new mFunView();
                mFun.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                mFun.titleBtn.SelectedTextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                mFun.frameLayout.Y = Application.GetRealHeight(160 + 160 * i);
                completeView.fraView.AddChidren(mFun.Show());
                mFun.titleBtn.Text = info;
                mFun.clickviewBtn.Tag = info;
                if (list.Count - 1==i)
                {
                    mFun.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                }
                if (stateText == info)
                {
                    checkIconBtn.Visible = false;
                    mFun.selectedIconBtn.Visible = true;
                    checkIconBtn = mFun.selectedIconBtn;
                    checkIconBtn.Tag = mFun.clickviewBtn.Tag.ToString();
                    checkTextBtn.IsSelected = false;
                    mFun.titleBtn.IsSelected = true;
                    checkTextBtn = mFun.titleBtn;
                }
                mFun.clickviewBtn.MouseUpEventHandler += (sender1, e1) =>
                {
                    checkIconBtn.Visible = false;
                    mFun.selectedIconBtn.Visible = true;
                    checkIconBtn = mFun.selectedIconBtn;
                    checkIconBtn.Tag = mFun.clickviewBtn.Tag.ToString();
                    checkTextBtn.IsSelected = false;
                    mFun.titleBtn.IsSelected = true;
                    checkTextBtn = mFun.titleBtn;
                };
            }
            completeView.Btncomplete.MouseUpEventHandler += (sender1, e1) =>
            {
                if (checkIconBtn.Tag.ToString() == "unknown")
                    return;
                completeAction.Invoke(checkIconBtn.Tag.ToString());
                HomePage.Instance.ScrollEnabled = true;
                ClickFra.RemoveFromParent();
            };
        }
        /// <summary>
        /// Dialog form of the threshold picker: tlite is shown as plain title text rather than a
        /// string ID. On complete, action gets an operator code and the chosen value multiplied by
        /// 100; cancel or a backdrop tap calls cancelAction instead.
        /// </summary>
        public void TemperatureShow1(FrameLayout frame,string tlite,string symbol,string state1,string state2,Action<string,string> action,Action cancelAction)
        {
            FrameLayout ClickFra = new FrameLayout { BackgroundColor = ZigbeeColor.Current.LogicViewBackgroundColor };
            frame.AddChidren(ClickFra);
            CompleteView completeView = new CompleteView();
            completeView.Btntitle.Text = tlite;
            ClickFra.AddChidren(completeView.Show(4));
            HomePage.Instance.ScrollEnabled = false;
            EventHandler<MouseEventArgs> mouseEvent = (sender, e) =>
            {
                HomePage.Instance.ScrollEnabled = true;
                ClickFra.RemoveFromParent();
                cancelAction.Invoke();
            };
            completeView.Btncancel.MouseUpEventHandler += mouseEvent;
            ClickFra.MouseUpEventHandler += mouseEvent;

            FrameLayout dateFraDpv = new FrameLayout { Y = Application.GetRealHeight(140), Height = Application.GetRealHeight(640) };
            completeView.fraView.AddChidren(dateFraDpv);
            UIPickerView dPv = new UIPickerView { Height = Application.GetRealHeight(635) };
            dateFraDpv.AddChidren(dPv);
            // Column order matters because defaults and lookups use indexes: index 2 is "=", while
            // the codes saved on complete come from the symbol, not the index.
            List<string> mList1 = new List<string>() { ">", "<", "=", "≥", "≤" };
            List<string> mList2 = new List<string>();
            List<string> mList3 = new List<string>() { symbol };
            // Values run 1 to 100, so index k holds the number k+1; mList3 is a single fixed unit
            // column.
            for (int i = 1; i <= 100; i++)
            {
                mList2.Add(i.ToString());
            }
            dPv.setNPicker(mList1, mList2, mList3);
            // These defaults select "=" and 50 whenever either state string is empty.
            int index1 = 2; int index2 = 49;
            if (state1 != "" && state2 != "")
            {
                string str = "";
                // Maps stored operator codes to symbols: 0 is >, 1 is =, 2 is <, 6 is ≥ and 7 is
                // ≤; the complete handler applies the inverse map.
                switch (state1)
                {
                    case "0": str = ">"; break;
                    case "1": str = "="; break;
                    case "2": str = "<"; break;
                    case "6": str = "≥"; break;
                    case "7": str = "≤"; break;
                }
                index1 = mList1.IndexOf(str);
                // state2 is stored at 100 times the picker value, so integer division recovers it:
                // "2500" becomes 25, found at index 24. int.Parse throws on text that is not a
                // number.
                string str1 = (int.Parse(state2) / 100).ToString();
                index2 = mList2.IndexOf(str1);
            }
            // One index per column; the unit column only has entry 0.
            dPv.setCurrentItems(index1, index2, 0);
            // Only records the indexes and ignores the unit column; nothing is reported until
            // complete, so the callback sees the last picker position.
            dPv.OnSelectChangeEvent += (s1,s2,s3) =>
            {
                index1 = s1;
                index2 = s2;
            };
            completeView.Btncomplete.MouseUpEventHandler += (sender, e) =>
            {
                string state11 = "";
                switch (mList1[index1])
                {
                    case ">": state11 = "0"; break;
                    case "<": state11 = "2"; break;
                    case "=": state11 = "1"; break;
                    case "≥": state11 = "6"; break;
                    case "≤": state11 = "7"; break;
                }
                // Worked example: ≥ and 25 give action("6", "2500").
                string state22 = (int.Parse(mList2[index2]) * 100).ToString();
                action.Invoke(state11, state22);
                HomePage.Instance.ScrollEnabled = true;
                ClickFra.RemoveFromParent();
            };
        }
        /// <summary>
        /// Inline form of the same picker, placed directly into frameLayout with no overlay,
        /// buttons or scrolling change. action fires on every picker change, never for the initial
        /// position, so a caller that wants the defaults must hold them itself.
        /// </summary>
        public void TemperatureShow(FrameLayout frameLayout, string symbol, string state1, string state2, Action<string, string> action)
        {
            FrameLayout dateFraDpv = new FrameLayout { Y = Application.GetRealHeight(140), Height = Application.GetRealHeight(640) };
            frameLayout.AddChidren(dateFraDpv);
            UIPickerView dPv = new UIPickerView { Height = Application.GetRealHeight(635) };
            dateFraDpv.AddChidren(dPv);
            List<string> mList1 = new List<string>() { ">", "<", "=", "≥", "≤" };
            List<string> mList2 = new List<string>();
            List<string> mList3 = new List<string>() { symbol };
            for (int i = 1; i <= 100; i++)
            {
                mList2.Add(i.ToString());
            }
            dPv.setNPicker(mList1, mList2, mList3);
            int index1 = 2; int index2 = 49;
            if (state1 != "" && state2 != "")
            {
                string str = "";
                switch (state1)
                {
                    case "0": str = ">"; break;
                    case "1": str = "="; break;
                    case "2": str = "<"; break;
                    case "6": str = "≥"; break;
                    case "7": str = "≤"; break;
                }
                index1 = mList1.IndexOf(str);
                string str1 = (int.Parse(state2) / 100).ToString();
                index2 = mList2.IndexOf(str1);
            }
            dPv.setCurrentItems(index1, index2, 0);
            // Unlike TemperatureShow1, the conversion runs inside the change handler, so each
            // scroll reports a fresh code and value pair using the same mappings.
            dPv.OnSelectChangeEvent += (s1, s2, s3) =>
            {
                index1 = s1;
                index2 = s2;
                string state11 = "";
                switch (mList1[index1])
                {
                    case ">": state11 = "0"; break;
                    case "<": state11 = "2"; break;
                    case "=": state11 = "1"; break;
                    case "≥": state11 = "6"; break;
                    case "≤": state11 = "7"; break;
                }
                string state22 = (int.Parse(mList2[index2]) * 100).ToString();
                action.Invoke(state11, state22);
            };
        }

        /// <summary>
        /// Returns localised option text for a fixed set of keys via Language.StringByID; any other
        /// key, including null, yields null, so a caller must check before passing the result to
        /// SingleSelectionShow, which reads list.Count.
        /// </summary>
        public List<string> GetViewList(string isStr)
        {
            List<string> list = null;
            switch (isStr)
            {
                case "安防":
                    list = new List<string>()
                    { Language.StringByID(MyInternationalizationString.logicathomegarrison), Language.StringByID(MyInternationalizationString.logicremovehomegarrison),Language.StringByID(MyInternationalizationString.withdrawal),Language.StringByID(MyInternationalizationString.urgentwithdrawal)};
                    break;
                case "时间":
                    list = new List<string>()
                    {Language.StringByID(MyInternationalizationString.immediateexecution), Language.StringByID(MyInternationalizationString.timeframe)};
                    break;
                case "地理围栏":
                    list = new List<string>()
                    { Language.StringByID(MyInternationalizationString.athome), Language.StringByID(MyInternationalizationString.leavehome) };
                    break;
                case "组合条件":
                    list = new List<string>()
                    {  Language.StringByID(MyInternationalizationString.Allconditions), Language.StringByID(MyInternationalizationString.anycondition) };
                    break;
                // This list and the next share their first two entries in the same order; the
                // three-entry version adds one more, so row positions match between them.
                case "开关2":
                    list = new List<string>()
                    { Language.StringByID(MyInternationalizationString.open),Language.StringByID(MyInternationalizationString.close)};
                    break;
                case "开关3":
                    list = new List<string>()
                    { Language.StringByID(MyInternationalizationString.open),Language.StringByID(MyInternationalizationString.close),Language.StringByID(MyInternationalizationString.onoff)};
                    break;
                // The entries are looked up at call time, so the returned text follows the current
                // language, and each call builds a new list the caller may change freely.
                case "空气质量传感器":
                    list = new List<string>()
                    { Language.StringByID(MyInternationalizationString.kongqizhiliang), Language.StringByID(MyInternationalizationString.pm25),Language.StringByID(MyInternationalizationString.sensortemperature),Language.StringByID(MyInternationalizationString.sensorhumidity)};
                    break;
                case "空气质量":
                    list = new List<string>()
                    {Language.StringByID(MyInternationalizationString.you), Language.StringByID(MyInternationalizationString.liang),Language.StringByID(MyInternationalizationString.cha),};
                    break;
                case "pm2.5":
                    list = new List<string>()
                    {Language.StringByID(MyInternationalizationString.pmyou), Language.StringByID(MyInternationalizationString.pmliang), Language.StringByID(MyInternationalizationString.pmqingdu), Language.StringByID(MyInternationalizationString.pmzhongdu)};
                    break;
                case "co2":
                    list = new List<string>()
                    {Language.StringByID(MyInternationalizationString.co2qingxin), Language.StringByID(MyInternationalizationString.co2huizhuo), Language.StringByID(MyInternationalizationString.co2queyang), Language.StringByID(MyInternationalizationString.co2yanzhongqueyang) };
                    break;

            }
            return list;
        }
    }
}
