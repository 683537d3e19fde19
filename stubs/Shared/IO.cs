// Stand-in for the maker's cross-platform UI framework: Shared.IO.FileUtils (the app's files, kept under
// the data folder the host sets in RootPath) and Shared.Net.NetWiFi (the phone's network, from the
// host's settings).
using System;
using System.IO;
using System.Net;

namespace Shared.IO
{
    public static class FileUtils
    {
        /// <summary>The app's data folder; the host sets it.</summary>
        public static string RootPath = Path.Combine(Path.GetTempPath(), "app-data") + "/";

        static string FullPath(string fileName)
        {
            return Path.Combine(RootPath, fileName);
        }

        /// <summary>The bytes of the file; an empty array when it is missing.</summary>
        public static byte[] ReadFile(string fileName)
        {
            var path = FullPath(fileName);
            return File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
        }

        public static void WriteFileByBytes(string fileName, byte[] bytes)
        {
            var path = FullPath(fileName);
            var dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            File.WriteAllBytes(path, bytes ?? new byte[0]);
        }

        /// <summary>The full path of an image file, or empty when there is none.</summary>
        public static string GetImageFilePath(string imageName)
        {
            if (string.IsNullOrEmpty(imageName))
                return string.Empty;
            var path = FullPath(imageName);
            return File.Exists(path) ? path : string.Empty;
        }
    }
}

namespace Shared.Net
{
    /// <summary>The phone's Wi-Fi: addresses and SSID come from the host's settings.</summary>
    public class NetWiFi
    {
        /// <summary>The phone's address; "127.0.0.1" means no network.</summary>
        public static string PhoneAddress = "127.0.0.1";
        /// <summary>
        /// Where the gateway search is sent; "0.0.0.0" means none. Addresses separated by commas stand for a
        /// network with more than one gateway: a broadcast reaches them all, here each read gives the next.
        /// </summary>
        public static string BroadcastAddress = "0.0.0.0";
        /// <summary>The Wi-Fi network the phone joined (the host's wifi command); empty for none named.</summary>
        public static string SSID = string.Empty;
        static int nextBroadcast;

        public IPAddress BroadcastIpAddress
        {
            get
            {
                var all = BroadcastAddress.Split(',');
                return IPAddress.Parse(all[nextBroadcast++ % all.Length].Trim());
            }
        }

        public string GetIPAddress()
        {
            return PhoneAddress;
        }

        /// <summary>Calls back with the connected Wi-Fi's name.</summary>
        public static void GetWIFISSID(Action<string> action)
        {
            action?.Invoke(SSID);
        }
    }
}
