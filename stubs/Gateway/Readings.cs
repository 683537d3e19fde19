// Stand-in for the ZigBee gateway: the readings it reports to its cloud (with --cloud), as a gateway does:
// each temperature, humidity and PM2.5 reading a sensor reports goes into the cloud's air-quality history.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayStandIn
{
    public partial class Gateway
    {
        /// <summary>The measured-value clusters the cloud keeps (temperature, humidity, PM2.5); their number is the record's DataType.</summary>
        static readonly int[] ReadingClusters = { 0x402, 0x405, 0x42A };

        void ReportReadings(Device d, Endpoint ep, List<(int, int)> changed)
        {
            if (CloudUrl == null || S.HomeId == "") return;
            foreach (var (cluster, _) in changed.Where(c => c.Item2 == 0 && ReadingClusters.Contains(c.Item1)).Distinct())
                ToCloud("StandIn/AddAirQualityRecord", new JObject
                {
                    ["HomeId"] = S.HomeId, ["GatewayId"] = Id, ["DeviceAddr"] = d.Mac, ["Epoint"] = ep.Epoint, ["DataType"] = cluster.ToString(), ["Value"] = ep.Get(cluster, 0).ToString()
                });
        }
    }
}
