/*
 * Builds a device detail screen whose layout depends on the user's authority number: values 1 and
 * 2 get an editable layout, and any other value gets a read-only one. ShowForm stores the device
 * and room in fields that both layouts and the rename helper read, so it must run before either
 * layout is built. In the editable layout, the icon opens an image picker and saves the chosen
 * path on the device, and the name field renames through DeviceReName. The area row moves the
 * device to another room, and the function type row rewrites the caption under the icon.
 * CloseFormBefore fires FormCloseEvent once before the base close runs.
 */
using System;
using Android.Widget;
using Shared.Common;
using ZigBee.Device;
using Android.Graphics;
using ZXing;
using ZXing.Common;
using Shared.Phone.UserCenter;


namespace Shared.Phone.MainPage
{
	/// <summary>
	/// デバイス詳細
	/// </summary>
	public class DeviceDetailInfoForm : EditorCommonForm
	{		
		#region パブリック変数
		/// <summary>
		/// 画面が閉じた後イベント
		/// </summary>
		public Action FormCloseEvent;
		#endregion

		public void ShowForm(CommonDevice i_device,Room i_room)
		{
			// Stored before either layout is built, because the init methods, the function type
			// rows and DeviceReName all read these fields.
			device = i_device;
			room = i_room;

			SetTitleText (Language.StringByID (R.MyInternationalizationString.FunctionSetting));

			// Authority numbers 1 and 2 pick the editable layout; every other value falls through
			// to the read-only member layout.
			if (UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2) {
				InitMiddleFrameByAdmin ();
			} else {
				InitMiddleFrameByMember ();
			}
		}

