// Stand-in for the app's cloud server: its MQTT broker (MQTTnet.Server, --emq tcp://HOST:PORT, by default
// the HTTP port + 1000), which EmqMqtt/GetConnMqttInfo names to the app and which the gateways connect to as
// to the cloud's broker (StandIn/GatewayMqttInfo hands a gateway its address, MacMark and AES key). It
// carries the remote topics between apps and gateways, and the cloud's pushes, published here when their
// event happens in the state. Each client is subscribed to "/ZigbeeGateWayToClient/{its client id}/#".
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Text;
using MQTTnet;
using MQTTnet.Server;
using Newtonsoft.Json.Linq;

namespace CloudServerStandIn
{
    /// <summary>What the cloud hands a gateway for the remote way: its mark in the topics and its AES key</summary>
    public class GatewayKey
    {
        public string GatewayUniqueId;
        public string MacMark;
        public string AesKey;
    }

    public static class Emq
    {
        static MqttServer server;
        static readonly ConcurrentDictionary<string, bool> connected = new ConcurrentDictionary<string, bool>();

        public static void Start(string address)
        {
            var uri = new Uri(address);
            var options = new MqttServerOptionsBuilder().WithDefaultEndpoint().WithDefaultEndpointBoundIPAddress(IPAddress.Parse(uri.Host))
                .WithDefaultEndpointBoundIPV6Address(IPAddress.None).WithDefaultEndpointPort(uri.Port).Build();
            server = new MqttServerFactory().CreateMqttServer(options);
            server.ClientConnectedAsync += async e =>
            {
                connected[e.ClientId] = true;
                Console.WriteLine("mqtt: " + e.ClientId + " connected");
                await server.SubscribeAsync(e.ClientId, new[] { new MqttTopicFilterBuilder().WithTopic("/ZigbeeGateWayToClient/" + e.ClientId + "/#").Build() });
            };
            server.ClientDisconnectedAsync += e =>
            {
                if (e.DisconnectType != MqttClientDisconnectType.Takeover) connected.TryRemove(e.ClientId, out _);
                return System.Threading.Tasks.Task.CompletedTask;
            };
            server.StartAsync().Wait();
            Console.WriteLine("mqtt broker on " + address);
        }

        /// <summary>Whether the client (a gateway connects under its id) is connected now</summary>
        public static bool Online(string clientId)
        {
            return connected.ContainsKey(clientId);
        }

        /// <summary>A push of the cloud: "/ZigbeeGateWayToClient/{to}/{what}"</summary>
        public static void Push(string to, string what, JObject data = null)
        {
            string topic = "/ZigbeeGateWayToClient/" + to + "/" + what;
            Console.WriteLine("mqtt push " + topic);
            var msg = new MqttApplicationMessageBuilder().WithTopic(topic).WithPayload(Encoding.UTF8.GetBytes((data ?? new JObject()).ToString()))
                .WithQualityOfServiceLevel(MQTTnet.Protocol.MqttQualityOfServiceLevel.AtLeastOnce).Build();
            server?.InjectApplicationMessage(new InjectedMqttApplicationMessage(msg) { SenderClientId = "cloud" });
        }

        /// <summary>A sign-in of the account: the phone signed in before is told (NotifySqueeze); the new one gets a client id of its own</summary>
        public static void SignedIn(Account acc)
        {
            if (!string.IsNullOrEmpty(acc.EmqClientId)) Push(acc.EmqClientId, "Push/NotifySqueeze");
            acc.EmqClientId = State.NewId();
            Program.S.Save();
        }

        /// <summary>A gateway was bound to the residence: each signed-in account of it re-reads the residence's gateways</summary>
        public static void GatewayBound(Home home, string gatewayId)
        {
            var guids = new List<string> { home.OwnerGuid };
            guids.AddRange(Program.S.Members.FindAll(m => m.HomeId == home.Id).ConvertAll(m => m.Guid));
            foreach (var guid in guids)
            {
                var acc = Program.S.FindGuid(guid);
                if (!string.IsNullOrEmpty(acc?.EmqClientId)) Push(acc.EmqClientId, "NotifyGateWayInfoChange", new JObject { ["GatewayUniqueId"] = gatewayId });
            }
        }

        /// <summary>The gateway's key for the remote way, made when the gateway first asks</summary>
        public static GatewayKey KeyOf(string gatewayId)
        {
            var key = Program.S.GatewayKeys.Find(k => k.GatewayUniqueId == gatewayId);
            if (key == null)
            {
                key = new GatewayKey { GatewayUniqueId = gatewayId, MacMark = State.NewId(), AesKey = State.NewId().Substring(0, 16) };
                Program.S.GatewayKeys.Add(key);
                Program.S.Save();
            }
            return key;
        }

        public static void Register()
        {
            // A gateway (the gateway stand-in started with --cloud) asks where the cloud's broker is and how it is known there.
            Program.Map("StandIn/GatewayMqttInfo", r =>
            {
                string id = r.Str("GatewayId");
                if (id == string.Empty) return Reply.Code("ParameterOrEmpty");
                var key = KeyOf(id);
                return Reply.Ok(new JObject { ["ConnEmqDomainPort"] = Program.EmqAddress, ["ConnEmqClientId"] = id, ["MacMark"] = key.MacMark, ["AesKey"] = key.AesKey });
            }, false);
        }
    }
}
