using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using S = Shared.R.MyInternationalizationString;

// Each test runs a whole program (three processes): two at a time keep a small machine from timing out.
[assembly: CollectionBehavior(MaxParallelThreads = 2)]

namespace Home.Tests
{
    /// <summary>
    /// Test helper: the program as stubs/start runs it, on fresh data: the cloud stand-in, the gateway
    /// stand-in (when asked for) and the phone (stubs/AndroidHost), each its own process, the phone
    /// driven through its text screen. Each stack has its own loopback addresses, so stacks run side by side.
    /// </summary>
    public sealed class Stack : IDisposable
    {
        static int next;
        readonly List<Process> processes = new List<Process>();
        readonly List<string> cloudOutput = new List<string>();
        readonly List<string> gatewayOutput = new List<string>();
        Process phone;
        Process gateway;

        public string Data { get; } = Path.Combine(Path.GetTempPath(), "home-test-" + Guid.NewGuid().ToString("N"));
        public string Server { get; }
        public string GatewayIp { get; }
        public string SecondGatewayIp { get; }
        /// <summary>The last screen the phone showed.</summary>
        public List<string> Screen { get; private set; }

        public Stack(bool gateway = false, params string[] gatewayArgs) : this(gateway ? 1 : 0, gatewayArgs) { }

        /// <summary>
        /// With 2 gateways the home network has a second gateway's address (SecondGatewayIp) too, which the
        /// phone's search reaches in turn with the first's; its stand-in starts at SecondGateway.
        /// </summary>
        public Stack(int gateways, params string[] gatewayArgs)
        {
            Directory.CreateDirectory(Data);
            int n = Interlocked.Increment(ref next);
            int port = FreePort();
            Server = "http://127.0.0.1:" + port;
            // The cloud's MQTT broker gets a free port of its own too.
            var cloud = Start("CloudServer", "--urls", Server, "--data", Path.Combine(Data, "cloud.json"), "--emq", "tcp://127.0.0.1:" + FreePort());
            cloud.OutputDataReceived += (s, e) => { if (e.Data != null) lock (cloudOutput) cloudOutput.Add(e.Data); };
            cloud.BeginOutputReadLine();
            WaitUntil(() => { try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; } }, 20);
            // The app takes 127.0.0.1 for "no Wi-Fi"; the phone and its gateway get loopback addresses of their own.
            // (The third byte follows the test process, so that test runs side by side don't share addresses.)
            string phoneIp = "127.1." + Environment.ProcessId % 250 + "." + n;
            GatewayIp = "127.2." + Environment.ProcessId % 250 + "." + n;
            SecondGatewayIp = "127.3." + Environment.ProcessId % 250 + "." + n;
            if (gateways > 0)
            {
                this.gateway = Start("Gateway", new[] { "--ip", GatewayIp, "--state", Path.Combine(Data, "gateway.json"), "--cloud", Server }.Concat(gatewayArgs).ToArray());
                this.gateway.OutputDataReceived += (s, e) => { if (e.Data != null) lock (gatewayOutput) gatewayOutput.Add(e.Data); };
                this.gateway.BeginOutputReadLine();
            }
            phone = Start("AndroidHost", "--server", Server, "--data", Data, "--ip", phoneIp, "--broadcast", gateways > 1 ? GatewayIp + "," + SecondGatewayIp : GatewayIp);
            Screen = ReadScreen();
        }

