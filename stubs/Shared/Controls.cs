// Stand-in for the maker's cross-platform UI framework (namespace Shared): seek bars, pickers, charts
// and the photo picker, kept as plain views holding their values.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared
{
    /// <summary>What the seek bars share: a progress between MinValue and MaxValue and its events.</summary>
    public class SeekBarView : View
    {
        public int Progress { get; set; }
        public int MaxValue { get; set; } = 100;
        public int MinValue { get; set; }
        public bool IsProgressTextShow { get; set; } = true;
        public bool IsClickable { get; set; } = true;
        public EventHandler<int> OnProgressChangedEvent;
        public EventHandler<bool> OnStartTrackingTouchEvent;
        public EventHandler<int> OnStopTrackingTouchEvent;

        public void SetProgressBarColors(uint startColor, uint endColor)
        {
        }
    }

    public class WaveSeekBar : SeekBarView
    {
        public int WavePadding { get; set; }
        public int CornerRadius { get; set; }
        /// <summary>The thumb's offset from the top.</summary>
        public int NowProgressY => MaxValue == MinValue ? 0 : Height - (Progress - MinValue) * Height / (MaxValue - MinValue);
    }

    public class CurtainSeekBar : SeekBarView
    {
        /// <summary>The thumb's offset from the left.</summary>
        public int NowProgressX => MaxValue == MinValue ? 0 : (Progress - MinValue) * Width / (MaxValue - MinValue);
    }

    public class CurtainRollSeekBar : SeekBarView
    {
        public int NowProgressY => MaxValue == MinValue ? 0 : (Progress - MinValue) * Height / (MaxValue - MinValue);
    }

    public class ArcScaleSeekBar : SeekBarView
    {
        public string ProgressBarUnitSring { get; set; }
    }

    public class DiyImageSeekBar : SeekBarView
    {
        public uint ProgressBarColor { get; set; }
        public uint SeekBarBackgroundColor { get; set; }
        public uint ProgressTextColor { get; set; }
        public int ProgressTextSize { get; set; }
        public string ThumbImagePath { get; set; }
        public int ThumbImageHeight { get; set; }
        public int SeekBarViewHeight { get; set; }
        public int SeekBarPadding { get; set; }
        public int ProgressChangeDelayTime { get; set; }
    }

    public class DiyImageVerticalSeekBar : DiyImageSeekBar
    {
    }

    /// <summary>Up to three wheels of choices inside a page.</summary>
    public class UIPickerView : View
    {
        public float TextSize { get; set; }
        public List<string> Items1 { get; private set; }
        public List<string> Items2 { get; private set; }
        public List<string> Items3 { get; private set; }
        public int Index1, Index2, Index3;
        public Action<int, int, int> OnSelectChangeEvent;

        /// <summary>Three independent wheels.</summary>
        public void setNPicker(List<string> items1, List<string> items2, List<string> items3)
        {
            Items1 = items1;
            Items2 = items2;
            Items3 = items3;
        }

        /// <summary>A second wheel whose choices depend on the first.</summary>
        public void setPicker(List<string> items1, List<List<string>> items2)
        {
            Items1 = items1;
            linked = items2;
            Items2 = items2 != null && items2.Count > 0 ? items2[0] : null;
        }
        List<List<string>> linked;

        public void setCurrentItems(int index1, int index2, int index3)
        {
            Index1 = index1;
            Index2 = index2;
            Index3 = index3;
            if (linked != null && index1 >= 0 && index1 < linked.Count)
                Items2 = linked[index1];
        }

        public void setTextColorCenter(uint color, int wheel)
        {
        }

        /// <summary>Host hook: turns the wheels and raises OnSelectChangeEvent.</summary>
        public void Select(int index1, int index2, int index3)
        {
            setCurrentItems(index1, index2, index3);
            OnSelectChangeEvent?.Invoke(index1, index2, index3);
        }
    }

    /// <summary>The pop-up picker: a view on MainPage with a title, one button per choice, Finish and Cancel.</summary>
    public class PickerView : FrameLayout
    {
        readonly List<string>[] items = new List<string>[3];
        readonly int[] index = new int[3];
        readonly List<List<string>> linked;
        readonly Action<int[]> finish;

        PickerView(List<string> items1, List<List<string>> linked, List<string> items2, List<string> items3, int[] start, string title, string finishText, string cancelText, Action<int[]> finish)
        {
            this.linked = linked;
            this.finish = finish;
            items[0] = items1;
            items[1] = items2;
            items[2] = items3;
            Array.Copy(start, index, 3);
            AddChidren(new Button { Text = title, Height = 120 });
            var btnCancel = new Button { Text = cancelText, Y = 1800, Width = 540, Height = 120 };
            btnCancel.MouseUpEventHandler += (sender, e) => RemoveFromParent();
            AddChidren(btnCancel);
            var btnFinish = new Button { Text = finishText, X = 540, Y = 1800, Width = 540, Height = 120 };
            btnFinish.MouseUpEventHandler += (sender, e) =>
            {
                RemoveFromParent();
                this.finish(index);
            };
            AddChidren(btnFinish);
            ShowItems();
        }

        void ShowItems()
        {
            while (ChildrenCount > 3)
                GetChildren(3).RemoveFromParent();
            if (linked != null && index[0] >= 0 && index[0] < linked.Count)
                items[1] = linked[index[0]];
            for (int wheel = 0; wheel < 3; wheel++)
            {
                if (items[wheel] == null)
                    continue;
                for (int i = 0; i < items[wheel].Count; i++)
                {
                    int w = wheel, n = i;
                    var btn = new Button { Text = items[wheel][i], X = wheel * 360, Y = 120 + i * 100, Width = 360, Height = 100, IsSelected = i == index[wheel] };
                    btn.MouseUpEventHandler += (sender, e) =>
                    {
                        index[w] = n;
                        if (w == 0 && linked != null)
                            index[1] = 0;
                        ShowItems();
                    };
                    AddChidren(btn);
                }
            }
        }

        public static void Show(List<string> items, Action<int> action, int index, string title, string finishText, string cancelText)
        {
            Application.MainPage.AddChidren(new PickerView(items, null, null, null, new[] { index, 0, 0 }, title, finishText, cancelText, i => action?.Invoke(i[0])));
        }

        public static void ShowSecondary(List<string> items1, List<List<string>> items2, Action<int, int> action, int index1, int index2, string title, string finishText, string cancelText)
        {
            Application.MainPage.AddChidren(new PickerView(items1, items2, null, null, new[] { index1, index2, 0 }, title, finishText, cancelText, i => action?.Invoke(i[0], i[1])));
        }

        public static void ShowNormal(List<string> items1, List<string> items2, List<string> items3, Action<int, int, int> action, int index1, int index2, int index3, string title, string finishText, string cancelText)
        {
            Application.MainPage.AddChidren(new PickerView(items1, null, items2, items3, new[] { index1, index2, index3 }, title, finishText, cancelText, i => action?.Invoke(i[0], i[1], i[2])));
        }
    }

    /// <summary>A chart drawn from an ECharts option (kept, not drawn); its text is what its points' tips tell.</summary>
    public class MyEchartsViewOn : View
    {
        public string Option { get; private set; }

        public string Text => Option == null ? null : string.Join(" | ", System.Text.RegularExpressions.Regex.Matches(Option, "mark:'([^']+)'")
            .Select(m => m.Groups[1].Value.Replace("<br/>", " ")));

        public void ShowWithOption(string option)
        {
            Option = option;
        }
    }

    /// <summary>
    /// Taking or choosing a photo: the stand-in's phone has no camera, so the picture is the one the user gave
    /// (the host's photo command); the next pick hands the app a copy of it, written to the file the app names.
    /// With none given the path is empty (the user cancelled).
    /// </summary>
    public static class CropImage
    {
        /// <summary>The picture the user gave for the next pick; null for none.</summary>
        public static string Picture;

        public static void TakePicture(Action<string> action, string fileName, int aspectX, int aspectY, int size)
        {
            action?.Invoke(Pick(fileName));
        }

        public static void SelectPicture(Action<string> action, string fileName, int aspectX, int aspectY, int size)
        {
            action?.Invoke(Pick(fileName));
        }

        static string Pick(string fileName)
        {
            if (Picture == null)
                return string.Empty;
            Shared.IO.FileUtils.WriteFileByBytes(fileName, System.IO.File.ReadAllBytes(Picture));
            Picture = null;
            return Shared.IO.FileUtils.GetImageFilePath(fileName);
        }
    }
}

namespace Shared
{
    /// <summary>An hour and minute wheel; it starts at the current time.</summary>
    public class TimeView : View
    {
        public int Hour { get; set; } = DateTime.Now.Hour;
        public int Minute { get; set; } = DateTime.Now.Minute;
    }

    /// <summary>A spinner that takes itself away when its time is up.</summary>
    public class ProgressLoading : View
    {
        public uint LoadingBackgroundColor { get; set; }

        /// <summary>Shows for the given milliseconds, then leaves its parent (on the UI thread).</summary>
        public void StartLoading(int milliseconds)
        {
            System.Threading.Tasks.Task.Delay(milliseconds).ContinueWith(t => Application.RunOnMainThread(RemoveFromParent));
        }
    }
}
