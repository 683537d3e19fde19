/*
 * Shows the contents of one file. Paths ending in ".png", ".jpg" or ".JPG" are shown as a picture,
 * and any other file is read as UTF-8 text into a text view. A "翻译" button in the top bar sets a
 * flag and rebuilds the body, so each text line is passed through UserCenterLogic.DecryptPassword
 * before it is shown.
 */
using System;
using System.Text;
using Shared.IO;

namespace Shared.Phone.UserCenter.HideOption
{
    public class HideOptionFileContentForm : EditorCommonForm
    {
        /// <summary>
        /// Goes only from false to true. Once it is set, every later SetTextContent call decrypts
        /// line by line.
        /// </summary>
        bool decryptPassword = false;

        public void ShowForm(string i_file)
        {
            ScrollEnabled = false;
            SetTitleText("文件内容");
            InitMiddleFrame(i_file);

            var txtTranslate = new NormalViewControl(200, 69, true);
            txtTranslate.Gravity = Gravity.CenterVertical;
            txtTranslate.X = this.bodyFrameLayout.Width - Application.GetRealWidth(200) - ControlCommonResourse.XXLeft;
            txtTranslate.TextColor = UserCenterColor.Current.TopLayoutTitleText;
            txtTranslate.TextAlignment = TextAlignment.CenterRight;
            txtTranslate.TextSize = 17;
            txtTranslate.Text = "翻译";
            this.topFrameLayout.AddChidren(txtTranslate);
            txtTranslate.ButtonClickEvent += (sender, e) =>
            {
                // A second tap does nothing, so the body is rebuilt and decrypted at most once.
                if (!decryptPassword)
                {
                    decryptPassword = true;
                    InitMiddleFrame(i_file);
                }
            };
        }

        private void InitMiddleFrame(string i_file)
        {
            // An empty path returns before ClearBodyFrame, so whatever the body already shows
            // stays on screen.
            if (i_file == string.Empty)
            {
                return;
            }
            ClearBodyFrame();

            // The extension check is case-sensitive, so ".PNG" or ".Jpg" files fall through to the
            // text path.
            if (i_file.EndsWith(".png") || i_file.EndsWith(".jpg") || i_file.EndsWith(".JPG"))
            {
                ImageView imgHide = new ImageView();
                imgHide.Y = Application.GetRealHeight(60);
                imgHide.Width = GetPictrueRealSize(887);
                imgHide.Height = GetPictrueRealSize(444);
                imgHide.Gravity = Gravity.CenterHorizontal;
                imgHide.Radius = (uint)Application.GetRealHeight(17);
                imgHide.ImageBytes = FileUtils.ReadFile(i_file);
                this.bodyFrameLayout.AddChidren(imgHide);
                return;
            }

            // Trim strips surrounding whitespace, so the brace checks in SetTextContent see the
            // real first and last characters.
            string textValue = Encoding.UTF8.GetString(FileUtils.ReadFile(i_file)).Trim();
            SetTextContent(textValue);
        }

        public void SetTextContent(string textValue)
        {
            if (decryptPassword)
            {
                // Splits only on CRLF and drops empty lines. Each decrypted line is rejoined with
                // a trailing CRLF.
                string[] strings = textValue.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                textValue = string.Empty;
                foreach (var item in strings)
                {
                    string password = UserCenterLogic.DecryptPassword("YOUR_AES_KEY", item);
                    textValue += password + "\r\n";
                }
            }
            // Puts braces on their own lines, e.g. {"a":1} becomes "{", "\"a\":1" and "}" on three
            // lines.
            if (textValue.StartsWith("{"))
            {
                textValue = "{\r\n" + textValue.Substring(1);
            }
            if (textValue.EndsWith("}"))
            {
                textValue = textValue.Substring(0, textValue.Length - 1) + "\r\n}";
            }
            // Adds a new view on each call without clearing the body. InitMiddleFrame clears it
            // first.
            var editTextViewHide = new EditTextView();
            editTextViewHide.Width = this.bodyFrameLayout.Width;
            editTextViewHide.Height = this.bodyFrameLayout.Height;
            editTextViewHide.TextAlignment = TextAlignment.TopLeft;
            editTextViewHide.TextColor = UserCenterColor.Current.TextColor1;
            editTextViewHide.Text = textValue;
            editTextViewHide.Foucs = false;
            this.bodyFrameLayout.AddChidren(editTextViewHide);
        }
    }
}
