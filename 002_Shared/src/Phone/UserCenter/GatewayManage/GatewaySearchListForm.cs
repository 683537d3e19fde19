/*
 * Lists gateways found by a search. Each gateway has a status code in dicZbGatewayDiv, keyed by
 * its ID. A gateway is shown only if its code is 2 or RenvetoGatewayLogic reports that it exists.
 * Code 0 adds a "new" tag to the name, and code 2 adds a rebind note. Clicking a code-2 row asks
 * for confirmation and opens GatewayRebindForm with the same dictionary. Clicking any other row
 * opens product info. When the user returns, FormActionAgainEvent rebuilds the list from the
 * current codes.
 */
using System.Collections.Generic;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.GatewayManage
{
    public class GatewaySearchListForm: Shared.Phone.UserCenter.EditorCommonForm
    {
        /// <summary>
        /// Set by ShowForm before any rows are built, and read again on every rebuild.
        /// </summary>
        List<ZbGateway> listZbGateway = null;
        /// <summary>
        /// Shared by reference with GatewayRebindForm, which writes 1 for a gateway after a
        /// successful rebind.
        /// </summary>
        Dictionary<string, int> dicZbGatewayDiv = null;

        public void ShowForm(List<ZbGateway> i_listZbGateway, Dictionary<string, int> i_dicZbGatewayDiv)
        {
            this.listZbGateway = i_listZbGateway;
            this.dicZbGatewayDiv = i_dicZbGatewayDiv;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddGateway));
            this.InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            FrameLayout topBlock = new FrameLayout();
            topBlock.Height = Application.GetRealHeight(23);
            topBlock.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(topBlock);

            VerticalListControl listView = new VerticalListControl(12);
            listView.Y = topBlock.Bottom;
            listView.BackgroundColor = UserCenterColor.Current.White;
            listView.Height = this.bodyFrameLayout.Height - topBlock.Height;
            this.bodyFrameLayout.AddChidren(listView);
            // The rows are built through RunMainInThread instead of inline.
            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                for (int i = 0; i < listZbGateway.Count; i++)
                {
                    // Every gateway except the last is passed addLine true. Skipped gateways still
                    // count, so the last visible row may have a line.
                    this.AddGatewayRow(listView, listZbGateway[i], i != listZbGateway.Count - 1);
                }

                listView.AdjustRealHeight(Application.GetRealHeight(23), true);
            }, ShowErrorMode.YES);
        }

        void AddGatewayRow(VerticalListControl listView, ZbGateway gateway, bool addLine)
        {
            string strWayId = gateway.GwId;
            // Every gateway in the list needs a key in the dictionary, because the indexer throws
            // KeyNotFoundException for a missing ID.
            if (dicZbGatewayDiv[strWayId] != 2 && RenvetoGatewayLogic.Current.IsGatewayExist(strWayId) == false)
            {
                return;
            }

            RowLayoutControl rowLayout = new RowLayoutControl( listView.rowSpace / 2);
            listView.AddChidren(rowLayout);

            IconViewControl btnIcon = rowLayout.frameTable.AddLeftIcon(81, null);
            RenvetoGatewayLogic.Current.SetGatewayIcon(btnIcon, gateway);

            string strGatewayName = RenvetoGatewayLogic.Current.GetGatewayName(gateway);
            // An empty name is replaced with the localized "unidentified" text.
            if (strGatewayName == string.Empty)
            {
                strGatewayName = Language.StringByID(R.MyInternationalizationString.uUnDistinguishTheGatewayDevice);
            }
            // Code 0 appends the new-gateway tip to the name.
            if (dicZbGatewayDiv[strWayId] == 0)
            {
                strGatewayName += Language.StringByID(R.MyInternationalizationString.uNewTip1);
            }
            NormalViewControl btnName = rowLayout.frameTable.AddLeftCaption(strGatewayName, 700, true);
            btnName.TextSize = 15;
            rowLayout.frameTable.AddRightArrow();
            if (addLine)
            {
                rowLayout.frameTable.AddBottomLine();
            }
            // Code 2 adds the rebind note on the right side of the row.
            if (dicZbGatewayDiv[strWayId] == 2)
            {
                rowLayout.frameTable.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uNeedToRebind),300,true);
            }
            rowLayout.frameTable.ButtonClickEvent += (sender, e) =>
            {
                // The code is read at click time, not when the row was built. A rebind that
                // succeeded in the meantime therefore sends this click to product info.
                if (dicZbGatewayDiv[strWayId] == 2)
                {
                    string strMsg = Language.StringByID(R.MyInternationalizationString.uRebindGatewayMsg);
                    this.ShowMassage(ShowMsgType.Confirm, strMsg, () => 
                    {
                        GatewayRebindForm rebindForm = new GatewayRebindForm();
                        rebindForm.AddForm(gateway, dicZbGatewayDiv);
                    });
                }
                else
                {
                    GatewayProductInfoForm productInfoForm = new GatewayProductInfoForm();
                    productInfoForm.AddForm(gateway);
                }
            };

            // The fixed-position command is sent straight away, with no confirmation step.
            NormalViewControl btnEditpos = rowLayout.AddEditorControl(false);
            btnEditpos.TextID = R.MyInternationalizationString.uFixedPosition;
            btnEditpos.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                RenvetoGatewayLogic.Current.SetFixedPositionCommand(gateway);
            };
        }

        /// <summary>
        /// Rebuilt on return, so rows reflect any codes changed by the rebind form.
        /// </summary>
        public override int FormActionAgainEvent()
        {
            this.InitMiddleFrame();
            return 1;
        }

        /// <summary>
        /// The user page is refreshed first, then the base close logic runs.
        /// </summary>
        public override void CloseFormBefore()
        {
            UserView.UserPage.Instance.ReFreshControl();
            base.CloseFormBefore();
        }
    }
}
