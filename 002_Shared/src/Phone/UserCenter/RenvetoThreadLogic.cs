/*
 * Runs actions on a worker thread or on the main UI thread with shared error handling. When an
 * action throws, the exception is logged with the ID of the form that was active when the work
 * began, and the progress bar is closed. With ShowErrorMode.YES a generic error message is also
 * shown. Exceptions are never passed back to the caller.
 */
using System;
using System.Threading;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter
{
    public class RenvetoThreadLogic
    {
        private static RenvetoThreadLogic m_Current;

        /// <summary>
        /// Created lazily on first access; the instance holds no state.
        /// </summary>
        public static RenvetoThreadLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoThreadLogic();
                }

                return m_Current;
            }
        }

        /// <summary>
        /// Starts a background thread, so it does not keep the process alive. Error UI is posted to
        /// the main thread because the exception is caught on the worker; with ShowErrorMode.NO
        /// only the progress bar is closed.
        /// </summary>
        public void RunThread(Action action, ShowErrorMode mode = ShowErrorMode.YES)
        {
            new Thread(new ThreadStart(delegate
   {
       // Read before the action runs, so the log names the form that was active at the start even
       // if the user has moved on.
       var currentFormID = UserCenterResourse.NowActionFormID;
       try
       {
           action();
           action = null;
       }
       catch (Exception ex1)
       {
           if (mode == ShowErrorMode.YES)
           {
               Application.RunOnMainThread(delegate
               {
                   var error = new ShowMsgControl(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uUnKnownError), null, null, -1);
                   error.Show();

                   ProgressBar.Close();
               });
           }
           else
           {
               Application.RunOnMainThread(delegate
               {
                   ProgressBar.Close();
               });
           }

           var errorUrl = "当前激活的界面[" + currentFormID + "]";
           RenvetoLogLogic.Current.WriteLog(ex1, errorUrl);
       }
   }))
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// Starts a thread whose only job is to post the action to the main thread, so the action
        /// is queued from another thread rather than run by the caller.
        /// </summary>
        public void RunMainInThread(Action action, ShowErrorMode mode = ShowErrorMode.YES)
        {
            new Thread(new ThreadStart(delegate
              {
                  Application.RunOnMainThread(delegate
                         {
                             var currentFormID = UserCenterResourse.NowActionFormID;
                             try
                             {
                                 action();
                                 action = null;
                             }
                             catch (System.Exception ex1)
                             {
                                 if (mode == ShowErrorMode.YES)
                                 {
                                     var error = new ShowMsgControl(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uUnKnownError), null, null, -1);
                                     error.Show();
                                 }

                                 var errorUrl = "当前激活的界面[" + currentFormID + "]";
                                 RenvetoLogLogic.Current.WriteLog(ex1, errorUrl);

                                 ProgressBar.Close();
                             }
                         });
              }))
            { IsBackground = true }.Start();
        }

        public void RunMain(Action action, ShowErrorMode mode = ShowErrorMode.YES)
        {
            Application.RunOnMainThread(delegate
               {
                   // Read when the posted delegate runs, not when RunMain is called.
                   var currentFormID = UserCenterResourse.NowActionFormID;
                   try
                   {
                       action();
                       action = null;
                   }
                   catch (System.Exception ex1)
                   {
                       if (mode == ShowErrorMode.YES)
                       {
                           var error = new ShowMsgControl(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uUnKnownError), null, null, -1);
                           error.Show();
                       }

                       var errorUrl = "当前激活的界面[" + currentFormID + "]";
                       RenvetoLogLogic.Current.WriteLog(ex1, errorUrl);

                       ProgressBar.Close();
                   }
               });
        }
    }
}
