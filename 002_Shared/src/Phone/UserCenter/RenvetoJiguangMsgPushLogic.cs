/*
 * Handles a received push message: when its extras text contains "Offline", it shows a localized
 * tip on the main thread and then starts a new login with the stored account, while other messages
 * are ignored.
 */
using System;
using Shared;

namespace Shared.Phone.UserCenter
{
    public class RenvetoJiguangMsgPushLogic
    {
        private static RenvetoJiguangMsgPushLogic m_Current;
        public static RenvetoJiguangMsgPushLogic Current
        {
            get
            {
                // Created lazily on the first read of Current and reused by every later call.
                if (m_Current == null)
                {
                    m_Current = new RenvetoJiguangMsgPushLogic();
                }
                return m_Current;
            }
        }

        /// <summary>
        /// 处理接收到的JPush消息
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <param name="extras"></param>
        public void AdjustJiguangMsgPush(string title, string message, string extras)
        {
            // This is a substring match anywhere in extras; title and message are never read.
            if (extras.Contains("Offline"))
            {
                // The tip and the re-login both run inside the action handed to the main-thread
                // runner.
                RenvetoThreadLogic.Current.RunMain(new Action(() => {
                string allstr = Language.StringByID(R.MyInternationalizationString.uHadBeenLoginAndOffLine);
            ShowMsgControl ctlShowMsg = new ShowMsgControl(ShowMsgType.Tip, allstr);   //token失效
            ctlShowMsg.Show();
                        // This runs after the tip is shown and takes the account from the saved
                        // user info.
                        UserCenterLogic.ReLoginAgain(UserCenterResourse.UserInfo.Account);//重新登录
                }), ShowErrorMode.YES);
                 return;
            }
        }

    }
}
