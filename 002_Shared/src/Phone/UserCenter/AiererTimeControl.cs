/*
 * Shows a caption and value row for an airer countdown and, when the row is tapped, opens a
 * bottom-sheet picker for a new duration. InitControl builds the two labels and hooks the row
 * click to ShowSelectTime. ShowSelectTime fills the shared sheet from AirerTimeBaseLayout with a
 * picker whose columns depend on the type. Finish writes the chosen minutes and the derived
 * remaining seconds to the Airer, updates the value label, sends the time to the device and raises
 * both events. SelectTimeEvent is cleared after it fires and again in RemoveFromParent, so each
 * subscription is called at most once.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Shared.Phone.UserCenter;
using Android.Graphics;
using Android.Graphics.Drawables;
using Shared.Common;
using Shared;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    public class AiererTimeControl : AirerTimeBaseLayout
    {
        /// <summary>
        /// Raised on Finish with the chosen duration in minutes and the type; it is set to null
        /// right after, so a listener must subscribe again to hear the next selection.
        /// </summary>
        public Action<int, int> SelectTimeEvent;
        /// <summary>
        /// Raised on Finish, for types 1 to 3 only, with the remaining time in seconds (the minutes
        /// times 60) and the type.
        /// </summary>
        public Action<int, int> DetailCardActionTimeEvent;
        /// <summary>
        /// Value label that Finish overwrites with the text of the new duration.
        /// </summary>
        NormalViewControl btnTextView;

        public AiererTimeControl(int i_ChidrenYaxis = 0) : base(i_ChidrenYaxis)
        {
        }
        //干衣倒计时 type = 1  风干倒计时 type = 2   消毒倒计时 type = 3
        public void InitControl(Airer airer,NormalFrameLayout bodyFrameLayout,string i_caption, string i_text,int type)
        {
            // The caption gets a full-width colon appended, so caption X is shown as X followed by
            // that colon.
            NormalViewControl btnOrangeTextView = new NormalViewControl(270, 58, true);
            btnOrangeTextView.X = ControlCommonResourse.XXLeft;
            btnOrangeTextView.Gravity = Gravity.Left | Gravity.CenterVertical;
            btnOrangeTextView.Text = i_caption + "：";            
            AddChidren(btnOrangeTextView, ChidrenBindMode.BindEvent); 

            // The value label starts with i_text and keeps it until a selection is confirmed with
            // Finish.
            btnTextView = new NormalViewControl(700, true);
            btnTextView.X = Application.GetRealWidth(294);
            btnTextView.Gravity = Gravity.Left | Gravity.CenterVertical;            
            btnTextView.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnTextView.Text = i_text;
            AddChidren(btnTextView, ChidrenBindMode.BindEvent);
            // Both labels move down by the same chidrenYaxis offset given to the constructor; with
            // the default 0 they keep their own Y.
            if (chidrenYaxis != 0)
            {
                btnOrangeTextView.Y += chidrenYaxis;
                btnTextView.Y += chidrenYaxis;                
            }
            // The row click opens the picker; the airer, page, caption and type from this call are
            // captured, so a later Finish writes to this airer and this type.
            ButtonClickEvent += (sender, e) => ShowSelectTime(airer, bodyFrameLayout, btnTextView, i_caption, type);
        }

        /// <summary>
        /// Builds and shows the picker sheet on each tap; the selection lives in curH and curM and
        /// is read only when Finish is pressed.
        /// </summary>
        void ShowSelectTime(Airer airer, NormalFrameLayout bodyFrameLayout, NormalViewControl txtView,string i_caption,int type)
        {
            // Attaching the shadow layer to the page shows the sheet; every close path removes it
            // again with RemoveFromParent.
            bodyFrameLayout.AddChidren(shadowRadiusFrameLayout);
            // The panel is cleared first because the base method adds the same header controls
            // again, and the previous picker must not stay.
            bottomRadiusFrameLayout.RemoveAll();
            BottomRadiusFrameLayout(this);
            btnBottomTitle.Text = i_caption;

            int pickerHeight = Application.GetRealHeight(300);
            UIPickerView pickerView = new UIPickerView() { X = Application.GetRealWidth(0), Height = pickerHeight };
            bottomRadiusFrameLayout.AddChidren(pickerView);
            pickerView.Y = Application.GetRealWidth(207);

            var arrH = new List<string>();
            var arrMS = new List<string>();
            // Running selection in hours and minutes; for type 3 curH stays 0 and only curM is
            // used.
            int curH = 0, curM = 0;
            // Type 3 has a single column of 1 to 30 minutes and starts at 1 minute, which matches
            // index 0.
            if (type == 3)
            {
                curM = 1;
                for (int m = 1; m < 31; m++)
                {
                    arrMS.Add(m.ToString() + Language.StringByID(Shared.R.MyInternationalizationString.AirerMin));
                }
                pickerView.setNPicker(arrMS, null, null);
                pickerView.setCurrentItems(curH, 0, 0);
                pickerView.OnSelectChangeEvent += (v1, v2, v3) =>
                {
                    // The column index is zero-based while the list starts at 1, so index 4 means
                    // 5 minutes.
                    curM = v1 + 1;
                };
            }
            else
            {
                // Other types get an hours column of 0 to 3 and a minutes column of 0 to 59, so
                // the longest choice is 3 h 59 min, which is 239 minutes.
                for (int h = 0; h < 4; h++)
                {
                    arrH.Add(h.ToString() + Language.StringByID(Shared.R.MyInternationalizationString.AirerHour));
                }
                for (int m = 0; m < 60; m++)
                {
                    arrMS.Add(m.ToString() + Language.StringByID(Shared.R.MyInternationalizationString.AirerMin));
                }
                pickerView.setNPicker(arrH, arrMS, null);
                pickerView.setCurrentItems(curH, curM, 0);
                pickerView.OnSelectChangeEvent += (h, m, s) =>
                {
                    // Both lists start at 0, so the indexes are the hour and minute values
                    // themselves.
                    curH = h;
                    curM = m;
                };
            }            

            // Cancel and Finish are assigned with =, so each opening replaces the handlers and the
            // captured selection from the previous opening.
            btnCancel.MouseUpEventHandler = (sender1, e1) =>
            {
                shadowRadiusFrameLayout.RemoveFromParent();
            };
            btnFinish.MouseUpEventHandler = async (sender1, e1) =>
            {
                // tt carries the minutes to SelectTimeEvent and stays 0 for an unknown type.
                int tt = 0;
                switch (type)
                {
                    case 1:
                        // Example: 1 h 30 min gives DryTime 90 and DryRemainTime 5400, and the
                        // label shows Math.Round(1.5, 2), which is 1.5, plus the hour text.
                        airer.DryTime = curH * 60 + curM;
                        airer.DryRemainTime = airer.DryTime * 60;
                        tt = airer.DryTime;
                        txtView.Text = Math.Round(airer.DryTime / 60d, 2).ToString() + Language.StringByID(Shared.R.MyInternationalizationString.AirerHour);

                        // The device call gets the duration in minutes and a second argument that
                        // differs per type: 4 here, 3 for wind, 5 for disinfect.
                        airer.SetAirerFunTimeDevice(airer.DryTime, 4);
                        DetailCardActionTimeEvent?.Invoke(airer.DryRemainTime, type);
                        break;
                    case 2:
                        airer.WindTime = curH * 60 + curM;
                        airer.WindRemainTime = airer.WindTime * 60;
                        tt = airer.WindTime;
                        // Wind time rounds to one decimal, so 1 h 20 min (80 minutes) is shown as
                        // 1.3 hours.
                        txtView.Text = Math.Round(airer.WindTime / 60d, 1).ToString() + Language.StringByID(Shared.R.MyInternationalizationString.AirerHour);

                        airer.SetAirerFunTimeDevice(airer.WindTime, 3);
                        DetailCardActionTimeEvent?.Invoke(airer.WindRemainTime, type);
                        break;
                    case 3:
                        // Disinfect time is the minute value alone; for example 30 gives 1800
                        // remaining seconds and a label of 30 plus the minute text.
                        airer.DisinfectTime = curM;
                        airer.DisinfectRemainTime = airer.DisinfectTime * 60;
                        tt = airer.DisinfectTime;
                        txtView.Text = airer.DisinfectTime.ToString() + Language.StringByID(Shared.R.MyInternationalizationString.AirerMin);
                        
                        airer.SetAirerFunTimeDevice(airer.DisinfectTime, 5);
                        DetailCardActionTimeEvent?.Invoke(airer.DisinfectRemainTime, type);
                        break;
                    default:
                        break;
                }                                
                // Fired for every type, including an unknown one with tt 0, then cleared so that
                // one subscription is served once.
                SelectTimeEvent?.Invoke(tt, type);
                SelectTimeEvent = null;
                shadowRadiusFrameLayout.RemoveFromParent();
            };
            // Tapping the shadow layer closes the sheet without applying the selection.
            shadowRadiusFrameLayout.MouseUpEventHandler += (sender1, e1) =>
            {
                shadowRadiusFrameLayout.RemoveFromParent();
            };
        }

        /// <summary>
        /// Clearing SelectTimeEvent here drops any listener when the row leaves its parent.
        /// </summary>
        public override void RemoveFromParent()
        {
            SelectTimeEvent = null;
            base.RemoveFromParent();
        }
    }
}
