// Stand-in for the ZigBee gateway: its MQTT broker (MQTTnet.Server), the key exchange and the
// encrypted link. The app connects without subscribing, so the broker subscribes each client to
// "{GwId}/#" itself; every answer is sent to one client, encrypted with that client's AES key.
using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet;
using MQTTnet.Packets;
using MQTTnet.Server;

namespace GatewayStandIn
{
    public class Broker
    {
        readonly Gateway gw;
        MqttServer server;
        /// <summary>client id -> AES key given by SendAESKey ("" = plain text)</summary>
        readonly ConcurrentDictionary<string, string> keys = new ConcurrentDictionary<string, string>();
        const string GatewaySender = "gateway>";
        readonly System.Collections.Generic.Dictionary<string, Task> queues = new System.Collections.Generic.Dictionary<string, Task>();

        /// <summary>
        /// The remote way (as through the cloud's broker): commands on "/ClientToZigbeeGateWay/{MacMark}/Common/{topic}",
        /// answers on "/ZigbeeGateWayToClient/{MacMark}/Common/{topic}", AES with the key the cloud hands the app
        /// for this gateway. Off while RemoteKey is null.
        /// </summary>
        public string MacMark, RemoteKey;
        readonly ConcurrentDictionary<string, bool> remoteClients = new ConcurrentDictionary<string, bool>();
        /// <summary>The link to the cloud's broker (--cloud), where the remote way also goes; null: none.</summary>
        public CloudLink Cloud;

        public Broker(Gateway gateway) { gw = gateway; MacMark = gateway.Id; }

        public async Task StartAsync(IPAddress ip)
        {
            var options = new MqttServerOptionsBuilder().WithDefaultEndpoint()
                .WithDefaultEndpointBoundIPAddress(ip).WithDefaultEndpointBoundIPV6Address(IPAddress.None).WithDefaultEndpointPort(1883).Build();
            server = new MqttServerFactory().CreateMqttServer(options);
            server.ClientConnectedAsync += async e =>
            {
                keys[e.ClientId] = "";
                Log($"client {e.ClientId} connected from {e.RemoteEndPoint}");
                await server.SubscribeAsync(e.ClientId, new[] { new MqttTopicFilterBuilder().WithTopic(gw.Id + "/#").Build() });
            };
            server.ClientDisconnectedAsync += e =>
            {
                // A reconnect under the same client id takes the session over; its key was already reset.
                if (e.DisconnectType != MqttClientDisconnectType.Takeover) { keys.TryRemove(e.ClientId, out _); remoteClients.TryRemove(e.ClientId, out _); }
                Log($"client {e.ClientId} disconnected ({e.DisconnectType})");
                return Task.CompletedTask;
            };
            // A message the gateway sends is meant for one client only (its payload is encrypted for it).
            server.InterceptingClientEnqueueAsync += e =>
            {
                if (e.SenderClientId != null && e.SenderClientId.StartsWith(GatewaySender))
                {
                    e.AcceptEnqueue = e.SenderClientId == GatewaySender + e.ReceiverClientId;
                }
                return Task.CompletedTask;
            };
            server.InterceptingPublishAsync += e =>
            {
                if (e.ClientId == null || e.ClientId.StartsWith(GatewaySender)) return Task.CompletedTask;
                var topic = e.ApplicationMessage.Topic;
                var remoteIn = "/ClientToZigbeeGateWay/" + MacMark + "/Common/";
                bool remote = RemoteKey != null && topic.StartsWith(remoteIn);
                if (!remote && (topic.StartsWith("/") || topic.StartsWith(gw.Id + "/"))) return Task.CompletedTask;   // not for the gateway: passes on
                e.ProcessPublish = false;                                        // a command for the gateway, not for other clients
                if (remote) topic = topic.Substring(remoteIn.Length);
                Enqueue(e.ClientId, topic, e.ApplicationMessage.Payload.ToArray(), remote);
                return Task.CompletedTask;
            };
            await server.StartAsync();
            Log($"MQTT broker on {ip}:1883");
        }

        /// <summary>A command for the gateway: one client's commands are carried out in the order they came.</summary>
        public void Enqueue(string clientId, string topic, byte[] payload, bool remote)
        {
            if (remote) remoteClients[clientId] = true;
            lock (queues) queues[clientId] = (queues.TryGetValue(clientId, out var last) ? last : Task.CompletedTask).ContinueWith(_ => Receive(clientId, topic, payload, remote));
        }

