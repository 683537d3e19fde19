/*
 * Provides a small button that opens a dialog for switching the security arming mode. Show opens
 * the dialog, refreshes the state from the gateway on a background thread, and on success builds
 * either a two-row or a three-row option list on the main thread. The choice depends on whether an
 * internal defence area exists. Each row closes the dialog, ignores a tap on the mode already
 * active, and otherwise runs the change on a worker thread, then hides the loading indicator and
 * shows a tip on the main thread. The drawer lock set in Show is cleared only in RemoveFromParent.
 */
using System;
using Shared.Common;
using Shared.Phone.Device.CommonForm;
using Shared.Phone.UserCenter;

namespace Shared.Phone.MainPage.Controls
{
    public class SafetyShortcutControl : Button
    {
        /// <summary>
        /// Holds the most recently shown dialog; every option handler closes the dialog through
        /// this field.
        /// </summary>
        private Dialog dialog;
        public SafetyShortcutControl()
        {
            this.Height = RenvetoControlLogic.Current.GetPictrueRealSize(69);
            this.Width = RenvetoControlLogic.Current.GetPictrueRealSize(69);
            this.UnSelectedImagePath = "Item/SafetyShortcut.png";
            this.MouseUpEventHandler += (sender, e) =>
            {
                this.Show();
            };
        }
         private void Show()
        {
            // Locks the drawer while the dialog is open; RemoveFromParent below resets it, and
            // closing the dialog does not.
            Common.CommonPage.Instance.IsDrawerLockMode = true;
            dialog = new Dialog();
            dialog.BackgroundColor = ZigbeeColor.Current.GXCDailogBackGroundColor;
            dialog.Show();
            FrameLayout frameLayout = new FrameLayout();
            dialog.AddChidren(frameLayout);
            // A tap anywhere on the full-size layout closes the dialog without changing the mode.
            frameLayout.MouseUpEventHandler += new EventHandler<MouseEventArgs>((send1, e1) =>
            {
                dialog.Close();
            });
            Button bgimage = new Button()
            {
                X = Application.GetRealWidth(495),
                Y = Application.GetRealHeight(161),
                Width = Application.GetRealWidth(449),
                Height = Application.GetRealHeight(495),
                UnSelectedImagePath = "Item/SafetyShortcut_background.png",
            };
            frameLayout.AddChidren(bgimage);
            // This container has the same rectangle as the background image and stays empty until
            // the gateway refresh succeeds.
            FrameLayout bg = new FrameLayout()
            {
                X = Application.GetRealWidth(495),
                Y = Application.GetRealHeight(161),
                Width = Application.GetRealWidth(449),
                Height = Application.GetRealHeight(495),
            };
            frameLayout.AddChidren(bg);
            System.Threading.Thread t = new System.Threading.Thread(async () =>
            {
                // If the refresh returns false, no rows are added and the dialog shows only the
                // background image.
                bool result = await RenvetoSafeguardLogic.Current.ReFreshByGateway();
                if (result)
                {
                    // The rows are built on the main thread, which passes the defence-area check
                    // in to choose between the two-row and three-row layout.
                    RenvetoThreadLogic.Current.RunMain(() => { RefreshSafeZone(bg, RenvetoSafeguardLogic.Current.IsHadInternalDefenseArea()); }, ShowErrorMode.YES);
                }
            })
            { IsBackground = true };
            t.Start();
        }
        /// <summary>
        /// A true status gives three modes (at home, away, disarm); false gives two (arm, disarm).
        /// </summary>
        private void RefreshSafeZone(FrameLayout layout, bool statu)
        {
            if (statu)
            {
                ShowThreeSafeType(layout);
            }
            else
            {
                ShowTwoSafeType(layout);
            }
        }
        private void ShowTwoSafeType(FrameLayout layout)
        {
            // Rows are stacked: the first sits at 32, and each later row starts 3 below the
            // previous row's Bottom.
            LeftIconButtonRow btnAtHome = new LeftIconButtonRow(449, 150);
            btnAtHome.Y = Application.GetRealHeight(32);
            btnAtHome.Init("Item/SafetyShortcut_item.png", "Item/SafetyShortcut_itemSelected.png", Language.StringByID(R.MyInternationalizationString.uGarrison), true);
            layout.AddChidren(btnAtHome);
            btnAtHome.Tag = GarrisonMode.AtHome;
            // The row for the current NowGarrisonMode starts selected, which makes a tap on it a
            // no-op in the handler.
            if (RenvetoSafeguardLogic.Current.NowGarrisonMode == GarrisonMode.AtHome)
            {
                btnAtHome.IsSelected = true;
            }
            btnAtHome.ButtonClickEvent += (sender, e) =>
             {
                 // The dialog closes before the mode check, so even a tap on the selected row
                 // dismisses it.
                 dialog.Close();
                 if (sender.IsSelected)
                 {
                     return;
                 }
                 Common.CommonPage.Loading.Start();
                 new System.Threading.Thread(async () =>
                 {
                     // SetSafetyGarrisonByModel returns a mode, and success means it equals the
                     // mode requested. For example, asking for AtHome and getting RemoveGarrison
                     // back shows the failure tip.
                     var result = await RenvetoSafeguardLogic.Current.SetSafetyGarrisonByModel(GarrisonMode.AtHome);
                     RenvetoThreadLogic.Current.RunMain(() =>
                     {
                         // The loading indicator started on the UI thread is hidden here whether
                         // the request succeeded or failed.
                         Common.CommonPage.Loading.Hide();
                         if (result == GarrisonMode.AtHome)
                         {
                             CommonFormResouce.ShowTip(Language.StringByID(R.MyInternationalizationString.uSetGarrisonSuccess));
                         }
                         else
                         {
                             CommonFormResouce.ShowTip(Language.StringByID(R.MyInternationalizationString.uSetGarrisonFail));
                         }
                     }, ShowErrorMode.YES);
                 })
                 { IsBackground = true }.Start();
             };
            LeftIconButtonRow btnRemoveZone = new LeftIconButtonRow(449, 150);
            btnRemoveZone.Y = btnAtHome.Bottom + Application.GetRealHeight(3);
            btnRemoveZone.Init("Item/SafetyShortcut_item.png", "Item/SafetyShortcut_itemSelected.png", Language.StringByID(R.MyInternationalizationString.uWithdrawGarrison), true);
            layout.AddChidren(btnRemoveZone);
            btnRemoveZone.Tag = GarrisonMode.RemoveGarrison;
            if (RenvetoSafeguardLogic.Current.NowGarrisonMode == GarrisonMode.RemoveGarrison)
            {
                btnRemoveZone.IsSelected = true;
            }
            btnRemoveZone.ButtonClickEvent += (sender, e) =>
            {
                dialog.Close();
                if (sender.IsSelected)
                {
                    return;
                }
                Common.CommonPage.Loading.Start();
                new System.Threading.Thread(async () =>
                {
                    // RemoveSafetyGarrison returns an int, and only 1 counts as success; any other
                    // value shows the failure tip.
                    var result = await RenvetoSafeguardLogic.Current.RemoveSafetyGarrison(GarrisonMode.RemoveGarrison, true);
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        Common.CommonPage.Loading.Hide();
                        if (result == 1)
                        {
                            CommonFormResouce.ShowTip(Language.StringByID(R.MyInternationalizationString.uRemoveGarrisonSuccess));
                        }
                        else
                        {
                            CommonFormResouce.ShowTip(Language.StringByID(R.MyInternationalizationString.uRemoveGarrisonFail));
                        }
                    }, ShowErrorMode.YES);
                })
                { IsBackground = true }.Start();
            };
        }
        private void ShowThreeSafeType(FrameLayout layout)
        {

            // In the three-mode layout, AtHome uses a different label and success tip from the
            // two-mode layout, though both call the same setter.
            LeftIconButtonRow btnInZone = new LeftIconButtonRow(449, 150);
            btnInZone.Y = Application.GetRealHeight(32);
            btnInZone.Init("Item/SafetyShortcut_item.png", "Item/SafetyShortcut_itemSelected.png", Language.StringByID(R.MyInternationalizationString.uAtHomeGarrison), true);
            layout.AddChidren(btnInZone);
            if (RenvetoSafeguardLogic.Current.NowGarrisonMode == GarrisonMode.AtHome)
            {
                btnInZone.IsSelected = true;
            }
            btnInZone.ButtonClickEvent += (sender, e) =>
            {
                dialog.Close();
                if (sender.IsSelected)
                {
                    return;
                }
                Common.CommonPage.Loading.Start();
                new System.Threading.Thread(async () =>
                {
                    var result = await RenvetoSafeguardLogic.Current.SetSafetyGarrisonByModel(GarrisonMode.AtHome);
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        Common.CommonPage.Loading.Hide();
                        if (result == GarrisonMode.AtHome)
                        {
                            CommonFormResouce.ShowTip(Language.StringByID(R.MyInternationalizationString.uSetAtHomeGarrisonSuccess));
                        }
                        else
                        {
                            // All three arming rows share this failure tip; only the success tips
                            // differ.
                            CommonFormResouce.ShowTip(Language.StringByID(R.MyInternationalizationString.uSetGarrisonFail));
                        }
                    }, ShowErrorMode.YES);
                })
                { IsBackground = true }.Start();
            };
            LeftIconButtonRow btnOutZone = new LeftIconButtonRow(449, 150);
            btnOutZone.Y = btnInZone.Bottom + Application.GetRealHeight(3);
            btnOutZone.Init("Item/SafetyShortcut_item.png", "Item/SafetyShortcut_itemSelected.png", Language.StringByID(R.MyInternationalizationString.uRemoveHomeGarrison), true);
            layout.AddChidren(btnOutZone);
            if (RenvetoSafeguardLogic.Current.NowGarrisonMode == GarrisonMode.RemoveHome)
            {
                btnOutZone.IsSelected = true;
            }
            btnOutZone.ButtonClickEvent += (sender, e) =>
            {
                dialog.Close();
                if (sender.IsSelected)
                {
                    return;
                }
                Common.CommonPage.Loading.Start();
                new System.Threading.Thread(async () =>
                {
                    // Away mode is set through the same setter as AtHome, and success is checked
                    // against RemoveHome.
                    var result = await RenvetoSafeguardLogic.Current.SetSafetyGarrisonByModel(GarrisonMode.RemoveHome);
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        Common.CommonPage.Loading.Hide();
                        if (result == GarrisonMode.RemoveHome)
                        {
                            CommonFormResouce.ShowTip(Language.StringByID(R.MyInternationalizationString.uSetRemoveHomeGarrisonSuccess));
                        }
                        else
                        {
                            CommonFormResouce.ShowTip(Language.StringByID(R.MyInternationalizationString.uSetGarrisonFail));
                        }
                    }, ShowErrorMode.YES);
                })
                { IsBackground = true }.Start();
            };
            LeftIconButtonRow btnRemoveZone = new LeftIconButtonRow(449, 150);
            btnRemoveZone.Y = btnOutZone.Bottom + Application.GetRealHeight(3);
            btnRemoveZone.Init("Item/SafetyShortcut_item.png", "Item/SafetyShortcut_itemSelected.png", Language.StringByID(R.MyInternationalizationString.uWithdrawGarrison), true);
            layout.AddChidren(btnRemoveZone);
            // Only the last row hides its line, so there is no separator below the list.
            btnRemoveZone.HidenLine(true);
            if (RenvetoSafeguardLogic.Current.NowGarrisonMode == GarrisonMode.RemoveGarrison)
            {
                btnRemoveZone.IsSelected = true;
            }
            btnRemoveZone.ButtonClickEvent += (sender, e) =>
             {
                 dialog.Close();
                 if (sender.IsSelected)
                 {
                     return;
                 }
                 Common.CommonPage.Loading.Start();
                 new System.Threading.Thread(async () =>
                 {
                     // Disarming uses the same removal call and success check as the two-mode
                     // layout.
                     var result = await RenvetoSafeguardLogic.Current.RemoveSafetyGarrison(GarrisonMode.RemoveGarrison, true);
                     RenvetoThreadLogic.Current.RunMain(() =>
                     {
                         Common.CommonPage.Loading.Hide();
                         if (result == 1)
                         {
                             CommonFormResouce.ShowTip(Language.StringByID(R.MyInternationalizationString.uRemoveGarrisonSuccess));
                         }
                         else
                         {
                             CommonFormResouce.ShowTip(Language.StringByID(R.MyInternationalizationString.uRemoveGarrisonFail));
                         }
                     }, ShowErrorMode.YES);
                 })
                 { IsBackground = true }.Start();
             };
        }

        public override void RemoveFromParent()
        {
            // Clears the drawer lock set in Show before the button is detached.
            Common.CommonPage.Instance.IsDrawerLockMode = false;
            base.RemoveFromParent();
        }
    }
}
