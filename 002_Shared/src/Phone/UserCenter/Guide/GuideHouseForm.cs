/*
 * Shows a dimmed guide step explaining how to switch homes. It blanks the base form's house button
 * text and draws a white rounded label with the My Home text at top left. Alongside it are an
 * arrow, a two-line hint, and a mock house-selection panel with a header row, a selected house row
 * and a grey work-room row. Tapping the button removes this overlay and opens GuideRoomForm.
 */
using System;

namespace Shared.Phone.UserCenter.Guide
{
    public class GuideHouseForm : GuideCommonForm
    {
        public override void ShowFrom()
        {
            base.ShowFrom();
            // The base house button is blanked; the rounded label drawn below on the overlay shows
            // the My Home text.
            btnHouse.Text = string.Empty;

            FrameLayout mainFrame = new FrameLayout();
            mainFrame.BackgroundColor = 0xAD000000;
            this.AddChidren(mainFrame);

            //左上选中
            NormalViewControl addDevice = new NormalViewControl(100,100,true);
            addDevice.TextSize = 24;
            addDevice.TextID = R.MyInternationalizationString.uMyHome;
            addDevice.IsBold = true;
            // The label is as wide as its text plus 20 units of padding.
            addDevice.Width = addDevice.GetRealWidthByText()+Application.GetRealWidth(20);
            addDevice.BackgroundColor = UserCenterColor.Current.White;
            // The radius is half of GetRealHeight(100), the height given at construction, which
            // rounds the ends.
            addDevice.Radius = (uint)Application.GetRealHeight(100)/2;
            addDevice.TextAlignment = TextAlignment.Center;
            addDevice.Y = Application.GetRealHeight(155);
            addDevice.X = Application.GetRealWidth(35);
            mainFrame.AddChidren(addDevice);

            //往右箭头
            PicViewControl Arrows2 = new PicViewControl(153, 102,true);
            Arrows2.UnSelectedImagePath = "Guide/Arrows2.png";
            Arrows2.X = Application.GetRealWidth(500);
            Arrows2.Y = Application.GetRealHeight(155);
            mainFrame.AddChidren(Arrows2);

            NormalViewControl stepHint = new NormalViewControl(387,150,true);
            // The {0} placeholder in the localized text becomes a line break, and IsMoreLines
            // allows both lines to show.
            stepHint.Text = Language.StringByID(R.MyInternationalizationString.uLongClickMyHomeCanChangedHome).Replace("{0}","\r\n");
            stepHint.TextAlignment = TextAlignment.Center;
            stepHint.TextColor = UserCenterColor.Current.White;
            stepHint.TextSize = 18;
            stepHint.IsBold = true;
            stepHint.IsMoreLines = true;
            stepHint.X = Application.GetRealWidth(576);
            stepHint.Y = Application.GetRealHeight(317);
            mainFrame.AddChidren(stepHint);

            // The mock panel is 449×475 units, placed at (35, 255), with the selection-sheet image
            // as its background.
            FrameLayout frame1 = new FrameLayout();
            frame1.Width = Application.GetRealWidth(449);
            frame1.Height = Application.GetRealHeight(475);
            frame1.X = Application.GetRealWidth(35);
            frame1.Y = Application.GetRealHeight(255);
            frame1.BackgroundImagePath = "Item/SelectHouse.png";
            mainFrame.AddChidren(frame1);

            // The rows stack inside the panel: row1 starts at 23, row2 at row1.Bottom (about 173)
            // and row3 at row2.Bottom (about 323). Each is 150 high, ending near 473 within the
            // 475-unit panel.
            FrameRowControl row1 = new FrameRowControl(0);
            row1.Y = Application.GetRealHeight(23);
            row1.Height = Application.GetRealHeight(150);
            row1.UseClickStatu = false;
            frame1.AddChidren(row1);

            NormalViewControl caption1 = row1.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.ChangeHome), 350, true);
            caption1.IsBold = true;
            caption1.X = Application.GetRealWidth(81);
            // The header caption is moved to 81 units in and 12 units down, within its row.
            caption1.Y = Application.GetRealHeight(12);

            FrameRowControl row2 = new FrameRowControl(0);
            row2.UseClickStatu = false;
            row2.Y = row1.Bottom;
            row2.Height = Application.GetRealHeight(150);
            frame1.AddChidren(row2);

            // Row2 represents the selected house: it uses the HouseSelected icon and a bold
            // caption.
            IconViewControl icon2 = row2.AddLeftIcon(81);
            icon2.UnSelectedImagePath = "Item/HouseSelected.png";

            NormalViewControl caption2 = row2.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uMyHome), 300, true);
            caption2.IsBold = true;
            caption2.X = Application.GetRealWidth(173);

            // The divider starts at 81 units, so it is inset to line up with the icons.
            NormalViewControl bottomLine = row2.AddBottomLine();
            bottomLine.X = Application.GetRealWidth(81);
            

            FrameRowControl row3 = new FrameRowControl(0);
            row3.UseClickStatu = false;
            row3.Y = row2.Bottom;
            row3.Height = Application.GetRealHeight(150);
            frame1.AddChidren(row3);

            IconViewControl icon3 = row3.AddLeftIcon(81);
            icon3.UnSelectedImagePath = "Guide/WorkRoomIcon.png";

            NormalViewControl caption3 = row3.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uWorkRoom), 300, true);
            caption3.X = Application.GetRealWidth(173);
            // Grey text marks this house as not selected, in contrast to the bold row above.
            caption3.TextColor = UserCenterColor.Current.TextGrayColor1;

            NormalViewControl btnIKonw = AddIKnwonButton();
            // The overlay is removed before the room guide step is opened.
            btnIKonw.ButtonClickEvent += (sender, e) =>
            {
                this.RemoveFromParent();
                GuideRoomForm form = new GuideRoomForm();
                form.ShowFrom();
            };

        }
    }
}
