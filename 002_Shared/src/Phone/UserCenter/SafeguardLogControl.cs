/*
 * Builds one day's card in the security alarm log: a white rounded table with a record-time label,
 * the month and day taken from the day text, and one section per zone holding rows of alarm
 * messages. InitControl lays out the whole card from a dictionary of alarms keyed by zone id.
 * Afterwards, AddSafeguardAlarmInfo inserts new alarms at the top of a zone and shifts that zone's
 * rows, the later zones and the card's own height. dicFrame maps each zone id to its section
 * frame, and dicRowFrame maps it to that section's rows from top to bottom. Both maps must be
 * filled by InitControl before any insert, and RemoveFromParent clears them.
 */
using System.Collections.Generic;
using Shared.Phone.UserView;
using ZigBee.Device;
using Shared;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter{
    public class SafeguardLogControl : FrameLayout
    {
        public SafeguardLogControl()
        {
            // The default of 304 design units fits an empty card: the 260-high table plus the 44
            // margin that InitControl and inserts also add below the table whenever they resize
            // it.
            Height = Application.GetRealHeight(304);
        }

        public void InitControl(string dayText, Dictionary<int, List<SafeguardAlarmInfo>> dicInfo)
        {
            frameTable = new FrameLayout();
            frameTable.Gravity = Gravity.CenterHorizontal;
            frameTable.Radius = (uint)Application.GetRealHeight(17);
            frameTable.Height = Application.GetRealHeight(260);
            frameTable.Width = Application.GetRealWidth(968);
            frameTable.BackgroundColor = UserCenterColor.Current.White;
            AddChidren(frameTable);

            btnTime = new Shared.Phone.UserCenter.NormalViewControl(300, 58,true);
            btnTime.X = Application.GetRealWidth(35);
            btnTime.Y = Application.GetRealHeight(29);
            btnTime.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnTime.TextID = R.MyInternationalizationString.uRecordTime;
            frameTable.AddChidren(btnTime);

            // dayText must be at least 8 characters long; characters 4–5 are shown as the month
            // and 6–7 as the day, and a shorter text makes Substring throw.
            string m = dayText.Substring(4, 2);
            string d = dayText.Substring(6, 2);
            Shared.Phone.UserCenter.NormalViewControl btnTime2 = new Shared.Phone.UserCenter.NormalViewControl(300, 58, true);
            btnTime2.X = frameTable.Width - Application.GetRealWidth(335);
            btnTime2.Y = btnTime.Y;
            btnTime2.TextColor = UserCenterColor.Current.TextColor2;
            btnTime2.TextAlignment = TextAlignment.Right;
            btnTime2.Text = m + Language.StringByID(R.MyInternationalizationString.Month) + d + Language.StringByID(R.MyInternationalizationString.Day);
            frameTable.AddChidren(btnTime2);

            Shared.Phone.UserCenter.NormalViewControl line = new Shared.Phone.UserCenter.NormalViewControl(Application.GetRealWidth(904), ControlCommonResourse.BottomLineHeight, false);
            line.X = Application.GetRealWidth(29);
            line.Y = Application.GetRealHeight(98);
            line.BackgroundColor = UserCenterColor.Current.ButtomLine;
            frameTable.AddChidren(line);

            // Sections are stacked in the order 1, 2, 4, 5, 3 rather than numerically.
            // AddSafeguardAlarmInfo2 re-stacks them by enumerating dicFrame, so it depends on the
            // keys coming back in the order they were added here.
            List<int> listID = new List<int>();
            listID.Add(1);
            listID.Add(2);
            listID.Add(4);
            listID.Add(5);
            listID.Add(3);

            // totalHeight holds the bottom of the last non-empty section. Zero means none yet, so
            // the first shown section starts at 98, directly under the header divider line.
            int totalHeight = 0;
            for (int i = 0; i < listID.Count;i++)
            {
                FrameLayout frameGarrison = new FrameLayout();
                frameGarrison.Height = Application.GetRealHeight(10);
                frameGarrison.Y = totalHeight == 0 ? Application.GetRealHeight(98) : totalHeight;
                frameTable.AddChidren(frameGarrison);

                dicFrame[listID[i]] = frameGarrison;

                dicRowFrame[listID[i]] = new List<FrameLayout>();

                // The title is built even for zones without alarms. Those sections are only
                // hidden, so a later insert just has to make them visible again.
                InitGarrisonTitleControl(listID[i]);

                if (dicInfo != null && dicInfo.ContainsKey(listID[i]) && dicInfo[listID[i]].Count > 0)
                {
                    List<FrameLayout> listLayout = dicRowFrame[listID[i]];
                    foreach (SafeguardAlarmInfo alarmInfo in dicInfo[listID[i]])
                    {
                        // One alarm record can expand to several messages, and each message
                        // becomes its own row.
                        List<string> listTexts = RenvetoAlarmsLogic.Current.GetSensorListAlarmMsg(alarmInfo);
                        foreach (string text in listTexts)
                        {
                            FrameLayout alarmFrame = AddAlarmInfoControl(alarmInfo, text);
                            // The first row keeps the default Y of 130 set by AddAlarmInfoControl,
                            // below the title icon and spacer. Each later row sits 23 below the
                            // previous row's bottom.
                            if (listLayout.Count != 0)
                            {
                                alarmFrame.Y = listLayout[listLayout.Count - 1].Bottom + Application.GetRealHeight(23);
                            }
                            listLayout.Add(alarmFrame);
                        }
                    }

                    // The section ends 55 below its last row. The table and the control are
                    // resized on every non-empty zone, so after the loop they match the last
                    // non-empty section in stacking order.
                    frameGarrison.Height = listLayout[listLayout.Count - 1].Bottom + Application.GetRealHeight(55);
                    frameTable.Height = frameGarrison.Bottom;
                    this.Height = frameGarrison.Bottom + Application.GetRealHeight(44);

                    totalHeight = frameGarrison.Bottom;
                }
                else
                //如果没有报警信息，就不显示布防区域标题了
                {
                    // A hidden section keeps its height of 10 and does not advance totalHeight, so
                    // the next section is placed at the same Y.
                    frameGarrison.Visible = false;
                }
            }

            //如果没有报警信息，就显示一下空白页
            if (dicInfo == null || dicInfo.Count == 0)
            {
                // The empty-day message appears only for a null or empty dictionary. A dictionary
                // whose lists are all empty hides every section and shows no message.
                btnMsg = new Shared.Phone.UserCenter.NormalViewControl(frameTable.Width, Application.GetRealHeight(60), false);
                btnMsg.Y = line.Bottom + Application.GetRealHeight(28);
                btnMsg.TextColor = UserCenterColor.Current.TextGrayColor3;
                btnMsg.TextID = R.MyInternationalizationString.uNowDayNotHadAlarmLog;
                btnMsg.TextAlignment = TextAlignment.Center;
                frameTable.AddChidren(btnMsg);
            }

            // The shadow is applied after the final sizing; inserts reapply it whenever they
            // change the height.
            frameTable.SetViewShadow(true, 5);
        }

        //某个区域的头
        private void InitGarrisonTitleControl(int zoneId)
        {
            // Reads the section frame from dicFrame, so the caller must register it first. Zones 1
            // and 2 get the at-home icon and all other zones get the away icon.
            FrameLayout frameGarrison = dicFrame[zoneId];
            
            IconViewControl btnIcon = new IconViewControl(69, true);
            btnIcon.X = Application.GetRealWidth(29);
            btnIcon.Y = Application.GetRealHeight(23);
            if (zoneId == 1 || zoneId == 2)
            {
                btnIcon.UnSelectedImagePath = "Safeguard/ProtectionAtHome.png";
            }
            else
            {
                btnIcon.UnSelectedImagePath = "Safeguard/ProtectionRemoveHome.png";
            }
            frameGarrison.AddChidren(btnIcon);

            Shared.Phone.UserCenter.NormalViewControl btnHead = new Shared.Phone.UserCenter.NormalViewControl(400,58,true);
            btnHead.X = Application.GetRealWidth(109);
            btnHead.Y = Application.GetRealHeight(35);
            btnHead.Text = RenvetoSafeguardLogic.Current.GetGarrisonText(zoneId);
            frameGarrison.AddChidren(btnHead);

            Shared.Phone.UserCenter.NormalViewControl btnInfo = new Shared.Phone.UserCenter.NormalViewControl(300,46,true);
            btnInfo.X = frameGarrison.Width - Application.GetRealWidth(335);
            btnInfo.Y = Application.GetRealHeight(35);
            btnInfo.TextSize = 12f;
            btnInfo.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnInfo.TextAlignment = TextAlignment.Right;
            btnInfo.TextID = R.MyInternationalizationString.uHadStarted;
            frameGarrison.AddChidren(btnInfo);

            FrameLayout frameEmpty = new FrameLayout();
            frameEmpty.Height = Application.GetRealHeight(46);
            frameEmpty.Y = btnIcon.Bottom;
            frameGarrison.AddChidren(frameEmpty);
        }

        /// <summary>
        /// Returns -1 when the zone has no section, for example before InitControl or after
        /// RemoveFromParent. Otherwise it returns the summed height growth of one inserted row per
        /// message, which is 0 when there are no messages. The inner call's -1 cannot occur here
        /// because the same zone check has already passed.
        /// </summary>
        public int AddSafeguardAlarmInfo(SafeguardAlarmInfo alarmInfo)
        {
            if (!dicFrame.ContainsKey(alarmInfo.ZoneId))
            {
                return -1;
            }

            List<string> listTexts = RenvetoAlarmsLogic.Current.GetSensorListAlarmMsg(alarmInfo);

            int changeHeigth = 0;
            foreach(string text in listTexts)
            {
                int change = AddSafeguardAlarmInfo2(alarmInfo, text);
                changeHeigth += change;
            }

            return changeHeigth;
        }


        //插入新的报警信息
        //返回：布防区域的列表控件高度变化的像素，-1表示出错
        private int AddSafeguardAlarmInfo2(SafeguardAlarmInfo alarmInfo,string strMsg)
        {
            if (!dicFrame.ContainsKey(alarmInfo.ZoneId))
            {
                return -1;
            }

            // The first insert removes the empty-day message for good; btnMsg set to null marks
            // that it is gone.
            if (btnMsg != null)
            {
                btnMsg.RemoveFromParent();
                btnMsg = null;
            }

            List<FrameLayout> listFrame = dicRowFrame[alarmInfo.ZoneId];
            // A zone with no rows was hidden. It is unhidden, and every visible section is
            // re-stacked from 98 in dicFrame order so the zone takes its slot. Its height is still
            // 10 until the growth step below.
            if (listFrame.Count == 0)
            {
                dicFrame[alarmInfo.ZoneId].Visible = true;

                int totalHeight = 0;
                foreach (FrameLayout frameGarrison in dicFrame.Values)
                {
                    if (frameGarrison.Visible)
                    {
                        frameGarrison.Y = totalHeight == 0 ? Application.GetRealHeight(98) : totalHeight;
                        totalHeight = frameGarrison.Bottom;
                    }
                }
            }

            // The new row is created at the top slot (Y 130) and added to the section before the
            // existing rows move down.
            FrameLayout frameAlarm = AddAlarmInfoControl(alarmInfo, strMsg);

            //如果该区域的报警信息控件数量多余100行，将最后一行排除
            if (listFrame.Count >= 100)
            {
                listFrame[listFrame.Count - 1].RemoveFromParent();
                listFrame.RemoveAt(listFrame.Count - 1);
            }

            //调整所有报警信息控件的Y坐标
            foreach (FrameLayout frame in listFrame)
            {
                // Each existing row moves down by the new row's height plus the 23 gap, which is
                // 58 + 23 = 81 design units scaled.
                frame.Y = frame.Y + frameAlarm.Height + Application.GetRealHeight(23);
            }

            listFrame.Insert(0, frameAlarm); //加到界面中去


            //调整布防区域控件高度
            int heigthChange = listFrame[listFrame.Count - 1].Bottom + Application.GetRealHeight(55) - dicFrame[alarmInfo.ZoneId].Height;
            // The section only grows. If trimming kept the rows within the current height, the
            // method returns 0 early, and neither the later sections nor the shadow are touched.
            if (heigthChange <= 0)
            {
                return 0;
            }

            dicFrame[alarmInfo.ZoneId].Height += heigthChange;

            //调整布防区域的坐标
            bool bStart = false;
            int boutom = 0;
            // Sections after the changed zone, in dicFrame order, move down by heigthChange,
            // hidden ones included. boutom ends as the bottom of the last visible section from the
            // changed zone onward, and the card is sized to it.
            foreach (int id in dicFrame.Keys)
            {
                if (id == alarmInfo.ZoneId)
                {
                    bStart = true;
                }
                else if (bStart)
                {
                    dicFrame[id].Y = dicFrame[id].Y + heigthChange;
                }

                if (bStart && dicFrame[id].Visible)
                {
                    boutom = dicFrame[id].Bottom;
                }
            }

            //调整SafeguardLogControl的高度
            if (boutom > 0)
            {
                frameTable.Height = boutom;
                this.Height = boutom + Application.GetRealHeight(44);
            }

            frameTable.SetViewShadow(true, 5);
            return heigthChange;
        }

        private FrameLayout AddAlarmInfoControl(SafeguardAlarmInfo alarmInfo, string strMsg)
        {
            // Row columns sit at X 35, 199, 469 and 758. The caller sets the final Y. The device
            // name comes from the locally known device matched by address and endpoint, and falls
            // back to the name stored in the alarm record when no such device is found.
            FrameLayout frameGarrison = dicFrame[alarmInfo.ZoneId];

            FrameLayout frameRow = new FrameLayout();
            frameRow.Y = Application.GetRealHeight(130);
            frameRow.Height = Application.GetRealHeight(58);
            frameGarrison.AddChidren(frameRow);

            Shared.Phone.UserCenter.NormalViewControl btnRoomName = new Shared.Phone.UserCenter.NormalViewControl(165,58,true);
            btnRoomName.X = Application.GetRealWidth(35);
            btnRoomName.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnRoomName.Text = alarmInfo.RoomName;
            frameRow.AddChidren(btnRoomName);

            string strDeviceMainKeys = LocalDevice.Current.GetDeviceMainKeys(alarmInfo.DeviceAddr, alarmInfo.DeviceEpoint);
            CommonDevice device = LocalDevice.Current.GetDevice(strDeviceMainKeys);
            Shared.Phone.UserCenter.NormalViewControl btnDeviceName = new Shared.Phone.UserCenter.NormalViewControl(271, 58, true);
            btnDeviceName.X = Application.GetRealWidth(199);
            btnDeviceName.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnDeviceName.Text = device != null ? LocalDevice.Current.GetDeviceEpointName(device) : alarmInfo.DeviceName;
            frameRow.AddChidren(btnDeviceName);

            Shared.Phone.UserCenter.NormalViewControl btnAlarmMsg = new Shared.Phone.UserCenter.NormalViewControl(303, 58, true);
            btnAlarmMsg.X = Application.GetRealWidth(469);
            btnAlarmMsg.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnAlarmMsg.Text = strMsg;
            frameRow.AddChidren(btnAlarmMsg);

            Shared.Phone.UserCenter.NormalViewControl btnAlarmTime = new Shared.Phone.UserCenter.NormalViewControl(190, 58, true);
            btnAlarmTime.X = Application.GetRealWidth(758);
            btnAlarmTime.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnAlarmTime.TextAlignment = TextAlignment.Right;
            btnAlarmTime.Text = alarmInfo.Time;
            frameRow.AddChidren(btnAlarmTime);

            return frameRow;
        }

        public override void RemoveFromParent()
        {
            // Emptying both maps makes later AddSafeguardAlarmInfo calls return -1 instead of
            // laying out views that have already been detached.
            dicRowFrame.Clear();
            dicFrame.Clear();

            base.RemoveFromParent();
        }

        private Shared.Phone.UserCenter.NormalViewControl btnMsg;
        private FrameLayout frameTable;

        private Shared.Phone.UserCenter.NormalViewControl btnTime;
        private Dictionary<int, FrameLayout> dicFrame = new Dictionary<int, FrameLayout>();
        /// <summary>
        /// Rows per zone from top to bottom: index 0 is the newest insert, and the last entry is
        /// the one dropped at the 100-row cap.
        /// </summary>
        private Dictionary<int, List<FrameLayout>> dicRowFrame = new Dictionary<int, List<FrameLayout>>();
    }
}
