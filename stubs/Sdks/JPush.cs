// Stand-in for the JPush (Jiguang push) Android SDK: CN.Jpush.Android.Api.JPushInterface and
// CN.Jpush.Android.Service.PushService. No push service is reached from this machine: the app gets
// no registration id, and no push arrives unless the phone's host delivers one (its push command hands
// the app's receiver an Intent whose action and extras carry the names below).
namespace CN.Jpush.Android.Api
{
    /// <summary>The SDK's static interface: intent actions and extras, set-up, registration id.</summary>
    public static class JPushInterface
    {
        /// <summary>Action of the intent that carries the registration id.</summary>
        public const string ActionRegistrationId = "cn.jpush.android.intent.REGISTRATION";
        /// <summary>Action of the intent that carries a custom (silent) message.</summary>
        public const string ActionMessageReceived = "cn.jpush.android.intent.MESSAGE_RECEIVED";
        /// <summary>Action of the intent sent when a notification is shown.</summary>
        public const string ActionNotificationReceived = "cn.jpush.android.intent.NOTIFICATION_RECEIVED";
        /// <summary>Action of the intent sent when the user opens a notification.</summary>
        public const string ActionNotificationOpened = "cn.jpush.android.intent.NOTIFICATION_OPENED";

        /// <summary>Extra: the registration id.</summary>
        public const string ExtraRegistrationId = "cn.jpush.android.REGISTRATION_ID";
        /// <summary>Extra: the custom message.</summary>
        public const string ExtraMessage = "cn.jpush.android.MESSAGE";
        /// <summary>Extra: the notification's title.</summary>
        public const string ExtraNotificationTitle = "cn.jpush.android.NOTIFICATION_CONTENT_TITLE";
        /// <summary>Extra: the notification's text.</summary>
        public const string ExtraAlert = "cn.jpush.android.ALERT";
        /// <summary>Extra: the notification's extra JSON.</summary>
        public const string ExtraExtra = "cn.jpush.android.EXTRA";

        /// <summary>Turns the SDK's debug log on or off.</summary>
        public static void SetDebugMode(bool p0)
        {
        }

        /// <summary>Starts the push service for the app. Nothing registers here.</summary>
        public static void Init(global::Android.Content.Context p0)
        {
        }

        /// <summary>The id the push service gave this phone: empty, as no service registered it.</summary>
        public static string GetRegistrationID(global::Android.Content.Context p0)
        {
            return string.Empty;
        }
    }
}

namespace CN.Jpush.Android.Service
{
    /// <summary>The SDK's background service, started by the app's receiver after boot.</summary>
    public class PushService
    {
    }
}
