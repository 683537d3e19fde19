/*
 * Connects the Android app to push notifications, WeChat login and the shared UI layer.
 * JpushNotificationReceiver handles JPush broadcasts: it stores a registration id in Config and
 * saves it, forwards a received notification to the push-message logic, and for an opened
 * notification relaunches BaseActivity and tries to show the video intercom from the extras.
 * Application runs its setup only in the app's own process. There it installs BaseActivity hooks
 * for the back key, activity creation and UI refresh, then creates the WeChat API instance that
 * WXLogin and WXEntryActivity use.
 */
using Android.App;
using Android.Runtime;
using System;
using System.Linq;
using System.Text;
using CN.Jpush.Android.Api;
using Shared;
using Shared.Common;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using com.renveto.home;
using CN.Jpush.Android.Service;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Shared.Phone.VideoPhone;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Com.Tencent.MM.Sdk.Openapi;
using Android.Content;

namespace com.renveto.home {
    /// <summary>
    /// Only broadcasts with the listed JPush actions and the com.telvoto.home category reach this
    /// receiver; Exported = false stops other apps from invoking it directly.
    /// </summary>
    [BroadcastReceiver(Name = "com.telvoto.home.JpushNotificationReceiver", Exported = false, Enabled = true)]
    [IntentFilter(new string[] { "cn.jpush.android.intent.REGISTRATION", "cn.jpush.android.intent.MESSAGE_RECEIVED", "cn.jpush.android.intent.NOTIFICATION_RECEIVED", "cn.jpush.android.intent.NOTIFICATION_OPENED", "cn.jpush.android.intent.CONNECTION" }, Categories = new string[] { "com.telvoto.home" })]
    public class JpushNotificationReceiver: Android.Content.BroadcastReceiver {

        private static string TAG = "JpushNotificationReceiver";
       private static string ACTION = "android.intent.action.BOOT_COMPLETED";
        private Android.App.NotificationManager nm;

        // Dispatches on intent.Action. Every branch runs inside one try, so a bad bundle or a
        // failing handler is written to the console instead of escaping OnReceive.
        public override void OnReceive(Context context, Intent intent) {
            if(nm == null) {
                nm = (Android.App.NotificationManager)context.GetSystemService(Context.NotificationService);
            }

            try {
                var bundle = intent.Extras;
                if (intent.Action == ACTION) {
                    Intent service = new Intent(context, typeof(PushService));
                    context.StartService(service);
                }

                // Only a non-empty registration id is stored, and Save rewrites the whole
                // Config.json, which also re-encrypts the password fields. The log line is written
                // even when the id is empty.
                if (JPushInterface.ActionRegistrationId.Equals(intent.Action)) {
                    string regId = bundle.GetString(JPushInterface.ExtraRegistrationId);
                    if (!string.IsNullOrEmpty(regId)) {
                        Shared.Common.Config.Instance.RegistrationID = regId;
                        Shared.Common.Config.Instance.Save();
                    }
                    RenvetoLogLogic.Current.WriteOtherText(DirNameResourse.JiguangFile, "receive2:" + regId, false, true);
                } else if (JPushInterface.ActionNotificationOpened.Equals(intent.Action)) {
                    OpenNotification(context, bundle);
                } else if (JPushInterface.ActionNotificationReceived.Equals(intent.Action)) {
                    ReceivingNotification(context, bundle);
                } else if (JPushInterface.ActionMessageReceived.Equals(intent.Action)) {
                    string message = bundle.GetString(JPushInterface.ExtraMessage);
                }
            } catch (Exception e) {
                Console.WriteLine("极光推送出错:" + e.Message);
            }
        }

        // Reads the title, the alert text and the extras JSON out of the bundle and passes all
        // three to RenvetoJiguangMsgPushLogic.AdjustJiguangMsgPush.
        private void ReceivingNotification(Context context, Android.OS.Bundle bundle) {
            string title = bundle.GetString(JPushInterface.ExtraNotificationTitle);
            Console.WriteLine(TAG, " title : " + title);
            string message = bundle.GetString(JPushInterface.ExtraAlert);
            Console.WriteLine(TAG, "message : " + message);
            string extras = bundle.GetString(JPushInterface.ExtraExtra);
            Console.WriteLine(TAG, "extras : " + extras);

            RenvetoJiguangMsgPushLogic.Current.AdjustJiguangMsgPush(title, message, extras);
        }

