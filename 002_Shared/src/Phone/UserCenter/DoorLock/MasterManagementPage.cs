/*
 * Builds the page for one account on a door lock. The title is the account's UserName, or its
 * Account when UserName is null. The body is a pull-to-refresh list with two rows, unlock methods
 * and linkage events. Show builds the top bar and back handlers, then calls MidFrameLayoutContent.
 * Pulling to refresh re-fetches the lock's account user list through GetDoorLockAllAcountUserlist;
 * the two rows are not rebuilt by it.
 */
using System;
using Shared.Common;
using Shared.Phone.UserView;
using Shared.R;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DoorLock
{
    public class MasterManagementPage : DoorLockCommonLayout
	{
	// Private Members
	#region ------------- Private Members -------------

	ZigBee.Device.DoorLock doorLock;
	MemberInfoRes accountObj;
	#endregion

	// Constructor
	#region ------------- Constructor -------------
	public MasterManagementPage(ZigBee.Device.DoorLock doorLock, MemberInfoRes accountObj)
	{
		this.doorLock = doorLock;
		this.accountObj = accountObj;

		this.BackgroundColor = ZigbeeColor.Current.GXCTopViewBackgroundColor;
	}
	#endregion

	// 方法
	#region ------------- 方法 -------------


	//绘制
	public void Show()
	{
		var UserName = "";
		// Only null falls back to Account; an empty UserName is kept as the title.
		if (accountObj.UserName != null)
		{
			UserName = accountObj.UserName;
		}
		else {
				UserName = accountObj.Account;
		}

		TopFrameLayout(this, UserName);

		EventHandler<MouseEventArgs> btnBackEvent = delegate (object sender, MouseEventArgs e)
		{
			this.RemoveFromParent();
		};
		btnBack.MouseUpEventHandler += btnBackEvent;

		btnBackFrameLayout.MouseUpEventHandler += btnBackEvent;

		MidFrameLayout(this);

		MidFrameLayoutContent();
	}
	#region 方法 - MidFrameLayoutContent
	public void MidFrameLayoutContent()
	{
		var bodyView = new VerticalRefreshLayout();
		midFrameLayout.AddChidren(bodyView);

		bodyView.BeginHeaderRefreshingAction += async delegate ()
		{
			bodyView.BeginHeaderRefreshing();
			await DoorLockCommonInfo.GetDoorLockAllAcountUserlist(doorLock);
			bodyView.EndHeaderRefreshing();
		};

		// Builds two rows. Index 0 opens the UnLockMethod page; index 1 calls SkipAddLogic with 1,
		// the lock and the account, and hides its divider since it is the last row.
		for (int i = 0; i < 2; i++)
		{
			var frame = new FrameLayout
			{
				Height = Application.GetRealHeight(150),
				BackgroundColor = ZigbeeColor.Current.XMWhite
			};

			bodyView.AddChidren(frame);

			var lockName = new Button
			{
				X = Application.GetRealWidth(58),
				Y = Application.GetRealHeight(58),
				Width = Application.GetRealWidth(743),
				Height = Application.GetRealHeight(58),
				TextColor = ZigbeeColor.Current.XMBlack,
				TextAlignment = TextAlignment.CenterVertical,
				TextSize = 14
			};
			frame.AddChidren(lockName);

			Button btnRight = new Button
			{
				X = Application.GetRealWidth(957),
				Y = Application.GetRealHeight(58),
				Height = Application.GetRealHeight(58),
				Width = Application.GetRealWidth(58),
				UnSelectedImagePath = "Item/RightNext.png",
				SelectedImagePath = "Item/Down.png"
			};

			frame.AddChidren(btnRight);

			// A 1-pixel divider at the bottom edge of the 150-unit row.
			var row = new Button
			{
				Y = (frame.Height - 1),
				X = Application.GetRealWidth(58),
				Width = Application.GetRealWidth(965),
				Height = 1,
				BackgroundColor = ZigbeeColor.Current.XMRowLine,
			};
			frame.AddChidren(row);

			// Copied per iteration because a for-loop variable is shared by all closures, so
			// without the copy both rows would see the final value 2 and go to the linkage branch.
			int currentIndex = i;
			if (i == 0)
			{
				lockName.Text = Language.StringByID(MyInternationalizationString.LockMethod);
			}
			else
			{
				lockName.Text = Language.StringByID(MyInternationalizationString.LinkageEvent);
				row.Visible = false;
			}

			// The same handler goes on the arrow, the frame and the label, so a tap anywhere on
			// the row opens it.
			EventHandler<MouseEventArgs> actionEvent = delegate (object sender, MouseEventArgs e)
			{
				if (currentIndex == 0)
				{
					UnLockMethod mainpage = new UnLockMethod(doorLock, accountObj);
					HomePage.Instance.AddChidren(mainpage);
					HomePage.Instance.PageIndex++;
					mainpage.Show();
				}
				else
				{
					Shared.Phone.Device.Logic.SkipView.SkipAddLogic(1, this.doorLock, this.accountObj);
				}
			};

			btnRight.MouseUpEventHandler += actionEvent;

			frame.MouseUpEventHandler += actionEvent;

			lockName.MouseUpEventHandler += actionEvent;
		}

	}
	#endregion


	#endregion
}
}
