/*
 * Builds the detail card for a fresh-air fan: Auto and Manual mode tabs, plus high-speed,
 * power-switch and low-speed buttons. The controls that need later styling are kept in listControl
 * and addressed by position, so the add order is fixed: 0 Auto label, 1 Auto underline, 2 Manual
 * label, 3 Manual underline, 4 high speed, 5 switch, 6 low speed. A tap disables the tapped
 * control and sends a code through SetFanComand. A report carrying attribute 0 on cluster 0x0202
 * runs UpdateStatus, which restyles the controls from the device's status, mode and speed.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.UserCenter;
using ZigBee.Device;
namespace Shared.Phone.MainPage.ControlForm
{
    public class DeviceFreshAirDetailCardForm : DeviceDetailCardCommonForm
    {
         /// <summary>
         /// Typed view of the card's device, cast once in InitMiddleFrameAfter; every handler reads
         /// currentFanStatus, currentFanMode and currentFanSpeed from it.
         /// </summary>
         private FreshAir freshAirDev;
         /// <summary>
         /// Controls addressed by index; the order of the Add calls in InitFreshAirControl defines
         /// what each index means.
         /// </summary>
         List<ButtonBase> listControl = new List<ButtonBase>();

         NormalViewControl btnStatu;
         NormalViewControl btnDeviceName;

         public override void InitMiddleFrameAfter(FrameLayout frameWhiteBack)
         {
             this.ScrollEnabled = true;
             this.freshAirDev = (FreshAir)this.device;

             // The list is recreated before the controls are added so the indices start at 0.
             // UpdateStatus must come after InitFreshAirControl because it indexes up to 6.
             this.listControl = new List<ButtonBase>();
             InitFreshAirControl(frameWhiteBack);

             UpdateStatus();
         }



         private void InitFreshAirControl(FrameLayout frameWhiteBack)
         {
             FrameLayout btnPic = new FrameLayout();
             btnPic.Y = Application.GetRealHeight(262);
             btnPic.Width = Application.GetMinRealAverage(444);
             btnPic.Height = Application.GetMinRealAverage(444);
             btnPic.Gravity = Gravity.CenterHorizontal;
             btnPic.BackgroundImagePath = "FreshAir/FreshAirPic.png";
             frameWhiteBack.AddChidren(btnPic);
             // btnBg is a larger hit area behind the Auto label. It is not in listControl, so it
             // is never styled or disabled, but it raises the same HandlerAuto as the label and
             // underline.
             NormalViewControl btnBg = new NormalViewControl(253, 143, true);
             btnBg.X = Application.GetRealWidth(255);
             btnBg.Y = Application.GetRealHeight(801);
             frameWhiteBack.AddChidren(btnBg);
             btnBg.ButtonClickEvent += HandlerAuto;

             NormalViewControl btnStatus_Auto = new NormalViewControl(213, 63, true);
             btnStatus_Auto.X = Application.GetRealWidth(275);
             btnStatus_Auto.Y = Application.GetRealHeight(821);
             btnStatus_Auto.TextID = R.MyInternationalizationString.Mode_Auto;
             btnStatus_Auto.TextColor = ZigbeeColor.Current.XMGray3;
             btnStatus_Auto.IsBold = false;
             btnStatus_Auto.TextAlignment = TextAlignment.Center;
             frameWhiteBack.AddChidren(btnStatus_Auto);
             // Index 0: the Auto label, restyled in UpdateStatus and disabled while an auto
             // command is pending.
             listControl.Add(btnStatus_Auto);
             btnStatus_Auto.ButtonClickEvent += HandlerAuto;

             NormalViewControl btnStatus_Auto_Line = new NormalViewControl(72, 12, true);
             btnStatus_Auto_Line.X = Application.GetRealWidth(346);
             btnStatus_Auto_Line.Y = Application.GetRealHeight(896);
             btnStatus_Auto_Line.BackgroundColor = ZigbeeColor.Current.XMOrange;
             btnStatus_Auto_Line.Visible = false;
             frameWhiteBack.AddChidren(btnStatus_Auto_Line);
             // Index 1: the orange underline, shown only in mode 5.
             listControl.Add(btnStatus_Auto_Line);
             btnStatus_Auto_Line.ButtonClickEvent += HandlerAuto;

             // Mirror of the Auto tab one column to the right: a background hit area, the label at
             // index 2 and the underline at index 3, all wired to HandlerManual.
             NormalViewControl btnManual = new NormalViewControl(253, 143, true);
             btnManual.X = Application.GetRealWidth(468);
             btnManual.Y = Application.GetRealHeight(801);
             frameWhiteBack.AddChidren(btnManual);
             btnManual.ButtonClickEvent += HandlerManual;
             NormalViewControl btnStatus_Manual = new NormalViewControl(213, 63, true);
             btnStatus_Manual.X = Application.GetRealWidth(488);
             btnStatus_Manual.Y = btnStatus_Auto.Y;
             btnStatus_Manual.TextID = R.MyInternationalizationString.Manual;
             btnStatus_Manual.TextColor = ZigbeeColor.Current.XMGray3;
             btnStatus_Manual.IsBold = false;
             btnStatus_Manual.TextAlignment = TextAlignment.Center;
             frameWhiteBack.AddChidren(btnStatus_Manual);
             listControl.Add(btnStatus_Manual);
             btnStatus_Manual.ButtonClickEvent += HandlerManual;

             NormalViewControl btnStatus_Manual_Line = new NormalViewControl(72, 12, true);
             btnStatus_Manual_Line.X = Application.GetRealWidth(560);
             btnStatus_Manual_Line.BackgroundColor = ZigbeeColor.Current.XMOrange;
             btnStatus_Manual_Line.Y = btnStatus_Auto_Line.Y;
             btnStatus_Manual_Line.Visible = false;
             frameWhiteBack.AddChidren(btnStatus_Manual_Line);
             listControl.Add(btnStatus_Manual_Line);
             btnStatus_Manual_Line.ButtonClickEvent += HandlerManual;

             IconViewControl btnHighSpeed = new IconViewControl(81, true);
             btnHighSpeed.X = Application.GetRealWidth(207);
             btnHighSpeed.Y = Application.GetRealHeight(999);
             btnHighSpeed.UnSelectedImagePath = @"AC/Fan_Height.png";
             btnHighSpeed.SelectedImagePath = @"AC/Fan_HeightSelected.png";
             frameWhiteBack.AddChidren(btnHighSpeed);
             listControl.Add(btnHighSpeed);
             btnHighSpeed.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
             {
                 // Speed taps are ignored while the fan status is 0, and refused with a tip in
                 // mode 5, the mode SetFanComand sends for SetAuto.
                 if (freshAirDev.currentFanStatus == 0)
                 {
                     return;
                 }
                 if (freshAirDev.currentFanMode == 5)
                 {//自动高速关闭
                     ShowMsgControl msg = new ShowMsgControl(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.AutoModeForbiddenOperate));
                     msg.Show();
                     return;
                 }
                 // Tapping an already selected speed sends nothing. Otherwise index 4 is disabled
                 // until a report re-enables it, and code 3 maps to SetHighSpeed.
                 if (!btnHighSpeed.IsSelected)
                 {
                     listControl[4].Enable = false;
                     SetFanComand(3);
                 }
             };

             IconViewControl btnSwitch = new IconViewControl(81, true);
             btnSwitch.X = Application.GetRealWidth(444);
             btnSwitch.Y = btnHighSpeed.Y;
             btnSwitch.UnSelectedImagePath = @"AC/OpenOrClose.png";
             btnSwitch.SelectedImagePath = @"AC/OpenOrCloseSelected.png";
             frameWhiteBack.AddChidren(btnSwitch);
             // Index 5: the power switch.
             listControl.Add(btnSwitch);
             btnSwitch.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
             {
                 // The selection is flipped locally first and decides the command: selected sends
                 // 4 (Open), unselected sends 0 (Close). UpdateStatus later sets it from the
                 // reported status.
                 btnSwitch.IsSelected = !btnSwitch.IsSelected;
                 if (btnSwitch.IsSelected)
                 {
                     listControl[5].Enable = false;
                     SetFanComand(4);
                 }
                 else
                 {
                     listControl[5].Enable = false;
                     SetFanComand(0);
                 }

             };

             IconViewControl btnLowSpeed = new IconViewControl(81, true);
             btnLowSpeed.X = Application.GetRealWidth(677);
             btnLowSpeed.Y = btnHighSpeed.Y;
             btnLowSpeed.UnSelectedImagePath = @"AC/Fan_Low.png";
             btnLowSpeed.SelectedImagePath = @"AC/Fan_LowSelected.png";
             frameWhiteBack.AddChidren(btnLowSpeed);
             // Index 6: the low-speed button, with the same guards as high speed; it sends code 1
             // (SetLowSpeed).
             listControl.Add(btnLowSpeed);
             btnLowSpeed.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
             {
                 if (freshAirDev.currentFanStatus == 0)
                 {
                     return;
                 }
                 if (freshAirDev.currentFanMode == 5)
                 {
                     ShowMsgControl msg = new ShowMsgControl(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.AutoModeForbiddenOperate));
                     msg.Show();
                     return;
                 }
                 if (!btnLowSpeed.IsSelected)
                 {
                     listControl[6].Enable = false;
                     SetFanComand(1);
                 }
             };
         }

         /// <summary>
         /// Auto needs a status other than 0 and is skipped if the mode is already 5. The Auto
         /// label is disabled while the command is pending.
         /// </summary>
         private void HandlerAuto(object sender, MouseEventArgs e)
         {
             if (freshAirDev.currentFanStatus == 0)
             {
                 return;
             }
             if (freshAirDev.currentFanMode == 5)
             {
                 return;
             }
             if (!listControl[0].IsSelected)
             {
                 listControl[0].Enable = false;
                 SetFanComand(5);
             }
         }

         /// <summary>
         /// Manual is code and mode 15, with the same power and already-active checks as
         /// HandlerAuto, applied to index 2.
         /// </summary>
         private void HandlerManual(object sender, MouseEventArgs e)
         {
             if (freshAirDev.currentFanStatus == 0)
             {
                 return;
             }
             if (freshAirDev.currentFanMode == 15)
             {
                 return;
             }
             if (!listControl[2].IsSelected)
             {
                 listControl[2].Enable = false;
                 SetFanComand(15);
             }
         }

         /// <summary>
         /// The &amp;&amp; short-circuit means DeviceStatusReport is read only for attribute
         /// reports. Only attribute 0x0000 on cluster 0x0202 queues UpdateStatus and returns true,
         /// and the first match ends the loop.
         /// </summary>
         public override bool CheckResponeResultStatu(ReceiveComandDiv comandDiv, ZigBee.Device.CommonDevice report)
         {
             if (comandDiv == ReceiveComandDiv.A设备属性上报 && report.DeviceStatusReport.CluterID == 0x0202)
             {
                 List<ZigBee.Device.CommonDevice.AttributeDataObj> reportArray = report.DeviceStatusReport.AttriBute;
                 foreach (var tempAttribute in reportArray)
                 {
                     if (tempAttribute.AttributeId == 0x0000)
                     {
                         RenvetoThreadLogic.Current.RunMain(delegate ()
                         {
                             UpdateStatus();
                         });
                         return true;
                     }
                 }
             }
             //上报属性　
             listControl[0].Enable = true;
             listControl[2].Enable = true;
             listControl[4].Enable = true;
             listControl[5].Enable = true;
             listControl[6].Enable = true;
             // Any other report ends here, after indices 0, 2, 4, 5 and 6 (the ones a tap
             // disables) have been re-enabled. The matching path instead leaves re-enabling to
             // UpdateStatus.
             return false;
         }

         string CurrentText = string.Empty;

         /// <summary>
         /// StartCheckResponeResult is called with the whole control list and an empty callback
         /// before the device call. A code not listed in the switch, such as 2, sends nothing.
         /// </summary>
         private void SetFanComand(int command)
         {
             StartCheckResponeResult(listControl, delegate (Boolean result) { });
             switch (command)
             {
                 case 0:
                     freshAirDev.Close();
                     break;
                 case 1:
                     freshAirDev.SetLowSpeed();
                     break;
                 case 3:
                     freshAirDev.SetHighSpeed();
                     break;
                 case 4:
                     freshAirDev.Open();
                     break;
                 case 5:
                     freshAirDev.SetAuto();
                     break;
                 case 15:
                     freshAirDev.SetManual();
                     break;

             }
         }

         /// <summary>
         /// Applies the device's state to the controls; CheckResponeResultStatu posts it through
         /// RunMain.
         /// </summary>
         private void UpdateStatus()
         {
             // Status 4 is the value Open is paired with. It is tested separately from the 0 check
             // below, so an open fan also goes through the mode and speed branch.
             if (freshAirDev.currentFanStatus == 4)
             {
                 listControl[5].Enable = true;
                 listControl[5].IsSelected = true;
                 SetStatuText(Language.StringByID(R.MyInternationalizationString.uOpen1));
             }
             // When off, both tabs fall back to gray, non-bold text with hidden underlines, and no
             // speed or switch is selected. Only the switch is re-enabled, so the fan can be
             // turned back on.
             if (freshAirDev.currentFanStatus == 0)
             {
                 listControl[0].TextColor = ZigbeeColor.Current.XMGray3;
                 listControl[0].IsBold = false;
                 listControl[1].Visible = false;
                 listControl[2].TextColor = ZigbeeColor.Current.XMGray3;
                 listControl[2].IsBold = false;
                 listControl[3].Visible = false;
                 listControl[4].IsSelected = false;
                 listControl[5].IsSelected = false;
                 listControl[6].IsSelected = false;
                 listControl[5].Enable = true;
                 SetStatuText(Language.StringByID(R.MyInternationalizationString.Close));
             }
             else
             {
                 // Mode 5 highlights the Auto tab and mode 15 the Manual tab; any other mode
                 // leaves the tab styling as it was.
                 if (freshAirDev.currentFanMode == 5)
                 {
                     listControl[0].TextColor = ZigbeeColor.Current.XMGray1;
                     listControl[0].IsBold = true;
                     listControl[1].Visible = true;

                     listControl[2].TextColor = ZigbeeColor.Current.XMGray3;
                     listControl[2].IsBold = false;
                     listControl[3].Visible = false;
                     listControl[0].Enable = true;
                 }
                 else if (freshAirDev.currentFanMode == 15)
                 {
                     listControl[0].TextColor = ZigbeeColor.Current.XMGray3;
                     listControl[0].IsBold = false;
                     listControl[1].Visible = false;

                     listControl[2].TextColor = ZigbeeColor.Current.XMGray1;
                     listControl[2].IsBold = true;
                     listControl[3].Visible = true;
                     listControl[2].Enable = true;
                 }
                 // Speed 1 selects low and 3 selects high, re-enabling the selected button; any
                 // other speed leaves both buttons unchanged.
                 if (freshAirDev.currentFanSpeed == 1)
                 {
                     listControl[4].IsSelected = false;
                     listControl[6].IsSelected = true;
                     listControl[6].Enable = true;
                 }
                 else if (freshAirDev.currentFanSpeed == 3)
                 {
                     listControl[4].IsSelected = true;
                     listControl[6].IsSelected = false;
                     listControl[4].Enable = true;
                 }
             }
         }
    }
}
