// Stand-in for the WeChat Open SDK's sign-in (Com.Tencent.MM.Sdk.Openapi: WXAPIFactory, IWXAPI,
// IWXAPIEventHandler, BaseReq, BaseResp, SendAuth). WeChat is not on this machine: a sign-in request
// is taken, and when the app's entry activity hands its intent over, the answer is that the user
// cancelled.
namespace Com.Tencent.MM.Sdk.Openapi
{
    /// <summary>Makes the app's link to WeChat.</summary>
    public static class WXAPIFactory
    {
        /// <summary>The link for the given app id.</summary>
        public static IWXAPI CreateWXAPI(Android.Content.Context p0, string p1, bool p2)
        {
            return new WXApiStandIn();
        }
    }

    /// <summary>The app's link to WeChat.</summary>
    public interface IWXAPI
    {
        /// <summary>Registers the app id with WeChat.</summary>
        bool RegisterApp(string p0);

        /// <summary>Sends a request (a sign-in) to WeChat.</summary>
        bool SendReq(BaseReq p0);

        /// <summary>Hands WeChat's answer, carried by the intent, to the handler.</summary>
        bool HandleIntent(Android.Content.Intent p0, IWXAPIEventHandler p1);
    }

    /// <summary>Receives WeChat's requests and answers.</summary>
    public interface IWXAPIEventHandler
    {
        void OnReq(BaseReq p0);

        void OnResp(BaseResp p0);
    }

    /// <summary>A request to WeChat.</summary>
    public abstract class BaseReq
    {
    }

    /// <summary>An answer from WeChat.</summary>
    public abstract class BaseResp
    {
        /// <summary>WeChat's code when the user cancelled.</summary>
        public const int ErrUserCancel = -2;

        /// <summary>0 when the request was granted; ErrUserCancel when the user cancelled.</summary>
        public int ErrCode { get; set; }
    }

    /// <summary>The sign-in (OAuth) request and its answer.</summary>
    public static class SendAuth
    {
        public class Req : BaseReq
        {
            public string Scope { get; set; }

            public string State { get; set; }
        }

        public class Resp : BaseResp
        {
            /// <summary>The authorization code, given when the request was granted.</summary>
            public string Token { get; set; }
        }
    }

    /// <summary>The link when WeChat is absent: every sign-in ends as cancelled by the user.</summary>
    class WXApiStandIn : IWXAPI
    {
        /// <summary>The sign-in waiting for its answer.</summary>
        SendAuth.Req pending;

        public bool RegisterApp(string p0)
        {
            return true;
        }

        public bool SendReq(BaseReq p0)
        {
            pending = p0 as SendAuth.Req;
            return true;
        }

        public bool HandleIntent(Android.Content.Intent p0, IWXAPIEventHandler p1)
        {
            if (pending == null || p1 == null)
            {
                return false;
            }
            pending = null;
            p1.OnResp(new SendAuth.Resp { ErrCode = BaseResp.ErrUserCancel });
            return true;
        }
    }
}
