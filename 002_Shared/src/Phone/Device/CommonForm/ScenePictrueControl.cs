using System;
using System.IO;
using Shared.Common;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 场景图片控件：一行宽的场景卡片，上面是场景图片，下面是场景名称。
    /// A click anywhere on the picture or the name raises ButtonClickEvent. The favourite icon and
    /// the select icon are only added on request (AddCollectionControl, AddSelectControl).
    /// </summary>
    public class ScenePictrueControl : FrameLayoutStatuControl
    {
        #region 属性

        /// <summary>
        /// 场景对象（InitControl之后有效）
        /// </summary>
        public SceneUI scene;
        /// <summary>
        /// 场景图片
        /// </summary>
        public ImageView btnScenePic;
        /// <summary>
        /// 场景名称
        /// </summary>
        public NormalViewControl btnSceneName;
        /// <summary>
        /// 收藏状态变更后的回调（参数：是否已收藏）
        /// </summary>
        public Action<bool> CollectEvent;

        /// <summary>
        /// 选择状态；AddSelectControl之后，由选择图标显示
        /// </summary>
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                if (btnSelect != null)
                {
                    btnSelect.IsSelected = value;
                }
            }
        }

        #endregion

        #region 变量

        /// <summary>
        /// 选择状态
        /// </summary>
        private bool m_IsSelected = false;
        /// <summary>
        /// 选择图标
        /// </summary>
        private IconViewControl btnSelect;
        /// <summary>
        /// 收藏图标
        /// </summary>
        private IconViewControl btnCollect;

        #endregion

        #region 初始化

        /// <summary>
        /// 场景图片控件
        /// </summary>
        public ScenePictrueControl() : base(0)
        {
            Width = Application.GetRealWidth(1080);
            Height = Application.GetRealHeight(443);
            UseClickStatu = false;
        }

        /// <summary>
        /// 初始化控件（场景图片和场景名称）
        /// </summary>
        /// <param name="i_scene">场景</param>
        public void InitControl(SceneUI i_scene)
        {
            scene = i_scene;

            //场景图片
            btnScenePic = new ImageView();
            btnScenePic.X = Application.GetRealWidth(58);
            btnScenePic.Width = Application.GetRealWidth(964);
            btnScenePic.Height = Application.GetRealHeight(297);
            btnScenePic.Radius = (uint)Application.GetRealHeight(17);
            // Type 0 is a bundled picture; other types are files under the residence folder.
            if (i_scene.IconPathType == 0)
            {
                btnScenePic.ImagePath = i_scene.IconPath;
            }
            else
            {
                btnScenePic.ImagePath = Path.Combine(Config.Instance.FullPath, i_scene.IconPath);
            }
            AddChidren(btnScenePic, ChidrenBindMode.BindEvent);

            //场景名称
            btnSceneName = new NormalViewControl(964, 98, true);
            btnSceneName.X = btnScenePic.X;
            btnSceneName.Y = btnScenePic.Bottom;
            btnSceneName.Radius = (uint)Application.GetRealHeight(17);
            btnSceneName.BackgroundColor = UserCenterColor.Current.White;
            btnSceneName.IsBold = true;
            btnSceneName.TextAlignment = TextAlignment.Center;
            btnSceneName.Text = i_scene.Name;
            AddChidren(btnSceneName, ChidrenBindMode.BindEvent);
        }

        /// <summary>
        /// 添加收藏图标（左上角），点击切换场景的收藏状态
        /// </summary>
        public void AddCollectionControl()
        {
            btnCollect = new IconViewControl(107, true);
            btnCollect.X = btnScenePic.X;
            btnCollect.UnSelectedImagePath = "Item/Collection1.png";
            btnCollect.SelectedImagePath = "Item/CollectionSelected1.png";
            // Not bound, so tapping the icon doesn't also raise the card's click.
            AddChidren(btnCollect, ChidrenBindMode.NotBind);
            btnCollect.IsSelected = RenvetoRoomLogic.Current.IsCollectInRoom(scene);

            btnCollect.ButtonClickEvent += (sender, e) =>
            {
                btnCollect.IsSelected = !btnCollect.IsSelected;
                if (btnCollect.IsSelected)
                {
                    RenvetoSceneLogic.Current.AddLoveScene(scene);
                }
                else
                {
                    RenvetoSceneLogic.Current.DeleteLoveScene(scene);
                }
                CollectEvent?.Invoke(btnCollect.IsSelected);
            };
        }

        /// <summary>
        /// 添加选择图标（右上角），由IsSelected切换
        /// </summary>
        public void AddSelectControl()
        {
            btnSelect = new IconViewControl(58, true);
            btnSelect.X = Application.GetRealWidth(887);
            btnSelect.Y = Application.GetRealHeight(35);
            btnSelect.UnSelectedImagePath = "Item/ItemUnSelected.png";
            btnSelect.SelectedImagePath = "Item/ItemSelected.png";
            AddChidren(btnSelect, ChidrenBindMode.BindEvent);
            btnSelect.IsSelected = m_IsSelected;
        }

        #endregion
    }
}
