/*
 * Hosts a video session with a door station. It reads the target device and mode from the Intent
 * and creates one VideoPhone. In mode 0 it starts monitoring and shows MonitorFragment; otherwise
 * it hands the phone to ReverseCallFragment. The phone reports back through OnPhoneEvent as text
 * messages. Each message goes first to whichever fragment exists, then drives the activity's own
 * stream and view state. Ringing or connection adds a SurfaceView whose holder is passed to the
 * phone. Hang-up removes that view and shows a dialog that finishes the activity on confirm, and
 * snap acknowledgements show a result dialog. Back and the back icon hang up while a phone exists,
 * and the phone is released in OnDestroy.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.ETouchSky;
using Com.Tool;
using GateWay.Droid.RalmeTorVideo;
using GateWay.Droid.RalmeTorVideo.Forms;
using GateWay.Droid.RalmeTorVideo.widget;
using Java.Text;
using Java.Util;

namespace GateWay.Droid
{
    [Activity(Name = "com.selreTro.VideoActivity")]
    [Android.Runtime.Preserve(AllMembers = true)]
    public class VideoActivity : Activity, View.IOnClickListener, ISurfaceHolderCallback, ICallBack, TipDiaglog.OnConfirmClickListener
    {
        /// <summary>
        /// Replaced in OnCreate by the ESVideoUUID extra, which becomes null if the extra is
        /// absent.
        /// </summary>
        public String ESVideoUUID = "DEVICE_UUID_PLACEHOLDER";
        /// <summary>
        /// Static, so it refers to the most recently created instance.
        /// </summary>
        private static Activity activity;

        private VideoPhone mPhone;
        private ISurfaceHolder mRemoteSurfaceHolder;
        private FrameLayout mRemoteFrameContainer;
        private SurfaceView mSurfaceRemote;

        private ImageView ivBack;
        private TextView tvName;
        private TextView tvRoomName;
        public int ESRoomID;
        public string DeviceName;
        public string RoomName;

        public bool IsCollect;

        /// <summary>
        /// Any value other than 0 takes the call path in OnCreate.
        /// </summary>
        public int Tpye;//0 Monitor, 1 Call 

        private MonitorFragment monitorFragment;
        private ReverseCallFragment reverseCallFragment;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                // Extras are read before IniView, because IniView writes RoomName and DeviceName
                // into the header views.
                activity = this;
                ESVideoUUID = Intent.GetStringExtra("ESVideoUUID");
                ESRoomID = Intent.GetIntExtra("ESRoomID", 0);
                DeviceName = Intent.GetStringExtra("DeviceName");
                RoomName = Intent.GetStringExtra("RoomName");
                IsCollect = Intent.GetBooleanExtra("IsCollect", false);
                Tpye = Intent.GetIntExtra("Type", 0); //0 Monitor, 1 Call

                SetContentView(Resource.Layout.activity_video);
                IniView();
                // IniData must run before the branch below. On a fresh activity it creates mPhone;
                // without it, Monitor does nothing and both fragments receive null.
                IniData();

                if (Tpye == 0)
                {
                    Monitor(ESVideoUUID);
                    // The fragment receives the same phone instance, so its unlock and snapshot
                    // actions run on this session.
                    monitorFragment = new MonitorFragment(mPhone);
                    FragmentManager.BeginTransaction().Replace(Resource.Id.fragment_container, monitorFragment).Commit();
                }
                else
                {
                    string datas = "address=" + ESVideoUUID + ",tag=mobile://123,";
                    reverseCallFragment = new ReverseCallFragment(mPhone, datas);
                    FragmentManager.BeginTransaction().Replace(Resource.Id.fragment_container, reverseCallFragment).Commit();
                }
            }
            catch (Exception ex)
            {
                var exception = ex.Message;
            }
        }

        /// <summary>
        /// 监视
        /// </summary>
        /// <param name="address"></param>
        private void Monitor(String address)
        {
            if (mPhone != null)
            {
                String userData = "";

                // The invite is CRLF-separated key=value lines. The station sends audio and video,
                // requests neither, and UserData is empty.
                String inviteData = "SendAudio=1\r\n" +//1：主机发送声音到室内机；0：不发送声音。默认：1
                        "SendVideo=1\r\n" +//1：主机发送视频；0：不发送视频。默认：1
                        "RequestAudio=0\r\n" +//1：主机接收声音；0：不接收主机声音。默认：1
                        "RequestVideo=0\r\n" +//1：主机接收视频；0：不接收视频。默认：1
                        "UserData=" + userData + "\r\n";//自定义消息。默认：NULL
                // The address is the device UUID from the Intent. The invite lines tell the
                // station what media to exchange.
                mPhone.Monitor(address, inviteData);
            }
        }

        private void IniView()
        {
            mRemoteFrameContainer = (FrameLayout)FindViewById(Resource.Id.fl_remote_video_container);

            ivBack = (ImageView)FindViewById(Resource.Id.iv_back);
            tvName = (TextView)FindViewById(Resource.Id.tv_name);
            tvRoomName = (TextView)FindViewById(Resource.Id.tv_name_room);
            // If an extra was missing, the value is null and is passed to SetText as is.
            tvRoomName.SetText(RoomName, null);
            tvName.SetText(DeviceName, null);
            ivBack.SetOnClickListener(this);
        }

        private void IniData()
        {
            try
            {
                // Toggles the phone. The first call creates and configures it; a call while a
                // phone exists stops and releases it instead and leaves the field null.
                if (mPhone == null)
                {
                    // The config is CRLF-terminated key=value lines carrying a port and a pack
                    // code.
                    string config = "port=8554\r\npackcode=YOUR_PACKCODE\r\n";
                    mPhone = new VideoPhone(this, this, config);
                    // The remote surface is usually created only later, by showRemoteVideo. This
                    // branch covers a holder that already exists when the phone is built.
                    if (mRemoteSurfaceHolder != null)
                    {
                        mPhone.SetRemoteSurfaceHolder(mRemoteSurfaceHolder, "mRemoteSurfaceHolder!=null");
                    }

                    ViewGroup localContainer = (ViewGroup)FindViewById(Resource.Id.fl_local_video_container);
                    // The phone places its local preview inside this container.
                    mPhone.SetLocalVideoContainer(localContainer);
                }
                else
                {
                    mPhone.StopStream();
                    mPhone.Release();
                    mPhone = null;
                }
            }
            catch (Exception ex)
            {
                var exception = ex.Message;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            if (mPhone != null)
            {
                // Lets the phone resume its work with the activity. OnPause passes nothing on.
                mPhone.OnActivityResume();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (mPhone != null)
            {
                // HangUp runs before Release so the session ends while the phone is still usable;
                // the field is then cleared so later callbacks skip it.
                mPhone.HangUp();
                mPhone.Release();
                mPhone = null;
            }
        }

        public override void OnBackPressed()
        {
            // Back ends the call instead of leaving. The activity closes when the resulting
            // EVT_HangUp dialog is confirmed, because that dialog carries the auto-close flag.
            if (mPhone != null)
            {
                mPhone.HangUp();
            }
            else
            {
                Finish();
            }
        }

        public void OnClick(View v)
        {
            if (v.Equals(ivBack))
            {
                if (mPhone != null)
                {
                    mPhone.HangUp();
                }
                else
                {
                    Finish();
                }
            }
        }

        private void showRemoteVideo()
        {
            try
            {
                // Ringing and each connect event call this method, and the guard keeps the
                // container to a single SurfaceView.
                if (mSurfaceRemote != null)
                {
                    return;
                }
                mSurfaceRemote = new SurfaceView(this, null);
                ISurfaceHolder holder = mSurfaceRemote.Holder;
                // The SurfaceCreated, SurfaceChanged and SurfaceDestroyed callbacks below forward
                // the holder to the phone.
                holder.AddCallback(this);
                holder.SetType(SurfaceType.PushBuffers);
                var layoutParams = new FrameLayout.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                mSurfaceRemote.LayoutParameters = layoutParams;
                mRemoteFrameContainer.AddView(mSurfaceRemote);
            }
            catch
            {
            }
        }

        private void hideRemoteVideo()
        {
            try
            {
                if (mSurfaceRemote != null)
                {
                    // Removing the view from the window destroys its surface, and SurfaceDestroyed
                    // then clears the phone's holder.
                    mRemoteFrameContainer.RemoveView(mSurfaceRemote);
                    mSurfaceRemote = null;
                }
            }
            catch
            {
            }
        }

        private void showTipDialog(string title, string text, string btnText, bool isClose)
        {
            try
            {
                // Each call creates a new dialog, so repeated events stack separate dialogs.
                TipDiaglog tipDiaglog = new TipDiaglog(this);
                tipDiaglog.SetAutoClose(isClose);
                tipDiaglog.SetTitleText(title);
                tipDiaglog.SetContentText(text);
                tipDiaglog.SetConfirmText(btnText);
                tipDiaglog.SetCanceledOnTouchOutside(false);
                tipDiaglog.Show();
                // Create fills the views from the stored text and wires the confirm button to the
                // dialog's own click handler.
                tipDiaglog.Create();
                // Confirm taps arrive at onSureClick in this activity.
                tipDiaglog.SetConfirmClickListener(this);
            }
            catch (Exception ex)
            {
                var exception = ex.Message;
            }
        }

        public void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Format format, int width, int height)
        {
            // Kept so that a phone created later can receive the current holder in IniData.
            mRemoteSurfaceHolder = holder;
            if (mPhone != null)
            {
                mPhone.SetRemoteSurfaceHolder(holder, "surfaceChanged");
            }
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            mRemoteSurfaceHolder = holder;
            if (mPhone != null)
            {
                mPhone.SetRemoteSurfaceHolder(holder, "surfaceCreated");
            }
        }

        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
            // Cleared so that a later phone setup does not receive a dead surface.
            mRemoteSurfaceHolder = null;
            if (mPhone != null)
            {
                mPhone.SetRemoteSurfaceHolder(null, "surfaceDestroyed");
            }
        }

        private void startStream(string reason)
        {
            if (mPhone != null)
            {
                try
                {
                    // Failures to start the stream are swallowed, so the session continues without
                    // media.
                    mPhone.StartStream();
                }
                catch (Exception ex)
                {
                    var exception = ex.Message;
                }
            }
        }

        public void OnPhoneEvent(string msg)
        {
            try
            {
                // Fragments see the raw message first. Both checks run, but OnCreate only ever
                // creates one fragment.
                if (monitorFragment != null)
                {
                    monitorFragment.onPhoneEvent(msg);
                }
                if (reverseCallFragment != null)
                {
                    reverseCallFragment.onPhoneEvent(msg);
                }

                TextProtocol protocol = new TextProtocol();
                protocol.Parse(msg);
                var evt = protocol.GetString("event");
                if (evt != null)
                {
                    switch (evt)
                    {
                        case "EVT_Ringing":
                            // On ringing, the activity asks the caller for video and prepares the
                            // surface to show it.
                            mPhone.RequestCallerSendVideo();
                            showRemoteVideo();
                            break;
                        case "EVT_Connected":
                            // Checks the running flag so that a repeated connect event does not
                            // start the stream twice.
                            if (!mPhone.IsStreamRunning)
                            {
                                startStream("EVT_Connected");
                            }
                            showRemoteVideo();
                            break;
                        case "EVT_StartStream":
                            startStream("EVT_StreamStream");
                            break;
                        case "EVT_StopStream":
                            mPhone.StopStream();
                            break;
                        case "EVT_MonitorConnected":
                            if (!mPhone.IsStreamRunning)
                            {
                                startStream("EVT_MonitorConnected");
                            }
                            showRemoteVideo();
                            break;
                        case "EVT_HangUp":
                            hideRemoteVideo();
                            if (mPhone != null)
                            {
                                mPhone.StopStream();
                            }
                            // The final true makes confirming this dialog finish the activity.
                            showTipDialog("提示", "已挂断", "确认", true);
                            break;
                        case "EVT_RECV_CUSTOM_DATA":
                            var datas = protocol.GetString("data");
                            break;
                        case "EVT_SnapAck":

                            // An error of 0 means the snapshot succeeded. Otherwise the code
                            // follows the message after a line break; error 5 shows 抓图失败 and then
                            // 5.
                            var errorCode = protocol.GetInt("error");
                            var filePath = protocol.GetString("filePath");
                            if (errorCode == 0)
                            {
                                showTipDialog("提示", "抓图成功", "确认", false);
                            }
                            else
                            {
                                showTipDialog("提示", "抓图失败\n\r" + errorCode, "确认", false);
                            }

                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                var exception = ex.Message;
            }
        }

        public void OnRecvAudioFrame(byte[] p0)
        {
        }

        public void OnRecvVideoFrame(byte[] p0)
        {
        }

        /// <summary>
        /// Always dismisses the dialog. It finishes the activity only when the flag is set, which
        /// is true for the hang-up dialog and false for snapshot results.
        /// </summary>
        public void onSureClick(TipDiaglog dialoog, View v, bool bol)
        {
            dialoog.Dismiss();
            if (bol)
            {
                Finish();
            }
        }
    }
}
