// Stand-in for the app's cloud server: what the real cloud gets from elsewhere about firmware, a published
// image (the app, a gateway's Linux, coordinator or virtual driver, a device's image), taken through
// StandIn/AddFirmware into the firmware table that FirmwareMana/* answers from (Others.cs).
using System;
using System.IO;
using System.Text;

namespace CloudServerStandIn
{
    public static class Firmwares
    {
        public static void Register()
        {
            // Name, FirmwareVersion, HardwareVersion, DeviceType (the image type), FirmwareManaFirstType (1 gateway, 2 device),
            // FirmwareManaSecondType (a gateway's 0 Linux, 1 coordinator, 2 virtual driver), Remarks (the changes, one a line),
            // Content (the image, base64); answers the image's mark (DistributedMark).
            Program.Map("StandIn/AddFirmware", r =>
            {
                if (r.Str("Name") == string.Empty || r.Str("FirmwareVersion") == string.Empty) return Reply.Code("ParameterOrEmpty");
                var f = new Firmware
                {
                    Name = r.Str("Name"), FirmwareVersion = r.Str("FirmwareVersion"), HardwareVersion = r.Str("HardwareVersion"), DeviceType = r.Str("DeviceType"),
                    FirmwareManaFirstType = r.Int("FirmwareManaFirstType", 1), Remarks = r.Str("Remarks"), DistributedMark = State.NewId(), CreatedOnUtc = State.Now()
                };
                f.FirmwareManaSecondType = r.Tok("FirmwareManaSecondType") == null ? (int?)null : r.Int("FirmwareManaSecondType", 0);
                f.Content = r.Str("Content") != string.Empty ? r.Str("Content") : Convert.ToBase64String(Image(f));
                return Accounts.Change(() => Program.S.Firmwares.Add(f), f.DistributedMark);
            }, false);
        }

        /// <summary>
        /// The image when none is given, as the maker builds one: a ZigBee OTA file header (image type DeviceType, file version
        /// FirmwareVersion, header string the name without its extension, total size) and a kilobyte of body.
        /// </summary>
        static byte[] Image(Firmware f)
        {
            var image = new byte[56 + 1024];
            BitConverter.GetBytes(0x0BEEF11Eu).CopyTo(image, 0);
            BitConverter.GetBytes((ushort)0x0100).CopyTo(image, 4);
            BitConverter.GetBytes((ushort)56).CopyTo(image, 6);
            ushort.TryParse(f.DeviceType, out ushort type);
            BitConverter.GetBytes(type).CopyTo(image, 12);
            uint.TryParse(f.FirmwareVersion, out uint version);
            BitConverter.GetBytes(version).CopyTo(image, 14);
            var text = Encoding.ASCII.GetBytes(Path.GetFileNameWithoutExtension(f.Name));
            Array.Copy(text, 0, image, 20, Math.Min(32, text.Length));
            BitConverter.GetBytes(image.Length).CopyTo(image, 52);
            return image;
        }
    }
}
