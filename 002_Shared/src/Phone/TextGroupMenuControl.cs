/*
 * Horizontally scrolling single-choice menu built from a dictionary of keys and display texts. The
 * caller constructs it, may pick the starting key with SetDefultIndex, sets SelectEvent and then
 * calls InitControl, which adds one button per entry in dictionary order and reports the starting
 * selection. The selected button has the highlighted background and white text. A click on another
 * button swaps these styles with the previous selection, tracked in oldFrameBack and oldBtnText,
 * and raises SelectEvent with the key and its text.
 */
using Shared.Phone.UserCenter;
using System;
using System.Collections.Generic;

namespace Shared.Phone
{
    public class TextGroupMenuControl : FrameLayout
    {
        /// <summary>
        /// Receives the key and text of the new selection. It also fires once during InitControl
        /// for the starting entry, so assign it before that call.
        /// </summary>
        public Action<string, string> SelectEvent;

        /// <summary>
        /// Key of the current selection; empty until InitControl or SetDefultIndex sets it.
        /// </summary>
        public string nowSelectKeys { get { return oldSelectKey; } }
        private string oldSelectKey = string.Empty;

        FrameLayoutStatuControl oldFrameBack;
        NormalViewControl oldBtnText;
        Dictionary<string, string> dicText = new Dictionary<string, string>();
        public TextGroupMenuControl(Dictionary<string, string> i_dicText)
        {
            dicText = i_dicText;
            this.Height = 204.GetRealHeight();
        }
        public void InitControl()
        {
            HorizontalScrolViewLayout menuFrame = new HorizontalScrolViewLayout();
            menuFrame.Gravity = Gravity.CenterVertical;
            menuFrame.Height = this.Height;
            this.AddChidren(menuFrame);
            FrameLayout buttonStartSpace = new FrameLayout();
            buttonStartSpace.Height = this.Height;
            buttonStartSpace.Width = ControlCommonResourse.XXLeft / 2;
            menuFrame.AddChidren(buttonStartSpace);

            // Used only to measure the width of each entry's text; it is never added to the view.
            ButtonBase menuButton = new ButtonBase();
            menuButton.TextSize = 12;

            // 计算默认索引
            int defIndex = -1;
            int index = 0;
            foreach (var key in dicText.Keys)
            {
                index++;
                // With no preset key the first dictionary key becomes the selection, so defIndex
                // ends at 1; with a preset key it stays -1.
                if (oldSelectKey == string.Empty)
                {
                    oldSelectKey = key;
                    defIndex = index;
                }
                menuButton.Text = dicText[key];
                DoInitControl(menuFrame, key, menuButton.Text, menuButton.GetRealWidthByText());
            }

            if (defIndex != -1)
            {
                // With no preset key the first entry sets defIndex to 1, so this call receives 2.
                menuFrame.ScrollToViewIndex(defIndex + 1);
            }
        }
        private void DoInitControl(HorizontalScrolViewLayout scrolContr, string strKey, string text, int textWidth)
        {
            int defWidth = 255.GetRealWidth();

            // Button width is the text width plus 47% of the button height, with a minimum of 255
            // scaled width. At scale 1, a text 100 wide gives 100 + 74 = 174, which is raised to
            // 255.
            int tempWidth = textWidth + (int)(159.GetRealHeight() * 0.47);
            if (tempWidth < defWidth)
            {
                tempWidth = defWidth;
            }

            FrameLayoutStatuControl frameBack = new FrameLayoutStatuControl(0);
            frameBack.UseClickStatu = false;
            frameBack.Gravity = Gravity.Center;
            frameBack.Height = 159.GetRealHeight();
            frameBack.Width = tempWidth;

            if (oldSelectKey == strKey)
            {
                frameBack.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
                oldFrameBack = frameBack;
            }
            else
            {
                frameBack.BackgroundImagePath = "Item/RoomIconBackground.png";
            }
            scrolContr.AddChidren(frameBack);


            NormalViewControl btnText = new NormalViewControl(textWidth, frameBack.Height, false);
            btnText.Gravity = Gravity.CenterHorizontal;
            btnText.Text = text;
            btnText.TextSize = 12;
            btnText.TextAlignment = TextAlignment.Center;

            if (oldSelectKey == strKey)
            {
                btnText.TextColor = UserCenterColor.Current.White;
                oldBtnText = btnText;
            }
            else
            {
                btnText.TextColor = UserCenterColor.Current.TextGrayColor1;
            }
            frameBack.AddChidren(btnText, ChidrenBindMode.BindEvent);

            frameBack.ButtonClickEvent += (sender, e) =>
            {
                // Clicking the entry that is already selected does nothing and raises no event.
                if (oldSelectKey == strKey) { return; }
                oldSelectKey = strKey;
                frameBack.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
                btnText.TextColor = UserCenterColor.Current.White;

                oldFrameBack.BackgroundImagePath = "Item/RoomIconBackground.png";
                oldBtnText.TextColor = UserCenterColor.Current.TextGrayColor1;

                oldFrameBack = frameBack;
                oldBtnText = btnText;

                this.SelectEvent?.Invoke(strKey, dicText[strKey]);
            };

            // Reports the starting selection while the buttons are being built.
            if (oldSelectKey == strKey)
            {
                this.SelectEvent?.Invoke(strKey, dicText[strKey]);
            }
        }

        public override void RemoveFromParent()
        {
            // Drops subscribers when the menu is removed.
            this.SelectEvent = null;
            base.RemoveFromParent();
        }

        /// <summary>
        /// Changes the highlighting only if called before InitControl; afterwards it changes the
        /// stored key without restyling any button.
        /// </summary>
        public void SetDefultIndex(string strKey)
        {
            oldSelectKey = strKey;
        }
    }
}
