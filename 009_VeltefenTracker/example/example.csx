// The README's example: start against the call-home stand-in, track two events, sync, check a key, stop.
LoadAssembly("009_VeltefenTracker/bin/Debug/VeltefenTracker.dll");
using System.Threading;
using Veltefen.Tracker;
// An empty folder each run: a client registered there is known only to the server that ran then.
if (System.IO.Directory.Exists("/tmp/tracker")) System.IO.Directory.Delete("/tmp/tracker", true);
var folder = System.IO.Directory.CreateDirectory("/tmp/tracker");
App.Start(new TBConfig("http://127.0.0.1:8765/kt.req", "demo", "1.0", "7", false).SetFilePath("/tmp/tracker"));
while (App.StartStatus == StartStatusEnum.Loading) Thread.Sleep(100);
print("start: " + App.StartStatus);
App.EventTrack("Open", null);
App.EventTrack("Export", 3.0);
App.Sync();
TBLicenseInfo licence = App.KeyCheck("ABCD-1234");
print("key check: " + licence.Status + ", activated " + licence.LicenseActivated + ", whitelisted " + licence.LicenseWhiteListed);
App.Stop();
print("stopped");
