/*
 * Shows a message center list. It fetches records for six topics over HTTPS, turns each record's
 * JSON payload into an icon, a title and one or more message lines, groups them by local date with
 * the newest first, and draws them on the main thread in timed batches. Fetching and server
 * requests run on background threads through RunThread, and every view change goes through
 * RunMain. The shared dictionary dicAllRow holds one entry per drawn row and is rebuilt on every
 * fetch. Mark-all-read, row deletion and clear-all all depend on it. Users with AuthorityNo 1 or 2
 * also get the delete options.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.IO;
using Android.Graphics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZigBee.Device;
using Android.Content;
using Android.Text.Method;
using Shared.Phone.UserView;
using static ZigBee.Device.Safeguard;

namespace Shared.Phone.UserCenter.UserMain
{
    public class MessageManagementForm : EditorCommonForm
    {
        /// <summary>
        /// Refreshable list that holds one FrameListControl per date group. Groups are stacked in
        /// the order they are drawn.
        /// </summary>
        VerticalFrameRefreshControl listView = null;
        /// <summary>
        /// Keys take the form "groupName-rowName", for example "1-2". GetMessageData replaces the
        /// dictionary on every load, so it only ever holds rows from the latest load.
        /// </summary>
        private Dictionary<string, RowLayoutControl> dicAllRow = null;

        /// <summary>
        /// Locks the drawer and builds the title and menu. It then loads on a background thread
        /// with a progress bar showing; if that first load fails, the reload prompt is offered.
        /// </summary>
        public void ShowForm()
        {
            ScrollEnabled = false;
            CommonPage.Instance.IsDrawerLockMode = true;

            SetTitleText(Language.StringByID(R.ID.SysSet_MsgManagement));
            InitTopRightMenu();

            listView = new VerticalFrameRefreshControl(35);
            listView.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(listView);

            // Pull-down refresh passes false, so a failed fetch closes the progress bar without
            // the reload prompt.
            listView.BeginHeaderRefreshingAction += () =>
            {
                RenvetoThreadLogic.Current.RunThread(() => { InitMiddleData(false); });
            };

            RenvetoThreadLogic.Current.RunThread(() => { 
                ShowProgressBar("");
                InitMiddleData(true); 
            });
        }

        /// <summary>
        /// Runs on a background thread. A null result means at least one topic request failed, and
        /// showReload decides how the progress bar closes in that case.
        /// </summary>
        private void InitMiddleData(bool showReload)
        {
            Dictionary<string, List<List<MessageRecordInfo>>> dicData = GetMessageData();
            if (dicData == null)
            {
                if (showReload)
                    CloseProgressBar(ShowReLoadMode.YES);
                else
                    CloseProgressBar(ShowReLoadMode.NO);
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    listView?.EndHeaderRefreshing();
                    listView.RemoveAll();
                });
                return;
            }

            // The form may have been closed while the fetch was running; if so, nothing is drawn.
            if (this.Parent == null)
                return;

            // Old rows are cleared before the new data is drawn, so a refresh does not duplicate
            // groups.
            RenvetoThreadLogic.Current.RunMain(() => { listView.RemoveAll(); });

            // No messages: the progress bar closes here, because no batch job will run to close
            // it.
            if (dicData.Count == 0)
            {
                CloseProgressBar(ShowReLoadMode.NO);
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    listView.EndHeaderRefreshing();
                    listView.frameTable.Height = listView.Height;
                });
                return;
            }

            InitMiddleFrame(dicData);
        }

        /// <summary>
        /// Posts one main-thread job per chunk and sleeps between posts on the calling thread. The
        /// header state (dateIndex, framBack, oldKeys) and countIndex are captured by the lambdas
        /// and only change when each job runs. Each job draws its chunk into the current date's
        /// group, creating that group first when the date changes.
        /// </summary>
        private void InitMiddleFrame(Dictionary<string, List<List<MessageRecordInfo>>> dicData)
        {
            int dateIndex = 0;
            FrameListControl framBack = null;
            string oldKeys = string.Empty;

            // maxCount is the total number of chunks across all dates. For example, one date with
            // 2 chunks and another with 1 gives 3, and the third job finishes the load.
            int maxCount = 0;
            foreach (List<List<MessageRecordInfo>> lisrTemp in dicData.Values)
            {
                maxCount += lisrTemp.Count;
            }

            int countIndex = 0;
            int nowDelay = 500;
           
            foreach (string keys in dicData.Keys)
            {
                List<List<MessageRecordInfo>> listGroup = dicData[keys];
               
                for (int i = 0; i < listGroup.Count; i++)
                {
                    // Copied into a local inside the loop so that each posted job draws its own
                    // chunk rather than a later one.
                    List<MessageRecordInfo> listData = listGroup[i];
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        countIndex++;
                        // The first chunk of a date creates a new group. The group is named by a
                        // running count ("1", "2", …), which AdjustControlLocation and the
                        // dicAllRow keys rely on. Later chunks of the same date are added to that
                        // group.
                        if (oldKeys != keys)
                        {
                            oldKeys = keys;
                            dateIndex++;
                            framBack = new FrameListControl(23);
                            framBack.Name = dateIndex.ToString();
                            framBack.Height = Application.GetRealHeight(100);
                            framBack.BackgroundColor = UserCenterColor.Current.White;
                            listView.AddChidren(framBack);

                          
                            string strDateText = Language.StringByID(R.ID.MsgCenter_Year);
                            string strDateText1 = Language.StringByID(R.ID.MsgCenter_Day);
                            FrameLayout frameCell = new FrameLayout();
                            frameCell.Height = Application.GetRealHeight(118);
                            framBack.AddChidren(frameCell);

                            NormalViewControl btnDate = new NormalViewControl(500, 60, true);
                            btnDate.TextSize = 15;
                            btnDate.X = ControlCommonResourse.XXLeft;
                            btnDate.Y = Application.GetRealHeight(35);
                            // The header uses the local time of the group's first record, like
                            // the row times, which go through ConvertUtcTimeToLocalTime. Both derive
                            // from the same timestamp.
                            btnDate.Text = UserCenterLogic.ConvertUtcTimeToLocalTime(listGroup[0][0].CreatedOnUtc).ToString("MM" + strDateText + "dd" + strDateText1);
                            frameCell.AddChidren(btnDate);
                            
                        }
                       

                        // One record can yield several rows, one per listMsg entry. ListReading
                        // gets one flag per entry, copied from IsReading, so index var lines up
                        // with listMsg in AddMsgRowControl.
                        for (int msgIndex = 0; msgIndex < listData.Count; msgIndex++)
                        {
                            for(int var=0;var < listData[msgIndex].listMsg.Count;var++)
                            {
                                listData[msgIndex].ListReading.Add(listData[msgIndex].IsReading);
                                bool addLine;
                                // Only the last line of the last record in this chunk is drawn
                                // without a bottom line. The check is per chunk, not per date.
                                if (msgIndex == listData.Count - 1 && var == listData[msgIndex].listMsg.Count - 1)
                                {
                                    addLine = false;
                                }
                                else
                                {
                                    addLine = true;
                                }
                               
                                AddMsgRowControl(framBack, listData[msgIndex], var, addLine);
                            }                          

                        }

                        // Grows the group frame to fit the rows just added, using the same 23 that
                        // was passed to the FrameListControl constructor.
                        listView.AdjustChidrenFrameHeight(framBack, Application.GetRealHeight(23));

                        // Only the job that draws the final chunk fixes the table height, ends the
                        // refresh animation and closes the progress bar.
                        if (countIndex == maxCount)
                        {
                            listView.AdjustTableHeight(0);
                            listView.EndHeaderRefreshing();
                            CloseProgressBar(ShowReLoadMode.NO);
                        }
                    });

                    // Spaces out the posted jobs: the first gap is 500 ms and every later gap is
                    // 300 ms. For 3 chunks the thread sleeps 500, 300 and 300 ms.
                    System.Threading.Thread.Sleep(nowDelay);
                    nowDelay = 300;

                }
            }
        }

        private void InitTopRightMenu()
        {
            MostRightIconControl rightMostControl = new MostRightIconControl(69, 69);
            rightMostControl.UnSelectedImagePath = "Item/More.png";
            topFrameLayout.AddChidren(rightMostControl);
            rightMostControl.InitControl();

            rightMostControl.ButtonClickEvent += (sender, e) =>
            {
                ShowBottomMenu();
            };
        }

        private void ShowBottomMenu()
        {
            // AuthorityNo 1 or 2 gets two menu entries (mark all read and clear all); any other
            // value gets only mark all read. The number passed to AddForm matches the entries
            // added below.
            bool isSuperUser = UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2;

            BottomMenuSelectForm menuForm = new BottomMenuSelectForm();
            menuForm.AddForm(isSuperUser ? 2 : 1);
            menuForm.AddMenu(Language.StringByID(R.ID.MsgCenter_AllIsRead), () => {
                SetAllTickIsRead();
            });

            if (isSuperUser)
            {
                menuForm.AddMenu(Language.StringByID(R.ID.MsgCenter_ClearAllMsg), () => {
                    DeleteAllMsg();
                });
            }
        }

        /// <summary>
        /// Builds the row for entry msgIndex of a record. The row's name is the group's child count
        /// after the row is added, and that name plus the group name forms its dicAllRow key.
        /// </summary>
        private void AddMsgRowControl(FrameListControl frameList, MessageRecordInfo recordInfo, int msgIndex, bool addLine)
        {
            RowLayoutControl rowControl = new RowLayoutControl(frameList.rowSpace / 2);
            frameList.AddChidren(rowControl);
            rowControl.Name =frameList.ChildrenCount.ToString();
            rowControl.MainKeys = recordInfo.Id;
            dicAllRow[frameList.Name + "-" + rowControl.Name] = rowControl;

            IconViewControl btnIcon = rowControl.frameTable.AddLeftIcon(81);
            btnIcon.UnSelectedImagePath = recordInfo.IconPath;

            NormalViewControl btnMsgObject = rowControl.frameTable.AddLeftCaption(recordInfo.MsgObjectText, 600, true);
            // The message text is placed slightly below the row's child Y axis, and the time text
            // is placed 12 below the message.
            NormalViewControl btnMsg = rowControl.frameTable.AddMostRightView(recordInfo.listMsg[msgIndex], 600, 60, true);
            
            btnMsg.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnMsg.Y = Application.GetRealHeight(5) + rowControl.frameTable.chidrenYaxis;
            rowControl.frameTable.AddChidren(btnMsg, ChidrenBindMode.BindEvent);

            NormalViewControl btnOption = rowControl.frameTable.AddMostRightView("", 200, 50, true);
            btnOption.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnOption.Y = btnMsg.Bottom + Application.GetRealHeight(12);
            DateTime timeTemp = UserCenterLogic.ConvertUtcTimeToLocalTime(recordInfo.CreatedOnUtc);
            // Shows the local time of CreatedOnUtc as hours and minutes, with a full-width colon
            // in the format.
            btnOption.Text = timeTemp.ToString("HH：mm");
            rowControl.frameTable.AddChidren(btnOption, ChidrenBindMode.BindEvent);

            if (addLine)
                rowControl.frameTable.AddBottomLine();

            // Entries already read are greyed and lose their click highlight.
            if (recordInfo.ListReading[msgIndex])
            {
                rowControl.frameTable.UseClickStatu = false;
                btnMsgObject.TextColor = UserCenterColor.Current.TextGrayColor1;
                btnMsg.TextColor = UserCenterColor.Current.TextGrayColor1;
            }

            // The title is shrunk to its text width first, so the new-message badge sits 10 units
            // after the text rather than after a fixed 600-wide box.
            btnMsgObject.Width = btnMsgObject.GetRealWidthByText();
            PicViewControl btnNewTip = null;
            if (!recordInfo.ListReading[msgIndex])
            {
                btnNewTip = new PicViewControl(78, 55, true);
                btnNewTip.UnSelectedImagePath = "Item/NewVersion.png";
                btnNewTip.Y = Application.GetRealHeight(9) + rowControl.frameTable.chidrenYaxis;
                btnNewTip.X = btnMsgObject.Right + Application.GetRealWidth(10);
                rowControl.frameTable.AddChidren(btnNewTip, ChidrenBindMode.BindEvent);
            }

            // Only AuthorityNo 1 or 2 gets a delete control. After the user confirms, the server
            // request and relayout run through DeleteMsg on a background thread.
            if (UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2)
            {
                NormalViewControl btnDelete = rowControl.AddDeleteControl();
                btnDelete.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
                {               
                    string strText = Language.StringByID(R.ID.MsgCenter_DeleteTip);
                    ShowMassage(ShowMsgType.Confirm, strText, () =>
                    {                     
                        RenvetoThreadLogic.Current.RunThread(() => { DeleteMsg(recordInfo.Id, frameList, rowControl); });
                    });
                };
            }

            // Marks this entry read in memory and updates the view. btnNewTip is never null here:
            // the handler only gets past the first check while the flag is still false, and a
            // badge was created for exactly that case.
            rowControl.frameTable.ButtonClickEvent += async (object sender, MouseEventArgs e) =>
            {
                if (recordInfo.ListReading[msgIndex])
                    return;

                recordInfo.ListReading[msgIndex] = true;
                rowControl.frameTable.UseClickStatu = false;
                btnMsgObject.TextColor = UserCenterColor.Current.TextGrayColor1;
                btnMsg.TextColor = UserCenterColor.Current.TextGrayColor1;
                btnNewTip.RemoveFromParent();
                // SetAllTickIsRead invokes this handler with a null sender after its bulk request
                // succeeds. Only real taps send the per-item request.
                if (sender != null)
                {
                    RenvetoThreadLogic.Current.RunThread(() => { SetTickIsRead(recordInfo.Id); });
                }
            };
        }

        /// <summary>
        /// Sends the record Id to the mark-read endpoint and returns whether the request succeeded.
        /// </summary>
        private bool SetTickIsRead(string strId)
        {
            MessageReadStatuPra pra = new MessageReadStatuPra();
            pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            pra.Id = strId;

            bool result = UserCenterLogic.GetResultStatuByRequestHttps("MessageCenter/TagMessageMessageCenterItem",true, pra, null, true);
            return result;
        }

        /// <summary>
        /// Does nothing when no rows are shown. After confirmation it sends TagAllOrClearType 0 to
        /// mark everything read. Only if that succeeds does it replay every row's click handler
        /// with a null sender, which updates the views without a request per row.
        /// </summary>
        private void SetAllTickIsRead()
        {
            if (dicAllRow.Count == 0)
                return;

            ShowMassage(ShowMsgType.Confirm, Language.StringByID(R.ID.MsgCenter_AllReadTip), () =>
            {
                RenvetoThreadLogic.Current.RunThread(
                    () =>
                    {
                        ShowProgressBar("");
                        MessageReadStatuPra pra = new MessageReadStatuPra();
                        pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                        pra.TagAllOrClearType = 0;
                        bool resultMsg = UserCenterLogic.GetResultStatuByRequestHttps("MessageCenter/TagAllOrClearMessageCenter", true, pra, null, true);
                        CloseProgressBar(ShowReLoadMode.NO);
                        if (!resultMsg)
                            return;

                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            // The handlers run over a copy of the rows taken at this moment.
                            RowLayoutControl[] arrValues = new RowLayoutControl[dicAllRow.Count];
                            dicAllRow.Values.CopyTo(arrValues, 0);
                            foreach (RowLayoutControl rowControl in arrValues)
                            {
                                rowControl.frameTable.ButtonClickEvent?.Invoke(null, null);
                            }
                        });
                    });
            });
        }

        /// <summary>
        /// Deletes on the server first. Only on success does it drop the row's key and relayout on
        /// the main thread. A failure returns false and leaves the view untouched.
        /// </summary>
        private bool DeleteMsg(string strId, FrameListControl frameList, RowLayoutControl rowContr)
        {
            MessageReadStatuPra pra = new MessageReadStatuPra();
            pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            pra.Id = strId;
            bool result = UserCenterLogic.GetResultStatuByRequestHttps("MessageCenter/DelMessageCenterItem", true, pra, null, true);           
            if (!result)
                return false;

            if (frameList != null)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    dicAllRow.Remove(frameList.Name + "-" + rowContr.Name);
                    AdjustControlLocation(frameList, rowContr);                   
                });
            }

            return true;
        }

        /// <summary>
        /// Does nothing when no rows are shown. TagAllOrClearType 1 clears everything; on success
        /// the whole list is reloaded through InitMiddleData, which closes the progress bar and
        /// rebuilds dicAllRow.
        /// </summary>
        private void DeleteAllMsg()
        {
            if (dicAllRow.Count == 0)
                return;

            ShowMassage(ShowMsgType.Confirm, Language.StringByID(R.ID.MsgCenter_ClearAllMsgTip), () =>
            {
                RenvetoThreadLogic.Current.RunThread(
                    () =>
                    {
                        ShowProgressBar("");
                        MessageReadStatuPra pra = new MessageReadStatuPra();
                        pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                        pra.TagAllOrClearType = 1;

                        bool result = UserCenterLogic.GetResultStatuByRequestHttps("MessageCenter/TagAllOrClearMessageCenter", true, pra, null, true);
                        if(!result)
                        {
                            CloseProgressBar(ShowReLoadMode.NO);
                            return;
                        }
                        else
                        {
                            InitMiddleData(true);
                        }
                    }
                    );

            });
        }

        /// <summary>
        /// Removes one row and closes the gap it leaves. The group's last child is taken as the row
        /// height. When the group holds at most two children, the group itself is removed, so its
        /// whole height is used instead. For example, with a header and three rows of height 100,
        /// the later groups and the rows after the removed one all move up 100, and the group
        /// shrinks by 100.
        /// </summary>
        private void AdjustControlLocation(FrameListControl frameList, RowLayoutControl removeRow)
        {
            int heightTemp = frameList.GetChildren(frameList.ChildrenCount - 1).Height;            
            if (frameList.ChildrenCount <= 2)
                heightTemp = frameList.Height;

            //调整上面的Y坐标
            bool setAllChidren = false;
            // Groups are matched by Name, and only those after the affected group are moved.
            for (int i = 0; i < listView.frameTable.ChildrenCount; i++)
            {
                View childTemp = listView.frameTable.GetChildren(i);
                if (childTemp.Name == frameList.Name)
                {
                    setAllChidren = true;
                    continue;
                }

                if (!setAllChidren)
                    continue;

                childTemp.Y = childTemp.Y - heightTemp;
            }

            listView.AdjustTableHeight(0);

            // With two or fewer children, this row is the group's last one, so the whole date
            // group goes away.
            if (frameList.ChildrenCount <= 2)
            {
                //移除组
                frameList.RemoveFromParent();
                return;
            }

            bool setRemveChirden = false;
            // Rows before the removed one keep their place, and each row after it moves up by
            // heightTemp.
            for (int i = 0; i < frameList.ChildrenCount; i++)
            {
                View childTemp = frameList.GetChildren(i);
                if (childTemp.Name == removeRow.Name)
                {
                    setRemveChirden = true;
                    continue;
                }

                if (!setRemveChirden)
                    continue;

                childTemp.Y = childTemp.Y - heightTemp;
            }

            //调整当前组
            removeRow.RemoveFromParent();
            frameList.Height = frameList.Height - heightTemp;
        }

        /// <summary>
        /// Resets dicAllRow, then queries the six topics in order, reusing the same parameter
        /// object with a new Topic each time. Any null result aborts the whole load and returns
        /// null, so one failed topic shows no data at all.
        /// </summary>
        private Dictionary<string, List<List<MessageRecordInfo>>> GetMessageData()
        {
            dicAllRow = new Dictionary<string, RowLayoutControl>();
            List<MessageRecordInfo> lisrAllMsg = new List<MessageRecordInfo>();
            MessageInfoPra pra = new MessageInfoPra();
            pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            pra.Topic = "/IASInfoReport";
            List<MessageRecordInfo> lisrSensorReport = GetMessageDataFromDb(pra);
            if (lisrSensorReport == null)
                return null;
            lisrAllMsg.AddRange(lisrSensorReport);

            pra.Topic = "/Alarms/SendAlarmInform";
            List<MessageRecordInfo> lisrDoorLockReport = GetMessageDataFromDb(pra);
            if (lisrDoorLockReport == null)
                return null;
            lisrAllMsg.AddRange(lisrDoorLockReport);

            pra.Topic = "/Security/WithdrawMode_Respon";
            List<MessageRecordInfo> lisrRemoveGarrison = GetMessageDataFromDb(pra);
            if (lisrRemoveGarrison == null)
                return null;
            lisrAllMsg.AddRange(lisrRemoveGarrison);

            pra.Topic = "/Security/EnableMode_Respon";
            List<MessageRecordInfo> lisrSafetyGarrison = GetMessageDataFromDb(pra);
            if (lisrSafetyGarrison == null)
                return null;
            lisrAllMsg.AddRange(lisrSafetyGarrison);

            pra.Topic = "/Logic/Execute_Respon";
            List<MessageRecordInfo> lisrLogicExecute = GetMessageDataFromDb(pra);
            if (lisrLogicExecute == null)
                return null;
            lisrAllMsg.AddRange(lisrLogicExecute);

            pra.Topic = "/Scene/Exec_Respon";
            List<MessageRecordInfo> lisrSceneExec = GetMessageDataFromDb(pra);
            if (lisrSceneExec == null)
                return null;
            lisrAllMsg.AddRange(lisrSceneExec);

            return MergeMessageRecordData(lisrAllMsg);
        }

        /// <summary>
        /// An empty response is treated as a failure and returns null. A record whose payload fails
        /// to parse or adapt is dropped, so ten records with one bad payload return nine.
        /// </summary>
        private List<MessageRecordInfo> GetMessageDataFromDb(MessageInfoPra pra)
        {
            string strList = UserCenterLogic.GetResponseDataByRequestHttps("MessageCenter/GetMessageCenterPagger", true, pra, null, true);
            if (string.IsNullOrEmpty(strList))
                return null;

            MessageCentetInfo infoTemp = JsonConvert.DeserializeObject<MessageCentetInfo>(strList);

            List<MessageRecordInfo> srcS = new List<MessageRecordInfo>();
            for (int var = 0; var < infoTemp.PageData.Count; var++)//防止数据有问题，需要捕获处理
            {
                try
                {
                    MessageRecordInfo recordTemp = infoTemp.PageData[var];
                    AdjustMsgContent(ref recordTemp);
                    srcS.Add(recordTemp);
                }
                catch (Exception)
                {

                }
            }
            return srcS;
        }

        /// <summary>
        /// Groups records by the local date of CreatedOnUtc, newest timestamp first. Each date is
        /// split into chunks for staged drawing. Ordering relies on ordinal-like string sorting of
        /// ISO timestamps, for example "2020-01-02T08:00" sorts after "2020-01-01T23:00".
        /// </summary>
        private Dictionary<string, List<List<MessageRecordInfo>>> MergeMessageRecordData(List<MessageRecordInfo> dataInfo)
        {
            Dictionary<string, List<List<MessageRecordInfo>>> dicOldOrderMsg = new Dictionary<string, List<List<MessageRecordInfo>>>();//根据日期生成的对应分组数据

            //1.按照时间降序排列
            Dictionary<string, List<MessageRecordInfo>> dicMsgInfo = new Dictionary<string, List<MessageRecordInfo>>();
            List<string> listTimeOrder = new List<string>();
            foreach (var item in dataInfo)
            {
                // Records are bucketed by their raw CreatedOnUtc string, so records with an
                // identical timestamp keep the order in which they arrived.
                if (!dicMsgInfo.ContainsKey(item.CreatedOnUtc))
                {
                    dicMsgInfo[item.CreatedOnUtc] = new List<MessageRecordInfo>();
                    listTimeOrder.Add(item.CreatedOnUtc);
                }

                dicMsgInfo[item.CreatedOnUtc].Add(item);
            }

            // The sort is ascending, and the loop below walks it backwards to get the newest
            // first.
            listTimeOrder.Sort();
            List<MessageRecordInfo> groupTemp = new List<MessageRecordInfo>();

            for (int i = listTimeOrder.Count - 1; i >= 0; i--)
            {
                List<MessageRecordInfo> listMsgRecord = dicMsgInfo[listTimeOrder[i]];
                foreach (MessageRecordInfo item in listMsgRecord)
                {
                    if (item.Topic == "/DoorLock/DoorLockOperatingEventNotificationCommand")
                        continue;

                    // A timestamp that does not split into exactly a date part and a time part
                    // around "T" is skipped.
                    string[] splitTime = item.CreatedOnUtc.Split(new string[] { "T" }, StringSplitOptions.RemoveEmptyEntries);
                    if (splitTime.Length != 2)
                        continue;
                    // The group key is the local date, so a record close to midnight UTC can land
                    // in a different day's group than its UTC date.
                    string strDateValue = UserCenterLogic.ConvertUtcTimeToLocalTime(item.CreatedOnUtc).ToString("yyyy-MM-dd");
                    if (!dicOldOrderMsg.ContainsKey(strDateValue))
                    {
                        groupTemp = new List<MessageRecordInfo>();
                        dicOldOrderMsg[strDateValue] = new List<List<MessageRecordInfo>>();
                        dicOldOrderMsg[strDateValue].Add(groupTemp);
                    }

                    // groupTemp is the last chunk created, and a fresh one starts once it holds
                    // more than 20 records, so chunks hold up to 21. For example, 45 records on
                    // one date give chunks of 21, 21 and 3.
                    if (groupTemp.Count > 20)
                    {
                        groupTemp = new List<MessageRecordInfo>();
                        dicOldOrderMsg[strDateValue].Add(groupTemp);
                    }

                    groupTemp.Add(item);
                }
            }

            return dicOldOrderMsg;
        }

        /// <summary>
        /// Parses PayloadJson and fills the icon, title and lines according to the topic. Parse
        /// errors propagate to the catch in GetMessageDataFromDb. A topic not listed here leaves
        /// the record unchanged.
        /// </summary>
        private void AdjustMsgContent(ref MessageRecordInfo recordInfo)
        {
            JObject jsonMsg = JObject.Parse(recordInfo.PayloadJson);
            if (recordInfo.Topic == "/IASInfoReport")
            {              
                SensorDeviceReportPush(jsonMsg, ref recordInfo);
            }
            else if (recordInfo.Topic == "/Alarms/SendAlarmInform")
            {
                DoorLockDeviceReportPush(jsonMsg, ref recordInfo);
            }
            else if (recordInfo.Topic == "/Security/WithdrawMode_Respon")
            {
                RemoveSafetyGarrisonPush(jsonMsg, ref recordInfo);
            }
            else if (recordInfo.Topic == "/Security/EnableMode_Respon")
            {
                SetSafetyGarrisonPush(jsonMsg, ref recordInfo);
            }
            else if (recordInfo.Topic == "/Logic/Execute_Respon")
            {
                LogicExecutePush(jsonMsg, ref recordInfo);
            }
            else if (recordInfo.Topic == "/Scene/Exec_Respon")
            {
                SceneExecPush(jsonMsg, ref recordInfo);
            }
        }

        /// <summary>
        /// Looks up the device by address and endpoint. An unknown device falls back to a generic
        /// sensor icon and the name registered for model "A402", or to empty text. Each non-empty
        /// AlarmMsg and each non-null BatteryMsg or DemolishmenMsg becomes its own row. If none is
        /// added, a single "normal" line is used. The method always returns true.
        /// </summary>
        private bool SensorDeviceReportPush(JObject receiveData, ref MessageRecordInfo recordInfo)
        {
            IASZone reportInfo = new IASZone();
            reportInfo.DeviceAddr = receiveData.Value<string>("DeviceAddr");
            reportInfo.DeviceEpoint = receiveData.Value<int>("Epoint");
            reportInfo.iASInfo = JsonConvert.DeserializeObject<IASZone.IASInfoData>(receiveData["Data"].ToString());

            CommonDevice deviceTemp = LocalDevice.Current.GetDevice(reportInfo.DeviceAddr, reportInfo.DeviceEpoint);
            if (deviceTemp == null)
            {
                recordInfo.IconPath = "Device/Sensor.png";
                DeviceNameContent nameDevice = LocalDevice.Current.GetDeviceModelIdNameInfo("A402");
                recordInfo.MsgObjectText = nameDevice != null ? nameDevice.A官方名字 : string.Empty;
            }
            else
            {
                string strColor = string.Empty;
                string strIcon = string.Empty;
                LocalDevice.Current.GetDeviceIcon(deviceTemp, ref strIcon, ref strColor);
                recordInfo.IconPath = strIcon;
                recordInfo.MsgObjectText = LocalDevice.Current.GetDeviceEpointName(deviceTemp);
            }

            IASZoneReportInfo alarmsInfo = RenvetoAlarmsLogic.Current.GetSensorAlarmInfo(reportInfo);
            if(alarmsInfo==null)
            {
                recordInfo.listMsg.Add(Language.StringByID(R.ID.StatuMsg_Normal));
                return true;
            }

            //信息分解为三条
            if (!string.IsNullOrEmpty(alarmsInfo.AlarmMsg))
            {
               recordInfo.listMsg.Add(alarmsInfo.AlarmMsg);
            }

            if (alarmsInfo.BatteryMsg!=null)
            {
                recordInfo.listMsg.Add(alarmsInfo.BatteryMsg);
            }

            if (alarmsInfo.DemolishmenMsg!=null)
            {
                recordInfo.listMsg.Add(alarmsInfo.DemolishmenMsg);
            }

            if (recordInfo.listMsg.Count == 0)
                recordInfo.listMsg.Add(Language.StringByID(R.ID.StatuMsg_Normal));

            return true;
        }

        /// <summary>
        /// Uses the same fallback pattern with model "A405". It always adds exactly one line: the
        /// alarm text, or a generic operating-event text when no alarm info is found.
        /// </summary>
        private void DoorLockDeviceReportPush(JObject receiveData, ref MessageRecordInfo recordInfo)
        {
            CommonDevice deviceTemp = LocalDevice.Current.GetDevice(receiveData.Value<string>("DeviceAddr"), receiveData.Value<int>("Epoint"));
            if (deviceTemp == null)
            {
                recordInfo.IconPath = "Device/IntelligentLocks.png";
                DeviceNameContent nameDevice = LocalDevice.Current.GetDeviceModelIdNameInfo("A405");
                recordInfo.MsgObjectText = nameDevice != null ? nameDevice.A官方名字 : string.Empty;
            }
            else
            {
                string strColor = string.Empty;
                string strIcon = string.Empty;
                LocalDevice.Current.GetDeviceIcon(deviceTemp, ref strIcon, ref strColor);
                recordInfo.IconPath = strIcon;
                recordInfo.MsgObjectText = LocalDevice.Current.GetDeviceEpointName(deviceTemp);
            }

            DeviceAlarmInfo alarmsInfo = RenvetoAlarmsLogic.Current.GetDoorLockAlarmInfo(receiveData);
            string strText = alarmsInfo != null ? alarmsInfo.AlarmMsg : Language.StringByID(R.ID.AlarmTypeText_OperatingEventNotificationCommand);
            recordInfo.listMsg.Add(strText);
        }

        /// <summary>
        /// Result 0 means success. ModeId 2 gets the night label. Any other ModeId gets the home
        /// label or the away label, depending on whether defense areas exist now, when the message
        /// is displayed, not when it was sent. A failure adds an empty line so the record still
        /// produces a row.
        /// </summary>
        private void SetSafetyGarrisonPush(JObject receiveData, ref MessageRecordInfo recordInfo)
        {
            recordInfo.IconPath = "Item/Safety.png";
            EnableModeResponseData setInfo = JsonConvert.DeserializeObject<EnableModeResponseData>(receiveData["Data"].ToString());

            if (setInfo.Result == 0)
            {
                if(setInfo.ModeId==2)//夜间防护
                {
                    recordInfo.MsgObjectText = Language.StringByID(R.ID.MsgCenter_NightSafetyGarrison);
                    recordInfo.listMsg.Add(Language.StringByID(R.ID.SendSuccess));
                    return;
                }
                
                recordInfo.listMsg.Add(Language.StringByID(R.ID.SendSuccess));
                if (!RenvetoSafeguardLogic.Current.IsHadInternalDefenseArea())
                {
                    recordInfo.MsgObjectText = Language.StringByID(R.ID.MsgCenter_HomeSafetyGarrison);
                    return;
                }

                recordInfo.MsgObjectText = Language.StringByID(R.ID.MsgCenter_AwaySafetyGarrison);
            }
            else
            {
                recordInfo.listMsg.Add(string.Empty);
                recordInfo.MsgObjectText = Language.StringByID(R.ID.MsgCenter_AbnormalDefenseSettings);
            }
        }

        /// <summary>
        /// Result 0 gets the success text and the withdraw label. Anything else adds an empty line
        /// and the failure label.
        /// </summary>
        private void RemoveSafetyGarrisonPush(JObject receiveData, ref MessageRecordInfo recordInfo)
        {
            recordInfo.IconPath = "Item/Safety.png";
            WithdrawModeResponseData setInfo = JsonConvert.DeserializeObject<WithdrawModeResponseData>(receiveData["Data"].ToString());

            if (setInfo.Result == 0)
            {
                recordInfo.listMsg.Add(Language.StringByID(R.ID.SendSuccess));
                recordInfo.MsgObjectText = Language.StringByID(R.MyInternationalizationString.uWithdrawGarrison);
                return;
            }

            recordInfo.listMsg.Add(string.Empty);
            recordInfo.MsgObjectText = Language.StringByID(R.MyInternationalizationString.uRemoveGarrisonFail);
        }

        /// <summary>
        /// The title comes from Data.LogicName. A missing key throws, and the catch in
        /// GetMessageDataFromDb then drops the record.
        /// </summary>
        private void LogicExecutePush(JObject receiveData, ref MessageRecordInfo recordInfo)
        {
            recordInfo.IconPath = "Item/LogicMsgIcon.png";
            recordInfo.MsgObjectText = receiveData["Data"]["LogicName"].ToString();
            recordInfo.listMsg.Add(Language.StringByID(R.ID.SendSuccess));
        }

        /// <summary>
        /// The title comes from Data.ScenesName. A missing key makes the caller drop the record,
        /// the same as for logic messages.
        /// </summary>
        private void SceneExecPush(JObject receiveData, ref MessageRecordInfo recordInfo)
        {
            recordInfo.IconPath = "Item/SceneMsgIcon.png";
            recordInfo.MsgObjectText = receiveData["Data"]["ScenesName"].ToString();
            recordInfo.listMsg.Add(Language.StringByID(R.ID.SendSuccess));
        }

        /// <summary>
        /// Releases the drawer lock taken in ShowForm, but only when the form being returned to is
        /// UserMainForm.
        /// </summary>
        public override void CloseFormBefore()
        {
            EditorCommonForm nowForm = UserPage.Instance.GetNowActionForm();
            if (nowForm != null && nowForm.FormID == "UserMainForm")
            {
                CommonPage.Instance.IsDrawerLockMode = false;
            }

            base.CloseFormBefore();
        }
    }
}
