/*
 * Wraps an IAgentWebBrowser implementation in a WinForms Control, so callers use one type
 * whichever adapter backs it. The wrapping constructor stores the inner browser and re-raises its
 * three events. Navigation, Url, scripting object and version calls are forwarded to that inner
 * browser. addToControls places the adapter's own browser control into a panel. Document,
 * DocumentTitle and the two enabling flags are plain values stored on the wrapper that never reach
 * the inner browser.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AgentClient.Core;
using CefSharp.WinForms;
using CefSharp;

namespace AgentClient.App.Controls
{
    public class AgentWebBrowser : Control, IAgentWebBrowser
    {
        /// <summary>
        /// Stays null after the parameterless constructor. Apart from ScriptErrorsSuppressed,
        /// addToControls and Dispose, members dereference it without a check, so they need the
        /// wrapping constructor.
        /// </summary>
        private IAgentWebBrowser Browser = null;
        /// <summary>
        /// Returns the inner browser typed as object, which is null when the parameterless
        /// constructor was used.
        /// </summary>
        public object getinternal()
        {
            return Browser;
        }
        #region Events

        /// <summary>
        /// Each event starts with an empty delegate, so the forwarding lambdas can invoke it
        /// without a null check.
        /// </summary>
        [Category("Action")]
        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted = delegate { };

        [Category("Property Changed")]
        public event EventHandler DocumentTitleChanged = delegate { };

        [Category("Action")]
        public event WebBrowserNavigatedEventHandler Navigated = delegate { };

        #endregion Events

        

        #region Constructors
        
        public AgentWebBrowser()
        {
            Browser = null;
        }

        /// <summary>
        /// The wrapped browser's events are raised again by this wrapper, with the wrapper as
        /// sender.
        /// </summary>
        public AgentWebBrowser(IAgentWebBrowser browser)
        {
            Browser = browser;
            Browser.DocumentCompleted += (sender, args) => DocumentCompleted(this, args);
            Browser.DocumentTitleChanged += (sender, args) => DocumentTitleChanged(this, args);
            Browser.Navigated += (sender, args) => Navigated(this, args);
        }

        /// <summary>
        /// The as-casts give null instead of throwing. If the inner browser is neither adapter
        /// type, nothing is added to the panel.
        /// </summary>
        public void addToControls(Panel panel)
        {
            ChromiumToAbAdapter chromiumToAbAdapter = Browser as ChromiumToAbAdapter;
            WebbrowserToAbAdapter webbrowserToAbAdapter = Browser as WebbrowserToAbAdapter;
            if (chromiumToAbAdapter != null)
            {
                panel.Controls.Add(chromiumToAbAdapter.browser);   
            }
            if (webbrowserToAbAdapter != null)
            {
                panel.Controls.Add(webbrowserToAbAdapter.browser);
            }
        }
        #endregion Constructors
        /// <summary>
        /// These auto-properties live only on the wrapper, and setting them has no effect on the
        /// inner browser.
        /// </summary>
        public System.Windows.Forms.HtmlDocument Document
        { 
            set; get;
        }

        public string DocumentTitle 
        { 
            set; get;
        }

        public bool IsWebBrowserContextMenuEnabled
        { 
            set; get;
        }

        public object ObjectForScripting
        {
            set
            {
                Browser.ObjectForScripting = value;
            }
            get
            {
                return Browser.ObjectForScripting;
            }
        }

        /// <summary>
        /// Guarded against a missing inner browser: the setter does nothing and the getter reports
        /// false.
        /// </summary>
        public bool ScriptErrorsSuppressed
        {
            set
            {
                if (Browser != null)
                {
                    Browser.ScriptErrorsSuppressed = value;
                }
            }
            get
            {
                bool scrsup = false;
                if (Browser != null)
                {
                    scrsup = Browser.ScriptErrorsSuppressed;
                }
                return scrsup;
            }
        }
        public Uri Url 
        { 
            set
            {
                Browser.Url = value;
            }
            get
            {
                return Browser.Url;
            }
        }

        public Version Version 
        { 
            get
            {
                return Browser.Version;
            }
        }

        public bool WebBrowserShortcutsEnabled
        {
            set; get;
        }
        

        /// <summary>
        /// A null uri, which is the default, is passed to the inner browser unchanged.
        /// </summary>
        public void Navigate(Uri uri = null)
        {
            Browser.Navigate(uri);
        }

        public override void Refresh()
        {
            Browser.Refresh();
        }

        public void Stop()
        {
            Browser.Stop();
        }

        /// <summary>
        /// The base control is disposed first, then the inner browser. The inner browser is
        /// disposed on both the disposing and the finalizer paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (Browser != null) Browser.Dispose();
        }


    }
}
