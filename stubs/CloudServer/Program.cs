// Stand-in for the app's cloud server: plain HTTP on 127.0.0.1 (--urls, default http://127.0.0.1:5080),
// state in a JSON file (--data, default ./cloud-data.json). Every path the app calls is routed here to
// a handler that acts on the state and answers in the shape the app parses (ResponsePack: StateCode,
// ErrorInfo, ResponseData). Verification codes are printed on stdout in place of SMS and mail.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudServerStandIn
{
    public static class Program
    {
        public static State S;
        /// <summary>This server's own base address, handed to the app wherever it takes a server address</summary>
        public static string BaseUrl;
        /// <summary>The remote MQTT broker the app is told about (EmqMqtt); empty keeps the app on the local gateway</summary>
        public static string EmqAddress = string.Empty;

        static readonly Dictionary<string, (Func<Req, object> Handler, bool Auth)> Routes = new Dictionary<string, (Func<Req, object>, bool)>(StringComparer.OrdinalIgnoreCase);

        public static void Map(string path, Func<Req, object> handler, bool auth = true)
        {
            Routes[path] = (handler, auth);
        }

        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.ClearProviders();
            string urls = builder.Configuration["urls"];
            if (string.IsNullOrEmpty(urls))
            {
                urls = "http://127.0.0.1:5080";
                builder.WebHost.UseUrls(urls);
            }
            BaseUrl = (builder.Configuration["base"] ?? urls.Split(';')[0]).TrimEnd('/');
            EmqAddress = builder.Configuration["emq"] ?? string.Empty;
            builder.WebHost.ConfigureKestrel(o => o.Limits.MaxRequestBodySize = null);
            builder.Services.Configure<FormOptions>(o =>
            {
                o.ValueLengthLimit = int.MaxValue;
                o.MultipartBodyLengthLimit = long.MaxValue;
                o.KeyLengthLimit = int.MaxValue;
            });
            S = State.Load(builder.Configuration["data"] ?? "cloud-data.json");

            Accounts.Register();
            Homes.Register();
            Backups.Register();
            Others.Register();
            Firmwares.Register();

            var app = builder.Build();
            app.Run(Handle);
            Console.WriteLine("cloud stand-in listening on " + urls + ", data " + Path.GetFullPath(S.FilePath) + ", base " + BaseUrl);
            app.Run();
        }

        static async Task Handle(HttpContext ctx)
        {
            string path = string.Join("/", ctx.Request.Path.Value.Split('/', StringSplitOptions.RemoveEmptyEntries));
            var req = new Req { Http = ctx, Path = path, Method = ctx.Request.Method };
            await req.ReadBody();
            object result;
            lock (S)
            {
                if (!Routes.TryGetValue(path, out var route) && path.StartsWith("FeerView/", StringComparison.OrdinalIgnoreCase))
                {
                    route = Routes["FeerView"];
                }
                if (route.Handler == null)
                {
                    result = null;
                }
                else
                {
                    req.ResolveCaller();
                    if (route.Auth && req.Caller == null)
                    {
                        result = Reply.Code("NoLogin");
                    }
                    else
                    {
                        try
                        {
                            result = route.Handler(req);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("error in " + path + ": " + ex);
                            result = Reply.Code("Fail");
                        }
                    }
                }
            }
            if (result == null)
            {
                Console.WriteLine(req.Method + " /" + path + " -> 404");
                ctx.Response.StatusCode = 404;
                return;
            }
            if (result is byte[] raw)
            {
                Console.WriteLine(req.Method + " /" + path + " -> " + raw.Length + " bytes");
                ctx.Response.ContentType = "application/octet-stream";
                await ctx.Response.Body.WriteAsync(raw, 0, raw.Length);
                return;
            }
            string text = result as string ?? JsonConvert.SerializeObject(result);
            Console.WriteLine(req.Method + " /" + path + " -> " + ((result as Reply)?.StateCode ?? "ok"));
            ctx.Response.ContentType = "application/json; charset=utf-8";
            await ctx.Response.WriteAsync(text, Encoding.UTF8);
        }

        /// <summary>MD5 of the text, upper-case hex, as Config.Token builds it</summary>
        public static string Md5(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
            }
        }

        /// <summary>One page of a list, in the pager shape the app reads (PageData and the counts)</summary>
        public static JObject Pager<T>(IEnumerable<T> all, Req r)
        {
            var list = all.ToList();
            int page = r.Int("PageSetting.Page", r.Int("PageSetting.PageIndex", 1));
            int size = r.Int("PageSetting.PageSize", 0);
            if (page < 1) page = 1;
            if (size <= 0) size = Math.Max(list.Count, 1);
            int pages = (int)((list.Count + (long)size - 1) / size);
            var data = list.Skip((int)Math.Min((long)(page - 1) * size, int.MaxValue)).Take(size).ToList();
            return new JObject
            {
                ["PageIndex"] = page,
                ["PageSize"] = size,
                ["TotalCount"] = list.Count,
                ["TotalPages"] = pages,
                ["HasPreviousPage"] = page > 1,
                ["HasNextPage"] = page < pages,
                ["PageData"] = JArray.FromObject(data)
            };
        }
    }

    /// <summary>The app's ResponsePack</summary>
    public class Reply
    {
        public string StateCode;
        public string ErrorInfo;
        public object ResponseData;

        public static Reply Ok(object data = null)
        {
            return new Reply { StateCode = "Success", ResponseData = data };
        }

        public static Reply Code(string code, object data = null)
        {
            return new Reply { StateCode = code, ErrorInfo = code, ResponseData = data };
        }
    }

    /// <summary>One request: its body (JSON, form or multipart, all read into one JObject) and its caller</summary>
    public class Req
    {
        public HttpContext Http;
        public string Path;
        public string Method;
        public JObject Body = new JObject();
        public List<byte[]> Files = new List<byte[]>();
        public Account Caller;
        /// <summary>Set when the caller used a token from App/GetSharedHomeApiControl: the residence it opens</summary>
        public AdminToken Admin;

        public async Task ReadBody()
        {
            var rq = Http.Request;
            foreach (var q in rq.Query)
            {
                Set(q.Key, q.Value.ToString());
            }
            if (rq.HasFormContentType)
            {
                var form = await rq.ReadFormAsync();
                foreach (var f in form)
                {
                    Set(f.Key, f.Value.ToString());
                }
                foreach (var file in form.Files)
                {
                    using (var ms = new MemoryStream())
                    {
                        await file.CopyToAsync(ms);
                        Files.Add(ms.ToArray());
                    }
                }
                return;
            }
            string text;
            using (var reader = new StreamReader(rq.Body, Encoding.UTF8))
            {
                text = await reader.ReadToEndAsync();
            }
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }
            try
            {
                var tok = JsonConvert.DeserializeObject<JToken>(text, State.Settings);
                if (tok is JObject o)
                {
                    foreach (var p in o.Properties())
                    {
                        Body[p.Name] = p.Value;
                    }
                }
            }
            catch (JsonException)
            {
            }
        }

        /// <summary>Puts a form key such as "ReqDto.PageSetting.PageSize" or "UploadSubFileLists[0].BackupFileName" into Body</summary>
        void Set(string key, string value)
        {
            JToken cur = Body;
            var parts = key.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string name = parts[i];
                int index = -1;
                int b = name.IndexOf('[');
                if (b > 0 && name.EndsWith("]"))
                {
                    int.TryParse(name.Substring(b + 1, name.Length - b - 2), out index);
                    name = name.Substring(0, b);
                }
                var obj = (JObject)cur;
                bool last = i == parts.Length - 1;
                if (index < 0)
                {
                    if (last) { obj[name] = value; return; }
                    if (!(obj[name] is JObject)) obj[name] = new JObject();
                    cur = obj[name];
                    continue;
                }
                if (!(obj[name] is JArray arr)) { arr = new JArray(); obj[name] = arr; }
                while (arr.Count <= index) arr.Add(new JObject());
                if (last) { arr[index] = value; return; }
                cur = arr[index];
            }
        }

        /// <summary>A field of the body, by any of its names (case ignored), at the top or under ReqDto; "A.B" walks down</summary>
        public JToken Tok(params string[] names)
        {
            foreach (var name in names)
            {
                foreach (var root in new[] { Body, Body.GetValue("ReqDto", StringComparison.OrdinalIgnoreCase) as JObject })
                {
                    JToken cur = root;
                    foreach (var part in name.Split('.'))
                    {
                        cur = (cur as JObject)?.GetValue(part, StringComparison.OrdinalIgnoreCase);
                    }
                    if (cur != null && cur.Type != JTokenType.Null)
                    {
                        return cur;
                    }
                }
            }
            return null;
        }

        public string Str(params string[] names)
        {
            var t = Tok(names);
            return t == null ? string.Empty : (t.Type == JTokenType.String ? (string)t : t.ToString(Formatting.None));
        }

        public int Int(string name, int def)
        {
            var t = Tok(name);
            if (t == null) return def;
            return long.TryParse(t.ToString(), out long v) ? (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, v)) : def;
        }

        public bool? Bool(string name)
        {
            var t = Tok(name);
            if (t == null) return null;
            string s = t.ToString().Trim().ToLowerInvariant();
            if (s == "true" || s == "1") return true;
            if (s == "false" || s == "0") return false;
            return null;
        }

        public List<string> StrList(string name)
        {
            var t = Tok(name) as JArray;
            return t == null ? new List<string>() : t.Select(x => x.Type == JTokenType.Object ? x.First?.First?.ToString() : x.ToString()).ToList();
        }

        /// <summary>
        /// The caller, from the Authorization header or the LoginAccessToken/Token field: either
        /// base64("Account:" + MD5 of the password) with "=" written "%3D" (Config.Token), checked
        /// against the stored account, or a token that App/GetSharedHomeApiControl handed out.
        /// </summary>
        public void ResolveCaller()
        {
            var tokens = new List<string> { Http.Request.Headers["Authorization"].ToString(), Str("LoginAccessToken"), Str("Token", "token") };
            foreach (var token in tokens.Where(t => !string.IsNullOrWhiteSpace(t)))
            {
                var admin = Program.S.AdminTokens.FirstOrDefault(a => a.Token == token);
                if (admin != null)
                {
                    var home = Program.S.FindHome(admin.HomeId);
                    if (home != null && Program.S.Members.Any(m => m.HomeId == home.Id && m.Guid == admin.MemberGuid))
                    {
                        Caller = Program.S.FindGuid(home.OwnerGuid);
                        Admin = admin;
                        return;
                    }
                    continue;
                }
                try
                {
                    string plain = Encoding.UTF8.GetString(Convert.FromBase64String(token.Replace("%3D", "=").Replace("%3d", "=")));
                    int colon = plain.LastIndexOf(':');
                    if (colon <= 0) continue;
                    var acc = Program.S.FindAccount(plain.Substring(0, colon));
                    if (acc != null && string.Equals(acc.Md5Pwd, plain.Substring(colon + 1), StringComparison.OrdinalIgnoreCase))
                    {
                        Caller = acc;
                        return;
                    }
                }
                catch (FormatException)
                {
                }
            }
        }

        /// <summary>
        /// What the caller may do in a residence: 0 nothing, 1 member, 2 manager (a member with
        /// AccountType 1, or the member's token for a shared residence), 3 owner.
        /// </summary>
        public int Level(Home home)
        {
            if (home == null || Caller == null) return 0;
            if (Admin != null)
            {
                if (Admin.HomeId != home.Id) return 0;
                var m = Program.S.Members.FirstOrDefault(x => x.HomeId == home.Id && x.Guid == Admin.MemberGuid);
                return m == null ? 0 : (m.AccountType == 1 ? 2 : 1);
            }
            if (home.OwnerGuid == Caller.Guid) return 3;
            var member = Program.S.Members.FirstOrDefault(x => x.HomeId == home.Id && x.Guid == Caller.Guid);
            if (member == null) return 0;
            return member.AccountType == 1 ? 2 : 1;
        }

        /// <summary>The residence a request names (HomeId, HouseDistributedMark, ...)</summary>
        public Home Home()
        {
            return Program.S.FindHome(Str("HomeId", "HouseDistributedMark", "HomeID", "SharedHid", "HouseId"));
        }
    }
}
