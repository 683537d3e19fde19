/*
 * A selectable menu row that shows an icon and a left-aligned title side by side, with an optional
 * thin line at the bottom. The constructor only sizes and places the row; Init must run next to
 * create the children. After that, selection switches the icon image, title colour and bold
 * together. A tap on either child raises ButtonClickEvent with the row itself.
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.Device.CommonForm
{
	public class LeftIconButtonRow : FrameLayout
	{
		public Button IconButton;
		public Button TitleButton;
		public FrameLayout Line;
		public Action<LeftIconButtonRow,MouseEventArgs> ButtonClickEvent;
		public Button ClickBtn;

		private bool v_Selected;
		/// <summary>
		/// Setting this stores the flag first and then restyles the children. Before Init the
		/// children do not exist, so the exception that follows is discarded and only the flag
		/// changes.
		/// </summary>
		public bool IsSelected
		{
			set{ 
				v_Selected = value;
				try {
					SetStatu (v_Selected);
				} catch {
				}
			}
			get{
				return v_Selected;
			}
		}

		public LeftIconButtonRow (int width = 449,int height = 150,int x=0,int y=0)
		{
			this.X = x;
			this.Y = y;
			Width = Application.GetRealWidth (width);
			Height = Application.GetRealHeight (height);
		}

		public void Init(string iconPath,string iconSelectedPath,string title,bool hadLine = true)
		{
			IconButton = new Button{ X = Application.GetRealWidth(80), Height = RenvetoControlLogic.Current.GetPictrueRealSize(80), Width = RenvetoControlLogic.Current.GetPictrueRealSize(80), UnSelectedImagePath = iconPath, SelectedImagePath = iconSelectedPath, Gravity = Gravity.CenterVertical };
			// The row's Tag is copied at this point, so Tag must be set before Init for the
			// children to carry it.
			IconButton.Tag = this.Tag;
			AddChidren (IconButton);

			TitleButton = new Button{ X = Application.GetRealWidth(173), Height = Application.GetRealHeight(80), Width = Application.GetRealWidth(220), TextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor, SelectedTextColor = ZigbeeColor.Current.GXCTextBlackColor, Text = title, TextAlignment = TextAlignment.Left, Gravity = Gravity.CenterVertical };
			TitleButton.Tag = this.Tag;
			TitleButton.TextSize = 14;
			AddChidren (TitleButton);
			// The line is always created so that HidenLine can reach it, but it joins the row only
			// when hadLine is true.
			Line = new FrameLayout { X = Application.GetRealWidth(80), Y = Height-1, Width = Application.GetRealWidth(369), Height = 1, BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor2 };
			if (hadLine) {
				AddChidren (Line);
			}

			IconButton.MouseUpEventHandler += Button_MouseUpEventHandler;
			TitleButton.MouseUpEventHandler += Button_MouseUpEventHandler;
		}

		private void SetStatu(bool statu)
		{
			IconButton.IsSelected = statu;
			TitleButton.IsSelected = statu;
			TitleButton.IsBold = statu;
		}

		/// <summary>
		/// Changes only the visuals; unlike IsSelected, it leaves v_Selected as it was.
		/// </summary>
		public void SetSelectedStatu()
		{
			SetStatu (true);
		}

		public void SetUnSelectedStatu()
		{
			SetStatu (false);
		}

		public void HidenLine(bool statu)
		{
			Line.Visible = !statu;
		}

		public void SetTitleColor(uint color,uint selectedColor)
		{
			TitleButton.TextColor = color;
			TitleButton.SelectedTextColor = selectedColor;
		}

		void Button_MouseUpEventHandler (object sender, MouseEventArgs e)
		{
			// Exceptions thrown by the subscriber are discarded, so they do not propagate into the
			// button's event dispatch.
			try {
				ButtonClickEvent?.Invoke (this, e);
			} catch (System.Exception) {

			}
		}
	}
}
