/*
 * Adapts the WinForms WebBrowser to IAgentWebBrowser. Its properties and methods forward to one
 * WebBrowser instance, which is created in the constructor, exposed through the browser property
 * and disposed with the adapter.
 */
using System;
using System.Windows.Forms;

namespace AgentClient.App
{
    public class WebbrowserToAbAdapter : Control, IAgentWebBrowser
    {
        public WebBrowser browser { get { return webBrowser; } }
        private WebBrowser webBrowser = null;
        /// <summary>
        /// Events start with an empty handler, so raising them never needs a null check.
        /// </summary>
        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted = delegate { };
        public event EventHandler DocumentTitleChanged = delegate { };
        public event WebBrowserNavigatedEventHandler Navigated = delegate { };

        public WebbrowserToAbAdapter()
        {
            webBrowser = new WebBrowser();
            // Docked to fill whatever container it is placed in.
            webBrowser.Dock = DockStyle.Fill;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The wrapped browser is disposed after the base control on every Dispose call,
            // whatever the value of disposing.
            if (browser != null) { browser.Dispose(); }
        }

        public HtmlDocument Document => webBrowser.Document;

        public string DocumentTitle => webBrowser.DocumentTitle;

        public bool IsWebBrowserContextMenuEnabled
        {
            get
            {
                return webBrowser.IsWebBrowserContextMenuEnabled;
            }
            set
            {
                webBrowser.IsWebBrowserContextMenuEnabled = value;
            }
        }



        public object ObjectForScripting
        {
            // The getter returns the object assigned through the setter.
            get { return webBrowser.ObjectForScripting; }
            set { webBrowser.ObjectForScripting = value; }
        }

        public bool ScriptErrorsSuppressed
        {
            get { return webBrowser.ScriptErrorsSuppressed; }
            set { webBrowser.ScriptErrorsSuppressed = value; }
        }

        public Uri Url {
            get { return webBrowser.Url; }
            set { webBrowser.Url = value; }
        }

        public Version Version => webBrowser.Version;

        public bool WebBrowserShortcutsEnabled
        {
            get
            {
                return webBrowser.WebBrowserShortcutsEnabled;
            }
            set
            {
                webBrowser.WebBrowserShortcutsEnabled = value;
            }
        }

        public void Navigate(Uri uri)
        {
            if (uri != null) {
                webBrowser.Navigate( uri );
            }
            else {
                // A null uri shows a minimal empty HTML document instead of navigating, so the
                // previous page no longer shows.
                webBrowser.DocumentText = "<html/>";
            }
        }

        /// <summary>
        /// Overrides Control.Refresh to reload the browser's page instead of repainting this
        /// control.
        /// </summary>
        public override void Refresh()
        {
            webBrowser.Refresh();
        }

        public void Stop()
        {
            webBrowser.Stop();
        }
    }
}
