/*
 * Builds the page for picking what kind of condition a logic rule starts from, with time, device,
 * security and location rows stacked in a panel below the title bar. Each row's tap leads to a
 * further picker. Time choices open TimePoint or TimePage, and the device row opens
 * RoomAndDeviceView. The security and location pickers build condition dictionaries, hand them to
 * LogicIfon and then push LogicCommunalPage onto HomePage. SecurityView and LocationView are
 * static and take a host layout and an edit flag; with edit true they first read the existing
 * choice back from Common.Logic.CurrentLogic and preselect it.
 */
using System;
using System.Collections.Generic;
using Shared;
using Shared.Common;
using Shared.Phone.Device.Logic.LogicView;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using Shared.R;

namespace Shared.Phone.Device.Logic
{
    public class AddLogicPage : FrameLayout
    {

        /// <summary>
        /// The constructor only sets the "Logic" tag, so Show must be called before the page has
        /// any content.
        /// </summary>
        public AddLogicPage()
        {
            this.Tag = "Logic";
        }
        public void Show()
        {
            TopView topview = new TopView();
            this.AddChidren(topview.TopRowView(false));
            topview.toptitleNameBtn.TextID = MyInternationalizationString.selection;
            // The back button reacts on MouseDown, so the page is removed on press; the row taps
            // below react on MouseUp instead.
            topview.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                this.RemoveFromParent();
            };
            // The panel starts at the bottom of the title row, and its height is Method.H less 184
            // design units, scaled to the screen by Application.GetRealHeight.
            FrameLayout downLayout = new FrameLayout()
            {
                Y = topview.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 184),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
            };
            this.AddChidren(downLayout);
            // The rows are stacked by setting each row's funFrameLayout.Y to the Bottom of the row
            // above before its FunFrameView is added; the first row keeps its default Y.
            FunView time = new FunView();
            time.iconBtn.UnSelectedImagePath = "ZigeeLogic/time.png";

            time.funnameBtn.TextID = MyInternationalizationString.timecondition;
            downLayout.AddChidren(time.FunFrameView());

            FunView function = new FunView();
            function.funFrameLayout.Y = time.funFrameLayout.Bottom;
            function.iconBtn.UnSelectedImagePath = "ZigeeLogic/function.png";
            function.funnameBtn.TextID = MyInternationalizationString.device;
            downLayout.AddChidren(function.FunFrameView());
            FunView security = new FunView();
            security.funFrameLayout.Y = function.funFrameLayout.Bottom;
            security.iconBtn.UnSelectedImagePath = "ZigeeLogic/security.png";
            security.funnameBtn.TextID = MyInternationalizationString.security;
            downLayout.AddChidren(security.FunFrameView());
            FunView location = new FunView();
            location.funFrameLayout.Y = security.funFrameLayout.Bottom;
            // Unlike the three rows above, the last row is given a fixed height of 180 units and
            // its separator line takes the blank background colour.
            location.funFrameLayout.Height = Application.GetRealHeight(180);
            location.iconBtn.UnSelectedImagePath = "ZigeeLogic/position.png";
            location.funnameBtn.TextID = MyInternationalizationString.location;
            location.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor;

