/*
 * Receives WeChat SDK callbacks in a translucent activity. OnCreate and OnNewIntent both hand the
 * incoming intent to Application.api, which calls OnResp. For a successful authorization, OnResp
 * exchanges the returned code for the access-token JSON at WeChatApiHost and passes it to
 * RespAction; for any other result it passes null. It then closes the activity.
 */
using Android.App;
using System;
using Com.Tencent.MM.Sdk.Openapi;
using Android.Content;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization.Json ;
using Newtonsoft.Json.Converters;
using Shared.Common.ResponseEntity;
using System.Net;
using Shared.Phone.UserCenter;

namespace com.renveto.home
{
    [Activity(Name = "com.renveto.home.wxapi.WXEntryActivity", Exported = true, Theme = "@android:style/Theme.Translucent", LaunchMode = Android.Content.PM.LaunchMode.SingleTask  )]
    class WXEntryActivity : Activity, IWXAPIEventHandler
    {
        /// <summary>
        /// Receives the raw token JSON on success, or null for a non-zero error code; nothing is
        /// sent when it is unset.
        /// </summary>
        public static Action<string> RespAction;
        
        


        public void OnReq(BaseReq p0)
        {
            
        }

        /// <summary>
        /// With SingleTask, a new callback reaches the running instance here, so Intent is replaced
        /// before the SDK reads it.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            this.Intent = intent;
            com.renveto.home.Application.api?.HandleIntent(intent, this);
        }

        public void OnResp(BaseResp p0)
        {

             
            if (p0 is Com.Tencent.MM.Sdk.Openapi.SendAuth.Resp)
            {
                var  authResp = p0 as Com.Tencent.MM.Sdk.Openapi.SendAuth.Resp;
                string jsonStr = string.Empty;
                switch (p0.ErrCode)
                {
                    case 0:
                        {

                            var web = new WebClient();
                            // authResp.Token carries the authorization code. DownloadString is
                            // synchronous, so the calling thread waits until the token exchange
                            // finishes.
                            jsonStr =  web.DownloadString(com.renveto.home.Application.WeChatApiHost + "/sns/oauth2/access_token?appid=YOUR_WECHAT_APP_ID&secret=YOUR_WECHAT_APP_SECRET&code="+ authResp.Token + "&grant_type=authorization_code");
                            RespAction?.Invoke(jsonStr);
                            break;
                        }
                    default:
                        {
                            RespAction?.Invoke(null);

                            break;
                        }
                }
            }
      

          


            // Runs for every response type, including ones the check above ignores.
            Finish();
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            
            base.OnCreate(savedInstanceState);
         

            com.renveto.home.Application.api?.HandleIntent(this.Intent, this);
            
        }

    }
}
