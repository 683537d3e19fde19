namespace Shared.Phone.Device.Logic
{
    /// <summary>
    /// 自动化目标的种类（Actions的"LinkType"）
    /// The other kinds are written as plain numbers by their pages (0 and 8 device, 4 logic,
    /// 6 security, 7 delay).
    /// </summary>
    public enum eActionTaskType
    {
        /// <summary>
        /// 场景
        /// </summary>
        Scene = 2
    }
}
