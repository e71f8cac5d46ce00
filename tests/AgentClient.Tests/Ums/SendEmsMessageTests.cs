namespace AgentClient.Tests.Ums
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using AgentClient.App.Forms;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Resources;
    using AgentClient.Core.Session;
    using AgentClient.Core.Ums;
    using AgentClient.Tests.App;
    using global::DevExpress.XtraEditors;
    using Xunit;

    /// <summary>
    /// The send form's forward without a target and its interim reply, on an e-mail alice works on, with what the stand-in's
    /// mail server prints of each message sent. Through the session of alice logged in with the login form, as UmsTests do.
    /// </summary>
    [Collection(nameof(App.FormLoginTests))]
    public class SendEmsMessageTests : IDisposable
    {
        private readonly StandInSession standIn = new StandInSession();
        private readonly StringWriter console;
        private readonly AcdSession session;

        public SendEmsMessageTests()
        {
            this.console = this.standIn.CaptureConsole();
            this.session = (AcdSession)this.standIn.OpenSession(this.standIn.LogInWithForm("alice", "alice1", LicenseType.Normal), LicenseType.Normal);
            StandInSession.PumpUntil(() => this.session.ReadyForService && this.session.EmsController.GetChatUrl() != null, "session not ready");
        }

        public void Dispose()
        {
            this.standIn.Dispose();
        }

        private string Sent => this.console.ToString().Split('\n').SingleOrDefault(l => l.StartsWith("mail to_extern"));

        private void OfferAndAccept(string command)
        {
            this.standIn.Command(command);
            var ems = this.session.EmsController;
            StandInSession.PumpUntil(() => ems.CurrentTransaction != null && ems.UmsStateValue == UmsStateValues.WaitingForUms, "no transaction for " + command);
            this.session.StateController.StartDataSetAgentProcessing();
            StandInSession.PumpUntil(() => ems.UmsStateValue == UmsStateValues.ProcessingUms && this.session.StateController.AbleToSendEmsWorkitem, "not accepted");
        }

        /// <summary>Opens the send form, types the address (where given) and the text, and presses Senden.</summary>
        private FormSendEMSMessage Send(ViewEmsSendType type, string to, string text)
        {
            var form = new FormSendEMSMessage(this.session, type, null, null, false);
            form.Show();
            if (to != null)
                StandInSession.Field<TextEdit>(form, "textEditTo").Text = to;
            form.Controls["richEditControlMessage"].Text = text;
            ((Button)form.Controls.Find("buttonSend", true)[0]).PerformClick();
            return form;
        }

        [Fact]
        public void ForwardWithoutATargetGoesToTheTypedAddressAndIsRefusedWithNone()
        {
            this.OfferAndAccept("mail alice max@example.org Invoice dispute | Please forward this to the billing team.");
            var empty = this.Send(ViewEmsSendType.Forward, null, "No address.");
            Assert.False(StandInSession.Field<TextEdit>(empty, "textEditTo").Properties.ReadOnly);

            // The refusal's box, shown on a thread of its own, is closed as the agent would, and so is the form
            // where Mono left it open behind the box.
            Form box = null;
            StandInSession.PumpUntil(() => (box = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Text == Captions.Vorgang_nicht_möglich)) != null, "empty address not refused");
            box.Invoke(new Action(box.Close));
            if (!empty.IsDisposed)
                empty.Close();
            Assert.Null(this.Sent);

            this.Send(ViewEmsSendType.Forward, "billing@example.org", "For the billing team.");
            StandInSession.PumpUntil(() => this.console.ToString().Contains("alice's answer sent"), "forward not sent");
            Assert.Contains("to billing@example.org; subject \"Invoice dispute\"; text \"For the billing team.", this.Sent);
        }

        [Fact]
        public void AddressListWithOneMistypedAddressIsInvalidWhereverItStands()
        {
            // The send form's check of its To and Cc fields.
            Assert.True(EmsController.IsMailAddress("billing@example.org; team@example.org"));
            Assert.False(EmsController.IsMailAddress("billing@example; team@example.org"));
            Assert.False(EmsController.IsMailAddress("team@example.org; billing@localhost"));
        }

        [Fact]
        public void InterimReplyCarriesTheAgentsTextToTheCustomer()
        {
            this.OfferAndAccept("mail alice lisa@example.org Delivery status | Where is my order 9876?");
            this.Send(ViewEmsSendType.InterimReply, null, "We are checking your order.");
            StandInSession.PumpUntil(() => this.console.ToString().Contains("<- AcdInterimReplyRequest"), "interim reply not sent");
            Assert.Contains("to lisa@example.org; subject \"Delivery status\"; text \"We are checking your order.", this.Sent);
            Assert.Equal(UmsStateValues.ProcessingUms, this.session.EmsController.UmsStateValue);
        }
    }
}
