/*
 * Draws one fixed-size tile for a function menu: a background image, an icon, and a centred name.
 * The tile switches all three to their selected look together. InitControl must run before
 * SetSelectStatu, because the child fields are null until then.
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.MainPage.Controls {
    public class DeviceFunctionMenuControl : FrameLayoutStatuControl {
        /// <summary>
        /// The base is given 0. The tile is 220 by 279 in design units, converted by GetRealWidth
        /// and GetRealHeight.
        /// </summary>
        public DeviceFunctionMenuControl () : base (0) {
            this.Width = Application.GetRealWidth (220);
            this.Height = Application.GetRealHeight (279);
            // Click-state feedback is off, so the tile changes look only through SetSelectStatu.
            this.UseClickStatu = false;
        }

        PicViewControl btnBackGroud;
        IconViewControl btnDeviceIcon;
        NormalViewControl btnDeviceName;

        /// <summary>
        /// The caller passes the label text and the two icon paths. The background images are
        /// fixed. All three children are added with BindEvent, which ties them to the tile's
        /// events.
        /// </summary>
        public void InitControl (String text, string unSelectPath, String selectPath) {
            btnBackGroud = new PicViewControl (150, 173, true);
            btnBackGroud.Y = Application.GetRealHeight(35);
            btnBackGroud.Gravity = Gravity.CenterHorizontal;
            btnBackGroud.UnSelectedImagePath = "Item/Category_FunctionBG.png";
            btnBackGroud.SelectedImagePath = "Item/Category_FunctionBGSelected.png";
            this.AddChidren (btnBackGroud, ChidrenBindMode.BindEvent);

            btnDeviceIcon = new IconViewControl (84, true);
            btnDeviceIcon.Y = Application.GetRealHeight(63);
            btnDeviceIcon.UnSelectedImagePath = unSelectPath;
            btnDeviceIcon.SelectedImagePath = selectPath;
            btnDeviceIcon.Gravity = Gravity.CenterHorizontal;
            this.AddChidren (btnDeviceIcon, ChidrenBindMode.BindEvent);

            btnDeviceName = new NormalViewControl (170, 60, true);
            btnDeviceName.Y = Application.GetRealHeight (200);
            btnDeviceName.Gravity = Gravity.CenterHorizontal;
            btnDeviceName.TextColor = ZigbeeColor.Current.GXCTextBlackColor;
            btnDeviceName.SelectedTextColor = ZigbeeColor.Current.GXCTextSelectedColor;
            btnDeviceName.TextSize = 11;
            btnDeviceName.Text = text;
            btnDeviceName.TextAlignment = TextAlignment.Center;
            this.AddChidren (btnDeviceName, ChidrenBindMode.BindEvent);
        }

        /// <summary>
        /// Each child takes the same selection state, and the name also turns bold when selected.
        /// Calling this before InitControl throws a NullReferenceException.
        /// </summary>
        public void SetSelectStatu (Boolean isSelect) {
            this.btnBackGroud.IsSelected = isSelect;
            this.btnDeviceIcon.IsSelected = isSelect;
            this.btnDeviceName.IsSelected = isSelect;
            this.btnDeviceName.IsBold = isSelect;
        }
    }
}
