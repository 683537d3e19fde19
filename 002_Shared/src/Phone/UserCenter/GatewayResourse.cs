/*
 * Two static gateway ids shared across screens, the currently selected one and the last used one,
 * both empty until assigned.
 */
namespace Shared.Phone.UserCenter
{
    public class GatewayResourse
    {
        /// <summary>
        /// 当前界面选择的主机
        /// </summary>
        public static string NowSelectGatewayId = string.Empty;
        /// <summary>
        /// 记录上次使用主机使用的主机记录
        /// </summary>
        public static string AppOldSelectGatewayId = string.Empty;
    }
}
