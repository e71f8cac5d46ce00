using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.Core.Acd;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.Core.Ums;
using AgentClient.Core.Ums.UmsChannels;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Shows the e-mail or message the agent is working on, with its attachments, notes and
    /// history; links in the text open in the client browser, and the channel buttons open the
    /// messenger for a new SMS, fax or letter.
    /// </summary>
    public partial class FormWorkitem : FormWorkitemBase
    {
        private AcdFormManager acdFormManager;

        public event EventHandler<StringEventArgs> CallUrl;
        public event EventHandler<StringEventArgs> CallMessenger;

        /// <summary>
        /// Built ahead of a session; InitPreloadForm binds it later.
        /// </summary>
        internal FormWorkitem()
        {
            InitializeComponent();
            Text = Captions.Non_Voice;
            labelFrom.Text = Captions.Absender_Doppelpunkt;
            labelTo.Text = Captions.An_Doppelpunkt;
            labelCc.Text = Captions.Cc_Doppelpunkt;
            labelSubject.Text = Captions.Betreff_Doppelpunkt;
            labelSent.Text = Captions.Datum_Doppelpunkt;
            buttonReply.Text = Captions.Senden;
            buttonSms.Text = Captions.SMS;
            buttonFax.Text = Captions.Fax;
            buttonLetter.Text = Captions.Brief;
            IsPreLoaded = true;
        }

        internal FormWorkitem(EmsController emsController, StateController stateController, AcdFormManager acdFormManager)
            : this()
        {
            InitPreloadForm(emsController, stateController, acdFormManager);
        }

        internal void InitPreloadForm(EmsController emsController, StateController stateController, AcdFormManager acdFormManager)
        {
            try
            {
                if (EmsController != null)
                    DeregisterEventHandler();
                EmsController = emsController;
                StateController = stateController;
                this.acdFormManager = acdFormManager;
                Init(workitemInfoMail, workitemInfoDataSet);
                IsPreLoaded = false;
                RegisterEventHandler();
                // A window opened while an item is worked shows its notes and attachments too, as
                // one that was open when they came.
                var transaction = EmsController.CurrentTransaction;
                HandleTransactionReceived(this, new EmsTransactionEventArgs(transaction));
                foreach (var attachedFile in transaction?.AttachedFiles?.ToList() ?? new List<TransactionExternalObject>())
                    HandleTransactionExternalObjectReceived(this, new TransactionExternalObjectEventArgs(attachedFile));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void RegisterEventHandler()
        {
            EmsController.TransactionReceived += HandleTransactionReceived;
            EmsController.TransactionExternalObjectReceived += HandleTransactionExternalObjectReceived;
            EmsController.ReleaseEmsTransaction += HandleReleaseEmsTransaction;
            Disposed += HandleDisposed;
        }

        private void DeregisterEventHandler()
        {
            EmsController.TransactionReceived -= HandleTransactionReceived;
            EmsController.TransactionExternalObjectReceived -= HandleTransactionExternalObjectReceived;
            EmsController.ReleaseEmsTransaction -= HandleReleaseEmsTransaction;
            Disposed -= HandleDisposed;
        }

        private void HandleDisposed(object sender, EventArgs e)
        {
            DeregisterEventHandler();
        }

        private void HandleTransactionReceived(object sender, EmsTransactionEventArgs args)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => HandleTransactionReceived(sender, args)));
                return;
            }
            attachmentControl.RemoveFiles();
            ResetPreView(pdfViewer, pictureEdit, splitContainerControl);
            EmsTransactionWithExternalObjects = args.EmsTransaction;
            SetTransaction(args.EmsTransaction);
            SetupAndFillInboxControls(true, args.EmsTransaction);
        }

        private void HandleTransactionExternalObjectReceived(object sender, TransactionExternalObjectEventArgs args)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => HandleTransactionExternalObjectReceived(sender, args)));
                return;
            }
            var externalObject = args.TransactionExternalObject;
            if (externalObject.ExternalType == EmsController.WorkitemExternalType.Attachment && externalObject.Location != null)
                attachmentControl.AttachFile(externalObject.Location, System.IO.Path.GetFileName(externalObject.ContentName));
            HandleExternalObjectReceived(externalObject);
        }

        /// <summary>
        /// The finished item leaves the window empty, its note cleared and its preview closed.
        /// </summary>
        private void HandleReleaseEmsTransaction(object sender, EventArgs args)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => HandleReleaseEmsTransaction(sender, args)));
                return;
            }
            attachmentControl.RemoveFiles();
            ResetPreView(pdfViewer, pictureEdit, splitContainerControl);
            EmsTransactionWithExternalObjects = null;
            ResetNote();
            SetupAndFillInboxControls(true);
        }

        protected override void SetupAndFillInboxControls(bool enabled, EmsTransaction emsTransaction = null)
        {
            richEditControlInbox.Enabled = enabled;
            richEditControlInbox.ReadOnly = true;
            labelControlSubjectInbox.Text = emsTransaction?.Subject ?? string.Empty;
            labelControlFromInbox.Text = emsTransaction?.FromAddresses ?? string.Empty;
            labelControlToInbox.Text = emsTransaction?.ToAddresses ?? string.Empty;
            labelControlCcInbox.Text = emsTransaction?.CcAddresses ?? string.Empty;
            labelControlSentInbox.Text = emsTransaction?.SentDate ?? string.Empty;
            richEditControlInbox.HtmlText = emsTransaction?.HtmlText ?? string.Empty;
            labelCc.Visible = labelControlCcInbox.Visible = labelControlCcInbox.Text.Length > 0;
            buttonReply.Enabled = EmsController?.AbleToSendMail == true;
            buttonSms.Enabled = EmsController?.AbleToSendSms == true;
            buttonFax.Enabled = EmsController?.AbleToSendFax == true;
            buttonLetter.Enabled = EmsController?.AbleToSendLetter == true;
        }

        protected override void HandleAttachmentClick(object sender, EventArgs args)
        {
            if (sender is LinkLabelControl linkLabelControl)
                OpenAttachment(pdfViewer, pictureEdit, splitContainerControl, linkLabelControl);
        }

        /// <summary>
        /// Web links open in the client browser instead of leaving the document.
        /// </summary>
        private void HandleInboxHyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            HandleHyperlinkClick(sender, e);
            var navigateUri = e?.Hyperlink?.NavigateUri;
            if (e == null || e.Handled || string.IsNullOrEmpty(navigateUri))
                return;
            e.Handled = true;
            CallUrl?.Invoke(this, new StringEventArgs(navigateUri));
        }

        private void HandleReplyButtonClick(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, buttonReply);
            acdFormManager.ShowSendMessage(ViewEmsSendType.MailReply);
        }

        private void HandleChannelButtonClick(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, sender as Button);
            var channel = sender == buttonSms ? UmsChannelKind.Sms : sender == buttonFax ? UmsChannelKind.Fax : UmsChannelKind.Letter;
            CallMessenger?.Invoke(this, new StringEventArgs(channel.ToString()));
        }
    }
}
