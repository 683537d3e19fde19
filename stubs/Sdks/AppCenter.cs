// Stand-in for the Microsoft App Center SDK (Microsoft.AppCenter, Microsoft.AppCenter.Analytics,
// Microsoft.AppCenter.Crashes): analytics and crash reports. Nothing is sent from this machine.
using System;

namespace Microsoft.AppCenter
{
    /// <summary>App Center's entry point.</summary>
    public static class AppCenter
    {
        /// <summary>Starts the given services (Analytics, Crashes) under the app secret. No report leaves the machine.</summary>
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    /// <summary>The analytics service, named to Start.</summary>
    public class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    /// <summary>The crash-report service, named to Start.</summary>
    public class Crashes
    {
    }
}