            downLayout.AddChidren(location.FunFrameView());
            // Tapping the time row opens the time type picker on this page through TimeView.
            time.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                TimeView();
            };
            function.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                // The device row pushes a RoomAndDeviceView onto HomePage and advances PageIndex;
                // IfType is set to Condition_Logic before Show, which receives the localized
                // device-state title.
                RoomAndDeviceView throughView = new RoomAndDeviceView();
                HomePage.Instance.AddChidren(throughView);
                HomePage.Instance.PageIndex++;
                throughView.IfType = LogicView.IfString.Condition_Logic;
                throughView.Show(Language.StringByID(MyInternationalizationString.devicestate));
            };
            security.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                // Both new-condition rows pass edit false, so nothing is preselected and, for
                // location, the map starts at the home's coordinates with a radius of 500.
                SecurityView(this,false);
            };
            location.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                LocationView(this, false);
            };
        }
        #region 安防
        /// <summary>
        /// Shows the security mode picker on flMain and turns the chosen text into a Type "6"
        /// condition. With edit true, the preselected text is derived from the conditions of
        /// Common.Logic.CurrentLogic. The loop does not break, so when several Type "6" entries
        /// exist, the last one with a known mode decides.
        /// </summary>
        public static void SecurityView(FrameLayout flMain,Boolean edit)
        {
            string secrutyString = "";
            if (edit)
            {
                foreach (var dic in Shared.Common.Logic.CurrentLogic.Conditions)
                {
                    if (dic["Type"] == "6")
                    {
                        // Mode "0" is split by ModeId: ModeId "1" gives the at-home text and any
                        // other ModeId gives the remove-at-home text. Modes other than "0", "1"
                        // and "2" leave secrutyString as it was.
                        switch (dic["EnOrWithdrawMode"])
                        {
                            case "0":   //回家
                                if (dic["ModeId"] == "1")
                                {
                                    secrutyString = Language.StringByID(MyInternationalizationString.logicathomegarrison);
                                }
                                else
                                {
                                    secrutyString = Language.StringByID(MyInternationalizationString.logicremovehomegarrison);
                                }
                                break;
                            case "1":   //撤防
                                secrutyString = Language.StringByID(MyInternationalizationString.withdrawal);
                                break;
                            case "2":   //紧急撤防
                                secrutyString = Language.StringByID(MyInternationalizationString.urgentwithdrawal);
                                break;
                        }

                    }
                }
            }
            PublicInterface publicstr = new PublicInterface();
            // The option texts come from PublicInterface.GetViewList; SingleSelectionShow gets the
            // title ID and the preselected text, and calls back with the chosen text.
            List<String> strlist = publicstr.GetViewList("安防");
            publicstr.SingleSelectionShow(flMain, strlist, MyInternationalizationString.security, secrutyString,
            (str) =>
             {
                 // The chosen text is mapped back to codes, the reverse of the edit decoding:
                 // at-home gives mode "0" with ModeId "1", remove at-home gives "0"/"2",
                 // withdrawal "1"/"0" and urgent withdrawal "2"/"0". A text matching none of these
                 // leaves both codes empty, and the condition is still added.
                 string type = "";
                 string s = "";
                 if (str == Language.StringByID(MyInternationalizationString.logicathomegarrison))       //回家
                 {
                     type = "0";
                     s = "1";
                 }
                 else if (str == Language.StringByID(MyInternationalizationString.logicremovehomegarrison))   //解除回家
                 {
                     type = "0";
                     s = "2";
                 }
                 else if (str == Language.StringByID(MyInternationalizationString.withdrawal))     //撤防
                 {
                     type = "1";
                     s = "0";
                 }
                 else if (str == Language.StringByID(MyInternationalizationString.urgentwithdrawal))   //紧急撤防
                 {
                     type = "2";
                     s = "0";
                 }
                 Dictionary<string, string> securityDic = new Dictionary<string, string>();
                 securityDic.Add("Type", "6");
                 securityDic.Add("IsValid", "1");
                 securityDic.Add("EnOrWithdrawMode", type);
                 securityDic.Add("ModeId", s);
                 // The condition is registered before LogicCommunalPage is pushed onto HomePage;
                 // that page is shown with an empty callback.
                 LogicIfon.AddSecurityconditions(securityDic);
                 LogicCommunalPage addlogic = new LogicCommunalPage();
                 HomePage.Instance.AddChidren(addlogic);
                 HomePage.Instance.PageIndex++;
                 addlogic.Show(() =>
                 {

                 });
             });
        }
        #endregion
        #region 地理围栏
        /// <summary>
        /// Shows the geofence picker on flMain, then collects a map point and radius and stores
        /// them as an account entry plus a Type "7" condition. The defaults are the home's latitude
        /// and longitude with a radius of 500; with edit true they are replaced from CurrentLogic
        /// when a matching entry is found.
        /// </summary>
        public static void LocationView(FrameLayout flMain,Boolean edit)
        {
            String strname = "";
            double latitude = Shared.Common.Config.Instance.Home.Latitude;
            double longitude = Shared.Common.Config.Instance.Home.Longitude;
            int radius = 500;
            if (edit)
            {
                string account = "";
                // Only the first Type "7" condition is read. Its WhoSiteUId names the account
                // whose coordinates are loaded next. AtHome "1" preselects the at-home text, and
                // any other value preselects leave-home.
                foreach (var dic in Shared.Common.Logic.CurrentLogic.Conditions)
                {
                    if (dic["Type"] == "7")
                    {
                        account = dic["WhoSiteUId"];
                        if (dic["AtHome"] == "1")
                        {
                            strname = Language.StringByID(MyInternationalizationString.athome);
                        }
                        else
                        {
                            strname = Language.StringByID(MyInternationalizationString.leavehome);
                        }
                        break;
                    }
                }
                // Coordinates are stored as integers scaled by one million, so a stored Latitude
                // of "31230416" becomes 31.230416 here. If no account matches, the defaults stay.
                foreach (var dic in Shared.Common.Logic.CurrentLogic.Accounts)
                {
                    if (dic["Type"] == "7" && dic["Account"] == account)
                    {
                        latitude = Convert.ToDouble(dic["Latitude"]) / 1000000.0;
                        longitude = Convert.ToDouble(dic["Longitude"]) / 1000000.0;
                        radius = int.Parse(dic["Radius"]);
                        break;
                    }
                }
            }
            PublicInterface selectLocationType = new PublicInterface();
            List<string> locationList = selectLocationType.GetViewList("地理围栏");
            selectLocationType.SingleSelectionShow(flMain, locationList, MyInternationalizationString.location, strname, (str) =>
            {
                Dictionary<string, string> LocationConditionsInfo = new Dictionary<string, string>();
                LocationConditionsInfo.Add("Type", "7");
                LocationConditionsInfo.Add("IsValid", "1");
                // WhoSiteUId is set to Config.Instance.Guid, the same value written below as the
                // account's Account, which is how edit mode pairs this condition with its
                // coordinates.
                LocationConditionsInfo.Add("WhoSiteUId", Shared.Common.Config.Instance.Guid);

                // AtHome is added only for the two known texts; any other choice leaves the key
                // out of the condition.
                if (str == Language.StringByID(MyInternationalizationString.athome))
                {
                    LocationConditionsInfo.Add("AtHome", "1");
                }
                else if (str == Language.StringByID(MyInternationalizationString.leavehome))
                {
                    LocationConditionsInfo.Add("AtHome", "0");
                }
                ((BaseActivity)Shared.Application.Activity).SetGPSLocationPermission((result1) =>
                {
                    if (!result1)
                    {
                        return;
                    }
                    ((BaseActivity)Shared.Application.Activity).SetPermission((result2) =>
                    {
                        if (!result2)
                        {
                            return;
                        }
                        ((BaseActivity)Shared.Application.Activity).SetPermission((result3) =>
                          {
                              if (!result3)
                              {
                                  return;
                              }
                              // GDMapKit.Show opens with strname, the save button text and the
                              // starting latitude, longitude and radius; its callback returns the
                              // picked point and radius.
                              GDMapKit.Show((mLatitude, mLongitude, mRadius, name) =>
                              {
                                  // Scaling by one million and truncating toward zero keeps six
                                  // decimal places. For example, 31.2304169 becomes 31230416 and
                                  // -33.8688 becomes -33868800. A longitude of 180 gives
                                  // 180000000, well within int range.
                                  int la = (int)Math.Truncate(mLatitude * 1000000);
                                  int lo = (int)Math.Truncate(mLongitude * 1000000);
                                  Dictionary<string, string> locationDic = new Dictionary<string, string>();
                                  locationDic.Add("Account", Config.Instance.Guid);
                                  locationDic.Add("Type", "7");
                                  locationDic.Add("Latitude", la.ToString());
                                  locationDic.Add("Longitude", lo.ToString());
                                  locationDic.Add("Radius", mRadius.ToString());
                                  // The account entry is added before the condition, and
                                  // LogicCommunalPage opens only after the map has returned a
                                  // point.
                                  LogicIfon.Addaccounts(locationDic);
                                  LogicIfon.AddLocationconditions(LocationConditionsInfo);
                                  LogicCommunalPage addlogic = new LogicCommunalPage();
                                  HomePage.Instance.AddChidren(addlogic);
                                  HomePage.Instance.PageIndex++;
                                  addlogic.Show(() =>
                                  {

                                  });
                              }, strname, Language.StringByID(MyInternationalizationString.uSave), true, latitude, longitude, radius);

                          }, Android.Manifest.Permission.ReadPhoneState);

                    }, Android.Manifest.Permission.WriteExternalStorage);

                });
            });
        }
        #endregion
        #region 时间
        /// <summary>
        /// An instance method, because the picker is shown on this page. Only two choices act.
        /// Immediate execution builds a complete Type "0" condition, with its other fields set to
        /// "1" or "0", and passes it to TimePoint. The time frame choice opens TimePage without
        /// data. Any other text does nothing.
        /// </summary>
        void TimeView()
        {
            PublicInterface timePublic = new PublicInterface();
            List<string> list = timePublic.GetViewList("时间");
            timePublic.SingleSelectionShow(this, list, MyInternationalizationString.type, "", (str) =>
             {
                 if (str == Language.StringByID(MyInternationalizationString.immediateexecution))
                 {
                     Dictionary<string, string> conditionDic = new Dictionary<string, string>();
                     conditionDic.Add("Type", "0");
                     conditionDic.Add("IsValid", "1");
                     conditionDic.Add("DateType", "1");
                     conditionDic.Add("RemindTime", "0");
                     conditionDic.Add("EnDelay", "0");
                     conditionDic.Add("DelayTime", "0");
                     conditionDic.Add("AdjustTime", "0");
                     TimePoint timeIf = new TimePoint();
                     HomePage.Instance.AddChidren(timeIf);
                     HomePage.Instance.PageIndex++;
                     timeIf.Show(conditionDic);
                 }
                 else if (str == Language.StringByID(MyInternationalizationString.timeframe))
                 {
                     TimePage timeif = new TimePage();
                     HomePage.Instance.AddChidren(timeif);
                     HomePage.Instance.PageIndex++;
                     timeif.Show();
                 }

             });
        }
        #endregion
    }
}
