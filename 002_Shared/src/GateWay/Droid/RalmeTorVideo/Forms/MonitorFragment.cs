/*
 * Shows two buttons under a video session: one saves a still frame through the shared VideoPhone,
 * the other sends an open-door command and then greys itself out for fifteen seconds. The
 * constructor receives the phone, and that phone may be null. When it is null, neither button does
 * anything. The hosting activity passes each phone event string to onPhoneEvent, which parses it
 * with TextProtocol and starts the unlock lockout on EVT_RECV_CUSTOM_DATA. A background thread
 * held in a field re-enables the button on the UI thread. Starting a new lockout interrupts the
 * previous thread, and OnDestroy interrupts it as well.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Tool;
using GateWay.Droid.RalmeTorVideo.Interface;
using Java.Text;
using Java.Util;
using Org.Json;
using System.Threading;

namespace GateWay.Droid.RalmeTorVideo.Forms
{
    /// <summary>
    /// Preserve with AllMembers keeps the Xamarin linker from stripping members that only Android
    /// callbacks reach.
    /// </summary>
    [Android.Runtime.Preserve(AllMembers = true)]
    public class MonitorFragment : Fragment, View.IOnClickListener, View.IOnTouchListener, VideoState
    {
        private View mView;
        /// <summary>
        /// This is the same VideoPhone instance the hosting activity created and owns; this
        /// fragment never releases it.
        /// </summary>
        private VideoPhone mPhone;

        private RelativeLayout rlScreenshot;
        private ImageView imgScreenshot;
        private TextView tvScreenshot;
        private RelativeLayout rlUnlock;
        private ImageView imgUnlock;
        private TextView tvUnlock;
        /// <summary>
        /// Holds the pending re-enable timer. At most one is referenced at a time; it is replaced
        /// on each lockout and interrupted in OnDestroy.
        /// </summary>
        private Thread thread;
        public MonitorFragment(VideoPhone phone)
        {
            mPhone = phone;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            // attachToRoot is false because the fragment manager attaches the returned view
            // itself.
            mView = inflater.Inflate(Resource.Layout.fragment_monitor, container, false);
            // This must run after mView is assigned, since every lookup searches inside it.
            iniView();
            return mView;
        }

        private void iniView()
        {
            rlScreenshot = (RelativeLayout)mView.FindViewById(Resource.Id.rl_fg_monitor_screenshot);
            imgScreenshot = (ImageView)mView.FindViewById(Resource.Id.img_fg_monitor_screenshot);
            tvScreenshot = (TextView)mView.FindViewById(Resource.Id.tv_fg_monitor_screenshot);

            rlUnlock = (RelativeLayout)mView.FindViewById(Resource.Id.rl_fg_monitor_unlock);
            imgUnlock = (ImageView)mView.FindViewById(Resource.Id.img_fg_monitor_unlock);
            tvUnlock = (TextView)mView.FindViewById(Resource.Id.tv_fg_monitor_unlock);
            rlScreenshot.SetOnClickListener(this);
            rlUnlock.SetOnClickListener(this);
            // Each button gets both listeners: the touch listener drives the pressed look and the
            // click listener performs the action. This works because OnTouch returns false.
            rlScreenshot.SetOnTouchListener(this);
            rlUnlock.SetOnTouchListener(this);
        }

        /// <summary>
        /// Builds a JSON object with command "open", room_id 123 and devType 7, then sends it as a
        /// string through the phone's custom-data channel.
        /// </summary>
        private void unlock()
        {
            if (mPhone != null)
            {
                try
                {
                    JSONObject json = new JSONObject();
                    json.Put("command", "open");
                    json.Put("room_id", 123);
                    json.Put("devType", 7);
                    mPhone.SendCustomData(json.ToString());
                }
                catch (Exception ex)
                {
                    // The message is read and discarded, so a failure to build or send the command
                    // leaves no trace and the button stays enabled.
                    var exception = ex.Message;
                }
            }
        }

        /// <summary>
        /// 15s内只能开一次锁
        /// </summary>
        private void updataUnlockState()
        {
            // The whole lockout is wrapped so that a missing view or a detached Activity cannot
            // throw back into the phone event path.
            try
            {
                // Disables and greys the button immediately; only the timer thread below restores
                // it.
                rlUnlock.Enabled = false;
                imgUnlock.SetImageResource(Resource.Drawable.unlock_pre);
                tvUnlock.SetTextColor(new Android.Graphics.Color(Activity.GetColor(Resource.Color.light_gray)));

                // Interrupting a thread that is still sleeping makes Sleep throw
                // ThreadInterruptedException, which the thread's own catch absorbs, so that thread
                // never re-enables the button. A second event therefore restarts the full fifteen
                // seconds.
                if (thread != null)
                {
                    try
                    {
                        thread.Interrupt();
                    }
                    catch { }
                    thread = null;
                }
                thread = new Thread(() =>
                {
                    try
                    {
                        // 15000 milliseconds is the fifteen-second lockout.
                        Thread.Sleep(15000);
                        // Views may only be changed on the UI thread. If the fragment has been
                        // detached by now, Activity is null and the exception is swallowed.
                        Activity.RunOnUiThread(() =>
                        {
                            try
                            {
                                rlUnlock.Enabled = true;
                                imgUnlock.SetImageResource(Resource.Drawable.onlock_select_n);
                                tvUnlock.SetTextColor(new Android.Graphics.Color(Activity.GetColor(Resource.Color.red)));
                            }
                            catch { }
                        });
                    }
                    catch { }
                });
                thread.Start();
            }
            catch { }
        }

        public void OnClick(View v)
        {
            // Matches the tapped view against the stored layouts to tell the two buttons apart.
            if (v.Equals(rlUnlock))
            {
                if (mPhone != null)
                {
                    unlock();
                }
            }
            else if (v.Equals(rlScreenshot))
            {
                if (mPhone != null)
                {
                    if (mPhone != null)
                    {
                        // Names the file by local time with second precision. A shot taken at
                        // 09:05:03 ends in 090503.jpg inside the public Pictures directory, so two
                        // snaps within the same second share one path.
                        SimpleDateFormat sdf = new SimpleDateFormat("yyyyMMddHHmmss");
                        String time = sdf.Format(new Java.Util.Date(Java.Lang.JavaSystem.CurrentTimeMillis()));
                        String imagepath = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).AbsolutePath;
                        String filepath = imagepath + "/" + time + ".jpg";
                        // The outcome comes back later as an EVT_SnapAck event, which the activity
                        // handles.
                        mPhone.Snap(filepath);
                    }
                }
            }
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // Only Down and Up toggle Selected, so state-list drawables show the pressed look for
            // the duration of the press.
            if (e.Action == MotionEventActions.Down)
            {
                if (v.Equals(rlScreenshot))
                {
                    imgScreenshot.Selected = true;
                    tvScreenshot.Selected = true;
                }
                else if (v.Equals(rlUnlock))
                {
                    imgUnlock.Selected = true;
                    tvUnlock.Selected = true;
                }
            }
            else if (e.Action == MotionEventActions.Up)
            {
                if (v.Equals(rlScreenshot))
                {
                    imgScreenshot.Selected = false;
                    tvScreenshot.Selected = false;
                }
                else if (v.Equals(rlUnlock))
                {
                    imgUnlock.Selected = false;
                    tvUnlock.Selected = false;
                }
            }
            // Returning false leaves the event unconsumed, so the click listener still fires.
            return false;
        }
        public void onPhoneEvent(string msg)
        {
            try
            {
                // Each message is parsed into a fresh protocol object, and only its "event" key is
                // read here.
                TextProtocol protocol = new TextProtocol();
                protocol.Parse(msg);
                var evt = protocol.GetString("event");
                if (evt != null)
                {
                    switch (evt)
                    {
                        case "EVT_HangUp":
                            break;
                        case "EVT_RECV_CUSTOM_DATA":
                            // Any custom data received starts the lockout; the payload is not
                            // inspected.
                            updataUnlockState();
                            break;
                        case "EVT_SnapAck":
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse failures are swallowed, so a malformed message simply changes nothing.
                var exception = ex.Message;
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Stops a pending timer so it does not try to touch this fragment's views after
            // destruction.
            if (thread != null)
            {
                try
                {
                    thread.Interrupt();
                }
                catch { }
                thread = null;
            }
        }
    }
}
