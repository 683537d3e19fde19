/*
 * Holds shared UI helpers behind one lazily created instance: size scaling that passes through to
 * Application, and two bottom picker dialogs. ShowBottomListRoomView first calls InitRoomListData,
 * which fills parallel name and key lists. In those lists, floor index i lines up with room list
 * i, and room names line up with room ids. It then shows a one-column picker when there are no
 * floors and a two-column floor/room picker when there are. The matching ids are used both to
 * preselect the current room and to report the user's choice. ShowBottomListTimeView builds its
 * columns the same way from fixed number ranges.
 */
using Shared.Common;
using System;
using System.Collections.Generic;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// Control Logic
    /// </summary>
    public class RenvetoControlLogic
    {
        /// <summary>
        /// Created on first access through Current.
        /// </summary>
        private static RenvetoControlLogic m_Current;
        public static RenvetoControlLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoControlLogic();
                }
                return m_Current;
            }
        }
        /// <summary>
        /// Gets the real size of the picture
        /// </summary>
        /// <returns>The picture real size.</returns>
        /// <param name="i_size">I size.</param>
        public int GetPictrueRealSize(int i_size)
        {
            // Same width-based scaling as GetRealWidth and GetRealSizeEx; picture sizes are scaled
            // by screen width.
            return Application.GetRealWidth(i_size);
        }
        /// <summary>
        /// Get real width
        /// </summary>
        public int GetRealWidth(int i_size)
        {
            return Application.GetRealWidth(i_size);
        }
        /// <summary>
        /// Get real height
        /// </summary>
        public int GetRealHeight(int i_size)
        {
            return Application.GetRealHeight(i_size);
        }
        /// <summary>
        /// Gets the real size ex.
        /// </summary>
        /// <returns>The real size ex.</returns>
        /// <param name="i_size">I size.</param>
        public int GetRealSizeEx(int i_size)
        {
            return Application.GetRealWidth(i_size);
        }

        /// <summary>
        /// Show bottom list room view
        /// </summary>
        public bool ShowBottomListRoomView(string RoomKey, string titleText, Action<string, string> SelectRoomEvent)
        {
            List<string> listFloorName = new List<string>();
            List<string> listFloorKeys = new List<string>();
            List<List<string>> listRoomName = new List<List<string>>();
            List<List<string>> listRoomKeys = new List<List<string>>();

            bool canShow = InitRoomListData(
                    ref listFloorName, ref listFloorKeys,
                    ref listRoomName, ref listRoomKeys);
            if (!canShow)
            {
                return false;
            }

            Room y_Room = RenvetoRoomLogic.Current.GetRoomById(RoomKey);
            int indexFloor = 0;
            if (y_Room != null)
            {
                // With floors, index 0 is the "-1" unassigned slot, so a room on the first listed
                // floor gets index 1. A room whose floor is not listed, or an unknown RoomKey,
                // falls back to index 0.
                indexFloor = listFloorKeys.IndexOf(y_Room.FloorId);
            }

            if (indexFloor == -1)
            {
                indexFloor = 0;
            }
            // The room is searched only inside the chosen floor's list; if it is not found, the
            // first entry (the empty unassigned entry) is preselected.
            int indexRoom = listRoomKeys[indexFloor].IndexOf(RoomKey);
            if (indexRoom == -1)
            {
                indexRoom = 0;
            }

            // No floor keys means InitRoomListData took its no-floor branch, so all rooms sit in
            // the single list at index 0.
            if (listFloorKeys.Count == 0)
            {
                PickerView.Show(listRoomName[0], (value) =>
                {
                    RoomKey = listRoomKeys[0][value];
                    string modeStr = string.Empty;
                    // An empty key is the leading unassigned entry, so it is shown with the "not
                    // assigned" text instead of its list name.
                    if (RoomKey != string.Empty)
                    {
                        modeStr = listRoomName[0][value];
                    }
                    else
                    {
                        modeStr = Language.StringByID(R.MyInternationalizationString.uDeviceNotAssignedRoom);
                    }

                    SelectRoomEvent?.Invoke(RoomKey, modeStr);
                }, indexRoom, titleText, Language.StringByID(R.MyInternationalizationString.uFinish), Language.StringByID(R.MyInternationalizationString.uCancel));
            }
            else
            {
                PickerView.ShowSecondary(listFloorName, listRoomName, (value1, value2) =>
                {
                    RoomKey = listRoomKeys[value1][value2];
                    string modeStr = string.Empty;
                    if (RoomKey != string.Empty)
                    {
                        // The shown text joins the floor name and the room name with a space, for
                        // example "F1 Kitchen".
                        modeStr = listFloorName[value1] + " " + listRoomName[value1][value2];
                    }
                    else
                    {
                        modeStr = Language.StringByID(R.MyInternationalizationString.uDeviceNotAssignedRoom);
                    }

                    SelectRoomEvent?.Invoke(RoomKey, modeStr);
                }, indexFloor, indexRoom, titleText, Language.StringByID(R.MyInternationalizationString.uFinish), Language.StringByID(R.MyInternationalizationString.uCancel));
            }
            return true;
        }

        /// <summary>
        /// Init room list data
        /// </summary>
        private bool InitRoomListData(
            ref List<string> listFloorName,ref List<string> listFloorKeys,
            ref List<List<string>> listRoomName,ref List<List<string>> listRoomKeys)
        {
            Dictionary<string, string> floorSortList = RenvetoRoomLogic.Current.GetFloorSortList();
            if (floorSortList.Count == 0)
            {
                // No floors: one list whose first entry has an empty key and the "undistributed"
                // name, followed by every room returned for the empty floor id.
                List<string> newlistRoomIndex = new List<string>() { string.Empty };
                List<string> newListRoomName = new List<string>() { Language.StringByID(R.MyInternationalizationString.uUndistributed) };
                List<Room> listRoom = RenvetoRoomLogic.Current.GetFloorSortRoom(string.Empty, false);
                foreach (var item in listRoom)
                {
                    newListRoomName.Add(item.Name);
                    newlistRoomIndex.Add(item.Id);
                }
                listRoomName.Add(newListRoomName);
                listRoomKeys.Add(newlistRoomIndex);
            }
            else
            {
                // With floors, slot 0 is a pseudo-floor keyed "-1" and named "undistributed". Its
                // only room entry has an empty key and an empty name.
                List<string> newListRoomIndex = new List<string>() { string.Empty };
                List<string> newListRoomName = new List<string>() { string.Empty };
                listRoomName.Add(newListRoomName);
                listRoomKeys.Add(newListRoomIndex);

                listFloorKeys.Add("-1");
                listFloorName.Add(Language.StringByID(R.MyInternationalizationString.uUndistributed));

                foreach (string item in floorSortList.Keys)
                {
                    List<Room> RoomList = RenvetoRoomLogic.Current.GetFloorSortRoom(item, false);
                    // Floors with no rooms are left out entirely, so the floor and room lists stay
                    // the same length and keep matching indexes.
                    if (RoomList.Count > 0)
                    {
                        listFloorKeys.Add(item);
                        listFloorName.Add(floorSortList[item]);

                        newListRoomName = new List<string>();
                        newListRoomIndex = new List<string>();
                        foreach (Room item1 in RoomList)
                        {
                            newListRoomName.Add(item1.Name);
                            newListRoomIndex.Add(item1.Id);
                        }
                        listRoomName.Add(newListRoomName);
                        listRoomKeys.Add(newListRoomIndex);
                    }
                }
            }

            // Returns false only when no floor and no room list was added.
            if (listFloorKeys.Count == 0 && listRoomKeys.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Show bottom list time view
        /// </summary>
        public bool ShowBottomListTimeView(string hKey, string mKey,
            string titleText, Action<string, string> SelectTimeEvent, int type)
        {
            List<string> listHourName = new List<string>();
            List<string> listHourKeys = new List<string>();
            List<List<string>> listMinName = new List<List<string>>();
            List<List<string>> listMinKeys = new List<List<string>>();

            List<string> listTempK = new List<string>() { string.Empty };
            List<string> newListMinName = new List<string>() { string.Empty };
            // Type 3 builds one column: an empty entry followed by 1 to 30, where each key equals
            // its name.
            if (type == 3)
            {
                for (int i = 1; i < 31; i++)
                {
                    newListMinName.Add(i.ToString());
                    listTempK.Add(i.ToString());
                }
                listMinName.Add(newListMinName);
                listMinKeys.Add(listTempK);
            }
            else
            {
                // Other types use hour names 0 to 3 with keys 1 to 4. The minute column has an
                // empty first entry, then names 0 to 59 with keys 1 to 60. That column is shared
                // by every hour.
                for (int i = 0; i < 4; i++)
                {
                    listHourName.Add(i.ToString());
                    listHourKeys.Add((i + 1).ToString());
                }
                for (int i = 0; i < 60; i++)
                {
                    newListMinName.Add(i.ToString());
                    listTempK.Add((i + 1).ToString());
                }
                for (int i = 0; i < listHourName.Count; i++)
                {
                    listMinName.Add(newListMinName);
                    listMinKeys.Add(listTempK);
                }
            }

            // The incoming keys are parsed and used directly as picker indexes, so a non-numeric
            // key makes int.Parse throw.
            int indexHour = hKey != null ? int.Parse(hKey) : 0;
            int indexMin = mKey != null ? int.Parse(mKey) : 0;
            if (type == 3)
            {
                PickerView.Show(newListMinName, (value) =>
                {
                    mKey = listMinKeys[0][value];
                    // For type 3, the chosen key is passed as both arguments.
                    SelectTimeEvent?.Invoke(mKey, listMinKeys[0][value]);
                },  indexMin, titleText, Language.StringByID(R.MyInternationalizationString.uFinish), Language.StringByID(R.MyInternationalizationString.uCancel));
            }
            else
            {
                PickerView.ShowSecondary(listHourName, listMinName, (value1, value2) =>
                {
                    mKey = listMinKeys[value1][value2];
                    // Only the minute key is reported, together with display text such as "2 30"
                    // (hour name, space, minute name).
                    string modeStr = listHourName[value1] + " " + listMinName[value1][value2];
                    SelectTimeEvent?.Invoke(mKey, modeStr);
                }, indexHour, indexMin, titleText, Language.StringByID(R.MyInternationalizationString.uFinish), Language.StringByID(R.MyInternationalizationString.uCancel));
            }
            return true;
        }
    }
}
