namespace Shared.Phone.UserCenter.GatewayAdd
{
    /// <summary>
    /// 搜索到的网关的绑定状态
    /// </summary>
    public enum GatewayBindMode
    {
        /// <summary>
        /// 没有绑定住宅(或者属于当前住宅,但本地还没有它)
        /// </summary>
        First = 0,
        /// <summary>
        /// 已经绑定了当前住宅,本地也有它
        /// </summary>
        Binded = 1,
        /// <summary>
        /// 已经绑定了别的住宅
        /// </summary>
        BindAgain = 2
    }
}
