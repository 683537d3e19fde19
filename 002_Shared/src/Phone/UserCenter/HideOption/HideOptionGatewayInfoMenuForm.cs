/*
 * Shows a two-row menu for the gateway passed to ShowForm. "网关信息" opens GatewayInfoEditorForm for
 * that gateway, and "网关文件列表" opens HideOptionGatewayListFileForm for it.
 */
using Shared.Common;
using Shared.Phone.UserCenter.GatewayManage;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.HideOption
{
    public class HideOptionGatewayInfoMenuForm : EditorCommonForm
    {
        /// <summary>
        /// Set in ShowForm before the rows are built. The row lambdas read it when they are tapped.
        /// </summary>
        ZbGateway zbGateway;
        public void ShowForm(ZbGateway i_gateway)
        {
            this.zbGateway = i_gateway;
            SetTitleText("网关菜单");
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            ClearBodyFrame();

            VerticalListControl verticalList = new VerticalListControl(29);
            verticalList.Height = this.bodyFrameLayout.Height;
            verticalList.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(verticalList);

            //网关信息
            var rowContr1 = new RowLayoutControl(verticalList.rowSpace / 2);
            verticalList.AddChidren(rowContr1);
            rowContr1.frameTable.AddLeftCaption("网关信息", 700, true);
            rowContr1.frameTable.AddRightArrow();
            rowContr1.frameTable.AddBottomLine();
            rowContr1.frameTable.ButtonClickEvent += (sender, e) =>
            {
                var editorForm = new GatewayInfoEditorForm();
                editorForm.AddForm(zbGateway);
            };

            //网关文件列表
            var rowContr2 = new RowLayoutControl(verticalList.rowSpace / 2);
            verticalList.AddChidren(rowContr2);
            // Being the last row, it gets no bottom line.
            rowContr2.frameTable.AddLeftCaption("网关文件列表", 700, true);
            rowContr2.frameTable.AddRightArrow();
            rowContr2.frameTable.ButtonClickEvent += (sender, e) =>
            {
                var listForm = new HideOptionGatewayListFileForm();
                listForm.AddForm(zbGateway);
            };

            verticalList.AdjustRealHeight(Application.GetRealHeight(23), true);
        }
    }
}
