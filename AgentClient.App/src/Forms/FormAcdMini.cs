/*
 * Builds a compact, always-on-top ACD window that shows an AcdCombinedDisplay in mini view beneath
 * an AcdMiniToolStrip, both bound to one AcdSession. The constructor copies the session's customer
 * and agent identity into shared base-class fields. RegisterEventHandler subscribes to session
 * state changes, client-exit readiness, Windows session switches and the toolstrip's voice event,
 * clearing old subscriptions first. The toolstrip close button and maximizing both raise
 * MiniViewClosed and then close the form, while client-exit readiness closes it directly.
 * Inbound-call and UMS events are passed on to the owning FormMain.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.App.ToolStrips;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.SoftphoneInterface;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.Ums.UmsStates;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Session;
using DevExpress.XtraBars;
using Microsoft.Win32;
using AgentClient.App.Controls;

namespace AgentClient.App.Forms
{
    internal sealed class FormAcdMini : Form4Com
    {
        /// <summary>
        /// Cached close permission taken from the session; it starts true, and the close button is
        /// only updated when this value actually changes.
        /// </summary>
        private bool ableToClose = true;
        private System.ComponentModel.IContainer components = null;
        private AcdFormManager acdFormManager;

        private AcdMiniToolStrip acdMiniToolStrip;
        private AcdCombinedDisplay acdCombinedDisplay;

        /// <summary>
        /// Builds the controls only. No session or manager is wired, so acdFormManager stays null
        /// and OnVisibleChanged falls back to the current time.
        /// </summary>
        public FormAcdMini()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A null acdSession skips the toolstrip setup and the identity copy, so applicationInfo is
        /// only read when a session exists. The display's Init still runs either way.
        /// </summary>
        public FormAcdMini(AcdSession acdSession, AcdFormManager acdFormManager, AgentClientApplicationInfo applicationInfo)
            : base(acdSession)
        {
            this.InitializeComponent();

            if (acdSession != null)
            {
                this.InitAcdCallToolStrip(acdSession, acdFormManager);

                this.Text = applicationInfo.Title;
                // These are static members of Form4Com and are shared by every instance, so the
                // most recently constructed form's values win.
                Form4Com.KId = acdSession.CustomerId;
                Form4Com.CustomerName = acdSession.CustomerName;
                Form4Com.AgentId = acdSession.AgentInfo.AgentId;
                Form4Com.AgentName = acdSession.AgentInfo.Name;
            }

            this.acdCombinedDisplay.Init(acdSession);
            this.acdCombinedDisplay.SetMiniView();
            this.VerifyCloseButtonEnabledStatus();

            this.acdFormManager = acdFormManager;
        }

        public new void RegisterEventHandler()
        {
            // Unsubscribing first makes repeated calls idempotent. Removing a handler that was
            // never attached is a no-op for .NET events, so handlers are never stacked twice.
            this.DeregisterEventHandler();

            if (this.AcdSession != null)
            {
                this.AcdSession.StateController.ExtendedAgentStateChanged += this.HandleStateRetainerStateChange;
                this.AcdSession.TelephonyAgent.ClientExitReady += this.HandleClientExitReady;
            }

            // SystemEvents.SessionSwitch is a static event, so the matching removal in
            // DeregisterEventHandler is what releases this form's handler from it.
            SystemEvents.SessionSwitch += this.HandleSessionSwitch;
            this.acdMiniToolStrip.VoiceThemeIsUp += this.StartClientBlinkingInTaskbar;

            base.RegisterEventHandler();
        }

        public new void DeregisterEventHandler()
        {
            if (this.AcdSession != null)
            {
                this.AcdSession.StateController.ExtendedAgentStateChanged -= this.HandleStateRetainerStateChange;
                this.AcdSession.TelephonyAgent.ClientExitReady -= this.HandleClientExitReady;
            }

            SystemEvents.SessionSwitch -= this.HandleSessionSwitch;
            this.acdMiniToolStrip.VoiceThemeIsUp -= this.StartClientBlinkingInTaskbar;

            base.DeregisterEventHandler();
        }

        private void InitAcdCallToolStrip(AcdSession acdSession, AcdFormManager acdFormManager)
        {
            this.acdMiniToolStrip.Initialize(acdSession, acdFormManager);
            this.acdMiniToolStrip.AgentInfo = acdSession.AgentInfo;
        }

        private void HandleAcdMiniToolStripCloseClicked(object sender, EventArgs args)
        {
            Logger.TraceUserPressed(this, this.acdMiniToolStrip);

            this.CloseMiniView();
        }

        /// <summary>
        /// Maximizing is used as the signal to leave mini view. The state is reset to Normal and
        /// the form closes, and base.OnResize is skipped in that case.
        /// </summary>
        protected override void OnResize(EventArgs args)
        {
            switch (this.WindowState)
            {
                case FormWindowState.Maximized:
                    {
                        this.WindowState = FormWindowState.Normal;
                        this.CloseMiniView();
                    }
                    break;

                default:
                    {
                        base.OnResize(args);
                    }
                    break;
            }
        }

        private void HandleClientExitReady(object sender, EventArgs args)
        {
            Logger.Trace("FormAcdMini.HandleClientExitReady {0}", this.AcdSession);
            this.Close();
        }

        private void HandleFormAcdMiniLoad(object sender, EventArgs e)
        {
           this.VerifyCloseButtonEnabledStatus();
        }
        /// <summary>
        /// This event will be raised when the mini view is closed
        /// </summary>
        public event EventHandler MiniViewClosed;

        /// <summary>
        /// Closes the mini view.
        /// </summary>
        private void CloseMiniView()
        {
            // Exceptions thrown by MiniViewClosed subscribers or by Close are logged rather than
            // propagated to the toolstrip or resize caller.
            try
            {
                // Subscribers are notified before Close, while the form is still open.
                this.MiniViewClosed?.Invoke(this, EventArgs.Empty);
                this.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        protected override void OnKeyDown(KeyEventArgs args)
        {
            try
            {
                // Modifiers must match exactly. For example, Ctrl+Shift plus a key matches neither
                // case and passes through untouched.
                switch (args.Modifiers)
                {
                    // Ctrl+Alt+Shift+R restores the window and moves it to screen coordinates
                    // (0,0), which brings back a window that has been lost off-screen.
                    case Keys.Control | Keys.Alt | Keys.Shift:
                        {
                            if (args.KeyCode == Keys.R)
                            {
                                Logger.Trace("FormAcdMini_OnKeyDown reset position (handle={0})", this.Handle);

                                this.WindowState = FormWindowState.Normal;
                                this.Top = 0;
                                this.Left = 0;
                            }
                        }
                        break;

                    case Keys.Control:
                        {
                            // GetTone maps the pressed key to a DTMF tone. None means the key is
                            // not a tone key, so the event is left unhandled.
                            DualToneMultiFrequencyTones rightPart = DualToneMultiFrequencyHelper.GetTone(args.KeyCode);

                            if (rightPart != DualToneMultiFrequencyTones.None)
                            {
                                if (this.AcdSession.SoftphoneController != null) this.AcdSession.SoftphoneController.StartDtmfSignal(rightPart);

                                // Marked handled even when no softphone controller exists, so the
                                // key press is consumed either way.
                                args.Handled = true;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            // Runs outside the try block, so base handling happens even after a logged error.
            base.OnKeyDown(args);
        }

        private void HandleStateRetainerStateChange(object sender, AgentClient.Core.CustomEventArgs.StateChangeEventArgs<AgentClient.Core.Acd.ExtendedStates.ExtendedState> e)
        {
            this.VerifyCloseButtonEnabledStatus();
        }

        private void VerifyCloseButtonEnabledStatus()
        {
            try
            {
                // State-change events may arrive off the UI thread. Invoke re-enters this method
                // synchronously on the UI thread before the close button is touched.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(this.VerifyCloseButtonEnabledStatus));
                }
                else
                {
                    //if the AcdSession is null the client exit is enabled
                    this.AbleToClose = this.AcdSession == null || this.AcdSession.AbleToExitClient;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Closing requires both the cached session flag and the softphone's own flag. A missing
        /// session or softphone controller yields false because null never equals true. Example:
        /// ableToClose true with SoftphoneController null gives true &amp; false = false.
        /// </summary>
        public bool AbleToClose
        {
            get
            {
                bool softphoneAbleToClose = this.AcdSession?.SoftphoneController?.AbleToCloseClient == true;
                return ableToClose & softphoneAbleToClose;
            }
            private set
			{
				if (ableToClose == value)
                {
                    return;
                }

                ableToClose = value;
                FormHelper.EnableCloseButton(this, ableToClose);
            }
        }

        /// <summary>
        /// With no session, the connection state comes from the base form.
        /// </summary>
        protected override ConnectionState CurrentConnectionState
        {
            get
            {
                return this.AcdSession?.ConnectionState ?? base.CurrentConnectionState;
            }
        }

        protected override void HandleInboundCall(object sender, CallHandlerEventArgs args)
        {
            // Forwarding happens only when the manager's owner form is a FormMain; otherwise the
            // event is dropped.
            if (this.acdMiniToolStrip.AcdFormManager.OwnerForm is FormMain formMain)
            {
                formMain.InvokeHandleInboundCall(sender, args);
            }
        }

        protected override void HandleUmsStateChanged(object sender, StateChangeEventArgs<UnifiedMessagingServiceState> args)
        {
            if (this.acdMiniToolStrip.AcdFormManager.OwnerForm is FormMain formMain)
            {
                formMain.InvokeHandleUmsStateChanged(sender, args);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible) //Visibility is changed so this dialog is redisplayed, maybe containing more entries => reinit to set correct height!
            {
                // Defaults to the current time when no manager is present.
                DateTime stateTimeForAcdCallInfo = DateTime.Now;

                if(this.acdFormManager != null) stateTimeForAcdCallInfo = this.acdFormManager.getStateTimeForAcdCallInfo();
                // Without a session there is no call dispatcher, so the display is not re-initialised.
                if (this.AcdSession != null) this.acdCombinedDisplay.ReInit(this.AcdSession.CallDispatcher, stateTimeForAcdCallInfo);
            }
        }

        /// <summary>
        /// Disposes designer-created components before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region SF_Win_AcdMini
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAcdMini));
            this.acdCombinedDisplay = new AcdCombinedDisplay();
            this.acdMiniToolStrip = new AcdMiniToolStrip();
            this.SuspendLayout();
            // 
            // acdCombinedDisplay
            // 
            resources.ApplyResources(this.acdCombinedDisplay, "acdCombinedDisplay");
            this.acdCombinedDisplay.Name = "acdCombinedDisplay";
            this.acdCombinedDisplay.VolumeControlVisible = false;
            // 
            // acdMiniToolStrip
            // 
            this.acdMiniToolStrip.BackColor = Color.Transparent;
            resources.ApplyResources(this.acdMiniToolStrip, "acdMiniToolStrip");
            this.acdMiniToolStrip.Name = "acdMiniToolStrip";
            this.acdMiniToolStrip.ToolStripMenuItemFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.acdMiniToolStrip.CloseClicked += this.HandleAcdMiniToolStripCloseClicked;
            // 
            // FormAcdMini
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.acdCombinedDisplay);
            this.Controls.Add(this.acdMiniToolStrip);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormAcdMini";
            this.TopMost = true;
            this.Load += this.HandleFormAcdMiniLoad;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
