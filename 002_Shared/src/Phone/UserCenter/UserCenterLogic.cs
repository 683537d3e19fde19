/*
 * Wraps the app's HTTPS calls to the cloud service and manages the user-centre session life cycle.
 * The four public request helpers share one path: GetHttpConnectMode picks the normal or admin
 * channel, GettByteResponsePack serializes the argument to JSON and posts it,
 * ResetByteRequestHttps retries when nothing came back, and CheckNotEorrorMsg turns a non-success
 * state code into a tip on the main thread. The form bookkeeping methods keep
 * UserCenterResourse.DicActionForm, listActionFormId and NowActionFormID in step as forms open and
 * close on HomePage. InitUserCenterMenmoryAndThread holds AccountOption.AppCanSignout false while
 * it reloads account, gateway and room data, and ReLoginAgain waits for that flag before it signs
 * out. The remaining methods are small hex, DES and time-conversion helpers.
 */
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.ResponseEntity;
using Shared.IO;
using Shared.Phone.Device.Logic;
using Shared.Phone.Login;
using Shared.Phone.TemplateData;
using Shared.Phone.UserCenter;
using Shared.Phone.UserCenter.Guide;
using Shared.Phone.UserCenter.HideOption;
using Shared.Phone.UserView;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
   #region 用户中心页面公共逻辑类 UserCenterLogic
   /// <summary>
   /// 用户中心页面公共逻辑类
   /// </summary>
   public class UserCenterLogic
   {
      /// <summary>
      /// 发送协议请求到服务端
      /// </summary>
      /// <param name="RequestName">协议名</param>
      /// <param name="checkAuthority">是否检查权限</param>
      /// <param name="obj">发送的参数</param>
      /// <param name="listNotShowError">如返回的错误码信息在此列表中，则不做提示</param>
      /// <param name="setAgain">如无网络，是否要设置再次尝试，尝试3次,间隔1秒</param>
      /// <returns>返回的结果集状态如成功返回true,失败返回false</returns>
      public static bool GetResultStatuByRequestHttps(string RequestName, bool checkAuthority, object obj, List<string> listNotShowError = null, bool setAgain = true)
      {
         // The channel depends on checkAuthority and on whether the current home has IsOthreShare
         // set; see GetHttpConnectMode.
         HttpConnectMode connectMode = GetHttpConnectMode(checkAuthority);
         // A null result means either that no bytes came back or that the call threw;
         // GettByteResponsePack does not tell the two apart.
         byte[] requestBytes = GettByteResponsePack(RequestName, connectMode, obj);
         if (requestBytes == null)
         {
            //如果不是再次尝试去获取，直接返回
            if (!setAgain)
            {
               // With retries off, the no-network tip is shown at once unless listNotShowError
               // holds "NotCheck".
               ShowNotNetMsg(RequestName,listNotShowError);
               return false;
            }

            // ResetByteRequestHttps makes up to three more attempts one second apart and shows the
            // no-network tip itself if they all fail, so no tip is raised here.
            requestBytes=ResetByteRequestHttps(RequestName, checkAuthority, obj);
            if (requestBytes == null) { return false; }
         }

         // A null pack is reported by CheckNotEorrorMsg as an unstable network and yields false.
         ResponsePack revertObj = JsonConvert.DeserializeObject<ResponsePack>(Encoding.UTF8.GetString(requestBytes));
         // Also returns true when the returned code is listed in listNotShowError, so callers that
         // pass such codes treat them as handled.
         return UserCenterLogic.CheckNotEorrorMsg(revertObj, RequestName, listNotShowError, obj);
      }

      /// <summary>
      /// 发送协议请求到服务端
      /// </summary>
      /// <param name="RequestName">请求协议名</param>
      /// <param name="checkAuthority">是否检查权限</param>
      /// <param name="obj">发送的参数</param>
      /// <param name="listNotShowError">返回的错误码信息在此列表中，则不提示对话框</param>
      /// <param name="setAgain">如无网络，是否要设置再次尝试，尝试3次,间隔1秒</param>
      /// <returns>返回服务器的状态码,失败返回Error</returns>
      public static string GetResultCodeByRequestHttps(string RequestName, bool checkAuthority, object obj, List<string> listNotShowError = null, bool setAgain = true)
      {
         HttpConnectMode connectMode = GetHttpConnectMode(checkAuthority);
         byte[] requestBytes = GettByteResponsePack(RequestName, connectMode, obj);
         if (requestBytes == null)
         {
            //如果不是再次尝试去获取，直接返回
            if (!setAgain)
            {
               ShowNotNetMsg(RequestName, listNotShowError);
               return ("Error");
            }

            requestBytes = ResetByteRequestHttps(RequestName, checkAuthority, obj);
            if (requestBytes == null) { return ("Error"); }
         }

         ResponsePack revertObj = JsonConvert.DeserializeObject<ResponsePack>(Encoding.UTF8.GetString(requestBytes));
         // Unlike the other helpers, a non-success state code is neither checked nor shown here.
         // The caller gets the raw StateCode, and gets "Error" only when no bytes or no pack came
         // back.
         if (revertObj == null) { return ("Error"); }
         return (revertObj.StateCode);
      }

      /// <summary>
      /// 发送协议请求到服务端,并返回对应实体
      /// </summary>
      /// <param name="RequestName">请求协议名</param>
      /// <param name="checkAuthority">是否检查权限</param>
      /// <param name="obj">发送的参数</param>
      /// <param name="listNotShowError">返回的错误码信息在此列表中，则不提示对话框</param>
      /// <param name="setAgain">如无网络，是否要设置再次尝试，尝试3次,间隔1秒</param>
      /// <returns></returns>
      public static string GetResponseDataByRequestHttps(string RequestName, bool checkAuthority, object obj, List<string> listNotShowError = null, bool setAgain = true)
      {
         HttpConnectMode connectMode = GetHttpConnectMode(checkAuthority);
         byte[] requestBytes = GettByteResponsePack(RequestName, connectMode, obj);
         if (requestBytes == null)
         {
            //如果不是再次尝试去获取，直接返回
            if (!setAgain)
            {
               ShowNotNetMsg(RequestName, listNotShowError);
               return null;
            }

            requestBytes = ResetByteRequestHttps(RequestName, checkAuthority, obj);
            if (requestBytes == null) { return (null); }
         }

         ResponsePack revertObj = JsonConvert.DeserializeObject<ResponsePack>(Encoding.UTF8.GetString(requestBytes));
         // A failing code shows its message inside CheckNotEorrorMsg. A code listed in
         // listNotShowError passes this check, and ResponseData may still be null in that case.
         bool checkResult = UserCenterLogic.CheckNotEorrorMsg(revertObj, RequestName, listNotShowError, obj);
         if (!checkResult) { return (null); }

         if (revertObj == null || revertObj.ResponseData == null) { return (null); }
         // The payload is handed back as text through ToString, and callers parse it further
         // themselves.
         return (revertObj.ResponseData.ToString());
      }

      /// <summary>
      /// 发送协议请求到服务端,并返回实际二进制数据
      /// </summary>
      /// <param name="RequestName">请求协议名</param>
      /// <param name="checkAuthority">是否检查权限</param>
      /// <param name="obj">发送的参数</param>
      /// <param name="listNotShowError">返回的错误码信息在此列表中，则不提示对话框</param>
      /// <param name="setAgain">如无网络，是否要设置再次尝试，尝试3次,间隔1秒</param>
      /// <returns>返回实际二进制数据</returns>
      public static byte[] GetByteResponseDataByRequestHttps(string RequestName, bool checkAuthority, object obj, List<string> listNotShowError = null, bool setAgain = true)
      {
         HttpConnectMode connectMode = GetHttpConnectMode(checkAuthority);
         byte[] requestBytes = GettByteResponsePack(RequestName, connectMode, obj);
         if (requestBytes == null)
         {
            //如果不是再次尝试去获取，直接返回
            if (!setAgain)
            {
               ShowNotNetMsg(RequestName, listNotShowError);
               return null;
            }

            requestBytes = ResetByteRequestHttps(RequestName, checkAuthority, obj);
            if (requestBytes == null) { return (null); }
         }

         // Raw payloads are returned untouched, for example image bytes pass straight through.
         // Only a body that starts with '{' and ends with '}' is tried as a ResponsePack.
         if (requestBytes != null && (requestBytes.Length > 0) && (requestBytes[0] == '{') && (requestBytes[requestBytes.Length - 1] == '}'))
         {
            //判断是否是ResponseJson类
            string checkRevertStr = Encoding.UTF8.GetString(requestBytes);
            ResponsePack revertObj = JsonConvert.DeserializeObject<ResponsePack>(checkRevertStr);
            // A JSON body without a StateCode is treated as payload and returned as bytes. A body
            // with a failing code yields null after the tip is shown.
            if (revertObj != null && !string.IsNullOrEmpty(revertObj.StateCode))
            {
               bool checkResult = UserCenterLogic.CheckNotEorrorMsg(revertObj, RequestName, listNotShowError, obj);
               if (!checkResult) { return (null); }
            }
         }

         // On success the bytes are returned as received, so a successful JSON envelope comes back
         // whole rather than only its ResponseData.
         return (requestBytes);
      }

      /// <summary>
      /// 重新连接获取Https请求数据
      /// </summary>   
      /// <param name="RequestName">请求协议名</param>
      /// <param name="checkAuthority">是否检查权限</param>
      /// <param name="obj">发送的参数</param>
      /// <returns>返回服务器的byte[],失败返回null</returns>
      private static byte[] ResetByteRequestHttps(string RequestName, bool checkAuthority, object obj)
      {
         HttpConnectMode connectMode = GetHttpConnectMode(checkAuthority);
         byte[] requestBytes = null;
         int connectId = 0;
         // Each pass sleeps one second before it tries, and connectId counts the failed passes.
         // The loop ends on a response or on the third failure, so it adds at most three calls and
         // about three seconds.
         do
         {
            Thread.Sleep(1000);
            requestBytes = GettByteResponsePack(RequestName, connectMode, obj);
            if (requestBytes != null) { break; }
            connectId++;
         }
         while (connectId != 3);

         // The no-network tip here ignores listNotShowError, so "NotCheck" does not suppress it on
         // this path.
         if (requestBytes == null) { ShowNotNetMsg(RequestName,null); return null; }
         return requestBytes;
      }

      /// <summary>
      /// 发送协议请求到服务端,返回服务器的byte[]
      /// </summary>
      /// <param name="RequestName">协议名</param>
      /// <param name="connectMode">网络模式</param>
      /// <param name="obj">发送的对象，用于发送到服务器</param>
      private static byte[] GettByteResponsePack(string RequestName, HttpConnectMode connectMode, object obj)
      {
         try
         {
            // obj is serialized with the default Json.NET settings, and a null obj becomes the
            // text null.
            string json = JsonConvert.SerializeObject(obj);
            byte[] revertObj = null;
            // A mode other than Normal or Admin leaves revertObj null, which callers read as no
            // network.
            if (connectMode == HttpConnectMode.Normal)
            {
               // Both channels post the UTF-8 JSON body with the same method and the same timeout
               // argument.
               revertObj = CommonPage.Instance.RequestHttpsZigbeeBytesResultAsync(RequestName, Encoding.UTF8.GetBytes(json), "POST", 5);
            }
            else if (connectMode == HttpConnectMode.Admin)
            {
               revertObj = CommonPage.Instance.RequestZigbeeHttpsByAdmin(RequestName, Encoding.UTF8.GetBytes(json), "POST", 5);
            }

            return revertObj;
         }
         catch (Exception ex)
         {
            // Any exception, whether from serialization or from the request, is written to the
            // console and reported as a null response. Every caller treats that like a lost
            // network.
            Console.WriteLine(ex.Message);
            return (null);
         }
      }

      /// <summary>
      /// 检查返回结果集
      /// </summary>
      /// <param name="revertObj">返回的结果集</param>
      /// <param name="RequestName">请求的名字</param>
      /// <param name="listNotShowError">不显示的错误码列表</param>
      /// <param name="pra">请求的信息详情错误,具体请求的参数</param>
      /// <returns>返回的结果集状态如成功返回true,失败返回false</returns>
      public static bool CheckNotEorrorMsg(ResponsePack revertObj, string RequestName, List<string> listNotShowError = null, object pra = null)
      {
         //设置为NotCheck时不显示错误
         if (listNotShowError != null && listNotShowError.Contains("NotCheck")) { return true; }

         // A null pack is always shown as an unstable-network tip, even when listNotShowError
         // holds error codes, because only "NotCheck" suppresses it.
         if (revertObj == null)
         {
            RenvetoThreadLogic.Current.RunMain(() =>
            {
               string msg = Language.StringByID(R.MyInternationalizationString.uNetIsUnStabilityAndDoAgain);
               ShowMsgControl moblieMsgLogic = new ShowMsgControl(ShowMsgType.Tip, msg);
               moblieMsgLogic.Show();
            }, ShowErrorMode.NO);
            return false;
         }

         // The success test ignores case, so "Success" and "SUCCESS" both pass.
         if ( revertObj.StateCode.ToUpper()  != "SUCCESS" )
         {
            // A listed code counts as success for the caller and shows nothing.
            if (listNotShowError != null && listNotShowError.Contains(revertObj.StateCode)) { return true; }

            RenvetoThreadLogic.Current.RunMain(() =>
            {
               //如果当前正在退出
               if (RenvetoCheckLogic.Current.IsAccountLoginOut()) { return; }

               // IMessageCommon maps the request name, the pack and the request parameter to a
               // display text. When it returns null, nothing is shown, and for NoLogin no relogin
               // happens either.
               string showMsg = IMessageCommon.Current.GetMsgByRequestName(RequestName, revertObj, pra);
               if (showMsg != null)
               {
                  ShowMsgControl moblieMsgLogic = new ShowMsgControl(ShowMsgType.Tip, showMsg);
                  moblieMsgLogic.Show();
                  // This NoLogin comparison is exact and case-sensitive, unlike the success test.
                  // The relogin passes false, so no sign-out request is sent to the server.
                  if (revertObj.StateCode == "NoLogin")
                  {
                    ReLoginAgain(Config.Instance.Account, false);
                  }
               }
            }, ShowErrorMode.NO);
            // false is returned right away, while the dialog and any relogin happen inside the
            // RunMain callback.
            return (false);
         }
         return (true);
      }

      /// <summary>
      /// 获取连接水管的模式,判断https请求基础连接的依据
      /// </summary>
      /// <returns>连接的模式</returns>
      public static HttpConnectMode GetHttpConnectMode(bool checkAuthority)
      {
         // Example: checkAuthority true on a home with IsOthreShare set gives Admin, and every
         // other combination gives Normal.
         if (!checkAuthority) { return HttpConnectMode.Normal; }
         if (Config.Instance.Home.IsOthreShare) { return HttpConnectMode.Admin; }
         return HttpConnectMode.Normal;
      }
     
      /// <summary>
      /// 显示无网络提示
      /// </summary>
      /// <param name="RequestName">请求的协议</param>
      /// <param name="listNotShowError"></param>
      private static void ShowNotNetMsg(string RequestName, List<string> listNotShowError)
      {
         // Only the "NotCheck" sentinel suppresses this tip; individual error codes in the list
         // have no effect on it.
         if (listNotShowError != null && listNotShowError.Contains("NotCheck")) { return; }

         RenvetoThreadLogic.Current.RunMain(() =>
         {
            string msg = Language.StringByID(R.MyInternationalizationString.uNowIsDonotNetworkAndCheckNetwork);
            ShowMsgControl moblieMsgLogic = new ShowMsgControl(ShowMsgType.Tip, msg);
            moblieMsgLogic.Show();
         }, ShowErrorMode.NO);
      }

      /// <summary>
      /// 检查能否添加窗口或模态窗口
      /// </summary>
      /// <param name="form">模态窗口</param>
      /// <returns>true为能添加,false为不能添加</returns>
      public static bool CheckCanAddForm(CommonFormBase form)
      {
         //如有相同的窗口存在,关闭原窗口
         string ID = GetFormID(form);
         // Opening a form whose ID is already registered closes the old instance first, so at most
         // one form per ID stays in DicActionForm. The method returns true in every case.
         if (UserCenterResourse.DicActionForm.ContainsKey(ID))
         {
            CommonFormBase hasForm = UserCenterResourse.DicActionForm[ID];
            hasForm.CloseForm();
            UserCenterResourse.DicActionForm.Remove(ID);
         }
         return true;
      }

      /// <summary>
      /// 添加窗口或模态窗口
      /// </summary>
      /// <param name="form">模态窗口</param>
      public static void AddActionForm(CommonFormBase form)
      {
         string ID = GetFormID(form);
         // Duplicates are ignored rather than replaced, so replacing a form depends on
         // CheckCanAddForm removing the old entry first.
         if (!UserCenterResourse.DicActionForm.ContainsKey(ID))
         {
            // The computed ID is stored on the form, so later calls to GetFormID return it
            // directly instead of deriving it again from the class name.
            form.FormID = ID;
            UserCenterResourse.DicActionForm[ID] = form;
            // The newest form becomes the active one and is appended to listActionFormId, which
            // keeps the open IDs in the order they were opened.
            UserCenterResourse.NowActionFormID = form.FormID;
            UserCenterResourse.listActionFormId.Add(form.FormID);
         }
      }

      /// <summary>
      /// 移除窗口或模态窗口
      /// </summary>
      /// <param name="i_closeForm">需要移除的窗口</param>
      public static void RemoveActionForm(CommonFormBase i_closeForm)
      {
         string ID = GetFormID(i_closeForm);
         // Forms that were never registered are ignored, so closing one does not change the active
         // form.
         if (UserCenterResourse.DicActionForm.ContainsKey(ID))
         {
            UserCenterResourse.listActionFormId.Remove(ID);
            UserCenterResourse.DicActionForm.Remove(ID);
            // Cleared first; the branches below set it again only when the view now on top of
            // HomePage is an editor form.
            UserCenterResourse.NowActionFormID = string.Empty;
            // The topmost child of HomePage decides which form becomes active next.
            var v = HomePage.Instance.GetChildren(HomePage.Instance.ChildrenCount - 1);
            if (v == null) { return; }

            // Closing a dialog over an editor form only restores the editor's ID and does not call
            // FormActionAgainEvent.
            if (i_closeForm is DialogCommonForm)
            {
               if (v is EditorCommonForm)
               {
                  UserCenterResourse.NowActionFormID = GetFormID((EditorCommonForm)v);
               }
            }
            else if (i_closeForm is EditorCommonForm && v is EditorCommonForm)
            {
               // Closing one editor form over another reactivates the one beneath through
               // FormActionAgainEvent. A return value of 1 is logged, and any exception is logged
               // rather than passed on.
               UserCenterResourse.NowActionFormID = GetFormID((CommonFormBase)v);
               try
               {
                  EditorCommonForm afterForm = v as EditorCommonForm;
                  afterForm.ScrollEnabled = afterForm.ScrollEnabled;
                  int state = afterForm.FormActionAgainEvent();
                  if (state == 1)
                  {
                     RenvetoLogLogic.Current.WriteLog(RenvetoLogCore.EnumLogLevel.PrintParameter, afterForm.FormID + " 被激活"); 
                  }
               }
               catch (Exception ex)
               {
                  RenvetoLogLogic.Current.WriteLog(ex, "界面重新激活异常 " + UserCenterResourse.NowActionFormID); 
               }
            }
            else if (v is UserPage) //如果是主页,则重新激活主页当前的界面
            {
               // On the main page, UserPage's own current form is reactivated instead, and
               // NowActionFormID stays empty.
               UserCenterResourse.NowActionFormID=String.Empty;
               EditorCommonForm afterForm = UserPage.Instance.GetNowActionForm();
               if (afterForm != null)
               {
                  afterForm.FormActionAgainEvent();
                  return;
               }
            }
            else
            {
               // Any other view on top leaves no form active.
               UserCenterResourse.NowActionFormID = string.Empty;
            }
         }
      }

      /// <summary>
      /// 获取窗口ID(实际上为类名)
      /// </summary>
      /// <param name="form">需要获取ID的窗口</param>
      /// <returns>返回窗口ID(实际上为类名)</returns>
      private static string GetFormID(CommonFormBase form)
      {
         // A form that is already registered keeps its stored FormID.
         if (form.FormID != string.Empty) { return (form.FormID); }
         // Otherwise the ID is the last dot-separated part of ToString(). For a form that does not
         // override ToString this is the type name, so "Shared.Phone.UserCenter.AccountLoginForm"
         // gives "AccountLoginForm". Two instances of one class therefore share an ID.
         string[] className = form.ToString().Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
         string ID = className[className.Length - 1].Trim();
         return ID;
      }

      /// <summary>
      /// 获取当前激活窗口
      /// </summary>
      /// <returns>返回当前激活窗口</returns>
      public static CommonFormBase GetNowActionForm()
      {
         // Returns null when no form is active, because NowActionFormID is left empty after
         // removals and on the main page.
         if (UserCenterResourse.DicActionForm.ContainsKey(UserCenterResourse.NowActionFormID))
         {
            return UserCenterResourse.DicActionForm[UserCenterResourse.NowActionFormID];
         }
         return null;
      }
      
      /// <summary>
      /// 刷新整个内存列表设置的信息
      /// </summary>
      public static void RefreshAllMemory()
      {
         // The template recovery and the forced creation of device and gateway files run before
         // the gateway, device and room reloads, so those reloads see the data just written.
         RefreshHomeObject();//内存刷新当前所在家
         TemplateCommonLogic.Current.RecoverDataByTemplateBinFile();
         TemplateCommonLogic.Current.CreatDeviceAndGatewayFileFromMemoryByForce();
         RenvetoGatewayLogic.Current.ReFreshByLocal();
         LocalDevice.Current.ReFreshByLocal();
         RenvetoGatewayLogic.Current.SynchronizeDbGateway();
         RenvetoRoomLogic.Current.RefreshAllRoomByLocation();

         // Existing gateway connections are dropped on a background thread after the reload. This
         // call passes true, whereas ReLoginAgain passes false.
         RenvetoThreadLogic.Current.RunThread(async () =>
         {
            RenvetoGatewayLogic.Current.ClearAllRealGatewayConection(true);
            //初始化需要重连直连的网关,避免网关一直报错
            await ZbGateway.CloseRemoteConnectionOnForce();
         }, ShowErrorMode.NO);
      }

      /// <summary>
      /// 刷新当前家内存对象
      /// </summary>
      public static void RefreshHomeObject()
      {
         // The stored house with the current home's Id supplies the floors and the template mode,
         // and the current floor selection is reset to empty.
         House home = RenvetoResidenceLogic.Current.GetHouseByHouseId(Config.Instance.Home.Id);
         Config.Instance.Home.FloorDics = home.FloorDics;
         Config.Instance.Home.CurrentFloorId = string.Empty;
         // -1 marks an unset template mode, and the stored house's value is taken in that case. If
         // the house also has -1, the mode falls back to 1: -1 and -1 give 1, while -1 and 2 give
         // 2.
         if (Config.Instance.Home.TemplateMode == -1)
         {
            Config.Instance.Home.TemplateMode = home.TemplateMode;
            //如果还是-1，说明本家信息还没上传到服务器，则设为户型模板
            if (Config.Instance.Home.TemplateMode == -1) { Config.Instance.Home.TemplateMode = 1; }
         }
         Config.Instance.Home.Save(false);//立即保存
         // Sets UserPage's refresh flag so it picks up the new floors and mode.
         UserPage.Instance.RefreshAllForm = true;
      }

      /// <summary>
      /// 如果未登录时再次重新登录
      /// </summary>
      public static void ReLoginAgain(string account = "", bool noticeDb = true)
      {
         // For a virtual home, the reset and the login form happen directly on the main thread.
         // There is no wait for AppCanSignout, no connection cleanup and no sign-out request.
         if (Config.Instance.Home.IsVirtually)
         {
            RenvetoThreadLogic.Current.RunMain(() =>
            {
               // LoginDateTime is set to a fixed early value and saved, and HomeId is cleared in
               // memory afterwards.
               Config.Instance.LoginDateTime = new DateTime(1970, 1, 1);
               Config.Instance.Save();
               Config.Instance.HomeId = string.Empty;

               CommonPage.Instance.CloseLeftMenu();
               //关闭消息提示框
               ShowMsgControl.CloseAllMsgDialog();
               // A null target closes forms down to the main page, and false leaves the main page
               // unrefreshed.
               CloseAllOpenForm(null, false);
               //弹出登录界面
               AccountLoginForm loginPage = new AccountLoginForm();
               CommonPage.Instance.AddChidren(loginPage);
               loginPage.ShowForm(account);
            }, ShowErrorMode.YES);
            return;
         }

         // Clearing OldAccountId makes the next InitUserCenterMenmoryAndThread see a changed
         // account and reload everything, even if the same user logs back in.
         UserCenterResourse.AccountOption.OldAccountId = string.Empty;
         //取消接收所用的事件监听
         RenvetoGatewayReceiveLogic.Current.RemoveAllEvent();

         //清空界面升级锁
         FirmwareUpdateResourse.dicUpdateList.Clear();
         //等待自动连接结束
         RenvetoThreadLogic.Current.RunThread(() =>
         {
            // AppCanSignout is false while InitUserCenterMenmoryAndThread is loading. Polling
            // every 500 ms keeps sign-out from running in the middle of that load.
            while (!UserCenterResourse.AccountOption.AppCanSignout) { Thread.Sleep(500); }

            Config.Instance.LoginDateTime = new DateTime(1970, 1, 1);
            Config.Instance.Save();
            Config.Instance.HomeId = string.Empty;
            RenvetoGatewayLogic.Current.ClearAllRealGatewayConection(false);//取消所有的连接,但是不能让重要连接主动回调断开连接
            RenvetoThreadLogic.Current.RunThread(async () =>
            {
               await ZbGateway.CloseRemoteConnectionOnForce();
            }, ShowErrorMode.NO);

            // The login form is opened on the main thread while this background thread carries on.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
               CommonPage.Instance.CloseLeftMenu();
               CloseAllOpenForm(null, false);
               //弹出登录界面
               AccountLoginForm loginPage = new AccountLoginForm();
               CommonPage.Instance.AddChidren(loginPage);
               loginPage.ShowForm(account);
            }, ShowErrorMode.YES);

            // noticeDb is false when this is called from CheckNotEorrorMsg on a NoLogin code. The
            // sign-out GET has no body, and its result is discarded.
            if (noticeDb)
            {
              var v = CommonPage.Instance.RequestHttpsZigbeeBytesResultAsync("ZigbeeUsers/SignOut", null, "GET", 5);
            }

         }, ShowErrorMode.YES);
      }

      /// <summary>
      /// 关闭所有的打开的窗口
      /// </summary>
      /// <param name="tagetFrom">关闭到此窗口为止</param>
      public static void CloseAllOpenForm(string tagetFrom = null, bool refreshMainPage = true)
      {
         // Works from the top of HomePage downward. It relies on each close or removal taking the
         // top child out of HomePage; otherwise the same view would be met again.
         while (HomePage.Instance.ChildrenCount > 0)
         {
            var v = HomePage.Instance.GetChildren(HomePage.Instance.ChildrenCount - 1);
            if (v is ViewGroup) { CloseViewGroupChildren((ViewGroup)v); }//如果是ViewGroup，则要把它内部的模态窗口都关掉

            if (v is CommonFormBase)
            {
               // The target form itself stays open. With a null target, the loop runs until it
               // reaches the main page or HomePage is empty.
               if (((CommonFormBase)v).FormID == tagetFrom) { break; }
               ((CommonFormBase)v).CloseForm();
            }
            else if (v is UserPage)
            {
               // Reaching UserPage always stops the loop, so views under the main page are kept;
               // refreshMainPage only decides whether the page is refreshed.
               if(refreshMainPage)
               {UserPage.Instance.ReFreshControl();}//立即刷新主页
               break;
            }
            else
            {
               // Views that are neither forms nor the main page are detached directly.
               v.RemoveFromParent();
            }
         }
      }

      /// <summary>
      /// 关闭ViewGroup中的子连models子窗口
      /// </summary>
      /// <param name="group">对象ViewGroup</param>
      private static void CloseViewGroupChildren(ViewGroup group)
      {
         for (int i = 0; i < group.ChildrenCount; i++)
         {
            View child = group.GetChildren(i);
            if (child is CommonFormBase)
            {
               ((CommonFormBase)child).CloseForm();
               // The index steps back so that the view now in slot i is checked next. This relies
               // on CloseForm removing the child from the group.
               i--;
            }
         }
      }

      /// <summary>
      /// 合并信息为请求网关执行失败但的状态
      /// </summary>
      public static string CombineGatewayTimeOutMsg(string errorMsg, object resultData = null, string strResultData = null, bool addBrackets = true)
      {
         // With neither result given there is nothing to inspect, and the message is returned as
         // it is.
         if (resultData == null &&  strResultData == null) { return (errorMsg); }

         // strResultData, when given, takes precedence over resultData.
         string responseErrorMsg = strResultData;
         if (responseErrorMsg == null)
         {
            if (resultData is ReceiptGatewayResult)
            {
               responseErrorMsg = string.Empty;
               // For a ReceiptGatewayResult, only ErrorMsgDiv 0 counts as a timeout and is turned
               // into the fixed timeout text tested below. Any other value becomes an empty
               // string.
               if (((ReceiptGatewayResult)resultData).ErrorMsgDiv == 0) { responseErrorMsg = "回复超时"; }
            }
            else
            {
               Type infoType = resultData.GetType();
               // Other result types are read by reflection through a field named errorMessageBase.
               // A null field value returns errorMsg unchanged, and a type without that field
               // makes InvokeMember throw.
               object gateRev = infoType.InvokeMember("errorMessageBase", BindingFlags.GetField, null, resultData, null);
               if (gateRev == null) { return (errorMsg); }
               responseErrorMsg = gateRev.ToString();
            }
         }

         // Only messages that contain the fixed timeout text get the suffix; anything else returns
         // errorMsg untouched.
         if (!responseErrorMsg.Contains("回复超时"))
         {
            return (errorMsg);
         }
         //添加到末尾的,加行距
         errorMsg += "\r\n";
         // Example: errorMsg "Fail" with addBrackets true gives "Fail", a line break, then the
         // localized gateway-timeout text in parentheses. With false, the text is appended without
         // parentheses.
         return errorMsg + (addBrackets ? "(" + Language.StringByID(R.MyInternationalizationString.uGatewayResponseTimeOut) + ")" : Language.StringByID(R.MyInternationalizationString.uGatewayResponseTimeOut));
      }

      /// <summary>
      /// 初始化用户内存列表信息等
      /// </summary>
      public static bool InitUserCenterMenmoryAndThread(bool ShowPrompted = true)
      {
         UserPage.Instance.RefreshAllForm = true;//每次登录时刷新主界面
         //开启网络状态监听,防止WIFi连接混淆,这里做服务功能补偿
         RenvetoWifiLogic.Current.StartListenNetWork();
         // A virtual home skips the server steps and returns true without touching AppCanSignout.
         if (Config.Instance.Home.IsVirtually)
         {
            InitUserCenterMenmoryByVirtualHome();//初始化虚拟家庭的值
            return true;
         }

         // AppCanSignout stays false until the end of this method, and ReLoginAgain polls it
         // before signing out.
         UserCenterResourse.AccountOption.AppCanSignout = false;
         ZbGateway.AllowRemoteCtrl = true;//允许连接状态切换
         //判断更改了房子或更改了用户重写加载
         if (Config.Instance.HomeId != UserCenterResourse.AccountOption.OldHomeStringId ||
            Config.Instance.Account != UserCenterResourse.AccountOption.OldAccountId)
         {
            //重置所有测试的网关列表
            UserCenterResourse.DicReceiveGatewayTest = new Dictionary<string, ZbGateway>();
            // DicReceiveGatewayTest is recreated empty and CheckCanReceiveGateway is set to 1 for
            // the load. CheckGatewayConnection later reads that dictionary to choose between local
            // and remote, and the flag goes back to 0 first.
            UserCenterResourse.HideOption.CheckCanReceiveGateway = 1;//开启侦听模式
            ClearAllMemberMemory();
            // The options are loaded before InitUserAccoutInfo, because that method uses
            // AccountOption.UserPictruePath for the icon path and saves the passwords into
            // AccountOption.
            AccountOptionClass optionValue = UserCenterResourse.AccountOption.Load();
            UserCenterResourse.AccountOption = optionValue;
            UserCenterResourse.AccountOption.UserPictruePath = DirNameResourse.UserPictrueDirectory;
            UserCenterResourse.ResidenceOption = UserCenterResourse.ResidenceOption.Load();

            RenvetoFileLogic.Current.CreatAllUserCenterDirectory();

            // connectResult is 1 when the account info and any shared-home admin info loaded, -1
            // without HTTP access or without a response, and 2 when the server returned a
            // non-success code.
            int connectResult = UserCenterLogic.InitUserAccoutInfo(true);
            // With StartDebugApp set, a successful login opens the hidden options form and returns
            // false before gateways, rooms and backups are loaded. The old IDs are not recorded on
            // this path, so the next call reloads again.
            if (connectResult == 1 && UserCenterResourse.HideOption.StartDebugApp == 1)
            {
               RenvetoThreadLogic.Current.RunMain(() =>
               {
                  HideOptionMainForm hideForm = new HideOptionMainForm();
                  hideForm.AddForm();
               }, ShowErrorMode.YES);
               ProgressBar.Close(true);
               return (false);
            }

            RenvetoGatewayReceiveLogic.Current.RemoveAllEvent();//取消所有监听
            RenvetoAlarmsLogic.Current.RefreshAlarmInfo();//刷新警报数据
            //保存用户基础信息信息到本地
            UserCenterLogic.SaveUserInformationToLocation();

            // Because the IDs are recorded after the load, a later call with the same home and
            // account skips this whole block.
            UserCenterResourse.AccountOption.OldHomeStringId = Config.Instance.HomeId;
            UserCenterResourse.AccountOption.OldAccountId = Config.Instance.Account;


            // hasBackup stays -1 when offline. Otherwise it holds the result of
            // SynchronizeDbAutoBackupData, and a value of 0 triggers the auto-backup prompt below.
            int hasBackup = -1;
            if (connectResult == 1)
            { hasBackup = RenvetoAutoBackupLogic.SynchronizeDbAutoBackupData(); }

            // The local reloads run both online and offline, after the backup sync and before the
            // server gateway sync.
            RenvetoGatewayLogic.Current.ReFreshByLocal();
            LocalDevice.Current.ReFreshByLocal();
            RenvetoRoomLogic.Current.RefreshAllRoomByLocation();

            // Server-side steps run only when connected: binding the backup gateway, syncing
            // gateways, and reading the latest app and gateway versions.
            if (connectResult == 1)
            {
               RenvetoGatewayLogic.Current.ResetComandToBindBackupGateway();
               RenvetoGatewayLogic.Current.SynchronizeDbGateway();
               RenvetoFirmwareUpdateLogic.ReadAppLestVersion();
               RenvetoFirmwareUpdateLogic.ReadGatewayLestVersion();
            }

            RenvetoThreadLogic.Current.RunThread(async () =>
            {
               RenvetoGatewayLogic.Current.ClearAllRealGatewayConection(true);
               //取消重要连接检测,因为重要连接会回调OnClosed事件,造成状态改变
               await ZbGateway.CloseRemoteConnectionOnForce();
            }, ShowErrorMode.NO);

            RenvetoGatewayLogic.Current.RefreshAppOldSelectGatewayId();
            if (hasBackup == 0)
            {
               if (ShowPrompted)
               {
                  RenvetoAutoBackupLogic.ShowAutoBackupPromptedForm();
               }
            }

            // ShowGuideForm receives the backup result and shows the guide only for a value of 2.
            ShowGuideForm(hasBackup);
            //关闭读取网关列表
            UserCenterResourse.HideOption.CheckCanReceiveGateway = 0;
            Thread.Sleep(30);

            //检查是否有直连的网关
            if (connectResult == 1)
            {
               // Chooses between remote and local mode from the gateways collected during the
               // load; an offline login keeps the current mode.
               CheckGatewayConnection();
            }

            // Released after use; CheckGatewayConnection also clears it.
            UserCenterResourse.DicReceiveGatewayTest = null;
         }

         // Set at the end on both the reload path and the unchanged path, which releases any
         // ReLoginAgain that is waiting.
         UserCenterResourse.AccountOption.AppCanSignout = true;
         if (Send.If_Exist == "1") { Application.StartGPSLocationService(); }
         return (true);
      }

      /// <summary>
      /// Virtual-home variant of the setup. It records the home Id in OldHomeStringId, clears the
      /// message and logic lists, and rebuilds state from local data only, with no server calls.
      /// </summary>
      private static void InitUserCenterMenmoryByVirtualHome()
      {
         UserCenterResourse.AccountOption.OldHomeStringId = Config.Instance.Home.Id;
         ClearAllMemberMemory();//清除原数据
         RenvetoFileLogic.Current.CreatAllUserCenterDirectory();//创建所有目录文件
         RenvetoGatewayReceiveLogic.Current.RemoveAllEvent();//清除所有信号监听

         RenvetoGatewayLogic.Current.ReFreshByLocal();
         LocalDevice.Current.ReFreshByLocal();
         RenvetoRoomLogic.Current.RefreshAllRoomByLocation();
         RenvetoRoomLogic.Current.RefreshRoomListView();
      }

      /// <summary>
      /// 清除所有成员的内存
      /// </summary>
      private static void ClearAllMemberMemory()
      {
         // The message flags are reset and every message control is deselected on the main thread,
         // while the three logic lists are cleared directly on the calling thread.
         ControlCommonResourse.ReadMessageAgain = true;
         ControlCommonResourse.HadNewMessage = false;
         RenvetoThreadLogic.Current.RunMain(() =>
         {
            for (int i = 0; i < ControlCommonResourse.listMessageManaContr.Count; i++)
            {
               ControlCommonResourse.listMessageManaContr[i].IsSelected = false;
            }
         }, ShowErrorMode.YES);

         Shared.Common.Logic.LogicList.Clear();
         Shared.Common.Logic.LockLogicList.Clear();
         Shared.Common.Logic.SoneLogicList.Clear();
      }

      /// <summary>
      /// 检查是否有直连的网关
      /// 没有本家的网关回应时,切换为远程模式
      /// </summary>
      private static void CheckGatewayConnection()
      {
         // Any exception, including one from a null DicReceiveGatewayTest, is swallowed, and
         // IsRemote is then left unchanged.
         try
         {
            // The home counts as local if any collected gateway carries the current home's Id.
            // With none, IsRemote is set and the method waits 1.5 s.
            bool isLocal = false;
            foreach (ZbGateway gate in UserCenterResourse.DicReceiveGatewayTest.Values)
            {
               if (gate.HomeId == Config.Instance.Home.Id) { isLocal = true; break; }
            }
            UserCenterResourse.DicReceiveGatewayTest = null;
            ZbGateway.IsRemote = !isLocal;
            if (!isLocal) { Thread.Sleep(1500); }
         }
         catch
         { }
      }

      /// <summary>
      /// 初始化登录的用户信息
      /// </summary>
      private static int InitUserAccoutInfo(bool reLoad)
      {
         // Cleared up front so that a failed or partial load leaves InitUserInfoSuccess false; it
         // becomes true only when the whole chain returns 1.
         UserCenterResourse.UserInfo.InitUserInfoSuccess = false;
         if (reLoad)
         {
            // On a full reload, the cached file supplies the previous AuthorityNo compared below;
            // without a reload, the in-memory info is used.
            UserCenterResourse.UserInfo = GetUserInformationFromLocation();
            UserCenterResourse.UserInfo.UserIconFile = Path.Combine(UserCenterResourse.AccountOption.UserPictruePath, "Admin.png");
         }

         // -1 means no HTTP access or no response, and 2 means the server answered with a
         // non-success code. Both leave UserInfo as loaded above.
         if (!RenvetoWifiLogic.Current.CanAccessHttp) { return -1; }

         AccountInfoPra sendObj = new AccountInfoPra();
         string json = JsonConvert.SerializeObject(sendObj);
         var requestBytes = CommonPage.Instance.RequestHttpsZigbeeBytesResultAsync("ZigbeeUsers/GetAccountInfo", Encoding.UTF8.GetBytes(json), "POST", 4);
         if (requestBytes == null) { return -1; }
         ResponsePack revertObj = JsonConvert.DeserializeObject<ResponsePack>(Encoding.UTF8.GetString(requestBytes));
         if (revertObj.StateCode.ToUpper() != "SUCCESS") { return 2; }

         UserInformation newUserInfo = JsonConvert.DeserializeObject<UserInformation>(revertObj.ResponseData.ToString());
         // The account comes from Config rather than from the response, and an empty user name
         // falls back to it.
         newUserInfo.Account = Config.Instance.Account;

         if (string.IsNullOrEmpty(newUserInfo.UserName)) { newUserInfo.UserName = Config.Instance.Account; }

         // AuthorityNo is set locally: 1 for an own home, 2 for a shared home with AccountType 1,
         // and 3 for other shared homes. AuthorityText is the matching localized label.
         if (!Config.Instance.Home.IsOthreShare)
         {
            newUserInfo.AuthorityNo = 1;
            newUserInfo.AuthorityText = Language.StringByID(R.MyInternationalizationString.Administrator);
         }
         else if (Config.Instance.Home.AccountType == 1)
         {
            //老系统的Admin账户，变为管理员
            newUserInfo.AuthorityNo = 2;
            newUserInfo.AuthorityText = Language.StringByID(R.MyInternationalizationString.uMemberHadActionAuthority);
         }
         else
         {
            newUserInfo.AuthorityNo = 3;
            newUserInfo.AuthorityText = Language.StringByID(R.MyInternationalizationString.uMember);
         }

         //判断权限是否改变了
         if (UserCenterResourse.UserInfo.AuthorityNo != newUserInfo.AuthorityNo && UserCenterResourse.UserInfo.AuthorityNo != 0)
         {
            // When the authority level changed from a nonzero previous value, the current home's
            // directory is deleted and recreated. For example, a member moving from 3 to 2 starts
            // with empty local home data, while a previous value of 0 skips this.
            string fullName = Config.Instance.FullPath;
            if (Directory.Exists(fullName))
            {
               try
               {
                  //删除同步备份的检查文件
                  string syncFileName = DirNameResourse.AutoDownLoadBackupCheckFile;
                  // Errors while deleting are ignored, and the directories are recreated
                  // regardless.
                  RenvetoFileLogic.Current.DeleteFile(syncFileName);
                  RenvetoFileLogic.Current.DeleteDirectory(fullName); //删除当前家目录中的文件
               }
               catch { }
               Shared.Common.Global.CreateHomeDirectory(Config.Instance.HomeId);
               RenvetoFileLogic.Current.CreatAllUserCenterDirectory();
            }
         }

         if (string.IsNullOrEmpty(newUserInfo.UserName)) { newUserInfo.UserName = newUserInfo.Account; }

         UserCenterResourse.UserInfo = newUserInfo;
         UserCenterResourse.UserInfo.UserIconFile = Path.Combine(UserCenterResourse.AccountOption.UserPictruePath, "Admin.png");
         // The head image is written to Admin.png under UserPictruePath and then dropped from
         // memory, so UserInfo keeps only the file path.
         if (UserCenterResourse.UserInfo.HeadImage != null)
         {
            RenvetoFileLogic.Current.SaveByteToFile(UserCenterResourse.UserInfo.UserIconFile, UserCenterResourse.UserInfo.HeadImage);
         }

         UserCenterResourse.UserInfo.HeadImage = null;
         // The gesture and text passwords move from UserInfo into AccountOption, with null
         // becoming empty. They are nulled on UserInfo before AccountOption is saved, so
         // SaveUserInformationToLocation later writes UserInfo without them.
         UserCenterResourse.AccountOption.GestureAuthentication =
            UserCenterResourse.UserInfo.GesturePwd == null ? string.Empty : UserCenterResourse.UserInfo.GesturePwd;
         UserCenterResourse.UserInfo.GesturePwd = null;
         UserCenterResourse.AccountOption.PswAuthentication =
            UserCenterResourse.UserInfo.StringPwd == null ? string.Empty : UserCenterResourse.UserInfo.StringPwd;
         UserCenterResourse.UserInfo.StringPwd = null;
         UserCenterResourse.AccountOption.Save();
         // The final result comes from InitAdminConnectMainInfo, which returns 1 without a request
         // for an own home.
         int connectResut = InitAdminConnectMainInfo();
         UserCenterResourse.UserInfo.InitUserInfoSuccess = connectResut == 1;
         return connectResut;
      }

      /// <summary>
      /// 从本地获取保存的用户信息
      /// </summary>
      /// <returns>返回信息, 默认返回NULL</returns>
      private static UserInformation GetUserInformationFromLocation()
      {
         string json = RenvetoFileLogic.Current.ReadFileTextContent(DirNameResourse.UserInfoFile);
         // A missing file yields a new empty UserInformation rather than null.
         if (json == null) { return new UserInformation(); }

         UserInformation userInfo = JsonConvert.DeserializeObject<UserInformation>(json);
         return (userInfo);
      }

      /// <summary>
      /// 重新获取用户基本数据
      /// </summary>
      public static bool ReInitUserAccoutInfo()
      {
         // Refreshes from the server without rereading the cached file. On success the gateway
         // list is also synced, and any other result returns false.
         int state = UserCenterLogic.InitUserAccoutInfo(false);
         if (state == 1)
         {
            RenvetoGatewayLogic.Current.SynchronizeDbGateway();
            UserCenterResourse.UserInfo.InitUserInfoSuccess = true;
            return true;

         }
         return false;
      }

      /// <summary>
      /// 保存用户账户信息到本地
      /// </summary>
      private static void SaveUserInformationToLocation()
      {
         RenvetoFileLogic.Current.SaveFileContent(DirNameResourse.UserInfoFile, UserCenterResourse.UserInfo);
         //保存当前用户头像到本地
         string resPath = FileUtils.GetImageFilePath("Center/Admin.png");
         // If the bundled avatar resource cannot be found, nothing is copied, and an existing icon
         // file is never overwritten.
         if (resPath == string.Empty) { return; }
         //用户头像不存在就拷贝资源目录中的图像
         if (File.Exists(UserCenterResourse.UserInfo.UserIconFile)) { return; }
         File.Copy(resPath, UserCenterResourse.UserInfo.UserIconFile);
      }

      /// <summary>
      /// 初始化用户的基础信息
      /// </summary>
      private static int InitAdminConnectMainInfo()
      {
         //如果是管理员或用户
         if (UserCenterResourse.UserInfo.AuthorityNo != 2 && UserCenterResourse.UserInfo.AuthorityNo != 3)
         {
            // Only AuthorityNo 2 or 3 needs the extra shared-home request; any other level
            // succeeds immediately.
            return 1;
         }

         // The request carries this user's token together with the home's MainUserDistributedMark
         // and Id.
         MemberAdministratorPra sendObj = new MemberAdministratorPra(
           CommonPage.RequestVersion,
           Config.Instance.Token,
           Config.Instance.Home.MainUserDistributedMark,
           Config.Instance.Home.Id);
         string json = JsonConvert.SerializeObject(sendObj);
         var requestBytes = CommonPage.Instance.RequestHttpsZigbeeBytesResultAsync("App/GetSharedHomeApiControl", Encoding.UTF8.GetBytes(json), "POST", 5);
         if (requestBytes == null) { return -1; }
         ResponsePack revertObj = JsonConvert.DeserializeObject<ResponsePack>(Encoding.UTF8.GetString(requestBytes));
         if (revertObj.StateCode.ToUpper() != "SUCCESS") { return 2; }

         MemberAdministratorResult result = JsonConvert.DeserializeObject<MemberAdministratorResult>(revertObj.ResponseData.ToString());
         Config.Instance.AdminRequestBaseUrl = result.RequestBaseUrl;
         Config.Instance.AdminRequestToken = result.RequestToken;
         return 1;
      }

      /// <summary>
      /// 获取主连接的token
      /// </summary>
      /// <returns>返回token</returns>
      public static string GetConnectMainToken()
      {
         // Shared homes use the admin token fetched by InitAdminConnectMainInfo, and own homes use
         // the login token.
         if (Config.Instance.Home.IsOthreShare) { return Config.Instance.AdminRequestToken; }
         return Config.Instance.Token;
      }

      /// <summary>
      /// 显示引导界面
      /// </summary>
      /// <param name="result">是否成功同步到云,返回1是成功,-1无网络,返回0是失败</param>
      private static void ShowGuideForm(int result)
      {
         string fileGuideSign = DirNameResourse.GuideFile;
         // Once the marker file exists, the guide step is skipped entirely.
         if (File.Exists(fileGuideSign)) { return; }

         // Only a value of 2 on an own home opens the house guide; InitUserCenterMenmoryAndThread
         // passes its backup-sync result here.
         if (result == 2 && !Config.Instance.Home.IsOthreShare)
         {
            RenvetoThreadLogic.Current.RunMain(() =>
            {
               GuideHouseForm guideForm = new GuideHouseForm();
               guideForm.ShowFrom();
            }, ShowErrorMode.YES);
         }
         //创建文件标志不在取
         FileStream file = File.Create(fileGuideSign);
         // The marker is created even when no guide was shown, so later logins skip the check.
         file.Close();
      }

      /// <summary>
      /// 将16进制文本转为实际文本
      /// </summary>
      public static string TranslateHexadecimalIntoText(string hexText, int count = 2)
      {
         // Consumes count hex digits per character: "4142" with count 2 gives "AB", and "00410042"
         // with count 4 gives the same. A length not divisible by count makes Substring throw, and
         // an empty input returns empty.
         string result = string.Empty;
         while (hexText.Length > 0)
         {
            string hexChar = hexText.Substring(0, count);
            hexText = hexText.Substring(count);
            int inetValue = Convert.ToInt32(hexChar, 16);
            result += ((char)inetValue).ToString();

         }
         return result;
      }

      /// <summary>
      /// 文本转成16进制
      /// </summary>
      public static string TranslateTextIntoHexadecimal(string text)
      {
         String result = string.Empty;
         foreach (char item in text)
         {
            // Digits are lowercase and unpadded, so "AB" gives "4142". A character below 16 gives
            // one digit and one above 255 gives more than two, so the output pairs back with count
            // 2 only for codes 16 to 255.
            int i = Convert.ToInt32(item);
            result += Convert.ToString(i, 16);
         }
         return result;
      }

      /// <summary>
      /// 加密字符串
      /// </summary>
      /// <param name="keys">加密key</param>
      /// <param name="strPsw">需加密的字符</param>
      /// <returns>加密结果字符</returns>
      public static string EncryptPassword(string keys, string strPsw)
      {
         try
         {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(strPsw)) { return strPsw; }
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // The plaintext bytes use Encoding.Default, which DecryptPassword also uses, so both
            // sides need the same default encoding.
            byte[] inputByteArray = Encoding.Default.GetBytes(strPsw);
            // The same ASCII key bytes serve as both key and IV. DES needs exactly 8 bytes, and
            // any other length throws and ends in the catch.
            des.Key = ASCIIEncoding.ASCII.GetBytes(keys);
            des.IV = ASCIIEncoding.ASCII.GetBytes(keys);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
               // Each cipher byte becomes two hex digits, lowercased below, so 0x0A becomes "0a".
               // With DES's 8-byte blocks the result is a multiple of 16 digits.
               ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString().ToLower();
         }
         catch
         {
            // Any failure returns the input text as it was.
            return strPsw;
         }

      }

      /// <summary>
      /// 解密字符串
      /// </summary>
      /// <param name="strPsw">输入的字符串</param>
      /// <returns>解密结果字符串</returns>
      public static string DecryptPassword(string keys, string strPsw)
      {
         try
         {
            // Only the empty string returns early; a null input fails on Length and comes back as
            // null from the catch.
            if (strPsw == string.Empty) { return strPsw; }
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // Hex pairs become bytes, so "0a1f" gives 0x0A and 0x1F, and an odd trailing digit is
            // ignored.
            byte[] inputByteArray = new byte[strPsw.Length / 2];
            for (int x = 0; x < strPsw.Length / 2; x++)
            {
               int i = (Convert.ToInt32(strPsw.Substring(x * 2, 2), 16));
               inputByteArray[x] = (byte)i;
            }

            // The key and IV must match those used by EncryptPassword for the padding check in
            // FlushFinalBlock to pass.
            des.Key = ASCIIEncoding.ASCII.GetBytes(keys);
            des.IV = ASCIIEncoding.ASCII.GetBytes(keys);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            return System.Text.Encoding.Default.GetString(ms.ToArray());
         }
         catch
         {
            // Bad hex, a wrong key or corrupt data all return the input text unchanged.
            return strPsw;
         }

      }
      /// <summary>
      /// Parses timeText with Convert.ToDateTime under the current culture, treats the result as
      /// UTC and converts it to the device's local time zone.
      /// </summary>
      public static DateTime ConvertUtcTimeToLocalTime(string timeText)
      {
         DateTime dt = Convert.ToDateTime(timeText);
         var tz = TimeZoneInfo.Local;
         return TimeZoneInfo.ConvertTimeFromUtc(dt, tz);
      }
   }
   #endregion
}
