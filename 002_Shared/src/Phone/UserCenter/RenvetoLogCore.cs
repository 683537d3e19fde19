namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// log的公共定义
    /// </summary>
    public class RenvetoLogCore
    {
        /// <summary>
        /// log的等级，值就是RenvetoLogLogic.WriteLog的div
        /// </summary>
        public static class EnumLogLevel
        {
            /// <summary>
            /// 1:log文件(操作记录，DetailedLog打开时才写)
            /// </summary>
            public const int PrintParameter = 1;
        }
    }
}