		/// <summary>
		/// The content frame fills the body and the editor control supplies the list that receives
		/// the rows; the save button is added straight to the body, outside that list.
		/// </summary>
		void InitMiddleFrameByAdmin()
		{
			ClearBodyFrame ();

			VerticalFrameControl content = new VerticalFrameControl (0);
			content.Height = bodyFrameLayout.Height;
			bodyFrameLayout.AddChidren (content);

			InformationEditorControl editorControl = new InformationEditorControl ();
			// Kept in a field so the function type row methods can append to the same list and
			// read its row spacing.
			listview = editorControl.InitControl (content.frameTable,Language.StringByID (R.MyInternationalizationString.uInfoEditor),1319, true);


			DeviceInfoIconControl btnPic = new DeviceInfoIconControl ();
			btnPic.Y = Application.GetRealHeight(46);
			btnPic.Gravity = Gravity.CenterHorizontal;
			content.frameTable.AddChidren (btnPic);
			btnPic.InitControl (device.DeviceAddr, device.DeviceEpoint);
			btnPic.ButtonClickEvent += delegate (object sender, MouseEventArgs e) {

				SelectLocalDeviceImageForm form = new SelectLocalDeviceImageForm ();
				form.AddForm ();
				// The picker passes its unselected-image path; saving it with IsCustomizeImage set
				// and calling ReSave persists the choice, then RefreshControl redraws the icon.
				form.FinishSelectEvent = delegate (string unSelectedImagePath) {
										
					device.IconPath = unSelectedImagePath;
					device.IsCustomizeImage = true;
					device.ReSave ();

					btnPic.RefreshControl ();
				};
			};

			DeviceEnumInfo enumInfo = LocalDevice.Current.GetDeviceBelongEnumInfo (device);

			NormalViewControl btnBelongType = new NormalViewControl (700,62,true);
			btnBelongType.Y = btnPic.Bottom + Application.GetRealHeight(35);
			btnBelongType.Gravity = Gravity.CenterHorizontal;
			btnBelongType.Text = enumInfo.BeloneText;
			btnBelongType.TextSize = 15;
			btnBelongType.TextAlignment = TextAlignment.Center;
			content.frameTable.AddChidren (btnBelongType);

			string textTip = Language.StringByID (R.MyInternationalizationString.FunctionName);
			string textValue = LocalDevice.Current.GetDeviceEpointName (device);
			// Rows use half the list's row spacing; for example, a spacing of 20 gives 10.
			int rowSpace = listview.rowSpace / 2;
			FrameCaptionInputControl btnNote = new FrameCaptionInputControl (textTip,textValue,rowSpace);
			// Caps the function name input at 48 bytes.
			btnNote.txtInput.MaxByte = 48;
			listview.AddChidren (btnNote);
			btnNote.InitControl ();
			btnNote.AddBottomLine ();
						
			// An emptied field is restored to the current endpoint name, so an empty name is never
			// renamed; a changed name is renamed without closing, and success shows a tip.
			btnNote.txtInput.FinishInputEvent += delegate () {

				string eName = LocalDevice.Current.GetDeviceEpointName (device);
				if (btnNote.Text == string.Empty) {
					btnNote.Text = eName;
				}

				if (eName != btnNote.Text) {
					
					DeviceReName (btnNote.Text,false);
				}
			};

			#region 部屋選択
			#region 部屋で中フィルタしている時、お気に入りの部屋、不要
			// The area row is omitted when the form was opened from a room flagged IsLove; with no
			// room or any other room it is shown.
			if (room == null || !room.IsLove) {
				BelongAreaControl btnBelongArea = new BelongAreaControl (rowSpace);
				listview.AddChidren (btnBelongArea);
				btnBelongArea.InitControl (Language.StringByID (R.MyInternationalizationString.uBelongArea), device);
				btnBelongArea.AddBottomLine ();

				btnBelongArea.SelectRoomEvent += delegate (string roomKeys) {

					// The room field takes the chosen room before the device is moved, so later
					// reads of room see the new selection.
					room = RenvetoRoomLogic.Current.GetRoomById (roomKeys);
					RenvetoRoomLogic.Current.ChangedRoom (device, roomKeys, true);
				};
			}
			#endregion
			#endregion

			textTip = Language.StringByID (R.MyInternationalizationString.BelongDevice);
			textValue = LocalDevice.Current.GetDeviceMacName(device);
			FrameCaptionViewControl btnAddress = new FrameCaptionViewControl (textTip, textValue,rowSpace);
			listview.AddChidren (btnAddress);
			btnAddress.InitControl ();
			btnAddress.AddBottomLine ();

			// The caption control is passed in so a chosen function type can replace its text.
			AddFunctionTypeRowByAdmin(btnBelongType);

			editorControl.FinishInitControl (true,false);
			editorControl = null;

			BottomClickButton btnOK = new BottomClickButton (907);
			btnOK.TextID = R.MyInternationalizationString.uSave;
			bodyFrameLayout.AddChidren (btnOK);
			// Unlike the input handler, saving compares trimmed text; an unchanged name just
			// closes, while a changed one closes only if the rename succeeds, so a failed rename
			// leaves the form open.
			btnOK.ButtonClickEvent += delegate (Button sender, MouseEventArgs e) {

				string eName = LocalDevice.Current.GetDeviceEpointName (device);
				if (btnNote.Text.Trim () == string.Empty) {
					btnNote.Text = eName;
				}

				if (eName != btnNote.Text.Trim ()) {
					
					DeviceReName (btnNote.Text.Trim (),true);
				}
				else
				{
					CloseForm ();
				}
			};
		}

