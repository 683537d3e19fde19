// Stand-in for the ZigBee gateway: its hotspot setup (AP mode), TCP port 5000 of its address, where the
// app hands it the home Wi-Fi's name and password before the gateway joins the home network.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace GatewayStandIn
{
    public partial class State
    {
        /// <summary>the home Wi-Fi the app handed over the hotspot (empty: none yet)</summary>
        public string WifiSsid = "";
        public string WifiPassword = "";
    }

    /// <summary>
    /// The hotspot setup: the app opens a connection and sends its greeting (DES with the key app and
    /// gateway share, base64); the gateway answers a session key of 8 letters, DES with the shared key;
    /// the app then sends "ssid:NAME,pwd:PASSWORD", DES with the session key. The gateway keeps the Wi-Fi.
    /// </summary>
    public static class Hotspot
    {
        const string SharedKey = "PLACEHLD";
        /// <summary>Until then the gateway is joining the home Wi-Fi it was handed: it answers no search there yet.</summary>
        public static DateTime JoinedAt = DateTime.MinValue;
        /// <summary>how long the gateway takes to leave its hotspot and join the home Wi-Fi</summary>
        const int JoinSeconds = 8;

        public static void Start(Gateway gw, IPAddress ip)
        {
            var listener = new TcpListener(ip, 5000);
            listener.Start();
            Broker.Log($"hotspot setup on {ip}:5000");
            new Thread(() =>
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() => Serve(gw, client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        static void Serve(Gateway gw, TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    string hello = Des(Receive(stream), SharedKey, false);
                    var session = new char[8];
                    for (int i = 0; i < session.Length; i++)
                        session[i] = (char)('A' + RandomNumberGenerator.GetInt32(26));
                    var key = new string(session);
                    var reply = Encoding.UTF8.GetBytes(Des(key, SharedKey, true));
                    stream.Write(reply, 0, reply.Length);
                    Broker.Log($"hotspot: app greeted ('{hello}'), session key sent");
                    string wifi = Des(Receive(stream), key, false);
                    int pwd = wifi.IndexOf(",pwd:", StringComparison.Ordinal);
                    if (!wifi.StartsWith("ssid:", StringComparison.Ordinal) || pwd < 0)
                        throw new InvalidDataException("not a Wi-Fi setting: " + wifi);
                    lock (gw.Sync)
                    {
                        gw.S.WifiSsid = wifi.Substring(5, pwd - 5);
                        gw.S.WifiPassword = wifi.Substring(pwd + 5);
                    }
                    gw.Save();
                    JoinedAt = DateTime.Now.AddSeconds(JoinSeconds);
                    Broker.Log($"hotspot: home Wi-Fi '{gw.S.WifiSsid}' kept; the gateway joins it ({JoinSeconds} s)");
                }
                catch (Exception ex) when (ex is IOException || ex is CryptographicException || ex is FormatException)
                {
                    Broker.Log("hotspot: " + ex.Message);
                }
            }
        }

        /// <summary>One message: what arrives until the text is whole base64; empty when the app closed.</summary>
        static string Receive(NetworkStream stream)
        {
            var text = new StringBuilder();
            var buffer = new byte[1024];
            do
            {
                int n = stream.Read(buffer, 0, buffer.Length);
                if (n == 0)
                    throw new IOException("the app closed the connection");
                text.Append(Encoding.UTF8.GetString(buffer, 0, n));
            } while (text.Length % 4 != 0);
            return text.ToString();
        }

        /// <summary>DES (CBC, PKCS7, the key as IV too) as the app does it, base64 on the wire.</summary>
        static string Des(string text, string key, bool encrypt)
        {
            using (var des = DES.Create())
            {
                des.Key = des.IV = Encoding.ASCII.GetBytes(key);
                if (encrypt)
                {
                    var plain = Encoding.UTF8.GetBytes(text);
                    return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
                }
                var data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
