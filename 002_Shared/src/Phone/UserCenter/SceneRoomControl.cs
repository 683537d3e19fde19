/*
 * Shows a scene as a row with an icon, the scene name and the name of its room, drawn on the base
 * class's frameTable. The constructor also writes a non-empty passed name onto the scene record
 * found by id, so that shared record is renamed. InitControl must be called after construction to
 * create the views.
 */
using Shared.Phone.UserView;
using ZigBee.Device;
using Shared;
using Shared.Common;
using Shared.Phone.UserCenter;


namespace Shared.Phone.UserCenter
{
    public class SceneRoomControl : RowLayoutControl
    {
        public Shared.Common.SceneUI Scene
        {
            get
            {
                // Looked up by id on every access, so it follows the current scene list and is
                // null when no scene has this id.
                return RenvetoSceneLogic.Current.GetSceneUIBySceneId(SceneId);
            }
        }

        private int SceneId;
        private string SceneName = string.Empty;

        public SceneRoomControl(int i_SceneId, string i_SceneName, int i_chidrenYaxis) : base(i_chidrenYaxis)
        {
            SceneId = i_SceneId;
            SceneName = i_SceneName;

            var loadedScene = Scene;
            if (loadedScene != null && !string.IsNullOrEmpty(i_SceneName))
            {
                loadedScene.Name = i_SceneName;
            }
        }

        public void InitControl()
        {
            // The name and room captions are offset by chidrenYaxis, the vertical offset given to
            // the base constructor.
            var iconView = frameTable.AddLeftIcon(81);
            iconView.UnSelectedImagePath = "Scene/SceneIcon.png";

            var btnName = frameTable.AddLeftCaption(SceneName, 600, 60, true);
            btnName.TextSize = 15f;
            btnName.Y = Application.GetRealHeight(12) + chidrenYaxis;
            frameTable.AddChidren(btnName, ChidrenBindMode.BindEvent);

            var btnRoomName = frameTable.AddLeftCaption("", 600, 50, true);
            btnRoomName.Y = Application.GetRealHeight(72) + chidrenYaxis;
            btnRoomName.TextSize = 12f;
            btnRoomName.TextColor = UserCenterColor.Current.TextGrayColor1;
            frameTable.AddChidren(btnRoomName, ChidrenBindMode.BindEvent);

            // The room is resolved by scene id; when none is found, the localized not-assigned
            // text is shown instead.
            Room tempRoom = RenvetoRoomLogic.Current.GetRoomBySceneId(SceneId);
            if (tempRoom != null)
            {
                btnRoomName.Text = RenvetoRoomLogic.Current.GetRoomName(tempRoom);
            }
            else
            {
                btnRoomName.Text = Language.StringByID(R.MyInternationalizationString.uDeviceNotAssignedRoom);
            }
        }
    }
}
