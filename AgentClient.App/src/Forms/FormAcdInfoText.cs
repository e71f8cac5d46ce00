/*
 * Shows text pushed by a call controller and a UMS inbound controller in a read-only rich text box
 * inside a dockable pane, and clears it when a call or message is released. The public constructor
 * subscribes to both controllers' events, and HandleDisposed removes those same handlers when the
 * form is disposed. Each handler checks InvokeRequired and re-invokes itself on the form's thread
 * before it touches the text box. A toolbar button copies the shown text to the clipboard.
 */
using AgentClient.Core;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.Ums;
using AgentClient.App.ToolStrips;
using AgentClient.Core.CustomEventArgs;

using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;

using System.Drawing;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

namespace AgentClient.App.Forms
{
    using Resources = AgentClient.Core.Resources;

    internal class FormAcdInfoText : DockingDockContent
    {
        #region --Fields--
        private AcdCallController acdCallController;
        private readonly UmsInboundController umsController;
        private RichTextBox richTextBoxInfo;
        private ToolStripEx toolStripEx;
        private ToolStripButton toolStripButtonClipbboard;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region --Construction--	
        /// <summary>
        /// Builds the controls and sets captions. The public constructor chains here first, so the
        /// text box exists before any controller event can write to it.
        /// </summary>
        private FormAcdInfoText()
        {
            InitializeComponent();
            toolStripEx.Renderer = new CustomToolStripRenderer();
            Text = Resources.Captions.Anruf_und_UMS_Informationen;
            toolStripButtonClipbboard.Text = Resources.Captions.Zwischenablage;
        }

        /// <summary>
        /// umsController must not be null, because its events are subscribed without a check.
        /// </summary>
        internal FormAcdInfoText(AcdCallController acdCallController, UmsInboundController umsController):this()
        {
            AcdCallController = acdCallController;
            this.umsController = umsController;
            umsController.TextInformationForClient += HandleTextInformation;
            umsController.ReleaseMessage += HandleReleased;
            Disposed += HandleDisposed;
        }

        /// <summary>
        /// Write-only. Handlers are removed from the previous controller before it is replaced, so
        /// no controller keeps calling into this form. Assigning null only detaches.
        /// </summary>
        private AcdCallController AcdCallController
        {
            set
            {
                if (acdCallController != null)
                {
                    #region --Unsubscribe from controller events--
                    acdCallController.TextInformationForClient -= HandleTextInformation;
                    acdCallController.CallReleased -= HandleReleased;
                    #endregion
                }
                acdCallController = value;
                if (acdCallController == null) return;

                #region --Modify controller behaviour on private level--
                acdCallController.SynchronizingObject = this;
                #endregion

                #region --Subscribe to controller events--
                acdCallController.TextInformationForClient += HandleTextInformation;
                acdCallController.CallReleased += HandleReleased;
                #endregion
            }
        }
        #endregion

        #region --Event Handling--
        /// <summary>
        /// Replaces the box's contents rather than appending. Both controllers feed this handler,
        /// so whichever one raised the event last decides what is shown.
        /// </summary>
        private void HandleTextInformation(object sender, StringEventArgs args)
        {
            if (InvokeRequired)
            {
                // The re-entered call runs on the form's thread, where InvokeRequired is false, so
                // it falls through to the update.
                Invoke(new StandardAction<StringEventArgs>(HandleTextInformation), sender, args);
                return;
            }
            richTextBoxInfo.Clear();
            richTextBoxInfo.Text = args.StringValue;
        }

        /// <summary>
        /// Overload chosen for the UMS ReleaseMessage event by its argument type. Any release
        /// clears the box, whichever source wrote the text.
        /// </summary>
        private void HandleReleased(object sender, UmsInboundHandlerEventArgs args)
        {
            if (InvokeRequired)
            {
                Invoke(new StandardAction<UmsInboundHandlerEventArgs>(HandleReleased), sender, args);
                return;
            }
            richTextBoxInfo.Clear();
        }

        /// <summary>
        /// Overload for the call controller's CallReleased event.
        /// </summary>
        private void HandleReleased(object sender, CallHandlerEventArgs args)
        {
            if (InvokeRequired)
            {
                Invoke(new StandardAction<CallHandlerEventArgs>(HandleReleased), sender, args);
                return;
            }
            richTextBoxInfo.Clear();
        }

