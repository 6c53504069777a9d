// Stand-in for the CONNECT desktop client's API (a sign-in and upload service, not rebuilt): no
// client is installed here, so nobody is logged in and nothing is published.
using System;
using System.Threading.Tasks;

namespace Bentley.Connect.Client.API.V1
{
    public class ConnectClientAPI
    {
        public bool IsDesktopClientApiInstalled() { return false; }
        public bool IsRunning() { return false; }
        public bool IsLoggedIn() { return false; }
        public bool StartClientApp(bool minimized) { return false; }
        public void ShowLoginWindow(IntPtr owner) { }

        public Task PublishFileAsync(string name, string filePath, string description, Guid projectId, bool overwrite)
        {
            throw new InvalidOperationException("no CONNECT client is installed");
        }
    }
}