        void Receive(string clientId, string topic, byte[] payload, bool remote)
        {
            string text;
            keys.TryGetValue(clientId, out var key);
            if (remote) key = payload.Length > 1 && payload[0] == '{' && payload[^1] == '}' ? "" : RemoteKey;
            if (topic == "SendAESKey" && !remote)
            {
                text = Encoding.UTF8.GetString(payload);
            }
            else if (!string.IsNullOrEmpty(key) && topic != "FileTransfer/SendFile")
            {
                try { text = Encoding.UTF8.GetString(Aes(payload, key, false)); }
                catch (CryptographicException) { text = Encoding.UTF8.GetString(payload); }
            }
            else
            {
                text = Encoding.UTF8.GetString(payload);
            }
            var req = new Request(this, clientId, topic, text, payload);
            try
            {
                if (topic == "SendAESKey") { KeyExchange(req); return; }
                gw.Handle(req);
            }
            catch (Exception ex)
            {
                Log($"{topic}: {ex.Message}");
                req.Reply("Error_Respon", new Newtonsoft.Json.Linq.JObject { ["Error"] = 1 });
            }
        }

        /// <summary>SendAESKey: Data.AesKey is the app's password encrypted with the public key of the search reply; empty clears it.</summary>
        void KeyExchange(Request req)
        {
            var rsaText = (string)req.Data?["AesKey"] ?? "";
            int result = 0;
            string key = "";
            if (rsaText != "")
            {
                try { key = Encoding.UTF8.GetString(gw.Rsa.Decrypt(Convert.FromBase64String(rsaText), RSAEncryptionPadding.Pkcs1)); }
                catch (Exception) { result = 1; }
            }
            // The key is in force from the next message on; this answer still goes in plain text.
            if (result == 0) keys[req.ClientId] = key;
            req.Reply("SendAESKey_Respon", new Newtonsoft.Json.Linq.JObject { ["Result"] = result }, 100);
            Log($"client {req.ClientId}: " + (result == 0 ? (key == "" ? "key cleared" : "AES key in force") : "key not readable"));
        }

        /// <summary>Sends to one client, encrypted with its key unless told not to.</summary>
        public void SendTo(string clientId, string topic, byte[] payload, bool plain = false)
        {
            if (remoteClients.ContainsKey(clientId)) { SendRemote(topic, payload); return; }
            keys.TryGetValue(clientId, out var key);
            if (!plain && !string.IsNullOrEmpty(key)) payload = Aes(payload, key, true);
            var msg = new MqttApplicationMessageBuilder().WithTopic(gw.Id + "/" + topic).WithPayload(payload)
                .WithQualityOfServiceLevel(MQTTnet.Protocol.MqttQualityOfServiceLevel.AtLeastOnce).Build();
            server.InjectApplicationMessage(new InjectedMqttApplicationMessage(msg) { SenderClientId = GatewaySender + clientId }).Wait();
        }

        /// <summary>The remote way: to every subscriber of the gateway's remote topics.</summary>
        void SendRemote(string topic, byte[] payload)
        {
            var msg = new MqttApplicationMessageBuilder().WithTopic("/ZigbeeGateWayToClient/" + MacMark + "/Common/" + topic)
                .WithPayload(Aes(payload, RemoteKey, true)).WithQualityOfServiceLevel(MQTTnet.Protocol.MqttQualityOfServiceLevel.AtLeastOnce).Build();
            server.InjectApplicationMessage(new InjectedMqttApplicationMessage(msg) { SenderClientId = "remote" }).Wait();
            Cloud?.Publish(msg);
        }

        /// <summary>A report goes to every connected client.</summary>
        public void SendAll(string topic, byte[] payload)
        {
            foreach (var id in keys.Keys.ToList()) if (!remoteClients.ContainsKey(id)) SendTo(id, topic, payload);
            if (RemoteKey != null && (!remoteClients.IsEmpty || Cloud != null)) SendRemote(topic, payload);
        }

        /// <summary>AES-CBC, PKCS7, key = UTF-8 bytes of the key text, IV = its first 16 bytes (as ZigBee.Common.SecuritySet).</summary>
        public static byte[] Aes(byte[] data, string key, bool encrypt)
        {
            using var aes = System.Security.Cryptography.Aes.Create();
            var k = Encoding.UTF8.GetBytes(key);
            aes.Key = k;
            var iv = new byte[16];
            Array.Copy(k, iv, Math.Min(16, k.Length));
            return encrypt ? aes.EncryptCbc(data, iv, PaddingMode.PKCS7) : aes.DecryptCbc(data, iv, PaddingMode.PKCS7);
        }

        public static void Log(string text) => Console.WriteLine($"[{DateTime.Now:HH:mm:ss}] {text}");
    }
}
