/*
 * Lists the four user password slots and sends each one either to an add form or to an edit form.
 * InitMiddleFrame loads all stored passwords on a worker thread while a progress bar shows, then
 * builds the rows on the main thread. The stored entries are indexed by user ID so each slot can
 * check whether it is set. When the form is shown again, FormActionAgainEvent reloads everything,
 * so changes made in the child forms appear.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using static ZigBee.Device.Safeguard;

namespace Shared.Phone.UserCenter.Safety
{
    public class PasswordListUserForm:EditorCommonForm
    {
        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(R.@string.ID_UserPassword_Setting));
            InitMiddleFrame();
        }

        public void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            RenvetoThreadLogic.Current.RunThread(async () => {
                ShowProgressBar();
              var lstPwd= await  RenvetoSafeguardLogic.Current.GetAllUserPassword();
                if (lstPwd==null)
                {
                    // A null result means the load failed; the progress bar is closed in reload
                    // mode and no list is built.
                    CloseProgressBar(ShowReLoadMode.YES);
                    return;
                }
                CloseProgressBar();

                Dictionary<int,UserPasswordListObj> dicEsixt=new Dictionary<int, UserPasswordListObj>();
                foreach (var item in lstPwd)
                {
                    // Entries are keyed by UserId, so if an ID appears twice the later entry
                    // replaces the earlier one.
                    dicEsixt[item.UserId] = item;
                }

                // The controls are created through RunMain because this code runs on a worker
                // thread.
                RenvetoThreadLogic.Current.RunMain(() => {
                    VerticalListControl listView = new VerticalListControl(29);
                    listView.Y = Application.GetRealHeight(-6);
                    listView.Height = this.bodyFrameLayout.Height;
                    listView.BackgroundColor = UserCenterColor.Current.White;
                    this.bodyFrameLayout.AddChidren(listView);
                    // Slots 1 to 4 are always shown, whether or not they are stored; entries with
                    // other IDs get no row.
                    for (int i = 1; i <= 4; i++)
                    {
                        AddPassworRow(listView, dicEsixt,i);
                    }
                    listView.AdjustRealHeight(Application.GetRealHeight(23));
                });
            });
            
          
        }

        void AddPassworRow(VerticalListControl listView,Dictionary<int, UserPasswordListObj> dicEsixt,int pswNo)
        {
        
            // The default title is the localized "password" text plus the slot number; a stored
            // non-empty PassWordTips replaces it.
            string title = Language.StringByID(R.@string.ID_Password)+pswNo;
            if (dicEsixt.ContainsKey(pswNo) &&(! string.IsNullOrEmpty(dicEsixt[pswNo].PassWordTips)))
            {
                title = dicEsixt[pswNo].PassWordTips;
            }
            

            FrameRowControl childen1 = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(childen1);
            IconViewControl image1 = childen1.AddLeftIcon(81, null);
            image1.UnSelectedImagePath = "Item/Point.png";
            NormalViewControl tvName = childen1.AddLeftCaption(title, 700,true);
            tvName.TextSize =15;
            childen1.AddRightArrow();
            if (!dicEsixt.ContainsKey(pswNo))
            {
                childen1.AddMostRightView(Language.StringByID(R.@string.ID_Not_Set),300,true);
            }

            // Slot 4 is the last row, so it gets no divider.
            if (pswNo != 4)
            {
                childen1.AddBottomLine();
            }
           
            childen1.ButtonClickEvent += (sender, e) => {
                // An unset slot opens the add form; a set slot opens the editor with its current
                // password and title.
                if (!dicEsixt.ContainsKey(pswNo))        //添加新的
                {
                    var form = new PasswordAddNewForm();
                    form.AddForm(pswNo, title);
                    return;
                }
                //进入编辑界面
                PasswordUserEditorForm frm = new PasswordUserEditorForm();
                frm.AddForm(pswNo, dicEsixt[pswNo].Password, title);
                
            };
            
        }

        /// <summary>
        /// Rebuilds the list each time the form comes back into view, so adds and edits from the
        /// child forms show up.
        /// </summary>
        public override int FormActionAgainEvent()
        {
            this.InitMiddleFrame();
            return 1;
        }

    }
}
