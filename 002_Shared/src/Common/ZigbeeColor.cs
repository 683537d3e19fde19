/*
 * Holds the app's color palette as uint fields on one shared instance, ZigbeeColor.Current, which
 * the static constructor creates before the class is first used. The fields are plain public
 * instance fields, so code can read or overwrite them on Current at run time. A change to one
 * field never changes another, even where several fields start with the same value.
 */
using System;
namespace Shared.Common
{
    [Serializable]
    public class ZigbeeColor
    {
        /// <summary>
        /// Static, so it is shared by the whole process and is not part of a serialized instance.
        /// </summary>
        public static ZigbeeColor Current;

        /// <summary>
        /// The runtime runs this once, before Current or any instance is first touched, so Current
        /// is already set whenever it is read.
        /// </summary>
        static ZigbeeColor()
        {
            if (Current == null)
            {
                Current = new ZigbeeColor();
            }
        }

        #region Zigbee颜色
        /// <summary>
        /// MainColor and ButtonColor start with the same value; restyling both means setting each
        /// one.
        /// </summary>
        public uint MainColor = 4293585642;
        public uint BottomMenuColor = 4294967295;
        public uint SelectedTextColor = 4280519627;
        public uint TextColor = 4278190080;
        public uint DialogColor = 4294967295;
        public uint DialogTitleColor = 4278233840;
        public uint DialogTitleLine = 4287401359;
        public uint ButtonColor = 4293585642;


        public uint DialogSubTitleColor = 4293651435;
        //通用选中状态颜色
        public uint SelectedColor = 4278233840;
        /// <summary>
        /// DelRowLayout starts equal to LogicDelBackgroundColor, and the separate fields XMDel,
        /// GXCTextRed, GXCRedColor, XMAlarmText and LogicDelBlackColor1 all share another value.
        /// </summary>
        public uint DelRowLayout = 4294901760;

        public uint TextBlack = 4280229663;

        ///新文字颜色
        ///通用颜色
        public uint XMWhite = 4294967295;
        /// <summary>
        /// The XM group repeats values found elsewhere: XMBlack equals TextColor and
        /// GXCTextDeepBlackColor, XMGray1 equals GXCTextBlackColor2, and XMGray3 equals
        /// GXCTextGrayColor.
        /// </summary>
        public uint XMBlack = 4278190080;
        public uint XMGray1 = 4280492835;
        public uint XMGray2 = 4284900966;
        public uint XMGray3 = 4288256409;
        public uint XMGray4 = 4291611852;
        public uint XMOrange = 4294734923;
        public uint XMVerticalSeekBar = 4293717228;
        public uint XMDel = 4294400088;
        public uint XMUnSelect = 1294148387;
        public uint XMBorder = 4284966759;


        /// <summary>
        /// XMTitleLine matches GXCGrayLineColor4, and XMRowLine matches GXCGrayLineColor2.
        /// </summary>
        public uint XMTitleLine = 1073741824;
        public uint XMRowLine = 1724697804;
        /// <summary>
        /// Has no initializer, so it holds the uint default of 0 unless code assigns it.
        /// </summary>
        public uint XMInVisibleLine;

        /********************加载页面*********************/
        public uint XMTopFrameLayout = 4294572537;
        /// <summary>
        /// The loading-page group reuses values: the top frame matches GXCTopViewBackgroundColor
        /// and LogicTopBackgroundColor, the title text matches GXCTextBlackColor, and the middle
        /// frame matches GXCGrayBackgroundColor.
        /// </summary>
        public uint XMTopTitleText = 4281545523;
        public uint XMMidFrameLayout = 4294309626;


