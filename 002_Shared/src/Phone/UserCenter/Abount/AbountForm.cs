/*
 * Shows an about page with the app logo, name and current version, a row that opens a license web
 * page, and an update row that can download and install a newer Android package. While the page is
 * built, a background thread asks the server for its list of uploaded app builds, picks the
 * highest version, and enables the update row only if that version sorts above the running one,
 * remembering its distribution mark. Updating first asks the server for the package length, then
 * posts the same request body to download the bytes through the shared WebClient, whose progress
 * events drive a percentage button. The bytes are written to home.apk under the app root and
 * handed to the system installer, and closing the form cancels any running download.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using Shared.Common;
using Shared.Common.ResponseEntity;
using static Shared.Common.SendDataToServer;
using System.Threading.Tasks;

namespace Shared.Phone.UserCenter.Abount
{
    public class AbountForm : EditorCommonForm
    {
        /// <summary>
        /// Set together with the download button's visibility by the two SetDownLoadBtn methods, so
        /// it is true only while progress is being shown.
        /// </summary>
        public bool isUpdating = false;
        public NormalViewControl btnUpdating;
        /// <summary>
        /// Taken from the newest server entry by CanUpdateAsync and sent back in the download
        /// request; it stays null when no newer version was found.
        /// </summary>
        public string distributedMark;
        public FrameRowControl rowUpdate;
        /// <summary>
        /// Expected package size from the length request; it is both the denominator of the
        /// progress percentage and the upper bound for accepting progress events.
        /// </summary>
        public long ApkBytesTotalLength;
        /// <summary>
        /// One client serves the whole form, so headers and event handlers added in
        /// DownLoadApkAsync stay on it, and CloseFormBefore can cancel whatever request it is
        /// running.
        /// </summary>
        public WebClient webClient = new WebClient();

        /// <summary>
        /// Entry point after the form is added; autoUpdate makes the page start the download by
        /// itself once a newer version is confirmed.
        /// </summary>
        public void ShowForm(bool autoUpdate)
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAboutMe));
            InitMiddleFrame(autoUpdate);
        }

        public override void CloseFormBefore()
        {
            // Hides the progress button and stops the shared client's pending request before the
            // base class closes the form.
            SetDownLoadBtnNoVisible();
            CancelDownLoadApkAsync();
            base.CloseFormBefore();
        }

        private void InitMiddleFrame(bool autoUpdate)
        {
            FrameLayoutBase logoFrame = new FrameLayoutBase();
            logoFrame.Height = GetRealHeight(484);
            logoFrame.BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor;
            bodyFrameLayout.AddChidren(logoFrame);

            ImageView imgAppHeard = new ImageView();
            imgAppHeard.Y = GetRealHeight(104);
            imgAppHeard.Width = GetPictrueRealSize(167);
            imgAppHeard.Height = GetPictrueRealSize(167);
            imgAppHeard.Radius = (uint)GetRealHeight(37); // app图标为167*167 圆角37
            imgAppHeard.ImagePath = "Account/Logo_Telvoto.png";
            imgAppHeard.Gravity = Gravity.CenterHorizontal;
            logoFrame.AddChidren(imgAppHeard);


            NormalViewControl labApName = new NormalViewControl(700, 60);
            labApName.Y = GetRealHeight(294);
            labApName.Gravity = Gravity.CenterHorizontal;
            labApName.Text = "Telvoto Home";
            labApName.TextSize = 15f;
            labApName.TextColor = ZigbeeColor.Current.GXCTextDeepBlackColor;
            labApName.TextAlignment = TextAlignment.Center;
            logoFrame.AddChidren(labApName);

            NormalViewControl labVersion = new NormalViewControl(700, 50);
            labVersion.Y = GetRealHeight(366);
            labVersion.Gravity = Gravity.CenterHorizontal;
            labVersion.Text = Language.StringByID(R.MyInternationalizationString.VersionCode) + " " + Common.CommonPage.CodeIDString;
            labVersion.TextSize = 12f;
            labVersion.TextColor = ZigbeeColor.Current.GXCTextGrayColor;
            labVersion.TextAlignment = TextAlignment.Center;
            logoFrame.AddChidren(labVersion);


            FrameListControl listview = new FrameListControl();
            listview.Y = logoFrame.Bottom + GetRealHeight(23);
            listview.BackgroundColor = UserCenterColor.Current.White;
            listview.Height = GetRealHeight(500);
            bodyFrameLayout.AddChidren(listview);



            FrameRowControl rowScanMode = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(rowScanMode);
            rowScanMode.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.SLA), 400);
            rowScanMode.AddRightArrow();
            rowScanMode.AddBottomLine();
            rowScanMode.ButtonClickEvent += delegate (Object sender, MouseEventArgs e)
            {
                //授权软件使用
                SLAForm soft = new SLAForm();
                soft.AddForm();
            };



            //版本升级
            rowUpdate = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(rowUpdate);
            rowUpdate.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.UpdateVersion), 400);
            rowUpdate.AddRightArrow();

            // The right-hand text starts empty and is filled in once the background version check
            // returns.
            var btnRightView = rowUpdate.AddMostRightView("", 400);
            // The row stays unclickable until the check finds a newer version, so a download
            // cannot start without a distributedMark.
            rowUpdate.CanClick = false;
            rowUpdate.ButtonClickEvent += delegate (Object sender, MouseEventArgs e)
            {
                //升级
                UpdateVersion();
            };

            listview.AdjustRealHeight(GetRealHeight(23));




            //下载按钮
            btnUpdating = new NormalViewControl(556, 106);
            btnUpdating.Y = GetRealHeight(994);
            // A radius of half the 106-unit height (integer 53) gives the button fully rounded
            // ends.
            btnUpdating.Radius = (uint)GetRealHeight(106 / 2);
            btnUpdating.BackgroundColor = ZigbeeColor.Current.GXCDailogBackGroundColor;
            btnUpdating.TextID = R.MyInternationalizationString.Updating;
            btnUpdating.TextSize = 15;
            btnUpdating.TextColor = ZigbeeColor.Current.GXCTextWhiteColor;
            btnUpdating.Gravity = Gravity.CenterHorizontal;
            btnUpdating.TextAlignment = TextAlignment.Center;
            bodyFrameLayout.AddChidren(btnUpdating);
            // The button starts hidden and only appears when the first accepted progress event
            // arrives.
            SetDownLoadBtnNoVisible();


            // The network check runs off the UI thread, and its result is applied back on the main
            // thread because it changes controls.
            RenvetoThreadLogic.Current.RunThread(async () =>
            {
                bool result = await CanUpdateAsync();

                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    if (result)
                    {
                        btnRightView.TextID = R.MyInternationalizationString.Update;
                        rowUpdate.CanClick = true;
                        if (autoUpdate)
                        {
                            // With autoUpdate the click handler is called directly, so the
                            // download starts without a tap; null sender and args work because the
                            // handler does not use them.
                            rowUpdate.ButtonClickEvent?.Invoke(null, null);
                        }
                    }
                    else
                    {
                        // Any failure in the check, including no server response, also lands here,
                        // because CanUpdateAsync maps errors to false.
                        btnRightView.TextID = R.MyInternationalizationString.TheAppVersionIsNewest;
                    }
                }, ShowErrorMode.YES);
            }, ShowErrorMode.YES);
        }

        private void SetDownLoadBtnNoVisible()
        {
            isUpdating = false;
            btnUpdating.Visible = false;
        }

        private void SetDownLoadBtnVisible()
        {
            // Also locks the update row, so a second download cannot be started while one is
            // running; hiding the button does not unlock the row again.
            isUpdating = true;
            btnUpdating.Visible = true;
            rowUpdate.CanClick = false;
        }

        /// <summary>
        /// Returns true only when the server's highest entry sorts above CodeIDString; a null entry
        /// or any exception yields false.
        /// </summary>
        private async Task<bool> CanUpdateAsync()
        {
            try
            {
                ApkInfoOBJ obj = RequestHttpsAndroidAppVersionAsync();
                if (obj == null)
                {
                    return false;
                }

                // Versions are compared as strings with String.CompareTo, so ordering follows text
                // comparison character by character, e.g. "1.2.0" sorts above "1.1.9".
                if (obj.FirmwareVersion.CompareTo(Common.CommonPage.CodeIDString) > 0)
                {
                    distributedMark = obj.DistributedMark;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the whole update in order: length request, download, file write and installer
        /// launch. Each failed step shows an alert and stops, while an unexpected exception is only
        /// written to the console.
        /// </summary>
        private async void UpdateVersion()
        {
            try
            {
                byte[] byteData;
                // The same serialized payload is reused for both the length request and the
                // download request.
                DownLoadAndroidApk downLoadAndroid = new DownLoadAndroidApk()
                {
                    RequestVersion = CommonPage.RequestVersion,
                    DistributedMark = distributedMark
                };
                string jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(downLoadAndroid);
                byteData = System.Text.Encoding.UTF8.GetBytes(jsonData);
                var resPack = Common.CommonPage.Instance.RequestHttpsZigbeeAsync("FirmwareMana/DownloadPlatformUploadFirmwarePreLength", byteData, 5);
                if (resPack == null || resPack.ResponseData == null)
                {
                    CommonPage.Instance.ShowErrorInfoAlert(R.MyInternationalizationString.UpdateAppFail);
                    return;
                }

                // The response data is parsed as a bare JSON number. Zero counts as a failed
                // lookup, because the size also serves as the progress denominator.
                long totalLength = Newtonsoft.Json.JsonConvert.DeserializeObject<long>(resPack.ResponseData.ToString());
                if (totalLength == 0)
                {
                    CommonPage.Instance.ShowErrorInfoAlert(R.MyInternationalizationString.UpdateAppFail);
                    return;
                }
                // Stored before the download starts so the progress handler has a size to compare
                // against.
                ApkBytesTotalLength = totalLength;


                // Awaits the client's upload task, whose result is the raw response body, i.e. the
                // package bytes.
                var fileData = await DownLoadApkAsync("FirmwareMana/DownloadPlatformUploadFirmware", byteData);


                if (fileData == null)
                {
                    CommonPage.Instance.ShowErrorInfoAlert(R.MyInternationalizationString.UpdateAppFail);
                    return;
                }
                // An error reply comes back as text in the same body, so the bytes are decoded as
                // UTF-8 and searched for the marker before anything is saved.
                if (System.Text.Encoding.UTF8.GetString(fileData).Contains("DownloadFail"))
                {
                    CommonPage.Instance.ShowErrorInfoAlert(R.MyInternationalizationString.FailedPleaseTryAgain);
                    return;
                }

                // This file name must match the one Install opens.
                string apkFullName = System.IO.Path.Combine(Shared.IO.FileUtils.RootPath, "home.apk");
                Shared.IO.FileUtils.WriteFileByBytes(apkFullName, fileData);

                Install(Application.Activity);
            }
            catch (Exception exp)
            {
                Console.WriteLine("下载失败--" + exp.Message);
            }
        }

        private static void Install(Android.Content.Context context)
        {
            Java.IO.File apkfile = new Java.IO.File(System.IO.Path.Combine(Shared.IO.FileUtils.RootPath, "home.apk"));
            Android.Content.Intent intent = new Android.Content.Intent("android.intent.action.INSTALL_PACKAGE");
            intent.SetFlags(Android.Content.ActivityFlags.NewTask);
            // API levels above 23 get a content URI from the FileProvider plus a read grant for
            // the installer; older levels pass a plain file URI.
            if ((int)Android.OS.Build.VERSION.SdkInt > 23)
            {
                Android.Net.Uri contentUri = Android.Support.V4.Content.FileProvider.GetUriForFile(context, "com.telvoto.home.fileProvider", apkfile);
                intent.AddFlags(Android.Content.ActivityFlags.GrantReadUriPermission);
                intent.SetDataAndType(contentUri, "application/vnd.android.package-archive");
            }
            else
            {
                intent.SetDataAndType(Android.Net.Uri.FromFile(apkfile), "application/vnd.android.package-archive");
            }
            context.StartActivity(intent);
        }

        /// <summary>
        /// Runs synchronously. It sends the app name and current version, and returns null for a
        /// missing response, a non-success state code, empty data or any exception.
        /// </summary>
        private ApkInfoOBJ RequestHttpsAndroidAppVersionAsync()
        {
            try
            {
                byte[] byteData;

                GetAndroidApkInfoOBJ getApkInfo = new GetAndroidApkInfoOBJ()
                {
                    Name = "ZigbeeApp",
                    RequestVersion = CommonPage.CodeIDString
                };

                string jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(getApkInfo);
                byteData = System.Text.Encoding.UTF8.GetBytes(jsonData);


                var resPack = CommonPage.Instance.RequestHttpsZigbeeAsync("FirmwareMana/DetectionPlatformUploadFirmware", byteData, 5);
                if (resPack == null)
                {
                    return null;
                }

                // The state code is compared after ToUpper, so "success" in any letter case
                // counts.
                if (resPack.StateCode.ToUpper() == "SUCCESS")
                {
                    if (resPack.ResponseData == null)
                    {
                        return null;
                    }

                    ApkInfoRes infoRes = Newtonsoft.Json.JsonConvert.DeserializeObject<ApkInfoRes>(resPack.ResponseData.ToString());
                    if (infoRes == null || infoRes.pageData == null || infoRes.pageData.Count == 0)
                    {
                        return null;
                    }

                    //取出最上面的那个
                    ApkInfoOBJ obj = null;
                    // Keeps the entry whose FirmwareVersion sorts highest. On equal versions the
                    // earlier entry wins, because only a strictly greater comparison replaces it.
                    for (int i = 0; i < infoRes.pageData.Count; i++)
                    {
                        ApkInfoOBJ apkInfoOBJ = infoRes.pageData[i];
                        if (obj == null || apkInfoOBJ.FirmwareVersion.CompareTo(obj.FirmwareVersion) > 0)
                        {
                            obj = apkInfoOBJ;
                        }
                    }

                    return obj;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Posts the JSON body with the stored token as Authorization and returns the client's
        /// task; any exception while setting up returns null.
        /// </summary>
        private Task<byte[]> DownLoadApkAsync(string requestUrl, byte[] byteData)
        {
            try
            {
                webClient.Headers.Add(System.Net.HttpRequestHeader.ContentType, "application/json"); //添加头文件
                webClient.Headers.Add(System.Net.HttpRequestHeader.Authorization, Config.Instance.Token);//添加头文件

                webClient.UploadProgressChanged += Client_DownloadProgressChanged;
                webClient.UploadDataCompleted += Client_UploadCompleted;

                // The URL is the https host plus the relative path, e.g. host +
                // "/FirmwareMana/DownloadPlatformUploadFirmware".
                var task = webClient.UploadDataTaskAsync(CommonPage.RequestHttpsHost + "/" + requestUrl, "POST", byteData);
                if (task == null)
                {
                    return null;
                }

                return task;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Upload progress events also report the bytes received for the response, which here is
        /// the package download.
        /// </summary>
        private void Client_DownloadProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
            //如果已经下载超过apk的size 则是请求失败 会一直触发事件
            if (e.BytesReceived <= ApkBytesTotalLength)
            {
                // Control changes are posted to the main thread; each accepted event also re-shows
                // the button and keeps the update row locked.
                Application.RunOnMainThread(() =>
                {
                    SetDownLoadBtnVisible();
                    // Example: 2,500,000 of 10,000,000 bytes gives 0.25 * 100 = 25, shown after
                    // the Updating text as "25%". The float division keeps the fraction before the
                    // cast to int.
                    btnUpdating.Text = $"{Language.StringByID(R.MyInternationalizationString.Updating)} {(int)(e.BytesReceived / (float)ApkBytesTotalLength * 100)}%";
                });
            }
        }

        /// <summary>
        /// Fires when the request ends, whether it finished, failed or was cancelled, and hides the
        /// progress button.
        /// </summary>
        private void Client_UploadCompleted(object sender, UploadDataCompletedEventArgs e)
        {
            Console.WriteLine("下载apk完成");
            SetDownLoadBtnNoVisible();
        }

        /// <summary>
        /// Called from CloseFormBefore; it stops the shared client's pending request and hides the
        /// progress button.
        /// </summary>
        private void CancelDownLoadApkAsync()
        {
            webClient?.CancelAsync();
            SetDownLoadBtnNoVisible();
            Console.WriteLine("取消下载apk");
        }
    }
}