        // Starts BaseActivity with all notification extras copied across; the NewTask flag is
        // needed because a receiver context has no activity task to start in. The video attempt
        // comes afterwards, so the activity launches even when the extras are not video data.
        private void OpenNotification(Context context, Android.OS.Bundle bundle) {
            Intent mainIntent = new Intent(context, typeof(BaseActivity));
            mainIntent.PutExtras(bundle);
            mainIntent.SetFlags(ActivityFlags.NewTask);//new Task
            context.StartActivity(mainIntent);
            string extras = bundle.GetString(JPushInterface.ExtraExtra);
            // Any parse or lookup failure inside VideoMethod stops here and is only logged.
            try {
                VideoMethod(extras);
            } catch (Exception e) {
                Console.WriteLine(JpushNotificationReceiver.TAG, "Unexpected: extras is not a valid json", e);
            }
        }

        // Expects extras shaped like {"HiddanJson":"<json text>"}, where the inner JSON supplies
        // uuid, roomno and unitno. A missing key, a non-numeric roomno or a unitno shorter than
        // four characters throws, and the caller catches it.
        private void VideoMethod(string hiddenJson) {

            JObject jObjectOne = JObject.Parse(hiddenJson);
            if(jObjectOne == null) {
                return;
            }
            JObject jObjectTwo = JObject.Parse(jObjectOne["HiddanJson"].ToString());
            if(jObjectTwo == null) {
                return;
            }

            ESVideoInfo esVideoInfo = new ESVideoInfo();
            // For a list such as A1,B2, only the first uuid, A1, is used.
            if (jObjectTwo["uuid"].ToString().Contains(",")) {
                var uuids = jObjectTwo["uuid"].ToString().Split(',');
                esVideoInfo.ESVideoUUID = uuids[0];
            } else {
                esVideoInfo.ESVideoUUID = jObjectTwo["uuid"].ToString();
            }
            // ES安防机
            esVideoInfo.DeviceName = Shared.Language.StringByID(Shared.R.MyInternationalizationString.theOutdoorUnit);
            esVideoInfo.ESRoomID = int.Parse(jObjectTwo["roomno"].ToString());
            // Reads unitno as two digit pairs and drops their leading zeros. For example, 0312
            // gives 3 and 12, which are shown as 3 plus the localized dong text and 12 plus the
            // localized unit text. A pair of 00 becomes an empty string.
            if (!string.IsNullOrEmpty(jObjectTwo["unitno"].ToString())) {
                var unitNumber = jObjectTwo["unitno"].ToString();
                string dong = unitNumber.Substring(0, 2).TrimStart('0');
                string unit = unitNumber.Substring(2, 2).TrimStart('0');
                esVideoInfo.RoomName = dong + Shared.Language.StringByID(Shared.R.MyInternationalizationString.dong) + unit + Shared.Language.StringByID(Shared.R.MyInternationalizationString.unit);
            }

            // Passes the assembled caller and room details to ESVideo to show the intercom.
            ESVideo.ShowESvideoVideoIntercom(esVideoInfo);
        }
    }

    [Application]
    public class Application : Android.App.Application {

         /// <summary>
         /// Xamarin.Android creates the Application through this handle constructor, so it has to
         /// exist.
         /// </summary>
         public Application(IntPtr handle, JniHandleOwnership ownerShip)
           : base(handle, ownerShip) {
         }

        JpushNotificationReceiver myReceiver = new JpushNotificationReceiver();

