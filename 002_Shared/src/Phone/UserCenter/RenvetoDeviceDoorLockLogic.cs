/*
 * Records a door-lock unlock event with the cloud service. AddDoorHistoryLog works on a background
 * thread. It asks the service for the lock's record, keyed by device address and endpoint, and
 * creates the record when the lookup finds none. It then posts a history entry carrying the unlock
 * mode and the open duration. The private classes are the request bodies and the paged lookup
 * result; their fields are filled from Config and the current time when each one is constructed.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ZigBee.Device;
using Shared.Common;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 门锁逻辑
    /// </summary>
    public class RenvetoDeviceDoorLockLogic
    {
        /// <summary>
        /// Created on the first read of Current.
        /// </summary>
        private static RenvetoDeviceDoorLockLogic m_Current;

        public static RenvetoDeviceDoorLockLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoDeviceDoorLockLogic();
                }
                return m_Current;
            }
        }

        public void AddDoorHistoryLog(ZigBee.Device.DoorLock i_doorLock, int OtherOpenLockMode, string NormallyOpenContinuedTime)
        {
            // The HTTPS calls run through RenvetoThreadLogic.RunThread, so this method returns
            // before any request is made.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                string doorHistoryDoorLockId = GetDoorHistoryDoorLockId(i_doorLock);
                // No id means the lookup failed or the add call returned no text, so no history
                // entry is posted.
                if (String.IsNullOrEmpty(doorHistoryDoorLockId))
                {
                    return;
                }
                AddDoorHistoryLogPra pra = new AddDoorHistoryLogPra();
                pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                pra.DoorLockId = doorHistoryDoorLockId;
                pra.OtherOpenLockMode = OtherOpenLockMode;
                pra.NormallyOpenContinuedTime = NormallyOpenContinuedTime;

                bool bol = UserCenterLogic.GetResultStatuByRequestHttps("DoorLock/AddDoorLockHistory", true, pra, new List<string>() { "NotCheck" }, true);
            }, ShowErrorMode.YES);
        }

        private class AddDoorHistoryLogPra : IfacePraCommon
        {
            public string RequestVersion = CommonPage.RequestVersion;
            public string LoginAccessToken = string.Empty;
            public string HomeId = Config.Instance.Home.Id;
            public string DoorLockId = string.Empty;
            public int OtherOpenLockMode = -1;
            public string NormallyOpenContinuedTime = string.Empty;
            /// <summary>
            /// Set in UTC when the object is built on the worker thread, not when the unlock
            /// happened on the device.
            /// </summary>
            public string UnlockTime = DateTime.UtcNow.ToString();
        }

        private string GetDoorHistoryDoorLockId(ZigBee.Device.DoorLock i_doorLock)
        {
            GetDoorIdPra pra = new GetDoorIdPra();
            pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            // The lock is identified by its address and endpoint joined with an underscore, e.g.
            // address "ABCD" and endpoint 1 give "ABCD_1".
            pra.DoorLockId = i_doorLock.DeviceAddr + "_" + i_doorLock.DeviceEpoint.ToString();
            string response = UserCenterLogic.GetResponseDataByRequestHttps("DoorLock/GetDoorLockPager", true, pra, new List<string>() { "NotCheck" }, true);
            if (String.IsNullOrEmpty(response))
            {
                return null;
            }
            GetListIdResult DeviceData = JsonConvert.DeserializeObject<GetListIdResult>(response);
            // Only the first entry on the page is used as the lock's id.
            if (DeviceData.PageData.Count > 0)
            {
                return DeviceData.PageData[0].Id;
            }
            else
            {
                AddDoorPra pra2 = new AddDoorPra();
                pra2.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                pra2.DoorLockId = i_doorLock.DeviceAddr + "_" + i_doorLock.DeviceEpoint.ToString();
                // The raw response text of the add call is returned as the id.
                string response2 = UserCenterLogic.GetResponseDataByRequestHttps("DoorLock/AddDoorLock", true, pra2, new List<string>() { "NotCheck" }, true);
                return response2;
            }
        }

        private class GetDoorIdPra : IfacePraCommon
        {
            public string RequestVersion = CommonPage.RequestVersion;
            public string LoginAccessToken = string.Empty;
            public string HomeId = Config.Instance.Home.Id;
            public string CloudAccountId = Config.Instance.Guid;
            public string DoorLockId = string.Empty;
            public int OpenLockMode = 9000;
        }

        private class AddDoorPra : IfacePraCommon
        {
            public string RequestVersion = CommonPage.RequestVersion;
            public string LoginAccessToken = string.Empty;
            public string HomeId = Config.Instance.Home.Id;
            public string CloudAccountId = Config.Instance.Guid;
            public string DoorLockId = string.Empty;
            public int OpenLockMode = 9000;
            /// <summary>
            /// Local time, unlike UnlockTime, which is in UTC.
            /// </summary>
            public string EntryTime = DateTime.Now.ToString();
        }


        private class GetListIdResult
        {
            /// <summary>
            /// Starts empty, so a response without a PageData key falls through to the add branch.
            /// </summary>
            public List<GetIdResult> PageData = new List<GetIdResult>();
        }

        private class GetIdResult
        {
            public string Id = string.Empty;
        }
    }

}
