/*
 * Shows a selectable scene row: an icon, the scene name, the room name and a right-hand check mark
 * that is visible only while selected. Tapping the row toggles IsSelected. SelectCancel decides
 * whether a selected row may be cleared, both by tap and by code. InitControl must run before any
 * selection change, because both state setters use btnSelect.
 */
using Shared.Phone.UserView;
using ZigBee.Device;
using Shared;
using Shared.Common;


namespace Shared.Phone.UserCenter
{
    public class SceneSimpleSelectControl : FrameRowControl
    {
        public Shared.Common.SceneUI Scene
        {
            get
            {
                return RenvetoSceneLogic.Current.GetSceneUIBySceneId(SceneId);
            }
        }

        private int SceneId;

        //是否允许已经选择的，再取消选择
        public bool SelectCancel = true;
        private StatuMode Statu = StatuMode.UN_SELECT;

        public bool IsSelected
        {
            get
            {
                return (Statu == StatuMode.SELECT);
            }

            // Setting true always selects. Setting false is ignored while SelectCancel is false.
            // Both paths return early when the state already matches, so repeated sets are
            // harmless.
            set
            {
                if (value)
                {
                    SetSelectStatu();
                }
                else
                {
                    if (SelectCancel)
                    {
                        SetUnselectStatu();
                    }
                }
            }
        }

        public SceneSimpleSelectControl(Shared.Common.SceneUI i_Scene, int i_ChidrenYaxis = 0)
            : base(i_ChidrenYaxis)
        {
            // Only the id is kept; Scene resolves it again on every access.
            SceneId = i_Scene.Id;

            ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                // The tap goes through the property, so SelectCancel also blocks unselecting by
                // tap.
                this.IsSelected = Statu == StatuMode.SELECT ? false : true;
            };
        }

        public void InitControl()
        {
            // Scene must still exist when InitControl runs, because scene.Name is read without a
            // null check.
            var scene = Scene;
            var btnIcon = AddLeftIcon(81);
            btnIcon.UnSelectedImagePath = "Scene/SceneIcon.png";

            //名称-------------名称
            AddTopView(scene.Name, 850, true);

            //房间名称-------------名称
            string strRoomName = RenvetoRoomLogic.Current.GetRoomNameBySceneId(SceneId);
            AddBottomView(strRoomName, 850, true);

            //选中状态
            btnSelect = AddMostRightEmptyIcon(58, 58);
            btnSelect.Visible = false;
            btnSelect.UnSelectedImagePath = "Item/ItemSelected.png";
        }

        private void SetSelectStatu()
        {
            if (Statu == StatuMode.SELECT)
            {
                return;
            }

            btnSelect.Visible = true;
            Statu = StatuMode.SELECT;
        }

        private void SetUnselectStatu()
        {
            if (Statu == StatuMode.UN_SELECT)
            {
                return;
            }

            btnSelect.Visible = false;
            Statu = StatuMode.UN_SELECT;
        }

        private MostRightIconControl btnSelect;
    }
}
