namespace Shared.Phone.UserCenter.DoorLock
{
    /// <summary>
    /// 用户中心的公共定义
    /// </summary>
    public class UserCenterBase
    {
        /// <summary>
        /// 账号的权限(UserInformation.AuthorityNo的值)
        /// </summary>
        public enum NumberRoot
        {
            /// <summary>
            /// 主账号(住宅的拥有者)
            /// </summary>
            Main = 1
        }
    }
}
