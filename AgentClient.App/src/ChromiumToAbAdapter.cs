using System;
using System.Windows.Forms;
using CefSharp.WinForms;

namespace AgentClient.App
{
    /// <summary>
    /// Wraps the embedded Chromium browser behind IAgentWebBrowser. Chromium has no HTML document
    /// object and no script error dialogs, so Document is null and the related switches are kept
    /// values only; a finished page load raises Navigated and DocumentCompleted.
    /// </summary>
    public class ChromiumToAbAdapter : Control, IAgentWebBrowser
    {
        public ChromiumWebBrowser browser { get { return chromiumBrowser; } }
        private readonly ChromiumWebBrowser chromiumBrowser;

        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted = delegate { };
        public event EventHandler DocumentTitleChanged = delegate { };
        public event WebBrowserNavigatedEventHandler Navigated = delegate { };

        public ChromiumToAbAdapter(bool isChatWindow)
        {
            chromiumBrowser = new ChromiumWebBrowser();
            chromiumBrowser.Dock = DockStyle.Fill;
            chromiumBrowser.FrameLoadEnd += HandleFrameLoadEnd;
        }

        private void HandleFrameLoadEnd(object sender, CefSharp.FrameLoadEndEventArgs args)
        {
            Uri uri = Url;
            Navigated(this, new WebBrowserNavigatedEventArgs(uri));
            DocumentCompleted(this, new WebBrowserDocumentCompletedEventArgs(uri));
        }

        protected override void Dispose(bool disposing)
        {
            // The inner browser is not a child control, so it must be disposed explicitly.
            base.Dispose(disposing);
            chromiumBrowser.Dispose();
        }

        public HtmlDocument Document => null;

        public string DocumentTitle => chromiumBrowser.Address;

        public bool IsWebBrowserContextMenuEnabled { get; set; }

        public object ObjectForScripting { get; set; }

        public bool ScriptErrorsSuppressed { get; set; }

        public Uri Url
        {
            get { return Uri.TryCreate(chromiumBrowser.Address, UriKind.Absolute, out Uri uri) ? uri : null; }
            set { Navigate(value); }
        }

        public Version Version => typeof(ChromiumWebBrowser).Assembly.GetName().Version;

        public bool WebBrowserShortcutsEnabled { get; set; }

        public void Navigate(Uri uri)
        {
            // A null uri shows an empty page instead of throwing.
            chromiumBrowser.Load(uri != null ? uri.AbsoluteUri : "about:blank");
        }

        public override void Refresh()
        {
            chromiumBrowser.Reload();
        }

        public void Stop()
        {
            chromiumBrowser.Stop();
        }
    }
}
