// Stand-in for a browser engine of Mono's WebBrowser control (the engine Mono loads as "mono-webkit"
// when MONO_BROWSER_ENGINE=webkit; part 008 previews files and the coversheet in that control).
// No engine is installed here and a renderer is not rebuilt: this one reads the page or file it is
// given (a blank page first), keeps its address and text, and reports the load as started,
// committed and finished, so the control's ReadyState and Url follow what was loaded. It draws
// nothing.
using System;
using System.IO;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        public string Uri { get; private set; }
        public string Text { get; private set; }

        // An engine opens on a blank page, and reports it from the message loop, once the control
        // listens to its events.
        public bool Load(IntPtr handle, int width, int height)
        {
            Initialized = true;
            System.Threading.SynchronizationContext.Current.Post(state => { if (Uri == null) Render("<html></html>"); }, null);
            return true;
        }

        public void Render(string html) { Render(html, "about:blank", "text/html"); }
        public void Render(byte[] data) { Render(System.Text.Encoding.UTF8.GetString(data)); }

        public void Render(string html, string uri, string contentType)
        {
            LoadStartedEventArgs started = new LoadStartedEventArgs(uri, "");
            if (LoadStarted != null) LoadStarted(this, started);
            if (started.Cancel) return;
            Uri = uri;
            Text = html;
            if (LoadCommited != null) LoadCommited(this, new LoadCommitedEventArgs(uri));
            if (LoadFinished != null) LoadFinished(this, new LoadFinishedEventArgs(uri));
        }

        public void Go(string url)
        {
            string path = url.StartsWith("file://") ? new System.Uri(url).LocalPath : url;
            Render(File.Exists(path) ? File.ReadAllText(path) : "", url, "");
        }

        public void Go(string url, LoadFlags flags) { Go(url); }
        public void Reload() { if (Uri != null) Go(Uri); }
        public void Reload(ReloadOption option) { Reload(); }
        public void Go(int index) { }
        public void Go(int index, bool relative) { }
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Home() { }
        public void Stop() { }
        public bool CanGoBack { get { return false; } }
        public bool CanGoForward { get { return false; } }
        public int HistoryCount { get { return Uri == null ? 0 : 1; } }

        public bool Initialized { get; private set; }
        public INavigation Navigation { get { return this; } }
        public IDocument Document { get { return null; } }
        public IWindow Window { get { return null; } }
        public bool Offline { get; set; }
        public void Activate() { }
        public void Deactivate() { }
        public void ExecuteScript(string script) { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Resize(int width, int height) { }
        public void Shutdown() { }

#pragma warning disable 67
        public event AlertEventHandler Alert;
        public event ContextMenuEventHandler ContextMenuShown;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event EventHandler Focus;
        public event NodeEventHandler KeyDown, KeyPress, KeyUp;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;
        public event LoadStartedEventHandler LoadStarted;
        public event NodeEventHandler MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event NavigationRequestedEventHandler NavigationRequested;
        public event ProgressChangedEventHandler ProgressChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event StatusChangedEventHandler StatusChanged;
#pragma warning restore 67
    }
}
