/*
 * Shows a door lock's history for a chosen date range. The form builds a date and filter bar above
 * a pull-to-refresh list. It loads members and log entries on a worker thread and hands the rows
 * to the main thread to draw. The log merges the paged door-lock history with three message-center
 * topics filtered to this lock, orders them by descending time string, and caches them in
 * listHistoryInfo so a filter change only re-screens without a new request. Screening also
 * collects the message ids that the clear action deletes after clearing the lock history. ShowForm
 * must run first, because it sets the lock device that the requests and message matching use.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DeviceDoorLock
{
    public class DoorLockHistoryLogForm : EditorCommonForm
    {
        /// <summary>
        /// Holds one row per shown entry; pulling it down discards the cache and reloads from the
        /// server.
        /// </summary>
        private VerticalFrameRefreshControl listView;
        private DateSelectControl dateFromControl;
        private DateSelectControl dateToControl;
        /// <summary>
        /// Owner first, then sub-accounts. GetMemberListInfo loads it once and reuses it; null
        /// means not loaded yet or the last load failed.
        /// </summary>
        private List<MemberInfoRes> listMenberInfo;
        private CommonDevice DeviceDoor;
        /// <summary>
        /// User filter: "-1" keeps every user and "-9999" keeps entries whose account is not a
        /// known member. The screening form receives this list, and its result refills the list in
        /// place.
        /// </summary>
        private List<string> listSearchUserId = new List<string> { "-1" };
        /// <summary>
        /// Open-mode filter: -1 keeps every mode; otherwise an entry's OpenLockMode must be in the
        /// list.
        /// </summary>
        private List<int> listSearchLockId = new List<int> { -1 };
        /// <summary>
        /// Merged log for the current date range, newest time string first. Null makes
        /// GetHistoryLogInfo query the server again.
        /// </summary>
        private List<HistoryInfo> listHistoryInfo;
        /// <summary>
        /// Message-center ids of mode -1 and 9000 entries kept by the last screening. Each
        /// screening rebuilds it, and ClearAllHistoryLog deletes these messages.
        /// </summary>
        private List<string> listOtherMsgId = new List<string>();

        /// <summary>
        /// Takes the first device found for the MAC as the lock, so the lookup must return at least
        /// one device. Only authority levels 1 and 2 get the clear-log menu.
        /// </summary>
        public void ShowForm(string i_DeviceMac)
        {
            DeviceDoor = LocalDevice.Current.GetDevicesByMac(i_DeviceMac, false)[0];
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uHistoryLog));
            if (UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2)
            {
                var historyDelIcon = new MostRightIconControl(69, 69);
                historyDelIcon.UnSelectedImagePath = "Item/DeleteIcon2Selected.png";
                this.topFrameLayout.AddChidren(historyDelIcon);
                historyDelIcon.InitControl();
                historyDelIcon.ButtonClickEvent += (sender, e) =>
                {
                    var rightMenu = new TopRightMenuControl(1, 2, null);
                    rightMenu.AddRowMenu(Language.StringByID(R.MyInternationalizationString.uClearLog), "Item/DeleteIcon2.png", "Item/DeleteIcon2Selected.png", () =>
                    {
                        // Clearing is skipped when no rows are shown. After confirmation the
                        // requests run off the main thread, because ClearAllHistoryLog blocks on
                        // HTTPS calls.
                        if (this.listView.frameTable.ChildrenCount == 0) return;
                        ShowMassage(ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.uConfirmClearNowLog), () =>
                        {
                            RenvetoThreadLogic.Current.RunThread(() =>
                            {
                                ClearAllHistoryLog();
                            });
                        }, null);
                    }, true);
                };
            }
            this.InitMiddleFrame();
        }

        /// <summary>
        /// InitTitleSearchControl creates listView and the date controls that InitLogListInfo
        /// reads, so it must run first.
        /// </summary>
        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            this.InitTitleSearchControl();
            this.InitLogListInfo(true);
        }

        private void InitTitleSearchControl()
        {
            var titleBg = new FrameRowControl(0);
            titleBg.UseClickStatu = false;
            titleBg.Height = Application.GetRealHeight(115);
            titleBg.BackgroundColor = topFrameLayout.BackgroundColor;
            this.bodyFrameLayout.AddChidren(titleBg);
            var iconControl = titleBg.AddLeftIcon(69, null);
            iconControl.UnSelectedImagePath = "Item/DateSearchIcon.png";
            dateFromControl = new DateSelectControl(Language.StringByID(R.MyInternationalizationString.uStartDate), "yyyy/MM/dd");
            dateFromControl.Y = Application.GetRealHeight(35);
            dateFromControl.X = Application.GetRealWidth(138);
            // Both dates start at today in yyyyMMdd form. The first load therefore covers one day,
            // and rows show only the time.
            dateFromControl.dateValue = DateTime.Now.ToString("yyyyMMdd");
            titleBg.AddChidren(dateFromControl, ChidrenBindMode.NotBind);
            // A date change reloads with a dropped cache, because the server query depends on the
            // range.
            dateFromControl.DateSelectEvent += (dateValue) =>
            {
                this.InitLogListInfo(true);
            };

            var dateMiddle = new NormalViewControl(26, 58, true);
            dateMiddle.Y = Application.GetRealHeight(29);
            dateMiddle.X = dateFromControl.Right + Application.GetRealWidth(12);
            dateMiddle.TextColor = UserCenterColor.Current.TextGrayColor1;
            dateMiddle.Text = "-";
            titleBg.AddChidren(dateMiddle, ChidrenBindMode.NotBind);
            dateToControl = new DateSelectControl(Language.StringByID(R.MyInternationalizationString.uEndDate), "yyyy/MM/dd");
            dateToControl.Y = Application.GetRealHeight(35);
            dateToControl.X = dateMiddle.Right + Application.GetRealWidth(12);
            dateToControl.dateValue = DateTime.Now.ToString("yyyyMMdd");
            titleBg.AddChidren(dateToControl, ChidrenBindMode.NotBind);
            dateToControl.DateSelectEvent += (dateValue) =>
            {
                this.InitLogListInfo(true);
            };

            var searchButton = titleBg.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uScreeningType), 145, true);
            searchButton.TextSize = 12;
            searchButton.Width = searchButton.GetRealWidthByText();
            // Right-aligns the button, 58 units from the bar's right edge, using a width sized to
            // its text.
            searchButton.X = titleBg.Width - Application.GetRealWidth(58) - searchButton.Width;
            searchButton.ButtonClickEvent += (sender, e) =>
            {
                ShowDoorLockScreeningTypeForm();
            };
            titleBg.ChangedChidrenBindMode(searchButton, ChidrenBindMode.NotBind);

            var screeningIcon = new IconViewControl(69, true);
            // Places the filter icon 12 units left of the button; both open the same screening
            // form.
            screeningIcon.X = searchButton.X - Application.GetRealWidth(12) - screeningIcon.IconSize;
            screeningIcon.Gravity = Gravity.CenterVertical;
            screeningIcon.UnSelectedImagePath = "Item/ScreeningType.png";
            titleBg.AddChidren(screeningIcon, ChidrenBindMode.NotBind);
            screeningIcon.ButtonClickEvent += (sender, e) =>
            {
                ShowDoorLockScreeningTypeForm();
            };

            titleBg.AddBottomLine();

            listView = new VerticalFrameRefreshControl(29);
            // The list starts 3 units above the bar's bottom, and its height adds those 3 back, so
            // Y plus Height equals the body height.
            listView.Y = titleBg.Bottom - Application.GetRealHeight(3);
            listView.Height = this.bodyFrameLayout.Height - titleBg.Bottom + Application.GetRealHeight(3);
            this.bodyFrameLayout.AddChidren(listView);
            listView.frameTable.BackgroundColor = UserCenterColor.Current.White;
            listView.BeginHeaderRefreshingAction += () =>
            {
                this.InitLogListInfo(true);
            };
        }


        /// <summary>
        /// Clears the rows and checks the range. It then loads members and log on a worker thread
        /// and draws rows on the main thread. reReadData true drops the cached log so the server is
        /// read again; false keeps it and only re-screens.
        /// </summary>
        private void InitLogListInfo(bool reReadData)
        {
            this.listView.frameTable.RemoveAll();
            this.listView.frameTable.Height = this.bodyFrameLayout.Height - Application.GetRealHeight(112);
            // yyyyMMdd values grow with the date, so an integer compare finds a start date later
            // than the end date; in that case a tip is shown and nothing loads.
            if (Convert.ToInt32(dateFromControl.dateValue) > Convert.ToInt32(dateToControl.dateValue))
            {
                ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.uFromTimeIsOverToTime));
                return;
            }

            if (reReadData)
            {
                listHistoryInfo = null;
            }

            RenvetoThreadLogic.Current.RunThread(() =>
            {
                ShowProgressBar("");
                var bResult = GetMemberListInfo();
                // When the member load fails, the progress bar closes in reload mode and no rows
                // are drawn.
                if (!bResult)
                {
                    CloseProgressBar(ShowReLoadMode.YES);
                    return;
                }

                // Maps each member's SubAccountDistributedMark to its user name, or to its account
                // when the name is empty. Entries are matched against these keys by
                // CloudAccountId.
                var dicMemberName = new Dictionary<string, string>();
                for (int i = 0; i < listMenberInfo.Count; i++)
                {
                    dicMemberName.Add(listMenberInfo[i].SubAccountDistributedMark,
                                      !string.IsNullOrEmpty(listMenberInfo[i].UserName) ? listMenberInfo[i].UserName : listMenberInfo[i].Account);
                }

                // A null result means one of the log requests returned nothing.
                var historyLog = GetHistoryLogInfo(dicMemberName);
                if (historyLog == null)
                {
                    CloseProgressBar(ShowReLoadMode.YES);
                    return;
                }
                CloseProgressBar();

                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    for (int i = 0; i < historyLog.Count; i++)
                    {
                        // Every row except the last gets a bottom line.
                        AddLogInfoRow(historyLog[i], dicMemberName, i != historyLog.Count - 1);
                    }
                    listView.EndHeaderRefreshing();
                    // The table height is adjusted only when at least one row was added.
                    if (listView.frameTable.ChildrenCount == 0) return;
                    listView.AdjustTableHeight(Application.GetRealHeight(23));
                });
            });
        }

        /// <summary>
        /// Fills listMenberInfo and returns true, or resets it to null and returns false so the
        /// next call retries. The owner is keyed by this app's Config Guid. Authority 3 stops after
        /// the owner without querying sub-accounts.
        /// </summary>
        private bool GetMemberListInfo()
        {
            if (listMenberInfo != null)
                return true;

            listMenberInfo = new List<MemberInfoRes>();
            var ownerInfo = new MemberInfoRes()
            {
                Account = UserCenterResourse.UserInfo.Account,
                UserName = UserCenterResourse.UserInfo.UserName,
                SubAccountDistributedMark = Config.Instance.Guid
            };
            listMenberInfo.Add(ownerInfo);
            if (UserCenterResourse.UserInfo.AuthorityNo == 3) return true;

            var pra = new MemberListInfoPra();
            string result = UserCenterLogic.GetResponseDataByRequestHttps("ZigbeeUsers/GetSubAccountByDistributedMark", false, pra, null, true);
            if (string.IsNullOrEmpty(result))
            {
                listMenberInfo = null;
                return false;
            }
            var listData = JsonConvert.DeserializeObject<List<MemberInfoRes>>(result);
            // A sub-account that repeats a DistributedMark is added once; the first occurrence is
            // kept.
            var listCheckExit = new List<string>();
            foreach (var m in listData)
            {
                if (!listCheckExit.Contains(m.DistributedMark))
                {
                    listCheckExit.Add(m.DistributedMark);
                    listMenberInfo.Add(m);
                }
            }
            return true;
        }

        /// <summary>
        /// Builds one row: icon on the left, event text on top, member name below it, time on the
        /// right. OpenLockMode -1 (the HistoryInfo default, kept by alarm and temporary-password
        /// messages) shows the message text, 9000 is a normally-open entry, and other values are
        /// lock operations shown as success or failure.
        /// </summary>
        private void AddLogInfoRow(HistoryInfo historyInfo, Dictionary<string, string> dicName, bool addLine = true)
        {
            var row = new FrameRowControl(this.listView.rowSpace / 2);
            row.UseClickStatu = false;
            this.listView.AddChidren2(row);
            var iconControl = row.AddLeftIcon(81, null);

            var normalTextControlTop = row.AddTopView("", 600, true);
            // Accounts not in the member map, including the empty account of message entries, show
            // the "other" text.
            string memberName = dicName.ContainsKey(historyInfo.CloudAccountId) ? dicName[historyInfo.CloudAccountId] : Language.StringByID(R.MyInternationalizationString.uOther);
            row.AddBottomView(memberName, 600, true);
            // A single-day range shows only HH:mm:ss; a wider range adds the date. Both come from
            // UnlockTime passed through ConvertUtcTimeToLocalTime.
            if (this.dateFromControl.dateValue == this.dateToControl.dateValue)
            {
                row.AddMostRightView(UserCenterLogic.ConvertUtcTimeToLocalTime(historyInfo.UnlockTime).ToString("HH:mm:ss"), 400, true);
            }
            else
            {
                row.AddMostRightView(UserCenterLogic.ConvertUtcTimeToLocalTime(historyInfo.UnlockTime).ToString("yyyy/MM/dd HH:mm:ss"), 700, true);
            }
            if (addLine)
            {
                row.AddBottomLine();
            }

            // Uses the lock's own device icon when the device is known locally, or a fixed lock
            // image otherwise; the text is the prepared AlarmMsg.
            if (historyInfo.OpenLockMode == -1)
            {
                var device = LocalDevice.Current.GetDevice(historyInfo.DeviceMac, historyInfo.DeviceEpoint);
                if (device != null)
                {
                    LocalDevice.Current.SetDeviceIconToControl(iconControl, device);
                }
                else
                {
                    iconControl.UnSelectedImagePath = "Device/IntelligentLocks.png";
                }
                normalTextControlTop.Text = historyInfo.AlarmMsg;
            }
            else if (historyInfo.OpenLockMode == 9000)
            {
                iconControl.UnSelectedImagePath = "Item/NormallyOpen.png";
                // OtherOpenLockMode selects the text, and 9003 puts the open duration into {0}.
                // Normally-open message entries keep OtherOpenLockMode at -1, so they fall through
                // to AlarmMsg.
                if (historyInfo.OtherOpenLockMode == 9001)
                {
                    normalTextControlTop.TextID = R.MyInternationalizationString.uNormallyOpenModeManualOpen;
                }
                else if (historyInfo.OtherOpenLockMode == 9002)
                {
                    normalTextControlTop.TextID = R.MyInternationalizationString.uNormallyOpenModeManualClose;
                }
                else if (historyInfo.OtherOpenLockMode == 9003)
                {
                    normalTextControlTop.Text = Language.StringByID(R.MyInternationalizationString.uNormallyOpenModeOpenSomeTime).Replace("{0}", historyInfo.NormallyOpenContinuedTime);
                }
                else if (historyInfo.OtherOpenLockMode == 9004)
                {
                    normalTextControlTop.Text = Language.StringByID(R.MyInternationalizationString.uNormallyOpenLogicManualClose);
                }
                else
                {
                    normalTextControlTop.Text = historyInfo.AlarmMsg;
                }
            }
            else
            {
                // Modes other than 0, 3, 13, 14 and 15 get only the success or fail icon; their
                // top text stays empty.
                if (historyInfo.UnlockIsSuccess)
                {
                    iconControl.UnSelectedImagePath = "Item/UnLockSuccess.png";
                }
                else
                {
                    iconControl.UnSelectedImagePath = "Item/UnLockFail.png";
                }

                if (historyInfo.OpenLockMode == 0)
                {
                    if (historyInfo.UnlockIsSuccess)
                    {
                        normalTextControlTop.TextID = R.MyInternationalizationString.uUnlockByPasswordSuccess;
                    }
                    else
                    {
                        normalTextControlTop.TextID = R.MyInternationalizationString.uUnlockByPasswordFail;
                    }
                }
                else if (historyInfo.OpenLockMode == 3)
                {
                    if (historyInfo.UnlockIsSuccess)
                    {
                        normalTextControlTop.TextID = R.MyInternationalizationString.uUnlockByICcardSuccess;
                    }
                    else
                    {
                        normalTextControlTop.TextID = R.MyInternationalizationString.uUnlockByICcardFail;
                    }
                }
                else if (historyInfo.OpenLockMode == 13)
                {
                    if (historyInfo.UnlockIsSuccess)
                    {
                        normalTextControlTop.TextID = R.MyInternationalizationString.uStriaVenosusUnLockSuccess;
                    }
                    else
                    {
                        normalTextControlTop.TextID = R.MyInternationalizationString.uStriaVenosusUnLockFail;
                    }
                }
                else if (historyInfo.OpenLockMode == 14)
                {
                    if (historyInfo.UnlockIsSuccess)
                    {
                        normalTextControlTop.TextID = R.MyInternationalizationString.uFaceRecognitionUnLockSuccess;
                    }
                    else
                    {
                        normalTextControlTop.TextID = R.MyInternationalizationString.uFaceRecognitionUnLockFail;
                    }
                }
                else if (historyInfo.OpenLockMode == 15)
                {
                    if (historyInfo.UnlockIsSuccess)
                    {
                        normalTextControlTop.TextID = R.MyInternationalizationString.uUnlockByFingerPrintSuccess;
                    }
                    else
                    {
                        normalTextControlTop.TextID = R.MyInternationalizationString.uUnlockByFingerPrintFail;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the same name map as InitLogListInfo from listMenberInfo, so members must already
        /// be loaded. On finish the filter lists are refilled in place and the cached log is
        /// re-screened without a new request.
        /// </summary>
        private void ShowDoorLockScreeningTypeForm()
        {
            var dicName = new Dictionary<string, string>();
            for (int i = 0; i < listMenberInfo.Count; i++)
            {
                dicName.Add(listMenberInfo[i].SubAccountDistributedMark, 
                            !string.IsNullOrEmpty(listMenberInfo[i].UserName) ? listMenberInfo[i].UserName : listMenberInfo[i].Account);
            }
            var form = new DoorLockScreeningTypeForm();
            form.AddForm(dicName, listSearchUserId, listSearchLockId);
            form.FinishSelectEvent += (selectUser, selectLock) =>
            {
                listSearchUserId.Clear();
                listSearchUserId.AddRange(selectUser);
                listSearchLockId.Clear();
                listSearchLockId.AddRange(selectLock);
                InitLogListInfo(false);
            };
        }

        /// <summary>
        /// Filters the cached listHistoryInfo in order. It first replaces listOtherMsgId, so the
        /// list holds only ids of entries this pass keeps.
        /// </summary>
        private List<HistoryInfo> ScreeningHistoryData(Dictionary<string, string> dicMemberName)
        {
            var listShowData = new List<HistoryInfo>();

            listOtherMsgId = new List<string>();
            bool selectAllUser = listSearchUserId.Contains("-1");
            bool selectOtherUser = listSearchUserId.Contains("-9999");
            bool slectAllLockMode = listSearchLockId.Contains(-1);

            foreach (var info in listHistoryInfo)
            {
                bool canShow = CheckHistoryDataCanShow(info, dicMemberName, selectAllUser, selectOtherUser, slectAllLockMode);
                if (canShow)
                {
                    listShowData.Add(info);
                }
            }
            return listShowData;
        }

        /// <summary>
        /// Applies the user filter, then the authority limit, then the mode filter. Example: with
        /// the user filter {"-9999"}, an entry from a known member returns false, while an entry
        /// with an unknown or empty account passes.
        /// </summary>
        private bool CheckHistoryDataCanShow(HistoryInfo info, Dictionary<string, string> dicMemberName, bool selectAllUser, bool selectOtherUser, bool slectAllLockMode)
        {
            if (!selectAllUser && !listSearchUserId.Contains(info.CloudAccountId))
            {
                if (dicMemberName.ContainsKey(info.CloudAccountId)) return false;
                if (!selectOtherUser) return false;
            }

            // Authority 3 maps only the owner, so such users see their own entries and entries
            // with an empty account.
            if (UserCenterResourse.UserInfo.AuthorityNo == 3 && info.CloudAccountId != string.Empty && !dicMemberName.ContainsKey(info.CloudAccountId))
            {
                return false;
            }

            if (!slectAllLockMode)
            {
                if (!listSearchLockId.Contains(info.OpenLockMode))
                    return false;
            }

            // Kept entries with mode -1 or 9000 that carry a message id are recorded for deletion
            // when the log is cleared.
            if (info.OpenLockMode == -1 || info.OpenLockMode == 9000)
            {
                if (info.MsgKeyId != string.Empty)
                {
                    listOtherMsgId.Add(info.MsgKeyId);
                }
            }
            return true;
        }

        /// <summary>
        /// With a cache, this only re-screens. Otherwise it reads the door history, then messages
        /// for the same UTC range. If either read fails it returns null and leaves the cache null.
        /// </summary>
        private List<HistoryInfo> GetHistoryLogInfo(Dictionary<string, string> dicMemberName)
        {
            if (listHistoryInfo != null)
                return ScreeningHistoryData(dicMemberName);

            var pra = GetReadHistoryPra();
            var openDoorHistoryLog = GetDoorOpenHistoryLog(pra);
            if (openDoorHistoryLog == null) return null;
            var alarmNoticeLogList = GetDoorOtherHistoryLog(pra.UnlockTimeBegin, pra.UnlockTimeEnd);
            if (alarmNoticeLogList == null) return null;
            openDoorHistoryLog.AddRange(alarmNoticeLogList);

            // Groups entries by UnlockTime string and sorts the distinct strings, then walks them
            // backwards, so the largest strings come first. Entries sharing a time keep their
            // arrival order, with door history ahead of messages.
            var dicSortList = new Dictionary<string, List<HistoryInfo>>();
            List<string> sortHistoryList = new List<string>();
            foreach (var info in openDoorHistoryLog)
            {
                if (!dicSortList.ContainsKey(info.UnlockTime))
                {
                    dicSortList[info.UnlockTime] = new List<HistoryInfo>();
                    sortHistoryList.Add(info.UnlockTime);
                }
                dicSortList[info.UnlockTime].Add(info);
            }
            sortHistoryList.Sort();

            listHistoryInfo = new List<HistoryInfo>();
            for (int i = sortHistoryList.Count - 1; i >= 0; i--)
            {
                listHistoryInfo.AddRange(dicSortList[sortHistoryList[i]]);
            }

            return ScreeningHistoryData(dicMemberName);
        }

        /// <summary>
        /// Reads pages until HasNextPage is false, changing Page on the caller's parameter object.
        /// The first request sends the Page the object was created with, then 1, 2 and so on. Any
        /// empty response discards all pages and returns null.
        /// </summary>
        private List<HistoryInfo> GetDoorOpenHistoryLog(GetHistoryDataPra i_pra)
        {
            var resultData = new List<HistoryInfo>();
            var page = 0;
            while (true)
            {
                var result = UserCenterLogic.GetResponseDataByRequestHttps("DoorLock/GetDoorLockHistoryPager", true, i_pra, null, true);
                if (string.IsNullOrEmpty(result))
                {
                    return null;
                }

                var logData = JsonConvert.DeserializeObject<GetHistoryDataResult>(result);
                foreach (var m in logData.PageData)
                {
                    // Normally-open records stay only when OtherOpenLockMode is above 9000 or
                    // null, because a lifted comparison with null is false.
                    if (m.OpenLockMode == 9000 && m.OtherOpenLockMode <= 9000) continue;
                    // A null account becomes empty, because Dictionary.ContainsKey throws on null
                    // and the authority check tests for empty.
                    if (m.CloudAccountId == null) m.CloudAccountId = string.Empty;
                    resultData.Add(m);
                }

                if (!logData.HasNextPage) break;

                page++;
                i_pra.PageSetting.Page = page;
            }
            return resultData;
        }

        /// <summary>
        /// Queries three message topics with one parameter object, changing only Topic, and appends
        /// this lock's entries to one list. An empty response from any query returns null and drops
        /// what was gathered.
        /// </summary>
        private List<HistoryInfo> GetDoorOtherHistoryLog(string beginTime, string endTime)
        {
            var resultData = new List<HistoryInfo>();
            var pra = new MessageInfoPra();
            pra.BeginTime = beginTime;
            pra.EndTime = endTime;
            pra.Topic = "/Alarms/SendAlarmInform";
            pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            var result = UserCenterLogic.GetResponseDataByRequestHttps("MessageCenter/GetMessageCenterPagger", true, pra, null, true);
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }
            AdjustDoorOtherAlarmData(ref resultData, result);

            pra.Topic = "/Logic/Execute_Respon";
            result = UserCenterLogic.GetResponseDataByRequestHttps("MessageCenter/GetMessageCenterPagger", true, pra, null, true);
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }
            AdjustDoorNormallyOpenData(ref resultData, result);

            pra.Topic = "/DoorLock/DoorLockOperatingEventNotificationCommand";
            result = UserCenterLogic.GetResponseDataByRequestHttps("MessageCenter/GetMessageCenterPagger", true, pra, null, true);
            if (string.IsNullOrEmpty(result))
            {
                return null;
            }
            AdjustDoorTemporaryPasswordData(ref resultData, result);

            return resultData;
        }

        /// <summary>
        /// Keeps messages whose DeviceAddr and Epoint, joined by "_", equal the lock's id. The text
        /// comes from GetDoorLockAlarmInfo, or a generic triggered text when that returns null.
        /// MsgDiv 9000 turns the entry into a normally-open one.
        /// </summary>
        private void AdjustDoorOtherAlarmData(ref List<HistoryInfo> listLog, string result)
        {
            var pageData = JsonConvert.DeserializeObject<MessageCentetInfo>(result);
            string deviceId = DeviceDoor.DeviceAddr + "_" + DeviceDoor.DeviceEpoint;
            foreach (var m in pageData.PageData)
            {
                JObject json = JObject.Parse(m.PayloadJson);
                string deviceMac = json.Value<string>("DeviceAddr");
                int eq = json.Value<int>("Epoint");
                if (deviceId != deviceMac + "_" + eq) continue;

                var info = new HistoryInfo();
                info.DeviceMac = deviceMac;
                info.DeviceEpoint = eq;
                var alarmInfo = RenvetoAlarmsLogic.Current.GetDoorLockAlarmInfo(json);
                info.AlarmMsg = alarmInfo != null ? alarmInfo.AlarmMsg : Language.StringByID(R.MyInternationalizationString.uDoorLocksAlarmHadTriggered);
                info.UnlockTime = m.CreatedOnUtc;
                info.MsgKeyId = m.Id;
                if (alarmInfo != null && alarmInfo.MsgDiv == 9000)
                {
                    info.OpenLockMode = 9000;
                }
                listLog.Add(info);
            }
        }

        /// <summary>
        /// Keeps only action type 8 aimed at this lock whose PassDataString equals one of two exact
        /// strings; each string has its own text. Any other string skips the message, and kept
        /// entries become mode 9000.
        /// </summary>
        private void AdjustDoorNormallyOpenData(ref List<HistoryInfo> listLog, string result)
        {
            var pageData = JsonConvert.DeserializeObject<MessageCentetInfo>(result);
            string deviceId = DeviceDoor.DeviceAddr + "_" + DeviceDoor.DeviceEpoint;
            foreach (var m in pageData.PageData)
            {
                JObject json = JObject.Parse(m.PayloadJson);
                // ActionData may be null, so it is checked before its type is read.
                var mData = JsonConvert.DeserializeObject<LogicPushResult>(json["Data"].ToString());
                if (mData.ActionData == null||mData.ActionData.Actiontype != 8) continue;
                string deviceMac = mData.ActionData.MacStr;
                int eq = mData.ActionData.Epoint;
                if (deviceId != deviceMac + "_" + eq) continue;

                var info = new HistoryInfo();
                info.DeviceMac = deviceMac;
                info.DeviceEpoint = eq;
                if (mData.ActionData.PassDataString == "055704010112")
                {
                    info.AlarmMsg = Language.StringByID(R.MyInternationalizationString.uDoorLockAlarmMsg11);
                }
                else if (mData.ActionData.PassDataString == "055704010113")
                {
                    info.AlarmMsg = Language.StringByID(R.MyInternationalizationString.uDoorLockAlarmMsg12);
                }
                else
                {
                    continue;
                }

                info.UnlockTime = m.CreatedOnUtc;
                info.MsgKeyId = m.Id;
                info.OpenLockMode = 9000;
                listLog.Add(info);
            }
        }

        /// <summary>
        /// Keeps this lock's operation events whose UserID is 246. Event code 2 gets one text and
        /// any other code the other. OpenLockMode stays -1, so the row shows AlarmMsg.
        /// </summary>
        private void AdjustDoorTemporaryPasswordData(ref List<HistoryInfo> listLog, string result)
        {
            var pageData = JsonConvert.DeserializeObject<MessageCentetInfo>(result);
            string deviceId = DeviceDoor.DeviceAddr + "_" + DeviceDoor.DeviceEpoint;
            foreach (var m in pageData.PageData)
            {
                JObject json = JObject.Parse(m.PayloadJson);
                string deviceMac = json.Value<string>("DeviceAddr");
                int eq = json.Value<int>("Epoint");
                if (deviceId != deviceMac + "_" + eq) continue;

                var data = JsonConvert.DeserializeObject<PasswordOperationData>(json["Data"].ToString());
                if (data.UserID != 246) continue;

                var info = new HistoryInfo();
                info.DeviceMac = deviceMac;
                info.DeviceEpoint = eq;
                if (data.OperationEventCode == 2)
                {
                    info.AlarmMsg = Language.StringByID(R.MyInternationalizationString.uDoorLockAlarmMsg13);
                }
                else
                {
                    info.AlarmMsg = Language.StringByID(R.MyInternationalizationString.uDoorLockAlarmMsg14);
                }

                info.UnlockTime = m.CreatedOnUtc;
                info.MsgKeyId = m.Id;
                listLog.Add(info);
            }
        }

        /// <summary>
        /// Runs on a worker thread. It clears the lock history for the selected range, then deletes
        /// each recorded message, stopping at the first failed delete. On any failure the cache and
        /// ids are kept. On success both are reset and the rows are removed on the main thread.
        /// </summary>
        private void ClearAllHistoryLog()
        {
            var pra = GetDeleteDataPra();
            ShowProgressBar("");
            var result = UserCenterLogic.GetResultStatuByRequestHttps("DoorLock/ClearDoorLockHistory", true, pra, null, true);
            if (result)
            {
                // Deletes only messages kept by the last screening, so filtered-out messages stay
                // on the server.
                if (listOtherMsgId.Count > 0)
                {
                    var praMsg = new MessageReadStatuPra();
                    praMsg.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                    for (int i = 0; i < listOtherMsgId.Count; i++)
                    {
                        praMsg.Id = listOtherMsgId[i];
                        result = UserCenterLogic.GetResultStatuByRequestHttps("MessageCenter/DelMessageCenterItem", true, praMsg, null, true);
                        if (!result)
                        {
                            break;
                        }
                    }
                }
            }

            CloseProgressBar(ShowReLoadMode.NO);

            if (!result) return;

            listOtherMsgId = new List<string>();
            listHistoryInfo = null;
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                listView.frameTable.RemoveAll();
                listView.frameTable.Height = this.bodyFrameLayout.Height - Application.GetRealHeight(112);
            });
        }

        /// <summary>
        /// The range runs from local midnight of the start date to 23:59:59 of the end date. Both
        /// ends are converted to UTC and sent as strings in the current culture's default DateTime
        /// format.
        /// </summary>
        private GetHistoryDataPra GetReadHistoryPra()
        {
            var dateTimeFrom = new DateTime(dateFromControl.Year, dateFromControl.Month, dateFromControl.Day, 0, 0, 0);
            var dateTimeTo = new DateTime(dateToControl.Year, dateToControl.Month, dateToControl.Day, 23, 59, 59);
            var pra = new GetHistoryDataPra();
            pra.UnlockTimeBegin = dateTimeFrom.ToUniversalTime().ToString();
            pra.UnlockTimeEnd = dateTimeTo.ToUniversalTime().ToString();
            pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            pra.DoorLockId = DeviceDoor.DeviceAddr + "_" + DeviceDoor.DeviceEpoint;
            return pra;
        }

        /// <summary>
        /// Built the same way as GetReadHistoryPra, so the clear covers the same lock and range the
        /// current dates would read.
        /// </summary>
        private DeleteHistoryDataPra GetDeleteDataPra()
        {
            var dateTimeFrom = new DateTime(dateFromControl.Year, dateFromControl.Month, dateFromControl.Day, 0, 0, 0);
            var dateTimeTo = new DateTime(dateToControl.Year, dateToControl.Month, dateToControl.Day, 23, 59, 59);
            var pra = new DeleteHistoryDataPra();
            pra.UnlockTimeBegin = dateTimeFrom.ToUniversalTime().ToString();
            pra.UnlockTimeEnd = dateTimeTo.ToUniversalTime().ToString();
            pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            pra.DoorLockId = DeviceDoor.DeviceAddr + "_" + DeviceDoor.DeviceEpoint;
            return pra;
        }

        //Get History Data
        private class GetHistoryDataPra : IfacePraCommon
        {
            public string RequestVersion = CommonPage.RequestVersion;
            public string LoginAccessToken = string.Empty;
            public string HomeId = Config.Instance.Home.Id;
            public string DoorLockId = string.Empty;
            public string UnlockTimeBegin;
            public string UnlockTimeEnd;
            public List<string> CloudAccountIdArr = new List<string>();
            /// <summary>
            /// CloudAccountIdArr, OpenLockModeArr and UnlockIsSuccess are never set in this form;
            /// user and mode filtering happen locally after the read.
            /// </summary>
            public List<int> OpenLockModeArr;
            public bool? UnlockIsSuccess;
            /// <summary>
            /// Asks for 100 records per page; GetDoorOpenHistoryLog advances Page until no next
            /// page remains.
            /// </summary>
            public PageSettingInfo PageSetting = new PageSettingInfo { PageSize = 100 };
        }

        private class GetHistoryDataResult
        {
            public List<HistoryInfo> PageData;
            /// <summary>
            /// Ends the paging loop in GetDoorOpenHistoryLog when false.
            /// </summary>
            public bool HasNextPage;
        }

        //Delete History Data
        private class DeleteHistoryDataPra : IfacePraCommon
        {
            public string RequestVersion = CommonPage.RequestVersion;
            public string LoginAccessToken = string.Empty;
            public string HomeId = Config.Instance.Home.Id;
            public string DoorLockId = string.Empty;
            public List<string> CloudAccountIds;
            public List<int> OpenLockModes;
            public string UnlockTimeBegin;
            public string UnlockTimeEnd;
        }

        //History info
        private class HistoryInfo
        {
            public bool UnlockIsSuccess;
            public string DeviceMac = string.Empty;
            public int DeviceEpoint;
            /// <summary>
            /// Message entries keep this -1 unless they are normally-open, which marks them for the
            /// alarm branch of AddLogInfoRow.
            /// </summary>
            public int OpenLockMode = -1;
            public string UnlockTime = string.Empty;
            public string CloudAccountId = string.Empty;
            /// <summary>
            /// Nullable, and the server may send null; only normally-open rows read it, to choose
            /// their text.
            /// </summary>
            public int? OtherOpenLockMode = -1;
            public string NormallyOpenContinuedTime = string.Empty;
            public string AlarmMsg = string.Empty;
            /// <summary>
            /// Set only on message entries; door-history entries keep it empty, so they never reach
            /// listOtherMsgId.
            /// </summary>
            public string MsgKeyId = string.Empty;
        }

        private class PasswordOperationData
        {
            public int OperationEventSoure = -1;
            public int OperationEventCode = -1;
            /// <summary>
            /// AdjustDoorTemporaryPasswordData keeps an event only when this equals 246.
            /// </summary>
            public int UserID = -1;
        }
    }
}
