/*
 * Provides a shared base for text inputs with focus-dependent colouring, an optional UTF-8 byte
 * limit, Enter handling and validation. The constructor hooks focus changes and the Enter key.
 * Focus changes recolour an optional underline and border that the owner supplies through the
 * btnLine and FrameBorder setters. Setting MaxByte attaches the truncation handler, which trims
 * oversized text before forwarding it to TextChangedEvent. CheckError returns the first validation
 * message, or null when the input is valid.
 */
using System;
using System.Text;
using Shared.Common;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 输入文本框 公用模型
    /// </summary>
    public class TextInputBase : EditText
    {
        #region 成员变量
        #region 属性
        /// <summary>
        /// 自定义横线
        /// </summary>
        private NormalViewControl btnLineTemp;
        /// <summary>
        /// 边框
        /// </summary>
        private NormalFrameLayout frameBorder;

        /// <summary>
        /// This setter is write-only. The owner passes in the underline that focus changes
        /// recolour.
        /// </summary>
        public NormalViewControl btnLine
        {
            set
            {
                this.btnLineTemp = value;
            }
        }

        /// <summary>
        /// This setter is write-only. It supplies the border that focus changes recolour.
        /// </summary>
        public NormalFrameLayout FrameBorder
        {
            set
            {
                this.frameBorder = value;
            }
        }

        /// <summary>
        /// 可以输入的最大字符数 0无限
        /// </summary>
        private int m_MaxByte = -1;
        /// <summary>
        /// The handler is always detached first, so repeated sets never subscribe twice. It is
        /// reattached only for positive limits, so the default -1 and 0 both leave the text
        /// unlimited.
        /// </summary>
        public int MaxByte
        {
            get
            {
                return this.m_MaxByte;
            }
            set
            {
                this.m_MaxByte = value;
                this.TextChangeEventHandler -= this.TxtCode_TextChangedEvent;
                if (this.m_MaxByte > 0)
                {
                    this.TextChangeEventHandler += this.TxtCode_TextChangedEvent;
                }
            }
        }
        private bool m_UseFocusColor;
        /// <summary>
        /// Enabling this also applies the unfocused grey immediately.
        /// </summary>
        public bool UseFocusColor
        {
            set
            {
                this.m_UseFocusColor = value;
                if (this.m_UseFocusColor)
                {
                    this.TextColor = UserCenterColor.Current.TextGrayColor3;
                }
            }
        }

        private bool m_OnError;
        /// <summary>
        /// 是否已经错误
        /// </summary>
        public bool OnError
        {
            get
            {
                return this.m_OnError;
            }
            set
            {
                // The value is only stored and has no other effect.
                if (value != this.m_OnError)
                {
                    this.m_OnError = value;
                }
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// 输入框完成事件
        /// </summary>
        public Action FinishInputEvent;

        /// <summary>
        /// 文本框改变事件
        /// </summary>
        public Action<string> TextChangedEvent;

        /// <summary>
        /// 是否必须输入
        /// </summary>
        public bool MustInput;

        #region 自定义事件

        /// <summary>
        /// 输入框到达焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtCode_FoucsChangedEvent(object sender, FocusEventArgs e)
        {
            // Losing focus restores the idle line, border and text colours, and gaining focus
            // switches to the selection colours. A missing line or border is skipped.
            if (!e.Focus)
            {
                if (this.btnLineTemp != null)
                {
                    this.btnLineTemp.BackgroundColor = UserCenterColor.Current.ButtomLine;
                }

                if (this.frameBorder != null)
                {
                    this.frameBorder.BorderColor = 0xFFCCCCCC;
                }
                
                if (this.m_UseFocusColor)
                {
                    this.TextColor = UserCenterColor.Current.TextGrayColor3;
                }
            }
            else
            {
                if (this.btnLineTemp != null)
                {
                    this.btnLineTemp.BackgroundColor = UserCenterColor.Current.TextFrameSelectColor;
                }

                if (this.frameBorder != null)
                {
                    this.frameBorder.BorderColor = UserCenterColor.Current.TextFrameSelectColor;
                }

                if (this.m_UseFocusColor)
                {
                    this.TextColor = UserCenterColor.Current.TextColor1;
                }
            }
        }

        /// <summary>
        /// On Enter, a byte-limit message is shown as a tip and FinishInputEvent is skipped.
        /// Otherwise FinishInputEvent fires.
        /// </summary>
        private void EditorEnterEvent(View view)
        {
            string returnMsg = this.CheckMaxByte();
            if (returnMsg != null)
            {
                ShowMsgControl msgNameError = new ShowMsgControl(ShowMsgType.Tip, returnMsg);
                msgNameError.Show();
                return;
            }
            if (this.FinishInputEvent != null)
            {
                this.FinishInputEvent();
            }
        }

        private void TxtCode_TextChangedEvent(object sender, string value)
        {
            // The limit is measured in UTF-8 bytes, not characters.
            byte[] ArraySource = UTF8Encoding.UTF8.GetBytes(value);
            // 获取传入字符串截断后的长度
            String returnValue = value;
            // 如果截断后的长度不够，则使用全部字符的长度
            if (ArraySource.Length > this.m_MaxByte)
            {
                // Decoding only the first m_MaxByte bytes can split a multi-byte character. For
                // example, "ab中" is 5 bytes, and cutting it at 4 decodes as "ab" plus a
                // replacement character.
                returnValue = UTF8Encoding.UTF8.GetString(ArraySource, 0, this.m_MaxByte);
                // The last decoded character is dropped because it may be that partial one, which
                // leaves "ab".
                returnValue = returnValue.Substring(0, returnValue.Length - 1);
                // The next original character is restored if it fits entirely. "abcde" with limit
                // 4 gives "abc" + 'd' = "abcd" at 4 bytes, while "ab中" stays "ab".
                string AppentText = returnValue + value[returnValue.Length];
                if (UTF8Encoding.UTF8.GetBytes(AppentText).Length <= this.m_MaxByte)
                {
                    returnValue = AppentText;
                }

                // Text is rewritten only when truncated, and the cursor then moves to the end.
                this.Text = returnValue;
                this.SetSelectionEnd();
            }

            if (this.TextChangedEvent != null)
            {
                // The listener receives the possibly truncated value.
                this.TextChangedEvent(returnValue);
            }
        }

        /// <summary>
        /// On an error this focuses the input and returns the message. Null means the input passed.
        /// </summary>
        public string CheckError()
        {
            string returnValue = this.DoCheckError();
            if (returnValue != null)
            {
                this.Foucs = true;
                return returnValue;
            }
            return null;
        }
        private string DoCheckError()
        {
            string returnValue = this.CheckMaxByte();
            if (returnValue != null)
            {
                return returnValue;
            }

            // Whitespace-only input counts as empty. The placeholder is used as the message when
            // set, and a generic localized message otherwise.
            if (this.MustInput && this.Text.Trim() == string.Empty)
            {
                if (!string.IsNullOrEmpty(this.PlaceholderText))
                {
                    returnValue = this.PlaceholderText;
                    return returnValue;
                }

                return Language.StringByID(R.MyInternationalizationString.uThisContentCanNotOmitted);
            }

            return null;
        }
        private string CheckMaxByte()
        {
            return null;
        }

        #endregion

        #region 初始化

        public TextInputBase()
            : base()
        {

            this.TextSize = 14;
            this.PlaceholderTextColor = UserCenterColor.Current.TextTipColor;
            this.TextColor = UserCenterColor.Current.TextColor1;
            this.TextAlignment = TextAlignment.CenterLeft;

            this.FoucsChanged += this.TxtCode_FoucsChangedEvent;
            this.EditorEnterAction += this.EditorEnterEvent;
        }


        /// <summary>
        /// When real is true, design units are converted with the screen width and height ratios.
        /// </summary>
        public void InitSize(int i_Width, int i_Height , bool real = true)
        {
            if (real)
            {
                i_Width = Application.GetRealWidth(i_Width);
                i_Height = Application.GetRealHeight(i_Height);
            }
            this.Height = i_Height;
            this.Width = i_Width;
        }

        /// <summary>
        /// 初始化高度
        /// </summary>
        public void InitSize(int i_Width, bool real = true)
        {
            if (real)
            {
                i_Width = Application.GetRealWidth(i_Width);
            }
            // The height is fixed at the common control height, and only the width is scaled.
            this.Height = ControlCommonResourse.NormalControlHeight;
            this.Width = i_Width;
        }
        /// <summary>
        /// 大小
        /// </summary>
        /// <param name="i_Width"></param>
        /// <param name="i_Height"></param>
        /// <param name="real"></param>
        public void InitAvgSize(int i_Width, int i_Height, bool real = true)
        {
            // Both sides are scaled by the same picture ratio, unlike InitSize, which scales width
            // and height separately.
            if (real)
            {
                i_Width = this.GetPictrueRealSize(i_Width);
                i_Height = this.GetPictrueRealSize(i_Height);
            }
            this.Height = i_Height;
            this.Width = i_Width;
        }
        #endregion

        public int GetPictrueRealSize(int i_size)
        {
            return RenvetoControlLogic.Current.GetPictrueRealSize(i_size);
        }
        #region ovverride
        /// <summary>
        /// Clearing the callbacks keeps a removed input from calling back. The base removal runs
        /// only while the input is attached.
        /// </summary>
        public override void RemoveFromParent()
        {
            this.FinishInputEvent = null;
            this.TextChangedEvent = null;
            if (this.Parent != null)
            {
                base.RemoveFromParent();
            }
        }
        #endregion
    }
}
