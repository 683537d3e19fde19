/*
 * Builds the action-type menu for a logic, with rows for device, scene, security mode and delay;
 * tapping a row opens its own page on HomePage. The first argument is forwarded as the device
 * view's IfType and decides whether the security-mode and delay rows are added. The second
 * argument is passed unchanged to the scene page.
 */
using Shared;
using Shared.Common;
using Shared.R;
using Shared.Phone.Device.Logic.LogicView;
using Shared.Phone.UserView;

namespace Shared.Phone.Device.Logic
{
    ///<summary>
    ///设备目标
    ///</summary>
    public class DeviceTarget : FrameLayout
    {
        public DeviceTarget()
        {
            this.Tag = "Logic";
        }

        public void Show(string str1 , string str2)
        {
            
            TopView topview = new TopView();
            this.AddChidren(topview.TopRowView(false));
            topview.toptitleNameBtn.TextID = MyInternationalizationString.addaction;
            // The back button removes only this page on mouse down; nothing is recorded.
            topview.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                this.RemoveFromParent();
            };

            // 中间背景
            FrameLayout middenfrlayout = new FrameLayout()
            {
                Y = topview.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 64 - 120) ,
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
            };
            this.AddChidren(middenfrlayout);

            // 设备
            FunView deviceview = new FunView();
            deviceview.iconBtn.UnSelectedImagePath = "ZigeeLogic/function.png";
            deviceview.funnameBtn.TextID = MyInternationalizationString.device;
            middenfrlayout.AddChidren(deviceview.FunFrameView());
            // IfType is assigned before Show is called on the device view, and the addaction text
            // is passed as that view's title.
            deviceview.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                RoomAndDeviceView roomanddevice = new RoomAndDeviceView();
                HomePage.Instance.AddChidren(roomanddevice);
                HomePage.Instance.PageIndex++;
                roomanddevice.IfType = str1;
                roomanddevice.Show(Language.StringByID(MyInternationalizationString.addaction));
            };
            // 场景
            FunView secneview = new FunView();
            secneview.iconBtn.UnSelectedImagePath = "ZigeeLogic/scene.png";
            secneview.funnameBtn.TextID = MyInternationalizationString.scene;
            // Rows are stacked by placing each one at the previous row's Bottom.
            secneview.funFrameLayout.Y = deviceview.funFrameLayout.Bottom;
            middenfrlayout.AddChidren(secneview.FunFrameView());
            secneview.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {

                AddScenePage addscenepage = new AddScenePage();
                HomePage.Instance.AddChidren(addscenepage);
                HomePage.Instance.PageIndex++;
                addscenepage.Show(str2);
            };

            // 安防模式
            FunView safetyview = new FunView();
            safetyview.iconBtn.UnSelectedImagePath = "ZigeeLogic/security.png";
            safetyview.funnameBtn.TextID = MyInternationalizationString.securitymode;
            safetyview.funFrameLayout.Y = secneview.funFrameLayout.Bottom;
            // The security-mode row is added only when str1 equals IfString.Action_Logic.
            // Otherwise the scene row is the last one shown, and its divider gets the blank
            // background colour, like the delay row's.
            if(str1 == IfString.Action_Logic)
            {
                middenfrlayout.AddChidren(safetyview.FunFrameView());
            }
            else
            {
                secneview.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor;
            }
            
            safetyview.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                SecurityMode securitymode = new SecurityMode();
                HomePage.Instance.AddChidren(securitymode);
                HomePage.Instance.PageIndex++;
                securitymode.Show();
            };

            // 延时
            FunView delayedview = new FunView();
            delayedview.iconBtn.UnSelectedImagePath = "ZigeeLogic/delay.png";
            delayedview.funnameBtn.TextID = MyInternationalizationString.delayed;
            // The delay row is placed below the security row, and both are added under the same
            // condition, so when shown the delay row always follows the security row.
            delayedview.funFrameLayout.Y = safetyview.funFrameLayout.Bottom;
            // As the last row, the delay row is 180 units tall.
            delayedview.funFrameLayout.Height = Application.GetRealHeight(180);
            delayedview.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor;
            if (str1 == IfString.Action_Logic)
            {
                middenfrlayout.AddChidren(delayedview.FunFrameView());
            }
           
            delayedview.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                // Opens DelayTime with its default arguments, so it creates a new delay action
                // rather than editing an existing one.
                DelayTime delaytime = new DelayTime();
                HomePage.Instance.AddChidren(delaytime);
                HomePage.Instance.PageIndex++;
                delaytime.Show();
            };
		}
    }
}
