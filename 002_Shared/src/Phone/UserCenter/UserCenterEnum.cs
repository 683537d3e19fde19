namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 是否显示错误信息
    /// </summary>
    public enum ShowErrorMode
    {
        /// <summary>
        /// 不显示
        /// </summary>
        NO = 0,
        /// <summary>
        /// 显示
        /// </summary>
        YES = 1
    }

    /// <summary>
    /// 关闭进度条时是否显示重新加载的界面
    /// </summary>
    public enum ShowReLoadMode
    {
        /// <summary>
        /// 不显示
        /// </summary>
        NO = 0,
        /// <summary>
        /// 显示
        /// </summary>
        YES = 1
    }

    /// <summary>
    /// 是否写log
    /// </summary>
    public enum WriteLogMode
    {
        /// <summary>
        /// 不写
        /// </summary>
        NO = 0,
        /// <summary>
        /// 写
        /// </summary>
        YES = 1
    }

    /// <summary>
    /// 信息框的类型(ShowMsgControl)
    /// </summary>
    public enum ShowMsgType
    {
        /// <summary>
        /// 普通提示(一个按键)
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 错误提示(一个按键)
        /// </summary>
        Error,
        /// <summary>
        /// 确认框(确认与取消两个按键)
        /// </summary>
        Confirm,
        /// <summary>
        /// 提醒(一个按键)
        /// </summary>
        Remind,
        /// <summary>
        /// 2秒后自动消失的Tip
        /// </summary>
        Tip
    }

    /// <summary>
    /// 设备上报的命令区分(RenvetoGatewayReceiveLogic按它分发给界面的回调)
    /// </summary>
    public enum ReceiveComandDiv
    {
        /// <summary>
        /// 设备属性上报
        /// </summary>
        A设备属性上报 = 0,
        /// <summary>
        /// 传感器上报
        /// </summary>
        A传感器上报,
        /// <summary>
        /// 设备在线上报
        /// </summary>
        A设备在线上报,
        /// <summary>
        /// 节点控制反馈
        /// </summary>
        A节点控制反馈
    }

    /// <summary>
    /// 选择状态
    /// </summary>
    public enum StatuMode
    {
        /// <summary>
        /// 未选择
        /// </summary>
        UN_SELECT = 0,
        /// <summary>
        /// 选择
        /// </summary>
        SELECT = 1
    }

    /// <summary>
    /// 子控件绑定模式(FrameLayoutStatuControl.AddChidren)
    /// </summary>
    public enum ChidrenBindMode
    {
        /// <summary>
        /// 绑定父控件的点击事件
        /// </summary>
        BindEvent = 0,
        /// <summary>
        /// 不绑定
        /// </summary>
        NotBind = 1
    }

    /// <summary>
    /// 布防模式，AtHome与RemoveHome的值是网关的模式ID(ModeId)
    /// </summary>
    public enum GarrisonMode
    {
        /// <summary>
        /// 无(未布防或获取失败)
        /// </summary>
        None = 0,
        /// <summary>
        /// 在家布防
        /// </summary>
        AtHome = 1,
        /// <summary>
        /// 离家布防
        /// </summary>
        RemoveHome = 2,
        /// <summary>
        /// 撤防
        /// </summary>
        RemoveGarrison = 3
    }

    /// <summary>
    /// 安防记录的类型
    /// </summary>
    public enum SafeguardAlarmType
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 在家布防
        /// </summary>
        AtHome = 1,
        /// <summary>
        /// 离家布防
        /// </summary>
        RemoveHome = 2,
        /// <summary>
        /// 撤防
        /// </summary>
        RemoveGarrison = 3,
        /// <summary>
        /// 传感器报警
        /// </summary>
        Sensor = 4
    }

    /// <summary>
    /// 升级状态，按升级的先后排列(下载在前，安装在后；同一步骤的Ready小于Updating)
    /// </summary>
    public enum UpdateStatuMode
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 等待中(已加入升级队列)
        /// </summary>
        Wait,
        /// <summary>
        /// 升级开始
        /// </summary>
        Action,
        /// <summary>
        /// 虚拟驱动下载中
        /// </summary>
        VirtualDownLoad,
        /// <summary>
        /// 虚拟驱动下载失败
        /// </summary>
        VirtualDownLoadFail,
        /// <summary>
        /// 协调器下载中
        /// </summary>
        CoordinatorDownLoad,
        /// <summary>
        /// 协调器下载失败
        /// </summary>
        CoordinatorDownLoadFail,
        /// <summary>
        /// 网关下载中
        /// </summary>
        GatewayDownLoad,
        /// <summary>
        /// 网关下载失败
        /// </summary>
        GatewayDownLoadFail,
        /// <summary>
        /// 设备下载中
        /// </summary>
        DeviceDownLoad,
        /// <summary>
        /// 设备下载失败
        /// </summary>
        DeviceDownLoadFail,
        /// <summary>
        /// 虚拟驱动准备安装
        /// </summary>
        VirtualUpdateReady,
        /// <summary>
        /// 虚拟驱动安装中
        /// </summary>
        VirtualUpdating,
        /// <summary>
        /// 虚拟驱动安装失败
        /// </summary>
        VirtualUpdateFail,
        /// <summary>
        /// 协调器准备安装
        /// </summary>
        CoordinatorUpdateReady,
        /// <summary>
        /// 协调器安装中
        /// </summary>
        CoordinatorUpdating,
        /// <summary>
        /// 协调器安装失败
        /// </summary>
        CoordinatorUpdateFail,
        /// <summary>
        /// 网关准备安装
        /// </summary>
        GatewayUpdateReady,
        /// <summary>
        /// 网关安装中
        /// </summary>
        GatewayUpdating,
        /// <summary>
        /// 网关安装失败
        /// </summary>
        GatewayUpdateFail,
        /// <summary>
        /// 设备准备安装
        /// </summary>
        DeviceUpdateReady,
        /// <summary>
        /// 设备安装中
        /// </summary>
        DeviceUpdating,
        /// <summary>
        /// 设备安装失败
        /// </summary>
        DeviceUpdateFail,
        /// <summary>
        /// 升级成功
        /// </summary>
        UpdateSuccess,
        /// <summary>
        /// 升级结束
        /// </summary>
        UpdateFinish
    }

    /// <summary>
    /// 网关的连接方式
    /// </summary>
    public enum GatewayConnectMode
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 局域网(WIFI)
        /// </summary>
        WIFI,
        /// <summary>
        /// 远程
        /// </summary>
        Remote
    }

    /// <summary>
    /// 访问云端的身份
    /// </summary>
    public enum HttpConnectMode
    {
        /// <summary>
        /// 普通账号
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 管理员(经销商)
        /// </summary>
        Admin
    }

    /// <summary>
    /// 固件的大类
    /// </summary>
    public enum FirmwareLevelType
    {
        /// <summary>
        /// 网关Linux
        /// </summary>
        Linux = 0,
        /// <summary>
        /// 协调器
        /// </summary>
        A协调器,
        /// <summary>
        /// 虚拟驱动
        /// </summary>
        A虚拟驱动,
        /// <summary>
        /// 设备
        /// </summary>
        A设备
    }
}
