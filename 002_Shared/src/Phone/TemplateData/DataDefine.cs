namespace Shared.Phone.TemplateData
{
    /// <summary>
    /// 写设备属性时的ZigBee数据类型（AttributeDataType）
    /// </summary>
    public static class DataDefine
    {
        /// <summary>
        /// 无符号8位整数
        /// </summary>
        public const int UINT8 = 0x20;
    }
}
