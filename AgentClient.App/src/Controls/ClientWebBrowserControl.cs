/*
 * Hosts an embedded web browser in a dockable control and points it at addresses pushed either by
 * an ACD session's browser controller or by a dialer session's state controller. A factory builds
 * each browser instance. The control swaps in a fresh instance when the engine choice is made,
 * when a page is closed, when a chat transaction is released, or when the current instance turns
 * out to be disposed. One of the Initialize overloads must run before controller events arrive:
 * the ACD overload wires events through the BrowserController setter, and the dialer overload
 * wires CallUrlBrowser. Navigate normalizes each address, records it in the session audit trail
 * and remembers it as CurrentUri, which CheckForNavigate uses to return to it later.
 */
namespace AgentClient.App.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using AgentClient.Core.Acd;
    using AgentClient.Core.Acd.ExtendedStates;
    using AgentClient.Core.Acd.Ums;
    using AgentClient.Core.Common.AuditTrail;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Dialer;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Resources;
    using AgentClient.Core.Session;
    using AgentClient.CrossCutting;
    using AgentClient.CrossCutting.Logger;

    using CefSharp;

    public class ClientWebBrowserControl : DropDownControl
    {
        /// <summary>
        /// Set by the ACD Initialize overload. It decides whether the controller's OpenWebChat or
        /// OpenWebPage event is hooked, and which engine and window kind the factory builds.
        /// </summary>
        public bool IsChatBrowser = false;

        #region private fields
        
        /// <summary>
        /// Only one of these two sessions is set, depending on which Initialize overload ran;
        /// Navigate writes to the audit trail of whichever is non-null.
        /// </summary>
        private AcdSession acdSession = null;
        private DialerSession obmSession = null;
        private ClientBrowserController browserController;
        private bool scriptErrorsSuppressed;
        private AgentClientScriptingInterface scriptingInterface;
        /// <summary>
        /// The dialer state controller whose CallUrlBrowser event drives navigation. It is kept so
        /// the event can be unhooked in Dispose and in the finalizer.
        /// </summary>
        private Core.Dialer.StateController controllerUrl;
        /// <summary>
        /// UseChrome and IsChatWindow must be set before each GetWebBrowser call, because every new
        /// instance is built with the flags in force at that moment.
        /// </summary>
        private WebBrowserFactory browserFactory;
        private IContainer components = null;
        /// <summary>
        /// Name of the page script function that HandleCallJavaScript calls with the new extended
        /// state as its only argument.
        /// </summary>
        private const string ScriptNameToCall = "changeAgentState";
        /// <summary>
        /// The last address handed to the browser; CheckForNavigate compares its host with the host
        /// the browser actually shows.
        /// </summary>
        private System.Uri CurrentUri;
        #endregion

        #region UI fields

        private System.Windows.Forms.Panel panelBrowser; 
        private AgentWebBrowser webBrowser; 
        private System.Windows.Forms.ContextMenuStrip  contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemScriptErrorsSuppressed; 
        private System.Windows.Forms.StatusStrip  statusStripForResize;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem refreshToolStripButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;



        #endregion


        /// <summary>
        /// constructor
        /// </summary>
        public ClientWebBrowserControl()
        {
            // InitializeComponent already creates a first browser instance and puts it in the
            // panel; the lines below clear the panel and put a factory instance there instead.
            this.InitializeComponent();

            //hide the toolbar
            this.bar2.Visible = false;
            this.refreshToolStripButton.Caption = Captions.Aktualisieren;

            // Mouse events on the status strip go to the resize handlers; SetGripStyle is what
            // makes this strip visible and docks it to a side.
            statusStripForResize.MouseDown += HandleResizeBegin;
            statusStripForResize.MouseLeave += this.HandleResizeMouseLeave;
            statusStripForResize.MouseMove += HandleResizeControl;
            statusStripForResize.MouseUp += HandleResizeEnd;

            this.browserFactory = new WebBrowserFactory();
            // When the constructor runs, IsChatBrowser still holds its initializer value false, so
            // this first instance is always a non-chat one.
            this.browserFactory.UseChrome = false; // Initial only IE, set state later in CreateBrowser()
            this.browserFactory.IsChatWindow = IsChatBrowser;
            this.webBrowser = this.browserFactory.GetWebBrowser();
            this.panelBrowser.Controls.Clear();
            this.webBrowser.addToControls(this.panelBrowser);

        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~ClientWebBrowserControl()
        {
            // Mirrors the unhooking done in Dispose(true), for instances that are finalized
            // without being disposed.
            if (this.browserController != null)
            {
                // Unhook event listeners
                this.browserController.OpenWebPage -= this.HandleControllerOpenPage;
                this.browserController.CloseWebPage -= this.HandleCloseWebPage;
                this.browserController.ExtendStateChanged -= this.HandleCallJavaScript;
            }

            if (this.controllerUrl != null)
            {
                this.controllerUrl.CallUrlBrowser -= this.CallUrlBrowser;
            }

            if (this.acdSession?.EmsController != null)
            { 
                acdSession.EmsController.ReleaseEmsTransaction -= this.HandleReleaseEmsTransaction;
            }
            
            statusStripForResize.MouseDown -= HandleResizeBegin;
            statusStripForResize.MouseLeave -= this.HandleResizeMouseLeave;
            statusStripForResize.MouseMove -= HandleResizeControl;
            statusStripForResize.MouseUp -= HandleResizeEnd;
        }

        /// <summary>
        /// Initilize browser für OBM
        /// </summary>
        /// <param name="session"></param>
        public void Initialize(DialerSession session)
        {
            // Dialer overload: only the URL event is wired, so no browser controller, scripting
            // interface or engine selection is set up on this path.
            this.obmSession = session; 
            this.controllerUrl = this.obmSession.StateController;  
            this.controllerUrl.CallUrlBrowser += this.CallUrlBrowser;
        }

        /// <summary>
        /// Initializes the specified acd session.
        /// </summary>
        /// <param name="acdSession">The acd session.</param>
        public void Initialize(AcdSession acdSession, AgentClientScriptingInterface scriptingInterface, bool isChat = false)
        {
            // IsChatBrowser is assigned before the BrowserController setter and
            // createBrowserObject, because both read it: the setter to pick the event to hook, the
            // factory to pick the window kind.
            this.acdSession = acdSession;
            this.IsChatBrowser = isChat;

            this.BrowserController = acdSession.ClientBrowserController;
            this.scriptingInterface = scriptingInterface;

            // createBrowserObject disposes the constructor's instance and obtains one with the
            // configured engine, but does not add it to the panel.
            this.webBrowser = this.createBrowserObject();

            // A chat browser is simply added to the panel. A page browser goes through
            // RegenerateWebBrowser, which replaces the instance again, this time with handlers and
            // the scripting object attached, and then resumes any address the controller already
            // holds.
            if (IsChatBrowser)
            {
                this.webBrowser.addToControls(this.panelBrowser);
            }
            else
            {
                this.RegenerateWebBrowser();

                if (!string.IsNullOrEmpty(this.browserController.CurrentAddress))
                {
                    this.Navigate(this.browserController.CurrentAddress);
                }
            }

            // browserController controls back
            acdSession.EmsController.ReleaseEmsTransaction += this.HandleReleaseEmsTransaction;
        }

        /// <summary>
        /// Createes the browser object.
        /// </summary>
        private AgentWebBrowser createBrowserObject()
        {
            // Example: with the flag true for a page browser, UseChrome becomes false (IE). For a
            // chat browser the flag is forced to false, so UseChrome becomes true.
            bool useDotNetBrowserInWindow = acdSession.EmsController.ConfigController.UseDotNetBrowserInWindow;

            // Chat Browser: Always use Chromium (DotNetBrowser not compatible with Agent not readable Chat windows)
            if (this.IsChatBrowser)
            {
                Logger.TraceM("Chat-Fenster verwendet immer das Chromium Embedded Framework.");
                useDotNetBrowserInWindow = false;
            }

            this.browserFactory.UseChrome = !useDotNetBrowserInWindow;
            this.browserFactory.IsChatWindow = this.IsChatBrowser;
            // The old instance is disposed and the panel is emptied here. Adding the new instance
            // to the panel is left to the caller.
            this.webBrowser.Dispose();
            this.webBrowser = this.browserFactory.GetWebBrowser();
            this.panelBrowser.Controls.Clear();

            // The engine label is derived from the same flag that set UseChrome, so true logs "IE"
            // and false logs "Chromium".
            Logger.DebugM("constructed {0} Version {1}", useDotNetBrowserInWindow ? "IE" : "Chromium", this.webBrowser.Version);

            return this.webBrowser;
        }
        
        /// <summary>
        /// Handles the release ems transaction.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandleReleaseEmsTransaction(object sender, System.EventArgs eventArgs)
        {
            // Only when the released transaction is of a chat kind is the browser replaced by a
            // blank factory instance, which drops the chat page. This path attaches no navigation
            // handlers to the new instance.
            if (this.acdSession.EmsController.IsCurrentEmsTransactionTypeKindofChat)
            {
                this.webBrowser.Dispose();
                this.webBrowser = this.browserFactory.GetWebBrowser();
                this.panelBrowser.Controls.Clear();
                this.webBrowser.addToControls(this.panelBrowser);
            }
        }

        /// <summary>
        /// Setter of the browser controller.
        /// </summary>
        public ClientBrowserController BrowserController
        {
            // The property has a setter only. The old controller is unhooked before the new one is
            // stored, so reassigning never leaves handlers subscribed twice. Assigning null only
            // unhooks, which is how Dispose uses it.
            set
            {
                if (this.browserController != null)
                {
                    // Unhook event listeners
                    this.browserController.OpenWebPage -= this.HandleControllerOpenPage;
                    this.browserController.OpenWebChat -= this.HandleControllerOpenPage;
                    this.browserController.CloseWebPage -= this.HandleCloseWebPage;
                    
                    this.browserController.ExtendStateChanged -= this.HandleCallJavaScript;
                }

                this.browserController = value;

                if (this.browserController == null)
                {
                    return;
                }

                // The controller is given this control as its SynchronizingObject before any
                // events are hooked.
                this.browserController.SynchronizingObject = this;

                // Hook event listeners
                this.browserController.CloseWebPage += this.HandleCloseWebPage;
                
                this.browserController.ExtendStateChanged += this.HandleCallJavaScript;

                // Both events share HandleControllerOpenPage; only the subscription differs
                // between a chat browser and a page browser.
                if (this.IsChatBrowser)
                {
                    this.browserController.OpenWebChat += this.HandleControllerOpenPage;
                }
                else
                {
                    this.browserController.OpenWebPage += this.HandleControllerOpenPage;
                }
            }
        }

        /// <summary>
        /// Handles the call URL browser.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="stringEventArgs">The string event args.</param>
        private void CallUrlBrowser(object state, StringEventArgs stringEventArgs)
        {
            // synchronize the function
            if (this.InvokeRequired)
            {
                // Invoke re-enters this method on the control's thread, and the return stops the
                // rest from also running on the calling thread.
                this.Invoke(new StandardAction<StringEventArgs>(this.CallUrlBrowser), state, stringEventArgs);
                return;
            }

            // can happen, when Dispose has been executed
            if (this.IsDisposed)
            {
                return;
            }

            this.Navigate(stringEventArgs.StringValue); 
            // The refresh button is enabled once a URL has been pushed, so the user can reload it.
            this.refreshToolStripButton.Enabled = true;
        }

        /// <summary>
        /// Regenerates the web browser.
        /// </summary>
        private void RegenerateWebBrowser()
        {
            // Layout is suspended for the whole swap. ResumeLayout sits after the catch, so it
            // runs even when an exception is logged.
            this.SuspendLayout();
            try
            {
                this.refreshToolStripButton.Enabled = false;

                this.refreshToolStripButton.Enabled = true;

                // The old instance is taken out of the panel and its handlers are removed before
                // it is disposed, so its late events cannot reach this control.
                this.panelBrowser.Controls.Remove(this.webBrowser);
                this.webBrowser.Navigated -= HandleWebBrowserNavigated;
                this.webBrowser.DocumentCompleted -= this.HandleWebBrowserDocumentCompleted;
                this.webBrowser.DocumentTitleChanged -= this.HandleWebBrowserDocumentTitleChanged;
                this.webBrowser.Dispose();
                this.webBrowser = this.browserFactory.GetWebBrowser();
                this.webBrowser.MinimumSize = new Size(20, 20);
                this.webBrowser.Name = "webBrowser";
                // The new instance is configured fully before it is placed in the panel and docked
                // to fill it.
                this.webBrowser.ScriptErrorsSuppressed = true;
                this.webBrowser.Navigated += HandleWebBrowserNavigated;
                this.webBrowser.DocumentCompleted += this.HandleWebBrowserDocumentCompleted;
                this.webBrowser.DocumentTitleChanged += this.HandleWebBrowserDocumentTitleChanged;
                this.panelBrowser.Controls.Clear();
                this.webBrowser.addToControls(this.panelBrowser);
                this.webBrowser.Dock = DockStyle.Fill;
                this.webBrowser.WebBrowserShortcutsEnabled = false;

                // Works with IE for .NET 4.0
                this.webBrowser.ObjectForScripting = this.scriptingInterface;
                // The ObjectForScripting assignment above exposes the scripting interface to page
                // script; the browser's own context menu stays enabled.
                this.webBrowser.IsWebBrowserContextMenuEnabled = true; 
                // Going through the property also updates the field and the menu check mark, so
                // every regeneration switches suppression back on, even after the user turned it
                // off.
                this.ScriptErrorsSuppressed = true;
            }
            catch (System.Exception exc)
            {
                    Logger.ErrorException(exc);
            }
            this.ResumeLayout(true);
        }


        /// <summary>
        /// Getter/Setter of the ScripErrorsSuppressed property.
        /// </summary>
        public bool ScriptErrorsSuppressed
        {
            get
            {
                return this.scriptErrorsSuppressed;
            }

            set
            {
                // The setter writes to the current browser instance only. Later instances get
                // their setting from RegenerateWebBrowser.
                this.scriptErrorsSuppressed = value;
                this.webBrowser.ScriptErrorsSuppressed = this.scriptErrorsSuppressed;
                this.toolStripMenuItemScriptErrorsSuppressed.Checked = this.scriptErrorsSuppressed;
            }
        }

        /// <summary>
        /// Getter of the ContextMenuStrip object.
        /// </summary>
        public ContextMenuStrip GetContextMenuStrip
        {
            get
            {
                return this.contextMenuStrip;
            }
        }

        /// <summary>
        /// event handler for web-pages from ACD to client
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="AgentClient.Core.CustomEventArgs.ClientBrowserEventArgs"/> instance containing the event data.</param>
        private void HandleControllerOpenPage(object sender, ClientBrowserEventArgs args)
        {
            // Both the page and chat open events end here and go through Navigate, so they are
            // normalized and audited.
            Logger.TraceM("Navigiere zur URL: " + args.Address);

            this.refreshToolStripButton.Enabled = true;
            this.Navigate(args.Address); 
        }

        /// <summary>
        /// Handles the web page closed request.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandleCloseWebPage(object sender, EventArgs args)
        {           
            // A close request is handled by replacing the browser with a fresh, empty instance
            // rather than by navigating away.
            this.RegenerateWebBrowser();  
        }

        /// <summary>
        /// Handle in order to call a JavaScript
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="AgentClient.Core.CustomEventArgs.StateChangeEventArgs&lt;ExtendedState&gt;"/> instance containing the event data.</param>
        private void HandleCallJavaScript(object sender, StateChangeEventArgs<ExtendedState> args)
        {
            this.InvokeScript(ScriptNameToCall, args.NewState);
        }

        /// <summary>
        /// Invokes the script.
        /// </summary> 
        /// <param name="functionName">Name of the function.</param>
        /// <param name="args">The arguments.</param> 
        private void InvokeScript(string functionName, params object[] args)
        { 
            try
            {
                // If the instance is disposed, it is rebuilt first. Script is only called when a
                // document is loaded, and any script error is logged instead of thrown.
                if (this.webBrowser.IsDisposed)
                {
                    this.RegenerateWebBrowser();
                }

                if (this.webBrowser != null && this.webBrowser.Document != null)
                {
                    this.webBrowser.Document.InvokeScript(functionName, args);
                }
            }
            catch (System.Exception e)
            {
                Logger.ErrorException(e);
            }
        }
        
        /// <summary>
        /// Navigates the specified address.
        /// </summary>
        /// <param name="address">The address.</param>
        public void Navigate(string address)
        { 
            // trim destroys some urls...
            address = address.TrimStart(new char[] { ' ' });
            address = address.TrimEnd(new char[] { ' ' });

            if (string.IsNullOrEmpty(address))
            {
                return;
            }

            // A blank-page request is ignored entirely, so CurrentUri and the audit trail stay
            // unchanged.
            if (address.Equals("about:blank"))
            {
                return;
            }

            if (!address.StartsWith("http://") && !address.StartsWith("https://"))
            {
                address = "http://" + address;
            }

            try
            {      
                if (this.webBrowser.IsDisposed)
                {
                    this.RegenerateWebBrowser();
                }

                // The audit entry is written before the Uri is built. An address that then fails
                // to parse is still audited, and the exception is only logged.
                if (this.acdSession != null)
                {
                    this.acdSession.AppendToAuditTrail(AuditType.UseUrl, address);
                }

                if (this.obmSession != null)
                {
                    this.obmSession.AppendToAuditTrail(AuditType.UseUrl, address);
                }

                // CurrentUri is updated before navigating, so CheckForNavigate targets the latest
                // requested address even if loading later redirects.
                this.CurrentUri = new Uri(address);
                this.webBrowser.Navigate(this.CurrentUri);
            }
            catch (System.Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Handles the web browser navigated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.Windows.Forms.WebBrowserNavigatedEventArgs"/> instance containing the event data.</param>
        private static void HandleWebBrowserNavigated(object sender, WebBrowserNavigatedEventArgs args)
        {
            // This handler is static because it only logs. A null Url throws inside the try and is
            // logged.
            try
            {
                Logger.Debug("FormAcdClientWebBrowser.HandleWebBrowserNavigated {0}", args.Url.ToString());
            }
            catch (System.Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Handles the web browser document title changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandleWebBrowserDocumentTitleChanged(object sender, EventArgs args)
        {
            try
            {
                // The title is logged except for the blank page.
                if (!this.webBrowser.Url.Equals("about:blank"))
                {
                    Logger.Debug("FormAcdClientWebBrowser.HandleWebBrowserDocumentTitleChanged {0}", this.webBrowser.DocumentTitle);
                }
            }
            catch (System.Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Handles the web browser document completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.Windows.Forms.WebBrowserDocumentCompletedEventArgs"/> instance containing the event data.</param>
        private void HandleWebBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs args)
        {           
            try
            {
                if (!this.webBrowser.Url.Equals("about:blank"))
                {
                    Logger.Debug("FormAcdClientWebBrowser.HandleWebBrowserDocumentCompleted {0} port={1}", args.Url.ToString(), args.Url.Port);
                }
            }
            catch (System.Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void OnRefreshToolStripButtonClick(object sender, DevExpress.XtraBars.ItemClickEventArgs args)
        {
            // The panel is repainted even when there is nothing to reload.
            this.panelBrowser.Refresh();
             
            Logger.Debug(Logger.GetMyFullName());

            // Returns before Stop and Refresh when nothing is loaded or the page is blank, so only
            // a real page is reloaded. Stop cancels any pending navigation first.
            if (this.webBrowser.Url == null || this.webBrowser.Url.ToString().Contains("about:blank"))
            {
                return;
            }
            
            this.webBrowser.Stop();           
            this.webBrowser.Refresh(); 
        }

        /// <summary>
        /// Handles the scripts error event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnToolStripMenuItemScriptErrorsSuppressedClick(object sender, EventArgs e)
        {
            // Toggling through the property keeps the field, the browser and the menu check mark
            // in step.
            this.ScriptErrorsSuppressed = !this.ScriptErrorsSuppressed;
        }

        /// <summary>
        /// Sets the grip style.
        /// </summary>
        /// <param name="dockStyle">The dock style.</param>
        public void SetGripStyle(DockStyle dockStyle)
        {
            // The control's dock side and the grip strip's dock side are set to the same value.
            this.DockStyle = dockStyle;
           
            this.statusStripForResize.Visible = true;
            this.statusStripForResize.AllowItemReorder = true;
            this.statusStripForResize.Cursor = Cursors.SizeAll;
            this.statusStripForResize.Dock = dockStyle;

            // Example: Left or Right gives the strip an 18-pixel width; any other style gives it
            // an 18-pixel height.
            if (dockStyle == DockStyle.Right || dockStyle == DockStyle.Left)
            {
                this.statusStripForResize.Width = 18;
            }
            else
            {
                this.statusStripForResize.Height = 18;
            }
        }

        /// <summary>
        /// This check ensures, that the agent will return the correct URL after a logon with IE-AddOn => otherwise generateStateChangeUrl will fetch a wrong URL.
        /// This happens, if the agent has been redirected to the logon site after a session timeout.
        /// </summary>
        internal void CheckForNavigate()
        {
            // Returns when no address is remembered, nothing is loaded, or the browser is still on
            // the remembered host. Example: remembered host a.local while the browser shows
            // b.local, so the method goes on.
            if (this.CurrentUri == null || this.webBrowser.Url == null || this.webBrowser.Url.DnsSafeHost == this.CurrentUri.DnsSafeHost)
            {
                return;
            }

            // Requires the ACD Initialize overload to have run, since acdSession is used here.
            // Unless the UMS state is Idle, the calling thread pauses 100 ms and then navigates
            // back to the full remembered address.
            if (this.acdSession.StateController.UmsStateValue != UmsStateValues.Idle && this.CurrentUri != null)
            {
                System.Threading.Thread.Sleep(100);
                Navigate(this.CurrentUri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed and the event hooks are removed here.
            if (disposing)
            {
                // The setter unhooks the controller events.
                this.BrowserController = null;

                // Assigning BrowserController null has already unhooked the controller; the dialer
                // and chat-release events are removed here.
                if (this.controllerUrl != null)
                {
                    this.controllerUrl.CallUrlBrowser -= this.CallUrlBrowser;
                }

                if (this.acdSession?.EmsController != null)
                {
                    this.acdSession.EmsController.ReleaseEmsTransaction -= this.HandleReleaseEmsTransaction;
                }
            }

            // Designer components, which include the context menu and bar manager, are disposed
            // only on an explicit Dispose, never from the finalizer path.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ClientWebBrowserControl));
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.toolStripMenuItemScriptErrorsSuppressed = new ToolStripMenuItem();
            this.panelBrowser = new Panel();
            this.webBrowser = new AgentWebBrowser();
            this.statusStripForResize = new StatusStrip();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.refreshToolStripButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.contextMenuStrip.SuspendLayout();
            this.panelBrowser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItemScriptErrorsSuppressed});
            this.contextMenuStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // toolStripMenuItemScriptErrorsSuppressed
            // 
            this.toolStripMenuItemScriptErrorsSuppressed.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripMenuItemScriptErrorsSuppressed.Name = "toolStripMenuItemScriptErrorsSuppressed";
            resources.ApplyResources(this.toolStripMenuItemScriptErrorsSuppressed, "toolStripMenuItemScriptErrorsSuppressed");
            this.toolStripMenuItemScriptErrorsSuppressed.Click += this.OnToolStripMenuItemScriptErrorsSuppressedClick;
            // 
            // panelBrowser
            // 
            this.panelBrowser.Controls.Add(this.webBrowser);
            resources.ApplyResources(this.panelBrowser, "panelBrowser");
            this.panelBrowser.Name = "panelBrowser";
            // 
            // webBrowser
            // 
            resources.ApplyResources(this.webBrowser, "webBrowser");
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            // 
            // statusStripForResize
            // 
            resources.ApplyResources(this.statusStripForResize, "statusStripForResize");
            this.statusStripForResize.BackColor = Color.FromArgb(211, 217, 222);
            this.statusStripForResize.Name = "statusStripForResize";
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowItemAnimatedHighlighting = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager.CloseButtonAffectAllTabs = false;
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.refreshToolStripButton});
            this.barManager.MainMenu = this.bar2;
            this.barManager.MaxItemId = 1;
            // 
            // bar2
            // 
            this.bar2.BarName = "Hauptmenü";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.refreshToolStripButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // refreshToolStripButton
            // 
            resources.ApplyResources(this.refreshToolStripButton, "refreshToolStripButton");
            this.refreshToolStripButton.Glyph = global::AgentClient.App.Properties.Resources.refresh_18x18;
            this.refreshToolStripButton.Id = 0;
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.ItemClick += this.OnRefreshToolStripButtonClick;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // Instantiate the client Browser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Controls.Add(this.panelBrowser);
            this.Controls.Add(this.statusStripForResize);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ClientWebBrowserControl";
            this.contextMenuStrip.ResumeLayout(false);
            this.panelBrowser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
