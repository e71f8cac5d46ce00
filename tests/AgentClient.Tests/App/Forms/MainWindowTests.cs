namespace AgentClient.Tests.App.Forms
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using AgentClient.App;
    using AgentClient.App.Controls;
    using AgentClient.App.Forms;
    using AgentClient.Core.Audio;
    using AgentClient.Core.Common;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Session;
    using AgentClient.Core.TapiCore;
    using AgentClient.Softphone;
    using Xunit;

    /// <summary>
    /// The agent's main window on a session logged in at the stand-in, made as AgentClientContext
    /// makes it: under the licence type it selects when a softphone is given (Citrix), with that
    /// softphone and a ringtone player injected.
    /// </summary>
    [Collection(nameof(FormLoginTests))]
    public class MainWindowTests : IDisposable
    {
        private readonly StandInSession login = new StandInSession("alice", "alice1", new AgentLoginRule(UserType.Agent.ToString()), LicenseType.Citrix);
        private readonly FormMain form;

        public MainWindowTests()
        {
            var info = StandInSession.Info;
            this.login.Session.InjectSoftphone(new InternalSoftphone(info.Version));
            ((AcdSession)this.login.Session).InjectRingtonePlayer(new AudioPlayer());
            // Alice's blending partner (campaigns.txt) is the stand-in's dialer entry, logged in with her.
            var port = this.login.InitData.ServerPort1;
            var configuration = new AgentServerConfiguration($"0;1;0|StandIn;1;127.0.0.1;1;127.0.0.1;1;;0;0;0;1;0;;;0;|StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;2;0;;;0;");
            this.form = new FormMain((TelephonySession)this.login.Session, new Tapi("Test", -1, null), configuration, info, false, new AcdFormManager());
            this.form.ShowForm(mini: false, dockBar: false);
        }

        public void Dispose()
        {
            // The dock bar is an owned window that the main window leaves to its owner.
            StandInSession.Field<Form>(this.form, "acdDockBarForm")?.Dispose();
            this.form.Dispose();
            this.login.Dispose();
        }

        private void Click(string menuItem) => StandInSession.Field<ToolStripMenuItem>(this.form, menuItem).PerformClick();

        [Fact]
        public void ViewProfilesCanBeSavedAndManagedOnceTheProfilesAreThere()
        {
            var manage = StandInSession.Field<ToolStripMenuItem>(this.form, "manageViewsToolStripMenuItem");
            StandInSession.PumpUntil(() => manage.Enabled, "Ansichten verwalten disabled");
            Assert.True(StandInSession.Field<ToolStripMenuItem>(this.form, "safeViewToolStripMenuItem").Enabled);

            this.Click("manageViewsToolStripMenuItem");

            var profiles = Application.OpenForms.OfType<FormViewProfiles>().Single();
            profiles.Close();
        }

        [Fact]
        public void AudioSettingsOpenWithoutTheSoftphoneTheLicenceWithholds()
        {
            Assert.Null(((AcdSession)this.login.Session).SoftphoneController.Softphone);
            Form opened = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, args) =>
            {
                opened = Application.OpenForms.OfType<FormAudioSettings>().FirstOrDefault();
                opened?.Close();
            };
            timer.Start();

            // The plain audio settings open as a dialog, which the timer closes again.
            this.Click("menuItemAudioSettings");
            timer.Dispose();

            Assert.NotNull(opened);
        }

        [Fact]
        public void DockedClientShowsTheCallTheStatisticAndTheMessageDisplaysInTheBar()
        {
            var session = (AcdSession)this.login.Session;
            this.Click("dockBottomToolStripMenuItem");

            var bar = StandInSession.Field<FormAcdDockBar>(this.form, "acdDockBarForm");
            var call = StandInSession.Field<AcdCallDisplayDock>(bar, "acdCallDisplayDock");
            var statistic = StandInSession.Field<CallDataDisplayDock>(bar, "callDataDisplayDock");
            var messages = StandInSession.Field<AcdUmsDisplayDock>(bar, "acdUmsDisplayDock");
            // Each display follows the session's own part and takes room in the bar.
            Assert.Same(session.CallDispatcher, StandInSession.Field<object>(call, "callDispatcher"));
            Assert.Same(session.EmsController, StandInSession.Field<object>(messages, "umsInboundController"));
            Assert.Equal("0 angenommen", StandInSession.Field<Control>(statistic, "sumConnectedInCalls").Text);
            Assert.All(new Control[] { call, statistic, messages }, display => Assert.True(display.Visible && display.Height > 0, display.Name));

            // Moved by its Position menu to a side and back, the bar is as high as before, not as tall as at the side.
            var height = bar.Height;
            foreach (var edge in new[] { "toolStripMenuItemLeft", "toolStripMenuItemBottom" })
                StandInSession.Field<ToolStripMenuItem>(StandInSession.Field<object>(bar, "acdDockToolbarTelephony"), edge).PerformClick();
            Assert.Equal(height, bar.Height);

            // A click elsewhere closes the guideline drop-down the bar opened at its start; Mono's
            // disposal of the bar would leave it listening for clicks in later windows.
            StandInSession.Field<ToolStripSplitButton>(StandInSession.Field<object>(bar, "acdDockToolbarFeatures"), "guidelineToolStripButton").HideDropDown();
        }
    }
}
