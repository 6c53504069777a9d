using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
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

        /// <summary>Waits up to a minute for the condition (a busy machine's thread pool may start the work late); a file rewritten meanwhile may not meet it twice, so it is asked once a turn.</summary>
        static void WaitFor(Func<bool> condition)
        {
            bool met = condition();
            for (int i = 0; i < 1200 && !met; i++)
            {
                Thread.Sleep(50);
                met = condition();
            }
            Assert.True(met);
        }

        string FilePath(string name) => Path.Combine(folder, "t", name);

        ITBConfig NewConfig(bool multiSession = false) => new TBConfig(server.Url, "demo", "1.0", "7", multiSession).SetFilePath(Path.Combine(folder, "t"));

        /// <summary>Starts App and waits for the log upload of the first sync.</summary>
        CallHomeServer.Client Start(ITBConfig config)
        {
            App.Start(config);
            WaitFor(() => App.StartStatus != StartStatusEnum.Loading);
            Assert.Equal(StartStatusEnum.OK, App.StartStatus);
            WaitFor(() => server.Clients.Count > 0 && server.Clients["1"].Logs.Count > 0);
            return server.Clients["1"];
        }

        string TrackerFile(string name) => File.Exists(FilePath(name)) ? File.ReadAllText(FilePath(name)) : "";

        static object Export(string type, string method, params object[] args) =>
            typeof(App).Assembly.GetType("Veltefen.Tracker." + type).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

        [Fact]
        public void StartTracksEventsAndStopsWithTheKeyRefused()
        {
            // One more event is tracked while the first sync's log upload waits for its answer.
            bool uploading = false;
            server.Log = line =>
            {
                if (line.StartsWith("log from") && !uploading)
                {
                    uploading = true;
                    App.EventTrack("Export", 7.0);
                    Thread.Sleep(1000);
                }
            };
            App.Start(NewConfig());
            WaitFor(() => App.StartStatus != StartStatusEnum.Loading);
            var client = server.Clients["1"];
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
            Assert.Contains(" :> 0014 :> Export :> 7 ", log);
        }

        [Fact]
        public void TheExportMethodsRunTheSameJobs()
        {
            Assert.Equal(0, Export("UnmanagedApp", "IsConfigLoaded"));
            Assert.Equal((int)ErrorCodes.RESOURCE_FREE_FAILURE, Export("UnmanagedApp", "Sync"));
            Assert.Equal(1, Export("UnmanagedTBConfig", "CreateTBConfig", server.Url, "demo", "1.0", "7", 0u));
            Assert.Equal(-6, Export("UnmanagedTBConfig", "CreateTBConfig", server.Url, "demo", "1.0", "7", 0u));
            Assert.Equal(1, Export("UnmanagedTBConfig", "SetFilePath", Path.Combine(folder, "t")));
            Assert.Equal((int)ErrorCodes.SUCCESS, Export("UnmanagedApp", "Start"));
            WaitFor(() => server.Clients.Count > 0 && server.Clients["1"].Logs.Count > 0);
            var client = server.Clients["1"];

            Assert.Equal((int)ErrorCodes.SUCCESS, Export("UnmanagedApp", "EventTrack", "Open", null));
            Assert.Equal((int)ErrorCodes.MULTISESSION_NOTENABLED, Export("UnmanagedApp", "EventTrack", "Open", "s1"));
            var flags = new[] { 9, 9, 9, 9 };
            Assert.Equal((int)LicenseReturn.OK, Export("UnmanagedApp", "KeyCheck", "ABCD-1234", flags));
            Assert.Equal(new[] { 0, 0, 0, 0 }, flags);
            Assert.Equal(1, Export("UnmanagedTBConfig", "SetProductVersion", "1.1"));
            Assert.Equal((int)ErrorCodes.SUCCESS, Export("UnmanagedApp", "Stop", 1u));

            Assert.Equal(new[] { "ABCD-1234" }, client.Keys);
            Assert.Contains("PRODVERSION:1.1", client.Syncs.Last());
            Assert.Contains(".cpp", File.ReadAllText(FilePath("tbconfig.xml")));
            Assert.Contains(" :> 0010 :> Open ", client.Logs.Last());
        }

        [Fact]
        public void SessionsAndExceptionsAreLoggedPerSession()
        {
            var client = Start(NewConfig(multiSession: true));
            App.SessionStart("s1");
            App.EventTrack("Open", null, "s1");
            App.EventTrack("Export", null);
            App.ExceptionTrack("Importer", "Read", new Exception("bad > input"));
            Thread.Sleep(500);
            App.SessionStop("s1");
            App.Stop();

            string log = client.Logs.Last();
            Assert.Contains(" :> 0012 :> s1 ", log);
            Assert.Contains(" :> s1 :> 0 :> 0010 :> Open ", log);
            Assert.Contains(" :> 0008 :> Importer :> Read :> bad \\> input", log);
            Assert.Matches(" :> s1 :> \\d+ :> 0013", log);
            Assert.DoesNotContain("Export", log);
            Assert.Contains("SESSIONS:1", client.Syncs.Last());
        }

        [Fact]
        public void AFullLogStillCountsItsSessions()
        {
            Set(typeof(App), "tbc", NewConfig(multiSession: true));
            File.WriteAllLines(FilePath("tblog.log"), new[] {
                "2026-01-01T10:00:00 :> 2",
                "2026-01-01T10:00:00 :> s1 :> 0 :> 0012",
                "2026-01-01T10:02:00 :> s1 :> 120 :> 0010 :> Open ",
                "2026-01-01T10:02:00 :> s1 :> Reached maximum log size treshold: 1KB :> 9001" });

            // The sync's LOGINFO: one session, two minutes.
            Assert.Equal(new long[] { 1, 2 }, Export("FileHandler", "GetLogSessionCountAndTime"));
        }

        [Fact]
        public void ASyncsReachOutShowsItsWindowUntilStop()
        {
            server.ReachOut = "Version 2.0|Version 2.0 is out";
            Start(NewConfig());
            Form window = null;
            WaitFor(() => (window = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible)) != null);
            Assert.Equal("Version 2.0", window.Text);
            Assert.Equal("Version 2.0 is out", window.Controls[0].Text);
            App.Stop();
            WaitFor(() => window.IsDisposed);
        }

        [Fact]
        public void PrivacyModesDropTheLogAndTheSystemInformation()
        {
            var client = Start(NewConfig());
            App.EventTrack("Open", null);
            WaitFor(() => TrackerFile("tblog.log").Contains("Open"));

            App.SetPrivacyMode(TBPrivacyMode.Low);
            Assert.False(File.Exists(FilePath("tblog.log")));
            App.EventTrack("Export", null);
            Thread.Sleep(500);
            Assert.False(File.Exists(FilePath("tblog.log")));
            Assert.True(File.Exists(FilePath("tbinfo.xml")));

            App.SetPrivacyMode(TBPrivacyMode.High);
            Assert.Equal(TBPrivacyMode.High, App.GetPrivacyMode());
            Assert.False(File.Exists(FilePath("tbinfo.xml")));
            App.Stop();
            Assert.Contains("PRIVACYMODE:2", client.Syncs.Last());
            Assert.Single(client.Logs);
        }

        [Fact]
        public void OnlyWhitelistedFeaturesAreLoggedAndNewNamesAreSentOnce()
        {
            var client = Start(NewConfig());
            App.EventTrack("Hidden", null);
            App.EventTrack("Menu", "Print", null);
            App.EventTrack(new string('x', 45), null);
            WaitFor(() => TrackerFile("tbconfig.xml").Contains("Menu|Print"));
            App.Stop();

            string log = client.Logs.Last();
            Assert.Contains(" :> 0010 :> Menu|Print ", log);
            Assert.DoesNotContain("Hidden", log);
            Assert.Contains("FTlist:", client.Syncs.Last());
            Assert.Contains("Hidden", client.Syncs.Last());
            Assert.Contains(new string('x', 40) + ";", client.Syncs.Last() + ";");
            Assert.DoesNotContain(new string('x', 41), client.Syncs.Last());
        }

        [Fact]
        public void VersionAndMessageChecksAreAnsweredOncePerThreshold()
        {
            server.Messages.AddRange(new[] { "2:Take the survey", "1:Skin off" });
            Start(NewConfig());

            Assert.Equal(VersionCheckReturn.NewerVersionAvailable, App.VersionCheck(out string version, out string friendly, out string download, out string changelog));
            Assert.Equal("2.0", version);
            Assert.Equal(server.Url + "/download/2.0", download);
            Assert.Equal(VersionCheckReturn.FunctionNotAvailable, App.VersionCheck(out version, out friendly, out download, out changelog));

            Assert.Equal(2, App.MessageCheck(out string message, out MessageType type));
            Assert.Equal("Take the survey", message);
            Assert.Equal(MessageType.SurveyPopup, type);
            Assert.Equal(0, App.MessageCheck(out message, out type));
            Assert.Single(server.Messages);
            App.Stop();
        }

        [Fact]
        public void TheVersionCheckExportFitsALongDownloadAddressInItsBuffer()
        {
            server.LatestVersion = "2.0.0-preview1";
            Start(NewConfig());
            var download = new byte[101];
            Assert.Equal((int)VersionCheckReturn.NewerVersionAvailable, Export("UnmanagedApp", "VersionCheck", new byte[46], new byte[46], download, new byte[101]));
            Assert.StartsWith(server.Url + "/download/2.0.0", System.Text.Encoding.Unicode.GetString(download));
            App.Stop();
        }

        [Fact]
        public void KeyChangeIsRefusedAndKeyCallsAreSpacedOut()
        {
            var client = Start(NewConfig());
            TBLicenseInfo changed = App.KeyChanged("NEW-KEY");
            TBLicenseInfo again = App.KeyCheck("NEW-KEY");
            App.Stop();

            Assert.Equal(LicenseReturn.OK, changed.Status);
            Assert.Equal(0, changed.LicenseActivated);
            Assert.Equal(LicenseReturn.FunctionNotAvailable, again.Status);
            Assert.Equal(new[] { "NEW-KEY" }, client.Keys);
        }

        [Fact]
        public void KeyStatusChangeIsLoggedAndSentAsLicensing()
        {
            var client = Start(NewConfig());
            App.KeyStatusChange(KeyType.Trial, true, false, false, false);
            App.Stop();

            Assert.Contains(" :> 0100 :> 1,0,1,0,0", client.Logs.Last());
            Assert.Contains("****LICENSING\nKEYTYPE:1\nKEYEXPIRED:1", client.Syncs.Last());
        }

        [Fact]
        public void AMutedClientCallsNothing()
        {
            server.MuteMinutes = 1;
            App.Start(NewConfig());
            WaitFor(() => App.StartStatus == StartStatusEnum.OK);
            Thread.Sleep(500);

            Assert.Equal(LicenseReturn.FunctionNotAvailable, App.KeyCheck("ABCD-1234").Status);
            Assert.Equal(VersionCheckReturn.FunctionNotAvailable, App.VersionCheck(out _, out _, out _, out _));
            App.EventTrack("Open", null);
            App.Stop();
            Assert.Empty(server.Clients["1"].Keys);
            Assert.Empty(server.Clients["1"].Syncs);
            Assert.DoesNotContain("Open", TrackerFile("tblog.log"));
        }

        [Fact]
        public void ConnectionCheckTellsAReachableServerFromAClosedPort()
        {
            Assert.Equal(ConnectionReturn.ConnectionOK, App.ConnectionCheck(server.Url));
            server.Stop();
            Assert.Equal(ConnectionReturn.ConnectionError, App.ConnectionCheck(server.Url));
        }

        [Fact]
        public void SetProxyIsKeptInTheConfigAndLoopbackStaysDirect()
        {
            var client = Start(NewConfig());
            App.SetProxy("127.0.0.1:3128", "user", "secret");
            App.Stop();

            string config = TrackerFile("tbconfig.xml");
            Assert.Contains("<Address>127.0.0.1:3128</Address>", config);
            Assert.Contains("<Username>user</Username>", config);
            Assert.Equal(2, client.Logs.Count);
        }

        [Fact]
        public void AutoSyncSyncsOnTheTimerOnceTheThresholdHasPassed()
        {
            var client = Start(NewConfig());
            // The start's own sync records its time once it ends, after the log it sends: the threshold is passed after that.
            WaitFor(() => (DateTime)Config("LastSync") > DateTime.Now.AddMinutes(-1));
            int syncs = client.Syncs.Count;
            Get("config").GetType().GetProperty("LastSync").SetValue(Get("config"), DateTime.MinValue);
            App.StartAutoSync();
            App.Start(NewConfig());
            WaitFor(() => client.Syncs.Count > syncs);
            App.StopAutoSync();
        }

        [Fact]
        public void ARestartKeepsTheRegistration()
        {
            var client = Start(NewConfig());
            App.Stop();
            Reset();
            App.Start(NewConfig());
            WaitFor(() => App.StartStatus == StartStatusEnum.OK);

            Assert.Equal(LicenseReturn.OK, App.KeyCheck("ABCD-1234").Status);
            Assert.Equal(new[] { "ABCD-1234" }, client.Keys);
            Assert.Single(server.Clients);
            App.Stop();
        }

        [Fact]
        public void SessionCallsAfterAStartOnAMissingFolderReturnQuietly()
        {
            App.Start(new TBConfig(server.Url, "demo", "1.0", "7", true).SetFilePath(Path.Combine(folder, "missing")));
            Assert.Equal(StartStatusEnum.PathInaccessible, App.StartStatus);

            App.SessionStart("s1");
            App.SessionStop("s1");
        }

        [Fact]
        public void ARefusedRegistrationLeavesNoConfig()
        {
            server.Stop();
            App.Start(NewConfig());
            WaitFor(() => App.StartStatus != StartStatusEnum.Loading);

            Assert.Equal(StartStatusEnum.ConnectionError, App.StartStatus);
            Assert.False(App.IsConfigLoaded);
            Assert.False(File.Exists(FilePath("tbconfig.xml")));
            Assert.Equal(LicenseReturn.ConnectionError, App.KeyCheck("ABCD-1234").Status);
        }
    }
}
