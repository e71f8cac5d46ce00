using AgentClient.App.Controls;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// The client's web browser window; the embedded control browses and takes the URLs the
    /// session's controllers send.
    /// </summary>
    internal partial class FormAcdClientWebBrowser : DockingDockContent
    {
        private FormAcdClientWebBrowser()
        {
            InitializeComponent();
            Text = Captions.Browser;
        }

        internal FormAcdClientWebBrowser(AcdSession acdSession, AgentClientScriptingInterface scriptInterface, bool isChat)
            : this()
        {
            clientWebBrowserControl.Initialize(acdSession, scriptInterface, isChat);
        }

        internal FormAcdClientWebBrowser(DialerSession session)
            : this()
        {
            clientWebBrowserControl.Initialize(session);
        }

        internal bool ScriptErrorsSuppressed
        {
            get => clientWebBrowserControl.ScriptErrorsSuppressed;
            set => clientWebBrowserControl.ScriptErrorsSuppressed = value;
        }

        internal void Navigate(string url)
        {
            clientWebBrowserControl.Navigate(url);
        }
    }
}
