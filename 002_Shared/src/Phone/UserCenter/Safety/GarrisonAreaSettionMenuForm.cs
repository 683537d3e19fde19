/*
 * Builds the settings menu for one security zone. It links to the zone's sensor list and alarm
 * target screens, and to the delay settings when the zone ID is 3. It also holds the
 * push-notification switch and a tip at the bottom of the screen. ShowForm stores the zone ID and
 * name and then builds the rows. The switch handler and the tip text are both chosen from the
 * stored zone ID.
 */
using System;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.Safety
{
    public class GarrisonAreaSettionMenuForm : EditorCommonForm
    {
        int zoonID;
        /// <summary>
        /// Area name passed on to the sensor form so its title can show it.
        /// </summary>
        string SectorsName = string.Empty;
        public void ShowForm(string i_SectorsName, int i_zoonID)
        {
            this.zoonID = i_zoonID;
            this.SectorsName = i_SectorsName;
            this.SetTitleText(this.SectorsName);
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            VerticalListControl listView = new VerticalListControl(29);
            listView.Y= Application.GetRealHeight(-6);
            // Zone 3 gets a taller list because it has a fourth row, the delay settings row.
            listView.Height = this.zoonID==3?Application.GetRealHeight(639): Application.GetRealHeight(481);
            listView.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(listView);

            FrameRowControl frameRowView = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(frameRowView);
            frameRowView.AddLeftCaption(Language.StringByID(R.@string.ID_ExistSensor), 500, true);
            frameRowView.AddRightArrow();
            frameRowView.AddBottomLine();
            frameRowView.ButtonClickEvent+= (sender, e) =>
            {
                GarrisonAreaExistSensorForm form = new GarrisonAreaExistSensorForm();
                // The area name and zone ID are passed on so the sensor form queries the same
                // zone.
                form.AddForm(this.SectorsName, zoonID);
            };

            FrameRowControl frameRowView2 = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(frameRowView2);
            frameRowView2.AddLeftCaption(Language.StringByID(R.@string.ID_AlarmAccessoriesManagement), 500, true);
            frameRowView2.AddRightArrow();
            frameRowView2.AddBottomLine();
            frameRowView2.ButtonClickEvent += (sender, e) =>
            {
                AlarmTargetExistSettionForm form = new AlarmTargetExistSettionForm();
                form.AddForm(zoonID);
            };

            // The delay time-out row is added only for zone 3.
            if(zoonID==3)
            {
                FrameRowControl frameRowView3 = new FrameRowControl(listView.rowSpace / 2);
                listView.AddChidren(frameRowView3);
                frameRowView3.AddLeftCaption(Language.StringByID(R.@string.ID_DelayTimeOut_SubTitle), 500, true);
                frameRowView3.AddRightArrow();
                frameRowView3.AddBottomLine();
                frameRowView3.ButtonClickEvent += (sender, e) =>
                {
                    GarrisonAreaDelayedSettionForm form = new GarrisonAreaDelayedSettionForm();
                    form.AddForm();
                };
            }

            FrameRowControl frameRowView4 = new FrameRowControl(listView.rowSpace / 2);
            // Click feedback is turned off for this row; the switch handles the taps.
            frameRowView4.UseClickStatu = false;
            listView.AddChidren(frameRowView4);
            frameRowView4.AddLeftCaption(Language.StringByID(R.@string.ID_GarrisonAreaInformationPush), 500, true);
            var btnSwicth = frameRowView4.AddMostRightSwitchIcon();
            // The switch is on when the stored push status is 0, so 0 means push is enabled.
            btnSwicth.IsSelected= RenvetoSafeguardLogic.Current.GetGarrisonInformationPushStatu(zoonID)==0;
            btnSwicth.ButtonClickEvent+= (sender, e) => {
                SetInformationPush(btnSwicth);
            };

            InitTipControl();

        }

        /// <summary>
        /// The value sent is the opposite of the current status code. A selected switch (status 0)
        /// sends 1 and an unselected one sends 0. The icon flips only after the logic confirms the
        /// change.
        /// </summary>
        private async void SetInformationPush(MostRightIconControl btnswich)
        {
            int value = btnswich.IsSelected ? 1 : 0;
            bool ret = await RenvetoSafeguardLogic.Current.SetGarrisonInformationPushStatu(zoonID, value);
            if (!ret)
            {
                return;
            }
            btnswich.IsSelected = !btnswich.IsSelected;
        }

        private void InitTipControl()
        {
            
            IconViewControl imgview = new IconViewControl(58, true);
            imgview.Y = Application.GetRealHeight(1426);
            imgview.UnSelectedImagePath = "Item/Tips.png";
            this.bodyFrameLayout.AddChidren(imgview);

            string tips = string.Empty;
            // Zones 1, 2, 4 and 5 each get their own tip text; every other zone, zone 3 included,
            // gets the delayed-security tip.
            if (zoonID==1)
            {
                tips= Language.StringByID(R.@string.ID_ExistSensorDevicesTips);
            }
            else if (zoonID == 2)
            {
                tips= Language.StringByID(R.@string.ID_HomeExistSensorDevicesTips);
            }
            else if (zoonID == 4)
            {
                tips= Language.StringByID(R.@string.ID_12HoursOfSecurity_SubTitle);
            }
            else if (zoonID == 5)
            {
                tips= Language.StringByID(R.@string.ID_24HoursOfSecurity_SubTitle);
            }
            else
            {
                tips= Language.StringByID(R.@string.ID_DelayedSecurity_SubTitle);
            }

           

            // The tip is split at each "{0}" marker into separate lines, and empty pieces are
            // dropped. A text with one marker in the middle gives two lines.
            var tipList = tips.Split(new string[]{ "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            var ytips = Application.GetRealHeight(1428);
            var textRight = 0;
            for (int i = 0; i < tipList.Length; i++)
            {
                NormalViewControl txtValue = new NormalViewControl(100, 50, true);
                txtValue.Y = ytips;
                txtValue.TextAlignment = TextAlignment.Center;
                txtValue.TextColor = UserCenterColor.Current.TextGrayColor1;
                txtValue.TextSize = 12;
                txtValue.Text = tipList[i];
                // Each line is made as wide as its text, and its Y is set to the bottom of the
                // line before it, so the lines stack downwards.
                txtValue.Width = txtValue.GetRealWidthByText();
                txtValue.Gravity = Gravity.CenterVertical;
                this.bodyFrameLayout.AddChidren(txtValue);
                ytips = txtValue.Bottom;
                if (i == 0)
                {
                    // Only the first line's X is kept; the tip icon is placed against it.
                    textRight = txtValue.X;
                }
            }

            // The icon ends 23 units (scaled) to the left of the first line's X. If that X is 300,
            // the icon's X is 300 minus the scaled 23 minus its width.
            imgview.X = textRight - Application.GetRealWidth(23) - imgview.Width;


        }

    }


}
