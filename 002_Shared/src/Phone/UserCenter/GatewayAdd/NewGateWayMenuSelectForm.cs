/*
 * Offers a menu of three gateway kinds (wired, wireless AP and mini) and opens the setup form for
 * the one tapped. Each row passes a number from 1 to 3 to MenuButtonClickEvent, and
 * ShowFormByMenuDiv maps that number to a form. When the home's latitude and longitude are both
 * zero, the page shows a tip about the missing location. In that case the first tap raises a
 * dialog offering to set the location. The showSettion flag limits that dialog to one appearance
 * per form instance, and FormActionAgainEvent removes the tip once a location exists.
 */
using System;
using Shared.Common;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Newtonsoft.Json.Linq;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    public class NewGateWayMenuSelectForm : EditorCommonForm
    {
        /// <summary>
        /// The location tip. It stays null when the home already had a location on first draw, and
        /// FormActionAgainEvent uses that to skip its check.
        /// </summary>
        FrameLayout frameTip;

        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddGateway));

            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            ClearBodyFrame();
            VerticalListControl verticalList = new VerticalListControl(29);
            verticalList.Height = bodyFrameLayout.Height;
            verticalList.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(verticalList);

            #region 有线网关
            // Row 1 of 3. The number each row passes to MenuButtonClickEvent must match the branch
            // in ShowFormByMenuDiv that opens its form.
            FrameRowControl frameRow = new FrameRowControl(verticalList.rowSpace / 2);
            verticalList.AddChidren(frameRow);
            IconViewControl iconView = frameRow.AddLeftIcon(81, null);
            iconView.UnSelectedImagePath = "Gateway/WiredGateway.png";
            NormalViewControl normalView = frameRow.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uWiredGateway), 500);
            normalView.TextSize = 15;
            frameRow.AddRightArrow();
            frameRow.AddBottomLine();

            frameRow.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                MenuButtonClickEvent(1);
            };
            #endregion
            #region AP网关
            frameRow = new FrameRowControl(verticalList.rowSpace / 2);
            verticalList.AddChidren(frameRow);
            iconView = frameRow.AddLeftIcon(81, null);
            iconView.UnSelectedImagePath = "Gateway/WirelessGateway.png";
            normalView = frameRow.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uWirelessGateway), 500);
            normalView.TextSize = 15;
            frameRow.AddRightArrow();
            frameRow.AddBottomLine();

            frameRow.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                MenuButtonClickEvent(2);
            };
            #endregion

            #region 小网关
            // The mini gateway is the last row, so unlike the two rows above it gets no bottom
            // line.
            frameRow = new FrameRowControl(verticalList.rowSpace / 2);
            verticalList.AddChidren(frameRow);
            iconView = frameRow.AddLeftIcon(81, null);
            iconView.UnSelectedImagePath = "Gateway/MiniGateway.png";
            normalView = frameRow.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uMiniGateway), 500);//小网关
            normalView.TextSize = 15;
            frameRow.AddRightArrow();

            frameRow.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                MenuButtonClickEvent(3);
            };
            #endregion

            verticalList.AdjustRealHeight(Application.GetRealHeight(23));

            // A home counts as having no location only when both coordinates are exactly zero. A
            // location with just one zero coordinate counts as set, and no tip is drawn.
            if (Common.Config.Instance.Home.Latitude == 0 && Common.Config.Instance.Home.Longitude == 0)
            {
                frameTip = new FrameLayout();
                frameTip.X = Application.GetRealWidth(179);
                frameTip.Y = Application.GetRealHeight(1426);
                frameTip.Height = Application.GetRealHeight(100);
                frameTip.Width = Application.GetRealWidth(714);
                bodyFrameLayout.AddChidren(frameTip);

                IconViewControl tipIcon = new IconViewControl(58, true);
                tipIcon.UnSelectedImagePath = "Item/Tips.png";
                frameTip.AddChidren(tipIcon);

                // The tip text is 636 wide, starts 20 units right of the icon, and may wrap onto
                // several lines inside the 100-high frame.
                NormalViewControl normalViewContr = new NormalViewControl(Application.GetRealWidth(636),Application.GetRealHeight(100),false);
                normalViewContr.X = tipIcon.Right + Application.GetRealWidth(20);
                normalViewContr.TextAlignment = TextAlignment.Center;
                normalViewContr.TextColor = UserCenterColor.Current.TextGrayColor1;
                normalViewContr.TextSize = 12;
                normalViewContr.IsMoreLines = true;
                normalViewContr.Text = Language.StringByID(R.MyInternationalizationString.uNotSetLocationWillAffectTheAutomaticGeofencingFunction);
                frameTip.AddChidren(normalViewContr);
            }           
        }

        /// <summary>
        /// True until the location dialog has been shown once on this form. After that, taps go
        /// straight to the chosen form even if the location is still unset.
        /// </summary>
        bool showSettion = true;
        void MenuButtonClickEvent(int menuDiv)
        {
            // Example with no location set: the first tap on the wireless row shows the dialog and
            // returns. Choosing to ignore it opens the wireless form through the cancel handler.
            // Choosing to set it opens residence management instead. A second tap later skips the
            // dialog.
            if (showSettion && (Common.Config.Instance.Home.Latitude == 0 && Common.Config.Instance.Home.Longitude == 0))
            {
                showSettion = false;
                // The "{0}" marker in the message becomes a line break, splitting the prompt over
                // two lines.
                string msg = Language.StringByID(R.MyInternationalizationString.uGotoResidenceAndSetLocation).Replace("{0}", "\r\n");
                ShowMsgControl showMassage = new ShowMsgControl(ShowMsgType.Confirm, msg, Language.StringByID(R.MyInternationalizationString.uGotoSettion), Language.StringByID(R.MyInternationalizationString.uNeglect));
                showMassage.Show();
                showMassage.CancelClickEvent += new Action(() =>
                {
                    ShowFormByMenuDiv(menuDiv);
                });
                showMassage.ConfirmClickEvent += new Action(() =>
                {
                    Shared.Phone.UserCenter.Residence.ResidenceManagementForm form = new Residence.ResidenceManagementForm();
                    form.AddForm(false);
                });

                // Returning here means the chosen form opens only from the dialog's cancel
                // handler, not directly.
                return;
            }
            
            ShowFormByMenuDiv(menuDiv);
        }

        /// <summary>
        /// Values other than 1, 2 or 3 open nothing.
        /// </summary>
        void ShowFormByMenuDiv(int menuDiv)
        {
            if (menuDiv == 1)
            {
                WiredGatewayDirectionForm form = new WiredGatewayDirectionForm();
                form.AddForm();
                return;
            }
            if (menuDiv == 2)
            {
                WirelessApDirection1Form form = new WirelessApDirection1Form();
                form.AddForm();
                return;
            }
            if (menuDiv == 3)
            {
                MiniGatewayDirection1Form form = new MiniGatewayDirection1Form();
                form.AddForm();
                return;
            }
        }

        bool CheckResidencePoint()
        {
            if (!showSettion) { return true; }
            showSettion = false;
            if (Common.Config.Instance.Home.Latitude == 0 && Common.Config.Instance.Home.Longitude == 0)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uGotoResidenceAndSetLocation).Replace("{0}", "\r\n");
                ShowMassage(ShowMsgType.Confirm, msg, new Action(() =>
                {
                    Shared.Phone.UserCenter.Residence.ResidenceManagementForm form = new Residence.ResidenceManagementForm();
                    form.AddForm(false);
                }), Language.StringByID(R.MyInternationalizationString.uGotoSettion));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns 0 when no tip was ever drawn and 1 otherwise. When the home now has a non-zero
        /// latitude or longitude, the tip is removed first.
        /// </summary>
        public override int FormActionAgainEvent()
        {
            if (frameTip == null) { return 0; }
            if (Common.Config.Instance.Home.Latitude != 0 || Common.Config.Instance.Home.Longitude != 0)
            {
                frameTip.RemoveFromParent();
                return 1;
            }
            return 1;
        }
    }
}
