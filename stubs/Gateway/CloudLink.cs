// Stand-in for the ZigBee gateway: its link to the cloud's MQTT broker (with --cloud), as a gateway keeps
// one. It asks the cloud stand-in (StandIn/GatewayMqttInfo) where the broker is and for its MacMark and AES
// key, takes the app's commands from "/ClientToZigbeeGateWay/{MacMark}/Common/#" there, and publishes its
// answers and reports on "/ZigbeeGateWayToClient/{MacMark}/Common/..." (Broker's remote way).
using System;
using System.Buffers;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using MQTTnet;
using Newtonsoft.Json.Linq;

namespace GatewayStandIn
{
    public class CloudLink
    {
        /// <summary>The app's commands through the cloud come to the broker as from this one client</summary>
        const string ClientId = "cloud";
        readonly Broker broker;
        readonly string cloudUrl, gatewayId;
        readonly IMqttClient client = new MqttClientFactory().CreateMqttClient();

        public CloudLink(Broker broker, string cloudUrl, string gatewayId)
        {
            this.broker = broker; this.cloudUrl = cloudUrl.TrimEnd('/'); this.gatewayId = gatewayId;
            client.ApplicationMessageReceivedAsync += e =>
            {
                var prefix = "/ClientToZigbeeGateWay/" + broker.MacMark + "/Common/";
                var topic = e.ApplicationMessage.Topic;
                if (topic.StartsWith(prefix)) broker.Enqueue(ClientId, topic.Substring(prefix.Length), e.ApplicationMessage.Payload.ToArray(), true);
                return Task.CompletedTask;
            };
            client.DisconnectedAsync += e =>
            {
                if (e.ClientWasConnected) { Broker.Log("cloud broker: link lost"); Task.Run(Connect); }
                return Task.CompletedTask;
            };
        }

        public void Start() => Task.Run(Connect);

        async Task Connect()
        {
            while (true)
            {
                try
                {
                    using var http = new HttpClient();
                    var answer = await http.PostAsync(cloudUrl + "/StandIn/GatewayMqttInfo", new StringContent(new JObject { ["GatewayId"] = gatewayId }.ToString(), Encoding.UTF8, "application/json"));
                    var data = JObject.Parse(await answer.Content.ReadAsStringAsync())["ResponseData"];
                    var uri = new Uri((string)data["ConnEmqDomainPort"]);
                    broker.MacMark = (string)data["MacMark"];
                    broker.RemoteKey = (string)data["AesKey"];
                    await client.ConnectAsync(new MqttClientOptionsBuilder().WithClientId((string)data["ConnEmqClientId"]).WithTcpServer(uri.Host, uri.Port)
                        .WithCleanSession(true).WithKeepAlivePeriod(TimeSpan.FromSeconds(20)).Build());
                    await client.SubscribeAsync("/ClientToZigbeeGateWay/" + broker.MacMark + "/Common/#");
                    Broker.Log($"cloud broker {uri.Host}:{uri.Port}: linked as {broker.MacMark}");
                    return;
                }
                catch (Exception ex)
                {
                    Broker.Log("cloud broker: " + ex.Message);
                    await Task.Delay(2000);
                }
            }
        }

        public void Publish(MqttApplicationMessage msg)
        {
            if (!client.IsConnected) return;
            try { client.PublishAsync(msg).Wait(); }
            catch (Exception ex) { Broker.Log("cloud broker: " + ex.Message); }
        }
    }
}