        /// <summary>
        /// Android can create the Application object in each process of the app; in other processes
        /// only base.OnCreate runs and all setup is skipped. In the main process, a failure in
        /// initAll is written to the system log file and startup continues. The WeChat API is
        /// registered after the try, so it exists even when initAll fails.
        /// </summary>
        public override void OnCreate() {

            if(!IsCurrentAppProcess) {
                base.OnCreate();

                return;
            }

            try {
                initAll();
            }
            catch(Exception ex) {
                RenvetoLogLogic.Current.WriteOtherText(DirNameResourse.SystemLogFile, ex.Message + "\r\n" + ex.StackTrace, true, false);
            }
            base.OnCreate();

            api = WXAPIFactory.CreateWXAPI(this, "YOUR_WECHAT_APP_ID", true);
            api?.RegisterApp("YOUR_WECHAT_APP_ID");
        }

        /// <summary>
        /// True only when a running process with the app's package name has the current pid.
        /// </summary>
        private bool IsCurrentAppProcess {
            get {
                ActivityManager am = (ActivityManager)GetSystemService(Context.ActivityService);

                var infos = am.RunningAppProcesses;

                foreach (var info in infos) {
                    if (info.ProcessName == "com.telvoto.home" && info.Pid == Android.OS.Process.MyPid()) {
                        return true;
                    }
                }

                return false;
            }
        }

        public static bool IsShowTip = true;

        /// <summary>
        /// Null until OnCreate runs in the main process. Each use goes through ?., so WeChat calls
        /// are skipped before then.
        /// </summary>
        internal static IWXAPI api; // 微信登录实例

        /// <summary>
        /// 微信开放平台接口的地址(换取access_token、取用户信息)
        /// </summary>
        public static string WeChatApiHost { get; set; } = "https://api.weixin.qq.com";


        /// <summary>
        /// Requests user-info authorization with a fixed state value. The SDK delivers the outcome
        /// to WXEntryActivity.OnResp, which passes the token JSON to RespAction.
        /// </summary>
        public static void WXLogin()
        {
            var req = new Com.Tencent.MM.Sdk.Openapi.SendAuth.Req()
            {
                Scope = "snsapi_userinfo",
                State = "ZigbeeApp"

            };
            //向微信发送认证请求
            api?.SendReq(req);
        }

        /// <summary>
        /// JPush is initialized first. The hooks below only store delegates, which run when
        /// BaseActivity later raises them.
        /// </summary>
        void initAll()
        {
            Shared.BaseActivity.KeepScreenON = false;
            Shared.BaseActivity.IsHideVirualButtons = true;

            JPushInterface.SetDebugMode(false);
            JPushInterface.Init(this);

            #region 安卓back按鍵處理
            // Back key order: nothing happens while back is disabled or a loading indicator is
            // showing. A top MainPage child tagged Dialog is removed together with the child
            // beneath it. Otherwise the top HomePage child is popped if HomePage has more than one
            // child, then the top CommonPage child if CommonPage has more than two. When none of
            // these apply, VerifyDateTime is set to DateTime.MaxValue.
            Shared.BaseActivity.BackKeyAction = () => {
                try {
                    if (!CommonPage.BackKeyCanClick) {
                        return;
                    }

                    if (CommonPage.Loading != null) {
                        Console.WriteLine(CommonPage.Loading.CurStatus);
                        if (CommonPage.Loading.CurStatus) {
                            return;
                        }
                    }


                    // ChildrenCount - 1 addresses the topmost child.
                    var child = Shared.Application.MainPage.GetChildren(Shared.Application.MainPage.ChildrenCount - 1);
                    if (child != null) {
                        if (child.Tag?.ToString() == "Dialog") {

                            Console.WriteLine("Remove Dialog!!!!");
                            var preTmpChild = Shared.Application.MainPage.GetChildren(Shared.Application.MainPage.ChildrenCount - 2);
                            child.RemoveFromParent();
                            preTmpChild.RemoveFromParent();
                            Console.WriteLine("Remove Dialog End!!!!");
                            return;
                        }
                    }
                }
                catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }

                if (HomePage.Instance.ChildrenCount > 1) {
                    Console.WriteLine("Remove PageLayout Children!!!!");
                    HomePage.Instance.GetChildren(HomePage.Instance.ChildrenCount - 1).RemoveFromParent();
                    Console.WriteLine("Remove PageLayout Children End!!!!");
                }
                else if (CommonPage.Instance.ChildrenCount > 2) {
                   CommonPage.Instance.GetChildren(CommonPage.Instance.ChildrenCount - 1).RemoveFromParent();
                    return;
                }
                else {
                    // Reached only when no layer can be popped.
                    Shared.BaseActivity.VerifyDateTime = DateTime.MaxValue;
                    
                    
                    Console.WriteLine("BaseActivity VerifyDateTime Max!!!!");
                }
            };
            #endregion 安卓back按鍵處理

