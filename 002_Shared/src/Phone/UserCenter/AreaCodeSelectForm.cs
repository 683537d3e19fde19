/*
 * Shows a dialog where the user picks a telephone area code from a list grouped by first letter,
 * narrows it with a search box, and confirms the choice. InitMiddleFrame builds the layout and
 * starts InitAreaList on a worker thread. InitAreaList fetches the codes over HTTPS once and
 * caches them in a static list shared by every instance. It derives each entry's group letter with
 * GetCharSpellCode, sorts the list, and hands it to AddAllDetailRow on the main thread. The search
 * box polls its text on its own thread and calls SearchEvent, which filters the cache and rebuilds
 * the rows the same way. oldFrameRowControl remembers the highlighted row, and the confirm button
 * passes that row's code to FinishSelectEvent before closing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter
{
    public class AreaCodeSelectForm : DialogCommonForm
    {
        /// <summary>
        /// Invoked by the confirm button with the Code of the highlighted row. It is not invoked
        /// when no row has been tapped, but the form still closes.
        /// </summary>
        public Action<string> FinishSelectEvent;

        /// <summary>
        /// Builds the dialog right away; the rows appear later, once InitAreaList has loaded the
        /// data or reused the cache.
        /// </summary>
        public void ShowForm()
        {
            InitMiddleFrame();
        }

        private VerticalListControl listView;

        /// <summary>
        /// Highlighted detail row, set by its tap handler. AddAllDetailRow never resets it, so
        /// after a search rebuilds the list the confirm button still reports the last tapped code,
        /// even if that row is no longer shown.
        /// </summary>
        private FrameRowControl oldFrameRowControl;

        private void InitMiddleFrame()
        {
            var borderFl = new FrameLayout();
            borderFl.Width = Application.GetRealWidth(850);
            borderFl.Height = Application.GetRealHeight(1342);
            borderFl.Radius = (uint)Application.GetRealHeight(17);
            borderFl.BackgroundColor = UserCenterColor.Current.White;
            borderFl.Gravity = Gravity.CenterHorizontal;
            borderFl.Y = Application.GetRealHeight(328);
            bodyFrameLayout.AddChidren(borderFl);

            listView = new VerticalListControl(3);
            listView.Y = Application.GetRealHeight(153);
            // The list fills the frame below the 153-unit header strip that holds the tip text and
            // the search box.
            listView.Height = borderFl.Height - Application.GetRealHeight(153);
            listView.Radius = (uint)Application.GetRealHeight(17);
            borderFl.AddChidren(listView);

            var tipText = new NormalViewControl(270, 60, true);
            tipText.X = ControlCommonResourse.XXLeft;
            tipText.Y = Application.GetRealHeight(69);

            tipText.TextID = R.MyInternationalizationString.uPleaseSelectAreaCode;
            tipText.TextSize = 15;
            tipText.TextColor = UserCenterColor.Current.TextColor2;
            borderFl.AddChidren(tipText);

            MySearchControl searchControl = new MySearchControl(Language.StringByID(R.MyInternationalizationString.uSearch));
            searchControl.X = Application.GetRealWidth(334);
            searchControl.Y = Application.GetRealHeight(46);
            borderFl.AddChidren(searchControl);

            // BindEvent creates the input box and starts the polling thread. That thread's loop
            // runs only while the control has a parent, so it is bound after being added to
            // borderFl.
            searchControl.BindEvent(SearchEvent);

            FrameLayout bottomLayout = new FrameLayout();
            bottomLayout.Y = Application.GetRealHeight(1146);
            bottomLayout.Height = borderFl.Height - Application.GetRealHeight(1146);
            borderFl.AddChidren(bottomLayout);

            BottomClickButton btnEnable = new BottomClickButton(688);
            // The confirm button is placed at the same Y as bottomLayout, directly on borderFl.
            btnEnable.Y = Application.GetRealHeight(1146);
            btnEnable.TextID = R.MyInternationalizationString.uConfirm1;
            borderFl.AddChidren(btnEnable);

            btnEnable.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
             {
                 if (oldFrameRowControl != null)
                 {
                     FinishSelectEvent?.Invoke(oldFrameRowControl.MainKeys);
                 }

                 CloseForm();
             };

            // Loading runs on a worker thread because InitAreaList may block on an HTTPS request.
            // Rendering is posted back to the main thread inside that method, and any exception
            // shows the generic error message.
            RenvetoThreadLogic.Current.RunThread(delegate
                {
                    InitAreaList();
                }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Static cache of all area codes, shared by every form instance and assigned only while it
        /// is still null. It stays null while the request returns nothing, so the next opening
        /// retries, and SearchEvent does nothing until it is filled.
        /// </summary>
        private static List<AreaCodeInfo> listAreaCode = null;

        private void InitAreaList()
        {
            if (listAreaCode == null)
            {
                // The progress bar is shown only on the network path; a cached list renders
                // without it.
                ProgressBar.Show();

                // The string is turned into the parameter object through
                // RequestPageVersionHandle's implicit conversion operator.
                RequestPageVersionHandle reqeustPVH = CommonPage.RequestVersion;
                var reuslt = UserCenterLogic.GetResponseDataByRequestHttps("ZigbeeUsers/GetAreaCode", false, reqeustPVH, null, true);
                ProgressBar.Close();

                // An empty or null response returns before anything is rendered, leaving the list
                // blank and the cache null.
                if (string.IsNullOrEmpty(reuslt))
                {
                    return;
                }

                listAreaCode = JsonConvert.DeserializeObject<List<AreaCodeInfo>>(reuslt);
                for (int i = 0; i < listAreaCode.Count; i++)
                {
                    // Each entry's group comes from the first character of its Name only; any
                    // First value from the server is overwritten.
                    listAreaCode[i].First = GetCharSpellCode(listAreaCode[i].Name.Substring(0, 1));
                }

                // Sorting compares only First, and List.Sort is not stable, so entries sharing a
                // letter may not keep the server's order. The fallback group "ZZ" sorts after "Z",
                // so unclassified names come last.
                listAreaCode.Sort(delegate (AreaCodeInfo obj1, AreaCodeInfo obj2)
                {
                    return obj1.First.CompareTo(obj2.First);
                });
            }

            // Runs on both paths, so a reopened form renders the cached list directly.
            RenvetoThreadLogic.Current.RunMain(delegate
            {
                AddAllDetailRow(listAreaCode);
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Clears and rebuilds every row from listData. A header row is emitted whenever First
        /// differs from the previous entry's, so the input must be ordered by First; the cache is
        /// sorted, and SearchEvent keeps cache order. For firsts A, A, B the result is header A,
        /// two rows, header B, one row.
        /// </summary>
        private void AddAllDetailRow(List<AreaCodeInfo> listData)
        {
            listView.RemoveAll();

            string tmpFirst = string.Empty;
            // Sum of all row heights, used after the loop to decide whether to add trailing space.
            int totalHeight = 0;
            for (int i = 0; i < listData.Count; i++)
            {
                if (tmpFirst != listData[i].First)
                {
                    tmpFirst = listData[i].First;
                    var frameRow = new FrameRowControl(listView.rowSpace / 2);
                    frameRow.UseClickStatu = false;
                    frameRow.Height = Application.GetRealHeight(66);
                    frameRow.Width = Application.GetRealWidth(850);
                    listView.AddChidren(frameRow);
                    totalHeight += frameRow.Height;

                    NormalViewControl leftCaption = frameRow.AddLeftCaption(listData[i].First, 300, true);
                    leftCaption.TextColor = UserCenterColor.Current.TextGrayColor2;

                    // Entries whose name maps to no letter carry "ZZ" and are shown under the
                    // localized "Other" caption instead.
                    if (listData[i].First == "ZZ")
                    {
                        leftCaption.TextID = R.MyInternationalizationString.uOther;
                    }
                }

                FrameRowControl frameDetail = new FrameRowControl(listView.rowSpace / 2);
                // MainKeys carries the area code without the plus sign. It is what the confirm
                // button reports and what the tap handler compares.
                frameDetail.MainKeys = listData[i].Code;
                frameDetail.UseClickStatu = false;
                frameDetail.Width = Application.GetRealWidth(850);
                frameDetail.Height = Application.GetRealHeight(118);
                listView.AddChidren(frameDetail);
                totalHeight += frameDetail.Height;

                var btnName = frameDetail.AddLeftCaption(listData[i].Name, 600, true);
                btnName.TextColor = UserCenterColor.Current.TextGrayColor3;

                var btnCode = frameDetail.AddMostRightView("+" + listData[i].Code, 300, true);
                btnCode.TextColor = UserCenterColor.Current.TextGrayColor3;

                // Keeps a single highlighted row. Rows are compared by code, so tapping the
                // remembered row, or a rebuilt row with the same code, returns without change.
                frameDetail.ButtonClickEvent += delegate
                 {
                     if (oldFrameRowControl != null)
                     {
                         if (oldFrameRowControl.MainKeys == frameDetail.MainKeys)
                         {
                             return;
                         }

                         // Restores the previous row's look. Its children 0 and 1 are the name
                         // caption and the code view, added in that order above.
                         oldFrameRowControl.BackgroundColor = UserCenterColor.Current.Transparent;
                         ((NormalViewControl)oldFrameRowControl.GetChildren(0)).TextColor = UserCenterColor.Current.TextGrayColor3;
                         ((NormalViewControl)oldFrameRowControl.GetChildren(1)).TextColor = UserCenterColor.Current.TextGrayColor3;
                     }

                     frameDetail.BackgroundColor = 0x0FFC744B;
                     btnName.TextColor = UserCenterColor.Current.TextColor1;
                     btnCode.TextColor = UserCenterColor.Current.TextColor1;
                     oldFrameRowControl = frameDetail;
                 };
            }

            // When the rows are taller than the list height minus 196 units, a blank 230-unit
            // frame is appended after the last row. This adds room to scroll the end of the list
            // into view.
            if (totalHeight > listView.Height - Application.GetRealHeight(196))
            {
                var move = new FrameLayout();
                move.Height = Application.GetRealHeight(230);
                listView.AddChidren(move);
            }
        }

        /// <summary>
        /// Serializes filter runs. Only the filtering happens inside the lock; AddAllDetailRow is
        /// posted to the main thread and runs after the lock is released.
        /// </summary>
        private object objLock = new object();

        /// <summary>
        /// Filters the cached list for the typed text. One-character input also matches every entry
        /// whose First equals its upper-case form, and any entry whose Code or Name contains the
        /// text (case-sensitive) is kept. Typing "b" keeps all "B" entries plus names containing
        /// "b", and empty input keeps everything. If the cache is still null the call returns; the
        /// poller then clears its flag, so the text is not reapplied until it changes.
        /// </summary>
        private void SearchEvent(string changdValue)
        {
            lock (objLock)
            {
                if (listAreaCode == null)
                {
                    return;
                }
                // Multi-character input yields the empty string here, which never equals a First
                // value because GetCharSpellCode returns at least one character.
                var tmp = changdValue.Length == 1 ? changdValue.ToUpper() : string.Empty;
                List<AreaCodeInfo> listData = new List<AreaCodeInfo>();
                for (int i = 0; i < listAreaCode.Count; i++)
                {
                    if (listAreaCode[i].First == tmp)
                    {
                        listData.Add(listAreaCode[i]);
                    }
                    else if (listAreaCode[i].Code.Contains(changdValue) || listAreaCode[i].Name.Contains(changdValue))
                    {
                        listData.Add(listAreaCode[i]);
                    }
                }

                RenvetoThreadLogic.Current.RunMain(delegate
                {
                    AddAllDetailRow(listData);
                });
            }
        }

        /// <summary>
        /// 获取汉字首字母（大写字母）
        /// </summary>
        /// <param name="textValue"></param>
        /// <returns></returns>
        private string GetCharSpellCode(string textValue)
        {
            // Gives the group letter for one character. The character is encoded as GB2312: a
            // one-byte result is returned upper-cased, while a longer result is reduced to its
            // first two bytes as a number matched against the ranges below.
            long iCnChar;
            byte[] ZW = Encoding.GetEncoding("gb2312").GetBytes(textValue);

            if (ZW.Length == 1)
            {
                return textValue.ToUpper();
            }
            else
            {
                int i1 = ZW[0];

                int i2 = ZW[1];

                // The first byte is the high part: bytes 200 and 10 give 200 × 256 + 10 = 51210,
                // which falls in 50906–51386 and returns "Q".
                iCnChar =
                    i1 * 256 + i2;
            }

            // Ranges are checked in ascending order, each returning on a match; no range returns
            // I, U or V.
            if (iCnChar >= 45217
                && iCnChar <= 45252)
            {
                return "A";
            }
            if (iCnChar >= 45253
                && iCnChar <= 45760)
            {
                return "B";
            }
            if (iCnChar >= 45761
                && iCnChar <= 46317)
            {
                return "C";
            }
            if (iCnChar >= 46318
                && iCnChar <= 46825)
            {
                return "D";
            }
            if (iCnChar >= 46826
                && iCnChar <= 47009)
            {
                return "E";
            }
            if (iCnChar >= 47010
                && iCnChar <= 47296)
            {
                return "F";
            }
            if (iCnChar >= 47297
                && iCnChar <= 47613)
            {
                return "G";
            }
            if (iCnChar >= 47614
                && iCnChar <= 48118)
            {
                return "H";
            }
            if (iCnChar >= 48119
                && iCnChar <= 49061)
            {
                return "J";
            }
            if (iCnChar >= 49062
                && iCnChar <= 49323)
            {
                return "K";
            }
            if (iCnChar >= 49324
                && iCnChar <= 49895)
            {
                return "L";
            }
            if (iCnChar >= 49896
                && iCnChar <= 50370)
            {
                return "M";
            }
            if (iCnChar >= 50371
                && iCnChar <= 50613)
            {
                return "N";
            }
            if (iCnChar >= 50614
                && iCnChar <= 50621)
            {
                return "O";
            }
            if (iCnChar >= 50622
                && iCnChar <= 50905)
            {
                return "P";
            }
            if (iCnChar >= 50906
                && iCnChar <= 51386)
            {
                return "Q";
            }
            if (iCnChar >= 51387
                && iCnChar <= 51445)
            {
                return "R";
            }
            if (iCnChar >= 51446
                && iCnChar <= 52217)
            {
                return "S";
            }
            if (iCnChar >= 52218
                && iCnChar <= 52697)
            {
                return "T";
            }
            if (iCnChar >= 52698
                && iCnChar <= 52979)
            {
                return "W";
            }
            if (iCnChar >= 52980
                && iCnChar <= 53640)
            {
                return "X";
            }
            if (iCnChar >= 53689
                && iCnChar <= 54480)
            {
                return "Y";
            }
            if (iCnChar >= 54481
                && iCnChar <= 55289)
            {
                return "Z";
            }

            // Values outside every range, including the gap between 53640 and 53689, fall through
            // to "ZZ", which AddAllDetailRow shows as "Other".
            return ("ZZ");
        }

        /// <summary>
        /// Bordered search box whose input field is created only when BindEvent is called. Text
        /// changes raise a flag, and a worker loop started by BindEvent checks the flag once a
        /// second and passes the current trimmed text to the bound action.
        /// </summary>
        public class MySearchControl : FrameLayout
        {
            public MySearchControl(string i_tipText)
            {
                tipText = i_tipText;

                this.Width = Application.GetRealWidth(458);
                this.Height = Application.GetRealHeight(104);

                this.Radius = (uint)Application.GetRealHeight(17);
                this.BorderColor = 0xFFBFC1C2;
                this.BorderWidth = 1;
            }

            private TextInputControl txtSearch;
            private string tipText = string.Empty;
            /// <summary>
            /// Latest trimmed text, written by the change handler on the UI side and read by the
            /// polling thread.
            /// </summary>
            private string nextSearchKeys = string.Empty;

            private void InitControl()
            {
                var w = Width - Application.GetRealWidth(70);
                txtSearch = new TextInputControl(w, Application.GetRealHeight(58), false);
                txtSearch.X = Application.GetRealWidth(35);

                txtSearch.PlaceholderText = tipText;
                txtSearch.Gravity = Gravity.Left | Gravity.CenterVertical;
                this.AddChidren(txtSearch);

                // Kept local to the handler so that edits which trim to the same text, such as an
                // added trailing space, do not trigger a search.
                string oldText = string.Empty;
                txtSearch.TextChangeEventHandler += delegate (View sender, string e)
                {
                    nextSearchKeys = txtSearch.Text.Trim();
                    if (oldText == nextSearchKeys)
                    {
                        return;
                    }

                    oldText = nextSearchKeys;
                    isCanSearch = true;
                };
            }

            private Action<string> actionMethod;

            /// <summary>
            /// Stores the callback, creates the input box and starts polling. Each call creates
            /// another input box and another polling thread.
            /// </summary>
            public void BindEvent(Action<string> action)
            {
                actionMethod = action;
                InitControl();

                StartSearchKeysThead();
            }

            /// <summary>
            /// Set when the trimmed text really changes. The poller clears it after a run, but only
            /// if the text was still current when the run finished.
            /// </summary>
            private bool isCanSearch = false;

            /// <summary>
            /// While the control has a parent, the loop sleeps a second whenever there is nothing
            /// to do; otherwise it runs the action with a snapshot of the text. If the text changed
            /// during the run, the flag stays set and the loop searches again at once without
            /// sleeping.
            /// </summary>
            private void StartSearchKeysThead()
            {
                RenvetoThreadLogic.Current.RunThread(delegate
                {
                    while (this.Parent != null)
                    {
                        if (!isCanSearch)
                        {
                            Thread.Sleep(1000);
                            continue;
                        }

                        string nowKeys = nextSearchKeys;
                        actionMethod(nowKeys);

                        if (nowKeys == nextSearchKeys)
                        {
                            isCanSearch = false;
                        }
                    }
                }, ShowErrorMode.YES);
            }

            public override void RemoveFromParent()
            {
                // Drops the callback before the base class detaches the control; the polling loop
                // checks Parent on each pass.
                actionMethod = null;
                base.RemoveFromParent();
            }
        }

        /// <summary>
        /// 地区区号信息
        /// </summary>
        private class AreaCodeInfo
        {
            /// <summary>
            /// 首字母大写
            /// </summary>
            public string First = string.Empty;

            /// <summary>
            /// 名称
            /// </summary>
            public string Name = string.Empty;

            /// <summary>
            /// 区号
            /// </summary>
            public string Code = string.Empty;

            /// <summary>
            /// 主键
            /// </summary>
            public string Id = string.Empty;
        }

        /// <summary>
        /// 只带请求版本号的请求参数(由版本号字符串直接转换)
        /// </summary>
        private class RequestPageVersionHandle
        {
            /// <summary>
            /// Version string taken from the converted value.
            /// </summary>
            public string RequestVersion = string.Empty;

            /// <summary>
            /// Lets a plain string be assigned where this type is expected, as InitAreaList does
            /// with CommonPage.RequestVersion.
            /// </summary>
            public static implicit operator RequestPageVersionHandle(string i_requestVersion)
            {
                return new RequestPageVersionHandle { RequestVersion = i_requestVersion };
            }
        }
    }
}
