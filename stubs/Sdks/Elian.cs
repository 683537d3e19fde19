// Stand-in for MediaTek's Elian smart-connection library (Com.Mediatek.Elian.ElianNative), which
// hands a Wi-Fi name and password to a device that is not yet on the network by encoding them into
// multicast packets. No such device listens here: the library loads, and the connection starts and
// stops without sending anything.
namespace Com.Mediatek.Elian
{
    /// <summary>The library's native interface.</summary>
    public class ElianNative
    {
        /// <summary>Loads the native library: true when loaded.</summary>
        public static bool LoadLib()
        {
            return true;
        }

        /// <summary>Prepares sending (target address, or null for the multicast default; protocol versions 1 and 4 on or off): 0 when done.</summary>
        public int InitSmartConnection(string p0, int p1, int p2)
        {
            return 0;
        }

        /// <summary>Starts sending the Wi-Fi name and password (and custom data): 0 when started.</summary>
        public int StartSmartConnection(string p0, string p1, string p2)
        {
            return 0;
        }

        /// <summary>Stops sending: 0 when stopped.</summary>
        public int StopSmartConnection()
        {
            return 0;
        }
    }
}
