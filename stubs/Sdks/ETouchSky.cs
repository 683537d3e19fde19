// Stand-in for the video-intercom SDK that the outdoor-station screens use (Com.ETouchSky: the
// phone's ICallBack; Com.Tool: VideoPhone and TextProtocol). No outdoor station can be reached from
// this machine: a monitor or a call is opened and nothing answers it, no stream runs and no picture
// is taken. Hanging up an open monitor or call reports EVT_HangUp, as the SDK does.
using System;
using System.Collections.Generic;

namespace Com.ETouchSky
{
    /// <summary>Receives the phone's events (TextProtocol text with an "event" key) and media frames.</summary>
    public interface ICallBack
    {
        void OnPhoneEvent(string p0);

        void OnRecvAudioFrame(byte[] p0);

        void OnRecvVideoFrame(byte[] p0);
    }
}

namespace Com.Tool
{
    /// <summary>
    /// The intercom phone: monitors an outdoor station, or takes up the call of one.
    /// </summary>
    public class VideoPhone
    {
        Com.ETouchSky.ICallBack callBack;

        /// <summary>True from Monitor or ReverseCall until HangUp.</summary>
        bool sessionOpen;

        /// <summary>Makes the phone (config: CRLF-separated key=value lines).</summary>
        public VideoPhone(Android.Content.Context p0, Com.ETouchSky.ICallBack p1, string p2)
        {
            callBack = p1;
        }

        /// <summary>True while a station rings this phone: never, as no station reaches it.</summary>
        public bool IsRinging
        {
            get { return false; }
        }

        /// <summary>True between StartStream and StopStream.</summary>
        public bool IsStreamRunning { get; private set; }

        /// <summary>Starts monitoring the station at the address (invite: CRLF-separated key=value lines).</summary>
        public void Monitor(string p0, string p1)
        {
            sessionOpen = true;
        }

        /// <summary>Takes up the call of a station (comma-separated key=value data naming its address).</summary>
        public void ReverseCall(string p0)
        {
            sessionOpen = true;
        }

        /// <summary>Answers a ringing call.</summary>
        public void AcceptRing(string p0)
        {
        }

        /// <summary>Asks the calling station for its video.</summary>
        public void RequestCallerSendVideo()
        {
        }

        /// <summary>Ends the monitor or the call; an open one is reported as EVT_HangUp.</summary>
        public void HangUp()
        {
            IsStreamRunning = false;
            if (sessionOpen)
            {
                sessionOpen = false;
                callBack?.OnPhoneEvent("event=EVT_HangUp\r\n");
            }
        }

        public void StartStream()
        {
            IsStreamRunning = true;
        }

        public void StopStream()
        {
            IsStreamRunning = false;
        }

        /// <summary>Sends custom data (a door-open command) to the station.</summary>
        public void SendCustomData(string p0)
        {
        }

        /// <summary>Saves a picture of the remote video to the path.</summary>
        public void Snap(string p0)
        {
        }

        /// <summary>Sets the surface (or null) that shows the remote video.</summary>
        public void SetRemoteSurfaceHolder(Android.Views.ISurfaceHolder p0, string p1)
        {
        }

        /// <summary>Sets the view that shows the local video.</summary>
        public void SetLocalVideoContainer(Android.Views.ViewGroup p0)
        {
        }

        public void OnActivityResume()
        {
        }

        /// <summary>Frees the phone.</summary>
        public void Release()
        {
            IsStreamRunning = false;
            sessionOpen = false;
            callBack = null;
        }
    }

    /// <summary>
    /// The SDK's text protocol: lines of key=value, separated by CR/LF.
    /// </summary>
    public class TextProtocol
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>Reads the key=value lines of the text; a later key replaces an earlier one.</summary>
        public void Parse(string p0)
        {
            values.Clear();
            if (p0 == null)
            {
                return;
            }
            foreach (var line in p0.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int index = line.IndexOf('=');
                if (index > 0)
                {
                    values[line.Substring(0, index)] = line.Substring(index + 1);
                }
            }
        }

        /// <summary>The value of the key, or null when the text has no such key.</summary>
        public string GetString(string p0)
        {
            string value;
            return values.TryGetValue(p0, out value) ? value : null;
        }

        /// <summary>The value of the key as a number, or -1 when it is absent or not a number.</summary>
        public int GetInt(string p0)
        {
            int value;
            return int.TryParse(GetString(p0), out value) ? value : -1;
        }
    }
}
