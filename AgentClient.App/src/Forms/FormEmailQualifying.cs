/*
 * Shows the controller's unqualified e-mails in a grid, lets the agent pick one reason per e-mail,
 * and hands the edits to the controller on Save. The controller overload starts the controller's
 * list, wraps it in a BindingListView bound to the grid, loads the reason list into the lookup
 * editor and then subscribes to controller and grid events; closing the form removes those
 * subscriptions. The reason column has no backing property and is filled through the
 * unbound-column handler, which reads and writes each e-mail's EmailReasonIdList. List changes
 * keep the title count current, cell edits re-check the Save button, and a save response with
 * failed qualifications produces one grouped warning box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AgentClient.App.DataGridViewExtensions;
using AgentClient.Core.Acd.EmailQualifying;
using AgentClient.Core.Annotations;
using AgentClient.Core.BindingListView;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Lists unqualified e-mails, lets the agent assign reasons and save them, and reports e-mails
    /// the server did not qualify.
    /// </summary>
    public class FormEmailQualifying : DockingDockContent
    {
        /// <summary>
        /// Null when only the parameterless constructor ran; the register and deregister methods
        /// test for this, and the handlers that use it log any exception they raise.
        /// </summary>
        private readonly EmailQualifyingController controller;
        /// <summary>
        /// Holding the helper in a field keeps a reference to it for as long as the form lives.
        /// </summary>
        [UsedImplicitly]
        private readonly DataGridViewClipBoardHelper clipBoardHelper;
        /// <summary>
        /// Backing field for EmailQualifyingReasons; the same list is the lookup editor's data
        /// source.
        /// </summary>
        private List<EmailReason> emailQualifyingReasons;
        private ToolStrip toolStrip;
        private ToolStripLabel hitCountToolStripLabel;
        private ToolStripButton saveToolStripButton;
        private DevExpress.XtraGrid.GridControl emailQualifyView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn columnReceived;
        private DevExpress.XtraGrid.Columns.GridColumn columnSender;
        private DevExpress.XtraGrid.Columns.GridColumn columnSubject;
        private DevExpress.XtraGrid.Columns.GridColumn columnRecipient;
        private DevExpress.XtraGrid.Columns.GridColumn columnCategory;
        private DevExpress.XtraGrid.Columns.GridColumn columnReason;
        /// <summary>
        /// Editor for the reason column: it lists each reason's Description and yields its Id,
        /// which the unbound handler casts to int.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit reasonLookUpEdit;
        private IContainer components = null;

        /// <summary>
        /// Shared designer setup; the overload taking a controller loads data and wires events.
        /// </summary>
        public FormEmailQualifying()
        {
            // Must run first, because it creates the tool strip and button that the next lines
            // configure.
            InitializeComponent();
            toolStrip.Renderer = new CustomToolStripRenderer();

            // Captions are set after InitializeComponent, so they replace any text the resources
            // applied.
            Text = Core.Resources.Captions.EMailQualifying;
            saveToolStripButton.Text = Core.Resources.Captions.Speichern;
        }

        public FormEmailQualifying(EmailQualifyingController controller) : this()
        {
            this.controller = controller;

            // The list is started before binding so the binding view wraps the controller's list.
            controller.StartEmailQualifyingList();

            // SynchronizingObject marshals list changes from other threads onto the grid's UI
            // thread.
            var bindingList = new BindingListView<UnqualifiedEMail>(controller.UnqualifyEmailList) {SynchronizingObject = emailQualifyView};
            // Each change to the list updates the window title with the current count.
            bindingList.ListChanged += ChangeWindowText;
            emailQualifyView.DataSource = bindingList;

            // Assigned through the property so the lookup editor receives the reasons as well as
            // the field.
            EmailQualifyingReasons = controller.EmailQualifyingReasons;

            clipBoardHelper = new DataGridViewClipBoardHelper(gridView);

            // Handlers are attached only after the grid is bound and the reasons are loaded.
            RegisterEventHandler();
        }

        void RegisterEventHandler()
        {
            try
            {
                // Removing first keeps repeated registration from attaching handlers twice.
                DeregisterEventHandler();
                Logger.Debug("#{2} {0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 153);

                // The controller is null when only the parameterless constructor ran.
                if (controller != null)
                {
                    controller.EmailQualifyingSettingChanged += HandleEmailQualifyingSettingChanged;
                    controller.QualifyEmailsResponseReceived += HandleQualifyEmailsResponseReceived;
                }

                if (gridView != null)
                {
                    // Every edited cell re-evaluates whether Save may be enabled.
                    gridView.CellValueChanged += SetSaveButtonEnabledOrDisabled;
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Called from RegisterEventHandler before subscribing and from OnFormClosed.
        /// </summary>
        internal void DeregisterEventHandler()
        {
            try
            {
                Logger.Debug("#{2} {0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, 154);

                if (controller != null)
                {
                    controller.QualifyEmailsResponseReceived -= HandleQualifyEmailsResponseReceived;
                    controller.EmailQualifyingSettingChanged -= HandleEmailQualifyingSettingChanged;
                }

                if (gridView != null)
                {
                    gridView.CellValueChanged -= SetSaveButtonEnabledOrDisabled;
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        [UsedImplicitly]
        public List<EmailReason> EmailQualifyingReasons
        {
            get { return emailQualifyingReasons; }
            // A new list replaces both the stored reasons and the editor's choices; if the editor
            // assignment throws, the exception is logged and the field keeps the new value.
            set
            {
                try
                {
                    emailQualifyingReasons = value;
                    reasonLookUpEdit.DataSource = value;
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception);
                }
            }
        }

        /// <summary>
        /// Handlers are detached on close so the controller no longer calls back into a closed
        /// form.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs args)
        {
            DeregisterEventHandler();
            base.OnFormClosed(args);
        }

        /// <summary>
        /// Save is enabled only while at least one e-mail has a selected reason; it is re-checked
        /// after every cell edit.
        /// </summary>
        private void SetSaveButtonEnabledOrDisabled(object sender, EventArgs e)
        {
            try
            {
                // The count comes from the controller, so it reflects the reason lists written by
                // the unbound column handler rather than what the grid displays.
                saveToolStripButton.Enabled = controller.GetEMailsWithSelectedReasons().Count > 0;
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void ChangeWindowText(object sender, ListChangedEventArgs args)
        {
            try
            {
                // For example, with 3 unqualified e-mails the title reads "<caption> (3)".
                Text = string.Format("{0} ({1})", Core.Resources.Captions.EMailQualifying, controller.UnqualifyEmailList.Count);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        void HandleEmailQualifyingSettingChanged(object sender, EmailQualifyingReasonsEventArgs args)
        {
            // Updated reasons from the controller go through the property, so the lookup choices
            // change with them.
            EmailQualifyingReasons = args.QualifyingSetting;
        }

        /// <summary>
        /// Only shown when some qualifications failed. E-mails that a colleague already qualified
        /// or whose timestamp is outdated are listed as already qualified; every other result code
        /// falls under "cannot be qualified". Each section appears only if it has entries.
        /// </summary>
        private void HandleQualifyEmailsResponseReceived(object sender, QualifyEmailsResponseEventArgs args)
        {
            // An empty list of ineffective qualifications means every save took effect and no
            // message is shown.
            if (args.IneffectiveEmailQualifications.Count > 0)
            {
                var reasons = new StringBuilder();
                var qualifiedEmails = new StringBuilder();
                foreach (var qualification in args.IneffectiveEmailQualifications)
                {
                    if (qualification.ResultCode == EMailQualificationResultCodes.OutdatedTimestampForQualified
                        || qualification.ResultCode == EMailQualificationResultCodes.ColleagueQualifiedEMailProcessingStateMail)
                        qualifiedEmails.AppendLine(GetEmailDescription(qualification.RelatedUnqualifiedEMail));
                    else
                        reasons.AppendLine(GetEmailDescription(qualification.RelatedUnqualifiedEMail));
                }

                // If only one group has entries, the message holds just that heading and its
                // lines.
                var sb = new StringBuilder();
                if (qualifiedEmails.Length > 0)
                {
                    sb.AppendLine(Core.Resources.Captions.TheseEmailsAreAlreadyQualified);
                    sb.AppendLine(qualifiedEmails.ToString());
                }
                if (reasons.Length > 0)
                {
                    sb.AppendLine(Core.Resources.Captions.TheseEmailsCanNotQualificated);
                    sb.AppendLine(reasons.ToString());
                }
                // Shown with this form as owner, so the warning appears over the qualifying
                // window.
                XtraMessageBox.Show(this,
                    sb.ToString(), Core.Resources.Captions.QualicationFailed, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Any failure while formatting yields "?" so a single bad entry cannot stop the warning
        /// message.
        /// </summary>
        private static string GetEmailDescription(UnqualifiedEMail email)
        {
            try
            {
                // Each line reads "received, subject, sender", using the default string form of
                // each value.
                return string.Format("{0}, {1}, {2}", email.Received, email.Subject, email.Sender);
            }
            catch
            {
                return "?";
            }
        }

        /// <summary>
        /// The reason column shows an e-mail's first reason; the reason picked there becomes its
        /// only one.
        /// </summary>
        private void GridViewCustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // Grid rows are ObjectView wrappers from the BindingListView, so the cast unwraps the
            // underlying e-mail.
            var email = ((ObjectView<UnqualifiedEMail>)e.Row).Object;
            // Reading: reason ids [4, 7] show 4, and an empty list shows a blank cell. Writing:
            // picking the reason with Id 7 replaces the list with [7], dropping any other ids.
            if (e.IsGetData)
                e.Value = email.EmailReasonIdList.Count > 0 ? (object)email.EmailReasonIdList[0] : null;
            else
                email.EmailReasonIdList = new List<int> { (int)e.Value };
        }

        /// <summary>
        /// Exceptions from saving are logged rather than shown to the agent.
        /// </summary>
        void SaveToolStripButtonClick(object sender, EventArgs e)
        {
            try
            {
                Logger.TraceUserPressed(this, saveToolStripButton);
                // SaveChanges sends the edits to the controller; failed qualifications come back
                // later through QualifyEmailsResponseReceived.
                controller.SaveChanges();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Releases the designer components when disposing explicitly, then runs the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the reason column is an unbound integer column edited through
        /// reasonLookUpEdit, so its values come only from GridViewCustomUnboundColumnData, while
        /// the other columns bind by FieldName to UnqualifiedEMail properties.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormEmailQualifying));
            toolStrip = new ToolStrip();
            hitCountToolStripLabel = new ToolStripLabel();
            saveToolStripButton = new ToolStripButton();
            emailQualifyView = new DevExpress.XtraGrid.GridControl();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            columnReceived = new DevExpress.XtraGrid.Columns.GridColumn();
            columnSender = new DevExpress.XtraGrid.Columns.GridColumn();
            columnSubject = new DevExpress.XtraGrid.Columns.GridColumn();
            columnRecipient = new DevExpress.XtraGrid.Columns.GridColumn();
            columnCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            columnReason = new DevExpress.XtraGrid.Columns.GridColumn();
            reasonLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            toolStrip.SuspendLayout();
            ((ISupportInitialize)emailQualifyView).BeginInit();
            ((ISupportInitialize)gridView).BeginInit();
            SuspendLayout();
            // 
            // toolStrip
            // 
            toolStrip.BackgroundImage = Properties.Resources.ToolStripBackground;
            resources.ApplyResources(toolStrip, "toolStrip");
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[] { hitCountToolStripLabel, saveToolStripButton });
            toolStrip.Name = "toolStrip";
            toolStrip.RenderMode = ToolStripRenderMode.Professional;
            // 
            // hitCountToolStripLabel
            // 
            hitCountToolStripLabel.Alignment = ToolStripItemAlignment.Right;
            hitCountToolStripLabel.BackColor = Color.Transparent;
            hitCountToolStripLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            hitCountToolStripLabel.ForeColor = Color.Black;
            resources.ApplyResources(hitCountToolStripLabel, "hitCountToolStripLabel");
            hitCountToolStripLabel.Name = "hitCountToolStripLabel";
            // 
            // saveToolStripButton
            // 
            saveToolStripButton.Alignment = ToolStripItemAlignment.Right;
            saveToolStripButton.BackColor = Color.Transparent;
            resources.ApplyResources(saveToolStripButton, "saveToolStripButton");
            saveToolStripButton.ForeColor = Color.Black;
            saveToolStripButton.Image = Properties.Resources.check_green_24x24;
            saveToolStripButton.Margin = new Padding(0, 0, 0, 3);
            saveToolStripButton.Name = "saveToolStripButton";
            saveToolStripButton.Click += SaveToolStripButtonClick;
            // 
            // emailQualifyView
            // 
            resources.ApplyResources(emailQualifyView, "emailQualifyView");
            emailQualifyView.MainView = gridView;
            emailQualifyView.Name = "emailQualifyView";
            emailQualifyView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { reasonLookUpEdit });
            emailQualifyView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
            // 
            // gridView
            // 
            gridView.Appearance.ColumnFilterButton.BackColor = (Color)resources.GetObject("gridView.Appearance.ColumnFilterButton.BackColor");
            gridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            gridView.Appearance.EvenRow.BackColor = (Color)resources.GetObject("gridView.Appearance.EvenRow.BackColor");
            gridView.Appearance.EvenRow.Options.UseBackColor = true;
            gridView.Appearance.FocusedRow.BackColor = (Color)resources.GetObject("gridView.Appearance.FocusedRow.BackColor");
            gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            gridView.Appearance.GroupRow.BackColor = (Color)resources.GetObject("gridView.Appearance.GroupRow.BackColor");
            gridView.Appearance.GroupRow.Options.UseBackColor = true;
            gridView.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject("gridView.Appearance.HideSelectionRow.BackColor");
            gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridView.Appearance.OddRow.BackColor = (Color)resources.GetObject("gridView.Appearance.OddRow.BackColor");
            gridView.Appearance.OddRow.Options.UseBackColor = true;
            gridView.Appearance.SelectedRow.BackColor = (Color)resources.GetObject("gridView.Appearance.SelectedRow.BackColor");
            gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            gridView.Columns.AddRange(new[] { columnReceived, columnSender, columnSubject, columnRecipient, columnCategory, columnReason });
            gridView.GridControl = emailQualifyView;
            gridView.Name = "gridView";
            gridView.CustomUnboundColumnData += GridViewCustomUnboundColumnData;
            // 
            // columnReceived
            // 
            resources.ApplyResources(columnReceived, "columnReceived");
            columnReceived.FieldName = "Received";
            columnReceived.FieldNameSortGroup = "Received";
            columnReceived.Name = "columnReceived";
            // 
            // columnSender
            // 
            resources.ApplyResources(columnSender, "columnSender");
            columnSender.FieldName = "Sender";
            columnSender.Name = "columnSender";
            // 
            // columnSubject
            // 
            resources.ApplyResources(columnSubject, "columnSubject");
            columnSubject.FieldName = "Subject";
            columnSubject.Name = "columnSubject";
            // 
            // columnRecipient
            // 
            resources.ApplyResources(columnRecipient, "columnRecipient");
            columnRecipient.FieldName = "Recipient";
            columnRecipient.Name = "columnRecipient";
            // 
            // columnCategory
            // 
            resources.ApplyResources(columnCategory, "columnCategory");
            columnCategory.FieldName = "Category";
            columnCategory.Name = "columnCategory";
            // 
            // columnReason
            // 
            resources.ApplyResources(columnReason, "columnReason");
            columnReason.ColumnEdit = reasonLookUpEdit;
            columnReason.FieldName = "EmailReason";
            columnReason.Name = "columnReason";
            columnReason.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // reasonLookUpEdit
            // 
            reasonLookUpEdit.DisplayMember = "Description";
            reasonLookUpEdit.Name = "reasonLookUpEdit";
            reasonLookUpEdit.ValueMember = "Id";
            // 
            // FormEmailQualifying
            // 
            Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(emailQualifyView);
            Controls.Add(toolStrip);
            DoubleBuffered = true;
            Name = "FormEmailQualifying";
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            ((ISupportInitialize)emailQualifyView).EndInit();
            ((ISupportInitialize)gridView).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
