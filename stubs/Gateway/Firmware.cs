// Stand-in for the ZigBee gateway: its firmware and its devices' - the versions it runs (Linux,
// coordinator, virtual drivers), the images it downloads from the cloud into /tmp (DownloadFile, by the
// image's mark), and the upgrades it runs from them: its own (ZbGwOperation/LinuxUpgrade,
// ZbGwOperation/Upgrade, VirtualDrive/Upgrade), a device's over the air (OTA/*) and the adapter module
// of an AC gateway (pass-through). An image is a ZigBee OTA file: its header names the image type and
// the file version that the upgraded part then runs (an AC module runs the header string as its version).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace GatewayStandIn
{
    /// <summary>The firmware the gateway runs, kept across restarts.</summary>
    public class FirmwareState
    {
        public int Linux = 10100, Coordinator = 1010;
        /// <summary>its virtual drivers, as DriveCodeObj (none yet: the one it left the factory with)</summary>
        public List<JObject> Drivers;
        /// <summary>the version text of each AC gateway's adapter module (MAC -> text; none yet: the factory's)</summary>
        public Dictionary<string, string> AcModules = new Dictionary<string, string>();
    }

    /// <summary>The header of a ZigBee OTA file (null when the bytes are not one).</summary>
    public class OtaImage
    {
        public int Manufacturer, ImageType, Version, Size;
        public string Text;

        public static OtaImage Read(byte[] b)
        {
            if (b == null || b.Length < 56 || BitConverter.ToUInt32(b, 0) != 0x0BEEF11E) return null;
            return new OtaImage
            {
                Manufacturer = BitConverter.ToUInt16(b, 10), ImageType = BitConverter.ToUInt16(b, 12), Version = (int)BitConverter.ToUInt32(b, 14),
                Text = Encoding.ASCII.GetString(b, 20, 32).TrimEnd('\0'), Size = b.Length
            };
        }
    }

    public partial class Gateway
    {
        const int CoordinatorImageType = 1;
        /// <summary>/tmp: the images downloaded since the start (file name -> content)</summary>
        readonly Dictionary<string, byte[]> tmp = new Dictionary<string, byte[]>();
        /// <summary>the image set for over-the-air upgrades and the devices upgrading now (MAC)</summary>
        OtaImage otaImage;
        readonly HashSet<string> otaRunning = new HashSet<string>();
        /// <summary>an AC module's image as it comes in (MAC -> the bytes so far)</summary>
        readonly Dictionary<string, byte[]> acImages = new Dictionary<string, byte[]>();

        List<JObject> Drivers => S.Firmware.Drivers ??= new List<JObject>
        {
            new JObject { ["DriveCode"] = 1, ["DriveHwVersion"] = 1, ["DriveFwVersion"] = 10100, ["DriveImageType"] = 1, ["DriveId"] = 1 }
        };

        void RegisterFirmware()
        {
            On("VirtualDrive/CatDriveCode", r => r.Reply("VirtualDrive/CatDriveCode_Respon", new JObject { ["DriveCodeList"] = JArray.FromObject(Drivers) }));
            // Accepted (Result 0), then fetched from the cloud by its mark into /tmp: DownloadFile_Progress Status 1 while it
            // comes, 0 when it is there, 2 when the cloud has no such image.
            On("DownloadFile", r =>
            {
                string mark = (string)r.Data["DistributeMark"], name = (string)r.Data["FileName"] ?? "";
                r.Reply("DownloadFile_Respon", new JObject { ["DistributeMark"] = mark, ["Result"] = 0 });
                JObject Progress(int status, int size, int done) => Message(0, r.Command, new JObject
                {
                    ["DistributeMark"] = mark, ["Status"] = status, ["TotalSize"] = size, ["DownloadSize"] = done, ["DownloadPercent"] = size == 0 ? 0 : done * 100 / size
                });
                Task.Run(async () =>
                {
                    byte[] image = null;
                    try
                    {
                        var resp = await http.PostAsync((CloudUrl ?? "").TrimEnd('/') + "/FirmwareMana/DownloadPlatformUploadFirmware",
                            new StringContent(new JObject { ["DistributedMark"] = mark }.ToString(), Encoding.UTF8, "application/json"));
                        if (resp.Content.Headers.ContentType?.MediaType == "application/octet-stream") image = await resp.Content.ReadAsByteArrayAsync();
                    }
                    catch (Exception ex) { Broker.Log("cloud: " + ex.Message); }
                    if (image == null) { Report("DownloadFile_Progress", Progress(2, 0, 0)); return; }
                    for (int done = 0; done < image.Length; done += image.Length / 3 + 1)
                    {
                        Report("DownloadFile_Progress", Progress(1, image.Length, done));
                        await Task.Delay(200);
                    }
                    lock (sync) tmp[name] = image;
                    Report("DownloadFile_Progress", Progress(0, image.Length, image.Length));
                });
            });
            // Its own parts, from an image in /tmp (Flag 3: none such, 5: not of this part's image type): progress (Flag 2), then
            // Flag 0 once it runs the image's version. Linux answers once and restarts on the new version.
            On("ZbGwOperation/LinuxUpgrade", r =>
            {
                int fail = Check(r, LinuxImageType, out var image);
                r.Reply("ZbGwOperation/LinuxUpgrade_Respon", new JObject { ["Result"] = fail });
                if (fail == 0) S.Firmware.Linux = image.Version;
            });
            On("ZbGwOperation/Upgrade", r => Upgrade(r, "ZbGwOperation/Upgrade_Respon", CoordinatorImageType, new JObject(), v => S.Firmware.Coordinator = v));
            On("VirtualDrive/Upgrade", r =>
            {
                var driver = Drivers.FirstOrDefault(x => Int(x["DriveCode"]) == Int(r.Data["DriveCode"]));
                Upgrade(r, "VirtualDrive/Upgrade_Respon", driver == null ? -1 : Int(driver["DriveImageType"]), new JObject { ["DriveCode"] = r.Data["DriveCode"] }, v => driver["DriveFwVersion"] = v);
            });

            // A device's upgrade over the air. SetImage: the image in /tmp that devices are to take (Result 1: none such; 2: devices
            // are upgrading, listed). StartUpdate: the devices listed start (Result 1 when one has no OTA cluster or is not of the
            // image's type); each reports OTA/Schedule_Respon Status 1 with its Percent, then 2 when it runs the image's version.
            On("OTA/SetImage", r =>
            {
                if (otaRunning.Count > 0)
                {
                    r.Reply("OTA/SetImage_Respon", new JObject { ["Result"] = 2, ["DeviceList"] = new JArray(otaRunning.Select(m => new JObject { ["MacAddr"] = m, ["Epoint"] = 200 })) });
                    return;
                }
                otaImage = tmp.TryGetValue((string)r.Data["OTAImageName"] ?? "", out var b) ? OtaImage.Read(b) : null;
                r.Reply("OTA/SetImage_Respon", otaImage == null ? new JObject { ["Result"] = 1 } : new JObject
                {
                    ["Result"] = 0, ["Manufacture"] = otaImage.Manufacturer, ["ImgTypeId"] = otaImage.ImageType, ["FileVersion"] = otaImage.Version, ["FileSize"] = otaImage.Size
                });
            });
            On("OTA/StartUpdate", r =>
            {
                var image = otaImage;
                var devices = (r.Data["DeviceList"] as JArray ?? new JArray()).Select(x => S.Devices.FirstOrDefault(d => d.Mac == (string)x["MacAddr"])).ToList();
                if (image == null || devices.Count == 0 || devices.Any(d => d == null || d.ImgTypeId != image.ImageType || !d.Endpoints.Any(e => e.In.Contains(0x19) || e.Out.Contains(0x19))))
                {
                    r.Reply("OTA/StartUpdate_Respon", new JObject { ["Result"] = 1 });
                    return;
                }
                r.Reply("OTA/StartUpdate_Respon", new JObject { ["Result"] = 0, ["DeviceList"] = new JArray(devices.Select(d => new JObject { ["MacAddr"] = d.Mac, ["DeviceName"] = d.MacName, ["Epoint"] = 200 })) });
                foreach (var d in devices)
                {
                    otaRunning.Add(d.Mac);
                    JObject Schedule(int status, int percent)
                    {
                        var msg = Message(0x19, 0, new JObject { ["Status"] = status, ["Percent"] = percent });
                        msg["DeviceAddr"] = d.Mac;
                        msg["Epoint"] = 200;
                        return msg;
                    }
                    Task.Run(async () =>
                    {
                        for (int percent = 0; percent < 100; percent += 40)
                        {
                            lock (sync) if (!otaRunning.Contains(d.Mac)) return;
                            Report("OTA/Schedule_Respon", Schedule(1, percent));
                            await Task.Delay(300);
                        }
                        lock (sync)
                        {
                            if (!otaRunning.Remove(d.Mac)) return;
                            d.ImgVersion = image.Version;
                        }
                        Save();
                        Report("OTA/Schedule_Respon", Schedule(2, 100));
                    });
                }
            });
            On("OTA/KillUpdate", r =>
            {
                otaRunning.Remove(r.Addr);
                r.Reply("OTA/KillUpdate_Respon", new JObject { ["Result"] = 0 });
            });
        }

        /// <summary>The image that the request names (ImageName, in /tmp) when it is of the given type: 0; else 3 (none such) or 5 (another type).</summary>
        int Check(Request r, int type, out OtaImage image)
        {
            image = tmp.TryGetValue((string)r.Data["ImageName"] ?? "", out var b) ? OtaImage.Read(b) : null;
            return image == null ? 3 : image.ImageType != type ? 5 : 0;
        }

        /// <summary>A part's upgrade from the image the request names: reports on the topic (Flag, Percent and the given fields).</summary>
        void Upgrade(Request r, string topic, int type, JObject fields, Action<int> install)
        {
            JObject Flag(int flag, int percent)
            {
                var data = (JObject)fields.DeepClone();
                data["Flag"] = flag;
                data["Percent"] = percent;
                return Message(0, r.Command, data);
            }
            int fail = Check(r, type, out var image);
            if (fail != 0) { Report(topic, Flag(fail, 0)); return; }
            Task.Run(async () =>
            {
                foreach (int percent in new[] { 0, 50 })
                {
                    Report(topic, Flag(2, percent));
                    await Task.Delay(300);
                }
                lock (sync) install(image.Version);
                Save();
                Report(topic, Flag(0, 100));
            });
        }

        /// <summary>
        /// An AC gateway's adapter module, over pass-through (frames: length, command little-endian, 01, data length, data). Its
        /// version (0x0258 -> 0x0259: status, 35 bytes of text); an upgrade announced (0x025A, the image's size at the end ->
        /// 0x025B status 0); then the module asks for the image 64 bytes at a time (0x025C: where the piece ends, 4 bytes
        /// little-endian, and its length) as the pieces come (0x025D), says when it has them all (0x025E), and runs the image
        /// when told the transfer finished (0x025F 00): its version is then the image's header string. False for other frames.
        /// </summary>
        bool AcModule(Request r, Device d, string pass)
        {
            void Send(string hex) => r.Reply("ZbDataPassthrough", new JObject { ["PassData"] = hex }, null, new JObject { ["DeviceAddr"] = d.Mac, ["Epoint"] = r.Ep });
            static string LittleEndian(int v) => string.Concat(BitConverter.GetBytes(v).Select(x => x.ToString("X2")));
            static int FromLittleEndian(string hex) => BitConverter.ToInt32(Convert.FromHexString(hex), 0);
            void Ask(int from, int size) => Send("09" + "5c02" + "01" + "05" + LittleEndian(from + Math.Min(64, size - from)) + Math.Min(64, size - from).ToString("X2"));
            switch ((pass.Substring(4, 2) + pass.Substring(2, 2)).ToUpperInvariant())
            {
                case "0258":
                    S.Firmware.AcModules.TryGetValue(d.Mac, out var version);
                    Send("28" + "5902" + "01" + "24" + "00" + Convert.ToHexString(Encoding.ASCII.GetBytes((version ?? "IRACC_V1").PadRight(35, '\0'))));
                    return true;
                case "025A":
                    int size = FromLittleEndian(pass.Substring(pass.Length - 8));
                    acImages[d.Mac] = new byte[size];
                    Send("05" + "5b02" + "01" + "01" + "00");
                    Ask(0, size);
                    return true;
                case "025D":
                    if (!acImages.TryGetValue(d.Mac, out var image)) return true;
                    int n = Convert.ToInt32(pass.Substring(20, 2), 16), end = FromLittleEndian(pass.Substring(12, 8));
                    var piece = Convert.FromHexString(pass.Substring(22));
                    if (end - n < 0 || end - n + piece.Length > image.Length) return true;
                    piece.CopyTo(image, end - n);
                    if (end < image.Length) Ask(end, image.Length);
                    else Send("05" + "5e02" + "01" + "01" + "00");
                    return true;
                case "025F":
                    if (acImages.Remove(d.Mac, out var got) && pass.EndsWith("00") && OtaImage.Read(got) is OtaImage header) S.Firmware.AcModules[d.Mac] = header.Text;
                    return true;
            }
            return false;
        }
    }
}
