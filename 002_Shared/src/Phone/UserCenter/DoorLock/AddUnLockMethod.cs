/*
 * Builds the page where a door lock user picks which kind of unlock method to add, and opens the
 * next step for the kind tapped. Show draws the title bar, wires the back buttons, then builds the
 * middle area. MidFrameLayout must run before MidFrameLayoutContent, because the content adds its
 * scroll list to midFrameLayout. Each row's label and the parameter string its tap sends both come
 * from the row index and the lock's concrete type. The two if-chains must be kept in step when a
 * row is added or reordered.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Shared.Common;
using Shared.Phone.UserView;

namespace Shared.Phone.UserCenter.DoorLock
{
    public class AddUnLockMethod : DoorLockCommonLayout
    {
        /// <summary>
        /// The lock whose unlock methods are listed. Its DeviceAddr is used to look up the device's
        /// concrete type, and the lock itself is passed on to AddUnLockMethodTip.
        /// </summary>
        ZigBee.Device.DoorLock doorLock;
        /// <summary>
        /// The member account the new unlock method is added for. It is passed unchanged to
        /// AddUnLockMethodTip.
        /// </summary>
        UserCenter.MemberInfoRes curAccountObj;
        public AddUnLockMethod(ZigBee.Device.DoorLock doorLock, UserCenter.MemberInfoRes accountObj)
        {
            this.doorLock = doorLock;
            this.curAccountObj = accountObj;
            this.BackgroundColor = Common.ZigbeeColor.Current.GXCTopViewBackgroundColor;
        }

        public void Show()
        {
            TopFrameLayout(this, Language.StringByID(R.MyInternationalizationString.AddNewUnlockMethod));
            // The back button and the frame around it share one handler, so a tap on either
            // removes this page from its parent.
            EventHandler<MouseEventArgs> backButtonEventHandler = new EventHandler<MouseEventArgs>(delegate(object sender, MouseEventArgs e)
            {
                this.RemoveFromParent();
            });
            btnBack.MouseUpEventHandler += backButtonEventHandler;
            btnBackFrameLayout.MouseUpEventHandler += backButtonEventHandler;
            MidFrameLayout(this);
            MidFrameLayoutContent();
        }

        public void MidFrameLayoutContent()
        {
            VerticalScrolViewLayout verticalScrollView = new VerticalScrolViewLayout();

            midFrameLayout.AddChidren(verticalScrollView);

            // GetSupportType gives the number of rows. Row labels and parameters are assigned by
            // index, so the order is password, fingerprint, card, face ID, then static
            // fingerprint (which AT1F and HAT1B send for row 1; AT1F sends face ID for row 2).
            int supportTypeCount = GetSupportType(doorLock);

            for (int i = 0; i < supportTypeCount; i++)
            {
                // Each row is 161 units high and white. The label, the arrow area and the divider
                // are all children of this frame.
                FrameLayout frameLayout = new FrameLayout() { Height = Application.GetRealHeight(161), BackgroundColor = Common.ZigbeeColor.Current.XMWhite };
                verticalScrollView.AddChidren(frameLayout);
                Button button = new Button() { X = Application.GetRealWidth(58), Width = Application.GetRealWidth(300), Height = Application.GetRealHeight(300), TextAlignment = TextAlignment.CenterVertical, TextColor = Common.ZigbeeColor.Current.XMBlack, Gravity = Gravity.CenterVertical, TextSize = 14 };
                frameLayout.AddChidren(button);

                // The arrow hit area is 110 square, 150 units in from the right edge and 25 down.
                // That roughly centres it in the 161-high row ((161 - 110) / 2 ≈ 25).
                FrameLayout frameArrow = new FrameLayout() { Height = Application.GetRealHeight(110), Width = Application.GetRealWidth(110), X = Application.CurrentWidth - Application.GetRealWidth(150), Y = Application.GetRealHeight(25) };
                frameLayout.AddChidren(frameArrow);

                Button buttonArrow = new Button() { Height = Application.GetRealHeight(60), Width = Application.GetRealWidth(60), UnSelectedImagePath = "DoorLock/RightIcon.png", Gravity = Gravity.Center };
                frameArrow.AddChidren(buttonArrow);

                // The divider sits at Height - 1, so it draws inside the row's bottom edge rather
                // than below it.
                Button lineButton = new Button() { Y = frameLayout.Height - 1, X = Application.GetRealWidth(58), Width = Application.GetRealWidth(965), Height = 1, BackgroundColor = Common.ZigbeeColor.Current.XMRowLine };
                frameLayout.AddChidren(lineButton);

                // The device list and its concrete type are looked up again on every pass of the
                // loop. deviceEnumInfo is also captured by this row's click handler to choose the
                // parameter string.
                List<ZigBee.Device.CommonDevice> doorLockDevices = Common.LocalDevice.Current.GetDevicesByMac(doorLock.DeviceAddr, true);
                DeviceEnumInfo deviceEnumInfo = Common.LocalDevice.Current.GetMyDeviceEnumInfo(doorLockDevices); 

                #region
                // Row 0 is always the password label. Rows 1 and 2 depend on the model: an AT1F
                // lock gets the face ID label on row 2, while every other model gets the IC card
                // label there.
                if (i == 0)
                {
                    button.TextID = R.MyInternationalizationString.AddPassword;
                }
                else if (i == 1)
                {
                    // For the AT1F and HAT1B models, row 1 gets text 362 instead of the
                    // fingerprint label, and it sends "calmFingerprint".
                    if (deviceEnumInfo.ConcreteType == DeviceConcreteType.IntelligentLocks_AT1F)
                    {
                        button.TextID = R.MyInternationalizationString.AddDoorLockCalmFingerprint;
                    }
                    else if (deviceEnumInfo.ConcreteType == DeviceConcreteType.IntelligentLocks_HAT1B)
                    {
                        button.TextID = R.MyInternationalizationString.AddDoorLockCalmFingerprint;
                    }
                    else
                    {
                        button.TextID = R.MyInternationalizationString.AddFingerprint;
                    }
                }
                else if (i == 2)
                {
                    if (deviceEnumInfo.ConcreteType == DeviceConcreteType.IntelligentLocks_AT1F)
                    {
                        button.TextID = R.MyInternationalizationString.AddDoorLockFaceID;
                    }
                    else if (deviceEnumInfo.ConcreteType == DeviceConcreteType.IntelligentLocks_AT1TF)
                    {
                        button.TextID = R.MyInternationalizationString.AddIcCard;
                    }
                    else
                    {
                        button.TextID = R.MyInternationalizationString.AddIcCard;
                    }
                }
                // Only an AT1TF lock gets a row 3 label here. It is the face ID label, matching
                // the "faceID" parameter that row 3 sends.
                if (deviceEnumInfo.ConcreteType == DeviceConcreteType.IntelligentLocks_AT1TF && i == 3)
                {
                    button.TextID = R.MyInternationalizationString.AddDoorLockFaceID;
                }

                // The last row hides its divider so the list ends without a trailing line. With a
                // count of 4, row 3 is the one without a line.
                if (i == supportTypeCount - 1)
                {
                    lineButton.Visible = false;
                }
                #endregion
                // A C# for loop shares one variable across all iterations, so the index is copied
                // here. Without the copy, every handler would read i after the loop ended. For
                // example, in a three-row list i would be 3, and every row would send the row-3
                // parameter.
                int currentIndex = i;
                EventHandler<MouseEventArgs> clickEventHandler = new EventHandler<MouseEventArgs>(delegate(object sender, MouseEventArgs e)
                {
                    // The parameter is chosen from the copied index and the captured model. An
                    // AT1TF lock sends "proximity" from row 2 and "faceID" from row 3. An index
                    // outside 0 to 4 leaves the parameter empty.
                    string para = "";
                    if (currentIndex == 0)
                    {
                        //密码
                        para = "password";
                    }
                    else if (currentIndex == 1)
                    {
                        //指纹
                        para = "fingerprint";
                        if (deviceEnumInfo.ConcreteType == DeviceConcreteType.IntelligentLocks_AT1F || deviceEnumInfo.ConcreteType == DeviceConcreteType.IntelligentLocks_HAT1B)
                        {
                            para = "calmFingerprint";
                        }
                    }
                    else if (currentIndex == 2)
                    {
                        //卡
                        para = "proximity";
                        if (deviceEnumInfo.ConcreteType == DeviceConcreteType.IntelligentLocks_AT1F)
                        {
                            para = "faceID";
                        }
                    }
                    else if (currentIndex == 3)
                    { 
                        //面部识别
                        para = "faceID";
                    }
                    else if (currentIndex == 4)
                    {
                        //静电指纹
                        para = "calmFingerprint";
                    }
                    // The next page is added to HomePage and PageIndex is raised before Show is
                    // called. This page is not removed, so the back path returns to it.
                    AddUnLockMethodTip addUnLockMethodTip = new AddUnLockMethodTip(doorLock, curAccountObj, para);
                    HomePage.Instance.AddChidren(addUnLockMethodTip);
                    HomePage.Instance.PageIndex++;
                    addUnLockMethodTip.Show();
                });
                // The same handler is attached to the arrow, the row frame and the label, so a tap
                // anywhere on the row opens the next step.
                frameArrow.MouseUpEventHandler += clickEventHandler;
                frameLayout.MouseUpEventHandler += clickEventHandler;
                button.MouseUpEventHandler += clickEventHandler;
            }
        }
    }
}
