/*
 * Shows the alarm targets already set for one zone and lets the user add, edit or delete them. The
 * list comes from local data through GetLocalAlarmTargetInfoByZoneId. Type 1 entries become scene
 * rows, type 0 entries become device rows, and any other type is skipped. A delete asks for
 * confirmation, calls DeleteAlarmTaget, and only then removes the row, rebuilding the frame when
 * no rows remain. Editing a device opens a state selector that depends on the device type, and the
 * new state is saved as a delete followed by an add. FormActionAgainEvent rebuilds the list from
 * local data.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Content = Android.Content;
using Newtonsoft.Json;
using ZigBee.Device;
using static ZigBee.Device.Safeguard;
using Shared.Common;

namespace Shared.Phone.UserCenter.Safety
{
    public class AlarmTargetExistSettionForm : EditorCommonForm
    {

        #region 用户界面事件
        /// <summary>
        /// The add button in the top bar opens AlarmTargetAddMenuForm for the same zone. This form
        /// shows new targets only after InitMiddleFrame runs again, for example through
        /// FormActionAgainEvent.
        /// </summary>
        public void ShowForm(int i_zoonID)
        {
            zoonID = i_zoonID;
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAlarmTargetSettion));
            MostRightIconControl posButton = new MostRightIconControl(69, 69);
            posButton.UnSelectedImagePath = "Item/Add.png";
            topFrameLayout.AddChidren(posButton);
            posButton.InitControl();

            posButton.ButtonClickEvent += (object sender, MouseEventArgs e) => {
                AlarmTargetAddMenuForm form = new AlarmTargetAddMenuForm();
                form.AddForm(zoonID);
            };

            
            InitMiddleFrame();
        }
        #endregion

        #region 子窗体
        #endregion

        #region 自定义方法
        /// <summary>
        /// Clears the body and rebuilds it from local data. When the zone has no targets, it shows
        /// the empty placeholder and returns before listView is created.
        /// </summary>
        void InitMiddleFrame()
        {
            ClearBodyFrame();
            List<CatActionResponseObj> listData = RenvetoSafeguardLogic.Current.GetLocalAlarmTargetInfoByZoneId(zoonID);
            if (listData.Count == 0){
                ShowNotDataImage(bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.uDoNotHadSettionTargetMsg), "Item/NoFunction.png", 683, 392);
                return;
            }

            listView = new VerticalListControl(23);
            listView.BackgroundColor = UserCenterColor.Current.White;
            listView.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(listView);

            // Rows are added through RunMainInThread so the controls are created on the main
            // thread.
            RenvetoThreadLogic.Current.RunMainInThread(() => {
                for (int i = 0; i < listData.Count;i++ )
                {
                    CatActionResponseObj obj = listData[i]; 
                    // Type 1 is a scene target and type 0 is a device target. The bottom line is
                    // left off only for the item at the last index of listData.
                    if (obj.Type == 1){
                        AddSceneRow(obj, i != listData.Count - 1);
                    }
                    if (obj.Type == 0){
                        AddDeviceRow(obj, i != listData.Count - 1);
                    }
                }
                listView.AdjustRealHeight(Application.GetRealHeight(23), true);
            });


        }

        /// <summary>
        /// Builds a device target row. The right-hand label shows text made from the target's
        /// TaskList, or the "no action" text when the list is empty.
        /// </summary>
        void AddDeviceRow(CatActionResponseObj data, bool addLine)
        {
            DeviceRoomControl row = new DeviceRoomControl(data.DeviceAddr,data.Epoint,listView.rowSpace / 2);
            listView.AddChidren(row);
            row.InitControl();
            row.frameTable.UseClickStatu = false;
            if (addLine){
                row.frameTable.AddBottomLine();
            }

            NormalViewControl btnStatu = row.frameTable.AddMostRightView("", 400, true);
            if (data.TaskList.Count > 0){
                btnStatu.Text = RenvetoSafeguardLogic.Current.GetAdjustTargetStatuText(data.TaskList);
            }else{
                btnStatu.TextID = R.MyInternationalizationString.uNotAction;
            }

            
            

            // The edit button is added only when the row holds a device object. Without one, the
            // row offers delete only.
            if (row.device != null)
            {
                NormalViewControl btnEdtor = row.AddEditorControl(true);
                btnEdtor.ButtonClickEvent += (Button sender, MouseEventArgs e) => {
                    EditorAlarmTarget(row, btnStatu, data);
                };
            }

            NormalViewControl btnDel = row.AddDeleteControl();
            btnDel.ButtonClickEvent += (Button sender, MouseEventArgs e) => {
                string msg = Language.StringByID(R.MyInternationalizationString.uShowDoDeleteMsg);
                // Deletion runs only after the user confirms the message box.
                ShowMassage(ShowMsgType.Confirm, msg, () => {
                    DeleteAlarmTarget(row, data);
                });
            };

            
        }
        /// <summary>
        /// Scene rows have no edit action. Their only action is delete, which goes through the same
        /// DeleteAlarmTarget path as device rows.
        /// </summary>
        void AddSceneRow(CatActionResponseObj data, bool addLine)
        {
            SceneRoomControl row = new SceneRoomControl(data.ScenesId, data.ESName,listView.rowSpace / 2);
            listView.AddChidren(row);
            row.InitControl();
            row.frameTable.UseClickStatu = false;
            if (addLine)
            {
                row.frameTable.AddBottomLine();
            }

            NormalViewControl btnDel = row.AddDeleteControl();
            btnDel.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uShowDoDeleteMsg);
                ShowMassage(ShowMsgType.Confirm, msg, () => {
                    DeleteAlarmTarget(row, data);
                });
            };
        }

        /// <summary>
        /// Copies the target's identity fields (address, endpoint, scene id, type) into a one-item
        /// delete request. If the request fails, the row stays. On success the row is removed and
        /// the list height is adjusted. When no rows remain, InitMiddleFrame re-reads the local
        /// data, which shows the placeholder if the list comes back empty.
        /// </summary>
        async void DeleteAlarmTarget(RowLayoutControl row, CatActionResponseObj delObj)
        {
            List<DelAlarmActionObj> listDel = new List<DelAlarmActionObj>();
            DelAlarmActionObj info = new DelAlarmActionObj();
            info.DeviceAddr = delObj.DeviceAddr;
            info.Epoint = delObj.Epoint;
            info.ScenesId = delObj.ScenesId;
            info.Type = delObj.Type;
            listDel.Add(info);
            

            bool delRet = await RenvetoSafeguardLogic.Current.DeleteAlarmTaget(zoonID,listDel);
            if (!delRet){
                return;
            }

            row?.RemoveFromParent();
            listView.AdjustRealHeight(Application.GetRealHeight(23), true);

            if (listView.ChildrenCount == 0){
                InitMiddleFrame();
            }
        }
        /// <summary>
        /// Picks the selector form by device type. DimmableLight and ColorDimmableLight open the
        /// light selector, WindowCoveringDevice opens the curtain selector, and every other type
        /// opens the switch selector. Each selector starts from the current TaskList. Its finish
        /// event closes the row menu, writes the returned text into the status label, and then
        /// saves.
        /// </summary>
        void EditorAlarmTarget(DeviceRoomControl deviceRow, NormalViewControl btnStatu,CatActionResponseObj resObj)
        {
            CommonDevice device = LocalDevice.Current.GetDevice(resObj.DeviceAddr,resObj.Epoint);
            if (device.Type == DeviceType.DimmableLight||device.Type == DeviceType.ColorDimmableLight)  {
                AlarmTargetStatuSelectLightForm form = new AlarmTargetStatuSelectLightForm();
                form.AddForm(device,resObj.TaskList);
                form.FinishSelectEvent += (string statuText,List<TaskListInfo> listInfo) => {
                    deviceRow?.HideMenu();
                    btnStatu.Text = statuText;
                    SaveEditorAlarmTarget(resObj, listInfo);
                };
            }else if(device.Type == DeviceType.WindowCoveringDevice){
                AlarmTargetStatuSelectCurtainForm form = new AlarmTargetStatuSelectCurtainForm();
                form.AddForm(device,resObj.TaskList);
                form.FinishSelectEvent += (string statuText,List<TaskListInfo> listInfo) => {
                    deviceRow?.HideMenu();
                    btnStatu.Text = statuText;
                    SaveEditorAlarmTarget(resObj, listInfo);
                };
            }else{
                AlarmTargetStatuSelectSwitchForm form = new AlarmTargetStatuSelectSwitchForm();
                form.AddForm(device,resObj.TaskList);
                form.FinishSelectEvent += (string statuText, List<TaskListInfo> listInfo) => {
                    deviceRow?.HideMenu();
                    btnStatu.Text = statuText;
                    SaveEditorAlarmTarget(resObj, listInfo);
                };
            }
        }

        /// <summary>
        /// Replaces a device target by deleting the old entry and adding a new Type 0 entry with
        /// the chosen tasks. If the delete fails, nothing is added. resObj.TaskList is refilled in
        /// place only after the add succeeds, so the next edit starts from the saved tasks.
        /// </summary>
        async void SaveEditorAlarmTarget(CatActionResponseObj resObj,List<TaskListInfo> listTask)
        {
            List<DelAlarmActionObj> listDel = new List<DelAlarmActionObj>();
            DelAlarmActionObj info = new DelAlarmActionObj();
            info.DeviceAddr = resObj.DeviceAddr;
            info.Epoint = resObj.Epoint;
            info.ScenesId = resObj.ScenesId;
            info.Type = resObj.Type;
            listDel.Add(info);

            bool delRet = await RenvetoSafeguardLogic.Current.DeleteAlarmTaget(zoonID, listDel);
            if (!delRet){
                return;
            }

            List<AlarmActionObj> listData = new List<AlarmActionObj>();
            AlarmActionObj obj = new AlarmActionObj();
            obj.DeviceAddr = resObj.DeviceAddr;
            obj.Epoint = resObj.Epoint;
            obj.Type = 0;
            obj.TaskList = listTask;
            listData.Add(obj);
            bool ret = await RenvetoSafeguardLogic.Current.AddAlarmTagetToSafety(zoonID,listData);
            if (ret){
                resObj.TaskList.Clear();
                resObj.TaskList.AddRange(listTask);
            }


        }

        #endregion

        #region 自定义事件

        /// <summary>
        /// When the form becomes active again, the list is rebuilt from local data so that targets
        /// added in other forms appear.
        /// </summary>
        public override int FormActionAgainEvent()
        {
            InitMiddleFrame();
            return 1;
        }
        #endregion

        #region 变量
        /// <summary>
        /// Zone whose targets are shown. It is set in ShowForm and used for every lookup, delete
        /// and add.
        /// </summary>
        int zoonID;
        VerticalListControl listView;
        #endregion

        #region 对外的接口
        #endregion




    }
}