		/// <summary>
		/// Same arrangement as the admin layout, but every row has click status off, the icon has
		/// no click handler and sits lower (92 instead of 46), and there is no save button.
		/// </summary>
		void InitMiddleFrameByMember()
		{
			ClearBodyFrame ();

			VerticalFrameControl content = new VerticalFrameControl (0);
			content.Height = bodyFrameLayout.Height;
			bodyFrameLayout.AddChidren (content);

			InformationEditorControl editorControl = new InformationEditorControl ();
			listview = editorControl.InitControl (content.frameTable,Language.StringByID (R.MyInternationalizationString.uInfoEditor),1319, true);

			DeviceInfoIconControl btnPic = new DeviceInfoIconControl ();
			btnPic.Y = Application.GetRealHeight(92);
			btnPic.Gravity = Gravity.CenterHorizontal;
			content.frameTable.AddChidren (btnPic);
			btnPic.InitControl (device.DeviceAddr, device.DeviceEpoint);

			DeviceEnumInfo enumInfo = LocalDevice.Current.GetDeviceBelongEnumInfo (device);

			NormalViewControl btnBelongType = new NormalViewControl (700,62,true);
			btnBelongType.Y = btnPic.Bottom + Application.GetRealHeight(35);
			btnBelongType.Gravity = Gravity.CenterHorizontal;
			btnBelongType.Text = enumInfo.BeloneText;
			btnBelongType.TextSize = 15;
			btnBelongType.TextAlignment = TextAlignment.Center;
			content.frameTable.AddChidren (btnBelongType);

			string textTip = Language.StringByID (R.MyInternationalizationString.FunctionName);
			string textValue = LocalDevice.Current.GetDeviceEpointName (device);
			int rowSpace = listview.rowSpace / 2;
			FrameCaptionViewControl btnNote = new FrameCaptionViewControl (textTip,textValue,rowSpace);
			btnNote.UseClickStatu = false;
			listview.AddChidren (btnNote);
			btnNote.InitControl ();
			btnNote.AddBottomLine ();

			// Same rule as the editable layout: the area row is hidden only for a room flagged
			// IsLove.
			if (room == null || !room.IsLove) {				

				textTip = Language.StringByID (R.MyInternationalizationString.uBelongArea);
				textValue = RenvetoRoomLogic.Current.GetRoomNameByDevice (device);
				FrameCaptionViewControl btnBelongArea = new FrameCaptionViewControl (textTip, textValue,rowSpace);
				btnBelongArea.UseClickStatu = false;
				listview.AddChidren (btnBelongArea);
				btnBelongArea.InitControl ();
				btnBelongArea.AddBottomLine ();
			}

			textTip = Language.StringByID (R.MyInternationalizationString.BelongDevice);
			textValue = LocalDevice.Current.GetDeviceMacName(device);
			FrameCaptionViewControl btnAddress = new FrameCaptionViewControl (textTip, textValue,rowSpace);
			btnAddress.UseClickStatu = false;
			listview.AddChidren (btnAddress);
			btnAddress.InitControl ();
			btnAddress.AddBottomLine ();

			AddFunctionTypeRowByMember();

			editorControl.FinishInitControl (true,false);
			editorControl = null;
		}

		CommonDevice device;
		Room room;
		FrameListControl listview;

		/// <summary>
		/// The row is added only when CanShowRow is true; otherwise the caption keeps the text
		/// taken from the enum info.
		/// </summary>
		void AddFunctionTypeRowByAdmin(NormalViewControl btnBelongType)
		{
			DeviceFunctionTypeRowControl rowFunction = new DeviceFunctionTypeRowControl (device,listview.rowSpace / 2);
			if (rowFunction.CanShowRow) {
				listview.AddChidren (rowFunction);
				rowFunction.InitControl ();
				rowFunction.AddBottomLine ();

				rowFunction.FinishSelectEvent += delegate(int index) {
					btnBelongType.Text = rowFunction.Text;
				};
			} 
		}

		void AddFunctionTypeRowByMember()
		{
			DeviceFunctionTypeRowControl rowFunction = new DeviceFunctionTypeRowControl (device,listview.rowSpace / 2);
			if (rowFunction.CanShowRow) {
				// Disabling selection keeps members from changing the function type.
				rowFunction.SetCanSelect = false;
				listview.AddChidren (rowFunction);
				rowFunction.InitControl ();
				rowFunction.AddBottomLine ();
			} 
		}

		/// <summary>
		/// Renames with errors shown to the user; on failure it returns and the form stays open.
		/// closeForm true, from the save button, closes the form; false, from finishing input,
		/// shows a success tip instead.
		/// </summary>
		void DeviceReName(string i_deviceName,bool closeForm)
		{
			string reName = i_deviceName.Trim();

			bool rt = LocalDevice.Current.ReName (device, reName, ShowErrorMode.YES);
			if (!rt) {
				return;
			}
			if (closeForm) {
				CloseForm ();
			} else {
				string text = Language.StringByID (R.MyInternationalizationString.uDeviceReNoteSuccess);
				ShowMassage (ShowMsgType.Tip,text);
			}
		}

		/// <summary>
		/// The handler is cleared after firing, so it runs at most once even if closing happens
		/// again; the base close runs afterwards.
		/// </summary>
		public override void CloseFormBefore ()
		{
			if (FormCloseEvent != null) {
				FormCloseEvent ();
				FormCloseEvent = null;
			}
			base.CloseFormBefore ();
		}
	}
}
