/*
 * Lists the virtual drive entries passed in by the caller as collapsible groups. ShowForm stores
 * the list and builds the body. InitMiddleFrame makes one FrameListControl per entry: a title row
 * showing the drive code, followed by four indented detail rows. Each group starts at the height
 * of a single row, so only its title fits until it is tapped. Each tap flips the arrow, resizes
 * that group, then recomputes the list height from every group and caps it at the body height.
 */
using System.Collections.Generic;

namespace Shared.Phone.UserCenter.GatewayUpdate
{
    public class GatewayVirtualDriveInfoForm : EditorCommonForm
    {
        /// <summary>
        /// Set by ShowForm and must not be null when InitMiddleFrame runs, since its Count drives
        /// the loop.
        /// </summary>
        List<ZigBee.Device.ZbGatewayData.DriveCodeObj> listCode;
        public void ShowForm(List<ZigBee.Device.ZbGatewayData.DriveCodeObj> i_listCode)
        {
            this.listCode = i_listCode;
           
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uVirtualDrive));
           
            this.InitMiddleFrame();
        }
        void InitMiddleFrame()
        {
            this.ClearBodyFrame();
           

            // Kept local; the click handlers below capture it rather than reading a field.
            VerticalListControl listView = new VerticalListControl(23);
            listView.BackgroundColor = UserCenterColor.Current.White;
            listView.Height = bodyFrameLayout.Height;
            this.bodyFrameLayout.AddChidren(listView);

            // An empty list produces no groups, leaving only the empty list control.
            for (int i = 0; i < this.listCode.Count; i++)
            {
                FrameListControl frameTable = new FrameListControl(12);
                // This is the collapsed height: one row plus the list's row spacing, enough for
                // the title row alone.
                frameTable.Height = ControlCommonResourse.ListViewRowHeight + listView.rowSpace;
                listView.AddChidren(frameTable);

                FrameRowControl titleRow = new FrameRowControl(frameTable.rowSpace / 2);
                frameTable.AddChidren(titleRow);
                titleRow.AddLeftCaption(this.listCode[i].DriveCode.ToString(), 400, true);
                titleRow.AddBottomLine();

                // The 58×58 icon shows RightNext while collapsed and Down once selected, that is,
                // expanded.
                MostRightIconControl btnRight = titleRow.AddMostRightEmptyIcon(58, 58);
                btnRight.UnSelectedImagePath = "Item/RightNext.png";
                btnRight.SelectedImagePath = "Item/Down.png";
                // Because frameTable and btnRight are declared inside the loop, each handler
                // captures its own group and arrow.
                titleRow.ButtonClickEvent += (sender, e) =>
                {
                    btnRight.IsSelected = !btnRight.IsSelected;
                    int value = ControlCommonResourse.ListViewRowHeight + listView.rowSpace;
                    if (btnRight.IsSelected)
                    {
                        // The expanded height is child count × (row height + group spacing); with
                        // the title row plus four detail rows, ChildrenCount is 5.
                        value = frameTable.ChildrenCount * (ControlCommonResourse.ListViewRowHeight + frameTable.rowSpace);
                    }
                    frameTable.Height = value;
                    int height = 0;
                    // All groups' current heights are summed, so groups that are already expanded
                    // still count toward the total.
                    for (int j = 0; j < listView.ChildrenCount; j++)
                    {
                        height += listView.GetChildren(j).Height;
                    }
                    // Adds the same 23-unit margin that is passed to AdjustRealHeight at the end
                    // of InitMiddleFrame.
                    height += Application.GetRealHeight(23);
                    // Caps the list at the body height so that expanding groups cannot make it
                    // taller than the page area.
                    if(height>bodyFrameLayout.Height)
                    {
                        height = bodyFrameLayout.Height;
                    }
                    listView.Height = height;

                };

                FrameRowControl row1 = new FrameRowControl(frameTable.rowSpace / 2);
                // Detail rows are indented to 167 real-width units, less the common left offset
                // XXLeft.
                row1.LeftOffset = Application.GetRealWidth(167) - ControlCommonResourse.XXLeft;
                row1.UseClickStatu = false;
                frameTable.AddChidren(row1);
                row1.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uImageId), 300, true);
                // The image-id row shows the entry's DriveImageType value.
                row1.AddMostRightView(this.listCode[i].DriveImageType.ToString(), 400, true);
                row1.AddBottomLine();
               
                FrameRowControl row2 = new FrameRowControl(frameTable.rowSpace / 2);
                row2.LeftOffset = Application.GetRealWidth(167) - ControlCommonResourse.XXLeft;
                row2.UseClickStatu = false;
                frameTable.AddChidren(row2);
                row2.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uFirmwareVersion), 300, true);
                // As on the coordinator page, the firmware version goes through AppendVersion.
                row2.AddMostRightView(Shared.Common.LocalDevice.Current.AppendVersion(this.listCode[i].DriveFwVersion), 400, true);
                row2.AddBottomLine();

                FrameRowControl row3 = new FrameRowControl(frameTable.rowSpace / 2);
                row3.LeftOffset = Application.GetRealWidth(167) - ControlCommonResourse.XXLeft;
                row3.UseClickStatu = false;
                frameTable.AddChidren(row3);
                row3.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uHardwareDate), 300, true);
                row3.AddMostRightView("", 400, true);
                row3.AddBottomLine();

                FrameRowControl row4 = new FrameRowControl(frameTable.rowSpace / 2);
                row4.LeftOffset = Application.GetRealWidth(167) - ControlCommonResourse.XXLeft;
                row4.UseClickStatu = false;
                frameTable.AddChidren(row4);
                row4.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uHardwareVersion), 300, true);
                row4.AddMostRightView(this.listCode[i].DriveHwVersion.ToString(), 400, true);
                row4.AddBottomLine();


            }

            
            // Sets the initial list height once every collapsed group has been added.
            listView.AdjustRealHeight(Application.GetRealHeight(23));
           

        }
    }
}
