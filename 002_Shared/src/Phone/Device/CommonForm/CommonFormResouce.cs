/*
 * Wraps the account endpoints for login, registration, password reset and code checks, and adds
 * small display helpers and shared layout constants. Each request method serializes its argument
 * with Json.NET and encodes it as UTF-8. It then passes the bytes and an endpoint path to
 * CommonPage.Instance.RequestHttpsZigbeeAsync and returns that call's ResponsePack, or null if
 * anything throws. GetSwitchStatu and GetTimeString build localized text through
 * Language.StringByID. ShowTip pops a short-lived tip on the main page.
 */
using System.Text;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.ResponseEntity;
using static Shared.Common.SendDataToServer;
using ZigBee.Device;
using Shared.Phone.UserCenter;

namespace Shared.Phone.Device.CommonForm
{
	public class CommonFormResouce
	{
		public const int AppRealWidth = 1080;
		public const int TextSize = 14;
		public const int TextSize_Selected = 16;
		public const int loginTextSize = 12;
		public const int PlaceHolderTextSize = 14;
		public const int Row_Height = 138;
		public const int Row_Width = 884;
		public const int Row_X = 29;
		public const int X_Left = 58;
		public const int BigFormRadius = 17;
		public const int TopFrameLayout_Height = 184;
		public const int TopStatuFrameLayout_Height = 74;
		public const int Topview_Height = 110;
		public const int TopTitle_TextSize = 17;
		public const int TopTitle_Width = 580; 

		/// <summary>
		/// 发送登录验证码
		/// </summary>
		/// <param name="loginSendVerCodeObj"></param>
		/// <returns></returns>
		public static ResponsePack LoginSendVerCode(LoginSendVerCodeObj loginSendVerCodeObj)
		{
			// An exception from serialization or from the request is swallowed, so callers get
			// null and must treat it as a failed request. Every request method below repeats this
			// pattern.
			try
			{
				var result = CommonPage.Instance.RequestHttpsZigbeeAsync("ZigbeeUsers/LoginSendVerCode", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(loginSendVerCodeObj)),5);
				return result;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// 用验证码登录
		/// </summary>
		/// <param name="loginValidCodeOBJ"></param>
		/// <returns></returns>
		public static ResponsePack LoginByCode(LoginValidCodeOBJ loginValidCodeOBJ)
		{
			try
			{
				var result = CommonPage.Instance.RequestHttpsZigbeeAsync("ZigbeeUsers/LoginValidCode", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(loginValidCodeOBJ)),5);
				return result;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// 注册账号，发送验证码
		/// </summary>
		/// <param name="registerAccountObj"></param>
		/// <returns></returns>
		public static ResponsePack RegisterSendVerCode(RegisterSendVerCodeObj registerAccountObj)
		{
			try
			{
				var result = CommonPage.Instance.RequestHttpsZigbeeAsync("ZigbeeUsers/RegisterSendVerCode", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(registerAccountObj)),5);
				return result;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// 验证验证码并注册
		/// </summary>
		/// <param name="registerAccountObj"></param>
		/// <returns></returns>
		public static ResponsePack Register(RegisterAccountObj registerAccountObj)
		{
			try
			{
				var result = CommonPage.Instance.RequestHttpsZigbeeAsync("ZigbeeUsers/ValidataCodeAndRegisterAccount", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(registerAccountObj)),5);
				return result;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// 忘记密码，重置密码
		/// </summary>
		/// <param name="resetPasswordObj"></param>
		/// <returns></returns>
		public static ResponsePack ResetPassword(ResetPasswordObj resetPasswordObj)
		{
			try
			{
				var result = CommonPage.Instance.RequestHttpsZigbeeAsync("ZigbeeUsers/ResetPassword", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(resetPasswordObj)),5);
				return result;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// 验证验证码
		/// </summary>
		/// <param name="validatorCodeObj"></param>
		/// <returns></returns>
		public static ResponsePack ValidatorCode(ValidatorCodeObj validatorCodeObj)
		{
			try
			{
				var result = CommonPage.Instance.RequestHttpsZigbeeAsync("ZigbeeUsers/ValidatorCode", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(validatorCodeObj)),5);
				return result;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// 获取开关状态
		/// </summary>
		/// <returns></returns>
		public static string GetSwitchStatu(bool statu)
		{
			// Builds the localized word for Current, then " : ", then Open for true or Close for
			// false.
			if(statu)
			{
				return Language.StringByID(R.MyInternationalizationString.Current) + " : " + Language.StringByID (R.MyInternationalizationString.Open);
			}
			else
			{
				return Language.StringByID(R.MyInternationalizationString.Current) + " : " + Language.StringByID(R.MyInternationalizationString.Close);
			}
		}

		/// <summary>
		/// 把秒转换成时分秒文本
		/// </summary>
		/// <returns>The time string.</returns>
		/// <param name="second">Second.</param>
		public static string GetTimeString(int second)
		{
			// Zero seconds returns null rather than text, so callers must check for null before
			// displaying the result.
			if (second == 0)
				return null;
			string mS = string.Empty;
			// Splits the total into parts. For 3725, h = 1, min = 125 / 60 = 2 and sec = 5, and
			// the hour, minute and second texts are joined in that order.
			int h = second / 3600;
			int min = (second % 3600) / 60;
			int sec = second % 60;
			// Zero parts are dropped only after the leading unit. 3600 gives just the hour text
			// and 65 gives minutes and seconds. Under a minute the seconds text is returned even
			// when it is zero or below, for example 45.
			if (h > 0)
			{
				mS += string.Format( "{0}{1}", h , Language.StringByID(R.MyInternationalizationString.Hour));
				if (min > 0)
				{
					mS += string.Format("{0}{1}" , min , Language.StringByID(R.MyInternationalizationString.Minute));
				}
				if (sec > 0)
				{
					mS += string.Format("{0}{1}" , sec , Language.StringByID(R.MyInternationalizationString.Second));
				}
				return mS;
			}
			else if (min > 0)
			{
				mS += string.Format("{0}{1}" , min , Language.StringByID(R.MyInternationalizationString.Minute));
				if (sec > 0)
				{
					mS += string.Format("{0}{1}" , sec , Language.StringByID(R.MyInternationalizationString.Second));
				}
				return mS;
			}
			else {
				return string.Format("{0}{1}" , sec , Language.StringByID(R.MyInternationalizationString.Second));
			}
		}

		public static void ShowTip(string msg)
		{
			// Marshals to the main thread, so callers on worker threads can use it, for example
			// after one of the request methods above. The tip points to the bottom, has a
			// CloseTime of 2 and shows over CommonPage.Instance.
			Application.RunOnMainThread (()=>{
				Tip tip = new Tip ();
				tip.Direction = AMPopTipDirection.Bottom;
				tip.CloseTime = 2;
				tip.Text = msg;
				tip.Show (CommonPage.Instance);
			});

		}
	}
}
