namespace AgentClient.Tests.Ums
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Resources;
    using AgentClient.Core.Session;
    using AgentClient.Core.TapiCore;
    using AgentClient.Tests.App;
    using global::DevExpress.XtraBars;
    using global::DevExpress.XtraEditors;
    using Xunit;

    /// <summary>
    /// EmailWeiterleiten > Extern of the call control on an e-mail alice started, in her main window made as
    /// DockBarAndSettingsTests make it, with what the stand-in's mail server prints of the message sent.
    /// </summary>
    [Collection(nameof(App.FormLoginTests))]
    public class ExternForwardTests : IDisposable
    {
        private readonly StandInSession login = new StandInSession("alice", "alice1", new AgentLoginRule(UserType.Agent.ToString()), LicenseType.Normal);
        private readonly StringWriter console;
        private readonly FormMain form;

        public ExternForwardTests()
        {
            this.console = this.login.CaptureConsole();
            var port = this.login.InitData.ServerPort1;
            var configuration = new AgentServerConfiguration($"0;1;0|StandIn;1;127.0.0.1;1;127.0.0.1;1;;0;0;0;1;0;;;0;|StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;2;0;;;0;");
            this.form = new FormMain(this.Session, new Tapi("Test", -1, null), configuration, StandInSession.Info, false, new AcdFormManager());
            this.form.ShowForm(mini: false, dockBar: false);
            this.Session.EmsController.SynchronizingObject = this.form;
            this.Session.StateController.SynchronizingObject = this.form;
        }

        private AcdSession Session => (AcdSession)this.login.Session;

        public void Dispose()
        {
            foreach (var open in Application.OpenForms.OfType<FormSendEMSMessage>().ToArray())
                open.Close();
            this.form.Dispose();
            this.login.Dispose();
        }

        [Fact]
        public void ExternSendsTheStartedEmailToTheTypedAddress()
        {
            var controller = this.Session.StateController;
            StandInSession.PumpUntil(() => controller.AbleToAcdLogin, "Einbuchen not offered");
            controller.LoginAcd();
            StandInSession.PumpUntil(() => controller.AbleToSetReady, "Bereit not offered");
            controller.SetReady();
            StandInSession.PumpUntil(() => controller.GetCurrentState().Value == ExtendedStateValues.Free, "not ready");
            this.login.Command("mail alice max@example.org Invoice dispute | Please forward this to the billing team.");
            StandInSession.PumpUntil(() => controller.AbleToStartEmsWorkitem, "no e-mail");
            controller.StartDataSetAgentProcessing(false);

            var callControl = StandInSession.Field<AcdFormManager>(this.form, "acdFormManager").GetCallControlForm();
            var forward = StandInSession.Field<BarLargeButtonItem>(callControl, "toolStripButtonMultiEmailTransfer");
            StandInSession.PumpUntil(() => forward.Visibility == BarItemVisibility.Always && forward.Enabled && controller.AbleToSendEmsWorkitem, "no Intern/Extern for the e-mail");
            StandInSession.Field<PopupMenu>(callControl, "emailTransferPopup").ItemLinks.Select(l => l.Item).Single(i => i.Caption == Captions.Extern).PerformClick();

            var send = Application.OpenForms.OfType<FormSendEMSMessage>().Single();
            StandInSession.Field<TextEdit>(send, "textEditTo").Text = "billing@example.org";
            ((Button)send.Controls.Find("buttonSend", true)[0]).PerformClick();
            StandInSession.PumpUntil(() => this.console.ToString().Contains("alice's answer sent"), "Extern not sent");
            Assert.Contains("mail to_extern in " + this.Session.EmsController.CurrentMessage.Uuid + ": to billing@example.org; subject \"Invoice dispute\"; text \"Please forward this to the billing team.", this.console.ToString());
        }
    }
}
