namespace Shared.R
{
	/// <summary>
	/// The same text keys as MyInternationalizationString, for screens that name them as R.ID.X.
	/// </summary>
	public class ID : MyInternationalizationString
	{
	}

	/// <summary>
	/// The same text keys as MyInternationalizationString, for screens that name them as R.@string.X.
	/// </summary>
	public class @string : MyInternationalizationString
	{
	}

	/// <summary>
	/// The same text keys as MyInternationalizationString, for screens that name them as R.UserCenter.X.
	/// </summary>
	public class UserCenter : MyInternationalizationString
	{
	}

	/// <summary>
	/// The same text keys as MyInternationalizationString, for screens that name them as R.MyAccount.X.
	/// </summary>
	public class MyAccount : MyInternationalizationString
	{
	}

	/// <summary>
	/// Text keys that screens name as (int)R.StringKey.X; each one is the MyInternationalizationString
	/// field of the same name.
	/// </summary>
	public enum StringKey
	{
		与原密码不能相同 = MyInternationalizationString.与原密码不能相同,
		二级密码尝试过多 = MyInternationalizationString.二级密码尝试过多,
		以前二区密过错误再输 = MyInternationalizationString.以前二区密过错误再输,
		修改二级密码 = MyInternationalizationString.修改二级密码,
		修改手势密码 = MyInternationalizationString.修改手势密码,
		发送 = MyInternationalizationString.发送,
		密码错误重新输入 = MyInternationalizationString.密码错误重新输入,
		必须不小于个点 = MyInternationalizationString.必须不小于个点,
		忘记二级密码 = MyInternationalizationString.忘记二级密码,
		忘记密码 = MyInternationalizationString.忘记密码,
		绘制图案密码 = MyInternationalizationString.绘制图案密码,
		设置洞洞六手势密码 = MyInternationalizationString.设置洞洞六手势密码,
		请先验证以前的二级密码 = MyInternationalizationString.请先验证以前的二级密码,
		请再次输入 = MyInternationalizationString.请再次输入,
		请输入二级密码 = MyInternationalizationString.请输入二级密码,
		请输入新的二级密码 = MyInternationalizationString.请输入新的二级密码,
		请输入验证码 = MyInternationalizationString.请输入验证码,
		输入密码不一致 = MyInternationalizationString.输入密码不一致,
		重发 = MyInternationalizationString.重发,
		验证图案密码 = MyInternationalizationString.验证图案密码,
		验证码错误 = MyInternationalizationString.验证码错误,
	}
}
