/*
 * Shows messages to the user through one shared instance that is created on first use. ShowMassage
 * drops empty text, then builds and shows a ShowMsgControl on the main thread through
 * RenvetoThreadLogic, and can attach a callback to its confirm button.
 */
using System;
using Shared.Phone.UserCenter;


namespace Shared.Phone
{
    public class RenvetoMessageLogic
    {
        private static RenvetoMessageLogic m_Current;
        public RenvetoMessageLogic() { }
        public static RenvetoMessageLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoMessageLogic();
                }
                return m_Current;
            }
        }

        public void ShowMassage(ShowMsgType msgType, string msg, Action action = null, string buttonText = null, int i_waitTime = -1)
        {
            // Null or empty text shows nothing, and the callback is never attached.
            if (string.IsNullOrEmpty(msg))
            {
                return;
            }

            // The control is built on the main thread, so callers may invoke this from background
            // work.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                var showMsgControl = new ShowMsgControl(msgType, msg, buttonText, null, i_waitTime);
                if (action != null)
                {
                    // The callback runs at most once, because it is set to null after the first
                    // confirm and a second click then invokes nothing. An exception it throws is
                    // shown as a generic error and logged instead of propagating.
                    showMsgControl.ConfirmClickEvent += () =>
                    {
                        try
                        {
                            action?.Invoke();
                        }
                        catch (Exception ex)
                        {
                            ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uUnKnownError));
                            RenvetoLogLogic.Current.WriteLog(ex);
                        }
                        action = null;
                    };
                }
                showMsgControl.Show();
            });
        }
    }
}