        /// <summary>A second phone, on fresh data and an address of its own, using the cloud and home network of another stack.</summary>
        public Stack(Stack cloud)
        {
            Directory.CreateDirectory(Data);
            int n = Interlocked.Increment(ref next);
            Server = cloud.Server;
            GatewayIp = cloud.GatewayIp;
            phone = Start("AndroidHost", "--server", Server, "--data", Data, "--ip", "127.1." + Environment.ProcessId % 250 + "." + n, "--broadcast", GatewayIp);
            Screen = ReadScreen();
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        Process Start(string program, params string[] args)
        {
            var info = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = false,
                UseShellExecute = false,
            };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, program + ".dll"));
            foreach (var arg in args)
                info.ArgumentList.Add(arg);
            var process = Process.Start(info);
            processes.Add(process);
            return process;
        }

        List<string> ReadScreen()
        {
            var lines = new List<string>();
            var read = phone.StandardOutput.ReadLineAsync();
            while (read.Wait(TimeSpan.FromSeconds(60)) && read.Result != null && read.Result.Length > 0)
            {
                if (!read.Result.StartsWith("> "))
                    lines.Add(read.Result);
                read = phone.StandardOutput.ReadLineAsync();
            }
            Assert.True(lines.Count > 0, "the phone showed no screen");
            return lines;
        }

        /// <summary>Sends one host command (tap N, type N TEXT, back, wait S) and returns the screen after it.</summary>
        public List<string> Send(string command)
        {
            phone.StandardInput.WriteLine(command);
            phone.StandardInput.Flush();
            return Screen = ReadScreen();
        }

        /// <summary>
        /// The number of the view on the screen whose text is the given text (or, for an input, its hint); the
        /// app runs on a while (at most 10 seconds) until the screen shows it.
        /// </summary>
        public int Find(string text)
        {
            WaitFor(text, 10);
            return int.Parse(Screen.First(l => l.EndsWith(" " + text) || l.Contains("(" + text + ")")).Trim().Split('.')[0]);
        }

        public bool Shows(string text)
        {
            return Screen.Any(l => l.EndsWith(" " + text) || l.Contains("(" + text + ")"));
        }

        public List<string> Tap(string text) => Send("tap " + Find(text));

        public List<string> Type(string text, string value) => Send("type " + Find(text) + " " + value);

        /// <summary>Turns the wheels of the first picker on the screen to the items.</summary>
        public List<string> Pick(string items) => Send("pick " + Screen.First(l => l.Contains("[picker]")).Trim().Split('.')[0] + " " + items);

        /// <summary>Waits (the app's UI runs meanwhile) until the screen shows the text; at most the given seconds.</summary>
        public void WaitFor(string text, double seconds = 15)
        {
            var watch = Stopwatch.StartNew();
            while (!Shows(text) && watch.Elapsed.TotalSeconds < seconds)
                Send("wait 0.5");
            Assert.True(Shows(text), "'" + text + "' did not show:\n" + string.Join("\n", Screen));
        }

        /// <summary>The last verification code that the cloud printed for the account.</summary>
        public string VerificationCode(string account)
        {
            string code = null;
            WaitUntil(() =>
            {
                lock (cloudOutput)
                    code = cloudOutput.LastOrDefault(l => l.Contains("VERIFICATION CODE for " + account + ":"))?.Split(':').Last().Trim();
                return code != null;
            }, 10);
            return code;
        }

        public static string Text(int id) => Shared.Language.StringByID(id);

        /// <summary>A line to the gateway stand-in's console (e.g. "alarm MAC EP 1", "lockuser MAC TYPE ID PIN"): what a device does by hand.</summary>
        public void Gateway(string command)
        {
            gateway.StandardInput.WriteLine(command);
            gateway.StandardInput.Flush();
        }

        /// <summary>
        /// Registers the phone number through the sign-in form's Register page, with the code from the cloud
        /// (returned); the app signs in by itself and the home page shows (see Home).
        /// </summary>
        public string Register(string phone, string password)
        {
            Agree();
            Tap(Text(S.Register));
            Type(Text(S.PleaseInputPhoneNum), phone);
            Type(Text(S.PleaseInputPWD), password);
            Type(Text(S.PleaseComfirePWD), password);
            Tap(Text(S.SendVerificationCode));
            WaitFor(Text(S.Confrim));
            Tap(Text(S.Confrim));
            string code = VerificationCode(phone);
            Type(Text(S.PleaseInputVerificationCode), code);
            // The title of the form says Register too: tap the button, the last one.
            Send("tap " + Screen.Last(l => l.EndsWith(" " + Text(S.Register))).Trim().Split('.')[0]);
            Home();
            return code;
        }

        /// <summary>Waits for the home page of an account with no gateway, closing the app's first-run notice and guides.</summary>
        public void Home()
        {
            for (int i = 0; i < 60 && !Shows(Text(S.NewAccountNeedBingGW)); i++)
            {
                if (Shows(Text(S.uWell)))
                    Tap(Text(S.uWell));
                else if (Shows(Text(S.IKnow)))
                    Tap(Text(S.IKnow));
                else
                    Send("wait 0.5");
            }
            WaitFor(Text(S.NewAccountNeedBingGW), 0);
        }

        /// <summary>
        /// From the home page of an account with no gateway: adds the gateway that the search finds (the wired
        /// gateway's screens; the residence has no location, the tip is passed by) and goes back to the home page.
        /// Returns the gateway's name.
        /// </summary>
        public string AddGateway()
        {
            Tap(Text(S.AddSmartGW));
            string name = "ZigBee Gateway " + GatewayIp.Split('.').Last();
            SearchWired(name);
            BindFound(name);
            Tap(Text(S.uGobackToHomePage));
            return name;
        }

        /// <summary>
        /// From the add-gateway menu: searches on the wired gateway's screens (the residence has no location,
        /// the tip is passed by) until the list marks the named gateway as new (a gateway of no residence).
        /// </summary>
        public void SearchWired(string name)
        {
            OpenAddPages(Text(S.uWiredGateway));
            WaitFor(name + Text(S.uNewTip1), 30);
        }

        /// <summary>
        /// From the home page: makes a room of the residence and puts the device in it on the device's
        /// settings page; leaves the Me page showing.
        /// </summary>
        public void PutInRoom(string device, string room)
        {
            NewRoom(room);
            MoveToRoom(device, room);
        }

        /// <summary>From a page with the navigation bar: opens the device's control card from its room on the Category page.</summary>
        public void OpenCard(string room, string device)
        {
            Tap(Text(S.Category));
            Tap(room);
            Tap(Text(S.uFunction));
            WaitFor(device);
            Tap(device);
        }

        /// <summary>
        /// From the home page: registers the account straight with the cloud and adds it as a member by its
        /// account (Me, members); leaves the member list showing.
        /// </summary>
        public void AddMember(string account, string password)
        {
            RegisterInCloud(account, password);
            Tap(Text(S.Me));
            Tap(Text(S.uMember));
            Tap("<Item/Add.png>");
            Tap(Text(S.uInputAccount));
            Type(Text(S.uPleaseInputAddMemberId), account);
            Tap(Text(S.uNextway));
            WaitFor(Text(S.uConfirmAdd));
            Tap(Text(S.uConfirmAdd));
            WaitFor(Text(S.uAddMemberSuccess));
        }

        /// <summary>A request straight to the cloud, as another phone or the cloud's own side makes it; the cloud answers Success.</summary>
        public void Post(string path, string json)
        {
            using (var http = new HttpClient())
            {
                var reply = http.PostAsync(Server + "/" + path, new StringContent(json, Encoding.UTF8, "application/json")).Result;
                Assert.Contains("\"Success\"", reply.Content.ReadAsStringAsync().Result);
            }
        }

        /// <summary>Signs in on the sign-in form.</summary>
        public void SignIn(string account, string password)
        {
            Agree();
            Type(Text(S.PleaseInputPhoneNum), account);
            Type(Text(S.PleaseInputPWD), password);
            Tap(Text(S.Login));
        }

        /// <summary>The tests' picture, which the photo command gives the camera or the album.</summary>
        public static string Photo { get; } = Path.Combine(AppContext.BaseDirectory, "Photo.png");

        /// <summary>The home's own copy (not the auto-backup's below it) of the phone's file matching the pattern that holds the name; null for none.</summary>
        public string HomeFile(string pattern, string name) =>
            Directory.GetFiles(Data, pattern, SearchOption.AllDirectories).OrderBy(f => f.Length).FirstOrDefault(f => File.ReadAllText(f).Contains("\"" + name + "\""));

        /// <summary>The state a stand-in keeps in the stack's data folder (read again while it is being written).</summary>
        public JObject State(string file)
        {
            for (int i = 0; ; i++)
            {
                try { return JObject.Parse(File.ReadAllText(Path.Combine(Data, file))); }
                catch (Exception e) when ((e is IOException || e is JsonException) && i < 20) { Thread.Sleep(100); }
            }
        }

        /// <summary>The on/off light's on/off attribute in the gateway's kept state.</summary>
        public int LightOn() => (int)((JArray)State("gateway.json")["Devices"]).First(d => (string)d["Mac"] == "00124B00AA000001")["Endpoints"][0]["Attributes"]["6/0"];

        /// <summary>Ticks the privacy policy on the sign-in form (each new form asks again).</summary>
        public void Agree()
        {
            Tap("<Item/Check1.png>");
        }

        /// <summary>Waits (the app runs meanwhile) until the screen or a stand-in's state is as asked; at most 15 seconds.</summary>
        public void Until(Func<bool> done)
        {
            for (int i = 0; i < 30 && !done(); i++)
                Send("wait 0.5");
            Assert.True(done(), string.Join("\n", Screen));
        }

        /// <summary>
        /// Waits (the app runs meanwhile) until the named page is on top: a page that closes itself once the gateway
        /// has answered is still there for a while on a busy machine, and back acts on the page on top.
        /// </summary>
        public void On(string page) => Until(() => Screen[0].EndsWith(" " + page + " =="));

        static void WaitUntil(Func<bool> done, double seconds)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
                Thread.Sleep(100);
        }

        /// <summary>
        /// From a page with the navigation bar: makes a room of the residence (Me, residence), with the photo's file
        /// as the camera's picture when one is given; leaves the Me page showing.
        /// </summary>
        public void NewRoom(string room, string photo = null)
        {
            Tap(Text(S.Me));
            Tap(Text(S.uResidence));
            WaitFor(Text(S.uNowResidence));
            Tap(Text(S.uMyHome));
            Tap("<Item/Add.png>");
            // With no floor and one room the app asks first whether to make a floor or a room.
            if (Shows(Text(S.MyRoom_NewRoom)))
                Tap(Text(S.MyRoom_NewRoom));
            if (photo != null)
            {
                Send("photo " + photo);
                Tap("<FrameLayout>");
                Tap(Text(S.Photograph));
            }
            Type(Text(S.uPleaseInputRoomName), room);
            Tap(Text(S.uSave));
            Send("back");
            Send("back");
        }

        /// <summary>From the Me page: opens Second authentication, under the personal info.</summary>
        public void SecondAuthentication()
        {
            Tap("<ImageView>");
            Tap(Text(S.uSecondAuthentication));
        }

        /// <summary>On the scene editor: adds a step that switches the device (in the room the list opens on) on, then saves the scene.</summary>
        public void SaveSceneSwitchingOn(string device)
        {
            AddSwitchingOn(device);
            Tap(Text(S.uFinish));
        }

        public void Dispose()
        {
            foreach (var process in processes)
            {
                try { process.Kill(true); } catch (InvalidOperationException) { }
                process.Dispose();
            }
            try { Directory.Delete(Data, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        /// <summary>
        /// From the add-gateway menu: opens the row's pages and goes past the first one (the residence has no
        /// location, the tip is passed by).
        /// </summary>
        public void OpenAddPages(string row)
        {
            Tap(row);
            if (Shows(Text(S.uNeglect)))
                Tap(Text(S.uNeglect));
            Tap(Text(S.uNextway));
        }

        /// <summary>From the search's list: binds the named new gateway and waits for the add-success page.</summary>
        public void BindFound(string name)
        {
            Bind(name);
            WaitFor(Text(S.uGobackToHomePage));
        }

        /// <summary>From the search's list: taps the named new gateway once the phone keeps its devices (DevicesRead), then Finish on its page.</summary>
        void Bind(string name)
        {
            DevicesRead(name);
            Tap(name + Text(S.uNewTip1));
            WaitFor(Text(S.uFinish), 30);
            Tap(Text(S.uFinish));
        }

        /// <summary>
        /// On the search's list: waits (the app runs meanwhile) until the phone keeps the devices of the named
        /// new gateway, which it reads from the gateway once the search has added it: its Device_ files name the
        /// id of its Gateway_ZbGateway_ file. The list shows while that read still runs (up to 3 s), and a
        /// request to the gateway meanwhile (the name that uFinish saves) takes the read's replies, which the
        /// app waits for in one slot: the phone would keep no device of the gateway, and its device list stays empty.
        /// </summary>
        public void DevicesRead(string name)
        {
            JObject Read(string file)
            {
                try { return JObject.Parse(File.ReadAllText(file)); }
                catch (Exception e) when (e is IOException || e is JsonException) { return null; }
            }
            Until(() =>
            {
                var files = Directory.GetFiles(Data, "*", SearchOption.AllDirectories);
                string id = files.Where(f => Path.GetFileName(f).StartsWith("Gateway_ZbGateway_")).Select(Read)
                    .Where(g => ((string)g?["GwName"])?.TrimEnd('\0') == name).Select(g => (string)g["GwId"]).FirstOrDefault();
                return id != null && files.Where(f => Path.GetFileName(f).StartsWith("Device_")).Any(f => (string)Read(f)?["CurrentGateWayId"] == id);
            });
        }

        /// <summary>Waits (the app runs meanwhile) until an attribute of a device's endpoint in the gateway's kept state has the value.</summary>
        public void Kept(string mac, int endpoint, string attribute, int value)
        {
            int Now() => (int?)((JArray)State("gateway.json")["Devices"]).First(d => (string)d["Mac"] == mac)["Endpoints"]
                .First(e => (int)e["Epoint"] == endpoint)["Attributes"][attribute] ?? -1;
            for (int i = 0; i < 20 && Now() != value; i++)
                Send("wait 0.2");
            Assert.Equal(value, Now());
        }

        /// <summary>
        /// Registers the account straight with the cloud, as another phone would, and returns the code the
        /// cloud sent for it.
        /// </summary>
        public string RegisterInCloud(string account, string password)
        {
            Post("ZigbeeUsers/RegisterSendVerCode", "{\"Account\":\"" + account + "\"}");
            string code = VerificationCode(account);
            Post("ZigbeeUsers/ValidataCodeAndRegisterAccount", "{\"Account\":\"" + account + "\",\"Password\":\"" + password
                + "\",\"EnterPassword\":\"" + password + "\",\"Code\":\"" + code + "\"}");
            return code;
        }

        /// <summary>The phone restarts: its process ends and the app starts again on the same data.</summary>
        public void Restart()
        {
            var args = phone.StartInfo.ArgumentList.Skip(1).ToArray();
            phone.Kill(true);
            phone.WaitForExit();
            phone = Start("AndroidHost", args);
            Screen = ReadScreen();
        }

        /// <summary>
        /// Waits until the gateway stand-in's console tells of what the gateway did where the app can't see it
        /// (a device or the gateway blinks); at most 10 seconds.
        /// </summary>
        public void GatewayTold(string text)
        {
            Func<bool> told = () => { lock (gatewayOutput) return gatewayOutput.Any(l => l.Contains(text)); };
            WaitUntil(told, 10);
            Assert.True(told(), "the gateway did not tell '" + text + "'");
        }

        /// <summary>Enters a number on the app's number pad.</summary>
        public void Pin(string digits)
        {
            foreach (char c in digits)
                Tap(c.ToString());
        }

        /// <summary>On the second authentication page: sets the numeric password (the PIN), entered twice.</summary>
        public void SetPin(string digits)
        {
            Tap(Text(S.uPasswordAuthentication));
            Pin(digits);
            Pin(digits);
        }

        /// <summary>From the Me page: puts the device in a room of the residence on the device's settings page; leaves the Me page showing.</summary>
        public void MoveToRoom(string device, string room)
        {
            Tap(Text(S.uDevice));
            WaitFor(device);
            Tap(device);
            Tap(Text(S.uDeviceNotAssignedRoom));
            Tap(room);
            Tap(Text(S.uFinish));
            Tap(Text(S.uSave));
            Send("back");
        }

        /// <summary>On the scene editor: adds a step that switches the device (in the room the list opens on) on.</summary>
        public void AddSwitchingOn(string device)
        {
            Tap("<Item/Add.png>");
            Tap(Text(S.uFunction));
            Tap(device);
            Tap(Text(S.uSimpleOpen));
            Tap(Text(S.uFinish));
            Tap(Text(S.uFinish));
        }

        /// <summary>
        /// From a page with the navigation bar: starts a new scene of the room on the Category page, its name
        /// and room set; add its steps (AddSwitchingOn, ...), then uFinish makes it on the gateway.
        /// </summary>
        public void NewScene(string name, string room)
        {
            Tap(Text(S.Category));
            Tap(Text(S.uScence));
            Tap(room);
            Tap("<Item/Add_Category.png>");
            Type(Text(S.PleaseInputSceneName), name);
            Tap(Text(S.uDeviceNotAssignedRoom));
            Tap(room);
            Tap(Text(S.uFinish));
        }

        /// <summary>From a page with the navigation bar: opens a new automation on the Category page (its list shown within the seconds given).</summary>
        public void NewAutomation(double seconds = 15)
        {
            Tap(Text(S.Category));
            Tap(Text(S.Automation));
            WaitFor("<Item/Add_Category.png>", seconds);
            Tap("<Item/Add_Category.png>");
        }

        /// <summary>From the gateway list: adds the named new gateway that the wired search finds and goes back to the list.</summary>
        public void AddFromGatewayList(string name)
        {
            Tap("<Item/Add.png>");
            SearchWired(name);
            Bind(name);
            On("GatewaySearchListForm");
            Send("back");
            Send("back");
        }

        /// <summary>
        /// Starts the second gateway (a stack of 2): named Hall gateway, not its home's main gateway, with a
        /// device of its own, the table's night light (devices.json MiniGateway); it keeps gateway2.json.
        /// </summary>
        public void SecondGateway()
        {
            var table = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "devices.json")));
            File.WriteAllText(Path.Combine(Data, "devices2.json"), new JObject { ["Devices"] = table["MiniGateway"] }.ToString());
            Start("Gateway", "--ip", SecondGatewayIp, "--state", Path.Combine(Data, "gateway2.json"), "--cloud", Server, "--secondary",
                "--devices", Path.Combine(Data, "devices2.json"), "--name", "Hall gateway").BeginOutputReadLine();
        }
    }
}
