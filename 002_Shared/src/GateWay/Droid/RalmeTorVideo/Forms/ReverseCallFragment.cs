/*
 * Drives the screen for an incoming video call. It inflates the layout, passes the constructor's
 * parameter string to the VideoPhone's ReverseCall when the view is built, and wires the
 * screenshot, unlock, answer and hang-up controls to phone calls. Phone events arrive as text
 * through onPhoneEvent. A stream-start event begins a once-per-second call timer shown in the tip
 * text, and a custom-data event locks the unlock button for 15 seconds. The timer runs on a
 * thread-pool thread and hands each tick to the UI thread, and it is stopped on hang-up and in
 * OnDestroy.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.ETouchSky;
using Com.Tool;
using Java.Lang;
using Java.Text;
using Java.Util;
using Org.Json;
using GateWay.Droid.RalmeTorVideo.Interface;

namespace GateWay.Droid.RalmeTorVideo.Forms
{
    public class ReverseCallFragment : Fragment, View.IOnClickListener, View.IOnTouchListener, VideoState
    {
        /// <summary>
        /// Phone the fragment drives. Every use is null-checked, so with a null phone the buttons
        /// only update the UI, and hang-up still finishes the activity.
        /// </summary>
        VideoPhone mPhone;
        View mView;

        private ImageView imgScreenshot, imgUnlock;
        private RelativeLayout rlHangup, rlCall;
        private TextView tvHangup, tvCall, tvTip;

        /// <summary>
        /// Parameter string handed unchanged to VideoPhone.ReverseCall when the view is built.
        /// </summary>
        private string param = "";
        public ReverseCallFragment(VideoPhone _phone, string _param)
        {
            mPhone = _phone;
            param = _param;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnDestroy()
        {
            TimeEnd();
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the view is returned from this method rather than
            // added to the container here.
            mView = inflater.Inflate(Resource.Layout.FremgentReverseCall, container, false);
            IniView();
            // Runs after IniView, so tvTip and imgUnlock, which the onPhoneEvent handlers update,
            // are already assigned.
            ReverseCall(param);
            return mView;

        }

        private void IniView()
        {
            imgScreenshot = mView.FindViewById<ImageView>(Resource.Id.imgScreenshot_v2);
            imgUnlock = mView.FindViewById<ImageView>(Resource.Id.imgUnlock_v2);
            tvTip = mView.FindViewById<TextView>(Resource.Id.tv_Tip);

            rlHangup = mView.FindViewById<RelativeLayout>(Resource.Id.right_btn);
            tvHangup = mView.FindViewById<TextView>(Resource.Id.right_tv);
            rlCall = mView.FindViewById<RelativeLayout>(Resource.Id.left_btn);
            tvCall = mView.FindViewById<TextView>(Resource.Id.left_tv);

            imgScreenshot.SetOnClickListener(this);
            imgUnlock.SetOnClickListener(this);
            rlCall.SetOnClickListener(this);
            rlHangup.SetOnClickListener(this);
            // Touch listeners only toggle the Selected state of the pressed view, and clicks are
            // still delivered through OnClick.
            imgUnlock.SetOnTouchListener(this);
            imgScreenshot.SetOnTouchListener(this);

            tvTip.SetText("来电中...", null);
        }

        private void ReverseCall(string param)
        {
            if (mPhone != null)
            {
                mPhone.ReverseCall(param);
            }
        }

        private void Unlock()
        {
            if (mPhone != null)
            {
                try
                {
                    // Builds a JSON command with a fixed room id and device type and sends its
                    // text form through the phone's custom-data channel. JSON errors are caught
                    // and ignored.
                    JSONObject unlockCmd = new JSONObject();
                    unlockCmd.Put("command", "open");
                    unlockCmd.Put("room_id", 123);
                    unlockCmd.Put("devType", 7);
                    mPhone.SendCustomData(unlockCmd.ToString());
                }
                catch (System.Exception e)
                {
                    string err = e.Message;
                }
            }
        }

        private void UpdataUnlockState()
        {
            // The button stays disabled with the unlock_none image until the background thread
            // below restores it after 15 seconds. Each custom-data event starts one such thread.
            imgUnlock.Enabled = false;
            imgUnlock.SetImageResource(Resource.Drawable.unlock_none);
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                System.Threading.Thread.Sleep(15 * 1000);
                // Activity is null once the fragment is detached. If the screen closes within the
                // 15 seconds, the re-enable is skipped.
                var activity = Activity;
                if (activity == null)
                {
                    return;
                }
                activity.RunOnUiThread(() =>
                {
                    imgUnlock.Enabled = true;
                    imgUnlock.SetImageResource(Resource.Drawable.unlock_press);
                });
            })).Start();
        }

        
        /// <summary>
        /// Formats a count of seconds as minutes:seconds. For example, 75 gives 1 minute and 15
        /// seconds, shown as 01:15. Minutes are not wrapped, so 6000 seconds gives 100:00.
        /// </summary>
        private string getTime(int time)
        {
            int minute = time / 60;
            int second = time % 60;
            return unitFormat(minute) + ":" + unitFormat(second);
        }

        /// <summary>
        /// Pads only 0 to 9 with a leading zero. Values of 10 and above, and negatives, come back
        /// as plain digits.
        /// </summary>
        private static string unitFormat(int i)
        {
            string retStr = null;
            if (i >= 0 && i < 10)
            {
                retStr = "0" + i.ToString();
            }
            else
            {
                retStr = "" + i;
            }
            return retStr;
        }

        /// <summary>
        /// Seconds elapsed on the call. The count is incremented only inside Tick's UI-thread
        /// callback and reset to 0 by TimeEnd.
        /// </summary>
        int Time = 0;
        System.Threading.Timer timer;

        private void TimeStarts()
        {
            try
            {
                if (timer != null)
                {
                    timer.Dispose();
                }
                System.Threading.TimerCallback timeDelegate = new System.Threading.TimerCallback(Tick);
                // A due time of 0 makes the first tick fire at once, so the tip shows 00:01 right
                // after the stream starts. The previous timer is disposed first so two timers do
                // not count together. Time is not reset here, so a repeated stream-start event
                // continues from the current count.
                timer = new System.Threading.Timer(timeDelegate, null, 0, 1000);
            }
            catch (System.Exception)
            {

            }
        }

        private void TimeEnd()
        {
            // Sets the count back to 0 and disposes the timer. Calling it again when no timer
            // exists only resets Time.
            Time = 0;
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        public void Tick(object state)
        {
            // Runs on a thread-pool thread. A detached fragment has no Activity, so the tick is
            // dropped instead of touching views.
            var activity = Activity;
            if (activity == null)
            {
                return;
            }
            activity.RunOnUiThread(() =>
            {
                Time++;
                tvTip.SetText(getTime(Time), null);
            });
        }

        public void onPhoneEvent(string msg)
        {
            try
            {
                // The event name is read from the "event" key of the parsed text. Other events
                // fall through the switch, and parse failures are swallowed by the catch.
                TextProtocol tp = new TextProtocol();
                tp.Parse(msg);
                switch (tp.GetString("event"))
                {
                    case "EVT_RECV_CUSTOM_DATA":
                        UpdataUnlockState();
                        break;
                    case "EVT_StartStream":
                        TimeStarts();
                        break;
                }
            }
            catch (System.Exception e)
            {
                string err = e.Message;
            }
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                if (v.Equals(rlCall))
                {
                    tvCall.Selected = true;
                }
                else if (v.Equals(rlHangup))
                {
                    tvHangup.Selected = true;
                }
                else if (v.Equals(imgUnlock))
                {
                    imgUnlock.Selected = true;
                }
                else if (v.Equals(imgScreenshot))
                {
                    imgScreenshot.Selected = true;
                }
            }
            else if (e.Action == MotionEventActions.Up)
            {
                if (v.Equals(rlCall))
                {
                    tvCall.Selected = false;
                }
                else if (v.Equals(rlHangup))
                {
                    tvHangup.Selected = false;
                }
                else if (v.Equals(imgUnlock))
                {
                    imgUnlock.Selected = false;
                }
                else if (v.Equals(imgScreenshot))
                {
                    imgScreenshot.Selected = false;
                }
            }
            // Returning false leaves the event unconsumed, so the view's click handling still
            // runs.
            return false;
        }

        public void OnClick(View v)
        {
            if (v.Equals(rlCall))
            {
                // Answering requests and sends both audio and video. The user-data field travels
                // in the same CRLF-separated key=value string.
                if (mPhone != null && mPhone.IsRinging)
                {
                    string user_text = "user text";
                    string screenParams = string.Format("RequestAudio=1\r\nRequestVideo=1\r\nSendAudio=1\r\nSendVideo=1\r\nUserData={0}\r\n", user_text);
                    mPhone.AcceptRing(screenParams);
                }
                // The answer button is hidden even when the phone was not ringing.
                rlCall.Visibility = ViewStates.Gone;
            }
            else if (v.Equals(rlHangup))
            {
                if (mPhone != null)
                {
                    mPhone.HangUp();
                    TimeEnd();
                }
                // Finishes the hosting activity whether or not a phone is set. That destroys this
                // fragment, so OnDestroy calls TimeEnd again.
                Activity.Finish();
            }
            else if (v.Equals(imgScreenshot))
            {
                if (mPhone != null)
                {
                    if (mPhone != null)
                    {
                        // The file name is the current local time in the pattern yyyyMMddHHmmss,
                        // giving a 14-digit .jpg name in the public Pictures directory. Two snaps
                        // in the same second get the same path.
                        SimpleDateFormat df = new SimpleDateFormat("yyyyMMddHHmmss");//设置日期格式
                        string date = df.Format(new Date(JavaSystem.CurrentTimeMillis()));
                        string savePath = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).AbsolutePath;
                        string imgLocalPath = savePath + "/" + date + ".jpg";
                        mPhone.Snap(imgLocalPath);
                    }
                }
            }else if (v.Equals(imgUnlock))
            {
                Unlock();
            }
        }
    }
}
