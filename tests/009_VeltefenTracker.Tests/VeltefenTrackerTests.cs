using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Veltefen.Tracker;
using VeltefenCallHome;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VeltefenTracker.Tests
{
    /// <summary>
    /// Runs the library against the call-home stand-in on a free port of 127.0.0.1, with its files
    /// in a folder made for each test. App is static, so each test starts it afresh.
    /// </summary>
    public class VeltefenTrackerTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "veltefen-" + Guid.NewGuid().ToString("N"));
        readonly CallHomeServer server = new CallHomeServer();

        public VeltefenTrackerTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "t"));
            server.FeatureWhitelist.AddRange(new[] { "Open", "Export", "Menu|Print" });
            server.LatestVersion = "2.0";
            server.Start(0);
            Reset();
        }

        public void Dispose()
        {
            Thread.Sleep(300);
            Reset();
            server.Stop();
            Directory.Delete(folder, true);
        }

        /// <summary>Clears what a previous Start left in the static App.</summary>
        static void Reset()
        {
            foreach (var field in new[] { "config", "tbc" })
                typeof(App).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Set(typeof(App), "isConfigLoaded", false);
            Set(typeof(App), "NewRegSucceeded", true);
            Set(typeof(App), "startStatus", StartStatusEnum.StartNotCalled);
            Set(typeof(App), "appProxy", new TBProxy());
            Set(typeof(App), "autoSyncRunning", false);
            typeof(App).Assembly.GetType("Veltefen.Tracker.UnmanagedTBConfig").GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        static void Set(Type type, string field, object value) => type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);

        static object Config(string property) => Get("config").GetType().GetProperty(property).GetValue(Get("config"));

        static object Get(string field) => typeof(App).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(50);
            Assert.True(condition());
        }

        string FilePath(string name) => Path.Combine(folder, "t", name);

        ITBConfig NewConfig(bool multiSession = false) => new TBConfig(server.Url, "demo", "1.0", "7", multiSession).SetFilePath(Path.Combine(folder, "t"));

        CallHomeServer.Client Start(ITBConfig config)
        {
            App.Start(config);
            WaitFor(() => App.StartStatus != StartStatusEnum.Loading);
            Assert.Equal(StartStatusEnum.OK, App.StartStatus);
            WaitFor(() => server.Clients.Count > 0 && server.Clients["1"].Logs.Count > 0);
            return server.Clients["1"];
        }

        static object Export(string type, string method, params object[] args) =>
            typeof(App).Assembly.GetType("Veltefen.Tracker." + type).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

        [Fact]
        public void StartTracksEventsAndStopsWithTheKeyRefused()
        {
            var client = Start(NewConfig());
            App.EventTrack("Open", null);
            App.EventTrack("Export", 3.0);
            App.Sync();
            TBLicenseInfo licence = App.KeyCheck("ABCD-1234");
            App.Stop();

            Assert.Equal(LicenseReturn.OK, licence.Status);
            Assert.Equal(0, licence.LicenseActivated);
            Assert.Equal(0, licence.LicenseWhiteListed);
            Assert.Equal(new[] { "ABCD-1234" }, client.Keys);
            string log = string.Join("", client.Logs);
            Assert.Contains(" :> 0001", log);
            Assert.Contains(" :> 0012", log);
            Assert.Contains(" :> 0010 :> Open ", log);
            Assert.Contains(" :> 0014 :> Export :> 3 ", log);
            Assert.Contains(" :> 0013", client.Logs.Last());
        }
    }
}
