using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.Core.Ums;
using AgentClient.Core.Ums.XSD;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Writes the answer, forward or interim reply to the current work item and sends it: an
    /// interim reply goes out at once, a forward to a selected target is handed over to it, every
    /// other message (a forward without a target to the address typed in) finishes the work item
    /// with the written text.
    /// </summary>
    public partial class FormSendEMSMessage : DockingDockContent
    {
        private readonly AcdSession acdSession;
        private readonly ViewEmsSendType sendType;
        private readonly object editValue;
        private readonly FormWorkitem workitemForm;
        private bool ForwardWithoutTarget => sendType == ViewEmsSendType.ExternForward || sendType == ViewEmsSendType.Forward && editValue == null;

        internal FormSendEMSMessage(AcdSession acdSession, ViewEmsSendType sendType, object editValue, FormWorkitem workitemForm, bool alwaysOnTop)
        {
            InitializeComponent();
            this.acdSession = acdSession;
            this.sendType = sendType;
            this.editValue = editValue;
            this.workitemForm = workitemForm;
            TopMost = alwaysOnTop;

            labelTo.Text = Captions.An_Doppelpunkt;
            labelCc.Text = Captions.Cc_Doppelpunkt;
            labelSubject.Text = Captions.Betreff_Doppelpunkt;
            buttonSend.Text = Captions.Senden;
            buttonCancel.Text = Captions.Abbrechen;
            Text = sendType == ViewEmsSendType.InterimReply ? Captions.Zwischenbescheid
                : sendType == ViewEmsSendType.Forward || sendType == ViewEmsSendType.ExternForward ? Captions.EmailWeiterleiten
                : sendType == ViewEmsSendType.NewMail ? Captions.Neue_E_Mail
                : Captions.E_Mail;

            var transaction = acdSession.EmsController.CurrentTransaction;
            if (transaction != null && sendType != ViewEmsSendType.NewMail)
            {
                textEditTo.Text = sendType == ViewEmsSendType.MailReply || sendType == ViewEmsSendType.InterimReply
                    || sendType == ViewEmsSendType.FailedEmail ? transaction.FromAddresses : string.Empty;
                textEditCc.Text = sendType == ViewEmsSendType.MailReply ? transaction.CcAddresses : string.Empty;
                textEditSubject.Text = transaction.Subject;
                richEditControlMessage.HtmlText = transaction.HtmlText;
            }
            textEditTo.Properties.ReadOnly = !ForwardWithoutTarget;
            acdSession.EmsController.ModifiedTransactionNeeded += HandleModifiedTransactionNeeded;
        }

        /// <summary>
        /// The work item being finished takes the written text; the addresses are the work
        /// item's own or, for a forward without a target, the typed one, and an invalid one
        /// (or none typed) stops the sending.
        /// </summary>
        private void HandleModifiedTransactionNeeded(object sender, TransactionEventArgs args)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => HandleModifiedTransactionNeeded(sender, args)));
                return;
            }
            args.EMailAdressInvalid = !EmsController.IsMailAddress(textEditTo.Text.Trim(), allowEmpty: !ForwardWithoutTarget)
                || !EmsController.IsMailAddress(textEditCc.Text.Trim(), allowEmpty: true);
            if (!args.EMailAdressInvalid && args.Transaction != null)
                args.Transaction.HtmlText = richEditControlMessage.HtmlText;
            if (args.EMailAdressInvalid || args.Transaction == null || args.Cancel)
                return;
            args.Workitem = NewWorkitem();
        }

        /// <summary>
        /// The message goes out as a work item of its own, built as the work items read in are.
        /// </summary>
        private DynamicXml NewWorkitem()
        {
            Func<string, string, XElement[]> addresses = (type, text) => text.Split(';').Where(a => a.Trim().Length > 0)
                .Select(a => new XElement("address", new XAttribute("type", type), new XElement("mailaddress", a.Trim()))).ToArray();
            return DynamicXml.Parse(new XElement("workitem", new XAttribute("uuid", Guid.NewGuid()), new XAttribute("version", EmsTransaction.TransactionVersion),
                new XAttribute("channel", "mail"), new XAttribute("direction", "to_extern"),
                new XElement("addressInformation", addresses("from", acdSession.EmsController.GetCurrentFromAddress()), addresses("to", textEditTo.Text), addresses("cc", textEditCc.Text)),
                new XElement("content",
                    new XElement("headers", new XElement("header", new XAttribute("name", "subject"), textEditSubject.Text)),
                    new XElement("textparts", new XElement("textpart", new XAttribute("content-type", "text/html"), richEditControlMessage.HtmlText)))).ToString());
        }

        private void HandleSendClick(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, buttonSend);
            try
            {
                var emsController = acdSession.EmsController;
                switch (sendType)
                {
                    case ViewEmsSendType.InterimReply:
                        emsController.SendInterimReply(NewWorkitem(), attachmentControl.GetTransactionExternalObjects());
                        break;

                    case ViewEmsSendType.Forward when editValue != null:
                        var target = acdSession.ConfigController.SelectAbleComboBoxQuickDials.Find(q => Equals(q.ItemId, editValue));
                        acdSession.StateController.TransferEmail(new CallSetupInformation(target, richEditControlMessage.Text));
                        break;

                    default:
                        acdSession.StateController.SendWorkitem(null, sendType != ViewEmsSendType.NewMail, sendType == ViewEmsSendType.FailedEmail);
                        break;
                }
                Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void HandleCancelClick(object sender, EventArgs e)
        {
            Logger.TraceUserPressed(this, buttonCancel);
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            acdSession.EmsController.ModifiedTransactionNeeded -= HandleModifiedTransactionNeeded;
            if (workitemForm != null && !workitemForm.IsDisposed)
                workitemForm.Activate();
            base.OnFormClosed(e);
        }
    }
}
