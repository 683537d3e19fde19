/*
 * Builds the video intercom entry point and its list page, and prepares a one-off temporary
 * password from cloud binding data. AccountSupportVideo asks the cloud whether the current home
 * has a bound intercom. On success it adds an icon to the supplied top bar, fetches the intercom
 * devices from the intercom server through GetVideoInfoList, and opens a VideoMachine page with
 * that list when tapped. GetVideoInfoList also fills the static tempPassword from the same binding
 * record. Show lays out one row per device plus a final QR code / temporary password row.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Linq;
using Android.Webkit;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using Shared.Phone.Device.Logic;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using Shared.Phone.VideoPhone;
using Shared.R;

//视频对讲
namespace Shared.Phone.Device.VideoIntercom
{
    /// <summary>
    /// A full-page layout that lists intercom devices. It is created and shown by the tap handler
    /// in AccountSupportVideo, and closes itself from the top bar's back button.
    /// </summary>
    public class VideoMachine : FrameLayout
    {
        /// <summary>
        /// 视频对讲服务器的地址（启动时可指向本机）
        /// </summary>
        public static string VideoIntercomServerAddress { get; set; } = "http://203.0.113.10:180";
        /// <summary>
        /// 云端视频对讲接口的基地址（启动时可指向本机）
        /// </summary>
        public static string VideoIntercomCloudAddress { get; set; } = "https://developer.example/ProposedProductionApi";
        public VideoMachine()
        {

        }
        /// <summary>
        /// Shared across all pages and calls because it is static. GetVideoInfoList replaces it
        /// with a new object on every call, and fills its fields only when the server returns at
        /// least one device.
        /// </summary>
        public static TempPassword tempPassword = null;
        /// <summary>
        /// Draws one tappable row per entry in videoInfosLists, in list order, inside a scrollable
        /// layout. It then appends the QR code row, so an empty list still yields a page with just
        /// that row.
        /// </summary>
        public void Show(List<VideoCalss> videoInfosLists)
        {
            var topLayout = new TopView();
            AddChidren(topLayout.TopRowView(false));
            topLayout.toptitleNameBtn.TextID = MyInternationalizationString.videoIntercom;

            topLayout.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                // Closing the page only detaches this layout from its parent. Nothing else is torn
                // down here.
                RemoveFromParent();
            };

            var middle = new VerticalRefreshLayout
            {
                Y = topLayout.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 104 - 80),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
            };
            AddChidren(middle);

            // Each row is a fixed-height FrameLayout with an icon, the device name, the room name
            // underneath, an arrow and a bottom divider line.
            for (int i = 0; i < videoInfosLists.Count; i++)
            {
                // The loop variable is copied into a local so each row's tap handler captures its
                // own device entry.
                var videoInfos = videoInfosLists[i];
                var onclickLayout = new FrameLayout
                {
                    Height = Application.GetRealHeight(160),
                    BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor
                };
                middle.AddChidren(onclickLayout);
                var buildIconBtn = new Button
                {
                    Width = Application.GetMinRealAverage(81),
                    Height = Application.GetMinRealAverage(81),
                    X = Application.GetRealWidth(58),
                    Y = Application.GetRealHeight(40),
                    UnSelectedImagePath = "Item/videoIntercom.png",
                };
                onclickLayout.AddChidren(buildIconBtn);

                var buildName = new Button
                {
                    TextAlignment = TextAlignment.CenterHorizontal,
                    TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                    TextSize = 15,
                    Y = Application.GetRealHeight(30),
                    X = Application.GetRealWidth(176),
                    Height = Application.GetRealHeight(60),
                    Width = Application.GetRealWidth(400),
                    Text = videoInfos.DeviceName
                };
                onclickLayout.AddChidren(buildName);


                var roomNameBtn = new Button
                {
                    Text = videoInfos.RoomName,
                    TextAlignment = TextAlignment.CenterHorizontal,
                    TextColor = ZigbeeColor.Current.LogicBtnCancelColor,
                    TextSize = 12,
                    Y = buildName.Bottom + Application.GetRealHeight(3),
                    X = Application.GetRealWidth(176),
                    Height = Application.GetRealHeight(60),
                    Width = Application.GetRealWidth(400),
                };
                onclickLayout.AddChidren(roomNameBtn);

                var goNextBtn = new Button
                {
                    Width = Application.GetMinRealAverage(104),
                    Height = Application.GetMinRealAverage(104),
                    UnSelectedImagePath = "Item/videoIntercomNext.png",
                    X = Application.GetRealWidth(919),
                    Y = Application.GetRealHeight(30)
                };
                onclickLayout.AddChidren(goNextBtn);

                // Sitting at Height - 1, the one-pixel line is the last visible pixel row of the
                // item and serves as its divider.
                var lineBtn = new Button
                {
                    Width = Application.GetRealWidth(845),
                    Height = 1,
                    Y = onclickLayout.Height - 1,
                    X = Application.GetRealWidth(176),
                    BackgroundColor = ZigbeeColor.Current.LogicRowLayoutLineColor
                };
                onclickLayout.AddChidren(lineBtn);

                // A blank button covering the whole row height, added last so it lies on top of
                // the row and receives the taps.
                var clickLayout = new Button
                {
                    Height = Application.GetRealHeight(160),
                };
                onclickLayout.AddChidren(clickLayout);
                clickLayout.MouseUpEventHandler += (sen, e) =>
                {
                    ((BaseActivity)Application.Activity).AudioRecord(result =>
                    {
                        if (!result)
                            return;
                        // Copies the row's four fields into an ESVideoInfo, which
                        // ShowESVideoMonitor takes instead of VideoCalss.
                        ESVideoInfo videoInfo = new ESVideoInfo();
                        videoInfo.DeviceName = videoInfos.DeviceName;
                        videoInfo.ESVideoUUID = videoInfos.ESVideoUUID;
                        videoInfo.ESRoomID = videoInfos.ESRoomID;
                        videoInfo.RoomName = videoInfos.RoomName;
                        ESVideo.ShowESVideoMonitor(videoInfo);
                    });
                };
            };
            addQRCodeLayout(middle);
        }

        /// <summary>
        /// Builds the extra row that opens the QR code / temporary password page. It mirrors the
        /// device rows, but has no room line or divider and a text Y offset of 50 instead of 30.
        /// </summary>
        void addQRCodeLayout(VerticalRefreshLayout middle)
        {
            var onclickLayout = new FrameLayout
            {
                Height = Application.GetRealHeight(160),
                BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor
            };

            var buildIconBtn = new Button
            {
                Width = Application.GetMinRealAverage(81),
                Height = Application.GetMinRealAverage(81),
                X = Application.GetRealWidth(58),
                Y = Application.GetRealHeight(40),
                UnSelectedImagePath = "Item/QRCode.png",
            };
            onclickLayout.AddChidren(buildIconBtn);

            var buildName = new Button
            {
                TextAlignment = TextAlignment.CenterHorizontal,
                TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                TextSize = 15,
                Y = Application.GetRealHeight(50),
                X = Application.GetRealWidth(176),
                Height = Application.GetRealHeight(60),
                Width = Application.GetRealWidth(400),
                Text = "二维码/临时密码"
            };
            onclickLayout.AddChidren(buildName);


            var goNextBtn = new Button
            {
                Width = Application.GetMinRealAverage(104),
                Height = Application.GetMinRealAverage(104),
                UnSelectedImagePath = "Item/videoIntercomNext.png",
                X = Application.GetRealWidth(919),
                Y = Application.GetRealHeight(30)
            };
            onclickLayout.AddChidren(goNextBtn);

            var clickLayout = new Button
            {
                Height = Application.GetRealHeight(160),
            };
            onclickLayout.AddChidren(clickLayout);
            clickLayout.MouseUpEventHandler += (sen, e) =>
            {
                TempQRCode qRCode = new TempQRCode();
                HomePage.Instance.AddChidren(qRCode);
                // PageIndex is incremented each time a page is pushed onto HomePage, here and in
                // AccountSupportVideo.
                HomePage.Instance.PageIndex++;
                qRCode.Show();
            };
            middle.AddChidren(onclickLayout);
        }

        //获取云端视频信息
        public static async void AccountSupportVideo(FrameLayout topFrameLayout)
        {
            JObject pramJobject = new JObject();
            pramJobject.Add("RequestVersion", CommonPage.RequestVersion);
            pramJobject.Add("RequestSource", "0");
            pramJobject.Add("HomeID", Config.Instance.HomeId);

            // The request posts RequestVersion, RequestSource "0" and the current HomeID, with 3
            // passed as the retry/timeout argument and true as the final flag of
            // Send.HttpWebRequest.
            string reqUrl = VideoIntercomCloudAddress + "/VideoIntercom/CheckBindRecord";
            var response = await Send.HttpWebRequest(reqUrl, pramJobject.ToString(), "POST", 3, true);
            // An empty or null response leaves the top bar untouched. Parsing or field-access
            // exceptions below are caught and discarded with the same result.
            if (!string.IsNullOrEmpty(response))
            {
                try
                {
                    var dataJobj = JObject.Parse(response);
                    if (dataJobj != null)
                    {
                        var stateCode = dataJobj["StateCode"].ToString();
                        Button videoIntercomBtn = new Button();
                        videoIntercomBtn.Gravity = Gravity.CenterVertical;
                        videoIntercomBtn.UnSelectedImagePath = "Item/videoIntercom.png";
                        videoIntercomBtn.Width = Application.GetMinRealAverage(69);
                        videoIntercomBtn.Height = Application.GetMinRealAverage(69);

                        //根据从云端获得的数据进行判断视频对讲仪是否绑定
                        List<VideoCalss> videoList = new List<VideoCalss>();
                        // The icon is added to the top bar only when StateCode is exactly
                        // "Success". Any other code builds the button and attaches its handler,
                        // but never places it on screen.
                        if (stateCode == "Success")
                        {
                            topFrameLayout.AddChidren(videoIntercomBtn);
                            var cloud = JsonConvert.DeserializeObject<CloudsVideo>(dataJobj["ResponseData"].ToString());
                            // Awaiting here means the icon may already be visible before the
                            // device list arrives. The tap handler reads videoList, which is
                            // reassigned only after this await completes.
                            var videoLists = await GetVideoInfoList(cloud);
                            videoList = videoLists;
                        }

                        // The icon shifts left when the safety shortcut is enabled, presumably
                        // leaving room for that shortcut at the right edge.
                        if (UserCenterResourse.ResidenceOption.SafetyShortcut)
                        {
                            videoIntercomBtn.X = Application.GetRealWidth(756);
                        }
                        else
                            videoIntercomBtn.X = Application.GetRealWidth(860);
                        videoIntercomBtn.MouseUpEventHandler += (sender, e) =>
                        {
                            ////传值进视频对讲界面
                            VideoMachine videoPage = new VideoMachine();
                            HomePage.Instance.AddChidren(videoPage);
                            HomePage.Instance.PageIndex++;
                            // Each tap creates a new page showing the list captured when the
                            // handler was attached.
                            videoPage.Show(videoList);
                        };
                    }
                }
                catch { }
            }
        }

        //获取视频所需UUID
        private static async Task<List<VideoCalss>> GetVideoInfoList(CloudsVideo clouds)
        {
            // Empty results are returned, not thrown, at each early exit: an empty response, a
            // null parse, a resCode other than "0" and an empty list. In those cases tempPassword
            // stays a freshly created object with default fields.
            List<VideoCalss> eSVideoInfosList = new List<VideoCalss>();
            tempPassword = new TempPassword();
            JObject pramJobject = new JObject();
            // Sends the community ID and the building ID (as unitno) with the method name
            // getUUIDList to the intercom server.
            pramJobject.Add("cmtID", clouds.FLCommunityID);
            pramJobject.Add("unitno", clouds.FLBuildingID);
            pramJobject.Add("method", "getUUIDList");
            string reqUrl = VideoIntercomServerAddress + "/api.php/Device/getmonitorUUID";
            var response = await Send.HttpWebRequest(reqUrl, pramJobject.ToString(), "POST", 3, false);
            if (string.IsNullOrEmpty(response))
                return eSVideoInfosList;
            var resultJobj = JObject.Parse(response);
            if (resultJobj == null)
                return eSVideoInfosList;
            var resCode = resultJobj["resCode"].ToString();
            if (resCode != "0")
            {
                return eSVideoInfosList;
            }
            // Each list entry is read as a string dictionary. Only its aliasName and uuid keys are
            // used.
            var list = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(resultJobj["list"].ToString());
            if (list.Count == 0)
            {
                return eSVideoInfosList;
            }
            else
            {
                foreach (var info in list)
                {
                    VideoCalss eSVideoInfos = new VideoCalss();
                    // Every device gets the same room ID and room name, taken from the cloud
                    // binding record rather than from the server entry.
                    eSVideoInfos.ESRoomID = int.Parse(clouds.FLRoomID);
                    // FLBuildingID is read as two 2-character fields, building then unit, with
                    // leading zeros stripped. For example, "0312" gives "3" and "12", so RoomName
                    // becomes "3" + dong text + "12" + unit text. The ID must have at least four
                    // characters.
                    string dong1 = clouds.FLBuildingID.Substring(0, 2).TrimStart('0');
                    string hao1 = clouds.FLBuildingID.Substring(2, 2).TrimStart('0');
                    eSVideoInfos.RoomName = dong1 + Language.StringByID(MyInternationalizationString.dong) + hao1 + Language.StringByID(MyInternationalizationString.unit);
                    eSVideoInfos.DeviceName = info["aliasName"];
                    // A uuid holding several comma-separated values keeps only the first. For
                    // example, "abc,def" yields "abc".
                    if (info["uuid"].Contains(","))
                    {
                        var tempUUID = info["uuid"].Split(',');
                        eSVideoInfos.ESVideoUUID = tempUUID[0];
                    }
                    else
                    {
                        eSVideoInfos.ESVideoUUID = info["uuid"];
                    }
                    eSVideoInfosList.Add(eSVideoInfos);
                }
            }

            // The password window starts now and ends one day later. It gets a fresh six-digit
            // code and a usage count of "5", and carries the binding's keys along.
            tempPassword.CommunityID = clouds.FLCommunityID;
            tempPassword.FromTime = GetCurrentTimeStamp();
            tempPassword.ValidTime = GetTomorrowTimeStamp();
            tempPassword.Unitno = clouds.FLBuildingID;
            tempPassword.Roomno = clouds.FLRoomID;
            tempPassword.Code = getCode();
            tempPassword.NumTimes = "5";
            tempPassword.UserKey = clouds.UserKey;
            tempPassword.SecretKey = clouds.FLSecretKey;
            return eSVideoInfosList;
        }

        /// <summary>
        /// Subtracts the Unix epoch, converted to local time, from local now. This gives whole
        /// seconds since the epoch, returned as a decimal string; the checked cast truncates the
        /// fraction.
        /// </summary>
        public static string GetCurrentTimeStamp()
        {
            TimeSpan ts = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            return checked((long)ts.TotalSeconds).ToString();
        }

        /// <summary>
        /// Same calculation as GetCurrentTimeStamp, but from now plus one day. Taken in the same
        /// second, it is 86400 higher.
        /// </summary>
        public static string GetTomorrowTimeStamp()
        {
            TimeSpan ts = DateTime.Now.AddDays(1) - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            return checked((long)ts.TotalSeconds).ToString();
        }

        /// <summary>
        /// Produces six random decimal digits from a cryptographic generator. Leading zeros are
        /// possible, so "042917" is a valid result.
        /// </summary>
        static string getCode()
        {
            var session = "";
            var buffer = new byte[1];
            using (var ran = RandomNumberGenerator.Create())
            {
                for (var i = 0; i < 6; i++)
                {
                    // Bytes of 250 or more are redrawn. That leaves 250 accepted values, an exact
                    // multiple of 10, so each digit 0–9 is equally likely. For example, 137 gives
                    // 7, while 252 is discarded and drawn again.
                    do
                    {
                        ran.GetBytes(buffer);
                    }
                    while (buffer[0] >= 250);
                    session += (buffer[0] % 10).ToString();
                }
            }
            return session;
        }

    }
    /// <summary>
    /// One row of the intercom list page. It is built in GetVideoInfoList and copied into
    /// ESVideoInfo when a row is tapped.
    /// </summary>
    public class VideoCalss
    {
        public int ESRoomID;
        public string ESVideoUUID = string.Empty;
        public string DeviceName = string.Empty;
        public string RoomName = string.Empty;
    }
    /// <summary>
    /// Target of the cloud ResponseData in AccountSupportVideo. FLBuildingID must hold at least
    /// four characters and FLRoomID an integer, because GetVideoInfoList parses both.
    /// </summary>
    public class CloudsVideo
    {
        public string FLBuildingID = string.Empty;
        public string FLBuildingName = string.Empty;
        public string FLCommunityID = string.Empty;
        public string FLRoomID = string.Empty;
        public string HomeID = string.Empty;
        public string FLSecretKey = string.Empty;
        public string UserKey = string.Empty;
    }
}
