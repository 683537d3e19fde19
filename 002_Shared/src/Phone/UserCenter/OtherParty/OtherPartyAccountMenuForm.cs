/*
 * Lists the signed-in user's third-party account bindings, which here is one WeChat row, and lets
 * the user bind or unbind it. ShowForm sets the title and calls InitMiddleData. InitMiddleData
 * fetches the bindings off the main thread into dicBindData and, if that works, builds the row on
 * the main thread. Tapping the row either confirms and unbinds the stored record, or starts the
 * WeChat login, whose callback binds the returned tokens through two server calls. After a
 * successful bind or unbind, InitMiddleData runs again so the row matches the server.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.ResponseEntity;

namespace Shared.Phone.UserCenter.OtherParty
{
    public class OtherPartyAccountMenuForm : EditorCommonForm
    {
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uOtherPartyAccount));
            InitMiddleData();
        }

        /// <summary>
        /// Clears the body, then fetches inside RunThread. The row is built only later through
        /// RunMain, because InitMiddleFrame reads dicBindData and that must be filled first. If the
        /// fetch fails, the progress bar closes in reload mode and no row is drawn.
        /// </summary>
        void InitMiddleData()
        {
            ClearBodyFrame();
            RenvetoThreadLogic.Current.RunThread(delegate
            {
                ShowProgressBar("");
                bool sccuess = GetBingData();
                if (!sccuess)
                {
                    CloseProgressBar(ShowReLoadMode.YES);
                }
                else
                {
                    CloseProgressBar(ShowReLoadMode.NO);
                    RenvetoThreadLogic.Current.RunMain(delegate
                    {
                        InitMiddleFrame();
                    }, ShowErrorMode.YES);
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// One binding record from the server's JSON array. Properties missing from the JSON keep
        /// the empty-string initializers, but an explicit JSON null still sets the field to null.
        /// </summary>
        private class OtherPartyResult
        {
            public string Id = string.Empty;
            public string OpenID = string.Empty;
            public string AccessToken = string.Empty;
            public string RefreshToken = string.Empty;
            public string Platform = string.Empty;
            public string UserName = string.Empty;
        }

        /// <summary>
        /// Keyed by Platform. It is replaced by a new dictionary on every GetBingData call, so
        /// entries from an earlier load never carry over.
        /// </summary>
        private Dictionary<string, OtherPartyAccountMenuForm.OtherPartyResult> dicBindData = null;
        /// <summary>
        /// Returns false only when the response text is null or empty. Otherwise every record is
        /// stored under its Platform before true is returned.
        /// </summary>
        bool GetBingData()
        {
            dicBindData = new Dictionary<string, OtherPartyResult>();
            var restlt = UserCenterLogic.GetResponseDataByRequestHttps("ZigbeeUsers/GetUserAuthItem", false, string.Empty, null, true);

            if (string.IsNullOrEmpty(restlt))
            {
                return false;
            }

            var objects = JsonConvert.DeserializeObject<List<OtherPartyResult>>(restlt);
            foreach (var app in objects)
            {
                // The indexer is used rather than Add, so a repeated Platform keeps the last
                // record instead of throwing.
                dicBindData[app.Platform] = app;
            }
            return true;
        }

        void InitMiddleFrame()
        {
            VerticalListControl listView = new VerticalListControl(12);
            listView.Height = Application.GetRealHeight(317);
            listView.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(listView);

            // These defaults describe the unbound state. When a "Wechat" key exists, both are
            // replaced: the right-hand text then offers to unbind and the grey line shows the
            // bound user name.
            string txtUserName = Language.StringByID(R.MyInternationalizationString.uNotAuthentication);
            string txtBindStautName = Language.StringByID(R.MyInternationalizationString.uPleaseBind);

            if (dicBindData.ContainsKey("Wechat"))
            {
                txtBindStautName = Language.StringByID(R.MyInternationalizationString.uUnBinded);
                txtUserName = dicBindData["Wechat"].UserName;
            }

            FrameRowControl contentFrame = new FrameRowControl(listView.rowSpace / 2);
            contentFrame.Y = Application.GetRealHeight(11);
            listView.AddChidren(contentFrame);

            NormalViewControl wxCaption = contentFrame.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uWebChat), 400, 60, true);
            // The caption sits 12 units below the frame's child offset. The user name goes 60
            // lower, which matches the caption's height of 60, so the two stack without overlap.
            wxCaption.Y = Application.GetRealHeight(12 + 0) + contentFrame.chidrenYaxis;
            wxCaption.TextSize = 15;
            contentFrame.AddChidren(wxCaption, ChidrenBindMode.BindEvent);

            // UserName can be null when the server sent null for it, so it falls back to an empty
            // string.
            NormalViewControl wxUserName = contentFrame.AddLeftCaption(txtUserName == null ? string.Empty : txtUserName, 400, 50, true);
            wxUserName.Y = Application.GetRealHeight(12 + 60) + contentFrame.chidrenYaxis;
            wxUserName.TextSize = 12;
            wxUserName.TextColor = UserCenterColor.Current.TextGrayColor1;
            contentFrame.AddChidren(wxUserName, ChidrenBindMode.BindEvent);

            contentFrame.AddRightArrow();
            contentFrame.AddMostRightView(txtBindStautName, 400, true);

            // The handler checks dicBindData at click time. Each reload rebuilds the whole body,
            // so the check always matches the row on screen.
            contentFrame.ButtonClickEvent += delegate(object sender, MouseEventArgs e)
            {
                if (dicBindData.ContainsKey("Wechat"))
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uComfirmUnBindedMsg);
                    // The localized template carries a "{0}" placeholder, which is filled with the
                    // localized WeChat name.
                    msg = msg.Replace("{0}", Language.StringByID(R.MyInternationalizationString.uWebChat));
                    ShowMassage(ShowMsgType.Confirm, msg, delegate
                    {
                        UnBindOtherParty(dicBindData["Wechat"]);
                    });
                }
                else
                {
                    ActionWechatApp();
                }
            };

            listView.AdjustRealHeight(Application.GetRealHeight(23), true);
        }

        /// <summary>
        /// Starts the WeChat login and sets the callback that receives the authorization JSON. A
        /// null or empty string means no authorization, and the callback returns without binding.
        /// </summary>
        void ActionWechatApp()
        {
            com.renveto.home.Application.WXLogin();
            com.renveto.home.WXEntryActivity.RespAction = delegate(string authStr)
                {
                    if (string.IsNullOrEmpty(authStr))
                    {
                        return;
                    }

                    AuthUserRes authRes = JsonConvert.DeserializeObject<AuthUserRes>(authStr);
                    BindWechat(authRes.access_token, authRes.refresh_token, authRes.openid);
                };
        }

        /// <summary>
        /// Asks the WeChat user-info endpoint for the profile behind the token and open id, then
        /// stores the tokens and nickname through InsertOrUpdateAuthUser. Only if that succeeds
        /// does it link the open id to the account in Config.Instance.Guid. A null response or any
        /// failed step ends the method silently.
        /// </summary>
        void BindWechat(string accessToken, string refreshToken, string openID)
        {
            string requestUrl = "https://api.weixin.qq.com/sns/userinfo?access_token=" + accessToken;
            requestUrl = requestUrl + "&openid=" + openID;
            byte[] wechatBuf = CommonPage.Instance.DoRequestZigbeeHttpsInterface(requestUrl, null, null, "GET", 5);
            if (wechatBuf == null)
            {
                return;
            }

            string nickName = System.Text.Encoding.UTF8.GetString(wechatBuf);
            var nicknameInfo = JsonConvert.DeserializeObject<NicknameInfo>(nickName);

            bool result = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/InsertOrUpdateAuthUser", false, new
            {
                AccessToken = accessToken,
                RefreshToken = refreshToken,
                OpenID = openID,
                UserName = nicknameInfo.nickname
            }, new List<string>(new string[] { "UserNoBindAccount" }), true);

            if (!result)
            {
                return;
            }
            result = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/BindAuthUserToAccount", false, new
            {
                MGUID = Config.Instance.Guid,
                OpenID = openID
            }, null, true);

            if (result)
            {
                var msgStr = Language.StringByID(R.MyInternationalizationString.uBindWebchatSuccessMsg);
                // Here "{0}" in the success message is replaced with a line break, which splits
                // the text over two lines.
                msgStr = msgStr.Replace("{0}", "\r\n");
                ShowMassage(ShowMsgType.Normal, msgStr, null, Language.StringByID(R.MyInternationalizationString.uWell));
                InitMiddleData();
            }
        }

        /// <summary>
        /// Unbinds by the record's Id and reloads the page only when the server reports success.
        /// </summary>
        void UnBindOtherParty(OtherPartyResult infoData)
        {
            bool result = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/UnBindUserAuth", false, new
            {
                ID = infoData.Id
            }, null, true);

            if (result)
            {
                InitMiddleData();
            }
        }



    }
}
