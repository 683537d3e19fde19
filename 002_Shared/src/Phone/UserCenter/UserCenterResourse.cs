/*
 * Holds app-wide static state for the user-center pages. It keeps a cache of forms by ID, the
 * current form ID, a list of form IDs for going back, shared user-info and option objects, and a
 * gateway test dictionary that starts null and must be assigned before use. Every member is
 * static, so all pages share the same instances.
 */
using System.Collections.Generic;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    public class UserCenterResourse
    {
        /// <summary>
        /// 数据库加密密匙(长度:8位50个字节)
        /// </summary>
        public const string FileEncryptKey = "KEY_HERE";

        /// <summary>
        /// A single backslash, written as a verbatim string.
        /// </summary>
        public const string slash = @"\";

        /// <summary>
        /// A single double-quote character.
        /// </summary>
        public const string douMarks = "\"";

        /// <summary>
        /// 窗体资源缓存
        /// </summary>
        public static Dictionary<string, CommonFormBase> DicActionForm = new Dictionary<string, CommonFormBase>();
        /// <summary>
        /// 当前页面ID用于回退时关闭窗体
        /// </summary>
        public static string NowActionFormID = string.Empty;
        /// <summary>
        /// 为了解决导航在移动端不能回退的bug
        /// </summary>
        public static List<string> listActionFormId = new List<string>();
        /// <summary>
        /// 临时存储页面跳转参数
        /// </summary>
        public static UserInformation UserInfo = new UserInformation();
        /// <summary>
        /// 选项条件参数
        /// </summary>
        public static AccountOptionClass AccountOption = new AccountOptionClass();
        /// <summary>
        /// 居民选项参数
        /// </summary>
        public static ResidenceOptionClass ResidenceOption = new ResidenceOptionClass();
        /// <summary>
        /// 隐藏参数
        /// </summary>
        public static HideOptionInfo HideOption = new HideOptionInfo();

        /// <summary>
        /// 网关接收测试
        /// </summary>
        public static Dictionary<string, ZbGateway> DicReceiveGatewayTest = null;
    }
}
