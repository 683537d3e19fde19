/*
 * Models the voice-control selection for one home: floors hold rooms, and rooms hold devices and
 * scenes, each with a Checked flag for selection. One shared instance, created lazily by
 * getInstantiate, carries the user, token and home ids and the floor list that the control form
 * serializes and posts back. SmartSoundDataInfo is the reply envelope, and its LayerList replaces
 * the shared list after a successful fetch.
 */
using System.Collections.Generic;

namespace Shared.Phone.UserCenter.SmartSound
{

    public class SmartSound
    {
        public string UserID;
        public string TokenID;
        public string HomeID;

        public List<Layer> LayerList = new List<Layer>();



        public class Layer
        {
            public string LayerID;
            public string LayerName;

            public List<Room> RoomList = new List<Room>();
        }

        public class Room
        {
            public string RoomID;
            public string RoomName;

            public List<Device> DeviceList = new List<Device>();

            public List<Scene> SceneList = new List<Scene>();

            /// <summary>
            /// Selection flag, false until set. It is a public field, so Newtonsoft serializes it
            /// along with the room when the model is posted.
            /// </summary>
            public bool Checked = false;
        }

        public class Device
        {
            public string DeviceAddress;
            public int Epoint;
            public string DeviceName;
            public string NicksName;
            public string GatewayID;
            public int DeviceType;

            public bool Checked = false;
        }

        public class Scene
        {
            public string SceneName;
            public int SceneID;
            public int DelayTime;
            public string NicksName;
            public string GatewayID;

            public bool Checked = false;
        }

        public static List<Layer> LocaData = new List<Layer>();

        static SmartSound smartSound = null;
        /// <summary>
        /// Creates the single instance on the first call, and every later call returns that same
        /// object. Fields set by one form are therefore seen by all the others.
        /// </summary>
        public static SmartSound getInstantiate()
        {
            if (smartSound == null)
            {
                smartSound = new SmartSound();
            }
            return smartSound;
        }

    }

    public class SmartSoundDataInfo
    {
        public string StateCode { get; set; }
        public string ErrorInfo { get; set; }
        public Info ResponseData { get; set; }

        public class Info
        {
            public List<SmartSound.Layer> LayerList { get; set; }
        }

    }



}
