namespace AgentClient.Tests.App
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using AgentServer = AcdServer.AgentServer;
    using AgentClient.App;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.CrossCutting;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Core.Ums.UmsChannels;
    using XtraForm = global::DevExpress.XtraEditors.XtraForm;
    using Xunit;

    /// <summary>
    /// The messenger window, opened by the ACD form manager for an agent logged in at the agent
    /// server stand-in whose group allows messages without a call.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class FormMessengerTests : IDisposable
    {
        private readonly StandInSession standIn = new StandInSession();
        private readonly XtraForm owner = new XtraForm();

        public void Dispose()
        {
            foreach (var form in Application.OpenForms.OfType<FormMessenger>().ToList())
                form.Close();
            this.owner.Close();
            this.standIn.Dispose();
        }

        /// <summary>Alice logged in through the login form, as FormLoginTests does, and the messenger the form manager opens for her session.</summary>
        private FormMessenger OpenMessenger(out AcdFormManager manager, UmsChannelKind? channel = null)
        {
            var acdSession = (AcdSession)this.standIn.OpenSession(this.standIn.LogInWithForm("alice", "alice1", LicenseType.Normal), LicenseType.Normal);
            StandInSession.PumpUntil(() => acdSession.ReadyForService, "session not ready");
            var roster = this.standIn.Roster;
            var group = roster.Groups.First(g => roster.Find("alice").GroupIds.Contains(g.Id));
            // The group's config, field 6: messages during a call (1) and without one by e-mail, SMS or letter (1 + 4 + 16).
            var fields = new[] { "0", group.Id.ToString(), DateTime.Now.ToString(GlobalConstantValues.CommonDataTimeFormat), string.Empty, string.Empty, group.Name, "1" + AgentServer.S2 + "21" };
            roster.Find("alice").Connection.Send(PowerMessageId.AcdGroupConfigDataResponse, string.Join(AgentServer.S1.ToString(), fields));
            StandInSession.PumpUntil(() => acdSession.StateController.AbleToUseMessenger, "messenger not allowed");

            manager = new AcdFormManager(null, this.owner, StandInSession.Info);
            manager.Frozen = true;
            manager.AcdSession = acdSession;
            Assert.True(manager.MessengerFormPermitted);
            this.owner.Show();
            manager.TryShowMessenger(channel);

            StandInSession.PumpUntil(() => Application.OpenForms.OfType<FormMessenger>().Any(f => f.Visible), "messenger not shown");
            return Application.OpenForms.OfType<FormMessenger>().Single();
        }

        [Fact]
        public void MessengerOpensFromTheFormManagerWithItsFieldsLaidOut()
        {
            var messenger = this.OpenMessenger(out var manager);
            Control Find(string name) => messenger.Controls.Find(name, true).Single();
            // E-mail is the first channel: recipient, subject and message show, the letter address not.
            Assert.True(Find("textBoxSubject").Width > 200);
            Assert.True(Find("textBoxMessage").Height > 100);
            Assert.Equal(0, Find("tableLayoutPanelLetterAddress").Height);

            ((RadioButton)Find("radioLetter")).Checked = true;
            Application.DoEvents();
            var name = Find("textBoxName1");
            Assert.True(name.Visible && name.Height > 0 && name.Width > 100, "letter address not shown: " + name.Bounds);

            // Asked again for letters only, the same window fixes the channel and, without a job's
            // address settings, empties the address boxes.
            name.Text = "Meier";
            manager.TryShowMessenger(UmsChannelKind.Letter);
            Assert.Same(messenger, Application.OpenForms.OfType<FormMessenger>().Single());
            Assert.False(Find("radioEmail").Visible);
            Assert.True(name.Visible && name.Height > 0);
            Assert.Equal(string.Empty, name.Text);
        }

        [Fact]
        public void MessageIsWrittenFromAJobsTemplateAndSent()
        {
            var log = this.standIn.CaptureConsole();
            var messenger = this.OpenMessenger(out _);
            Control Find(string name) => messenger.Controls.Find(name, true).Single();

            // The job's e-mail template (ums.txt) fills subject and text once, and stays for typing.
            ((DevExpress.XtraEditors.LookUpEdit)Find("comboBoxJobs")).EditValue = 1;
            StandInSession.PumpUntil(() => Find("textBoxSubject").Text == "Your appointment", "template not read");
            Find("textBoxElectronicAddress").Text = "max.meier@example.org";
            Find("textBoxMessage").Text += " Monday, 10:00.";
            StandInSession.Field<ToolStripButton>(messenger, "toolStripButtonSend").PerformClick();

            StandInSession.PumpUntil(() => log.ToString().Contains("messenger alice: job 1 by Email to \"max.meier@example.org\""), "message not sent");
            Assert.Contains("appointment. Monday, 10:00.\"", log.ToString());
            Assert.True(log.ToString().Split('\n').Count(l => l.StartsWith("<- UmsJobTemplatesRequest")) <= 2, "templates asked for again and again");
        }

        [Fact]
        public void SmsAskedForFromAnOpenItemIsSentToItsNumber()
        {
            var log = this.standIn.CaptureConsole();
            // As the SMS button of an open e-mail asks the form manager for it.
            var messenger = this.OpenMessenger(out _, UmsChannelKind.Sms);
            Control Find(string name) => messenger.Controls.Find(name, true).Single();

            ((DevExpress.XtraEditors.LookUpEdit)Find("comboBoxJobs")).EditValue = 1;
            StandInSession.PumpUntil(() => Find("textBoxMessage").Text == "Reminder: your appointment is tomorrow.", "SMS template not read");
            Find("textBoxElectronicAddress").Text = "01701234567";
            StandInSession.Field<ToolStripButton>(messenger, "toolStripButtonSend").PerformClick();

            StandInSession.PumpUntil(() => log.ToString().Contains("messenger alice: job 1 by Sms to \"01701234567\""), "SMS not sent");
        }
    }
}
