/*
 * Hosts the app's root drawer page and the shared HTTP plumbing for talking to the Zigbee server.
 * Show builds the page tree under Application.MainPage. RequestHttpsZigbeeAsync,
 * RequestHttpsZigbeeResultAsync and RequestHttpsZigbeeBytesResultAsync each wrap the next, adding
 * JSON parsing and UTF-8 decoding on top of DoRequestZigbeeHttpsInterface, which performs the
 * blocking HttpWebRequest and turns failures into a null result. RequestZigbeeHttpsByAdmin feeds
 * the same core with the admin base URL and token from Config.Instance. The sign-out and
 * push-registration methods combine these requests with alerts and Config state.
 */
using System;
using Newtonsoft.Json;
using Shared.Phone.UserCenter;
using System.Text;
using Shared.Common.ResponseEntity;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net;

namespace Shared.Common
{
    public class CommonPage : UIDrawerLayout
    {
        /// <summary>
        /// Base for the requests built by RequestHttpsZigbeeBytesResultAsync, GetMethod and
        /// SignOutClearData; the relative path is appended after it.
        /// </summary>
        public static string RequestHttpsHost = "https://server.example/ProposedProductionApi";
        public static string CodeIDString = "1.1.0121020101";
        public static int RegisterSoruceFromZIGBEE = 0;
        public static int Company = 0;
        public static int CompanyForINTERNETION = 4;
        public static string RequestVersion = "2.0";
        /// <summary>
        /// One shared loading view; Show adds it to Application.MainPage beside this drawer, not
        /// inside it.
        /// </summary>
        public static Loading Loading = new Loading();

        public static int XLeft = 58;

        public static string PhoneZoneStr = "86";

        public static int AppRealWidth = 1080;

        private static CommonPage commonPage;

        /// <summary>
        /// Matches exactly 11 digits whose first digit is 1.
        /// </summary>
        public static string PhoneRegexStr = "^[1][0-9]{10}$";

        /// <summary>
        /// Accepts a string made only of digits, with no length limit.
        /// </summary>
        public static string PhoneForForeignRegexStr = "^[0-9]*$";

        public static string EmailRegexStr = @"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$";

        public static bool BackKeyCanClick = true;

        /// <summary>
        /// Created lazily on first read; every caller shares this one CommonPage, and SingOut
        /// rebuilds that same object.
        /// </summary>
        public static CommonPage Instance
        {
            get
            {
                if (commonPage == null)
                {
                    commonPage = new CommonPage();
                }
                return commonPage;
            }
        }

