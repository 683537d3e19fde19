/*
 * Static helpers for door locks. They read and switch the lock's normally-open mode through the
 * lock's async commands, and they walk the user through confirmation dialogs. They merge the
 * lock's on-device user list with paged user records from the server, generate temporary
 * passwords, and convert between local DateTime values, Unix second stamps and a longitude-based
 * time zone. Every mode change goes through NormallyOpenModeValue, which keeps the lock's property
 * and the shared DoorLockNormallyMode cache in step, and most are announced through the static
 * LogicAction callback. The user-list methods fill the lock's localDoorLockUserList and call
 * ReSave, and many flows run inside Task.Run and send UI work back with
 * Application.RunOnMainThread.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.ResponseEntity;
using Shared.Phone.Device.Logic;
using Shared.R;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DoorLock
{
    using DoorLock = ZigBee.Device.DoorLock;

    /// <summary>
    /// Every member declared here is static or belongs to a nested type. The class holds shared
    /// door-lock state and helpers rather than acting as a device instance.
    /// </summary>
    public class DoorLockCommonInfo : CommonDevice
    {
        /// <summary>
        /// Receives the normally-open state after the dialogs change it. It gets false after a
        /// cancel, a failed send or no reply, and true only after the lock confirms a re-sent open
        /// command.
        /// </summary>
        public static Action<bool> LogicAction = null;
        public static Action<string, bool> UpdateCurrentDoorlockAction = null;

        /// <summary>
        /// One entry of a lock's user list, keyed by UserID in localDoorLockUserList. The device
        /// read fills only UserID and UnlockType; the other fields keep their defaults unless a
        /// matching server record replaces the whole entry.
        /// </summary>
        [Serializable]
        public class LocaDoorLockObj
        {
            /// <summary>
            /// -1 marks an object that no device or server record has filled yet.
            /// </summary>
            public int UserID = -1;
            public int UnlockType;
            public string ConnectedAccount = string.Empty;
            public string UserName = string.Empty;
            /// <summary>
            /// Stays DateTime.MinValue for users known only from the lock itself.
            /// </summary>
            public DateTime EntryTime = DateTime.MinValue;
            /// <summary>
            /// Holds the server record Id, which the delete request sends back as PrimaryId.
            /// </summary>
            public string PrimaryId = "";
        }



        /// <summary>
        /// Chooses the branch taken in NomallyOpenModeInvalidDialog. For AppOperate, the confirm
        /// button sends a close command to the lock. For DeviceReport and ServicePush, the app
        /// records the mode as off without sending anything, unless the user asks to keep it open.
        /// </summary>
        public enum DoorLockMessType
        {
            AppOperate = 0,
            DeviceReport = 1,
            ServicePush = 2,
        }

        #region 常开模式拓展

        /// <summary>
        /// Set when the type loads and overwritten on every GetDoorLockZoneTime call, so it holds
        /// the last computed lock-zone time.
        /// </summary>
        public static DateTime DoorlockZoneTime = DateTime.Now;

        /// <summary>
        /// 门锁常开模式
        /// </summary>
        public static Dictionary<string, bool?> DoorLockNormallyMode = new Dictionary<string, bool?>();

        /// <summary>
        /// 设置常开模式失效时间
        /// eg: 12 表示12小时
        /// </summary>
        public static int NormallyOpenModeInvalidTime = 12;

        /// <summary>
        /// 获取门锁常开模式
        /// </summary>
        /// <param name="doorLock"></param>
        /// <returns></returns>
        public async static Task<bool?> GetNormallyOpenMode(DoorLock doorLock)
        {
            //检查是否常开状态为开的

            bool? IsDoorLockNormallyMode = null;

            // Reads the mode from the lock; the reply is decoded only through its command string.
            DoorLock.OpenModeResponseAllData responseData = await doorLock.ReadNormallyOpenModeFuncAsync();

            var message = RenvetoCheckLogic.Current.CheckCommonErrorCode(responseData);
            // A missing reply, or a reply carrying either error object, leaves the result null.
            if (responseData == null || responseData.errorMessageBase != null || responseData.errorResponData != null)
            {
                IsDoorLockNormallyMode = null;
            }


            // These checks run after the error check and use null-conditional access, so a null
            // reply falls through both. Command "10" maps to true, "11" maps to false, and any
            // other command keeps null, meaning the mode is unknown.
            if (responseData?.command == "10")
            {
                IsDoorLockNormallyMode = true;
            }

            if (responseData?.command == "11")
            {
                IsDoorLockNormallyMode = false;
            }

            return IsDoorLockNormallyMode;
        }

        /// <summary>
        /// 门锁可以常开的机型
        /// </summary>
        /// <param name="doorLock"></param>
        /// <returns></returns>
        public static bool CanNormallyOpen(DoorLock doorLock)
        {
            // GetMyDeviceEnumInfo takes a list, so the single lock is wrapped in one.
            List<CommonDevice> deviceList = new List<CommonDevice>();
            deviceList.Add(doorLock);
            DeviceEnumInfo enumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(deviceList);

            // Only the H06C concrete type is excluded; every other ConcreteType value returns
            // true.
            if (enumInfo.ConcreteType == DeviceConcreteType.IntelligentLocks_H06C) //门锁6c
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The write point for the normally-open state used by every mode-changing method here. It
        /// updates the lock object and the shared cache together, so both report the same value
        /// afterwards.
        /// </summary>
        public static void NormallyOpenModeValue(DoorLock doorLock, bool value)
        {
            doorLock.IsDoorLockNormallyMode = value;

            // The cache key is DeviceAddr and DeviceEpoint joined with no separator, unlike the
            // "addr_epoint" DoorLockId sent to the server. For example, address "ABC" with
            // endpoint 1 gives the key "ABC1". Readers must build the key the same way.
            if (DoorLockNormallyMode.ContainsKey(doorLock.DeviceAddr + doorLock.DeviceEpoint))
            {
                DoorLockNormallyMode[doorLock.DeviceAddr + doorLock.DeviceEpoint] = value;
            }
            else
            {
                DoorLockNormallyMode.Add(doorLock.DeviceAddr + doorLock.DeviceEpoint, value);
            }
        }

        /// <summary>
        /// 常开模式失效提示弹框
        /// </summary>
        /// <param name="doorLock"></param>
        /// <param name="doorLockMessType">门锁消息类型</param>
        /// <param name="haveLogic">是否有常开模式逻辑</param>      
        /// <param name="action">回调确认操作</param>
        /// <param name="type">回调类型 0 默认（界面日志操作弹框） 1 (日志列表操作弹框)</param>
        public async static void NomallyOpenModeInvalidDialog(DoorLock doorLock, DoorLockMessType doorLockMessType, bool haveLogic, Action<bool> action = null, int type = 0)
        {
            // When AuthorityNo is not 1, the user only sees a message and no dialog opens. The
            // same gate guards NomallyOpenModeStartDialog.
            if (UserCenterResourse.UserInfo.AuthorityNo != 1)
            {
                Application.RunOnMainThread(() =>
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.OnlyMasterOperate);//"无权限操作，请联系主账号分享该设备的权限。";
                    ShowTipMsg(msg);
                });

                return;
            }


            // The "{0}" placeholder in the localized text is replaced by a line break before
            // display.
            string notityMsg = Language.StringByID(R.MyInternationalizationString.NomallyModeIsCanceled).Replace("{0}", "\r\n");//"门锁已完成关锁，门锁断电可能安防超级密码错误，为确保门锁正常工作，请[取消]门锁常开模式 。"; 
            string btnCancelContent = Language.StringByID(R.MyInternationalizationString.SureCancel);//"确认";

            // The plain dialog is built first and replaced when the lock has linked logic, so
            // haveLogic decides which dialog type the user sees.
            var dialog = new ShowDoorLockMsgControl(ShowDoorLockMsgControl.DoorLockMsgType.NomallyOpenMode, notityMsg, btnCancelContent);

            if (haveLogic)
            {
                dialog = new ShowDoorLockMsgControl(ShowDoorLockMsgControl.DoorLockMsgType.CancelNomallyOpenModeWithLogic, notityMsg, btnCancelContent);
            }

            dialog.Show();

            // All three handlers below share the captured action parameter. Each one invokes it
            // with the lock's current mode and then sets it to null, so once one handler has fired
            // it, later handlers find null and skip it.
            dialog.MsgControlClickEvent += async () =>
            {
                // In the report and push cases this button only clears the local state, tells
                // observers false and deletes any linked logic; no command is sent to the lock.
                if (doorLockMessType == DoorLockMessType.DeviceReport ||
                     doorLockMessType == DoorLockMessType.ServicePush)
                {
                    NormallyOpenModeValue(doorLock, false);

                    if (LogicAction != null)
                    {
                        LogicAction(false);
                    }

                    if (haveLogic)
                    {
                        // The result of DelAllLogic is not checked; the flow continues to the
                        // callback either way.
                        var result = await SkipView.DelAllLogic(doorLock);
                    }
                }
                else
                {
                    // For an app-originated dialog this button leaves the mode recorded as open.
                    NormallyOpenModeValue(doorLock, true);
                }

                action?.Invoke(doorLock.IsDoorLockNormallyMode);
                action = null;
            };

            // In the report and push cases, cancel re-sends the open command to keep the mode, and
            // the loading overlay shows while the reply is awaited.
            dialog.CancelClickEvent += async () =>
            {
                if (doorLockMessType == DoorLockMessType.DeviceReport ||
                    doorLockMessType == DoorLockMessType.ServicePush)
                {
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Start("");
                    });

                    var sendResult = await doorLock.SetNormallyOpenModeFuncAsync(true);

                    // A null reply or a missing response body counts as no answer from the lock.
                    // The mode is recorded as off, the overlay is hidden and observers get false.
                    if (sendResult == null || sendResult.defaultControlResponseData == null)
                    {
                        Application.RunOnMainThread(() =>
                        {
                            string msg = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime);//"门锁无应答";
                            ShowTipMsg(msg);

                            NormallyOpenModeValue(doorLock, false);

                            CommonPage.Loading.Hide();
                        });


                        action?.Invoke(doorLock.IsDoorLockNormallyMode);
                        action = null;

                        if (LogicAction != null)
                        {
                            LogicAction(false);
                        }

                        return;
                    }

                    // Any nonzero status counts as failure and is handled like no reply, except
                    // that it shows the open-failed message instead.
                    if (sendResult.defaultControlResponseData.status != 0)
                    {
                        Application.RunOnMainThread(() =>
                        {
                            string msg = Language.StringByID(R.MyInternationalizationString.OpenNormallyOpenModeFailed);//"保持常开模式失败";
                            ShowTipMsg(msg);

                            NormallyOpenModeValue(doorLock, false);

                            CommonPage.Loading.Hide();
                        });

                        action?.Invoke(doorLock.IsDoorLockNormallyMode);
                        action = null;

                        if (LogicAction != null)
                        {
                            LogicAction(false);
                        }

                        return;
                    }

                    // On status 0, the mode is stored as open and LogicAction(true) is raised
                    // inside the main-thread callback, together with the success message.
                    Application.RunOnMainThread(() =>
                    {
                        string msg = Language.StringByID(R.MyInternationalizationString.OpenNormallyOpenModeSuccess);//"保持常开模式成功";
                        ShowTipMsg(msg);

                        NormallyOpenModeValue(doorLock, true);

                        CommonPage.Loading.Hide();

                        if (LogicAction != null)
                        {
                            LogicAction(true);
                        }
                    });
                }
                else
                {
                    // For an app-originated dialog, cancel keeps the mode open without contacting
                    // the lock.
                    NormallyOpenModeValue(doorLock, true);
                }

                action?.Invoke(doorLock.IsDoorLockNormallyMode);
                action = null;

            };


            // In the report and push cases, confirm behaves like the message-area click above. In
            // the app case it sends the close command, and local state changes only after the lock
            // answers with status 0.
            dialog.ConfirmClickEvent += async () =>
            {
                if (doorLockMessType == DoorLockMessType.DeviceReport ||
                     doorLockMessType == DoorLockMessType.ServicePush)
                {
                    NormallyOpenModeValue(doorLock, false);

                    if (LogicAction != null)
                    {
                        LogicAction(false);
                    }

                    if (haveLogic)
                    {
                        var result = await SkipView.DelAllLogic(doorLock);
                    }
                }
                else
                {
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Start("");
                    });

                    var sendResult = await doorLock.SetNormallyOpenModeFuncAsync(false);

                    // On no reply the cached mode is left as it was, but observers still receive
                    // false.
                    if (sendResult == null || sendResult.defaultControlResponseData == null)
                    {
                        Application.RunOnMainThread(() =>
                        {
                            ShowTipMsg(Language.StringByID(R.MyInternationalizationString.GwResponseOvertime));//"门锁无应答"
                            CommonPage.Loading.Hide();
                        });

                        action?.Invoke(doorLock.IsDoorLockNormallyMode);
                        action = null;

                        if (LogicAction != null)
                        {
                            LogicAction(false);
                        }

                        return;
                    }

                    // A nonzero status also leaves the cached mode as it was; only the failure
                    // message differs from the no-reply path.
                    if (sendResult.defaultControlResponseData.status != 0)
                    {
                        Application.RunOnMainThread(() =>
                        {
                            string msg = Language.StringByID(R.MyInternationalizationString.CloseNormallyOpenModeFailed);//"取消常开模式失败";
                            ShowTipMsg(msg);

                            CommonPage.Loading.Hide();
                        });

                        action?.Invoke(doorLock.IsDoorLockNormallyMode);
                        action = null;

                        if (LogicAction != null)
                        {
                            LogicAction(false);
                        }

                        return;
                    }

                    // History code 9002 is written only after a confirmed close;
                    // NomallyOpenModeInvalidTimeDialog writes 9001 after a confirmed open.
                    RenvetoDeviceDoorLockLogic.Current.AddDoorHistoryLog(doorLock, 9002, string.Empty);

                    NormallyOpenModeValue(doorLock, false);

                    // Linked logic is removed after the state change and before the success
                    // message is queued.
                    if (haveLogic)
                    {
                        var result = await SkipView.DelAllLogic(doorLock);
                    }

                    Application.RunOnMainThread(() =>
                    {
                        string msg = Language.StringByID(R.MyInternationalizationString.CloseNormallyOpenModeSuccess);//"取消常开模式成功";
                        ShowTipMsg(msg);

                        CommonPage.Loading.Hide();
                    });

                    if (LogicAction != null)
                    {
                        LogicAction(false);
                    }
                }


                action?.Invoke(doorLock.IsDoorLockNormallyMode);
                action = null;

            };

        }


        /// <summary>
        /// 取消常开模式
        /// </summary>
        /// <param name="doorLock"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public async static Task<bool> DelNormallyOpenMode(DoorLock doorLock, Action action = null)
        {
            // Unlike the dialog flows, this shows no UI. action is invoked on both success and
            // failure, so it signals completion rather than success.
            DoorLock.DefaultControlResponseAllData sendResult = await doorLock.SetNormallyOpenModeFuncAsync(false);

            if (sendResult == null || sendResult.defaultControlResponseData == null || sendResult.defaultControlResponseData.status != 0)
            {
                action?.Invoke();
                return false;
            }

            // Status 0 is the only success: the cached mode becomes false before action runs, and
            // the method returns true.
            if (sendResult.defaultControlResponseData.status == 0)
            {
                NormallyOpenModeValue(doorLock, false);

                action?.Invoke();
                return true;
            }

            return false;
        }

        /// <summary>
        /// 设置门锁常开模式
        /// </summary>
        /// <param name="doorLock"></param>
        /// <returns></returns>
        public async static Task<bool> SetNormallyOpenModeFuncAsync(DoorLock doorLock)
        {
            // Sends the open command with no dialog, history entry or callback. A null reply, a
            // missing body or a nonzero status all return false and leave the cached mode
            // unchanged.
            DoorLock.DefaultControlResponseAllData sendPwdResult = await doorLock.SetNormallyOpenModeFuncAsync(true);

            if (sendPwdResult == null || sendPwdResult.defaultControlResponseData == null || sendPwdResult.defaultControlResponseData.status != 0)
            {
                return false;
            }

            if (sendPwdResult.defaultControlResponseData.status == 0)
            {
                // This sends "open" to the lock and stores true in the cache after a success.
                NormallyOpenModeValue(doorLock, true);
                return true;
            }

            return false;
        }

        /// <summary>
        /// 开启常开模式(开锁首页)
        /// </summary>
        /// <param name="doorLock"></param>
        /// <param name="action"></param>
        public async static void NomallyOpenModeStartDialog(DoorLock doorLock, Action action)
        {
            // Same AuthorityNo gate as NomallyOpenModeInvalidDialog: the user only sees a message
            // and no dialog opens.
            if (UserCenterResourse.UserInfo.AuthorityNo != 1)
            {
                Application.RunOnMainThread(() =>
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.OnlyMasterOperate);//"无权限操作，请联系主账号分享该设备的权限。";
                    ShowTipMsg(msg);
                });

                return;
            }

            string notityMsg = Language.StringByID(R.MyInternationalizationString.SetDoorLockNomallyOpen).Replace("{0}", "\r\n");//"请确保门锁急停开关（急停开关在门锁机箱右下方）处于闭合（接通）状态，否则通过APP常开门锁、转换成普通模式后，开门时，仍需插入钥匙朝右旋即可解锁。";
            string btnCancelContent = Language.StringByID(R.MyInternationalizationString.Confrim);

            var dialog = new ShowDoorLockMsgControl(ShowDoorLockMsgControl.DoorLockMsgType.Confirm, notityMsg, btnCancelContent);
            dialog.Show();

            // Confirming only opens the duration dialog. The open command is sent from there, and
            // action is passed on to run after a successful open.
            dialog.ConfirmClickEvent += async () =>
            {
                //门锁常开失效时间(首页界面)
                NomallyOpenModeInvalidTimeDialog(doorLock, action);
            };
        }

        //开启常开模式
        public async static void NomallyOpenModeInvalidTimeDialog(DoorLock doorLock, Action action)
        {
            string content = Language.StringByID(R.MyInternationalizationString.DoorLockOpenAllTheTime);//"在时间长度内，不论有无人员靠近门锁，门锁将保持常开状态；";
            string btnCancelContent = Language.StringByID(R.MyInternationalizationString.Confrim);

            var dialog = new ShowDoorLockMsgControl(ShowDoorLockMsgControl.DoorLockMsgType.InValid, content, btnCancelContent);
            dialog.Show();

            // The dialog reports the chosen duration as a string, and int.Parse throws if it is
            // not a decimal integer. The parsed value replaces the shared
            // NormallyOpenModeInvalidTime before the lock is contacted, so it changes even if the
            // open later fails.
            dialog.InvalidTimeAction += async (string obj) =>
            {
                int n = int.Parse(obj);
                NormallyOpenModeInvalidTime = n;

                //保持常开模式
                Application.RunOnMainThread(() =>
                {
                    CommonPage.Loading.Start("");
                });

                var sendPwdResult = await doorLock.SetNormallyOpenModeFuncAsync(true);

                // On no reply, and below on a nonzero status, the handler returns without calling
                // action or changing the cached mode.
                if (sendPwdResult == null || sendPwdResult.defaultControlResponseData == null)
                {
                    Application.RunOnMainThread(() =>
                    {
                        string msg = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime);//"门锁无应答";
                        ShowTipMsg(msg);

                        CommonPage.Loading.Hide();
                    });

                    return;
                }

                if (sendPwdResult.defaultControlResponseData.status != 0)
                {
                    Application.RunOnMainThread(() =>
                    {
                        string msg = Language.StringByID(R.MyInternationalizationString.OpenNormallyOpenModeFailed);//"保持常开模式失败";
                        ShowTipMsg(msg);

                        CommonPage.Loading.Hide();
                    });

                    return;
                }

                // The history entry, the cache update and action all follow a status-0 reply, in
                // that order, and action runs before the loading overlay is hidden.
                RenvetoDeviceDoorLockLogic.Current.AddDoorHistoryLog(doorLock, 9001, string.Empty);//日志

                NormallyOpenModeValue(doorLock, true);

                action?.Invoke();


                Application.RunOnMainThread(() =>
                {
                    CommonPage.Loading.Hide();
                });
            };

        }
        /// <summary>
        /// 门锁可以控制音量的机型
        /// </summary>
        /// <param name="doorLock"></param>
        /// <returns></returns>
        public static bool CanVolume(DoorLock doorLock)
        {
            // Same H06C-only exclusion as CanNormallyOpen.
            List<CommonDevice> deviceList = new List<CommonDevice>();
            deviceList.Add(doorLock);
            DeviceEnumInfo enumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(deviceList);

            if (enumInfo.ConcreteType == DeviceConcreteType.IntelligentLocks_H06C) //门锁6c
            {
                return false;
            }

            return true;
        }
        #endregion

        #region 门锁账号列表处理
        /// <summary>
        /// 获取分享账号列表是否被冻结
        /// </summary>
        /// <param name="doorLock"></param>
        /// <param name="subAccountDistributedMark"></param>
        /// <returns>true=被冻结，false=未被冻结</returns>
        public async static Task<bool> GetDoorLockOperateAccess(DoorLock doorLock, string subAccountDistributedMark)
        {
            // The result is cached per account mark in the lock's IsFreezeAccount. The key is
            // added with false first, so the later index writes always find it.
            bool isFreeze = await Task.Run(async () =>
           {
               if (!doorLock.IsFreezeAccount.ContainsKey(subAccountDistributedMark))
               {
                   doorLock.IsFreezeAccount.Add(subAccountDistributedMark, false);
               }

               var curAccountDoorLockUserList = await GetAccountDoorLockUserList(doorLock, subAccountDistributedMark);

               // Find stops at the first record with IsFreezeUser set, so one frozen record is
               // enough. An empty list, including one from a failed server read, stores and
               // returns false.
               var freezeObj = curAccountDoorLockUserList.Find((DoorLock.CloudDoorLockObj obj) =>
               {
                   return obj.IsFreezeUser;
               });

               if (freezeObj != null)
               {
                   doorLock.IsFreezeAccount[subAccountDistributedMark] = true;
               }
               else
               {
                   doorLock.IsFreezeAccount[subAccountDistributedMark] = false;
               }

               return doorLock.IsFreezeAccount[subAccountDistributedMark];
           });

            return isFreeze;
        }

        /// <summary>
        /// 获取账号是否允许远程开门权限
        /// </summary>
        /// <param name="doorLock"></param>
        /// <param name="subAccountDistributedMark"></param>
        /// <returns>true=允许远程开门，false=不允许远程开门</returns>
        public async static Task<bool> GetDoorLockUnlockAccess(DoorLock doorLock, string subAccountDistributedMark)
        {
            // Mirrors GetDoorLockOperateAccess, using IsTempUnlockAuthority and the
            // HasRemoteUnlockAccess cache. A failed server read gives an empty list, so access
            // reads as false.
            bool isTempUnlockAuthority = await Task.Run(async () =>
           {
               if (!doorLock.HasRemoteUnlockAccess.ContainsKey(subAccountDistributedMark))
               {
                   doorLock.HasRemoteUnlockAccess.Add(subAccountDistributedMark, false);
               }

               var curAccountDoorLockUserList = await GetAccountDoorLockUserList(doorLock, subAccountDistributedMark);

               var unlockObj = curAccountDoorLockUserList.Find((DoorLock.CloudDoorLockObj obj) =>
               {
                   return obj.IsTempUnlockAuthority;
               });

               if (unlockObj != null)
               {
                   doorLock.HasRemoteUnlockAccess[subAccountDistributedMark] = true;
               }
               else
               {
                   doorLock.HasRemoteUnlockAccess[subAccountDistributedMark] = false;
               }

               return doorLock.HasRemoteUnlockAccess[subAccountDistributedMark];
           });

            return isTempUnlockAuthority;
        }

        /// <summary>
        /// 获取本地账号列表(包含主账号和子账号列表)
        /// </summary>
        /// <returns>账号列表</returns>
        public async static Task<List<MemberInfoRes>> LocalAccountList()
        {
            // Sub-accounts are requested only when AuthorityNo is 1; otherwise the list holds just
            // the current account. That account is always placed first, so the result is never
            // empty.
            var accountList = await Task.Run(async () =>
            {
                List<MemberInfoRes> localAccountList = new List<MemberInfoRes>();
                List<MemberInfoRes> SubAccounList = new List<MemberInfoRes>();

                if (UserCenterResourse.UserInfo.AuthorityNo == 1)
                {
                    //子账号不请求子账号列表
                    List<MemberInfoRes> subAccoundList = await DoorLock.GetSubAccountByDistributedMark();

                    Dictionary<string, MemberInfoRes> dictionary = new Dictionary<string, MemberInfoRes>();

                    if (subAccoundList != null)
                    {
                        foreach (var item in subAccoundList)
                        {
                            // Keeps the first entry per DistributedMark and drops entries matching
                            // the current user's phone or email, as well as any AccountType other
                            // than 1. For example, two entries with the same mark keep only the
                            // first.
                            if (!dictionary.ContainsKey(item.DistributedMark) &&
                                item.Account != UserCenterResourse.UserInfo.Phone &&
                                item.Account != UserCenterResourse.UserInfo.Email &&
                                item.AccountType == 1)
                            {
                                dictionary.Add(item.DistributedMark, item);
                            }
                        }
                    }

                    foreach (var item in dictionary.Keys)
                    {
                        SubAccounList.Add(dictionary[item]);
                    }
                }


                // The current account is built from Config and the user info rather than fetched.
                // Its SubAccountDistributedMark is the Config Guid, and other methods here use
                // that field as the account key in the lock's per-account dictionaries.
                MemberInfoRes config = new MemberInfoRes();
                config.Account = Config.Instance.Account;
                config.AccountType = Config.Instance.AccountType;
                config.SubAccountDistributedMark = Config.Instance.Guid;
                config.UserName = UserCenterResourse.UserInfo.UserName;

                //默认主账号加进去
                localAccountList.Add(config);

                localAccountList.AddRange(SubAccounList);

                return localAccountList;
            });

            return accountList;
        }

        /// <summary>
        /// 获取本地账号的本地门锁列表
        /// </summary>
        /// <param name="doorLock"></param>
        /// <returns>本地账号的本地门锁列表</returns>
        public async static Task<Dictionary<int, LocaDoorLockObj>> GetDoorLockAllAcountUserlist(DoorLock doorLock)
        {
            // Reads the lock's user ids from the device, overlays server records for all accounts,
            // and asks the server to delete records whose local user id is not on the lock. When
            // the device read fails, the failure is flagged for every account and the previous
            // localDoorLockUserList is returned unchanged.
            var localDoorLockUserList = await Task.Run(async () =>
            {
                //获取设备中的本地门锁ID列表
                var devDoorLockIdAllInfo = await doorLock.GetDoorlockUserInfoAsync();
                // The same device read result is recorded against each account in
                // localAllAccountList, so all accounts share one success or failure flag per call.
                foreach (var m_subAccount in doorLock.localAllAccountList)
                {
                    if (devDoorLockIdAllInfo == null)
                    {
                        doorLock.IsFailedToGetDoorLockInfo[m_subAccount.SubAccountDistributedMark] = true;
                    }
                    else
                    {
                        doorLock.IsFailedToGetDoorLockInfo[m_subAccount.SubAccountDistributedMark] = false;
                    }
                }

                if (devDoorLockIdAllInfo != null && devDoorLockIdAllInfo.doorLockUserDetailData != null)
                {
                    // The list is cleared only once device data is in hand, and the first entry
                    // for a repeated UserId wins.
                    doorLock.localDoorLockUserList.Clear();
                    List<DoorLock.UserObj> listAllUser = devDoorLockIdAllInfo.doorLockUserDetailData.UserObjList;
                    foreach (var userObj in listAllUser)
                    {
                        LocaDoorLockObj localDoorLockObj = new LocaDoorLockObj()
                        {
                            UserID = userObj.UserId,
                            UnlockType = userObj.UserType
                        };

                        if (!doorLock.localDoorLockUserList.ContainsKey(localDoorLockObj.UserID))
                        {
                            doorLock.localDoorLockUserList.Add(localDoorLockObj.UserID, localDoorLockObj);
                        }
                    }

                    //获取 10 服务器的所有账号的门锁信息
                    List<DoorLock.CloudDoorLockObj> getDoorLockInfoAllList = new List<DoorLock.CloudDoorLockObj>();
                    // Fetches page 1 of the records for all accounts on this lock. Later pages are
                    // appended to the same list object that holds page 1's PageData.
                    var getDoorLockInfoList = await GetDoorLockAllAccountInfolist(doorLock);

                    if (getDoorLockInfoList != null && getDoorLockInfoList.PageData.Count != 0)
                    {
                        getDoorLockInfoAllList = getDoorLockInfoList.PageData;
                    }

                    if (getDoorLockInfoList != null && getDoorLockInfoList.TotalPages > 1)
                    {
                        // j starts at 1 and requests page j + 1, so TotalPages 3 fetches pages 2
                        // and 3. A page that comes back null or empty is skipped.
                        for (int j = 1; j < getDoorLockInfoList.TotalPages; j++)
                        {
                            var nextDoorLockInfoList = await GetDoorLockAllAccountInfolist(doorLock, j + 1);
                            if (nextDoorLockInfoList != null && nextDoorLockInfoList.PageData.Count != 0)
                            {
                                foreach (var item in nextDoorLockInfoList.PageData)
                                {
                                    getDoorLockInfoAllList.Add(item);
                                }
                            }
                        }
                    }

                    if (getDoorLockInfoAllList.Count != 0)
                    {
                        foreach (var obj in getDoorLockInfoAllList)
                        {
                            // DoorLockLocalUserId must parse as a decimal integer, or int.Parse
                            // throws and the task ends with that exception.
                            if (!string.IsNullOrEmpty(obj.DoorLockLocalUserId))
                            {
                                if (doorLock.localDoorLockUserList.ContainsKey(int.Parse(obj.DoorLockLocalUserId)))
                                {
                                    // The server record replaces the device-only entry wholesale,
                                    // so UnlockType becomes the server's OpenLockMode.
                                    LocaDoorLockObj localDoorLockObj = new LocaDoorLockObj();
                                    localDoorLockObj.UserID = int.Parse(obj.DoorLockLocalUserId);
                                    localDoorLockObj.UnlockType = obj.OpenLockMode;
                                    localDoorLockObj.PrimaryId = obj.Id;
                                    localDoorLockObj.EntryTime = obj.EntryTime;
                                    localDoorLockObj.UserName = obj.UserIdRemarks;
                                    localDoorLockObj.ConnectedAccount = obj.CloudAccountId;

                                    doorLock.localDoorLockUserList[int.Parse(obj.DoorLockLocalUserId)] = localDoorLockObj;
                                }
                                else
                                {
                                    // A record whose local user id the lock does not hold is sent
                                    // to the server for deletion with DelDoorLockDelType 2. The
                                    // delete result is not checked.
                                    if (obj.DoorLockLocalUserId != null)
                                    {
                                        //取消权限删除数据
                                        DoorLock.DeleteDoorLockData deleteObj = new DoorLock.DeleteDoorLockData();

                                        // When AuthorityNo is not 1, requests carry the main
                                        // account's connection token and the other-account flag.
                                        // The same pattern recurs in every server request below.
                                        if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                                        {
                                            deleteObj.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                            deleteObj.IsOtherAccountCtrl = true;
                                        }

                                        if (doorLock.DeviceAddr != null)
                                        {
                                            deleteObj.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint;
                                        }

                                        deleteObj.DoorLockLocalUserId = obj.DoorLockLocalUserId;
                                        deleteObj.PrimaryId = obj.Id;
                                        deleteObj.DelDoorLockDelType = 2;

                                        var deleteResult = await DoorLock.SendDoorLockToServer("DoorLock/DelDoorLock", deleteObj);
                                    }
                                }
                            }
                        }
                        // Saved only when the server returned at least one record.
                        doorLock.ReSave();
                    }
                }
                return doorLock.localDoorLockUserList;
            });

            return localDoorLockUserList;
        }

        /// <summary>
        /// 获取子账号的本地门锁列表
        /// </summary>
        /// <param name="doorLock"></param>
        /// <param name="curAccountObj"></param>
        /// <returns>本地用户账号对应的本地门锁列表</returns>
        public async static Task<Dictionary<int, LocaDoorLockObj>> GetLocaDoorLocklist(DoorLock doorLock, MemberInfoRes curAccountObj)
        {
            // Per-account variant. It clears the list up front, so a failed device read returns an
            // empty dictionary and flags only the given account. Server records come page by page
            // from GetDoorLockAllInfolist and are merged or deleted as in
            // GetDoorLockAllAcountUserlist.
            var localDoorLockUserList = await Task.Run(async () =>
            {
                doorLock.localDoorLockUserList.Clear();

                //获取设备中的本地门锁ID列表
                var devDoorLockIdAllInfo = await doorLock.GetDoorlockUserInfoAsync();
                if (devDoorLockIdAllInfo == null)
                {
                    doorLock.IsFailedToGetDoorLockInfo[curAccountObj.SubAccountDistributedMark] = true;
                }
                else
                {
                    doorLock.IsFailedToGetDoorLockInfo[curAccountObj.SubAccountDistributedMark] = false;

                    if (devDoorLockIdAllInfo != null && devDoorLockIdAllInfo.doorLockUserDetailData != null)
                    {
                        List<DoorLock.UserObj> listAllUser = devDoorLockIdAllInfo.doorLockUserDetailData.UserObjList;
                        foreach (var userObj in listAllUser)
                        {
                            LocaDoorLockObj localDoorLockObj = new LocaDoorLockObj()
                            {
                                UserID = userObj.UserId,
                                UnlockType = userObj.UserType
                            };

                            if (!doorLock.localDoorLockUserList.ContainsKey(localDoorLockObj.UserID))
                            {
                                doorLock.localDoorLockUserList.Add(localDoorLockObj.UserID, localDoorLockObj);
                            }
                        }
                    }

                    //分享子账号，请求指定账号的门锁列表
                    List<DoorLock.GetDoorLockDataRes> getDoorLockInfoAllList = await GetDoorLockAllInfolist(doorLock, curAccountObj.SubAccountDistributedMark);

                    if (getDoorLockInfoAllList != null && getDoorLockInfoAllList.Count != 0)
                    {
                        foreach (var getLockObj in getDoorLockInfoAllList)
                        {
                            if (getLockObj != null)
                            {
                                foreach (var obj in getLockObj.PageData)
                                {
                                    if (!string.IsNullOrEmpty(obj.DoorLockLocalUserId))
                                    {
                                        if (doorLock.localDoorLockUserList.ContainsKey(int.Parse(obj.DoorLockLocalUserId)))
                                        {
                                            LocaDoorLockObj localDoorLockObj = new LocaDoorLockObj();
                                            localDoorLockObj.UserID = int.Parse(obj.DoorLockLocalUserId);
                                            localDoorLockObj.UnlockType = obj.OpenLockMode;
                                            localDoorLockObj.PrimaryId = obj.Id;
                                            localDoorLockObj.EntryTime = obj.EntryTime;
                                            localDoorLockObj.UserName = obj.UserIdRemarks;
                                            localDoorLockObj.ConnectedAccount = obj.CloudAccountId;

                                            doorLock.localDoorLockUserList[int.Parse(obj.DoorLockLocalUserId)] = localDoorLockObj;
                                        }
                                        else
                                        {
                                            if (obj.DoorLockLocalUserId != null)
                                            {
                                                //取消权限删除数据
                                                DoorLock.DeleteDoorLockData deleteObj = new DoorLock.DeleteDoorLockData();

                                                if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                                                {
                                                    deleteObj.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                                    deleteObj.IsOtherAccountCtrl = true;
                                                }

                                                if (doorLock.DeviceAddr != null)
                                                {
                                                    deleteObj.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint;
                                                }

                                                deleteObj.DoorLockLocalUserId = obj.DoorLockLocalUserId;
                                                deleteObj.PrimaryId = obj.Id;
                                                deleteObj.DelDoorLockDelType = 2;

                                                var deleteResult = await DoorLock.SendDoorLockToServer("DoorLock/DelDoorLock", deleteObj);
                                            }
                                        }
                                    }
                                }

                                // ReSave runs once for each non-null page response.
                                doorLock.ReSave();
                            }
                        }
                    }
                }

                return doorLock.localDoorLockUserList;

            });

            return localDoorLockUserList;
        }

        /// <summary>
        /// 获取子账号的服务器门锁列表
        /// </summary>
        /// <param name="doorLock"></param>
        /// <param name="subAccountDistributedMark"></param>
        /// <returns>本地用户账号对应的本地门锁列表</returns>
        public async static Task<Dictionary<int, LocaDoorLockObj>> GetCloudLocalDoorLocklist(DoorLock doorLock, string subAccountDistributedMark)
        {
            // Server-only refresh with no device read. Only user ids already in
            // localDoorLockUserList are updated, and unknown ids are ignored rather than deleted.
            var localDoorLockUserList = await Task.Run(async () =>
            {
                //分享子账号，请求指定账号的门锁列表
                List<DoorLock.CloudDoorLockObj> getDoorLockInfoAllList = new List<DoorLock.CloudDoorLockObj>();
                DoorLock.GetDoorLockData getDoorLockObj = new DoorLock.GetDoorLockData();

                if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                {
                    getDoorLockObj.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                    getDoorLockObj.IsOtherAccountCtrl = true;
                }

                getDoorLockObj.CloudAccountId = subAccountDistributedMark;

                if (doorLock.DeviceAddr != null)
                {
                    getDoorLockObj.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint;
                }

                var getDoorLockInfoList = await DoorLock.GetDoorLockInfoFromServer("DoorLock/GetDoorLockPager", getDoorLockObj);
                if (getDoorLockInfoList != null && getDoorLockInfoList.PageData.Count != 0)
                {
                    getDoorLockInfoAllList = getDoorLockInfoList.PageData;
                }

                // The null check sits in the loop condition, so a failed first page stops all
                // further requests. The request object is reused with only its page number
                // changed, for example pages 2 and 3 when TotalPages is 3.
                for (int i = 1; getDoorLockInfoList != null && i < getDoorLockInfoList.TotalPages; i++)
                {
                    getDoorLockObj.pageSetting = new DoorLock.PageSetting() { Page = i + 1 };

                    var nextDoorLockInfoList = await DoorLock.GetDoorLockInfoFromServer("DoorLock/GetDoorLockPager", getDoorLockObj);

                    if (nextDoorLockInfoList != null && nextDoorLockInfoList.PageData.Count != 0)
                    {
                        foreach (var item in nextDoorLockInfoList.PageData)
                        {
                            getDoorLockInfoAllList.Add(item);
                        }
                    }
                }


                if (getDoorLockInfoAllList.Count != 0)
                {
                    foreach (var obj in getDoorLockInfoAllList)
                    {
                        if (!string.IsNullOrEmpty(obj.DoorLockLocalUserId))
                        {
                            if (doorLock.localDoorLockUserList.ContainsKey(int.Parse(obj.DoorLockLocalUserId)))
                            {
                                LocaDoorLockObj localDoorLockObj = new LocaDoorLockObj();
                                localDoorLockObj.UserID = int.Parse(obj.DoorLockLocalUserId);
                                localDoorLockObj.UnlockType = obj.OpenLockMode;
                                localDoorLockObj.PrimaryId = obj.Id;
                                localDoorLockObj.EntryTime = obj.EntryTime;
                                localDoorLockObj.UserName = obj.UserIdRemarks;
                                localDoorLockObj.ConnectedAccount = obj.CloudAccountId;

                                doorLock.localDoorLockUserList[int.Parse(obj.DoorLockLocalUserId)] = localDoorLockObj;
                            }
                        }
                    }

                    // Saved only when the server returned at least one record.
                    doorLock.ReSave();
                }
                return doorLock.localDoorLockUserList;
            });

            return localDoorLockUserList;
        }

        /// <summary>
        /// 获取单账号门锁账号列表
        /// </summary>
        /// <param name="doorLock"></param>
        /// <param name="subAccountDistributedMark"></param>
        /// <returns>当前账号下的门锁账号列表</returns>
        public async static Task<List<DoorLock.CloudDoorLockObj>> GetAccountDoorLockUserList(DoorLock doorLock, string subAccountDistributedMark)
        {
            // Returns an empty list, never null, when the server read fails.
            // GetDoorLockOperateAccess and GetDoorLockUnlockAccess call Find on the result
            // directly.
            List<DoorLock.CloudDoorLockObj> curAccountDoorLockUserList = new List<DoorLock.CloudDoorLockObj>();

            var curAccountDoorLockUserListInfo = await Task.Run(async () =>
            {
                List<DoorLock.GetDoorLockDataRes> getDoorLockInfoAllList = await GetDoorLockAllInfolist(doorLock, subAccountDistributedMark);

                if (getDoorLockInfoAllList != null)
                {
                    foreach (var obj in getDoorLockInfoAllList)
                    {
                        foreach (var cloudObj in obj.PageData)
                        {
                            if (!string.IsNullOrEmpty(cloudObj.CloudAccountId))
                            {
                                // Although the request already names the account, records are
                                // filtered again by CloudAccountId, and records with no account id
                                // are dropped.
                                if (cloudObj.CloudAccountId == subAccountDistributedMark)
                                {
                                    curAccountDoorLockUserList.Add(cloudObj);
                                }
                            }
                        }
                    }
                }
                return curAccountDoorLockUserList;
            });

            return curAccountDoorLockUserListInfo;
        }

        /// <summary>
        /// 获取指定账号的门锁本地用户列表
        /// </summary>
        /// <param name="doorLock"></param>
        /// <param name="subAccountDistributedMark"></param>
        /// <returns>账号的门锁本地用户列表</returns>
        public async static Task<List<DoorLock.GetDoorLockDataRes>> GetDoorLockAllInfolist(DoorLock doorLock, string subAccountDistributedMark)
        {
            // Returns one response object per page rather than a flat list, or null when page 1
            // fails.
            var doorLockInfoAllList = await Task.Run(async () =>
              {
                  List<DoorLock.GetDoorLockDataRes> getDoorLockInfoAllList = new List<DoorLock.GetDoorLockDataRes>();

                  DoorLock.GetDoorLockData localDoorLockObj = new DoorLock.GetDoorLockData();

                  if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                  {
                      localDoorLockObj.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                      localDoorLockObj.IsOtherAccountCtrl = true;
                  }

                  localDoorLockObj.CloudAccountId = subAccountDistributedMark;

                  if (doorLock.DeviceAddr != null)
                  {
                      localDoorLockObj.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint;
                  }


                  var getDoorLockInfoList = await DoorLock.GetDoorLockInfoFromServer("DoorLock/GetDoorLockPager", localDoorLockObj);

                  if (getDoorLockInfoList == null)
                  {
                      getDoorLockInfoAllList = null;
                  }
                  else
                  {
                      // An empty first page is left out, but later pages are added whenever the
                      // reply is non-null, even if empty. For example, TotalPages 3 with a failed
                      // page 2 yields the responses for pages 1 and 3.
                      if (getDoorLockInfoList != null && getDoorLockInfoList.PageData.Count != 0)
                      {
                          getDoorLockInfoAllList.Add(getDoorLockInfoList);
                      }

                      // i starts at 1 and requests page i + 1, reusing the same request object
                      // with a new PageSetting.
                      for (int i = 1; i < getDoorLockInfoList.TotalPages; i++)
                      {
                          localDoorLockObj.pageSetting = new DoorLock.PageSetting() { Page = i + 1 };

                          var nextDoorLockInfoList = await DoorLock.GetDoorLockInfoFromServer("DoorLock/GetDoorLockPager", localDoorLockObj);

                          if (nextDoorLockInfoList != null)
                          {
                              getDoorLockInfoAllList.Add(nextDoorLockInfoList);
                          }
                      }

                  }
                  return getDoorLockInfoAllList;

              });

            return doorLockInfoAllList;
        }

        /// <summary>
        /// 获取所有账号的门锁账号列表
        /// </summary>
        /// <param name="doorLock"></param>
        /// <returns>所有账号的门锁账号列表</returns>
        public async static Task<DoorLock.GetDoorLockDataRes> GetDoorLockAllAccountInfolist(DoorLock doorLock, int curPage = 1)
        {
            // Fetches a single page for all accounts, because unlike GetDoorLockAllInfolist it
            // sets no CloudAccountId. curPage defaults to 1, and the server response, possibly
            // null, is returned as is.
            var doorLockInfoAllList = await Task.Run(async () =>
              {
                  DoorLock.GetDoorLockData getDoorLockInfoAllList = new DoorLock.GetDoorLockData();

                  if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                  {
                      getDoorLockInfoAllList.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                      getDoorLockInfoAllList.IsOtherAccountCtrl = true;
                  }

                  if (doorLock.DeviceAddr != null)
                  {
                      getDoorLockInfoAllList.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint;
                  }

                  getDoorLockInfoAllList.pageSetting = new DoorLock.PageSetting() { Page = curPage };

                  return await DoorLock.GetDoorLockInfoFromServer("DoorLock/GetDoorLockPager", getDoorLockInfoAllList);
              });

            return doorLockInfoAllList;
        }
        #endregion

        #region 添加临时密码

        /// <summary>
        /// Draws four bytes from the platform cryptographic generator and maps them to a six-digit
        /// string. The modulo yields 0 to 899998, so the password spans 100000 to 999998; for
        /// example, a uint of 900000 gives 900000 % 899999 = 1 and the password "100001".
        /// </summary>
        public static string GetTempPassword()
        {
            string password = "";

            using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                rng.GetBytes(bytes);
                password = (100000 + (int)(BitConverter.ToUInt32(bytes, 0) % 899999u)).ToString();
            }

            return password;
        }
        #endregion

        #region 门锁时间转换
        /// <summary>
        /// Moves to day 1 of the month, adds a month, then steps back one day, keeping the time of
        /// day. For example, day 15 of a 30-day month goes to day 1, then to day 1 of the next
        /// month, then back to day 30.
        /// </summary>
        public static DateTime LastDayOfMonth(DateTime datetime)
        {
            DateTime d = datetime.AddDays(1 - datetime.Day);

            d = d.AddMonths(1);
            return d.AddDays(-1);
        }


        public static DateTime GetLocalTime(int unixTimeStamp)
        {
            // Stamps are measured from the Unix epoch after it passes through
            // TimeZone.CurrentTimeZone.ToLocalTime, and GetUnixTimeStamp uses the same base, so
            // the two methods round-trip.
            System.DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

            // Appending seven zeros multiplies the seconds by 10,000,000, the number of DateTime
            // ticks per second. For example, 60 becomes 600000000 ticks, one minute after the
            // base. A negative stamp keeps its sign and yields a time before the base.
            long lTime = long.Parse(unixTimeStamp + "0000000");

            TimeSpan toNow = new TimeSpan(lTime);

            DateTime targetDt = dtStart.Add(toNow);

            return targetDt;
        }

        public static string GetUnixTimeStamp(DateTime dateTime)
        {
            // Uses the same local epoch base as GetLocalTime.
            DateTime now = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

            TimeSpan ts = dateTime.Subtract(now);

            string timestamp = ts.Ticks.ToString();

            // Dropping the last seven digits of the tick count truncates to whole seconds for
            // spans of at least one second. For example, 90.5 seconds is 905000000 ticks and gives
            // "90".
            timestamp = timestamp.Substring(0, timestamp.Length - 7);

            return timestamp;
        }


        /// <summary>
        /// 如果没有用到GPS去判断门锁的本机时间，情景联动的定时设置中获取服务器时间并获取对应时区时间，同时支持相同时区下门锁设置时间後即时生效。
        /// </summary>
        /// <returns></returns>
        public static DateTime GetDoorLockZoneTime()
        {
            //根据经纬度得到时区整数
            int timezone = int.Parse(CaculateTimeZone(Config.Instance.Home.Longitude));

            // The zone string from CaculateTimeZone parses with its sign, so "+8" gives 8. The
            // method takes the zone hours off the current time, converts the result to whole
            // seconds, adds the zone back as seconds (8 × 3600 = 28800) and rebuilds a DateTime.
            // The result is also stored in DoorlockZoneTime.
            DateTime dtNow = DateTime.Now.AddHours(0 - timezone);

            string str = GetUnixTimeStamp(dtNow);

            int iResult = int.Parse(str) + timezone * 60 * 60;

            var localTime = GetLocalTime(iResult);

            DoorlockZoneTime = localTime;

            return localTime;
        }

        /// <summary>
        /// 计算时区
        /// </summary>
        public static string CaculateTimeZone(double currentLon)
        {
            // The cast truncates toward zero, and the size of the remainder decides whether to
            // move one zone further from zero. For example, 116.4 gives 7 with remainder 11.4,
            // which is above 7.5, so the result is "+8". -74 gives -4 with absolute remainder 14,
            // so the result is "-5". A remainder of exactly 7.5 keeps the truncated value, and
            // longitude 0 gives "+0".
            int result = (int)(currentLon / 15);    // 整数部分相同

            double temp = Math.Abs(currentLon % 15);     // 余数部分决定东八区还是普通时区

            int timezone;

            if (temp <= 7.5)
            {
                timezone = result;
            }
            else
            {
                timezone = result + (currentLon > 0 ? 1 : -1);
            }

            if (timezone < 0)
            {
                return "-" + Math.Abs(timezone);
            }
            else
            {
                return "+" + Math.Abs(timezone);
            }
        }

        #endregion

        #region 两个日期选择框逻辑提取
        /// <summary>
        /// Shared static state for the two date selectors. Values written on one page persist for
        /// any later reader until reset. Hour and minute start at 100, while the other parts start
        /// at 0.
        /// </summary>
        public static int ValidDateYear = 0;
        public static int ValidDateMonth = 0;
        public static int ValidDateDay = 0;
        public static int ValidDateHour = 100;
        public static int ValidDateMinute = 100;
        public static int ValidDateSecond = 0;

        public static int InValidDateYear = 0;
        public static int InValidDateMonth = 0;
        public static int InValidDateDay = 0;
        public static int InValidDateHour = 100;
        public static int InValidDateMinute = 100;
        public static int InValidDateSecond = 0;

        //是否修改了临时密码限制的时效时长
        public static bool IsModify = false;

        //临时密码没有过期的时候可以查看临时密码
        public static bool InTempPasswordVisiable = false;
        #endregion

        /// <summary>
        /// 错误消息弹框
        /// </summary>
        /// <param name="msg">消息内容</param>
        private static void ShowErrorMsg(string msg)
        {
            // Marshals the dialog onto the UI thread, so callers running on Task.Run threads can
            // use it.
            Application.RunOnMainThread(() =>
            {
                ShowMsgControl dialog = new ShowMsgControl(ShowMsgType.Error, msg);
                dialog.Show();
            });
        }

        /// <summary>
        /// 提示消息弹框
        /// </summary>
        /// <param name="msg">消息内容</param>
        private static void ShowTipMsg(string msg)
        {
            // Same UI-thread marshalling for tip messages. The dialog flows above call it from
            // background continuations and from inside RunOnMainThread callbacks alike.
            Application.RunOnMainThread(() =>
            {
                ShowMsgControl dialog = new ShowMsgControl(ShowMsgType.Tip, msg);
                dialog.Show();
            });
        }
    }
}
