/*
 * A two-way switch between phone-number and email input, drawn as two pill buttons over a
 * background image. InitControl creates the buttons and selects the starting side. Selection
 * changes report 1 for phone or 2 for email through SelectMenuEvent. A subscriber attached before
 * InitControl therefore also receives the initial choice.
 */
using System;
using Shared.Phone.UserCenter;

namespace Shared.Phone.Login.Controls
{
	/// <summary>
	/// 手机号/邮箱切换控件
	/// </summary>
	public class PhoneEmailSelectControl : FrameLayout
	{
		/// <summary>
		/// 按钮点击事件(1:表示手机，2:表示邮箱);
		/// </summary>
		public Action<int> SelectMenuEvent;
		/// <summary>
		/// 手机按钮
		/// </summary>
		NormalViewControl btnPhone;
		/// <summary>
		/// 邮箱按钮
		/// </summary>
		NormalViewControl btnEmail;

		/// <summary>
		/// 手机号/邮箱切换控件
		/// </summary>
		public PhoneEmailSelectControl ()
		{
			Width = RenvetoControlLogic.Current.GetPictrueRealSize (905);
			Height = RenvetoControlLogic.Current.GetPictrueRealSize (170);
			Gravity = Gravity.CenterHorizontal;
			BackgroundImagePath = "Account/PhoneEmail_White.png";
		}

		public void InitControl(uint selectBackColor,int selectIndex)
		{
			btnPhone = new NormalViewControl (RenvetoControlLogic.Current.GetPictrueRealSize (467),RenvetoControlLogic.Current.GetPictrueRealSize (127),false);
			btnPhone.X = RenvetoControlLogic.Current.GetPictrueRealSize (10);
			btnPhone.SelectedBackgroundColor = selectBackColor;
			btnPhone.TextID = R.MyInternationalizationString.PhoneNum;
			btnPhone.TextColor = UserCenterColor.Current.TextGrayColor3;
			btnPhone.SelectedTextColor = UserCenterColor.Current.White;
			btnPhone.TextAlignment = TextAlignment.Center;
			// A radius of half the 127-unit height rounds the button into a pill.
			btnPhone.Radius = (uint)RenvetoControlLogic.Current.GetPictrueRealSize (127)/2;
			AddChidren (btnPhone);
			btnPhone.ButtonClickEvent += (sender, e) => {
				// Tapping the side that is already selected does nothing, so the event fires only
				// on an actual switch.
				if (!btnPhone.IsSelected) {
					btnPhone.IsBold = true;
					btnPhone.IsSelected = true;
					btnEmail.IsBold = false;
					btnEmail.IsSelected = false;
					SelectMenuEvent?.Invoke (1);
				}
			};

			btnEmail = new NormalViewControl (btnPhone.Width,btnPhone.Height,false);
			// Places the email button so its right edge sits 10 units in from the control's right
			// edge, mirroring the phone button's left inset.
			btnEmail.X = Width - btnPhone.Width - RenvetoControlLogic.Current.GetPictrueRealSize (10);
			btnEmail.SelectedBackgroundColor = selectBackColor;
			btnEmail.TextID = R.MyInternationalizationString.Email;
			btnEmail.TextColor = UserCenterColor.Current.TextGrayColor3;
			btnEmail.SelectedTextColor = UserCenterColor.Current.White;
			btnEmail.TextAlignment = TextAlignment.Center;
			btnEmail.Radius = (uint)RenvetoControlLogic.Current.GetPictrueRealSize (127)/2;
			AddChidren (btnEmail);
			btnEmail.ButtonClickEvent += (sender, e) => {
				if (!btnEmail.IsSelected) {
					btnPhone.IsBold = false;
					btnPhone.IsSelected = false;
					btnEmail.IsBold = true;
					btnEmail.IsSelected = true;
					SelectMenuEvent?.Invoke(2);
				}
			};
			SetSelectIndex (selectIndex);
		}

		/// <summary>
		/// 设置选中状态
		/// </summary>
		/// <param name="i_index">1:手机，2:邮箱</param>
		public void SetSelectIndex(int i_index)
		{
			// Unlike a tap, this raises SelectMenuEvent even when the side is already selected.
			// Values other than 1 and 2 change nothing, and InitControl must have run first.
			if(i_index == 1)
			{
				{
					btnPhone.IsBold = true;
					btnPhone.IsSelected = true;
					if(btnEmail.IsSelected)
					{
						btnEmail.IsBold = false;
						btnEmail.IsSelected = false;
					}
					SelectMenuEvent?.Invoke (1);
				}
			}
			else if(i_index == 2)
			{
				{
					btnEmail.IsBold = true;
					btnEmail.IsSelected = true;
					if(btnPhone.IsSelected)
					{
						btnPhone.IsBold = false;
						btnPhone.IsSelected = false;
					}
					SelectMenuEvent?.Invoke(2);
				}
			}
		}

		public override void RemoveFromParent ()
		{
			// Clears the subscribers before removal so the control no longer holds references to
			// them.
			SelectMenuEvent = null;
			base.RemoveFromParent ();
		}
	}
}
