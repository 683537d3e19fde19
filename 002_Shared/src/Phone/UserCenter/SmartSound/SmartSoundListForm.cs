/*
 * Lists the speakers linked to the current home. From each row the user can rename the speaker, be
 * sent to the speaker's own app to unlink it, or open its voice-control content. InitMiddleFrame
 * rebuilds the body and fetches the list on a worker thread into smartSoundInfo. It then draws one
 * row per entry on the main thread, adding an empty-state image when the reply reports no rows.
 * Row buttons carry their position as an "index" tag and look the entry up in smartSoundInfo when
 * tapped, so the rows and that list must stay in step.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Phone.SmartSound.Forms;
using Shared.Phone.UserCenter.SmartSound.Util;
using Shared.Phone.UserCenter.SmartSound.Widget;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Shared.Phone.UserCenter.SmartSound
{
    public class SmartSoundListForm : EditorCommonForm
    {
        

        /// <summary>
        /// Raw text of the last list reply. It is static, so every instance of this form shares it.
        /// </summary>
        private static string dataString = "";

        private SmartSoundInfo smartSoundInfo;

        private VerticalListRefreshControl listView;

        private RowLayoutControl oldShowRightMuneRow;

        private MostRightIconControl btnAddDeviceIcon;
        public SmartSoundListForm()
        {
           
        }

        public void ShowForm()
        {
            ScrollEnabled = false;
            SetTitleText("智能音箱");

            Dictionary<string, string> Floor = Shared.Common.Config.Instance.Home.FloorDics;

            // The plus button is added once per form instance and opens AddSmartSound.
            if (btnAddDeviceIcon == null)
            {
                btnAddDeviceIcon = new MostRightIconControl(69, 69);
                btnAddDeviceIcon.UnSelectedImagePath = "Item/Add.png";
                topFrameLayout.AddChidren(btnAddDeviceIcon);
                btnAddDeviceIcon.InitControl();
                btnAddDeviceIcon.ButtonClickEvent += delegate (object sender, MouseEventArgs e) {

                    AddSmartSound GuestForm = new AddSmartSound();
                    GuestForm.AddForm();
                };
            }

            InitMiddleFrame();
        }

        public void InitMiddleFrame()
        {
            // The whole body, including the list and its refresh handler, is recreated on every
            // call, so pull-to-refresh and the first load share this path.
            ClearBodyFrame();

            FrameLayout contentLayout = new FrameLayout();
            bodyFrameLayout.AddChidren(contentLayout);

            contentLayout.BackgroundColor = UserCenterColor.Current.White;
            contentLayout.Y = 0;
            contentLayout.Height = bodyFrameLayout.Height;

            listView = new VerticalListRefreshControl(29);
            listView.Y = 0;
            listView.Height = bodyFrameLayout.Height;
            contentLayout.AddChidren(listView);

            // The refresh handler goes to a worker thread and straight back to the main thread,
            // where it ends the header animation and rebuilds the body from scratch.
            listView.BeginHeaderRefreshingAction += delegate
            {
                RenvetoThreadLogic.Current.RunThread(delegate
                {
                    RenvetoThreadLogic.Current.RunMain(delegate
                    {

                        listView.EndHeaderRefreshing();
                        InitMiddleFrame();

                    }, ShowErrorMode.YES);
                }, ShowErrorMode.YES);
            };

            RenvetoThreadLogic.Current.RunThread(async delegate
            {
                ShowProgressBar("");

                await getData();
                RenvetoThreadLogic.Current.RunMainInThread(delegate
                {
                    // Rows are drawn first. The empty-state image is then added when the reply did
                    // not parse, has no ResponseData, or reports a RowCount of 0.
                    iniView();
                    if (smartSoundInfo == null || smartSoundInfo.ResponseData == null || smartSoundInfo.ResponseData.RowCount == 0) {
                        ShowNotDataImage(bodyFrameLayout, new string[] { "还没有音箱哦，", "绑定智能音箱请前往第三方 APP 进行操作" }, "Item/NoFunction.png", 683, 392);
                    }

                    CloseProgressBar(ShowReLoadMode.NO);
                }, ShowErrorMode.YES);
            }
            , ShowErrorMode.YES);
        }

        /// <summary>
        /// GETs the first page of up to 100 authorizations for this user and home. The raw text
        /// goes to dataString and its parse to smartSoundInfo, which iniView reads.
        /// </summary>
        private async Task getData()
        {
            string requestUrl = String.Format(MyHttpWebResponse.SpeakerServiceAddress + "/zigbeespeakerservice/Auth?Platform&PageSetting.PageSize=100&PageSetting.PageIndex=1&UserID={0}&HomeID={1}", Shared.Common.Config.Instance.Guid, Shared.Common.Config.Instance.Home.Id);
            string ret = await MyHttpWebResponse.GetWebRequest(requestUrl);
            dataString = ret;

            smartSoundInfo = JsonConvert.DeserializeObject<SmartSoundInfo>(dataString);
        }

        /// <summary>
        /// Sends a PUT with the record Id as AuthID, the new remark, and the user and home ids, and
        /// returns the reply's StateCode as text. A null record returns an empty string without
        /// sending a request.
        /// </summary>
        private async Task<string> setRemark(SmartSoundInfo.SoundInfo soundInfo, string new_remark)
        {
            if (soundInfo == null)
                return "";

            string url = MyHttpWebResponse.SpeakerServiceAddress + "/zigbeespeakerservice/Auth";

            string data = "{\"AuthID\":\"" + soundInfo.Id + "\",\"Remark\":\"" + new_remark + "\",\"UserID\":\"" + soundInfo.UserID + "\",\"HomeID\":\"" + soundInfo.HomeID + "\"}";

            string ret = MyHttpWebResponse.PutWebRequest(url, data, Encoding.UTF8);
            JObject jsonJObject = JObject.Parse(ret);
            // The caller treats only the text SUCCESS as success.
            return jsonJObject["StateCode"].ToString();
        }

        /// <summary>
        /// Clears the list and adds one row per entry in ResponseData.Data. An exception for one
        /// entry shows its message, and the loop moves on to the next entry.
        /// </summary>
        private void iniView()
        {
            listView.RemoveAll();

            if (smartSoundInfo == null || smartSoundInfo.ResponseData == null || smartSoundInfo.ResponseData.Data == null)
            {
                return;
            }

            for (int i = 0; i < smartSoundInfo.ResponseData.Data.Count; i++)
            {
                try {
                    SmartSoundInfo.SoundInfo soundInfo = smartSoundInfo.ResponseData.Data[i];

                    SoundRowLayout row = new SoundRowLayout();
                    listView.AddChidren(row);

                    // Each of the two platform names checked here gets its own image and a fixed
                    // prefix, with the remark added in parentheses when it has non-blank text. For
                    // example, remark "Kitchen" gives prefix(Kitchen), and a blank remark gives
                    // the prefix alone. Any other platform name sets neither the image nor the
                    // text here.
                    if (soundInfo.PlatfromName == "Baidu")
                    {
                        string name = "小度";
                        if (soundInfo.Remark != null && soundInfo.Remark.Trim() != "")
                            name = name + "(" + soundInfo.Remark + ")";

                        row.ImagePath = "SmartSound/Xiaodu.png";
                        row.Remark = name;

                    }
                    else if (soundInfo.PlatfromName == "AISpeech")
                    {
                        string name = "思必驰";
                        if (soundInfo.Remark != null && soundInfo.Remark.Trim() != "")
                            name = name + "(" + soundInfo.Remark + ")";

                        row.ImagePath = "SmartSound/Sibici.png";
                        row.Remark = name;
                    }

                    row.InitControl();
                    // Each tappable part gets the entry's position i as its "index" tag, and the
                    // handlers read the tag back to look the entry up in smartSoundInfo at tap
                    // time.
                    row.btnDelect.AddTag("index", i);
                    row.btnRename.AddTag("index", i);
                    row.frameTable.AddTag("index", i);


                    row.btnRename.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
                    {
                        int index = (int)sender.GetTagByKey("index");
                        SmartSoundInfo.SoundInfo SoundInfo = smartSoundInfo.ResponseData.Data[index];

                        ShowRenameDialog(row, SoundInfo);
                    };


                    row.btnDelect.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
                    {
                        int index = (int)sender.GetTagByKey("index");
                        SmartSoundInfo.SoundInfo SoundInfo = smartSoundInfo.ResponseData.Data[index];

                        ShowDelectDialog(SoundInfo);
                    };

                    row.frameTable.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
                    {

                        int index = (int)row.frameTable.GetTagByKey("index");

                        // The shared floor list is emptied before the control form opens, so that
                        // form cannot show the previous speaker's floors while loading or after a
                        // failed fetch.
                        if (SmartSound.getInstantiate().LayerList != null)
                        {
                            SmartSound.getInstantiate().LayerList.Clear();
                        }

                        SmartSoundControlForm controlForm = new SmartSoundControlForm(smartSoundInfo.ResponseData.Data[index]);
                        controlForm.AddForm();

                    };


                }
                catch (System.Exception ex)
                {
                    ShowMassage(ShowMsgType.Tip, ex.Message, null, null, -1);
                }
            }
        }

        /// <summary>
        /// Tries to launch the companion app by package name. If that reports the app is not
        /// installed, it opens the app's store page through a market URI. Exceptions are caught and
        /// not rethrown.
        /// </summary>
        private void OpenXiaoDuAPP()
        {
            bool appExist = false;
            try
            {
                appExist = RENVETOUtils.OpenAppWithPackageName("com.baidu.duer.superapp");
                if (!appExist)
                {
                    // Open goole play
                    RENVETOUtils.OpenUrl("market://details?id=com.baidu.duer.superapp");
                }
            }
            catch (Exception e)
            {
                string s = e.Message;
                appExist = false;
            }
        }

        /// <summary>
        /// Same steps as OpenXiaoDuAPP, for the other platform's companion app.
        /// </summary>
        private void OpenSBCAPP()
        {
            bool appExist = false;
            try
            {
                appExist = RENVETOUtils.OpenAppWithPackageName("com.aispeech.companionapp");
                if (!appExist)
                {
                    // Open goole play
                    RENVETOUtils.OpenUrl("market://details?id=com.aispeech.companionapp");
                }
            }
            catch (Exception e)
            {
                string s = e.Message;
                appExist = false;
            }
        }

        /// <summary>
        /// Unlinking is not done here. The dialog's confirm button opens the companion app that
        /// matches the record's platform, and any other platform name does nothing.
        /// </summary>
        private void ShowDelectDialog(SmartSoundInfo.SoundInfo smartSound)
        {
            string btnContent = "跳转至第三方APP";

            TextDialog textDialog = new TextDialog("解除绑定需要到第三方 APP 进行操作", btnContent);
            textDialog.SetTitleText("解除绑定");
            textDialog.ComfirmClickEvent += delegate ()
            {
                if (smartSound.PlatfromName == "Baidu")
                {
                    OpenXiaoDuAPP();
                }
                else if (smartSound.PlatfromName == "AISpeech")
                {
                    OpenSBCAPP();
                }
            };
        }

        /// <summary>
        /// Prefills the dialog with the current remark. On confirm the dialog closes first, then
        /// the PUT is sent. Only a SUCCESS reply updates the cached record and the row's label,
        /// which uses the platform prefix with the text in parentheses, or the bare text for other
        /// platforms.
        /// </summary>
        private void ShowRenameDialog(SoundRowLayout soundRowLayout, SmartSoundInfo.SoundInfo smartSound)
        {
            DialogInputControl dialogForm = new DialogInputControl(36);
            dialogForm.SetTitleText("重命名");
            dialogForm.SetTipText("请输入名称");
            dialogForm.Text = smartSound.Remark;
            dialogForm.ComfirmClickEvent += async delegate (string textValue)
            {
                dialogForm.CloseDialog();

                string new_remark = textValue;
                string data = await setRemark(smartSound, new_remark);
                if (data == "SUCCESS")
                {
                    smartSound.Remark = new_remark;

                    if (smartSound.PlatfromName == "Baidu")
                    {
                        soundRowLayout.btnRemark.Text = "小度(" + textValue + ")";
                    }
                    else if (smartSound.PlatfromName == "AISpeech")
                    {
                        soundRowLayout.btnRemark.Text = "思必驰(" + textValue + ")";
                    }
                    else
                    {
                        soundRowLayout.btnRemark.Text = textValue;
                    }
                }
                else {
                    ShowMassage(ShowMsgType.Tip, "修改备注不成功！", null, "确认", -1);
                }
                
            };
        }

        /// <summary>
        /// Sends a DELETE for the record identified by AuthID, user and home, and returns the
        /// reply's StateCode as text. A null record returns an empty string.
        /// </summary>
        private string DelectSmartSound(SmartSoundInfo.SoundInfo soundInfo)
        {
            if (soundInfo == null)
                return "";

            string url = MyHttpWebResponse.SpeakerServiceAddress + "/zigbeespeakerservice/Auth";

            string data = "{\"AuthID\":\"" + soundInfo.Id + "\",\"UserID\":\"" + soundInfo.UserID + "\",\"HomeID\":\"" + soundInfo.HomeID + "\"}";

            string ret = MyHttpWebResponse.DeleteWebRequest(url, data, Encoding.UTF8);
            JObject jsonJObject = JObject.Parse(ret);
            return jsonJObject["StateCode"].ToString();
        }

        /// <summary>
        /// Returns 1 without calling ShowForm or the base method, so nothing here refetches the
        /// list when the form becomes current again.
        /// </summary>
        public override int FormActionAgainEvent()
        {
            return 1;
        }

        public override void CloseFormBefore()
        {
            base.CloseFormBefore();
        }
    }
}