        private void ToolStripButtonClipbboardClick(object sender, System.EventArgs args)
        {
            #region --Exception handling--
            try
            {
            #endregion


                if (InvokeRequired)
                {
                    Invoke(new StandardAction<System.EventArgs>(ToolStripButtonClipbboardClick), sender, args);
                    return;
                }
                // Empty text is not copied. The helper is given a retry count of 3 and a delay of
                // 500 for when the clipboard cannot be set at once.
                if (!string.IsNullOrEmpty(richTextBoxInfo.Text)) ClipboardHelper.SetText(richTextBoxInfo.Text, retryTimes: 3, retryDelay: 500);

              
            #region --Exception handling--
            }
            catch (System.Exception e)
            {
                // Errors are logged and not rethrown, so a failed copy does not escape the click
                // handler.
                Logger.ErrorException(e);
            }
            #endregion
        }

        private void HandleDisposed(object sender, System.EventArgs e)
        {
            // acdCallController is the one set by the constructor; the setter is only called from
            // there, and it may be null.
            if (acdCallController != null)
            {
                acdCallController.TextInformationForClient -= HandleTextInformation;
                acdCallController.CallReleased -= HandleReleased;
            }
            // umsController is readonly and always set by the public constructor, so no null check
            // is made here.
            umsController.TextInformationForClient -= HandleTextInformation;
            umsController.ReleaseMessage -= HandleReleased;
        }

        private void RichTextBoxInfoLinkClicked(object sender, LinkClickedEventArgs e)
        {
            System.Uri uri;
            // Text that does not parse as an absolute URI is ignored.
            if (!System.Uri.TryCreate(e.LinkText, System.UriKind.Absolute, out uri)) return;
            // Only http, https and mailto links are opened. For example, a file: link parses but
            // is rejected here.
            if (uri.Scheme != System.Uri.UriSchemeHttp &&
                uri.Scheme != System.Uri.UriSchemeHttps &&
                uri.Scheme != System.Uri.UriSchemeMailto) return;
            System.Diagnostics.Process.Start(uri.AbsoluteUri);
        }
        #endregion

        #region --Disposal--
        /// <summary>
        /// Only the designer container is released here. Event handlers are detached in
        /// HandleDisposed, through the Disposed event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region --Designer--
        /// <summary>
        /// Size, dock and other layout values come from the form's resource file via
        /// ApplyResources. Layout is suspended while controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAcdInfoText));
            richTextBoxInfo = new RichTextBox();
            toolStripEx = new ToolStripEx();
            toolStripButtonClipbboard = new ToolStripButton();
            toolStripEx.SuspendLayout();
            SuspendLayout();

            // richTextBoxInfo
            richTextBoxInfo.AcceptsTab = true;
            richTextBoxInfo.BackColor = Color.White;
            richTextBoxInfo.BorderStyle = BorderStyle.None;
            resources.ApplyResources(richTextBoxInfo, "richTextBoxInfo");
            richTextBoxInfo.ForeColor = Color.Black;
            richTextBoxInfo.Name = "richTextBoxInfo";
            richTextBoxInfo.ReadOnly = true;
            richTextBoxInfo.LinkClicked += RichTextBoxInfoLinkClicked;

            // toolStripEx
            resources.ApplyResources(toolStripEx, "toolStripEx");
            toolStripEx.BackColor = Color.Transparent;
            toolStripEx.BackgroundImage = Properties.Resources.ToolStripBackground;
            toolStripEx.ClickThrough = true;
            toolStripEx.GripMargin = new Padding(0);
            toolStripEx.GripStyle = ToolStripGripStyle.Hidden;
            toolStripEx.Items.AddRange(new ToolStripItem[] { toolStripButtonClipbboard });
            toolStripEx.Name = "toolStripEx";
            toolStripEx.RenderMode = ToolStripRenderMode.Professional;

            // toolStripButtonClipbboard
            toolStripButtonClipbboard.ForeColor = Color.Black;
            toolStripButtonClipbboard.Image = Properties.Resources.CopyToClipboard;
            resources.ApplyResources(toolStripButtonClipbboard, "toolStripButtonClipbboard");
            toolStripButtonClipbboard.Margin = new Padding(0, 0, 0, 3);
            toolStripButtonClipbboard.Name = "toolStripButtonClipbboard";
            toolStripButtonClipbboard.Click += ToolStripButtonClipbboardClick;

            // FormAcdInfoText
            Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(richTextBoxInfo);
            Controls.Add(toolStripEx);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAcdInfoText";
            toolStripEx.ResumeLayout(false);
            toolStripEx.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
