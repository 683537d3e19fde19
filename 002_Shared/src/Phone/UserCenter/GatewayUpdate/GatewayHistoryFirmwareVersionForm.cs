/*
 * Lists firmware versions on the server for the gateway's Linux, coordinator and virtual drive
 * modules and lets the user pick one to replace that module's pending version. InitMiddleFrame
 * queries the server on a worker thread, then on the main thread adds a title row and one
 * clickable row per version, skipping the version the gateway already runs. A click stores the
 * choice in the matching field, sends all three fields plus the drive codes back through
 * SelectFirmwareInfoEvent, and closes the form.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using ZigBee.Device;
using Shared;
using Shared.Common;
namespace Shared.Phone.UserCenter.GatewayUpdate
{
    public class GatewayHistoryFirmwareVersionForm : EditorCommonForm
    {
        private ZbGateway upDatezbGateway = null;
        /// <summary>
        /// These three fields hold the pending versions passed in by the caller. A click overwrites
        /// one of them, and the other two are returned unchanged.
        /// </summary>
        private FirmwareVersionInfo virtualFirmware = null;
        private FirmwareVersionInfo coordinatorFirmware = null;
        private FirmwareVersionInfo gatewayFirmware = null;
        private VerticalListControl listView = null;
        private List<ZbGatewayData.DriveCodeObj> listVode = null;
        /// <summary>
        /// Invoked with the virtual drive, coordinator and Linux versions and then the drive codes,
        /// in that order.
        /// </summary>
        public Action<FirmwareVersionInfo, FirmwareVersionInfo, FirmwareVersionInfo, List<ZbGatewayData.DriveCodeObj>> SelectFirmwareInfoEvent;
        public void ShowForm(ZbGateway i_zbGateway, FirmwareVersionInfo i_virtualFirmware, FirmwareVersionInfo i_coordinatorFirmware
            ,FirmwareVersionInfo i_gatewayFirmware, List<ZbGatewayData.DriveCodeObj> i_listVode)
        {
            upDatezbGateway = i_zbGateway;
            virtualFirmware = i_virtualFirmware;
            coordinatorFirmware = i_coordinatorFirmware;
            gatewayFirmware = i_gatewayFirmware;
            listVode = i_listVode;
            SetTitleText(Language.StringByID(R.@string.ID_15407_历史版本) + "(测试版,后面估计会删除)");
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            ClearBodyFrame();
            listView = new VerticalListControl(0);
            listView.Height = bodyFrameLayout.Height;
            listView.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(listView);
            // Server lists are fetched on a background thread; only building the rows moves to the
            // main thread.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // Each query uses the module's hardware version and image type, both converted to
                // strings.
                List<FirmwareVersionInfo> listData1 = RenvetoFirmwareUpdateLogic.GetFirmwareVersionListInfo(FirmwareLevelType.Linux, upDatezbGateway.LinuxHardVersion.ToString(), upDatezbGateway.LinuxImageType.ToString());
                List<FirmwareVersionInfo> listData2 = RenvetoFirmwareUpdateLogic.GetFirmwareVersionListInfo(FirmwareLevelType.A协调器, upDatezbGateway.CoordinatorHardVersion.ToString(), upDatezbGateway.CoordinatorImageId.ToString());
                // Stays empty when there are no drive codes, so the virtual drive section adds no
                // rows.
                List<FirmwareVersionInfo> listData3 = new List<FirmwareVersionInfo>();
                if (listVode != null && listVode.Count > 0)
                {
                    listData3 = RenvetoFirmwareUpdateLogic.GetFirmwareVersionListInfo(FirmwareLevelType.A虚拟驱动, listVode[0].DriveHwVersion.ToString(), listVode[0].DriveImageType.ToString());
                }

                RenvetoThreadLogic.Current.RunMainInThread(() =>
                {
                    // bl1 makes each section title appear once, just before the first row shown,
                    // and is reset for the next module. A module whose only server entry is the
                    // installed version gets no title at all.
                    bool bl1 = true;
                    int version1 = upDatezbGateway.LinuxFirmwareVersion;
                    string type1 = upDatezbGateway.LinuxImageType.ToString();
                    foreach (FirmwareVersionInfo info1 in listData1)
                    {
                        // Skips the entry whose image type and version both match the gateway's.
                        // For example, if the gateway runs Linux version 5 of the same image type,
                        // the server's version 5 entry is hidden.
                        if (info1.ImagType == type1 && version1 == info1.FirmwareVersion) continue;
                        if (bl1)
                        {
                            AddTitleRowlayout("Linux模块");
                            bl1 = false;
                        }
                        AddRowlayout(info1, FirmwareLevelType.Linux);
                    }
                    bl1 = true;
                    int version2 = upDatezbGateway.CoordinatorFirmwareVersion;
                    string type2 = upDatezbGateway.CoordinatorImageId.ToString();
                    foreach (FirmwareVersionInfo info2 in listData2)
                    {
                        if (info2.ImagType == type2 && version2 == info2.FirmwareVersion) continue;
                        if (bl1)
                        {
                            AddTitleRowlayout("协调器模块");
                            bl1 = false;
                        }
                        AddRowlayout(info2, FirmwareLevelType.A协调器);
                    }
                    bl1 = true;
                    if (listVode != null && listVode.Count > 0)
                    {
                        string type3 = listVode[0].DriveImageType.ToString();
                        foreach (FirmwareVersionInfo info3 in listData3)
                        {
                            // Only the first drive code is compared here, and it is also the one
                            // used for the server query.
                            if (info3.ImagType == type3 && listVode[0].DriveFwVersion == info3.FirmwareVersion) continue;
                            if (bl1)
                            {
                                AddTitleRowlayout("虚拟设备模块");
                                bl1 = false;
                            }
                            AddRowlayout(info3, FirmwareLevelType.A虚拟驱动);
                        }
                    }
                    // Row heights are adjusted once, after all sections have been added.
                    listView.AdjustRealHeight(Application.GetRealHeight(23), true);
                }, ShowErrorMode.YES);
            }, ShowErrorMode.YES);
        }

        private void AddRowlayout(FirmwareVersionInfo info,FirmwareLevelType levelType)
        {
            FrameRowControl lineframe = new FrameRowControl(0);
            listView.AddChidren(lineframe);
            IconViewControl iconView = lineframe.AddLeftIcon(81);
            // Every module row shows the gateway's icon.
            RenvetoGatewayLogic.Current.SetGatewayIcon(iconView, upDatezbGateway);
            lineframe.AddChidren(iconView, ChidrenBindMode.BindEvent);
            lineframe.AddTopView(info.ShowName, 800, true);
            string bottom = Shared.Common.LocalDevice.Current.AppendVersion(info.FirmwareVersion);
            // The bottom text is the formatted version followed by the creation time, converted
            // from UTC to local time.
            bottom += "        " + UserCenterLogic.ConvertUtcTimeToLocalTime(info.CreatedOnUtc).ToString("yyyy/MM/dd HH:mm:ss");
            lineframe.AddBottomView(bottom, 800, true);
            lineframe.AddRightArrow();
            lineframe.AddBottomLine();
            lineframe.ButtonClickEvent += (sender, e) =>
            {
                // While dicUpdateList holds an entry for this gateway, a click only closes the
                // form and nothing is selected.
                if (FirmwareUpdateResourse.dicUpdateList.ContainsKey(upDatezbGateway.GwId))
                {
                    CloseForm();
                    return;
                }
                if (levelType == FirmwareLevelType.Linux)
                {
                    gatewayFirmware = info;
                }
                else if (levelType == FirmwareLevelType.A协调器)
                {
                    coordinatorFirmware = info;
                }
                else if (levelType == FirmwareLevelType.A虚拟驱动)
                {
                    virtualFirmware = info;
                    // The chosen virtual drive version is tagged with the first drive code before
                    // it is passed back.
                    virtualFirmware.VirtualCode = listVode[0].DriveCode;
                }
                SelectFirmwareInfoEvent?.Invoke(virtualFirmware, coordinatorFirmware, gatewayFirmware, listVode);
                CloseForm();
            };
        }

        private void AddTitleRowlayout(string title)
        {
            FrameRowControl titleLine = new FrameRowControl(0);
            titleLine.UseClickStatu = false;
            listView.AddChidren(titleLine);
            titleLine.AddLeftCaption(title, 800, true);
        }

        public override void CloseFormBefore()
        {
            // Clearing the event before closing drops the caller's handler, so no selection can
            // call back into the caller once this form is gone.
            SelectFirmwareInfoEvent = null;
            base.CloseFormBefore();
        }
    }
}