            // Runs on each BaseActivity creation. It sets the base font size, starts AppCenter
            // with Analytics and Crashes, and stores a non-empty JPush registration id in Config,
            // in the same way the receiver does when the id arrives later.
            Shared.BaseActivity.OnCreateActoin += (BaseActivity activity, Android.App.Application application) => {
                Shared.Application.FontSize = 12F;

                //Initialize AppCenter
                AppCenter.Start("YOUR_APPCENTER_APP_SECRET", typeof(Analytics), typeof(Crashes));
                var registrationId = JPushInterface.GetRegistrationID(activity);

                Console.WriteLine("registrationId-极光id=" + registrationId);
                if (!string.IsNullOrEmpty(registrationId)) {
                    Shared.Common.Config.Instance.RegistrationID = registrationId;
                    Shared.Common.Config.Instance.Save();
                }
                RenvetoLogLogic.Current.WriteOtherText(DirNameResourse.JiguangFile, "receive1:" + registrationId, true, true);
            };
            Shared.BaseActivity.RefreshUIAction += (BaseActivity activity) => {
                // Sets the language to Chinese before CommonPage is shown, so every refresh
                // renders in Chinese whatever language was set before.
                Shared.Language.CurrentLanguage = "Chinese";

        Shared.Common.CommonPage.Instance.Show();
            };
            Shared.BaseActivity.NetworkStateChanged += (int v) => {
            };

            Shared.BaseActivity.OnDestroyAction += (BaseActivity activity) => {
               
            };

            // Sets the file provider authority name used by RENVETOUtils.
            Shared.RENVETOUtils.SetAuthoritiesName("com.telvoto.home.fileProvider");

        }

        void checkSomeInfo()
        {
            bool networkAvailable = this.isNetworkAvailable(this);
            string status = "Available";
            if (!networkAvailable)
            {
                status = "UnaVailable";
            }
            else
            {
                bool wifiConnected = this.isWifiConnected(this);
                if (wifiConnected)
                {
                    status = "WiFiConnect";
                }
                else
                {
                    status = "MobileConnect";
                }
            }
            int num = 0;
            if (status == "UnaVailable")
            {
                num = 0;
            }
            else if (status == "WiFiConnect")
            {
                num = 2;
            }
            else
            {
                num = 1;
            }
        }

        private bool isNetworkAvailable(Android.Content.Context context)
        {
            Android.Net.ConnectivityManager connectivityManager = (Android.Net.ConnectivityManager)context.GetSystemService(Android.Content.Context.ConnectivityService);
            if (connectivityManager == null || connectivityManager.ActiveNetworkInfo == null)
            {
                return false;
            }
            return connectivityManager.ActiveNetworkInfo.IsAvailable;
        }

        private bool isWifiConnected(Android.Content.Context context)
        {
            if (context != null)
            {
                Android.Net.ConnectivityManager mConnectivityManager = (Android.Net.ConnectivityManager)context.GetSystemService(Android.Content.Context.ConnectivityService);
                Android.Net.NetworkInfo mWiFiNetworkInfo = mConnectivityManager.GetNetworkInfo(Android.Net.ConnectivityType.Wifi);
                if (Android.Net.NetworkInfo.State.Connected == mWiFiNetworkInfo.GetState())
                {
                    return true;
                }
                var mMobileNetworkInfo = mConnectivityManager.GetNetworkInfo(Android.Net.ConnectivityType.Mobile);
                if (Android.Net.NetworkInfo.State.Connected == mMobileNetworkInfo.GetState())
                {
                    return false;
                }
            }
            return false;
        }

    }

}
