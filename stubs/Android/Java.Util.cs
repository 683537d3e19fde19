// Stand-in for Mono.Android: java.util, java.text, java.math, javax.crypto, org.json (values kept in .NET types); no Java VM.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Android.Runtime;

namespace Java.Util
{
    /// <summary>Milliseconds since the epoch, as java.util.Date.</summary>
    public class Date : Java.Lang.Object
    {
        public Date() : this(Java.Lang.JavaSystem.CurrentTimeMillis()) { }
        public Date(long date) { Time = date; }
        public long Time { get; set; }
        internal DateTime ToLocal() => DateTimeOffset.FromUnixTimeMilliseconds(Time).LocalDateTime;
    }

    public class Calendar : Java.Lang.Object { }

    public sealed class UUID : Java.Lang.Object { }
}

namespace Java.Text
{
    /// <summary>Formats with the Java pattern letters the code uses (y M d H m s), which .NET reads the same way.</summary>
    public class SimpleDateFormat : Java.Lang.Object
    {
        readonly string pattern;
        public SimpleDateFormat(string pattern) { this.pattern = pattern; }
        public string Format(Java.Util.Date date) => date.ToLocal().ToString(pattern, CultureInfo.InvariantCulture);
    }
}

namespace Java.Math
{
    public class BigInteger : Java.Lang.Object { }
}

namespace Javax.Crypto.Interfaces
{
    public interface IDHPublicKey : IJavaObject { }
    public interface IDHPrivateKey : IJavaObject { }
}

namespace Org.Json
{
    /// <summary>An ordered JSON object; ToString writes it as JSON text.</summary>
    public class JSONObject : Java.Lang.Object
    {
        readonly List<KeyValuePair<string, object>> map = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// A null string is kept and written as null here; Android's JSONObject removes the name
        /// instead.
        /// </summary>
        public JSONObject Put(string name, string value) => Set(name, value);
        public JSONObject Put(string name, int value) => Set(name, value);
        public JSONObject Put(string name, bool value) => Set(name, value);

        JSONObject Set(string name, object value)
        {
            // A name put again moves to the end here; Android's JSONObject keeps it in its first
            // place and only replaces the value.
            map.RemoveAll(kv => kv.Key == name);
            map.Add(new KeyValuePair<string, object>(name, value));
            return this;
        }

        public override string ToString()
        {
            var sb = new StringBuilder("{");
            foreach (var kv in map)
            {
                if (sb.Length > 1) sb.Append(',');
                sb.Append(Quote(kv.Key)).Append(':');
                sb.Append(kv.Value switch { string s => Quote(s), bool b => b ? "true" : "false", null => "null", _ => Convert.ToString(kv.Value, CultureInfo.InvariantCulture) });
            }
            return sb.Append('}').ToString();
        }

        static string Quote(string s)
        {
            var sb = new StringBuilder("\"");
            foreach (var c in s)
            {
                switch (c)
                {
                    // '/' is written as is here, where Android's JSONStringer escapes it as \/.
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c);
                        break;
                }
            }
            return sb.Append('"').ToString();
        }
    }
}