        //文字
        /// <summary>
        /// 信息说明
        /// </summary>
        public uint GXCTextWhiteColor = 4294967295;
        public uint GXCTextColor = 4284900966;
        /// <summary>
        /// 标题
        /// </summary>
        public uint GXCTextDeepBlackColor = 4278190080;
        public uint GXCTextRed = 4294400088;
        /// <summary>
        /// 场景名称标题
        /// </summary>
        public uint GXCTextBlackColor = 4281545523;
        public uint GXCTextBlackColor2 = 4280492835;
        public uint GXCTextGrayColor = 4288256409;
        public uint GXCTextGrayColor2 = 4291611852;
        public uint GXCTextGrayColor3 = 4291545802;
        public uint GXCTextGrayColor4 = 4284900966;
        /// <summary>
        /// 选中 标记颜色/进入颜色/添加设备颜色/滑竿左侧颜色
        /// </summary>
        public uint GXCTextSelectedColor = 4294734923;
        /// <summary>
        /// GXCTextSelectedColor2 starts equal to GXCACSelectedTextColor_Heat and
        /// LogicBtnCompleteColor, and GXCTextSelectedColor3 starts equal to
        /// GXCACSelectedTextColor_Dry.
        /// </summary>
        public uint GXCTextSelectedColor2 = 4294669386;
        public uint GXCTextSelectedColor3 = 4294947840;
        public uint GXCTextSelectedColor4 = 4278220287;
        public uint GXCTextBottomUnSelectedColor = 4287532691;
        //背景  5
        public uint GXCBackgroundColor = 4294967295;
        public uint GXCGrayBackgroundColor = 4294309626;
        public uint GXCGrayBackgroundColor2 = 1929379840;
        public uint GXCBlackBackgroundColor = 4280492835;
        public uint GXCBlackBackgroundColor2 = 4281545523;
        public uint GXCBlackBackgroundColor3 = 4062389027;
        /// <summary>
        /// 未选中状态下的功能背景
        /// </summary>
        public uint GXCForFunctionUnSelectedBackgroundColor = 452752459;
        /// <summary>
        /// 选中状态下的功能背景
        /// </summary>
        public uint GXCForFunctionBackgroundColor = 4294734923;
        //选中状态的背景颜色
        public uint GXCSelectedBackgroundColor = 4294898157;
        //编辑状态下的颜色-变成灰色
        public uint GXCEditBackGroundColor = 4283058762;
        //按钮
        public uint GXCButtonSelectedColor = 4294734923;
        public uint GXCButtonUnSelectedColor3 = 4294309626;
        public uint GXCButtonBlackSelectedColor = 4280492835;
        public uint GXCRedColor = 4294400088;
        public uint GXCButtonUnSelectedColor = 4284835173;
        public uint GXCButtonDisableColor = 4294884521;
        /// <summary>
        /// Shares its starting value with DialogTitleColor, SelectedColor, LogicButtonBlueColor,
        /// LogicTextBlueColor and LogicEditBlackColor.
        /// </summary>
        public uint GXCButtonBlueColor = 4278233840;
        /// <summary>
        /// ///////////////////////////2017.2.9新增 文字/背景///////////////////////
        /// </summary>
        public uint GXCPlaceHolderTextColor = 4291611852;
        public uint GXCPlaceHolderTextColor2 = 4288256409;
        public uint GXCLineColor = 4288124823;
        public uint GXCSelectedLineColor = 4294734923;
        public uint GXCGrayLineColor = 2160905420;
        public uint GXCGrayLineColor2 = 1724697804;
        public uint GXCGrayLineColor3 = 4290230459;
        public uint GXCGrayLineColor4 = 1073741824;
        //边线选中面畔
        public uint GXCBorderColor = 4290757058;
        public uint GXCBorderUnSelectedColor = 4294943108;
        public uint GXCRowSelectedColor = 268203083;
        public uint GXCDailogBackGroundColor = 2147483648;
        public uint GXCTopViewBackgroundColor = 4294572537;
        public uint GXCTitleBlackTitle = 4278387459;
        public uint GXCClearColor = 16777215;
        public uint GXCBottomColor = 3875207930;
        public uint GXCBottomLineColor = 4290427578;
        /// <summary>
        /// 滑块
        /// </summary>
        public uint GXCWaveSeekBarUnSelectedColor = 4293651437;
        public uint GXCWaveSeekBarColor_Start = 4294929452;
        public uint GXCWaveSeekBarColor_End = 4294783040;
        public uint GXCProgressColor = 4294817024;
        public uint GXCSeekBarBackground = 4294309365;
        //AC的选中颜色
        public uint GXCACSelectedTextColor_FanModel = 4288271897;
        public uint GXCACSelectedTextColor2 = 4286669566;
        public uint GXCACSelectedTextColor_Cool = 4282670073;
        public uint GXCACSelectedTextColor_Heat = 4294669386;
        public uint GXCACSelectedTextColor_Dry = 4294947840;
        /// <summary>
        /// Starts equal to GXCACSelectedTextColor_FanModel; the two are separate fields, so either
        /// can be changed alone.
        /// </summary>
        public uint GXCACSelectedTextColor_Fan = 4288271897;

