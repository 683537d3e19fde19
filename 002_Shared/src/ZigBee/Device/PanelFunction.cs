using System;

namespace ZigBee.Device
{
    /// <summary>
    /// 面板私有功能的类型（第一级），按小端写成 "0001" "0003" "0004"
    /// </summary>
    public enum PanelPrivateFunType
    {
        /// <summary>
        /// 按键模式
        /// </summary>
        PrivateFuncMode = 1,
        /// <summary>
        /// 指示灯环
        /// </summary>
        PrivateFuncLigthRing = 3,
        /// <summary>
        /// 边框背光灯
        /// </summary>
        PrivateFuncBorderLight = 4,
    }

    /// <summary>
    /// 按键模式（第二级），写成 "0100" "6400" "C800" "2C01"
    /// </summary>
    public enum PanelFuncMode
    {
        /// <summary>
        /// 单键
        /// </summary>
        Single = 1,
        /// <summary>
        /// 联动按键
        /// </summary>
        Linkage_Button = 100,
        /// <summary>
        /// 私有按键
        /// </summary>
        Private_Button = 200,
        /// <summary>
        /// 多功能
        /// </summary>
        Multifunction = 300,
    }

    /// <summary>
    /// 边框背光灯的值（第二级）
    /// </summary>
    public enum PanelFuncValue
    {
        /// <summary>
        /// 关
        /// </summary>
        Off = 0,
        /// <summary>
        /// 跟随继电器
        /// </summary>
        ByRelay = 1,
        /// <summary>
        /// 离开
        /// </summary>
        Awary = 100,
        /// <summary>
        /// 常亮
        /// </summary>
        Always = 101,
        /// <summary>
        /// 变化
        /// </summary>
        Variety = 102,
    }

    /// <summary>
    /// 数据校正的对象：0 温度，1 湿度（写成 "0100"）
    /// </summary>
    public enum PromixAndTemprEnum
    {
        /// <summary>
        /// 湿度
        /// </summary>
        outTempr = 1,
    }

    /// <summary>
    /// 数据校正的方向
    /// </summary>
    public enum TemprCorrectDirection
    {
        /// <summary>
        /// 加
        /// </summary>
        temprPlus = 1,
        /// <summary>
        /// 减
        /// </summary>
        temprMinus = 2,
    }
}
