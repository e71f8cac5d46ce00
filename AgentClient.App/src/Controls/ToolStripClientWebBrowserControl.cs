/*
 * Places a ClientWebBrowserControl in a tool strip item and follows its context menu the same way
 * the other dock hosts do. The constructor hooks the menu's Opening, Closing and Closed events.
 * Opening and Closing toggle the flag read through DisableDropDownClosing, and Closed is re-raised
 * from the host as ContextMenuStripClosed. Init passes the session and scripting interface to the
 * browser with false as the third argument, then docks its grip at the bottom.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.Core.Session;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class ToolStripClientWebBrowserControl : ToolStripControlHostEx
    {
        /// <summary>
        /// Inner browser control, recovered from the base class's Control right after construction.
        /// </summary>
        private readonly ClientWebBrowserControl clientWebBrowserControl;
        public event EventHandler ContextMenuStripClosed;

        /// <summary>
        /// True between the context menu's Opening and Closing events, otherwise false.
        /// </summary>
        private bool disableDropDownClosing;

        internal ToolStripClientWebBrowserControl() : base(new ClientWebBrowserControl())
        {
            clientWebBrowserControl = (ClientWebBrowserControl) Control;
            RegisterEventHandler();
        }

        private void RegisterEventHandler()
        {
            // Detaching before attaching keeps a repeated call from adding each handler a second
            // time.
            DeregisterEventHandler();
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name, 153);

            clientWebBrowserControl.GetContextMenuStrip.Opening
                += HandleContextMenuStripEditOpening;
            clientWebBrowserControl.GetContextMenuStrip.Closing
                += HandleContextMenuStripEditClosing;
            clientWebBrowserControl.GetContextMenuStrip.Closed
                += HandleContextMenuStripEditClosed;
        }

        /// <summary>
        /// Undoes RegisterEventHandler. After it runs, the menu's open state is no longer tracked
        /// and ContextMenuStripClosed is not raised.
        /// </summary>
        internal void DeregisterEventHandler()
        {
            Logger.Debug("#{2} {0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name, 154);

            clientWebBrowserControl.GetContextMenuStrip.Opening
                -= HandleContextMenuStripEditOpening;
            clientWebBrowserControl.GetContextMenuStrip.Closing
                -= HandleContextMenuStripEditClosing;
            clientWebBrowserControl.GetContextMenuStrip.Closed
                -= HandleContextMenuStripEditClosed;
        }

        private void HandleContextMenuStripEditClosed(object sender,
            ToolStripDropDownClosedEventArgs e)
        {
            // Sends the host, not the menu, as sender, with empty args.
            if (ContextMenuStripClosed != null)
                ContextMenuStripClosed(this, EventArgs.Empty);
        }

        internal bool DisableDropDownClosing
        {
            get { return disableDropDownClosing; }
        }

        internal Size BrowserSize
        {
            get { return clientWebBrowserControl.MinimumSize; }
            // Setting minimum and maximum to the same value fixes the browser at exactly that
            // size.
            set
            {
                clientWebBrowserControl.MinimumSize = value;
                clientWebBrowserControl.MaximumSize = value;
            }
        }

        private void HandleContextMenuStripEditClosing(object sender,
            ToolStripDropDownClosingEventArgs e)
        {
            disableDropDownClosing = false;
        }

        private void HandleContextMenuStripEditOpening(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            disableDropDownClosing = true;
        }

        internal void Init(AcdSession acdSession,
            AgentClientScriptingInterface scriptingInterface)
        {
            clientWebBrowserControl.Initialize(acdSession, scriptingInterface, false);
            clientWebBrowserControl.SetGripStyle(DockStyle.Bottom);
        }

        internal void SetGripStyle(DockStyle dockStyle)
        {
            clientWebBrowserControl.SetGripStyle(dockStyle);
        }
    }
}
