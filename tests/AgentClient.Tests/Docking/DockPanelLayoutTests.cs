namespace AgentClient.Tests.Docking
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using AgentClient.App;
    using AgentClient.App.Forms;
    using AgentClient.Core.Common;
    using AgentClient.Core.Dialer.ConfigData;
    using AgentClient.Core.Enums;
    using AgentClient.CrossCutting;
    using AgentClient.Core.Session;
    using AgentClient.Tests.App;
    using XtraForm = global::DevExpress.XtraEditors.XtraForm;
    using DockPanelTheme;
    using WeifenLuo.WinFormsUI.Docking;
    using Xunit;

    public class DockPanelLayoutTests
    {
        [Fact]
        public void ThemedPanelShowsContentDockedFloatingAndAutoHidden()
        {
            using (var form = new Form())
            {
                var panel = ShowPanel(form);
                var document = new View("Calls");
                document.Show(panel, DockState.Document);
                var left = new View("Agents");
                left.Show(panel, DockState.DockLeft);
                var floating = new View("Preview");
                floating.Show(panel, DockState.Float);
                var hidden = new View("Campaigns");
                hidden.Show(panel, DockState.DockBottomAutoHide);
                panel.ActiveAutoHideContent = hidden;
                Application.DoEvents();

                Assert.All(new[] { document, left, floating, hidden }, view => Assert.True(view.Visible && view.Width > 0 && view.Height > 0, view.Text));
                Assert.Equal(DockState.DockLeft, left.DockState);
                Assert.True(floating.Pane.IsFloat);
                Assert.True(hidden.Pane.IsAutoHide);
            }
        }

        /// <summary>
        /// The dialer layout the view profile controller keeps, loaded as the main form loads a
        /// profile: the form manager allows the windows a fixed layout names and makes each one
        /// from its persist string.
        /// </summary>
        [Fact]
        public void DialerLayoutPutsEachWindowWhereTheXmlSays()
        {
            // The stand-in's thread context: the session hands its events to this thread, which pumps them,
            // and not to another thread's window that no one pumps.
            using (new StandInSession(Service.OM))
            using (var form = new XtraForm())
            using (var agent = Agent.CreateAgent(Service.OM, UserType.Agent))
            using (var session = (DialerSession)Session.CreateSession(agent, LicenseType.Normal))
            {
                var panel = ShowPanel(form);
                // The agent server's answer to the agent config request.
                typeof(Agent).GetMethod("OnMessageReceived", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(agent, new object[] { null, new AgentConfig() });
                var info = new AgentClientApplicationInfo("Test", new Version(1, 0), false, SystemType.Desktop, StartUpInfo.CreateEmpty());
                var manager = new DialerFormManager(panel, form, info) { Session = session, IsFixLayoutIndividual = true };
                var layout = session.ViewProfileController.DefaultDialerServerViewProfile.Data;
                manager.SetViewProfile(layout);

                panel.LoadFromXml(new MemoryStream(GlobalConstantValues.Encoding.GetBytes(layout)), persistString => manager.GetContentFromPersistString(persistString, null, null));
                Application.DoEvents();
                var panes = panel.Contents.Select(content => content.DockHandler.Pane).Distinct().ToList();
                string[] Names(DockPane pane) => pane.Contents.Select(content => content.GetType().Name).ToArray();

                Assert.Equal(2, panes.Count);
                Assert.All(panes, pane => Assert.Equal(DockState.Document, pane.DockState));
                Assert.Equal(new[] { "FormToGoSearch", "FormAgentsAppointments", "FormDialerCalls", "FormDialerStatistic" }, Names(panes[0]));
                Assert.Equal(new[] { "FormCampaignList", "FormCallPreview" }, Names(panes[1]));
                Assert.Equal("FormToGoSearch", panes[0].ActiveContent.GetType().Name);
                Assert.Equal("FormCampaignList", panes[1].ActiveContent.GetType().Name);
                Assert.True(panes[1].Top > panes[0].Top);
            }
        }

        private static DockPanel ShowPanel(Form form)
        {
            var panel = new DockPanel { Dock = DockStyle.Fill, Theme = new PlainTheme() };
            form.Controls.Add(panel);
            form.Show();
            return panel;
        }

        private sealed class View : DockContent
        {
            public View(string persistString)
            {
                this.Text = persistString;
            }

            protected override string GetPersistString()
            {
                return this.Text;
            }
        }
    }
}
