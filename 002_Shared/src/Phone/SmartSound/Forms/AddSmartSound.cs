/*
 * Lets the user pick one of two smart speaker companion apps and jump to it. Two radio-style rows
 * share CurrentIndex: tapping a row ticks its icon, clears the other row's icon and stores 0 or 1.
 * The bottom button reads CurrentIndex to launch the matching app. Each launcher tries to start
 * the installed app by package name and, if that fails, opens the app's store listing instead.
 */
using System;
using Shared.Phone.UserCenter;

namespace Shared.Phone.SmartSound.Forms
{
	public class AddSmartSound : EditorCommonForm
	{
		private VerticalListControl listView;
		private FrameLayout contentLayout;
		/// <summary>
		/// Selected row: 0 for the first row and 1 for the second. It starts at 0 to match the
		/// first row being preselected.
		/// </summary>
		public int CurrentIndex = 0;
		private BottomClickButton bottomClickButton;
		private RoomRowLayout xiaoduRowLayout;
		private RoomRowLayout sbcRowLayout;

		public void ShowForm()
		{
			ScrollEnabled = false;
			SetTitleText("添加音箱");
			contentLayout = new FrameLayout();
			bodyFrameLayout.AddChidren(contentLayout);
			IniAllDataView();
		}

		private void IniAllDataView()
		{
			contentLayout.RemoveAll();
			if (listView == null)
			{
				listView = new VerticalListControl(0);
				contentLayout.AddChidren(listView);
				checked
				{
					listView.Height = bodyFrameLayout.Height - Application.GetRealHeight(173);
				}
			}

			Sound xiaodu = new Sound();
			xiaodu.Checked = false;
			xiaodu.Name = "小度";
			xiaodu.type = 0;
			xiaoduRowLayout = new RoomRowLayout(xiaodu);
			listView.AddChidren(xiaoduRowLayout);
			xiaoduRowLayout.InitControl();
			xiaoduRowLayout.Right_icon.IsSelected = true;
			xiaoduRowLayout.ButtonClickEvent += delegate
			{
				xiaoduRowLayout.Right_icon.IsSelected = true;
				// sbcRowLayout is assigned further down. This handler only reads it on a click,
				// and by then both rows exist.
				sbcRowLayout.Right_icon.IsSelected = false;
				CurrentIndex = 0;
			};
			Sound sibici = new Sound();
			sibici.Checked = false;
			sibici.Name = "思必驰";
			sibici.type = 1;
			sbcRowLayout = new RoomRowLayout(sibici);
			listView.AddChidren(sbcRowLayout);
			sbcRowLayout.InitControl();
			sbcRowLayout.Right_icon.IsSelected = false;
			sbcRowLayout.ButtonClickEvent += delegate
			{
				xiaoduRowLayout.Right_icon.IsSelected = false;
				sbcRowLayout.Right_icon.IsSelected = true;
				CurrentIndex = 1;
			};
			bottomClickButton = new BottomClickButton(907);
			bodyFrameLayout.AddChidren(bottomClickButton);
			bottomClickButton.Text = "跳转至第三方APP";
			bottomClickButton.ButtonClickEvent += delegate
			{
				// A value other than 0 or 1 launches nothing.
				if (CurrentIndex == 0)
				{
					OpenXiaoDuAPP();
				}
				else if (CurrentIndex == 1)
				{
					OpenSBCAPP();
				}
			};
		}

		private void OpenXiaoDuAPP()
		{
			bool openFlag = false;
			try
			{
				// A false result means the app could not be started, which triggers the store
				// fallback below.
				openFlag = RENVETOUtils.OpenAppWithPackageName("com.baidu.duer.superapp");
				if (!openFlag)
				{
					RENVETOUtils.OpenUrl("market://details?id=com.baidu.duer.superapp");
				}
			}
			catch (Exception)
			{
				openFlag = false;
			}
		}

		private void OpenSBCAPP()
		{
			bool openFlag = false;
			try
			{
				openFlag = RENVETOUtils.OpenAppWithPackageName("com.aispeech.companionapp");
				if (!openFlag)
				{
					RENVETOUtils.OpenUrl("market://details?id=com.aispeech.companionapp");
				}
			}
			catch (Exception)
			{
				openFlag = false;
			}
		}

		/// <summary>
		/// One selectable row. It shows a left icon chosen by the sound's type, the sound's name as
		/// its caption, and a tick icon on the far right whose selection the form toggles.
		/// </summary>
		private class RoomRowLayout : FrameRowControl
		{
			private NormalViewControl btnName;
			private Sound sound;
			public MostRightIconControl Right_icon;
			private IconViewControl iconViewControl;
			private NormalViewControl bottomLine;

			public RoomRowLayout(Sound _sound) : base(0)
			{
				sound = _sound;
				UseClickStatu = false;
				BackgroundColor = UserCenterColor.Current.White;
				Height = Application.GetRealHeight(170);
			}

			public void InitControl()
			{
				// Type 0 gets the first icon; every other value gets the second.
				if (sound.type == 0)
				{
					iconViewControl = AddLeftIcon(81, "SmartSound/Xiaodu.png");
				}
				else
				{
					iconViewControl = AddLeftIcon(81, "SmartSound/Sibici.png");
				}

				btnName = AddLeftCaption(string.Empty, 2000, true);
				btnName.Height = Application.GetRealHeight(60);
				btnName.TextSize = 14f;
				btnName.Y = Application.GetRealHeight(57);
				btnName.Text = sound.Name;
				Right_icon = AddMostRightEmptyIcon(58, 58);
				Right_icon.Gravity = Gravity.CenterVertical;
				checked
				{
					Right_icon.SelectedImagePath = "Item/ItemSelected.png";
					Right_icon.UnSelectedImagePath = "Item/ItemUnSelected.png";
					bottomLine = AddBottomLine();
					bottomLine.X = btnName.X;
				}
			}
		}

		private class Sound
		{
			public int type;
			public bool Checked;
			public string Name = "";
		}
	}
}
