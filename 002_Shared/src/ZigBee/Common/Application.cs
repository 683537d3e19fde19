/*
 * Finds ZigBee gateways on the local network and keeps the shared gateway list and the connection
 * mode current. Init opens one UDP socket on port 7624 and starts three background threads. The
 * sender broadcasts a 44-byte query every SendTime seconds. The receiver parses replies into
 * ZbGateway entries and opens their local MQTT. The third thread starts remote MQTT every two
 * seconds. The sender clears listReceiveIP before each broadcast and reads it after sleeping, so
 * the replies the receiver counts in that window decide between WIFI and Remote mode; oldHomeID
 * records which home the list was built for, and a mismatch with Config makes the next round
 * rebuild the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using Shared.Common;
using Shared.Net;
using Shared.Phone.UserCenter;
using ZigBee.Device;

namespace ZigBee.Common
{
    public static class Application
    {
        /// <summary>
        /// Read by the receiver: while true, replies from other homes are also counted as found.
        /// </summary>
        public static bool IsSearchingGateway = false;

        //每次发送广播后等待的秒数
        public static int SendTime = 3;

        //记录旧的HomeID
        private static string oldHomeID = string.Empty;
        //记录收到的IP
        private static List<string> listReceiveIP = new List<string>();

        /// <summary>
        /// Set by the first Init call, so later calls return at once and no second set of threads
        /// is started.
        /// </summary>
        public static bool isInited = false;
        /// <summary>
        /// 初始化UDP,本地Mqtt,远程Mqtt
        /// </summary>
        public static void Init()
        {
            if (isInited)
            {
                return;
            }
            isInited = true;
            // The socket is opened before the threads start so the receiver has a client;
            // BeginSend calls Start again when this returned false because the device address was
            // 127.0.0.1.
            Application.FindGateWaySocket.Start();
            StartSendBroadcastData();
            StartReceiveBroadcastData();
            StartRemoteMqtt();
        }

        /// <summary>
        /// 发送广播
        /// </summary>
        private static void StartSendBroadcastData()
        {
            // Runs for the life of the process on a background thread; an exception in one round
            // is swallowed and the next round follows.
            new Thread(() =>
            {
                // Kept between rounds: when CheckCanSendBroadcast returns 1, the packet built at
                // the last rebuild is sent again.
                byte[] data = new byte[44];
                // Counts consecutive rounds in which no reply was counted.
                int by = 0;
                while (true)
                {
                    try
                    {
                        //0时表示无需搜索，1代表普通搜索，2是换家庭ID的搜索
                        int checkCanSend = CheckCanSendBroadcast();
                        // 0 means there is no home ID; CheckCanSendBroadcast has already slept one
                        // second, so this continue does not spin.
                        if (checkCanSend == 0)
                        {
                            continue;
                        }
                        else if (checkCanSend == 2)
                        {
                            // Layout: byte 0 is 0xFE, byte 1 is 0x29 (41), bytes 2 to 6 are zero,
                            // bytes 7 to 42 hold the home ID and byte 43 is 2.
                            data = new byte[44];
                            data[0] = 0xFE;
                            //29
                            data[1] = 0x29;
                            //OxID
                            data[2] = 0x00;
                            //XXX.XXX.XXX.XXX
                            data[3] = 0x00;
                            data[4] = 0x00;
                            data[5] = 0x00;
                            data[6] = 0x00;
                            //HomeID -Len36
                            //把homeID转换成byte[36]的形态
                            data[43] = 2; //传2

                            // A home ID longer than 36 UTF-8 bytes is cut to its first 36 bytes,
                            // which can split a multi-byte character.
                            byte[] batHomeID = System.Text.Encoding.UTF8.GetBytes(Application.oldHomeID);
                            //注意到这里我们给到Data36位的homeID，源字符串不足部分会被'\0'填充
                            Array.Copy(batHomeID, 0, data, 7, batHomeID.Length > 36 ? 36 : batHomeID.Length);
                        }


                        // The broadcast address is looked up again each round, so a network change
                        // is picked up.
                        NetWiFi netWiFi = new NetWiFi();
                        IPAddress broadcastIpAddress = netWiFi.BroadcastIpAddress;
                        // Cleared just before sending, so only replies that arrive during this
                        // round's window are counted.
                        listReceiveIP.Clear();
                        // With no usable broadcast address the send is skipped, but the window
                        // still elapses and the round counts as empty.
                        if (broadcastIpAddress.ToString() != "0.0.0.0")
                        {
                            FindGateWaySocket.BeginSend(new IPEndPoint(broadcastIpAddress, 7624), data);
                        }

                        Thread.Sleep(Application.SendTime * 1000);

                        // One counted reply switches to local mode at once, but two empty rounds
                        // in a row are needed to switch to remote. Trace with SendTime 3: the
                        // first empty round sets by to 1 and continues; the second sets it to 2,
                        // which resets it to 0 and sets IsRemote, about six seconds after the last
                        // counted reply.
                        if (listReceiveIP.Count > 0)
                        {
                            by = 0;
                            ZbGateway.IsRemote = false;
                            RenvetoGatewayLogic.Current.CheckGatewayByConnectChanged(GatewayConnectMode.WIFI);
                        }
                        else
                        {
                            by++;
                            if (by < 2)
                            {
                                continue;
                            }
                            else
                            {
                                //如果10秒搜不到  、           >=2迭就设置为远程  另当别论
                                by = 0;
                                ZbGateway.IsRemote = true;
                                RenvetoGatewayLogic.Current.CheckGatewayByConnectChanged(GatewayConnectMode.Remote);
                            }
                        }
                    }
                    catch { }
                }
            })
            { IsBackground = true }.Start();
        }


        /// <summary>
        /// 接收UDP至UDP接收队列
        /// </summary>
        private static void StartReceiveBroadcastData()
        {
            // Polls the shared socket; exceptions are logged when the socket log option is 1, and
            // the loop goes on.
            new Thread(async () =>
            {
                while (true)
                {
                    try
                    {
                        // Receive is reached only when a datagram is already queued, so it returns
                        // without waiting; otherwise the loop sleeps 500 ms.
                        if (FindGateWaySocket.udpClient == null || FindGateWaySocket.udpClient.Available <= 0)
                        {
                            Thread.Sleep(500);
                            continue;
                        }
                        IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, 0);
                        byte[] buffer = FindGateWaySocket.udpClient.Receive(ref endPoint);
                        // Only datagrams with 0xA2 at byte 43 are parsed. Bytes 3 to 6 are the
                        // gateway IPv4 address, 7 to 42 the NUL-padded home ID and 44 the main
                        // flag. Bytes 45 to 48 hold a little-endian 32-bit length, followed by the
                        // length-prefixed name and ID and a key with a two-byte length.
                        if (buffer.Length > 43 && buffer[43] == 0xA2)
                        {
                            //获取发送广播回应的设备IP地址
                            string zbGwIp = $"{buffer[3]}.{buffer[4]}.{buffer[5]}.{buffer[6]}";
                            //通过广播返回的数据获取HomeID 
                            string homeID = System.Text.Encoding.UTF8.GetString(buffer, 7, 36);
                            // NUL padding becomes spaces, which Trim removes together with any
                            // real leading or trailing spaces.
                            homeID = homeID.Replace('\0', ' ').Trim();

                            // Only the value 1 marks a main gateway.
                            bool isMainGateWay = buffer[44] == 1;

                            //据上一层直接可获取BufferLen  1+5/3/2/1/2/n =长度
                            int bufferLen1 = (int)(((buffer[45]) & 0xFFL) | ((buffer[46] & 0xFFL) << 8) | ((buffer[47] & 0xFFL) << 16) | ((buffer[48] & 0xFFL) << 24));

                            //****一些必须信息*****    //GwName //GwId  //PubKey
                            byte gwNameLen = buffer[49];
                            // Offsets chain from byte 49. Trace with a 4-byte name and an 8-byte
                            // ID: the name is at 50 to 53, the ID length at 54, the ID at 55 to
                            // 62, the key length's low byte at 63 and high byte at 64, and the key
                            // starts at 65.
                            string gwName = Encoding.UTF8.GetString(buffer, 50, gwNameLen);

                            byte gwIDLen = buffer[49 + gwNameLen + 1];
                            string gwId = Encoding.UTF8.GetString(buffer, 49 + gwNameLen + 2, gwIDLen);

                            byte pubkeyLenL = buffer[49 + gwNameLen + 1 + gwIDLen + 1];
                            byte pubkeyLenH = buffer[49 + gwNameLen + 1 + gwIDLen + 2];
                            // Low byte first: 0x10 then 0x01 gives 0x0110, a 272-byte key.
                            int pubkeyLen = (pubkeyLenH & 0xFF) << 8 | (pubkeyLenL & 0xFF);
                            string pubKey = Encoding.UTF8.GetString(buffer, 49 + gwNameLen + 1 + gwIDLen + 2 + 1, pubkeyLen);


                            // Built from every reply, but it enters the list only when the gateway
                            // is new or its IP changed.
                            ZbGateway tempGW = new ZbGateway()
                            {
                                GwIP = zbGwIp,
                                GwName = gwName,
                                HomeId = homeID,
                                IsMainGateWay = isMainGateWay,
                                GwId = gwId,
                                PubKey = pubKey,
                            };
                            #region [---ReceivedIPcoll--] 过滤无意义HomeID
                            // A reply counts toward local mode when its home is the configured
                            // one, when a search is running, or when HomeIdIsEmpty accepts its
                            // home ID.
                            if (listReceiveIP.Find(m => m == tempGW.GwId) == null)
                            {
                                if (Config.Instance.HomeId == homeID)
                                {
                                    listReceiveIP.Add(zbGwIp);
                                }
                                else if (IsSearchingGateway)
                                {
                                    listReceiveIP.Add(zbGwIp);
                                }
                                else if (RenvetoGatewayLogic.Current.HomeIdIsEmpty(homeID))
                                {
                                    listReceiveIP.Add(zbGwIp);
                                }
                            }
                            #endregion

                            // Gateways are matched by GwId rather than IP, so a gateway that moved
                            // to a new address is found and replaced.
                            ZbGateway zbGateway = ZbGateway.GateWayList.Find(obj => obj.GwId == tempGW.GwId);
                            if (zbGateway == null)
                            {
                                //查看是否因为切换网络过来的
                                RenvetoGatewayLogic.Current.RefreshGatewayOnlineTime(tempGW.GwId);

                                // A new gateway is listed before its local MQTT connect is
                                // awaited.
                                ZbGateway.GateWayList.Add(tempGW);
                                //完成RemoteMqtt和LocalMqtt链接
                                await tempGW.StartLocalMqtt(zbGwIp);
                            }
                            else
                            {
                                //查看是否因为切换网络过来的
                                RenvetoGatewayLogic.Current.RefreshGatewayOnlineTime(zbGateway.GwId);

                                //标记非虚拟的广播,用于加载首页SM界面
                                zbGateway.IsVirtual = false;
                                //找到当前的GateWayIP并与收到的GateWayIP不同
                                if (zbGateway.GwIP != zbGwIp)
                                {
                                    // When the IP changed, the old connection is closed and the
                                    // old entry dropped; the fresh object takes its place, so
                                    // fields set only on the old entry are not carried over.
                                    await zbGateway.DisConnectLocalMqttClient("2");
                                    ZbGateway.GateWayList.Remove(zbGateway);

                                    zbGateway = tempGW;
                                    ZbGateway.GateWayList.Add(zbGateway);
                                    await tempGW.StartLocalMqtt(zbGwIp);
                                }
                                else
                                {
                                    // Same IP: the existing object is kept and refreshed, and
                                    // StartLocalMqtt is awaited again on every such reply.
                                    zbGateway.PubKey = pubKey;
                                    zbGateway.GwName = gwName;
                                    zbGateway.HomeId = homeID;

                                    await zbGateway.StartLocalMqtt(zbGwIp);
                                }
                            }

                            if (zbGateway != null)
                            {
                                // After any rebuild, oldHomeID equals the configured home ID, so
                                // this applies only to gateways of that home. The main flag is
                                // cleared on every other listed gateway with that home ID and set
                                // on this one.
                                if (isMainGateWay && oldHomeID == zbGateway.HomeId)
                                {
                                    //某个设备一旦是多功能设备时，强制把其他“真的isMainGateWay"改过来。
                                    for (int y = 0; y < ZbGateway.GateWayList.Count; y++)
                                    {
                                        var tempzbgateway = ZbGateway.GateWayList[y];
                                        if (tempzbgateway.GwId != gwId && oldHomeID == tempzbgateway.HomeId)
                                        {
                                            tempzbgateway.IsMainGateWay = false;
                                        }
                                    }
                                    zbGateway.IsMainGateWay = true;
                                }
                            }

                            if (UserCenterResourse.HideOption.CheckCanReceiveGateway == 1)
                            {
                                #region 开启“能不能收得到网关数据”功能以便测试
                                // A null dictionary switches the test off; this continue also
                                // skips the 20 ms delay for this round.
                                if (UserCenterResourse.DicReceiveGatewayTest == null)
                                {
                                    //开启时被修改为null，则还原成0,关闭该功能
                                    UserCenterResourse.HideOption.CheckCanReceiveGateway = 0;
                                    continue;
                                }
                                else
                                {
                                    // Only the first sighting of each gateway ID is stored: a
                                    // known gateway as its list entry, a new one as the object
                                    // built from the reply.
                                    if (!UserCenterResourse.DicReceiveGatewayTest.ContainsKey(gwId))
                                    {
                                        if (zbGateway == null)
                                        {
                                            UserCenterResourse.DicReceiveGatewayTest[gwId] = tempGW;
                                        }
                                        else
                                        {
                                            UserCenterResourse.DicReceiveGatewayTest[gwId] = zbGateway;
                                        }
                                    }
                                }
                                #endregion
                            }
                            //清空的必要性 表面上看只是tempzbgateway=null。
                            //我们清空的是GwIP,HmID,GwId...
                            tempGW = null;
                            zbGwIp = null;
                            gwId = null;
                            zbGateway = null;
                        }
                        else
                        {
                            // Datagrams that are not parsed are written as text only when the
                            // socket log option is 1, with NUL bytes stripped from both ends.
                            if (UserCenterResourse.HideOption.WriteSocketReceiveDataToFile == 1)
                            {
                                //写文件呢
                                string receiveResult = Encoding.UTF8.GetString(buffer)
                                    .Replace("�)", string.Empty)
                                    .TrimStart('\0').TrimEnd('\0');
                                RenvetoLogLogic.Current.WriteLog(3, receiveResult);
                            }
                        }
                        await Task.Delay(20);//防止耗CPU
                    }
                    catch (Exception ex)
                    {
                        if (UserCenterResourse.HideOption.WriteSocketReceiveDataToFile == 1)
                        {
                            RenvetoLogLogic.Current.WriteLog(3, "Receive异常\r\n" + ex.Message);
                        }
                    }
                }
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// 开启远程Mqtt
        /// </summary>
        private static void StartRemoteMqtt()
        {
            // Retries every 2000 ms for the life of the process; an exception from one attempt is
            // dropped and the next attempt follows.
            new Thread(async () =>
            {
                while (true)
                {
                    try
                    {
                        //启动每台网关的远程Mqtt
                        await ZbGateway.StartRemoteMqtt();
                    }
                    catch { }
                    Thread.Sleep(2000);
                }
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// 供搜索时快速重搜（全部替代的新网关）
        /// </summary>
        public static void ReSearch()
        {
            // Any value other than the configured home ID makes the next CheckCanSendBroadcast
            // rebuild the list and return 2, so the next broadcast carries the home ID.
            Application.oldHomeID = "**";
        }

        /// <summary>
        /// 是否可发送广播
        /// </summary>
        private static int CheckCanSendBroadcast()
        {
            // No home yet, so nothing is sent. Setting oldHomeID to "?" makes the first real home
            // ID differ from it and forces a rebuild.
            if (string.IsNullOrEmpty(Config.Instance.HomeId))
            {
                Application.oldHomeID = "?";
                Thread.Sleep(1000);
                return 0;
            }
            if (Config.Instance.HomeId == Application.oldHomeID)//同时注意null==null--old不会转给
            {
                return 1;
            }

            // The shared list is emptied first, and the copy is then used to disconnect each old
            // gateway's local MQTT client.
            var tmpLst = new List<ZbGateway>();
            tmpLst.AddRange(ZbGateway.GateWayList);
            ZbGateway.GateWayList.Clear();
            for (int i = 0; i < tmpLst.Count; i++)
            {
                tmpLst[i]?.DisConnectLocalMqttClient("1");//及时清除老的订阅者
            }
            tmpLst.Clear();

            //查找缓存中存在的网关和分组    快速搜索
            List<string> fileList = Global.FileListByHomeId().FindAll(obj => obj.StartsWith("Gateway_"));
            // Each cached file named Gateway_ with at least three '_'-separated parts adds a
            // placeholder whose GwId is the third part, so Gateway_a_01 gives GwId 01. A
            // placeholder stays virtual until a reply with that ID arrives.
            foreach (var filePath in fileList)
            {
                var paths = filePath.Split('_');
                if (paths.Length >= (2 + 1))
                {
                    var tempGw = ZbGateway.GateWayList.Find(obj => obj != null && obj.GwId == paths[2]);
                    if (tempGw == null)
                    {
                        //查找列表没找到--添加
                        tempGw = new ZbGateway();
                        tempGw.GwId = paths[2];
                        tempGw.HomeId = Config.Instance.HomeId;
                        tempGw.IsVirtual = true;
                        ZbGateway.GateWayList.Add(tempGw);
                    }
                }
            }

            //保证  ID、列表重置oldHomeID才是个有意义的ID
            Application.oldHomeID = Config.Instance.HomeId;

            // oldHomeID is updated only after the rebuild, so 2 is returned once per change of
            // home.
            return 2;
        }


        /// <summary>
        /// Holds the single UDP client that the sender and receiver threads share.
        /// </summary>
        public static class FindGateWaySocket
        {
            public static UdpClient udpClient = null;
            /// <summary>
            /// Returns true when a client already exists. Otherwise it binds to the device's own IP
            /// on port 7624, the port the broadcasts also target, or returns false and leaves
            /// udpClient null when that IP is 127.0.0.1.
            /// </summary>
            public static bool Start()
            {
                if (udpClient != null)
                {
                    return true;
                }

                NetWiFi netWiFi = new NetWiFi();
                string strIp = netWiFi.GetIPAddress();
                if (strIp != "127.0.0.1")
                {
                    udpClient = new UdpClient(new IPEndPoint(IPAddress.Parse(strIp), 7624));
                    //5.2 udpClient有返回值   
                    //如果是指定了开启具有指定端口的 IPAddress 和 IPEndPoint 且正在使用 UDP，那么一个传出的请求将改成假定 IPAddress 是一个合法的多路广播地址。
                    //如果端口值为零，则一个端口将随机指定。 如果开启了多个连接，则应该使用 Socket.SetSocketOption 方法来设置 ReuseAddress 套接字选项。
                    udpClient.EnableBroadcast = true;

                    return true;
                }
                else
                {
                    return false;
                }
            }
            /// <summary>
            /// Errors while closing are ignored; udpClient is cleared so the next Start binds a new
            /// client.
            /// </summary>
            public static void Stop()
            {
                try
                {
                    udpClient?.Close();
                }
                catch { }

                udpClient = null;

                Console.WriteLine("BusSocket关闭成功!");
            }

            /// <summary>
            /// Sends synchronously: Start is tried first, and send failures are only logged when
            /// the socket log option is 1.
            /// </summary>
            public static void BeginSend(IPEndPoint iPEndPoint, byte[] bytes)
            {
                try
                {

                    if (!Start())
                    {
                        //5.1.4版本更改无显示问题，写文件
                        if (UserCenterResourse.HideOption.WriteSocketReceiveDataToFile == 1)
                        {
                            RenvetoLogLogic.Current.WriteLog(3, "udp New不起来");
                        }
                        return;
                    }
                    int sendLen = udpClient.Send(bytes, bytes.Length, iPEndPoint);
                    if (UserCenterResourse.HideOption.WriteSocketReceiveDataToFile == 1)
                    {
                        RenvetoLogLogic.Current.WriteLog(3, "发送长度(BeginSendTo)：" + sendLen + "  发送内容:" + Encoding.UTF8.GetString(bytes));
                    }
                }
                catch (Exception ex)
                {
                    if (UserCenterResourse.HideOption.WriteSocketReceiveDataToFile == 1)
                    {
                        RenvetoLogLogic.Current.WriteLog(3, "发送异常(BeginSendTo)\r\n" + ex.Message);
                    }
                }
            }

        }

    }
}
