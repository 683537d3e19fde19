/*
 * Shows a notice popup. Show builds a centered white card inside this layout with a title, a web
 * view that loads NoticeUrl, and a confirm button; the caller adds the form to a parent. Pressing
 * the button removes the popup and then runs FinishEvent.
 */
using System;
using Shared.Phone.UserCenter;

namespace Shared.Phone.MainPage
{
	public class AppNoticeForm : FrameLayout
	{
		/// <summary>
		/// 公告页面的地址
		/// </summary>
		public static string NoticeUrl { get; set; } = "https://portal.example/AnnouncementAndriod.html";
		/// <summary>
		/// Callback run after the user dismisses the popup. It is cleared after the first call, so
		/// it fires at most once per form.
		/// </summary>
		public Action FinishEvent;
		public void Show()
		{
			BackgroundColor = 0x7f000000;
			FrameLayout bottomLayout = new FrameLayout();
			bottomLayout.Y = Application.GetRealHeight(252);
			bottomLayout.Height = Application.GetRealHeight(1255);
			bottomLayout.Width = Application.GetRealWidth(860);
			bottomLayout.BackgroundColor = UserCenterColor.Current.White;
			bottomLayout.Radius = (uint)Application.GetRealWidth(17);
			bottomLayout.Gravity = Gravity.CenterHorizontal;
			AddChidren(bottomLayout);

			NormalViewControl titleView = new NormalViewControl(bottomLayout.Width, Application.GetRealHeight(65), false);
			titleView.TextSize = 20;
			titleView.TextAlignment = TextAlignment.Center;
			titleView.TextID = R.MyInternationalizationString.uNotice;
			titleView.Y = Application.GetRealHeight(48);
			bottomLayout.AddChidren(titleView);

			WebView webView = new WebView();
			webView.Y = titleView.Bottom + Application.GetRealHeight(70);
			webView.Height = Application.GetRealHeight(868);
			// The web view is inset by 23 scaled units on each side of the card.
			webView.Width = bottomLayout.Width - Application.GetRealWidth(23)*2;
			webView.Gravity = Gravity.CenterHorizontal;
			bottomLayout.AddChidren(webView);
			webView.LoadRequest(NoticeUrl);
			
			BottomClickButton comfirmBtn = new BottomClickButton(907);
			comfirmBtn.Width = bottomLayout.Width - Application.GetRealWidth(173);
			comfirmBtn.Y = webView.Bottom + Application.GetRealHeight(23);
			comfirmBtn.TextID = R.MyInternationalizationString.uWell;
			bottomLayout.AddChidren(comfirmBtn);
			comfirmBtn.ButtonClickEvent += delegate
			{
				// The popup is removed before the callback runs, so any UI the callback opens does
				// not sit under this overlay.
				this.RemoveFromParent();
				FinishEvent?.Invoke();
				FinishEvent = null;
			};
		}
	}
}
