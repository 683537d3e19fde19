using System;
using System.IO;
using System.Net.Http;
using System.Text;
using Xunit;
using R = Shared.R.MyInternationalizationString;

namespace Home.Tests
{
    /// <summary>
    /// Updates offered from the images the maker publishes to the cloud (put in through its StandIn path, as the
    /// real cloud gets them from elsewhere): the gateway's own firmware, a device's, the AC gateway's module, the app.
    /// </summary>
    public class FirmwareTests
    {
        [Fact]
        public void UpdateTheGatewayFirmware()
        {
            using (var s = new Stack(gateway: true))
            {
                s.Register("13800009401", "abc12345");
                string name = s.AddGateway();
                // The gateway runs Linux 1.01.00 (image type 6) and coordinator 0.10.10 (image type 1), both hardware 1.
                Publish(s, "{\"Name\":\"Linux_V1.02.00.bin\",\"FirmwareVersion\":\"10200\",\"HardwareVersion\":\"1\",\"DeviceType\":\"6\",\"FirmwareManaFirstType\":1,\"FirmwareManaSecondType\":0}");
                Publish(s, "{\"Name\":\"Coordinator_V0.10.20.bin\",\"FirmwareVersion\":\"1020\",\"HardwareVersion\":\"1\",\"DeviceType\":\"1\",\"FirmwareManaFirstType\":1,\"FirmwareManaSecondType\":1}");
                s.Tap(Stack.Text(R.Me));
                s.Tap(Stack.Text(R.uDevice));
                s.Tap(Stack.Text(R.uGatewayManagement));
                s.WaitFor(name + "(" + Stack.Text(R.uMainGateway) + ")");
                s.Tap(name + "(" + Stack.Text(R.uMainGateway) + ")");
                s.Tap(Stack.Text(R.uFirmwareUpdate));
                s.WaitFor(Stack.Text(R.uLevelUp));
                Assert.True(s.Shows(Version("1.02.00")) && s.Shows(Version("0.10.20")), string.Join("\n", s.Screen));
                // The gateway fetches both images and installs them; the app waits two minutes for Linux to restart.
                s.Tap(Stack.Text(R.uLevelUp));
                s.WaitFor(Stack.Text(R.uGatewayUpdateSuccess), 200);
                s.WaitFor(Stack.Text(R.uNothing));
                s.Tap("Linux");
                s.WaitFor(Version("1.02.00"));
                s.Send("back");
                s.Tap(Stack.Text(R.uCoordinator));
                s.WaitFor(Version("0.10.20"));
            }
        }

        [Fact]
        public void UpdateADeviceFirmware()
        {
            using (var s = new Stack(gateway: true))
            {
                // The door lock runs image 0.00.01 of type 2800, hardware 2800; its OTA endpoint takes the new one.
                OpenDevice(s, "13800009403", "{\"Name\":\"DoorLock_V0.00.02.ota\",\"FirmwareVersion\":\"2\",\"HardwareVersion\":\"2800\",\"DeviceType\":\"2800\",\"FirmwareManaFirstType\":2}", "Door lock");
                // The settings page marks the firmware row once it has found the newer image.
                s.WaitFor("<Item/NewVersion.png>");
                s.Tap(Stack.Text(R.uFirmwareUpdate));
                s.WaitFor(Version("0.00.02"));
                s.Tap(Stack.Text(R.uLevelUp));
                s.WaitFor(Stack.Text(R.uDeviceUpdateSuccess), 60);
                s.WaitFor(Stack.Text(R.uNothing));
                Assert.True(s.Shows(Version("0.00.02")), string.Join("\n", s.Screen));
            }
        }

        [Fact]
        public void UpdateTheAirConditionerModule()
        {
            using (var s = new Stack(gateway: true))
            {
                // A module image for the AC gateway (hardware and image type 3600); the module takes its version from the header.
                OpenDevice(s, "13800009404", "{\"Name\":\"IRACC_DAK_V2.bin\",\"FirmwareVersion\":\"2\",\"HardwareVersion\":\"3600\",\"DeviceType\":\"3600\",\"FirmwareManaFirstType\":2}", "Air conditioner gateway");
                s.WaitFor("IRACC_V1");
                s.Tap(Stack.Text(R.uFirmwareUpdate));
                s.Tap(Stack.Text(R.uAirConditioningModule));
                s.WaitFor(Stack.Text(R.uLevelUp));
                s.Tap("<NormalSelectControl>");
                s.Tap(Stack.Text(R.uLevelUp));
                s.WaitFor(Stack.Text(R.uDeviceUpdateSuccess), 60);
                s.Send("back");
                s.WaitFor("IRACC_DAK_V2");
            }
        }

        [Fact]
        public void UpdateTheApp()
        {
            using (var s = new Stack())
            {
                s.Register("13800009402", "abc12345");
                string apk = Convert.ToBase64String(Encoding.UTF8.GetBytes("the new app"));
                Publish(s, "{\"Name\":\"ZigbeeApp\",\"FirmwareVersion\":\"1.1.0121020102\",\"Content\":\"" + apk + "\"}");
                s.Tap(Stack.Text(R.Me));
                s.Tap(Stack.Text(R.uAboutMe));
                s.WaitFor(Stack.Text(R.Update));
                s.Tap(Stack.Text(R.Update));
                // The download ends with home.apk holding the published content (the progress text may be gone by then).
                string file = Path.Combine(s.Data, "home.apk");
                s.Until(() => File.Exists(file) && File.ReadAllText(file) == "the new app");
            }
        }

        /// <summary>From the start: a new account adds the gateway, the image is published, the device's settings page opens.</summary>
        static void OpenDevice(Stack s, string phone, string image, string device)
        {
            s.Register(phone, "abc12345");
            s.AddGateway();
            Publish(s, image);
            s.Tap(Stack.Text(R.Me));
            s.Tap(Stack.Text(R.uDevice));
            s.WaitFor(device);
            s.Tap(device);
        }

        /// <summary>An image published to the cloud (StandIn/AddFirmware; without Content the cloud makes it from the header fields).</summary>
        static void Publish(Stack s, string json)
        {
            using (var http = new HttpClient())
            {
                var reply = http.PostAsync(s.Server + "/StandIn/AddFirmware", new StringContent(json, Encoding.UTF8, "application/json")).Result;
                Assert.Contains("\"Success\"", reply.Content.ReadAsStringAsync().Result);
            }
        }

        static string Version(string version) => Stack.Text(R.uVersionAbbreviation) + version;
    }
}
