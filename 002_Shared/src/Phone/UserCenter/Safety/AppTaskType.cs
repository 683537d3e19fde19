namespace Shared.Phone.UserCenter.Safety
{
    /// <summary>
    /// 报警目标任务的种类(TaskListInfo.TaskType),接受检测开关用的两种
    /// The other kinds are written as plain numbers by their forms (1 switch, 3 dimmer, 5 air
    /// conditioner, 6 curtain, 7 buzzer, 8 colour temperature), so these take the next free ones.
    /// </summary>
    public enum AppTaskType
    {
        /// <summary>
        /// 水泵
        /// </summary>
        Pump = 9,
        /// <summary>
        /// 防入侵
        /// </summary>
        Invader = 10
    }
}
