// ReSharper disable ParameterHidesMember

namespace AgentClient.App.Forms
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Controls;
    using Core;
    using Core.Acd;
    using Core.Acd.CallHistory;
    using Core.CustomEventArgs;
    using Core.Enums;
    using Core.Resources;
    using Core.Ums;
    using CrossCutting;
    using CrossCutting.Logger;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraLayout.Utils;
    using DevExpress.XtraPdfViewer;
    using DevExpress.XtraRichEdit;

    /// <summary>
    /// Zeigt die Details des ausgewaehlten Worktiems in der Historie an.
    /// </summary>
    public class FormWorkitemReadonly : FormWorkitemBase
    {
        #region Fields

        /// <summary>
        /// This is the history row being shown. TransactionUuid drives the request, WorkitemUuid
        /// selects the message, and CallStatus sets the title. It is only assigned by the internal
        /// constructor.
        /// </summary>
        private readonly CallHistoryEntry entry;

        #endregion

        /// <summary>
        /// This builds the controls and applies localized captions. It is reachable only through
        /// the internal constructor. Exceptions are logged rather than rethrown, so a failure
        /// leaves a partly built form.
        /// </summary>
        private FormWorkitemReadonly()
        {
            try
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
                // InitializeComponent creates every control that the rest of this block touches.
                // If it throws partway, control jumps straight to the catch, so none of the
                // captions, grid options or preview settings below are applied, and some control
                // fields may still be null.
                InitializeComponent();

                // Captions come from the Captions resource at run time. They replace the designer
                // literals, such as "StartTime", "DisplayName" and "Info" on the audit-trail
                // columns.
                gridColumnTimestamp.Caption = Captions.Date;
                // Descending order puts the newest history entries at the top.
                gridColumnTimestamp.SortOrder = ColumnSortOrder.Descending;
                gridColumnAction.Caption = Captions.Vorgang;
                gridColumnInfo.Caption = Captions.Beschreibung;

                // The progress panel texts are localized here even though the panel starts hidden.
                // The panel sits in Panel2 of the split container, next to the PDF viewer and the
                // picture editor.
                progressPanel.Caption = Captions.Einen_Moment_Geduld;
                progressPanel.Description = Captions.Vorgang_wird_verarbeitet;

                // The channel item gets the E_Mail caption here. Once a transaction arrives, the
                // same item is passed to SetTextAndIconForChannel, and the no-transaction branch
                // of SetupAndFillInboxControls empties it again.
                xtraTabPageMessage.Text = Captions.Nachricht;
                layoutControlItemTo.Text = Captions.An_Doppelpunkt;
                layoutControlItemCc.Text = Captions.Cc_Doppelpunkt;
                layoutControlItemChannel.Text = Captions.E_Mail;
                // The notes tab is captioned from Notizen, so the designer text "Kommentare" does
                // not show at run time.
                xtraTabPageComments.Text = Captions.Notizen;
                xtraTabPageAuditTrail.Text = Captions.Verlauf;
                // gridColumnText and gridColumnDate belong to the notes grid. They are bound to
                // the Text and CreateTime fields of the rows in AllNotes.
                gridColumnText.Caption = Captions.Nachricht;
                gridColumnDate.Caption = Captions.Date;

                gridColumnTimestamp.Caption = Captions.Date;
                gridColumnTimestamp.SortOrder = ColumnSortOrder.Descending;
                gridColumnAction.Caption = Captions.Vorgang;
                gridColumnInfo.Caption = Captions.Beschreibung;

                // Only the message panel is shown. Panel2, which hosts the PDF viewer, the picture
                // editor and the progress panel, starts hidden.
                splitContainerControl.PanelVisibility = SplitPanelVisibility.Panel1;

                // The history grid is view-only: rows can be multi-selected and copied, but not
                // edited or grouped.
                gridViewAuditTrail.OptionsSelection.EnableAppearanceFocusedCell = false;
                // Focused-row highlighting is on and focused-cell highlighting is off. Together
                // with the RowFocus rectangle on the next lines, a click marks the whole row
                // instead of a single cell.
                gridViewAuditTrail.OptionsSelection.EnableAppearanceFocusedRow = true;
                gridViewAuditTrail.OptionsSelection.MultiSelect = true;
                gridViewAuditTrail.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
                gridViewAuditTrail.OptionsBehavior.Editable = false;
                gridViewAuditTrail.OptionsView.ShowIndicator = false;
                gridViewAuditTrail.OptionsView.ShowGroupPanel = false;
                gridViewAuditTrail.OptionsMenu.EnableGroupPanelMenu = false;
                gridViewAuditTrail.OptionsMenu.EnableFooterMenu = false;
                // These flags switch on the alternating even and odd row colors that
                // InitializeComponent sets on gridViewAuditTrail's Appearance.
                gridViewAuditTrail.OptionsView.EnableAppearanceEvenRow = true;
                gridViewAuditTrail.OptionsView.EnableAppearanceOddRow = true;

                // ResetPreView is given the same three preview controls here as in every later
                // reset and open call. The preview therefore starts in the same state it returns
                // to after a transaction arrives or is cleared.
                ResetPreView(pdfViewer, pictureEdit, splitContainerControl);

                // Attachments of a finished case cannot be removed from here; this matches the
                // Deletefile branch in AttachmentContextMenuClick.
                attachmentControl1.ContextmenuShowDelete = false;
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the internal constructor still runs
                // its body after a failure here. Any null control it then meets throws inside its
                // own try/catch and is logged in the same way.
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Order matters here. The controllers must be assigned before RegisterEventHandler, which
        /// dereferences EmsController. Handlers must be attached before RequestTransaction so that
        /// the transaction and its external objects, which arrive through the readonly events, are
        /// not missed. If anything throws, it is logged, and the form stays open with its
        /// placeholder content.
        /// </summary>
        internal FormWorkitemReadonly(StateController stateController, EmsController emsController,
            CallHistoryEntry entry)
            : this()
        {
            try
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
                // entry is readonly, so this is the only place it is set. The private constructor
                // alone leaves it null, while SetupAndFillInboxControls reads entry.WorkitemUuid
                // for every field. A transaction can therefore only be shown after this
                // constructor has run.
                this.entry = entry;
                // EmsController and StateController are base-class properties. EmsController must
                // be non-null from here on, because the next line and RegisterEventHandler both
                // dereference it.
                EmsController = emsController;
                StateController = stateController;

                // This form is handed to the controller as its synchronizing object. The
                // transaction handler and SetupAndFillInboxControls still check InvokeRequired
                // themselves, so they work whichever thread an event arrives on.
                EmsController.SynchronizingObject = this;
                // The designer leaves the progress panel visible, so it is hidden until an
                // attachment is processed.
                progressPanel.Visible = false;

                RegisterEventHandler();

                // The return value only controls the window title; the message content itself
                // arrives later through HandleReadonlyTransactionReceived. If it returns false,
                // the title keeps the designer text. With a Non_Voice caption of "Non-Voice" and
                // an InboundEmailComplete entry, the title becomes "Non-Voice - " followed by the
                // E_Mail caption.
                if (EmsController.RequestTransaction(this.entry.TransactionUuid, readOnly: true))
                {
                    // This trace is written only when RequestTransaction reports success; a false
                    // result leaves no trace entry.
                    Logger.TraceM("Request finished for uuid {0}", this.entry.TransactionUuid);
                    Text = Captions.Non_Voice + @" - ";
                    // Both e-mail completion statuses map to the E_Mail caption. Workitem maps to
                    // Zwischenbescheid, and every other status falls to Vorgang. For example, a
                    // Workitem entry gives "Non-Voice - " followed by the Zwischenbescheid
                    // caption.
                    switch (this.entry.CallStatus)
                    {
                        case AcdCallStatus.InboundEmailComplete:
                        case AcdCallStatus.OutboundEmailComplete:
                            Text = Text + Captions.E_Mail;
                            break;

                        case AcdCallStatus.Workitem:
                            Text = Text + Captions.Zwischenbescheid;
                            break;

                        default:
                            Text = Text + Captions.Vorgang;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // If RequestTransaction itself throws, the handlers registered above stay
                // attached. The title keeps the designer text "Non-Voice-Vorgang".
                Logger.ErrorException(ex);
            }
        }

        private void RegisterEventHandler()
        {
            try
            {
                // Deregistering first means a repeated call never attaches a handler twice.
                // Removing a handler that was never added has no effect, so this is also fine on
                // the first call.
                DeregisterEventHandler();
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());

                // Both subscriptions use method groups, so the matching -= in
                // DeregisterEventHandler removes exactly these delegates. The transaction event
                // fills the form, and the external-object event adds attachments one at a time.
                EmsController.ReadonlyTransactionReceived += HandleReadonlyTransactionReceived;
                EmsController.ReadonlyTransactionExternalObjectReceived += HandleReadonlyExternalObjectReceived;

                // The preview picture needs its own wheel handling, which is attached and detached
                // together with the other handlers.
                pictureEdit.MouseWheel += HandleMouseWheel;
                // The EmsController holds delegates pointing at this form. Detaching them on
                // Disposed stops a closed form from still receiving transaction events.
                Disposed += HandleDisposed;

                // Clicks and context-menu choices on attachment links are routed to this form. The
                // click goes to the HandleAttachmentClick override and the menu choice to the
                // private AttachmentContextMenuClick.
                attachmentControl1.AttachmentClick += HandleAttachmentClick;
                attachmentControl1.AttachmentContextMenuClick += AttachmentContextMenuClick;

                // The null check covers a constructor in which InitializeComponent threw before
                // the editor was created.
                if (richEditControlInbox != null)
                {
                    richEditControlInbox.HyperlinkClick += HandleHyperlinkClick;
                }
            }
            catch (Exception ex)
            {
                // The handlers are attached in sequence, so an exception leaves every subscription
                // after the failing line unattached.
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// This is called both before registering and from HandleDisposed, so it must tolerate
        /// handlers that are not attached.
        /// </summary>
        private void DeregisterEventHandler()
        {
            try
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());

                // If EmsController is null, this line throws. The catch below then skips every
                // remaining removal, including those for the controls.
                EmsController.ReadonlyTransactionReceived -= HandleReadonlyTransactionReceived;
                EmsController.ReadonlyTransactionExternalObjectReceived -= HandleReadonlyExternalObjectReceived;

                pictureEdit.MouseWheel -= HandleMouseWheel;
                // When this runs from HandleDisposed, removing the handler does not stop the
                // current Disposed invocation, because .NET delegates are immutable. It only
                // prevents later calls.
                Disposed -= HandleDisposed;

                attachmentControl1.AttachmentClick -= HandleAttachmentClick;
                attachmentControl1.AttachmentContextMenuClick -= AttachmentContextMenuClick;

                if (richEditControlInbox != null)
                {
                    richEditControlInbox.HyperlinkClick -= HandleHyperlinkClick;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Die Methode wird aufgerufen, wenn von der EmsGateway die Transactionsdaten angekommen sind.
        /// </summary>
        /// <param name="sender">Instanz der EmsController</param>
        /// <param name="args">Eventargument mit Transaktionsobjekt</param>
        private void HandleReadonlyTransactionReceived(object sender, EmsTransactionEventArgs args)
        {
            // Handlers run on the thread that raised the event, so the call is re-posted to the UI
            // thread. Invoke blocks that thread until the form has been filled.
            try
            {
                // InvokeRequired is true when the event was raised on a thread other than the one
                // that created the form's handle.
                if (InvokeRequired)
                {
                    Logger.Debug("#{0} {1} Invoke required", 404, Logger.GetMyFullName());
                    // Invoke re-enters this same method on the UI thread with the same sender and
                    // args. There InvokeRequired is false, so the code after the return runs. The
                    // return here stops the background thread from touching the controls.
                    Invoke(new StandardAction<EmsTransactionEventArgs>(HandleReadonlyTransactionReceived),
                        sender, args);
                    return;
                }
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
                // The preview is cleared before new data is bound, so a PDF or image from an
                // earlier transaction is not left showing.
                ResetPreView(pdfViewer, pictureEdit, splitContainerControl);
                // The transaction is stored in the base property before the controls are filled.
                // The base attachment handling may rely on it.
                EmsTransactionWithExternalObjects = args.EmsTransaction;
                // The argument is read back from the property just set, so the form and the base
                // class work on the same transaction object.
                SetupAndFillInboxControls(enabled: true, emsTransaction: EmsTransactionWithExternalObjects);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Only attachments with a Location are listed in the attachment control. Every external
        /// object, attachment or not, still goes to HandleExternalObjectReceived.
        /// </summary>
        private void HandleReadonlyExternalObjectReceived(object sender, TransactionExternalObjectEventArgs args)
        {
            try
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
                // The object is read once into a local variable. The call at the end passes
                // args.TransactionExternalObject again, which is the same reference.
                var transactionExternalObject = args.TransactionExternalObject;
                if ((transactionExternalObject.ExternalType == EmsController.WorkitemExternalType.Attachment)
                    && (transactionExternalObject.Location != null))
                {
                    // Only the last path segment is shown, so "in\mail\report.pdf" becomes
                    // "report.pdf". A ContentName with characters that are invalid in a path makes
                    // GetFileName throw. The exception is logged, and HandleExternalObjectReceived
                    // is skipped for that object.
                    var fileName = System.IO.Path.GetFileName(transactionExternalObject.ContentName);
                    // Path.GetFileName returns null for a null ContentName, so an attachment
                    // without a content name is listed with a null file name rather than failing.
                    attachmentControl1.AttachFile(transactionExternalObject.Location, fileName);
                }

                HandleExternalObjectReceived(args.TransactionExternalObject);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        protected override void HandleAttachmentClick(object sender, EventArgs e)
        {
            try
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
                // The sender is cast with as, so a sender that is not a LinkLabelControl reaches
                // OpenAttachment as null rather than throwing here.
                var linkLabelControl = sender as LinkLabelControl;
                // Only a left click opens the attachment. The cast throws if e is not a
                // MouseEventArgs; that exception is logged, and nothing opens.
                if (((MouseEventArgs)e)?.Button == MouseButtons.Left)
                {
                    // This is the same four-argument base overload that the public one-argument
                    // OpenAttachment below wraps.
                    OpenAttachment(pdfViewer, pictureEdit, splitContainerControl, linkLabelControl);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// This is a read-only view, so the delete entry is hidden and Deletefile only logs a
        /// warning. There is no try/catch here, so exceptions from opening or saving reach the
        /// caller.
        /// </summary>
        private void AttachmentContextMenuClick(object sender, AttachmentContextMenuArgs e)
        {
            // The as-cast yields null for any control that is not a LinkLabelControl. The null is
            // passed unchanged to OpenAttachment or SaveAttachment.
            var attachmentControl = e.AttachmentControl as LinkLabelControl;
            // Only the open and save-as choices do any work. The remove choice and every other
            // value only write the same warning.
            switch (e.ContextMenuItem)
            {
                case AttachmentContextMenuArgs.AttachmentContextClicks.CLICKED_OPEN:
                    // This goes through the public one-argument overload below, so the attachment
                    // opens in this form's own preview controls.
                    OpenAttachment(attachmentControl);
                    break;

                case AttachmentContextMenuArgs.AttachmentContextClicks.CLICKED_SAVEAS:
                    // SaveAttachment is a base-class method and receives only the link control,
                    // not the preview controls.
                    SaveAttachment(attachmentControl);
                    break;

                case AttachmentContextMenuArgs.AttachmentContextClicks.CLICKED_REMOVE:
                    Logger.WarnM("ungültiger parameter");
                    break;

                default:
                    Logger.WarnM("ungültiger parameter");
                    break;
            }
        }

        /// <summary>
        /// This public overload binds the call to this form's own preview controls.
        /// </summary>
        public void OpenAttachment(LinkLabelControl linkLabelControl)
        {
            OpenAttachment(pdfViewer, pictureEdit, splitContainerControl, linkLabelControl);
        }

        /// <summary>
        /// This may be called from any thread and re-invokes itself on the UI thread. A null
        /// transaction resets the form to empty placeholders.
        /// </summary>
        protected override void SetupAndFillInboxControls(bool enabled, EmsTransaction emsTransaction = null)
        {
            try
            {
                if (InvokeRequired)
                {
                    Logger.Debug("#{0} {1} invoke required", 404, Logger.GetMyFullName());
                    // Both arguments are passed explicitly, so a null transaction reaches the
                    // UI-thread call as null. It does not depend on the optional default.
                    Invoke(new Action<bool, EmsTransaction>(SetupAndFillInboxControls), enabled, emsTransaction);
                    return;
                }
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());

                // Enabled is applied even when EmsController is null and the method returns right
                // after.
                richEditControlInbox.Enabled = enabled;
                // Both flags take the same value. With true, which is what this form passes, the
                // editor is enabled but read-only, so text can be selected and links clicked but
                // nothing can be changed.
                richEditControlInbox.ReadOnly = enabled;

                // Without a controller, nothing is filled, and the Cc and subject visibility below
                // is not updated either.
                if (EmsController == null)
                    return;

                // Every field is looked up by the history entry's WorkitemUuid, not by the
                // TransactionUuid used for the request. The entry therefore decides which message
                // of the transaction is shown.
                if (emsTransaction != null)
                {
                    // Subject, sender, recipients, sent date and body all come from the same
                    // transaction, selected by the history entry's WorkitemUuid. With five
                    // identical uuids in one transaction, the entry still decides which message
                    // these lines show.
                    labelControlSubjectInbox.Text = emsTransaction.GetSubjectByUuid(entry.WorkitemUuid);
                    labelControlFromInbox.Text = emsTransaction.GetFromAddressesByUuid(entry.WorkitemUuid);
                    labelControlToInbox.Text = emsTransaction.GetToAddressesByUuid(entry.WorkitemUuid);
                    labelControlCcInbox.Text = emsTransaction.GetCcAddressesByUuid(entry.WorkitemUuid);
                    labelControlSentInbox.Text = emsTransaction.GetSentDateByUuid(entry.WorkitemUuid);
                    // HtmlText replaces the editor's whole document. Hyperlinks in this HTML reach
                    // HandleHyperlinkClick, which RegisterEventHandler attached when the editor
                    // existed.
                    richEditControlInbox.HtmlText = emsTransaction.GetHtmlTextByUuid(entry.WorkitemUuid);

                    // DataSource is cleared first so that the grid rebinds even when the same
                    // AuditTrail instance is assigned again.
                    gridControl1.DataSource = null;
                    // The audit-trail rows are bound to the StartTime, DisplayName and Info
                    // columns. StartTime is formatted as dd.MM.yyyy HH:mm:ss and sorted
                    // descending, so the latest step appears first.
                    gridControl1.DataSource = emsTransaction.AuditTrail;

                    // The notes are bound to gridControlNotice, whose columns read the Text and
                    // CreateTime fields.
                    gridControlNotice.DataSource = emsTransaction.AllNotes;

                    // The channel item's caption and icon are chosen from the transaction's
                    // channel type by a base-class helper.
                    SetTextAndIconForChannel(emsTransaction.ChannelSimpleType, layoutControlItemChannel);
                }
                else
                {
                    // These are placeholder captions for the state with no transaction. To and Cc
                    // are emptied so that the Cc row collapses under the rule below.
                    labelControlSubjectInbox.Text = Captions.Betreff_Doppelpunkt;
                    // The placeholders are the localized field labels, such as the Absender and
                    // Datum captions, so an empty form still shows which field is which.
                    labelControlFromInbox.Text = Captions.Absender_Doppelpunkt;
                    labelControlToInbox.Text = string.Empty;
                    labelControlCcInbox.Text = string.Empty;
                    labelControlSentInbox.Text = Captions.Datum_Doppelpunkt;
                    richEditControlInbox.HtmlText = string.Empty;

                    gridControlNotice.DataSource = null;
                    gridControl1.DataSource = null;

                    // The channel item is hidden and its icon and caption cleared, so no channel
                    // from an earlier transaction stays visible.
                    layoutControlItemChannel.Visibility = LayoutVisibility.Never;
                    layoutControlItemChannel.Image = null;
                    layoutControlItemChannel.Text = string.Empty;

                    // The preview is also reset in the empty state, so an attachment opened
                    // earlier disappears together with its message.
                    ResetPreView(pdfViewer, pictureEdit, splitContainerControl);
                }
                // This runs after binding so that column widths fit the rows just loaded.
                gridViewAuditTrail.BestFitColumns();

                // The Cc row is hidden whenever the Cc text is null or empty. This includes the
                // no-transaction case, where it is cleared above.
                layoutControlItemCc.Visibility = string.IsNullOrEmpty(labelControlCcInbox.Text)
                    ? LayoutVisibility.Never
                    : LayoutVisibility.Always;

                // The subject row appears only for the e-mail channel. With no transaction it is
                // always hidden.
                layoutControlItemSubject.Visibility = (emsTransaction != null && emsTransaction.ChannelSimpleType == EmsChannelSimpleType.mail)
                    ? LayoutVisibility.Always
                    : LayoutVisibility.Never;

                Logger.Debug("#{0} {1} finished", 404, Logger.GetMyFullName());
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Once the form is disposed, it detaches from the controller and its own controls.
        /// </summary>
        private void HandleDisposed(object sender, EventArgs e)
        {
            try
            {
                Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
                // This is the only path that removes the handlers without attaching them again.
                // After it, the EmsController's events no longer call into this disposed form.
                DeregisterEventHandler();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip controller and the look-and-feel component created in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // base.Dispose runs for both values of disposing. With true, it raises the Disposed
            // event, which runs HandleDisposed and detaches the controller events.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraBars.Ribbon.ReduceOperation reduceOperation1 = new DevExpress.XtraBars.Ribbon.ReduceOperation();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWorkitemReadonly));
            DevExpress.XtraBars.Ribbon.ReduceOperation reduceOperation2 = new DevExpress.XtraBars.Ribbon.ReduceOperation();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.attachmentControl1 = new AgentClient.App.Controls.AttachmentControl();
            this.richEditControlInbox = new DevExpress.XtraRichEdit.RichEditControl();
            this.layoutControlInbox = new DevExpress.XtraLayout.LayoutControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCcInbox = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSubjectInbox = new DevExpress.XtraEditors.LabelControl();
            this.labelControlToInbox = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSentInbox = new DevExpress.XtraEditors.LabelControl();
            this.labelControlFromInbox = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSubject = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCc = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemChannel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageMessage = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.pdfViewer = new DevExpress.XtraPdfViewer.PdfViewer();
            this.pictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.xtraTabPageComments = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlNotice = new DevExpress.XtraGrid.GridControl();
            this.gridViewNotice = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnText = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPageAuditTrail = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridViewAuditTrail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnTimestamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.floatingPictureToolsRibbonPageCategory1 = new DevExpress.XtraRichEdit.UI.FloatingPictureToolsRibbonPageCategory();
            this.tableToolsRibbonPageCategory1 = new DevExpress.XtraRichEdit.UI.TableToolsRibbonPageCategory();
            this.floatingPictureToolsFormatPage1 = new DevExpress.XtraRichEdit.UI.FloatingPictureToolsFormatPage();
            this.tableLayoutRibbonPage1 = new DevExpress.XtraRichEdit.UI.TableLayoutRibbonPage();
            this.tableDesignRibbonPage1 = new DevExpress.XtraRichEdit.UI.TableDesignRibbonPage();
            this.viewRibbonPage1 = new DevExpress.XtraRichEdit.UI.ViewRibbonPage();
            this.reviewRibbonPage1 = new DevExpress.XtraRichEdit.UI.ReviewRibbonPage();
            this.fileRibbonPage1 = new DevExpress.XtraRichEdit.UI.FileRibbonPage();
            this.insertRibbonPage1 = new DevExpress.XtraRichEdit.UI.InsertRibbonPage();
            this.homeRibbonPage1 = new DevExpress.XtraRichEdit.UI.HomeRibbonPage();
            this.floatingPictureToolsArrangePageGroup1 = new DevExpress.XtraRichEdit.UI.FloatingPictureToolsArrangePageGroup();
            this.floatingPictureToolsShapeStylesPageGroup1 = new DevExpress.XtraRichEdit.UI.FloatingPictureToolsShapeStylesPageGroup();
            this.tableAlignmentRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.TableAlignmentRibbonPageGroup();
            this.tableCellSizeRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.TableCellSizeRibbonPageGroup();
            this.tableMergeRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.TableMergeRibbonPageGroup();
            this.tableRowsAndColumnsRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.TableRowsAndColumnsRibbonPageGroup();
            this.tableTableRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.TableTableRibbonPageGroup();
            this.tableDrawBordersRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.TableDrawBordersRibbonPageGroup();
            this.tableStylesRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.TableStylesRibbonPageGroup();
            this.tableStyleOptionsRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.TableStyleOptionsRibbonPageGroup();
            this.zoomRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.ZoomRibbonPageGroup();
            this.documentProofingRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.DocumentProofingRibbonPageGroup();
            this.commonRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.CommonRibbonPageGroup();
            this.symbolsRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.SymbolsRibbonPageGroup();
            this.textRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.TextRibbonPageGroup();
            this.linksRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.LinksRibbonPageGroup();
            this.illustrationsRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.IllustrationsRibbonPageGroup();
            this.tablesRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.TablesRibbonPageGroup();
            this.editingRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.EditingRibbonPageGroup();
            this.paragraphRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.ParagraphRibbonPageGroup();
            this.fontRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.FontRibbonPageGroup();
            this.clipboardRibbonPageGroup1 = new DevExpress.XtraRichEdit.UI.ClipboardRibbonPageGroup();
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup2 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup3 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup4 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup5 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup6 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup7 = new DevExpress.XtraBars.BarButtonGroup();
            this.tableToolsRibbonPageCategory2 = new DevExpress.XtraRichEdit.UI.TableToolsRibbonPageCategory();
            this.tableLayoutRibbonPage2 = new DevExpress.XtraRichEdit.UI.TableLayoutRibbonPage();
            this.fileRibbonPage2 = new DevExpress.XtraRichEdit.UI.FileRibbonPage();
            this.insertRibbonPage2 = new DevExpress.XtraRichEdit.UI.InsertRibbonPage();
            this.homeRibbonPage2 = new DevExpress.XtraRichEdit.UI.HomeRibbonPage();
            this.tableTableRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.TableTableRibbonPageGroup();
            this.zoomRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.ZoomRibbonPageGroup();
            this.documentProofingRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.DocumentProofingRibbonPageGroup();
            this.commonRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.CommonRibbonPageGroup();
            this.symbolsRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.SymbolsRibbonPageGroup();
            this.linksRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.LinksRibbonPageGroup();
            this.illustrationsRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.IllustrationsRibbonPageGroup();
            this.tablesRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.TablesRibbonPageGroup();
            this.editingRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.EditingRibbonPageGroup();
            this.paragraphRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.ParagraphRibbonPageGroup();
            this.fontRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.FontRibbonPageGroup();
            this.clipboardRibbonPageGroup2 = new DevExpress.XtraRichEdit.UI.ClipboardRibbonPageGroup();
            this.barButtonGroup8 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup9 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup10 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup11 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup12 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup13 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup14 = new DevExpress.XtraBars.BarButtonGroup();
            this.richEditBarController1 = new DevExpress.XtraRichEdit.UI.RichEditBarController();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlInbox)).BeginInit();
            this.layoutControlInbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSubject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
            this.splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit.Properties)).BeginInit();
            this.xtraTabPageComments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlNotice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewNotice)).BeginInit();
            this.xtraTabPageAuditTrail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAuditTrail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.attachmentControl1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.richEditControlInbox, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.layoutControlInbox, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(932, 625);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // attachmentControl1
            // 
            this.attachmentControl1.AutoSize = true;
            this.attachmentControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.attachmentControl1.BackColor = System.Drawing.Color.Transparent;
            this.attachmentControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attachmentControl1.Font = new System.Drawing.Font(DefaultDataSetFontName, 9F);
            this.attachmentControl1.Location = new System.Drawing.Point(0, 150);
            this.attachmentControl1.Margin = new System.Windows.Forms.Padding(3);
            this.attachmentControl1.Name = "attachmentControl1";
            this.attachmentControl1.Size = new System.Drawing.Size(932, 1);
            this.attachmentControl1.TabIndex = 16;
            // 
            // richEditControlInbox
            // 
            this.richEditControlInbox.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControlInbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditControlInbox.EnableToolTips = true;
            this.richEditControlInbox.Location = new System.Drawing.Point(0, 150);
            this.richEditControlInbox.Margin = new System.Windows.Forms.Padding(0);
            this.richEditControlInbox.Name = "richEditControlInbox";
            this.richEditControlInbox.Size = new System.Drawing.Size(932, 475);
            this.richEditControlInbox.TabIndex = 13;
            this.richEditControlInbox.Views.SimpleView.AdjustColorsToSkins = true;
            this.richEditControlInbox.Views.SimpleView.Padding = new DevExpress.Portable.PortablePadding(10, 10, 10, 10);
            // 
            // layoutControlInbox
            // 
            this.layoutControlInbox.AllowCustomization = false;
            this.layoutControlInbox.Controls.Add(this.labelControl1);
            this.layoutControlInbox.Controls.Add(this.labelControlCcInbox);
            this.layoutControlInbox.Controls.Add(this.labelControlSubjectInbox);
            this.layoutControlInbox.Controls.Add(this.labelControlToInbox);
            this.layoutControlInbox.Controls.Add(this.labelControlSentInbox);
            this.layoutControlInbox.Controls.Add(this.labelControlFromInbox);
            this.layoutControlInbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlInbox.Location = new System.Drawing.Point(3, 3);
            this.layoutControlInbox.Name = "layoutControlInbox";
            this.layoutControlInbox.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-900, 182, 653, 686);
            this.layoutControlInbox.Root = this.layoutControlGroup1;
            this.layoutControlInbox.Size = new System.Drawing.Size(926, 144);
            this.layoutControlInbox.TabIndex = 9;
            this.layoutControlInbox.Text = "layoutControl2";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(834, 5);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(18, 24);
            this.labelControl1.StyleController = this.layoutControlInbox;
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Visible = false;
            // 
            // labelControlCcInbox
            // 
            this.labelControlCcInbox.Location = new System.Drawing.Point(42, 102);
            this.labelControlCcInbox.Name = "labelControlCcInbox";
            this.labelControlCcInbox.Size = new System.Drawing.Size(18, 16);
            this.labelControlCcInbox.StyleController = this.layoutControlInbox;
            this.labelControlCcInbox.TabIndex = 8;
            this.labelControlCcInbox.Text = "xyz";
            // 
            // labelControlSubjectInbox
            // 
            this.labelControlSubjectInbox.AllowHtmlString = true;
            this.labelControlSubjectInbox.Appearance.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.labelControlSubjectInbox.Location = new System.Drawing.Point(18, 53);
            this.labelControlSubjectInbox.Name = "labelControlSubjectInbox";
            this.labelControlSubjectInbox.Size = new System.Drawing.Size(57, 25);
            this.labelControlSubjectInbox.StyleController = this.layoutControlInbox;
            this.labelControlSubjectInbox.TabIndex = 0;
            this.labelControlSubjectInbox.Text = "Betreff";
            // 
            // labelControlToInbox
            // 
            this.labelControlToInbox.Location = new System.Drawing.Point(43, 82);
            this.labelControlToInbox.Name = "labelControlToInbox";
            this.labelControlToInbox.Size = new System.Drawing.Size(18, 16);
            this.labelControlToInbox.StyleController = this.layoutControlInbox;
            this.labelControlToInbox.TabIndex = 7;
            this.labelControlToInbox.Text = "xyz";
            // 
            // labelControlSentInbox
            // 
            this.labelControlSentInbox.Location = new System.Drawing.Point(18, 5);
            this.labelControlSentInbox.Name = "labelControlSentInbox";
            this.labelControlSentInbox.Size = new System.Drawing.Size(37, 16);
            this.labelControlSentInbox.StyleController = this.layoutControlInbox;
            this.labelControlSentInbox.TabIndex = 3;
            this.labelControlSentInbox.Text = "Datum";
            // 
            // labelControlFromInbox
            // 
            this.labelControlFromInbox.Appearance.Font = new System.Drawing.Font(DefaultDataSetFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlFromInbox.Location = new System.Drawing.Point(18, 25);
            this.labelControlFromInbox.Margin = new System.Windows.Forms.Padding(0);
            this.labelControlFromInbox.Name = "labelControlFromInbox";
            this.labelControlFromInbox.Size = new System.Drawing.Size(34, 24);
            this.labelControlFromInbox.StyleController = this.layoutControlInbox;
            this.labelControlFromInbox.TabIndex = 4;
            this.labelControlFromInbox.Text = "Von";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem2,
            this.layoutControlItemDate,
            this.layoutControlItemFrom,
            this.layoutControlItemSubject,
            this.layoutControlItemCc,
            this.layoutControlItemTo,
            this.layoutControlItemChannel,
            this.emptySpaceItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlGroup1.Size = new System.Drawing.Size(926, 144);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(13, 138);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemDate
            // 
            this.layoutControlItemDate.Control = this.labelControlSentInbox;
            this.layoutControlItemDate.CustomizationFormText = "Datum:";
            this.layoutControlItemDate.Location = new System.Drawing.Point(13, 0);
            this.layoutControlItemDate.Name = "layoutControlItemDate";
            this.layoutControlItemDate.Size = new System.Drawing.Size(61, 20);
            this.layoutControlItemDate.Text = "Datum:";
            this.layoutControlItemDate.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDate.TextVisible = false;
            // 
            // layoutControlItemFrom
            // 
            this.layoutControlItemFrom.AppearanceItemCaption.Font = new System.Drawing.Font(DefaultDataSetFontName, 12F);
            this.layoutControlItemFrom.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItemFrom.Control = this.labelControlFromInbox;
            this.layoutControlItemFrom.CustomizationFormText = "Absender:";
            this.layoutControlItemFrom.Location = new System.Drawing.Point(13, 20);
            this.layoutControlItemFrom.Name = "layoutControlItemFrom";
            this.layoutControlItemFrom.Size = new System.Drawing.Size(61, 28);
            this.layoutControlItemFrom.Text = "Von:";
            this.layoutControlItemFrom.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemFrom.TextVisible = false;
            // 
            // layoutControlItemSubject
            // 
            this.layoutControlItemSubject.AppearanceItemCaption.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.layoutControlItemSubject.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItemSubject.Control = this.labelControlSubjectInbox;
            this.layoutControlItemSubject.CustomizationFormText = "Betreff:";
            this.layoutControlItemSubject.Location = new System.Drawing.Point(13, 48);
            this.layoutControlItemSubject.Name = "layoutControlItemSubject";
            this.layoutControlItemSubject.Size = new System.Drawing.Size(61, 29);
            this.layoutControlItemSubject.Text = "Betreff:";
            this.layoutControlItemSubject.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSubject.TextVisible = false;
            // 
            // layoutControlItemCc
            // 
            this.layoutControlItemCc.Control = this.labelControlCcInbox;
            this.layoutControlItemCc.CustomizationFormText = "Cc:";
            this.layoutControlItemCc.FillControlToClientArea = false;
            this.layoutControlItemCc.Location = new System.Drawing.Point(13, 97);
            this.layoutControlItemCc.Name = "layoutControlItemCc";
            this.layoutControlItemCc.Size = new System.Drawing.Size(61, 41);
            this.layoutControlItemCc.Text = "Cc:";
            this.layoutControlItemCc.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemCc.TextSize = new System.Drawing.Size(19, 16);
            this.layoutControlItemCc.TextToControlDistance = 5;
            // 
            // layoutControlItemTo
            // 
            this.layoutControlItemTo.Control = this.labelControlToInbox;
            this.layoutControlItemTo.CustomizationFormText = "An:";
            this.layoutControlItemTo.Location = new System.Drawing.Point(13, 77);
            this.layoutControlItemTo.Name = "layoutControlItemTo";
            this.layoutControlItemTo.Size = new System.Drawing.Size(61, 20);
            this.layoutControlItemTo.Text = "An:";
            this.layoutControlItemTo.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemTo.TextSize = new System.Drawing.Size(20, 16);
            this.layoutControlItemTo.TextToControlDistance = 5;
            // 
            // layoutControlItemChannel
            // 
            this.layoutControlItemChannel.Control = this.labelControl1;
            this.layoutControlItemChannel.CustomizationFormText = "E-Mail";
            this.layoutControlItemChannel.Image = global::AgentClient.App.Properties.Resources.eMail_24x24;
            this.layoutControlItemChannel.Location = new System.Drawing.Point(829, 0);
            this.layoutControlItemChannel.Name = "layoutControlItemChannel";
            this.layoutControlItemChannel.Size = new System.Drawing.Size(91, 138);
            this.layoutControlItemChannel.Text = "E-Mail";
            this.layoutControlItemChannel.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemChannel.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemChannel.TextSize = new System.Drawing.Size(64, 24);
            this.layoutControlItemChannel.TextToControlDistance = 5;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(74, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(755, 138);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 60000;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.PageImagePosition = DevExpress.XtraTab.TabPageImagePosition.Far;
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageMessage;
            this.xtraTabControl1.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl1.Size = new System.Drawing.Size(963, 1209);
            this.xtraTabControl1.TabIndex = 9;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageMessage,
            this.xtraTabPageComments,
            this.xtraTabPageAuditTrail});
            // 
            // xtraTabPageMessage
            // 
            this.xtraTabPageMessage.Controls.Add(this.splitContainerControl);
            this.xtraTabPageMessage.Name = "xtraTabPageMessage";
            this.xtraTabPageMessage.Size = new System.Drawing.Size(932, 1203);
            this.xtraTabPageMessage.Text = "Nachricht";
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerControl.Appearance.Options.UseBackColor = true;
            this.splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl.Horizontal = false;
            this.splitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainerControl.Panel1.Text = "Panel1";
            this.splitContainerControl.Panel2.Controls.Add(this.panelControl1);
            this.splitContainerControl.Panel2.Text = "Panel2";
            this.splitContainerControl.Size = new System.Drawing.Size(932, 1203);
            this.splitContainerControl.SplitterPosition = 625;
            this.splitContainerControl.TabIndex = 11;
            this.splitContainerControl.Text = "splitContainerControl1";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.progressPanel);
            this.panelControl1.Controls.Add(this.pdfViewer);
            this.panelControl1.Controls.Add(this.pictureEdit);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(932, 573);
            this.panelControl1.TabIndex = 10;
            // 
            // progressPanel
            // 
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.progressPanel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.Appearance.Options.UseForeColor = true;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", DefaultDataSetFontSize);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.Caption = "Einen Moment Geduld";
            this.progressPanel.Description = "Vorgang wird verarbeitet ...";
            this.progressPanel.ImageHorzOffset = 50;
            this.progressPanel.Location = new System.Drawing.Point(375, -19);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new System.Drawing.Size(329, 111);
            this.progressPanel.TabIndex = 0;
            this.progressPanel.Text = "progressPanel1";
            this.progressPanel.TextHorzOffset = 10;
            // 
            // pdfViewer
            // 
            this.pdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfViewer.Location = new System.Drawing.Point(2, 2);
            this.pdfViewer.Name = "pdfViewer";
            this.pdfViewer.Size = new System.Drawing.Size(928, 569);
            this.pdfViewer.TabIndex = 3;
            this.pdfViewer.Visible = false;
            // 
            // pictureEdit
            // 
            this.pictureEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEdit.Location = new System.Drawing.Point(2, 2);
            this.pictureEdit.Name = "pictureEdit";
            this.pictureEdit.Properties.ShowMenu = false;
            this.pictureEdit.Properties.ShowScrollBars = true;
            this.pictureEdit.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.True;
            this.pictureEdit.Size = new System.Drawing.Size(928, 569);
            this.pictureEdit.TabIndex = 2;
            this.pictureEdit.Visible = false;
            // 
            // xtraTabPageComments
            // 
            this.xtraTabPageComments.Controls.Add(this.gridControlNotice);
            this.xtraTabPageComments.Name = "xtraTabPageComments";
            this.xtraTabPageComments.Size = new System.Drawing.Size(932, 1203);
            this.xtraTabPageComments.Text = "Kommentare";
            // 
            // gridControlNotice
            // 
            this.gridControlNotice.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControlNotice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlNotice.Location = new System.Drawing.Point(0, 0);
            this.gridControlNotice.MainView = this.gridViewNotice;
            this.gridControlNotice.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.gridControlNotice.Name = "gridControlNotice";
            this.gridControlNotice.Size = new System.Drawing.Size(932, 1203);
            this.gridControlNotice.TabIndex = 3;
            this.gridControlNotice.ToolTipController = this.toolTipController;
            this.gridControlNotice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewNotice});
            // 
            // gridViewNotice
            // 
            this.gridViewNotice.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(120)))));
            this.gridViewNotice.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewNotice.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
            this.gridViewNotice.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewNotice.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            this.gridViewNotice.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewNotice.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            this.gridViewNotice.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewNotice.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            this.gridViewNotice.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewNotice.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.gridViewNotice.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewNotice.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            this.gridViewNotice.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewNotice.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnText,
            this.gridColumnDate});
            this.gridViewNotice.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewNotice.GridControl = this.gridControlNotice;
            this.gridViewNotice.Name = "gridViewNotice";
            this.gridViewNotice.OptionsBehavior.Editable = false;
            this.gridViewNotice.OptionsMenu.EnableFooterMenu = false;
            this.gridViewNotice.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewNotice.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewNotice.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewNotice.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewNotice.OptionsView.ShowGroupPanel = false;
            this.gridViewNotice.OptionsView.ShowIndicator = false;
            // 
            // gridColumnText
            // 
            this.gridColumnText.Caption = "Nachricht";
            this.gridColumnText.FieldName = "Text";
            this.gridColumnText.Name = "gridColumnText";
            this.gridColumnText.Visible = true;
            this.gridColumnText.VisibleIndex = 0;
            // 
            // gridColumnDate
            // 
            this.gridColumnDate.Caption = "Datum";
            this.gridColumnDate.FieldName = "CreateTime";
            this.gridColumnDate.Name = "gridColumnDate";
            this.gridColumnDate.Visible = true;
            this.gridColumnDate.VisibleIndex = 1;
            // 
            // xtraTabPageAuditTrail
            // 
            this.xtraTabPageAuditTrail.Controls.Add(this.gridControl1);
            this.xtraTabPageAuditTrail.Name = "xtraTabPageAuditTrail";
            this.xtraTabPageAuditTrail.Size = new System.Drawing.Size(932, 1203);
            this.xtraTabPageAuditTrail.Text = "Audit Trail";
            // 
            // gridControl1
            // 
            this.gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridViewAuditTrail;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(932, 1203);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAuditTrail});
            // 
            // gridViewAuditTrail
            // 
            this.gridViewAuditTrail.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(120)))));
            this.gridViewAuditTrail.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewAuditTrail.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
            this.gridViewAuditTrail.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewAuditTrail.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            this.gridViewAuditTrail.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewAuditTrail.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            this.gridViewAuditTrail.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewAuditTrail.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            this.gridViewAuditTrail.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewAuditTrail.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.gridViewAuditTrail.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewAuditTrail.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            this.gridViewAuditTrail.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewAuditTrail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnTimestamp,
            this.gridColumnAction,
            this.gridColumnInfo});
            this.gridViewAuditTrail.GridControl = this.gridControl1;
            this.gridViewAuditTrail.Name = "gridViewAuditTrail";
            this.gridViewAuditTrail.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewAuditTrail.OptionsView.EnableAppearanceOddRow = true;
            // 
            // gridColumnTimestamp
            // 
            this.gridColumnTimestamp.Caption = "StartTime";
            this.gridColumnTimestamp.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            this.gridColumnTimestamp.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnTimestamp.FieldName = "StartTime";
            this.gridColumnTimestamp.Name = "gridColumnTimestamp";
            this.gridColumnTimestamp.Visible = true;
            this.gridColumnTimestamp.VisibleIndex = 0;
            // 
            // gridColumnAction
            // 
            this.gridColumnAction.Caption = "DisplayName";
            this.gridColumnAction.FieldName = "DisplayName";
            this.gridColumnAction.Name = "gridColumnAction";
            this.gridColumnAction.Visible = true;
            this.gridColumnAction.VisibleIndex = 1;
            // 
            // gridColumnInfo
            // 
            this.gridColumnInfo.Caption = "Info";
            this.gridColumnInfo.FieldName = "Info";
            this.gridColumnInfo.Name = "gridColumnInfo";
            this.gridColumnInfo.Visible = true;
            this.gridColumnInfo.VisibleIndex = 2;
            // 
            // floatingPictureToolsRibbonPageCategory1
            // 
            this.floatingPictureToolsRibbonPageCategory1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(0)))), ((int)(((byte)(119)))));
            this.floatingPictureToolsRibbonPageCategory1.Control = null;
            this.floatingPictureToolsRibbonPageCategory1.Name = "floatingPictureToolsRibbonPageCategory1";
            // 
            // tableToolsRibbonPageCategory1
            // 
            this.tableToolsRibbonPageCategory1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(233)))), ((int)(((byte)(20)))));
            this.tableToolsRibbonPageCategory1.Control = null;
            this.tableToolsRibbonPageCategory1.Name = "tableToolsRibbonPageCategory1";
            // 
            // floatingPictureToolsFormatPage1
            // 
            this.floatingPictureToolsFormatPage1.Name = "floatingPictureToolsFormatPage1";
            // 
            // tableLayoutRibbonPage1
            // 
            this.tableLayoutRibbonPage1.Name = "tableLayoutRibbonPage1";
            // 
            // tableDesignRibbonPage1
            // 
            this.tableDesignRibbonPage1.Name = "tableDesignRibbonPage1";
            // 
            // viewRibbonPage1
            // 
            this.viewRibbonPage1.Name = "viewRibbonPage1";
            // 
            // reviewRibbonPage1
            // 
            this.reviewRibbonPage1.Name = "reviewRibbonPage1";
            // 
            // fileRibbonPage1
            // 
            this.fileRibbonPage1.Name = "fileRibbonPage1";
            // 
            // insertRibbonPage1
            // 
            this.insertRibbonPage1.Name = "insertRibbonPage1";
            // 
            // homeRibbonPage1
            // 
            this.homeRibbonPage1.Name = "homeRibbonPage1";
            reduceOperation1.Behavior = DevExpress.XtraBars.Ribbon.ReduceOperationBehavior.UntilAvailable;
            reduceOperation1.Group = null;
            reduceOperation1.ItemLinkIndex = 0;
            reduceOperation1.ItemLinksCount = 0;
            reduceOperation1.Operation = DevExpress.XtraBars.Ribbon.ReduceOperationType.ButtonGroups;
            this.homeRibbonPage1.ReduceOperations.Add(reduceOperation1);
            // 
            // floatingPictureToolsArrangePageGroup1
            // 
            this.floatingPictureToolsArrangePageGroup1.Name = "floatingPictureToolsArrangePageGroup1";
            this.floatingPictureToolsArrangePageGroup1.Text = "";
            // 
            // floatingPictureToolsShapeStylesPageGroup1
            // 
            this.floatingPictureToolsShapeStylesPageGroup1.Name = "floatingPictureToolsShapeStylesPageGroup1";
            this.floatingPictureToolsShapeStylesPageGroup1.Text = "";
            // 
            // tableAlignmentRibbonPageGroup1
            // 
            this.tableAlignmentRibbonPageGroup1.Glyph = ((System.Drawing.Image)(resources.GetObject("tableAlignmentRibbonPageGroup1.Glyph")));
            this.tableAlignmentRibbonPageGroup1.Name = "tableAlignmentRibbonPageGroup1";
            this.tableAlignmentRibbonPageGroup1.Text = "";
            // 
            // tableCellSizeRibbonPageGroup1
            // 
            this.tableCellSizeRibbonPageGroup1.AllowTextClipping = false;
            this.tableCellSizeRibbonPageGroup1.Name = "tableCellSizeRibbonPageGroup1";
            this.tableCellSizeRibbonPageGroup1.Text = "";
            // 
            // tableMergeRibbonPageGroup1
            // 
            this.tableMergeRibbonPageGroup1.Name = "tableMergeRibbonPageGroup1";
            this.tableMergeRibbonPageGroup1.Text = "";
            // 
            // tableRowsAndColumnsRibbonPageGroup1
            // 
            this.tableRowsAndColumnsRibbonPageGroup1.Name = "tableRowsAndColumnsRibbonPageGroup1";
            this.tableRowsAndColumnsRibbonPageGroup1.Text = "";
            // 
            // tableTableRibbonPageGroup1
            // 
            this.tableTableRibbonPageGroup1.Name = "tableTableRibbonPageGroup1";
            this.tableTableRibbonPageGroup1.Text = "";
            // 
            // tableDrawBordersRibbonPageGroup1
            // 
            this.tableDrawBordersRibbonPageGroup1.Name = "tableDrawBordersRibbonPageGroup1";
            this.tableDrawBordersRibbonPageGroup1.Text = "";
            // 
            // tableStylesRibbonPageGroup1
            // 
            this.tableStylesRibbonPageGroup1.Name = "tableStylesRibbonPageGroup1";
            this.tableStylesRibbonPageGroup1.Text = "";
            // 
            // tableStyleOptionsRibbonPageGroup1
            // 
            this.tableStyleOptionsRibbonPageGroup1.Name = "tableStyleOptionsRibbonPageGroup1";
            this.tableStyleOptionsRibbonPageGroup1.Text = "";
            // 
            // zoomRibbonPageGroup1
            // 
            this.zoomRibbonPageGroup1.Name = "zoomRibbonPageGroup1";
            this.zoomRibbonPageGroup1.Text = "";
            // 
            // documentProofingRibbonPageGroup1
            // 
            this.documentProofingRibbonPageGroup1.Name = "documentProofingRibbonPageGroup1";
            this.documentProofingRibbonPageGroup1.Text = "";
            // 
            // commonRibbonPageGroup1
            // 
            this.commonRibbonPageGroup1.Name = "commonRibbonPageGroup1";
            this.commonRibbonPageGroup1.Text = "";
            // 
            // symbolsRibbonPageGroup1
            // 
            this.symbolsRibbonPageGroup1.AllowTextClipping = false;
            this.symbolsRibbonPageGroup1.Name = "symbolsRibbonPageGroup1";
            this.symbolsRibbonPageGroup1.Text = "";
            // 
            // textRibbonPageGroup1
            // 
            this.textRibbonPageGroup1.Glyph = ((System.Drawing.Image)(resources.GetObject("textRibbonPageGroup1.Glyph")));
            this.textRibbonPageGroup1.Name = "textRibbonPageGroup1";
            this.textRibbonPageGroup1.Text = "";
            // 
            // linksRibbonPageGroup1
            // 
            this.linksRibbonPageGroup1.Name = "linksRibbonPageGroup1";
            this.linksRibbonPageGroup1.Text = "";
            // 
            // illustrationsRibbonPageGroup1
            // 
            this.illustrationsRibbonPageGroup1.Name = "illustrationsRibbonPageGroup1";
            this.illustrationsRibbonPageGroup1.Text = "";
            // 
            // tablesRibbonPageGroup1
            // 
            this.tablesRibbonPageGroup1.AllowTextClipping = false;
            this.tablesRibbonPageGroup1.Name = "tablesRibbonPageGroup1";
            this.tablesRibbonPageGroup1.Text = "";
            // 
            // editingRibbonPageGroup1
            // 
            this.editingRibbonPageGroup1.Name = "editingRibbonPageGroup1";
            this.editingRibbonPageGroup1.Text = "";
            // 
            // paragraphRibbonPageGroup1
            // 
            this.paragraphRibbonPageGroup1.Name = "paragraphRibbonPageGroup1";
            this.paragraphRibbonPageGroup1.Text = "";
            // 
            // fontRibbonPageGroup1
            // 
            this.fontRibbonPageGroup1.Name = "fontRibbonPageGroup1";
            this.fontRibbonPageGroup1.Text = "";
            // 
            // clipboardRibbonPageGroup1
            // 
            this.clipboardRibbonPageGroup1.Name = "clipboardRibbonPageGroup1";
            this.clipboardRibbonPageGroup1.Text = "";
            // 
            // barButtonGroup1
            // 
            this.barButtonGroup1.Id = 10;
            this.barButtonGroup1.Name = "barButtonGroup1";
            this.barButtonGroup1.Tag = "{97BBE334-159B-44d9-A168-0411957565E8}";
            // 
            // barButtonGroup2
            // 
            this.barButtonGroup2.Id = 11;
            this.barButtonGroup2.Name = "barButtonGroup2";
            this.barButtonGroup2.Tag = "{433DA7F0-03E2-4650-9DB5-66DD92D16E39}";
            // 
            // barButtonGroup3
            // 
            this.barButtonGroup3.Id = 12;
            this.barButtonGroup3.Name = "barButtonGroup3";
            this.barButtonGroup3.Tag = "{DF8C5334-EDE3-47c9-A42C-FE9A9247E180}";
            // 
            // barButtonGroup4
            // 
            this.barButtonGroup4.Id = 13;
            this.barButtonGroup4.Name = "barButtonGroup4";
            this.barButtonGroup4.Tag = "{0B3A7A43-3079-4ce0-83A8-3789F5F6DC9F}";
            // 
            // barButtonGroup5
            // 
            this.barButtonGroup5.Id = 14;
            this.barButtonGroup5.Name = "barButtonGroup5";
            this.barButtonGroup5.Tag = "{4747D5AB-2BEB-4ea6-9A1D-8E4FB36F1B40}";
            // 
            // barButtonGroup6
            // 
            this.barButtonGroup6.Id = 15;
            this.barButtonGroup6.Name = "barButtonGroup6";
            this.barButtonGroup6.Tag = "{8E89E775-996E-49a0-AADA-DE338E34732E}";
            // 
            // barButtonGroup7
            // 
            this.barButtonGroup7.Id = 16;
            this.barButtonGroup7.Name = "barButtonGroup7";
            this.barButtonGroup7.Tag = "{9A8DEAD8-3890-4857-A395-EC625FD02217}";
            // 
            // tableToolsRibbonPageCategory2
            // 
            this.tableToolsRibbonPageCategory2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(128)))), ((int)(((byte)(185)))));
            this.tableToolsRibbonPageCategory2.Control = null;
            this.tableToolsRibbonPageCategory2.Name = "tableToolsRibbonPageCategory2";
            // 
            // tableLayoutRibbonPage2
            // 
            this.tableLayoutRibbonPage2.Name = "tableLayoutRibbonPage2";
            // 
            // fileRibbonPage2
            // 
            this.fileRibbonPage2.Name = "fileRibbonPage2";
            this.fileRibbonPage2.Text = "Optionen";
            // 
            // insertRibbonPage2
            // 
            this.insertRibbonPage2.Name = "insertRibbonPage2";
            // 
            // homeRibbonPage2
            // 
            this.homeRibbonPage2.Name = "homeRibbonPage2";
            reduceOperation2.Behavior = DevExpress.XtraBars.Ribbon.ReduceOperationBehavior.UntilAvailable;
            reduceOperation2.Group = null;
            reduceOperation2.ItemLinkIndex = 0;
            reduceOperation2.ItemLinksCount = 0;
            reduceOperation2.Operation = DevExpress.XtraBars.Ribbon.ReduceOperationType.ButtonGroups;
            this.homeRibbonPage2.ReduceOperations.Add(reduceOperation2);
            this.homeRibbonPage2.Text = "Nachricht";
            // 
            // tableTableRibbonPageGroup2
            // 
            this.tableTableRibbonPageGroup2.Name = "tableTableRibbonPageGroup2";
            this.tableTableRibbonPageGroup2.Text = "";
            // 
            // zoomRibbonPageGroup2
            // 
            this.zoomRibbonPageGroup2.Name = "zoomRibbonPageGroup2";
            this.zoomRibbonPageGroup2.Text = "";
            // 
            // documentProofingRibbonPageGroup2
            // 
            this.documentProofingRibbonPageGroup2.Name = "documentProofingRibbonPageGroup2";
            this.documentProofingRibbonPageGroup2.Text = "";
            // 
            // commonRibbonPageGroup2
            // 
            this.commonRibbonPageGroup2.Name = "commonRibbonPageGroup2";
            this.commonRibbonPageGroup2.Text = "";
            // 
            // symbolsRibbonPageGroup2
            // 
            this.symbolsRibbonPageGroup2.AllowTextClipping = false;
            this.symbolsRibbonPageGroup2.Name = "symbolsRibbonPageGroup2";
            this.symbolsRibbonPageGroup2.Text = "";
            // 
            // linksRibbonPageGroup2
            // 
            this.linksRibbonPageGroup2.Name = "linksRibbonPageGroup2";
            this.linksRibbonPageGroup2.Text = "";
            // 
            // illustrationsRibbonPageGroup2
            // 
            this.illustrationsRibbonPageGroup2.Name = "illustrationsRibbonPageGroup2";
            this.illustrationsRibbonPageGroup2.Text = "";
            // 
            // tablesRibbonPageGroup2
            // 
            this.tablesRibbonPageGroup2.AllowTextClipping = false;
            this.tablesRibbonPageGroup2.Name = "tablesRibbonPageGroup2";
            this.tablesRibbonPageGroup2.Text = "";
            // 
            // editingRibbonPageGroup2
            // 
            this.editingRibbonPageGroup2.Name = "editingRibbonPageGroup2";
            this.editingRibbonPageGroup2.Text = "";
            // 
            // paragraphRibbonPageGroup2
            // 
            this.paragraphRibbonPageGroup2.Name = "paragraphRibbonPageGroup2";
            this.paragraphRibbonPageGroup2.Text = "";
            // 
            // fontRibbonPageGroup2
            // 
            this.fontRibbonPageGroup2.Name = "fontRibbonPageGroup2";
            this.fontRibbonPageGroup2.Text = "";
            // 
            // clipboardRibbonPageGroup2
            // 
            this.clipboardRibbonPageGroup2.Name = "clipboardRibbonPageGroup2";
            this.clipboardRibbonPageGroup2.Text = "";
            // 
            // barButtonGroup8
            // 
            this.barButtonGroup8.Id = 10;
            this.barButtonGroup8.Name = "barButtonGroup8";
            this.barButtonGroup8.Tag = "{97BBE334-159B-44d9-A168-0411957565E8}";
            // 
            // barButtonGroup9
            // 
            this.barButtonGroup9.Id = 11;
            this.barButtonGroup9.Name = "barButtonGroup9";
            this.barButtonGroup9.Tag = "{433DA7F0-03E2-4650-9DB5-66DD92D16E39}";
            // 
            // barButtonGroup10
            // 
            this.barButtonGroup10.Id = 12;
            this.barButtonGroup10.Name = "barButtonGroup10";
            this.barButtonGroup10.Tag = "{DF8C5334-EDE3-47c9-A42C-FE9A9247E180}";
            // 
            // barButtonGroup11
            // 
            this.barButtonGroup11.Id = 13;
            this.barButtonGroup11.Name = "barButtonGroup11";
            this.barButtonGroup11.Tag = "{0B3A7A43-3079-4ce0-83A8-3789F5F6DC9F}";
            // 
            // barButtonGroup12
            // 
            this.barButtonGroup12.Id = 14;
            this.barButtonGroup12.Name = "barButtonGroup12";
            this.barButtonGroup12.Tag = "{4747D5AB-2BEB-4ea6-9A1D-8E4FB36F1B40}";
            // 
            // barButtonGroup13
            // 
            this.barButtonGroup13.Id = 15;
            this.barButtonGroup13.Name = "barButtonGroup13";
            this.barButtonGroup13.Tag = "{8E89E775-996E-49a0-AADA-DE338E34732E}";
            // 
            // barButtonGroup14
            // 
            this.barButtonGroup14.Id = 16;
            this.barButtonGroup14.Name = "barButtonGroup14";
            this.barButtonGroup14.Tag = "{9A8DEAD8-3890-4857-A395-EC625FD02217}";
            // 
            // richEditBarController1
            // 
            this.richEditBarController1.Control = this.richEditControlInbox;
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "AgentClient-Skin";
            // 
            // FormWorkitemReadonly
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(963, 1209);
            this.Controls.Add(this.xtraTabControl1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", DefaultDataSetFontSize, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormWorkitemReadonly";
            this.Text = "Non-Voice-Vorgang";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlInbox)).EndInit();
            this.layoutControlInbox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSubject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageMessage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit.Properties)).EndInit();
            this.xtraTabPageComments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlNotice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewNotice)).EndInit();
            this.xtraTabPageAuditTrail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAuditTrail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// These five labels show the header of the selected message and are rewritten on every
        /// call to SetupAndFillInboxControls.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControlSubjectInbox;
        private DevExpress.XtraEditors.LabelControl labelControlSentInbox;
        private DevExpress.XtraEditors.LabelControl labelControlFromInbox;
        /// <summary>
        /// The text of labelControlCcInbox decides whether layoutControlItemCc is shown. An empty
        /// or null Cc hides the whole row.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControlCcInbox;
        private DevExpress.XtraEditors.LabelControl labelControlToInbox;
        private DevExpress.XtraRichEdit.UI.FloatingPictureToolsRibbonPageCategory floatingPictureToolsRibbonPageCategory1;
        private DevExpress.XtraRichEdit.UI.TableToolsRibbonPageCategory tableToolsRibbonPageCategory1;
        private DevExpress.XtraRichEdit.UI.FloatingPictureToolsFormatPage floatingPictureToolsFormatPage1;
        private DevExpress.XtraRichEdit.UI.TableLayoutRibbonPage tableLayoutRibbonPage1;
        private DevExpress.XtraRichEdit.UI.TableDesignRibbonPage tableDesignRibbonPage1;
        private DevExpress.XtraRichEdit.UI.ViewRibbonPage viewRibbonPage1;
        private DevExpress.XtraRichEdit.UI.ReviewRibbonPage reviewRibbonPage1;
        private DevExpress.XtraRichEdit.UI.FileRibbonPage fileRibbonPage1;
        private DevExpress.XtraRichEdit.UI.InsertRibbonPage insertRibbonPage1;
        private DevExpress.XtraRichEdit.UI.HomeRibbonPage homeRibbonPage1;
        private DevExpress.XtraRichEdit.UI.FloatingPictureToolsArrangePageGroup floatingPictureToolsArrangePageGroup1;
        private DevExpress.XtraRichEdit.UI.FloatingPictureToolsShapeStylesPageGroup floatingPictureToolsShapeStylesPageGroup1;
        private DevExpress.XtraRichEdit.UI.TableAlignmentRibbonPageGroup tableAlignmentRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.TableCellSizeRibbonPageGroup tableCellSizeRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.TableMergeRibbonPageGroup tableMergeRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.TableRowsAndColumnsRibbonPageGroup tableRowsAndColumnsRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.TableTableRibbonPageGroup tableTableRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.TableDrawBordersRibbonPageGroup tableDrawBordersRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.TableStylesRibbonPageGroup tableStylesRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.TableStyleOptionsRibbonPageGroup tableStyleOptionsRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.ZoomRibbonPageGroup zoomRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.DocumentProofingRibbonPageGroup documentProofingRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.CommonRibbonPageGroup commonRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.SymbolsRibbonPageGroup symbolsRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.TextRibbonPageGroup textRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.LinksRibbonPageGroup linksRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.IllustrationsRibbonPageGroup illustrationsRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.TablesRibbonPageGroup tablesRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.EditingRibbonPageGroup editingRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.ParagraphRibbonPageGroup paragraphRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.FontRibbonPageGroup fontRibbonPageGroup1;
        private DevExpress.XtraRichEdit.UI.ClipboardRibbonPageGroup clipboardRibbonPageGroup1;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup2;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup3;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup4;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup5;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup6;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup7;
        private DevExpress.XtraRichEdit.UI.TableToolsRibbonPageCategory tableToolsRibbonPageCategory2;
        private DevExpress.XtraRichEdit.UI.TableLayoutRibbonPage tableLayoutRibbonPage2;
        private DevExpress.XtraRichEdit.UI.FileRibbonPage fileRibbonPage2;
        private DevExpress.XtraRichEdit.UI.InsertRibbonPage insertRibbonPage2;
        private DevExpress.XtraRichEdit.UI.HomeRibbonPage homeRibbonPage2;
        private DevExpress.XtraRichEdit.UI.TableTableRibbonPageGroup tableTableRibbonPageGroup2;
        private DevExpress.XtraRichEdit.UI.ZoomRibbonPageGroup zoomRibbonPageGroup2;
        private DevExpress.XtraRichEdit.UI.DocumentProofingRibbonPageGroup documentProofingRibbonPageGroup2;
        private DevExpress.XtraRichEdit.UI.CommonRibbonPageGroup commonRibbonPageGroup2;
        private DevExpress.XtraRichEdit.UI.SymbolsRibbonPageGroup symbolsRibbonPageGroup2;
        private DevExpress.XtraRichEdit.UI.LinksRibbonPageGroup linksRibbonPageGroup2;
        private DevExpress.XtraRichEdit.UI.IllustrationsRibbonPageGroup illustrationsRibbonPageGroup2;
        private DevExpress.XtraRichEdit.UI.TablesRibbonPageGroup tablesRibbonPageGroup2;
        private DevExpress.XtraRichEdit.UI.EditingRibbonPageGroup editingRibbonPageGroup2;
        private DevExpress.XtraRichEdit.UI.ParagraphRibbonPageGroup paragraphRibbonPageGroup2;
        private DevExpress.XtraRichEdit.UI.FontRibbonPageGroup fontRibbonPageGroup2;
        private DevExpress.XtraRichEdit.UI.ClipboardRibbonPageGroup clipboardRibbonPageGroup2;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup8;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup9;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup10;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup11;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup12;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup13;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup14;
        /// <summary>
        /// The bar controller is bound to richEditControlInbox in InitializeComponent.
        /// </summary>
        private DevExpress.XtraRichEdit.UI.RichEditBarController richEditBarController1;
        /// <summary>
        /// The tab headers sit on the left. The pages are message, notes and audit trail, in that
        /// order, and the message page is selected first.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageMessage;
        private DevExpress.XtraLayout.LayoutControl layoutControlInbox;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFrom;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDate;
        /// <summary>
        /// The subject item is shown only when the transaction's channel type is mail. It is hidden
        /// in every other case, including when there is no transaction.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSubject;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCc;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageComments;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        /// <summary>
        /// The progress panel shares Panel2 of the split container with the PDF viewer and the
        /// picture editor. The internal constructor hides it.
        /// </summary>
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageAuditTrail;
        /// <summary>
        /// gridControl1 hosts the audit trail through gridViewAuditTrail; gridControlNotice hosts
        /// the notes.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAuditTrail;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTimestamp;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAction;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnInfo;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        /// <summary>
        /// labelControl1 is an invisible control hosted by layoutControlItemChannel. It lets that
        /// item show its caption and icon, with the text placed on top.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// The channel item sits at the right edge of the header layout, separated from the header
        /// labels by emptySpaceItem3.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemChannel;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// pictureEdit, pdfViewer and splitContainerControl are always passed together to
        /// ResetPreView and OpenAttachment. They make up the preview area below the message.
        /// </summary>
        private DevExpress.XtraEditors.PictureEdit pictureEdit;
        private DevExpress.XtraPdfViewer.PdfViewer pdfViewer;
        /// <summary>
        /// The split container stacks its panels vertically, with the splitter at 625. Panel1 holds
        /// the message layout and Panel2 the preview controls.
        /// </summary>
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        private DevExpress.XtraGrid.GridControl gridControlNotice;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewNotice;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnText;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
        /// <summary>
        /// The table layout stacks the header layout in row 0, the attachments in row 1 and the
        /// editor in row 2. Only row 2 takes the remaining height.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// The editor uses the simple view with 10-pixel padding. Its content is replaced through
        /// HtmlText and never edited, because the form sets it read-only.
        /// </summary>
        private DevExpress.XtraRichEdit.RichEditControl richEditControlInbox;
        /// <summary>
        /// The attachment control auto-sizes between the header and the message body, so it grows
        /// as AttachFile adds entries.
        /// </summary>
        private AgentClient.App.Controls.AttachmentControl attachmentControl1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
