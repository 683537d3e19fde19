/*
 * Creates a six-digit temporary entry code, registers it with the video intercom server and shows
 * it on a page as a masked text field and a QR code. IniTempPassword puts the shared
 * VideoMachine.tempPassword settings and the new code into a JSON POST to the setdynamicpwd
 * endpoint. It stores the result in the static Password, which Show reads for both the text field
 * and the QR image. A non-zero resCode replaces the code with a fixed failure text.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Shared.Phone.UserCenter;
using Shared.Phone.Device.VideoIntercom;
using Android.Text;
using Android.Graphics.Drawables;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using System.IO;
using Shared.Common;
using Shared.Phone.Device.Logic;

namespace Shared.Phone.Device.VideoIntercom
{
	/// <summary>
	/// Settings for one temporary code request. IniTempPassword sends these fields as JSON,
	/// overwrites Code with a fresh value, and sends a timestamp from GetTomorrowTimeStamp instead
	/// of Timestamp.
	/// </summary>
	public class TempPassword
	{
		public string CommunityID;
		public string FromTime;
		public string ValidTime;
		public string Unitno;
		public string Roomno;
		public string Code;
		public string UserKey;
		public string Timestamp;
		public string SecretKey;
		/// <summary>
		/// Defaults sent as the request's method and numTimes values.
		/// </summary>
		public string Method = "setdynamicpwd";
		public string NumTimes = "2";

	}

  public class TempQRCode : CommonFormBase
  {
		
		public TempQRCode()
		{

		}
		
		/// <summary>
		/// Shared by all instances; holds the last code or failure text for display.
		/// </summary>
		private static string Password = "";
	    /// <summary>
	    /// Masks the field while the button is selected.
	    /// </summary>
	    private void updateState(Button btn, EditText editText)
		{
			editText.SecureTextEntry = btn.IsSelected;
		}
		private static async void IniTempPassword()
		{

			VideoMachine.tempPassword.Code = getCode();
			var pwd = VideoMachine.tempPassword.Code;


			JObject JsonObj = new JObject();
			JsonObj.Add("communityID", VideoMachine.tempPassword.CommunityID);
			JsonObj.Add("fromTime", VideoMachine.tempPassword.FromTime);
			JsonObj.Add("validTime", VideoMachine.tempPassword.ValidTime);
			JsonObj.Add("unitno", VideoMachine.tempPassword.Unitno);
			JsonObj.Add("roomno", VideoMachine.tempPassword.Roomno);
			JsonObj.Add("code", pwd);
			JsonObj.Add("userKey", VideoMachine.tempPassword.UserKey);
			JsonObj.Add("timestamp", VideoMachine.GetTomorrowTimeStamp());
			JsonObj.Add("secretKey", VideoMachine.tempPassword.SecretKey);
			JsonObj.Add("method", VideoMachine.tempPassword.Method);
			JsonObj.Add("numTimes", VideoMachine.tempPassword.NumTimes);
			string url = VideoMachine.VideoIntercomServerAddress + "/api.php/Device/setdynamicpwd";
			var json = await Send.HttpWebRequest(url,JsonObj.ToString(),"POST");
			// An empty response keeps the generated code; a parse error or a missing resCode is
			// caught and also keeps it; only a non-zero resCode swaps in the failure text.
			if (!string.IsNullOrEmpty(json))
			{
				try
				{
					var J_root = JObject.Parse(json);
					if (null != J_root)
					{
						var resCode = J_root["resCode"].ToString();
						if (resCode != "0")
						{
							pwd = "创建失败";
						}
					}
				}
				catch
				{

				}
			}
			Password = pwd;
		}
		
		/// <summary>
		/// Builds six random decimal digits from a cryptographic generator. Bytes 250 to 255 are
		/// drawn again so that byte % 10 is uniform, because 0 to 249 hold each digit exactly 25
		/// times; e.g. byte 137 gives digit 7.
		/// </summary>
		private static string getCode()
		{
			string key = "";
			using (var rand = System.Security.Cryptography.RandomNumberGenerator.Create())
			{
				var buffer = new byte[1];
				for (int i = 0; i < 6; i++)
				{
					do
					{
						rand.GetBytes(buffer);
					}
					while (buffer[0] >= 250);
					key += (buffer[0] % 10).ToString();
				}
			}
			return key;
		}

		public void Show()
		{
			IniTempPassword();
			var topView = new Logic.TopView();
			AddChidren(topView.TopRowView());
			topView.toptitleNameBtn.Text = "二维码/临时密码";
			topView.clickBtn.MouseDownEventHandler += (sender, e) =>
			{
				RemoveFromParent();
			};

			FrameLayout tempPwdFrame = new FrameLayout();
			tempPwdFrame.Radius = (uint)Application.GetRealHeight(37);
			tempPwdFrame.Y = Application.GetRealHeight(380);
			tempPwdFrame.Height = Application.GetRealWidth(481);
			tempPwdFrame.Width = Application.GetRealWidth(850);
			tempPwdFrame.Gravity = Gravity.CenterHorizontal;
			AddChidren(tempPwdFrame);

			ImageView tempPwdBackground = new ImageView();
			tempPwdBackground.ImagePath = "Video/VideoTempPwdBackground.png";
			tempPwdFrame.AddChidren(tempPwdBackground);

			TextView tempHint = new TextView();
			tempHint.Text = "临时密码";
			tempHint.Gravity = Gravity.CenterHorizontal;

			tempHint.TextSize = 15;
			tempHint.Height = Application.GetRealWidth(49);
			tempHint.Y = Application.GetRealHeight(161);
			tempHint.TextColor = ZigbeeColor.Current.LogicTextBlackColor;
			tempPwdFrame.AddChidren(tempHint);

			EditText tempPwdText = new EditText();
			tempPwdText.Text = Password;
			tempPwdText.TextSize = 23;

			tempPwdText.Height = Application.GetRealWidth(92);
			tempPwdText.TextColor = (ZigbeeColor.Current.XMOrange);
			tempPwdText.Y = tempHint.Bottom + Application.GetRealHeight(23);
			tempPwdText.Enable = false;
			tempPwdText.TextAlignment = TextAlignment.Center;
			tempPwdFrame.AddChidren(tempPwdText);

			Button hideBtn = new Button();
			hideBtn.Height = Application.GetRealWidth(92);
			hideBtn.Width = Application.GetRealWidth(92);
			hideBtn.UnSelectedImagePath = "Account/UnhidePwd.png";
			hideBtn.SelectedImagePath = "Account/HidePwd.png";
			hideBtn.Y = tempPwdText.Y + Application.GetRealWidth(10);
			hideBtn.X = Application.GetRealWidth(550);
			// Starts selected, so updateState masks the code before the first tap; each tap flips
			// the selection and the masking.
			hideBtn.IsSelected = true;
			tempPwdFrame.AddChidren(hideBtn);

			hideBtn.MouseUpEventHandler += (sender, e) =>
			{
				hideBtn.IsSelected = !hideBtn.IsSelected;
				updateState(hideBtn, tempPwdText);
			};

			updateState(hideBtn, tempPwdText);

			FrameLayout QRCodeFrame = new FrameLayout();
			QRCodeFrame.Width = Application.GetRealWidth(850);
			QRCodeFrame.Height = Application.GetRealWidth(657);
			QRCodeFrame.Y = tempPwdFrame.Bottom + Application.GetRealHeight(58);
			QRCodeFrame.Gravity = Gravity.CenterHorizontal;
			AddChidren(QRCodeFrame);

			ImageView QRCodeBackground = new ImageView();
			QRCodeBackground.ImagePath = "Video/VideoQRCodeBackground.png";
			QRCodeFrame.AddChidren(QRCodeBackground);

			// The QR image is generated from Password at 358 by 358 design units and centred in
			// its frame; the second Gravity assignment replaces the first.
			var picImageView = new PicViewControl(Application.GetRealWidth(358), Application.GetRealWidth(358),false);
			picImageView.ImageBytes = QRCode.BytesFromText(Password, Application.GetRealWidth(358), Application.GetRealWidth(358));
			picImageView.Gravity = Gravity.CenterHorizontal;
			picImageView.Y = 0;
			picImageView.Gravity = Gravity.Center;
			QRCodeFrame.AddChidren(picImageView);
		}
  }
}
