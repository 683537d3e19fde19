/*
 * Handles the phone's Wi-Fi and network tasks for reaching gateways. It reads the current SSID to
 * recognize gateway hotspots and keeps a throttled flag saying whether HTTP may be tried. It talks
 * to a gateway in AP mode over TCP: StartApTcpConnection exchanges a DES-encrypted handshake and
 * stores a session key, SendApHomeWifiPassword uses that key, and CloseApTcpConnection resets the
 * shared state. NetworkStateChanged reacts to connectivity events by dropping gateway connections
 * and, for one event value, probing whether the home's gateway answers. Smart-connection
 * broadcasting goes through a native library, and OpenAppWifiSettion opens the system Wi-Fi
 * settings.
 */
using Newtonsoft.Json.Linq;
using Shared.Common;
using Shared.Net;
using Shared.Phone.UserCenter;
using System;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Shared.Phone.UserCenter
{
    public class RenvetoWifiLogic
    {
        private static RenvetoWifiLogic m_Current;

        /// <summary>
        /// Created lazily on first access and shared by all callers, so the AP connection fields
        /// below are shared as well.
        /// </summary>
        public static RenvetoWifiLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoWifiLogic();
                }

                return m_Current;
            }
        }

        private bool m_CanAccessHttp = true;
        private DateTime oldAccessHttpTime = DateTime.Now;

        /// <summary>
        /// Reads SSID, so it can block for about a second. Any SSID matching IsMiniGatewayHotspot's
        /// hyphenated prefix also matches this one.
        /// </summary>
        public bool IsGatewayHotspot
        {
            get
            {
                string ssid = SSID;
                if (ssid != null && ssid.StartsWith("renvetoZigbeeGW"))
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsMiniGatewayHotspot
        {
            get
            {
                string ssid = SSID;
                if (ssid != null && ssid.StartsWith("renvetoZigbeeGW-"))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Asks the native layer for the SSID on a worker thread and polls for the callback every
        /// 50 ms, blocking the calling thread. It gives up with null after 20 tries, about one
        /// second. Surrounding quotes are stripped, so "\"Home\"" becomes Home, and an empty SSID
        /// is returned unchanged.
        /// </summary>
        public string SSID
        {
            get
            {
                string ssid = null;
                RenvetoThreadLogic.Current.RunThread(delegate
                      {
                          NetWiFi.GetWIFISSID(delegate (string strId)
                          {
                              ssid = strId;
                          });
                      });

                var tryNum = 0;
                while (ssid == null)
                {
                    Thread.Sleep(50);
                    tryNum++;
                    if (tryNum == 20)
                    {
                        return null;
                    }
                }
                if (!string.IsNullOrEmpty(ssid) &&
                ssid.StartsWith("\"") &&
                ssid.EndsWith("\""))
                {
                    ssid = ssid.Substring(1, ssid.Length - 2);
                }

                return ssid;
            }
        }

        /// <summary>
        /// Returns true when the flag is set, or when more than 8000 ms have passed since the last
        /// reset, and every true result restarts the timer. Example: with the flag set false at 0
        /// s, reads at 3 s give false, at 9 s true, and at 10 s false again. While the flag is
        /// false, one attempt is allowed per 8-second window.
        /// </summary>
        public bool CanAccessHttp
        {
            get
            {
                if (m_CanAccessHttp || (DateTime.Now - oldAccessHttpTime).TotalMilliseconds > 8000)
                {
                    oldAccessHttpTime = DateTime.Now;
                    return true;
                }

                return false;
            }

            // Setting any value also restarts the 8-second window.
            set
            {
                m_CanAccessHttp = value;
                oldAccessHttpTime = DateTime.Now;
            }
        }

        /// <summary>
        /// 网关热点(AP模式)的地址
        /// </summary>
        public static string ApGatewayAddress { get; set; } = "192.168.8.1";

        private TcpClient tcpClient;
        private NetworkStream networkStream;
        private string randDesKey;

        /// <summary>
        /// Opens TCP port 5000 on ApGatewayAddress with a 1-second read timeout and sends a fixed
        /// token encrypted with a fixed key. After 500 ms it reads the gateway's single reply of up
        /// to 1024 bytes and decrypts it with the same key to get the session key. Returns null on
        /// success, otherwise the localized link-failure text; an exception also closes the
        /// connection.
        /// </summary>
        public string StartApTcpConnection()
        {
            try
            {
                tcpClient = new TcpClient();
                tcpClient.Connect(ApGatewayAddress, 5000);
                networkStream = tcpClient.GetStream();
                networkStream.ReadTimeout = 1000;
                var tmpKey = "PLACEHLD";
                string desKey = "PLACEHLD";
                byte[] send = Encoding.UTF8.GetBytes(DesEncrypt(tmpKey, desKey));
                networkStream.Write(send, 0, send.Length);
                Thread.Sleep(500);
                byte[] response = new byte[1024];
                var len = networkStream.Read(response, 0, response.Length);
                if (len == 0)
                {
                    return Language.StringByID(R.MyInternationalizationString.uCommunicationLinkFail);
                }

                string result = Encoding.UTF8.GetString(response, 0, len);
                randDesKey = DESDecrypt(result, desKey);
                return null;
            }
            catch (Exception ex)
            {
                RenvetoLogLogic.Current.WriteLog(ex, string.Empty);
                CloseApTcpConnection();
                return Language.StringByID(R.MyInternationalizationString.uCommunicationLinkFail);
            }
        }

        /// <summary>
        /// Needs a successful StartApTcpConnection first, since it uses that call's stream and
        /// session key. Sends "ssid:&lt;name&gt;,pwd:&lt;password&gt;" encrypted with the session
        /// key as Base64 UTF-8 text. No reply is read, so true only means the write did not throw.
        /// </summary>
        public bool SendApHomeWifiPassword(string ssid, string password)
        {
            try
            {
                var send = "ssid:" + ssid + ",pwd:" + password;
                byte[] request = Encoding.UTF8.GetBytes(DesEncrypt(send, randDesKey));
                networkStream.Write(request, 0, request.Length);
                return true;
            }
            catch (Exception ex)
            {
                RenvetoLogLogic.Current.WriteLog(ex, string.Empty);
                return false;
            }
        }

        /// <summary>
        /// Clears the client, stream and session key so the next StartApTcpConnection starts fresh.
        /// Errors are logged, not thrown.
        /// </summary>
        public void CloseApTcpConnection()
        {
            try
            {
                if (tcpClient != null)
                {
                    tcpClient.Close();
                    tcpClient = null;
                }

                networkStream = null;
                randDesKey = null;
            }
            catch (Exception ex)
            {
                RenvetoLogLogic.Current.WriteLog(ex, string.Empty);
            }
        }

        /// <summary>
        /// Uses DES in CBC mode with PKCS7 padding, with the key's ASCII bytes as both key and IV,
        /// so the key must give the 8 bytes DES requires. The ciphertext is returned as Base64;
        /// ToArray still works after the MemoryStream is closed.
        /// </summary>
        private string DesEncrypt(string pToDesEncrypt, string sKey)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] inputByteArray = Encoding.UTF8.GetBytes(pToDesEncrypt);
                des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
                des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
                des.Mode = CipherMode.CBC;
                des.Padding = PaddingMode.PKCS7;
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();
                    cs.Close();
                }

                ms.Close();
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Inverse of DesEncrypt: decodes the Base64 text and decrypts with the key's ASCII bytes
        /// as key and IV. Mode and padding stay at the .NET defaults, CBC and PKCS7, which match
        /// DesEncrypt.
        /// </summary>
        private string DESDecrypt(string pToDecrypt, string key = null)
        {
            byte[] inputByteArray = Convert.FromBase64String(pToDecrypt);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                des.Key = ASCIIEncoding.ASCII.GetBytes(key);
                des.IV = ASCIIEncoding.ASCII.GetBytes(key);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();
                    cs.Close();
                }

                var str = Encoding.UTF8.GetString(ms.ToArray());
                ms.Close();
                return str;
            }
        }

        /// <summary>
        /// Makes StartListenNetWork attach its handler to BaseActivity.NetworkStateChanged at most
        /// once.
        /// </summary>
        private bool hadAddListenNetWork;

        public void StartListenNetWork()
        {
            if (hadAddListenNetWork)
            {
                return;
            }

            hadAddListenNetWork = true;
            BaseActivity.NetworkStateChanged += delegate (int value)
                {
                    NetworkStateChanged(value);
                };
        }

        /// <summary>
        /// Timestamp of the latest connected event. Each worker compares its own copy with this
        /// value and stops early once a newer event has replaced it. The stamp has one-second
        /// resolution, so two events in the same second share a stamp and the older worker carries
        /// on.
        /// </summary>
        private string changedNetworkTime = string.Empty;

        private string oldSsid = string.Empty;

        /// <summary>
        /// Ignored while no home is selected. Value 0 marks HTTP as unavailable and stops gateway
        /// search. Values 1 and 2 mark it available and start a worker that resets gateway
        /// connections under a progress bar; other values do nothing.
        /// </summary>
        public void NetworkStateChanged(int value)
        {
            if (Shared.Common.Config.Instance.HomeId == string.Empty)
            {
                return;
            }

            if (value == 0)
            {
                CanAccessHttp = false;
                ZigBee.Common.Application.FindGateWaySocket.Stop();
            }

            if (value == 1 || value == 2)
            {
                CanAccessHttp = true;
                changedNetworkTime = System.DateTime.Now.ToString("yyyyMMdd HH.mm.ss");
                var thisThreadTime = changedNetworkTime;

                RenvetoThreadLogic.Current.RunThread(delegate
              {
                  ProgressBar.Show();

                  // Retries loading the user account when it has not succeeded yet, then stops if
                  // another event arrived in the meantime.
                  if (!UserCenterResourse.UserInfo.InitUserInfoSuccess && Shared.Common.Config.Instance.HomeId != string.Empty)
                  {
                      UserCenterLogic.ReInitUserAccoutInfo();
                      if (thisThreadTime != changedNetworkTime)
                      {
                          return;
                      }
                  }
                  //关闭原有的连接，并且重置标志

                  ZigBee.Common.Application.FindGateWaySocket.Stop();
                  // After search stops and a 100 ms pause, every real gateway connection is
                  // cleared and the remote connection is forced closed, so each event starts with
                  // no connections.
                  Thread.Sleep(100);
                  RenvetoGatewayLogic.Current.ClearAllRealGatewayConection(true);
                  ZigBee.Device.ZbGateway.CloseRemoteConnectionOnForce();

                  if (value == 2)
                  {
                      // Probe for value 2: restart search, create a fresh DicReceiveGatewayTest,
                      // and set CheckCanReceiveGateway for 2.5 s, then clear it and wait 500 ms.
                      // If any gateway in the dictionary has the current home's Id, IsRemote
                      // becomes false. Otherwise it becomes true and a further 2 s pass before the
                      // progress bar closes.
                      ZigBee.Common.Application.FindGateWaySocket.Start();

                      UserCenterResourse.DicReceiveGatewayTest = new System.Collections.Generic.Dictionary<string, ZigBee.Device.ZbGateway>();
                      UserCenterResourse.HideOption.CheckCanReceiveGateway = 1;
                      Thread.Sleep(2500);
                      if (thisThreadTime != changedNetworkTime)
                      {
                          return;
                      }

                      UserCenterResourse.HideOption.CheckCanReceiveGateway = 0;
                      Thread.Sleep(500);

                      var hadReceive = false;
                      foreach (var gateway in UserCenterResourse.DicReceiveGatewayTest.Values)
                      {
                          if (gateway.HomeId == Shared.Common.Config.Instance.Home.Id)
                          {
                              hadReceive = true;
                              break;
                          }
                      }

                      UserCenterResourse.DicReceiveGatewayTest = null;

                      ZigBee.Device.ZbGateway.IsRemote = !hadReceive;
                      if (!hadReceive)
                      {
                          Thread.Sleep(2000);
                      }
                  }
                  else if (value == 1)
                  {
                      // Value 1 skips the probe and only waits 4.5 s before the progress bar
                      // closes.
                      Thread.Sleep(4500);
                  }

                  ProgressBar.Close();
              }, ShowErrorMode.NO);
            }
        }

        public bool StartSmartConnection(string wifiName, string wifiPsw, string p2 = "")
        {
            // Loads and initialises the native library on first use and keeps the instance for
            // later calls. Returns true whatever the native calls report.
            if (renvetoWiFi == null)
            {
                var loadLib = Com.Mediatek.Elian.ElianNative.LoadLib();
                renvetoWiFi = new Com.Mediatek.Elian.ElianNative();
                var initResult = renvetoWiFi.InitSmartConnection(null, 1, 1);
            }

            var r = renvetoWiFi.StartSmartConnection(wifiName, wifiPsw, p2);
            return true;
        }

        private Com.Mediatek.Elian.ElianNative renvetoWiFi;

        public void StopSmartConnection()
        {
            // Stops broadcasting and drops the native instance, so the next StartSmartConnection
            // initialises it again.
            if (renvetoWiFi != null)
            {
                var r = renvetoWiFi.StopSmartConnection();
                renvetoWiFi = null;
            }
        }

        public void OpenAppWifiSettion()
        {
            // Opens the Android Wi-Fi settings action on Android, and the App-Prefs Wi-Fi URL on
            // any other device type.
            if (Application.DeviceType == Shared.Device.Android)
            {
                CommonClass.OpenAction("android.settings.WIFI_SETTINGS");
            }
            else
            {
                CommonClass.OpenAction("App-Prefs:root=WIFI");
            }
        }
    }
}