        public uint GXCArcScaleSeekBarStartColor = 4282997492;
        public uint GXCArcScaleSeekBarEndColor = 4289613992;
        #endregion

        #region XML默认新增的颜色
        /// <summary>
        /// XMSeekBarBackgroundColor starts equal to XMVerticalSeekBar, and XMPEditTextBackground
        /// starts equal to GXCGrayBackgroundColor.
        /// </summary>
        public uint XMSeekBarBackgroundColor = 4293717228;
        public uint XMProgressBarColor = 4280492835;
        public uint XMPEditTextBackground = 4294309626;

        public uint XMAlarmText = 4294400088;

        #endregion

        #region 逻辑界面颜色

        //这一部分颜色基本上代替了XML颜色 (只针对于逻辑界面，需求上带颜色的是否可以？)

        public uint LogicTopViewBackgroundColor = 4294112501;
        /// <summary>
        /// LogicBackgroundColor and LogicBlankBackgroundColor start with the same value, as do
        /// LogicBtnTypeColor and LogicBtnSaveBackgroundColor.
        /// </summary>
        public uint LogicBackgroundColor = 4294967295;
        public uint LogicTextBlackColor = 4281545523;
        public uint LogicLineColor = 4292204247;
        public uint LogicViewBackgroundColor = 858993459;
        public uint LogicButtonBlueColor = 4278233840;
        public uint LogicTextBlueColor = 4278233840;
        public uint LogicDelBackgroundColor = 4294901760;
        public uint LogicEditBlackColor = 4278233840;
        public uint LogicTimeViewColor = 4294967295;
        public uint LogicTimeViewSaveButton = 4279374354;
        public uint LogicTopBackgroundColor = 4294572537;
        public uint LogicMiddleBackgroundColor = 4294309626;
        public uint LogicBlankBackgroundColor = 4294967295;
        public uint LogicRowLayoutLineColor = 1087163596;
        public uint LogicRowLayoutTopLineColor = 620756992;
        public uint LogicBtnCancelColor = 4288256409;
        public uint LogicBtnTypeColor = 4280492835;
        public uint LogicBtnCompleteColor = 4294669386;
        public uint LogicBtnSelectedColor = 4281545523;
        public uint LogicBtnNotSelectedColor = 4284900966;
        public uint LogicBtnSaveBackgroundColor = 4280492835;
        public uint LogicBtnSaveTextColor = 4294967295;
        public uint LogicTranslucentColor = 1342177280;

        /// <summary>
        /// Starts equal to GXCTextSelectedColor, XMOrange, GXCButtonSelectedColor and
        /// GXCForFunctionBackgroundColor.
        /// </summary>
        public uint LogicAddColor = 4294734923;
        public uint LogicIconBackgroundColor = 4294898157;
        public uint LogicProgressColor = 4293454056;
        /// <summary>
        /// LogicProgressColorSelected starts equal to GXCProgressColor.
        /// </summary>
        public uint LogicProgressColorSelected = 4294817024;

        /// <summary>
        /// Starts equal to GXCEditBackGroundColor, not to LogicEditBlackColor.
        /// </summary>
        public uint LogicEditBlackColor1 = 4283058762;
        public uint LogicDelBlackColor1 = 4294400088;

        public uint LogicFunction1Color = 4294943232;
        public uint LogicScene1Color = 4283076834;
        public uint LogicSecurity1Color = 4281710719;
        public uint LogicDelay1Color = 4290733307;

        public uint LogicListWeekTextColor = 4284900966;

        public uint LogicTipColor = 4281545795;
        public uint LogicTipTextColor = 4291611852;

        public uint LogicEditTextBackgroundColor = 4291940819;

        #endregion
    }
}
