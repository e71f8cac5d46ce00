namespace AgentClient.Tests.Ums
{
    using System;
    using System.IO;
    using System.Linq;
    using AgentClient.App.Forms;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Acd.CallControl;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Core.Ums;
    using AgentClient.Tests.App;
    using global::DevExpress.XtraBars;
    using Xunit;

    /// <summary>
    /// E-mails and chats handed on to the Mail group (AcdUmsTakeover) and e-mails of the ACD's Mail channel, through the
    /// sessions of alice and bob logged in at the agent server stand-in with the data it ships with, as UmsTests do.
    /// </summary>
    [Collection(nameof(App.FormLoginTests))]
    public class UmsTransferTests : IDisposable
    {
        private readonly StandInSession standIn = new StandInSession();
        private readonly StringWriter console;

        public UmsTransferTests()
        {
            this.console = this.standIn.CaptureConsole();
        }

        public void Dispose()
        {
            this.standIn.Dispose();
        }

        /// <summary>The agent logged in to the ACD and ready, as the user does it.</summary>
        private AcdSession Ready(string login, string password)
        {
            var session = (AcdSession)this.standIn.OpenSession(this.standIn.LogIn(login, password, new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
            StandInSession.PumpUntil(() => session.ReadyForService && session.EmsController.GetChatUrl() != null, "session not ready");
            session.StateController.LoginAcd(false);
            StandInSession.PumpUntil(() => session.StateController.AbleToSetReady, "Bereit not offered");
            session.StateController.SetReady(false);
            StandInSession.PumpUntil(() => session.StateController.GetCurrentState().Value == ExtendedStateValues.Free, "not ready");
            return session;
        }

        /// <summary>Offers alice an item by the typed command, starts it and hands it on to the Mail group as the dock bar's quick dial does; returns its transaction as fetched.</summary>
        private EmsTransaction OfferAndTransfer(AcdSession alice, string command)
        {
            this.standIn.Command(command);
            // Starten once the call control offers it and the item's transaction is in: CurrentTransaction still holds the earlier item's transaction while the next one comes.
            StandInSession.PumpUntil(() => alice.EmsController.CurrentTransaction != null && alice.EmsController.CurrentTransaction.GetUuid() == alice.EmsController.CurrentMessage?.Uuid
                && alice.EmsController.UmsStateValue == UmsStateValues.WaitingForUms && alice.StateController.AbleToStartEmsWorkitem, "no item for " + command);
            var transaction = alice.EmsController.CurrentTransaction;
            alice.StateController.StartDataSetAgentProcessing();
            StandInSession.PumpUntil(() => alice.EmsController.UmsStateValue == UmsStateValues.ProcessingUms && alice.StateController.AbleToTransferUms, "no transfer offered");
            var mailGroup = alice.ConfigController.SelectAbleComboBoxQuickDials.Single(q => q.Description == "Mail-Gruppe");
            alice.StateController.TransferEmail(new CallSetupInformation(mailGroup, string.Empty), false);
            return transaction;
        }

        [Fact]
        public void MailTransferredToTheMailGroupIsOfferedToBobAndAChatWithNoFreeAgentStaysWithAlice()
        {
            var alice = this.Ready("alice", "alice1");
            var bob = this.Ready("bob", "bob2");

            this.OfferAndTransfer(alice, "mail alice max@example.org Invoice dispute | Please forward this to the billing team.");
            StandInSession.PumpUntil(() => bob.EmsController.CurrentTransaction?.Subject == "Invoice dispute" && bob.EmsController.UmsStateValue == UmsStateValues.WaitingForUms, "bob is not offered the e-mail");
            StandInSession.PumpUntil(() => alice.EmsController.UmsStateValue == UmsStateValues.Idle && alice.EmsController.CurrentMessage == null, "alice still has the e-mail");
            Assert.Equal(11, bob.EmsController.CurrentMessage.GroupId);

            // Bob, the group's only other agent, has that e-mail: alice's chat has no taker and comes back to her.
            var chat = this.OfferAndTransfer(alice, "chat alice Hello, I need help with my order 555");
            StandInSession.PumpUntil(() => this.console.ToString().Contains("no free agent in group 11"), "chat not refused");
            // Back once fetched anew: a fetch still running when the test ends finds the stand-in stopped and leaves the client's error box open.
            StandInSession.PumpUntil(() => alice.EmsController.CurrentTransaction != chat && alice.EmsController.UmsStateValue == UmsStateValues.ProcessingUms, "chat not back at alice");
            Assert.True(alice.EmsController.IsCurrentEmsTransactionTypeKindofChat);
            Assert.Equal("Invoice dispute", bob.EmsController.CurrentTransaction.Subject);
        }

        /// <summary>After a closed e-mail, EmailWeiterleiten on a Mail-channel e-mail moves that e-mail itself to the Ziel, the Mail group: to bob.</summary>
        [Fact]
        public void MailChannelMailAfterAClosedEmailIsMovedToBobByEmailWeiterleiten()
        {
            var alice = this.Ready("alice", "alice1");
            var bob = this.Ready("bob", "bob2");
            this.standIn.Command("mail alice max@example.org Invoice dispute | My invoice 4711 is wrong.");
            StandInSession.PumpUntil(() => alice.StateController.AbleToStartEmsWorkitem, "no e-mail");
            alice.StateController.StartDataSetAgentProcessing();
            StandInSession.PumpUntil(() => alice.StateController.AbleToFinishEmsWorkitem, "e-mail not started");
            alice.StateController.FinishNonVoiceItem(null);
            StandInSession.PumpUntil(() => alice.EmsController.UmsStateValue == UmsStateValues.Idle && alice.StateController.CurrentMessage == null, "e-mail not closed");
            // No form manager: the forward form, for the closed e-mail's transaction, is not to be opened.
            using (var form = new FormCallControl(alice, null))
            {
                form.Show();
                this.standIn.Command("umsmail alice lisa@example.org Delivery status | Where is my order 9876?");
                var forward = StandInSession.Field<BarLargeButtonItem>(form, "toolStripButtonEmailTransfer");
                // EmailWeiterleiten reads the type the client clears once it has taken the e-mail; Ziel by its field: the window's mail display is redrawn meanwhile.
                StandInSession.PumpUntil(() => alice.StateController.CurrentMessage?.UmsChannel == UmsInboundChannels.Mail && alice.EmsController.CurrentEmsTransactionType == EmsChannelSimpleType.none
                    && forward.Enabled, "no EmailWeiterleiten");
                StandInSession.Field<global::DevExpress.XtraEditors.LookUpEdit>(form, "comboBoxTarget").EditValue = alice.ConfigController.SelectAbleComboBoxQuickDials.Single(q => q.Description == "Mail-Gruppe").ItemId;
                forward.PerformClick();
                StandInSession.PumpUntil(() => bob.StateController.CurrentMessage?.Subject == "Delivery status", "bob is not offered the Mail-channel e-mail");
            }
        }

        [Fact]
        public void MailChannelMailIsWorkedAtOnceWithoutWiedervorlageAndEndsWithBereit()
        {
            var alice = this.Ready("alice", "alice1");
            using (var form = new FormCallControl(alice, null))
            {
                form.Show();
                Assert.StartsWith("e-mail", this.standIn.Command("umsmail alice lisa@example.org Delivery status | Where is my order 9876?"));
                var followUp = StandInSession.Field<BarButtonItem>(form, "toolStripButtonFollowUp");
                StandInSession.PumpUntil(() => alice.StateController.CurrentMessage?.UmsChannel == UmsInboundChannels.Mail && alice.EmsController.UmsStateValue == UmsStateValues.ProcessingUms
                    && followUp.Enabled, "the Mail-channel e-mail is not worked");
                Assert.Equal(BarItemVisibility.Never, followUp.Visibility);
                Assert.Equal("Delivery status", alice.StateController.CurrentMessage.Subject);
                Assert.True(alice.StateController.AbleToMarkUmsSuccessful);

                alice.StateController.SetUmsInboundReady(false);
                StandInSession.PumpUntil(() => alice.EmsController.UmsStateValue == UmsStateValues.Idle && alice.StateController.CurrentMessage == null, "not ended");
            }
        }
    }
}
