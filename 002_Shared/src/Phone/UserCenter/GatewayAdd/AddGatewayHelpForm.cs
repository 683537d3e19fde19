/*
 * Builds a scrollable help page for adding a gateway and picks its text from the kind string
 * passed to ShowForm. InitMiddleFrame maps that string to one of three builders. Each builder
 * returns a map from localized section titles to lists of localized paragraphs, and
 * InitGatewayHelpControl lays that map out. It places sections top to bottom with a running Y
 * offset and sizes each paragraph from a row count that GetRowCountByTextLength derives from the
 * measured text width. Nothing is kept between calls; each build clears the body and adds every
 * control again.
 */
using System.Collections.Generic;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    public class AddGatewayHelpForm : EditorCommonForm
    {
        public void ShowForm(string i_div)
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uSearchHelp));
            InitMiddleFrame(i_div);
        }

       

        /// <summary>
        /// 初始中间窗体
        /// </summary>
        /// <param name="i_div"></param>
        private void InitMiddleFrame(string i_div)
        {
            // Clearing first lets the page be rebuilt without new controls stacking on older ones.
            this.ClearBodyFrame();

            // Only the four exact, case-sensitive values below are matched; "Udp" and "Ap" share
            // the wireless text, and any other value, null included, leaves dicText null so the
            // cleared body stays empty.
            Dictionary<string, List<string>> dicText = null;
            if (i_div == "Wired")
            {
                dicText = GetWiredGatewayHelpMsg();
            }
            else if (i_div == "Udp")
            {
                dicText = GetWirelessGatewayHelpMsg();
            }
            else if (i_div == "Ap")
            {
                dicText = GetWirelessGatewayHelpMsg();
            }
            else if (i_div == "Mini")
            {
                dicText = GetMiniGatewayHelpMsg();
            }
            if (dicText != null)
            {
                InitGatewayHelpControl(dicText);
            }
        }

        /// <summary>
        /// 创建说明窗体
        /// </summary>
        /// <param name="dicText"></param>
        private void InitGatewayHelpControl(Dictionary<string, List<string>> dicText)
        {
            // The vertical frame is as tall as the body, and every help control goes into its
            // frameTable rather than straight into the body.
            VerticalFrameControl verticalFrame = new VerticalFrameControl(0);
            verticalFrame.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(verticalFrame);

            // This control is never added to the layout; it only holds each paragraph's text so
            // its width can be measured, and its TextSize of 12 matches the drawn paragraphs so
            // the measurement fits what is shown.
            NormalViewControl normaltitleControl = new NormalViewControl(100, 50);
            normaltitleControl.TextSize = 12;
            // Y is the top edge for the next control: it starts 55 design units down, each control
            // is placed at Y, and Y then moves past that control's bottom.
            int Y = Application.GetRealHeight(55);
            // Sections appear in the order the Keys collection yields them, each title followed by
            // its paragraphs.
            foreach (string strFirstText in dicText.Keys)
            {
                NormalViewControl normalFirstTitleControl = new NormalViewControl(600, 60);
                normalFirstTitleControl.X = ControlCommonResourse.XXLeft;
                normalFirstTitleControl.Y = Y;
                normalFirstTitleControl.Text = strFirstText;
                verticalFrame.frameTable.AddChidren(normalFirstTitleControl);
                // Spacing is 46 units below a section title, 35 below each paragraph and 23 more
                // after each whole section.
                Y = normalFirstTitleControl.Bottom + Application.GetRealHeight(46);

                foreach (string strText in dicText[strFirstText])
                {
                    normaltitleControl.Text = strText;
                    // The paragraph is 50 units tall per counted row at a width of 933 units; for
                    // example, a text measuring 2.4 times that width counts 3 rows and gets a
                    // 150-unit-high control.
                    int rowCount = GetRowCountByTextLength(normaltitleControl, 933);
                    NormalViewControl normalTitleControl = new NormalViewControl(Application.GetRealWidth(933), Application.GetRealHeight(50) * rowCount, false);
                    normalTitleControl.IsMoreLines = true;
                    normalTitleControl.TextSize = 12;
                    normalTitleControl.TextColor = UserCenterColor.Current.TextGrayColor3;
                    normalTitleControl.X = normalFirstTitleControl.X;
                    normalTitleControl.Y = Y;
                    normalTitleControl.Text = strText;
                    verticalFrame.frameTable.AddChidren(normalTitleControl);
                    Y = normalTitleControl.Bottom + Application.GetRealHeight(35);
                }
                Y += Application.GetRealHeight(23);
            }
            // This 1-unit-high frame sits at the final Y, below the spacing after the last
            // section, as the table's last child before AdjustTableHeight runs.
            FrameLayout lastControl = new FrameLayout();
            lastControl.Y = Y;
            lastControl.Height = 1;
            verticalFrame.frameTable.AddChidren(lastControl);
            verticalFrame.AdjustTableHeight();

        }

        /// <summary>
        /// 初始有线网关说明信息
        /// </summary>
        private Dictionary<string, List<string>> GetWiredGatewayHelpMsg()
        {
            // Keys are localized titles and values are the paragraphs under them; because titles
            // are assigned through the indexer, two titles that localize to the same string would
            // leave only the later list. The wired page has two sections of one paragraph each.
            Dictionary<string, List<string>> dicTitleText = new Dictionary<string, List<string>>();
            string strTitleText = Language.StringByID(R.MyInternationalizationString.uAddGatewayGuide);
            dicTitleText[strTitleText] = new List<string>();
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddWiredGatewayHelp1));

            strTitleText = Language.StringByID(R.MyInternationalizationString.uOperationGuide);
            dicTitleText[strTitleText] = new List<string>();
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddWiredGatewayHelp2));

            return dicTitleText;
        }

        /// <summary>
        /// 初始低功耗和6018网关说明信息
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, List<string>> GetWirelessGatewayHelpMsg()
        {
            // Used for both "Udp" and "Ap": three sections with three, three and four paragraphs.
            Dictionary<string, List<string>> dicTitleText = new Dictionary<string, List<string>>();
            string strTitleText = Language.StringByID(R.MyInternationalizationString.uGatewayHardwareFileHelp);
            dicTitleText[strTitleText] = new List<string>();
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddWirelessGatewayHelp1));
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddWirelessGatewayHelp2));
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddWirelessGatewayHelp3));

            strTitleText = Language.StringByID(R.MyInternationalizationString.uOperationGuide);
            dicTitleText[strTitleText] = new List<string>();
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddWirelessGatewayHelp4));
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddWirelessGatewayHelp5));
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddWirelessGatewayHelp6));

            strTitleText = Language.StringByID(R.MyInternationalizationString.uExceptionHandling);
            dicTitleText[strTitleText] = new List<string>();
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddWirelessGatewayHelp7));
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddWirelessGatewayHelp8));
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddWirelessGatewayHelp9));
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddWirelessGatewayHelp10));
            return dicTitleText;
        }

        /// <summary>
        /// 6018小夜灯
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, List<string>> GetMiniGatewayHelpMsg()
        {
            // Uses the same three section titles as the wireless text, with two, two and four
            // paragraphs of mini-gateway text.
            Dictionary<string, List<string>> dicTitleText = new Dictionary<string, List<string>>();
            string strTitleText = Language.StringByID(R.MyInternationalizationString.uGatewayHardwareFileHelp);
            dicTitleText[strTitleText] = new List<string>();
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddMiniGatewayHelp1));
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddMiniGatewayHelp2));

            strTitleText = Language.StringByID(R.MyInternationalizationString.uOperationGuide);
            dicTitleText[strTitleText] = new List<string>();
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddMiniGatewayHelp3));
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddMiniGatewayHelp4));

            strTitleText = Language.StringByID(R.MyInternationalizationString.uExceptionHandling);
            dicTitleText[strTitleText] = new List<string>();
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddMiniGatewayHelp5));
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddMiniGatewayHelp6));
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddMiniGatewayHelp7));
            dicTitleText[strTitleText].Add(Language.StringByID(R.MyInternationalizationString.uAddMiniGatewayHelp8));
            return dicTitleText;
        }

        /// <summary>
        /// 获取按钮行数
        /// </summary>
        /// <param name="i_width"></param>
        /// <returns></returns>
        private int GetRowCountByTextLength(NormalViewControl btnContr, int i_width)
        {

            // i_width is a design width converted by Application.GetRealWidth, so both values are
            // in the same real units. The row count is the whole number of widths, plus one more
            // only when the leftover exceeds 8: with a real width of 900, a text of 1900 gives 2
            // rows plus 1 for the 100 left over, while 1805 gives 2 because the leftover of 5 is
            // dropped, and a text of 8 or less gives 0 rows.
            int strWidth = btnContr.GetRealWidthByText();
            int width = Application.GetRealWidth(i_width);
            int rowCount = strWidth / width;
            int remainder = strWidth % width;
            if (remainder > 8)
            {
                rowCount += 1;
            }
            return rowCount;
        }
    }
}
