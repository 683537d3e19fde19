/*
 * Two paired buttons for the bottom of a pop-up menu: a gray left one and a colored right one.
 * Each is a rounded frame with two same-colored patches layered over it, plus a centered text
 * label. InitControl must be called after the constructor, because the children take their sizes
 * from Width. Both buttons listen to SelectStatuEvent and recolor every layer together, so the
 * pressed color covers the whole shape and the normal color comes back on release.
 */
namespace Shared.Phone.UserCenter
{
	/// <summary>
	/// 底部弹出菜单里使用的左侧的按钮
	/// </summary>
	public class BottomLeftClickButton : FrameLayoutStatuControl
    {
        /// <summary>
        /// Text label; it stays null until InitControl runs, which is why SetButtonText checks it.
        /// </summary>
        NormalViewControl btnButton;

        /// <summary>
        /// Full-width strip along the top edge in the frame's color, covering both top corners of
        /// the frame.
        /// </summary>
        NormalViewControl btnTopTemp;

        /// <summary>
        /// Half-width patch anchored bottom right, covering that corner. With the top strip, the
        /// bottom-left corner is the only corner left uncovered.
        /// </summary>
        NormalViewControl btnBomTemp;

        /// <summary>
        /// The base gets 0. Width and height are used exactly as given, while the child sizes are
        /// scaled through GetRealWidth and GetRealHeight.
        /// </summary>
        public BottomLeftClickButton(int i_width, int i_height, int i_radius = 17) : base(0)
        {
            Height = i_height;
            Width = i_width;
            Gravity = Gravity.BottomLeft;
            RadiusEx = i_radius;
        }

        public void InitControl(string i_text)
        {
            // The same gray is used for the frame and every layer so the patches blend in; the
            // release branch of the handler restores this value.
            uint backColor = 0xfff5f6fa;
            BackgroundColor = backColor;
            btnTopTemp = new NormalViewControl(Width, Application.GetRealHeight(40), false);
            btnTopTemp.BackgroundColor = backColor;
            AddChidren(btnTopTemp);
            btnBomTemp = new NormalViewControl(Width / 2, Application.GetRealHeight(40), false);
            btnBomTemp.BackgroundColor = backColor;
            btnBomTemp.Gravity = Gravity.BottomRight;
            AddChidren(btnBomTemp);
            // The label is 10 scaled units narrower than the frame and centered in it.
            btnButton = new NormalViewControl(Width - Application.GetRealWidth(10), Application.GetRealHeight(60), false);
            btnButton.Gravity = Gravity.Center;
            btnButton.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnButton.Text = i_text;
            btnButton.TextAlignment = TextAlignment.Center;
            btnButton.BackgroundColor = backColor;
            AddChidren(btnButton);
            // Every layer has to change together; if one were left out, a patch of the other color
            // would show over part of the shape.
            SelectStatuEvent += (bool statu) => 
            {
                if (statu)
                {
                    BackgroundColor = UserCenterColor.Current.ButtonClickStatuColor;
                    btnTopTemp.BackgroundColor = UserCenterColor.Current.ButtonClickStatuColor;
                    btnBomTemp.BackgroundColor = UserCenterColor.Current.ButtonClickStatuColor;
                    btnButton.BackgroundColor = UserCenterColor.Current.ButtonClickStatuColor;
                }
                else
                {
                    BackgroundColor = backColor;
                    btnTopTemp.BackgroundColor = backColor;
                    btnBomTemp.BackgroundColor = backColor;
                    btnButton.BackgroundColor = backColor;
                }
            };
        }

        public void SetButtonText(string txtValue)
        {
            if (btnButton != null)
            {
                btnButton.Text = txtValue;
            }
        }
    }

    /// <summary>
	/// 底部弹出菜单里使用的右侧的按钮
	/// </summary>
	public class BottomRightClickButton : FrameLayoutStatuControl
    {
        /// <summary>
        /// Label of the right button. Unlike the left label, it gets no explicit background until
        /// the first state change.
        /// </summary>
        NormalViewControl btnConfirm;

        NormalViewControl btnTopTemp;

        NormalViewControl btnBomTemp;

        public BottomRightClickButton(int i_width, int i_height, int i_radius = 17) : base(0)
        {
            Height = i_height;
            Width = i_width;
            Gravity = Gravity.BottomRight;
            RadiusEx = i_radius;
        }

        public void InitControl(string i_text)
        {
            BackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
            btnTopTemp = new NormalViewControl(Width, Application.GetRealHeight(40), false);
            btnTopTemp.BackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
            AddChidren(btnTopTemp);
            // Anchored bottom left, mirroring the left button, so here the bottom-right corner is
            // the only one left uncovered.
            btnBomTemp = new NormalViewControl(Width / 2, Application.GetRealHeight(40), false);
            btnBomTemp.BackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
            btnBomTemp.Gravity = Gravity.BottomLeft;
            AddChidren(btnBomTemp);
            btnConfirm = new NormalViewControl(Width - Application.GetRealWidth(10), Application.GetRealHeight(60), false);
            btnConfirm.IsBold = true;
            btnConfirm.Gravity = Gravity.Center;
            btnConfirm.TextColor = UserCenterColor.Current.White;
            btnConfirm.Text = i_text;
            btnConfirm.TextAlignment = TextAlignment.Center;
            AddChidren(btnConfirm);

            // Same recoloring as the left button, but on release every layer goes back to
            // ClickButtonDefultColor.
            SelectStatuEvent += (bool statu) =>
            {
                if (statu)
                {
                    BackgroundColor = UserCenterColor.Current.ButtonClickStatuColor;
                    btnTopTemp.BackgroundColor = UserCenterColor.Current.ButtonClickStatuColor;
                    btnBomTemp.BackgroundColor = UserCenterColor.Current.ButtonClickStatuColor;
                    btnConfirm.BackgroundColor = UserCenterColor.Current.ButtonClickStatuColor;
                }
                else
                {
                    BackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
                    btnTopTemp.BackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
                    btnBomTemp.BackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
                    btnConfirm.BackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
                }
            };
        }

        public void SetButtonText(string txtValue)
        {
            if (btnConfirm != null)
            {
                btnConfirm.Text = txtValue;
            }
        }
    }
}
