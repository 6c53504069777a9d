// Stand-in for the usage-tracking library TeklaUsa.Usage (see stubs/README.md): it records what it
// is told (the last start's values, and whether tracking is on) and sends nothing anywhere.
using System.Collections.Generic;

namespace TeklaUsa.Usage
{
    public static class Tracking
    {
        static readonly object gate = new object();

        /// <summary>The values of the last StartTracking: settings folder, language, tool name, host version.</summary>
        public static IList<string> Started { get; private set; } = new string[0];

        public static bool IsTracking { get; private set; }

        public static void StartTracking(string userSettingsDirectory, string language, string toolName, string hostVersion, object extra = null)
        {
            lock (gate)
            {
                Started = new[] { userSettingsDirectory, language, toolName, hostVersion };
                IsTracking = true;
            }
        }

        public static void StopTracking()
        {
            lock (gate) IsTracking = false;
        }
    }
}
