namespace AgentClient.Tests.App
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using AgentClient.App;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Resources;
    using AgentClient.Core.Session;
    using AgentClient.Core.TapiCore;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using Xunit;

    /// <summary>
    /// Alice's main window on her session at the stand-in, made as MainWindowTests make it: the docked
    /// bar's Einbuchen and Wiedervorlage, the mini view's Rufnummer, the call control's EMS Stopp on a
    /// second e-mail and its Extern on a started e-mail, and the Extras settings as the session's parts read them.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class DockBarAndSettingsTests : IDisposable
    {
        private readonly StandInSession login = new StandInSession("alice", "alice1", new AgentLoginRule(UserType.Agent.ToString()), LicenseType.Normal);
        private readonly StringWriter console;
        private readonly FormMain form;

        public DockBarAndSettingsTests()
        {
            this.console = this.login.CaptureConsole();
            // Alice's blending partner (campaigns.txt) is the stand-in's dialer entry, logged in with her.
            var port = this.login.InitData.ServerPort1;
            var configuration = new AgentServerConfiguration($"0;1;0|StandIn;1;127.0.0.1;1;127.0.0.1;1;;0;0;0;1;0;;;0;|StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;2;0;;;0;");
            this.form = new FormMain(this.Session, new Tapi("Test", -1, null), configuration, StandInSession.Info, false, new AcdFormManager());
            this.form.ShowForm(mini: false, dockBar: false);
            // The program makes the session on its window's thread, whose context brings the e-mail's
            // events there; the windows that show an e-mail take them on that thread only.
            this.Session.EmsController.SynchronizingObject = this.form;
            this.Session.StateController.SynchronizingObject = this.form;
        }

        private AcdSession Session => (AcdSession)this.login.Session;

        public void Dispose()
        {
            foreach (var open in Application.OpenForms.OfType<FormSendEMSMessage>().ToArray())
                open.Close();
            StandInSession.Field<Form>(this.form, "acdDockBarForm")?.Dispose();
            this.form.Dispose();
            this.login.Dispose();
        }

        /// <summary>Ansicht > Professional Client andocken > Unten; the bar's telephony strip.</summary>
        private object DockBar()
        {
            StandInSession.Field<ToolStripMenuItem>(this.form, "dockBottomToolStripMenuItem").PerformClick();
            return StandInSession.Field<object>(StandInSession.Field<FormAcdDockBar>(this.form, "acdDockBarForm"), "acdDockToolbarTelephony");
        }

        /// <summary>Logged in to the service and Bereit, alice gets the e-mail and starts it.</summary>
        private void StartMail(string command)
        {
            var controller = this.Session.StateController;
            if (controller.AbleToAcdLogin)
                controller.LoginAcd();
            StandInSession.PumpUntil(() => controller.AbleToSetReady, "Bereit not offered");
            controller.SetReady();
            StandInSession.PumpUntil(() => controller.GetCurrentState().Value == ExtendedStateValues.Free, "not ready");
            this.login.Command(command);
            StandInSession.PumpUntil(() => controller.AbleToStartEmsWorkitem, "no e-mail");
            controller.StartDataSetAgentProcessing(false);
            StandInSession.PumpUntil(() => controller.AbleToStopEms, "e-mail not started");
        }

        [Fact]
        public void DockedBarsEinbuchenLogsInToTheService()
        {
            var einbuchen = StandInSession.Field<ToolStripButton>(this.DockBar(), "toolStripButtonAcdLogin");
            StandInSession.PumpUntil(() => this.Session.StateController.AbleToAcdLogin && einbuchen.Enabled, "Einbuchen not offered");

            einbuchen.PerformClick();

            StandInSession.PumpUntil(() => !this.Session.StateController.AbleToAcdLogin, "not logged in");
            Assert.Contains("<- AcdLoginAndSetNumber 101|1001", this.console.ToString());
        }

        /// <summary>The guideline drop-down the docked bar opens closes with the bar, so no open one is left without it.</summary>
        [Fact]
        public void DockedBarsGuidelineDropDownClosesWithTheBar()
        {
            this.DockBar();
            var bar = StandInSession.Field<Form>(this.form, "acdDockBarForm");
            var guideline = StandInSession.Field<ToolStripDropDownItem>(StandInSession.Field<object>(bar, "acdDockToolbarFeatures"), "guidelineToolStripButton");
            Assert.True(guideline.DropDown.Visible);

            bar.Dispose();

            Assert.False(guideline.DropDown.Visible);
        }

        /// <summary>Docked and then Position > Abdocken: the closed bar's agent state view no longer hangs on the session.</summary>
        [Fact]
        public void UndockedBarLeavesNoAgentStateViewOnTheSession()
        {
            StandInSession.Field<ToolStripMenuItem>(this.DockBar(), "standartAnsichtToolStripMenuItem").PerformClick();

            Assert.Null(StandInSession.Field<Form>(this.form, "acdDockBarForm"));
            var handlers = StandInSession.Field<Delegate>(this.Session, "AgentOnlineStateChanged")?.GetInvocationList() ?? new Delegate[0];
            Assert.DoesNotContain(handlers, handler => handler.Target is AcdAgentStateView);
        }

        [Fact]
        public void DockedBarsWiedervorlageOpensThePlanner()
        {
            var bar = this.DockBar();
            this.StartMail("mail alice anna@example.org Follow-up test | Please call me back next week.");
            Form planner = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, args) =>
            {
                planner = Application.OpenForms.OfType<FormFollowUpPlanner>().FirstOrDefault();
                planner?.Close();
            };
            timer.Start();

            // The planner opens as a dialog, which the timer closes again: nothing is planned.
            StandInSession.Field<ToolStripButton>(bar, "toolStripButtonFollowUp").PerformClick();
            timer.Dispose();

            Assert.NotNull(planner);
            Assert.DoesNotContain("AcdFollowUpRequest", this.console.ToString());
        }

        /// <summary>EMS Stopp with the lunch break on one e-mail; once it has taken effect, the next e-mail's EMS Stopp offers the breaks again.</summary>
        [Fact]
        public void EmsStoppIsOfferedAgainAfterTheStoppedItemEnded()
        {
            var callControl = StandInSession.Field<AcdFormManager>(this.form, "acdFormManager").GetCallControlForm();
            var emsStopp = StandInSession.Field<BarSubItem>(callControl, "buttonEmsStopp");
            BarItem[] Offered()
            {
                // The button the bar shows for it (the DevExpress stand-in keeps it internal).
                var menu = (ToolStripDropDownItem)typeof(BarItemLink).GetProperty("StripItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(emsStopp.Links[0]);
                menu.ShowDropDown();
                menu.HideDropDown();
                return emsStopp.ItemLinks.Select(link => link.Item).ToArray();
            }

            this.StartMail("mail alice anna@example.org Invoice missing | Where is my invoice?");
            Offered().Single(item => (item.Tag as BreakReason)?.Code == "LUNCH").PerformClick();
            StandInSession.PumpUntil(() => this.console.ToString().Contains("<- AcdClientUmsLastProcessingRequest 101|1|1|1_LUNCH"), "EMS stop not sent");
            Assert.Equal(new[] { "reset" }, Offered().Select(item => item.Tag));
            this.Session.StateController.MarkUmsMessageUnsuccessfull();
            StandInSession.PumpUntil(() => this.Session.StateController.GetCurrentState().Value == ExtendedStateValues.Pause, "no break after the e-mail");
            Assert.Contains("alice's EMS stop: AcdSetBreakCode 1_LUNCH", this.console.ToString());

            this.StartMail("mail alice ben@example.org Delivery delay | My parcel is late.");
            Assert.Contains(Offered(), item => (item.Tag as BreakReason)?.Code == "LUNCH");
            Assert.Contains(Offered(), item => "logout".Equals(item.Tag));
        }

        [Fact]
        public void CallControlsExternSendsTheStartedEmailToTheTypedAddress()
        {
            this.StartMail("mail alice max@example.org Invoice dispute | Please forward this to the billing team.");
            var callControl = StandInSession.Field<AcdFormManager>(this.form, "acdFormManager").GetCallControlForm();
            var forward = StandInSession.Field<BarLargeButtonItem>(callControl, "toolStripButtonMultiEmailTransfer");
            StandInSession.PumpUntil(() => forward.Visibility == BarItemVisibility.Always && forward.Enabled && this.Session.StateController.AbleToSendEmsWorkitem, "no Intern/Extern for the e-mail");
            StandInSession.Field<PopupMenu>(callControl, "emailTransferPopup").ItemLinks.Select(l => l.Item).Single(i => i.Caption == Captions.Extern).PerformClick();

            var send = Application.OpenForms.OfType<FormSendEMSMessage>().Single();
            StandInSession.Field<TextEdit>(send, "textEditTo").Text = "billing@example.org";
            ((Button)send.Controls.Find("buttonSend", true)[0]).PerformClick();
            StandInSession.PumpUntil(() => this.console.ToString().Contains("alice's answer sent"), "Extern not sent");
            Assert.Contains("mail to_extern in " + this.Session.EmsController.CurrentMessage.Uuid + ": to billing@example.org; subject \"Invoice dispute\"; text \"Please forward this to the billing team.", this.console.ToString());
        }

        /// <summary>The call control's E-Mail senden pressed again on a started e-mail shows the reply window it opened, not a second one.</summary>
        [Fact]
        public void CallControlsReplyPressedTwiceKeepsOneSendWindow()
        {
            this.StartMail("mail alice max@example.org Invoice dispute | Where is my invoice?");
            var callControl = StandInSession.Field<AcdFormManager>(this.form, "acdFormManager").GetCallControlForm();
            var reply = StandInSession.Field<BarLargeButtonItem>(callControl, "toolStripButtonEmsSent");
            StandInSession.PumpUntil(() => reply.Visibility == BarItemVisibility.Always && reply.Enabled, "no E-Mail senden for the e-mail");

            reply.PerformClick();
            reply.PerformClick();
            Assert.Single(Application.OpenForms.OfType<FormSendEMSMessage>());
        }

        /// <summary>
        /// Miniansicht, Anruf > Rufnummer: a typed number and Return dial it. Return is handed on as Mono's message
        /// loop does while a menu is open: first to the drop-down that holds the keyboard, then to the box.
        /// </summary>
        [Fact]
        public void MiniViewsRufnummerDialsTheTypedNumberOnReturn()
        {
            this.Session.StateController.LoginAcd();
            StandInSession.PumpUntil(() => this.Session.StateController.AbleToMakeOutboundCall, "outbound calls not permitted");
            StandInSession.Field<ToolStripMenuItem>(this.form, "miniViewToolStripMenuItem").PerformClick();
            var strip = StandInSession.Field<object>(StandInSession.Field<Form>(this.form, "miniAcdForm"), "acdMiniToolStrip");
            StandInSession.Field<ToolStripSplitButton>(strip, "toolStripButtonMakeCall").ShowDropDown();
            StandInSession.Field<ToolStripMenuItem>(strip, "toolStripMenuItemMakeCallTarget").ShowDropDown();
            // Clicked into, the box is the drop-down's selected item.
            var item = StandInSession.Field<ToolStripTextBox>(strip, "toolStripTextBoxMakeCallPhoneNumber");
            item.Select();
            var box = item.TextBox;
            box.Text = "0301234567";

            var menu = (Control)typeof(Application).GetProperty("KeyboardCapture", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var m = Message.Create(box.Handle, 0x100, (IntPtr)Keys.Return, IntPtr.Zero);
            if (menu.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed && box.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { m });

            StandInSession.PumpUntil(() => this.console.ToString().Contains("<- AcdMakeOutCall 101|0301234567|"), "no call to the number typed: " + this.console);
            DisposeMenus(StandInSession.Field<ToolStrip>(strip, "toolStrip").Items);
            this.form.ShowForm(mini: false, dockBar: false);
        }

        /// <summary>
        /// Mono disposes no drop-down with its item: a box left in one is disposed by its finalizer, which lays out the
        /// menu when its fonts or the display may be gone (the run then ends with an error).
        /// </summary>
        private static void DisposeMenus(ToolStripItemCollection items)
        {
            foreach (var item in items.OfType<ToolStripDropDownItem>().ToArray())
            {
                DisposeMenus(item.DropDownItems);
                item.DropDown.Dispose();
            }
        }

        [Fact]
        public void ExtrasSettingsReachWhatTheSessionReads()
        {
            StandInSession.Field<ToolStripMenuItem>(this.form, "openAttachmentsInClientWindowToolStripMenuItem").PerformClick();
            StandInSession.Field<ToolStripMenuItem>(this.form, "menuItemAutoClipBoard").PerformClick();

            // Read where FormWorkitemBase and AcdClipboardManager read them.
            Assert.True(this.Session.EmsController.OpenAttachmentsInClientWindow);
            Assert.True(this.Session.CallDispatcher.DisableClipBoard);
        }
    }
}