        /// <summary>
        /// Attaches this drawer to Application.MainPage with HomePage.Instance inside it, then adds
        /// Loading, and only then calls InitPage. Calling it again after RemoveAll, as SingOut
        /// does, re-adds the children.
        /// </summary>
        public void Show()
        {
            Application.DesignWidth = 1080;
            Application.DesignHeight = 1920;
            Application.MainPage.AddChidren(this);

            this.AddChidren(Phone.UserView.HomePage.Instance);

            Application.MainPage.AddChidren(Loading);

            Phone.UserView.HomePage.Instance.InitPage();
            Application.SetStatusBarTextBlack(true);

        }
        public static string ZigBeeLanguage { get { return Language.CurrentLanguage; } }
        #region 服务器通讯
        /// <summary>
        /// Blocks the calling thread until the request finishes. Returns null when no body came
        /// back or the body is not valid ResponsePack JSON; parse errors are only written to the
        /// console.
        /// </summary>
        public ResponsePack RequestHttpsZigbeeAsync(string requestUrl, byte[] byteData, int timeout = 5)
        {
            var responseString = RequestHttpsZigbeeResultAsync(requestUrl, byteData, timeout);
            if (responseString != null)
            {
                try
                {
                    var receiveObj = JsonConvert.DeserializeObject<ResponsePack>(responseString);
                    return receiveObj;
                }
                catch(Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// Decodes the raw response bytes as UTF-8; a null result from the transport stays null.
        /// </summary>
        public string RequestHttpsZigbeeResultAsync(string requestUrl, byte[] byteData, int timeout = 5)
        {
            var resultByte = RequestHttpsZigbeeBytesResultAsync(requestUrl, byteData, "POST", timeout);
            if (resultByte != null)
            {
                return Encoding.UTF8.GetString(resultByte);
            }
            return null;
        }

        /// <summary>
        /// Joins RequestHttpsHost and requestUrl with a slash, so
        /// "ZigbeeUsers/SignZigbeeNeedPushRegID" becomes RequestHttpsHost +
        /// "/ZigbeeUsers/SignZigbeeNeedPushRegID". Config.Instance.Token is sent as the
        /// Authorization header.
        /// </summary>
        public byte[] RequestHttpsZigbeeBytesResultAsync(string requestUrl, byte[] byteData, string requestMethod = "POST", int timeout = 5)
        {
             var requestFullUrl = RequestHttpsHost + "/" + requestUrl;

            return DoRequestZigbeeHttpsInterface(requestFullUrl, byteData, Config.Instance.Token, requestMethod, timeout);
         
        }
        /// <summary>
        /// Same transport, but with Config.Instance.AdminRequestBaseUrl and AdminRequestToken in
        /// place of the user host and token; it returns raw bytes.
        /// </summary>
        public byte[] RequestZigbeeHttpsByAdmin(string requestUrl, byte[] byteData, string requestMethod = "POST", int timeout = 5)
        {
            var requestFullUrl = Config.Instance.AdminRequestBaseUrl + "/" + requestUrl;
            return DoRequestZigbeeHttpsInterface(requestFullUrl, byteData, Config.Instance.AdminRequestToken, requestMethod, timeout);
        }

        /// <summary>
        /// Core transport for both the user and the admin paths. Returns the whole response body as
        /// bytes, or null on any exception. HttpWebRequest throws WebException for network failures
        /// and for error status codes, so both end as null here.
        /// </summary>
        public byte[] DoRequestZigbeeHttpsInterface(string requestFullUrl, byte[] byteData, string token, string requestMethod = "POST", int timeout = 5)
        {
            try
            {
                HttpWebRequest request;
                request = (HttpWebRequest)WebRequest.Create(new Uri(requestFullUrl));
                request.Method = requestMethod;
                // timeout is in seconds and HttpWebRequest.Timeout is in milliseconds, so the
                // default 5 becomes 5000.
                request.Timeout = timeout * 1000;
                request.Proxy = null;
                request.UseDefaultCredentials = false;
                // The token is sent as the raw Authorization value with no scheme prefix; a null
                // token sends no header.
                if (token != null)
                {
                    request.Headers.Add(HttpRequestHeader.Authorization, token);
                }

                // Only the exact uppercase "GET" skips the body. Any other method writes byteData,
                // so byteData must be non-null, or the request falls into the general catch and
                // returns null.
                if (requestMethod == "GET")
                {
                    request.ContentType = "application/json";
                }
                else
                {
                    request.ContentType = "application/json";
                    request.ContentLength = byteData.Length;
                    var writer = request.GetRequestStream();
                    writer.Write(byteData, 0, byteData.Length);
                    writer.Flush();
                    writer.Close();
                }
                HttpWebResponse response;
                response = (HttpWebResponse)request.GetResponse();
                using (var resultsStream = response.GetResponseStream())
                {
                    if (resultsStream == null)
                    {
                        return null;
                    }
                    var outStream = new System.IO.MemoryStream();
                    byte[] streamBuffer = new byte[1024];
                    // Starts at int.MaxValue only so the loop runs at least once; the loop ends
                    // when Read returns 0 at the end of the stream.
                    int count = int.MaxValue;
                    while (resultsStream.CanRead && count > 0)
                    {
                        count = resultsStream.Read(streamBuffer, 0, streamBuffer.Length);
                        // Writes only the count bytes just read, since one read can fill less than
                        // the 1024-byte buffer.
                        outStream.Write(streamBuffer, 0, count);
                    }
                    return outStream.ToArray();
                }
            }
            catch (WebException ex)
            {
                // Closes any error response so its connection is released.
                ex.Response?.Close();
                // Only these three statuses mark HTTP as unreachable in RenvetoWifiLogic; other
                // failures, such as an error status from the server, just return null.
                if (ex.Status == WebExceptionStatus.ConnectFailure ||
                ex.Status == WebExceptionStatus.Timeout ||
                ex.Status == WebExceptionStatus.NameResolutionFailure)
                {
                    RenvetoWifiLogic.Current.CanAccessHttp = false;
                }
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        #endregion
        #region 各种弹框


        /// <summary>
        /// The Alert is built inside RunOnMainThread, so this can be called from worker threads,
        /// such as those blocked on the requests above.
        /// </summary>
        public void FailureToServer()
        {
            Application.RunOnMainThread(() =>
            {
                Alert alert = new Alert(Language.StringByID(R.MyInternationalizationString.TIP), Language.StringByID(R.MyInternationalizationString.RequestServerFailed), Language.StringByID(R.MyInternationalizationString.Confrim));
                alert.Show();
            });
        }

        public void ShowErrorInfoAlert(int errorStringID)
        {
            Application.RunOnMainThread(() =>
            {
                Alert alert = new Alert(Language.StringByID(R.MyInternationalizationString.TIP), Language.StringByID(errorStringID), Language.StringByID(R.MyInternationalizationString.Confrim));
                alert.Show();
            });
        }

        /// <summary>
        /// Plain GET to RequestHttpsHost/FeerView/requestUrl with no Authorization header,
        /// returning the body as text. There is no catch here, so network and status errors reach
        /// the caller as exceptions.
        /// </summary>
        public string GetMethod(string requestUrl)
        {
            string method = "get";
            string baseUrl = RequestHttpsHost + "/FeerView/";
            string fullUrl = baseUrl + requestUrl;
            HttpWebRequest request = WebRequest.CreateHttp(fullUrl);
            request.Method = method;
            using (var response = request.GetResponse() as HttpWebResponse)
            {
                if (response == null)
                {
                    return null;
                }
                var responseStream = response.GetResponseStream();
                using (var reader = new System.IO.StreamReader(responseStream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Logs the user out locally. In one main-thread callback it resets and saves
        /// LoginDateTime, clears and rebuilds this page, then adds the account login form as the
        /// page's last child.
        /// </summary>
        public void SingOut()
        {
            try
            {
                Application.RunOnMainThread(() =>
                {
                    // Config is saved before the UI is rebuilt, so the reset login time is already
                    // persisted if a later step throws.
                    Config.Instance.LoginDateTime = new DateTime(1970, 1, 1);
                    Config.Instance.Save();
                    // RemoveAll drops every child, HomePage included; Show then re-adds HomePage
                    // and Loading and runs InitPage again.
                    Instance.RemoveAll();
                    Instance.Show();

                    var loginEx1Form = new Shared.Phone.Login.AccountLoginForm();
                    Instance.AddChidren(loginEx1Form);
                    loginEx1Form.ShowForm("");
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Notifies the server of the sign-out on a thread-pool task and returns at once. The catch
        /// here covers only starting the task, so failures inside the task never reach the caller.
        /// </summary>
        public void SignOutClearData()
        {
            try
            {
                Task.Run(() =>
                {
                    using (var client = new HttpClient())
                    {
                        client.DefaultRequestHeaders.Add("ContentType", "application/json");
                        // Config.Instance.Token is read when the task runs, not when this method
                        // is called.
                        client.DefaultRequestHeaders.Add("Authorization", Config.Instance.Token);
                        var result = client.GetStringAsync(RequestHttpsHost + "/ZigbeeUsers/SignOut");
                        // Wait blocks the pool thread until GetStringAsync completes, so the
                        // HttpClient is not disposed mid-request.
                        result.Wait();
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Registers this device's push registration ID with the server. Returns the server
        /// StateCode, or null when no parsable response arrived or something threw; both outcomes
        /// are logged to the JiguangFile log.
        /// </summary>
        public string PushRegID()
        {
            try
            {
				// The Android build manufacturer becomes the device alias, DeviceType is fixed to
				// "android", and Software keeps its default of 3.
				var deviceAlias = Android.OS.Build.Manufacturer;
				var deviceType = "android";
                var obj = new SendDataToServer.SignZigbeeNeedPushRegIDObj()
                {
                    RegID = Config.Instance.RegistrationID,
                    DeviceAlias = deviceAlias,
                    DeviceType = deviceType

                };
                var sendString = JsonConvert.SerializeObject(obj);
                // Uses a 4-second timeout instead of the default 5.
                var responseObj = CommonPage.Instance.RequestHttpsZigbeeAsync("ZigbeeUsers/SignZigbeeNeedPushRegID", Encoding.UTF8.GetBytes(sendString), 4);
                if (responseObj == null)
                {
                    RenvetoLogLogic.Current.WriteOtherText(DirNameResourse.JiguangFile, "send:" + obj.RegID + "" + " fail,receive obj is null",false,true);
                    return null;
                }
                RenvetoLogLogic.Current.WriteOtherText(DirNameResourse.JiguangFile, "send:" + obj.RegID + "" + " result:" + responseObj.StateCode,false,true);
                return responseObj.StateCode;
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
