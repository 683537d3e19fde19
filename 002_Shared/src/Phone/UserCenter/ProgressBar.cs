/*
 * Wraps the shared CommonPage.Loading view as a global loading indicator whose text can show a
 * percentage. All state is static and shared by every caller: a running total measured against
 * Max, flags that suppress showing, closing or text updates, and a suffix added to every text. UI
 * work is queued through RunMain, while the counters change on the calling thread. Close leaves
 * Max at zero, so SetMaxValue must be called before the numeric SetValue overloads.
 */
using Shared.Common;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 全局进度条（包含大转圈）
    /// </summary>
    public class ProgressBar
    {
        /// <summary>
        /// Denominator of the percentage. Starts at 100 and is set to zero by Close.
        /// </summary>
        private static decimal Max = 100;
        private static decimal m_value = 0;
        /// <summary>
        /// While set, Show does nothing; it is cleared only when Close actually hides the
        /// indicator.
        /// </summary>
        private static bool notShow = false;
        private static bool notClose = false;
        private static bool notSetValue = false;
        private static string appendText = string.Empty;

        /// <summary>
        /// 展示进度
        /// </summary>
        /// <param name="text"></param>
        public static void Show(string text = "")
        {
            // Restarts the running total but keeps Max.
            m_value = 0;
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                // An indicator that is already visible is not restarted, so its current text
                // stays.
                if (CommonPage.Loading.Visible == false && !notShow)
                {
                    CommonPage.Loading.Start(text);
                }
            }, ShowErrorMode.NO);
        }
        /// <summary>
        /// 关闭进度条
        /// </summary>
        public static void Close(bool coerce = false)
        {
            m_value = 0;
            Max = 0;

            // coerce overrides an earlier SetCloseBarFlag(true) so that this call can hide the
            // indicator.
            if (coerce)
                notClose = false;

            RenvetoThreadLogic.Current.RunMain(() =>
            {
                if (CommonPage.Loading.Visible == true && !notClose)
                {
                    CommonPage.Loading.Hide();
                    // Flags are reset only when the hide really happens; if nothing was visible,
                    // they keep their values.
                    notShow = false;
                    notClose = false;
                    notSetValue = false;
                }
            }, ShowErrorMode.NO);
        }

        /// <summary>
        /// 设置进度条的值
        /// </summary>
        /// <param name="text"></param>
        public static void SetValue(decimal value)
        {
            // Values add up across calls. For example, Max 8 and three SetValue(1) calls give
            // 3/8*100 = 37.5, truncated to 37%. Totals above Max stay at 100%.
            m_value += value;
            int now = (int)(m_value / Max * 100);
            if (now > 100)
            {
                now = 100;
            }
            SetValue(now.ToString() + "%");
        }
        /// <summary>
        /// 设置进度条的值
        /// </summary>
        /// <param name="text"></param>
        public static void SetValue(decimal value, string text)
        {
            m_value += value;
            int now = (int)(m_value / Max * 100);
            if (now > 100)
            {
                now = 100;
            }
            SetValue(now.ToString() + "% " + text);
        }
        /// <summary>
        /// 设置进度条的值
        /// </summary>
        /// <param name="text"></param>
        public static void SetValue(string text)
        {
            // When suppressed, the numeric overloads still advance the total; only the shown text
            // is left alone.
            if (notSetValue)
                return;
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                CommonPage.Loading.Text = text + appendText;
            }, ShowErrorMode.NO);
        }
        /// <summary>
        /// 设置进度条的最大值
        /// </summary>
        /// <param name="text"></param>
        public static void SetMaxValue(decimal maxValue)
        {
            Max = maxValue;
        }
        /// <summary>
        /// 允许加载框不显示，用于让一些加载框只显示一次（如登录框）
        /// </summary>
        /// <param name="i_notShow"></param>
        public static void SetShowBarFlag(bool i_notShow)
        {
            notShow = i_notShow;
        }

        /// <summary>
        /// 允许加载框不关闭，用于让一些加载框只显示一次（如登录框）
        /// </summary>
        /// <param name="i_notClose"></param>
        public static void SetCloseBarFlag(bool i_notClose)
        {
            notClose = i_notClose;
        }
        /// <summary>
        /// 设置加载进度
        /// </summary>
        /// <param name="i_notSetvalue"></param>
        public static void SetSetValueFlag(bool i_notSetvalue)
        {
            notSetValue = i_notSetvalue;
        }

        public static void SetAppendText(string i_text)
        {
            appendText = i_text;
            // A non-empty suffix gets a leading space; an empty one clears the suffix.
            if (appendText != string.Empty)
                appendText = " " + appendText;
        }
    }
}
