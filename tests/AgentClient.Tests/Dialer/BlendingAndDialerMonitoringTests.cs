namespace AgentClient.Tests.Dialer
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using AgentClient.App.Forms;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Dialer;
    using AgentClient.Core.Dialer.CallPreview;
    using AgentClient.Core.Dialer.ToGo;
    using AgentClient.Core.Enums;
    using AgentClient.Core.RemoteAgent;
    using AgentClient.Core.Session;
    using AgentClient.Core.Supervisor;
    using AgentClient.Core.TapiCore;
    using AgentClient.Tests.App;
    using DevExpress.XtraBars;
    using Xunit;

    /// <summary>
    /// Alice with the blending partner the stand-in names for her (campaigns.txt), a supervisor (bob) monitoring her and
    /// seeing her dialer state, and the dialer preview of her data set and position, each through the client's own sessions,
    /// controllers and windows.
    /// </summary>
    [Collection(nameof(App.FormLoginTests))]
    public class BlendingAndDialerMonitoringTests
    {
        [Fact]
        public void AcdLoginBringsTheDialerPartnerAndTheOmButtonSwitchesToItAndBack()
        {
            using (var standIn = new StandInSession("alice", "alice1", new AgentLoginRule(UserType.Agent.ToString()), LicenseType.Normal))
            {
                var session = (AcdSession)standIn.Session;
                var port = standIn.InitData.ServerPort1;
                var configuration = new AgentServerConfiguration($"0;1;0|StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;1;0;;;0;|StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;2;0;;;0;");
                using (var form = new FormMain(session, new Tapi("Test", -1, null), configuration, StandInSession.Info, false, new AcdFormManager()))
                {
                    // As AgentClientContext shows it: with its tool bar (the dialer's, while the dialer is the service).
                    form.ToolbarVisible = true;
                    form.ShowForm(mini: false, dockBar: false);
                    StandInSession.PumpUntil(() => session.AgentInfo.BlendingPartnerLoggedIn, "no dialer partner logged in");
                    session.StateController.LoginAcd(false);
                    StandInSession.Field<ToolStripMenuItem>(form, "toolStripMenuItemShowAcdCallControl").PerformClick();
                    var callControl = StandInSession.Field<FormCallControl>(StandInSession.Field<AcdFormManager>(form, "acdFormManager"), "callControlForm");
                    var om = StandInSession.Field<BarButtonItem>(callControl, "buttonOM");
                    StandInSession.PumpUntil(() => om.Visibility == BarItemVisibility.Always && om.Enabled, "no OM button in Pause");
                    Service Current() => StandInSession.Field<Service>(form, "currentService");

                    var strip = StandInSession.Field<Control>(form, "dialerCommonToolStrip");
                    om.PerformClick();
                    StandInSession.PumpUntil(() => Current() == Service.OM && strip.Visible, "not switched to the dialer");
                    var acd = StandInSession.Field<BarButtonItem>(strip, "toolStripButtonSwtichToACD");
                    StandInSession.PumpUntil(() => acd.Visibility == BarItemVisibility.Always && acd.Enabled, "no ACD button in the dialer's Pause");
                    acd.PerformClick();
                    StandInSession.PumpUntil(() => Current() == Service.ACD && !strip.Visible, "not switched back to the ACD");
                }
            }
        }

        [Fact]
        public void SwitchToADialerNotReadyForServiceLeavesTheAcdCurrent()
        {
            // The stand-in's thread context: what the sessions hand on runs on this thread, not on another thread's window.
            using (new StandInSession())
            {
                // Sessions of agents that have not reached their server (port 1 has none): the dialer's is not ready.
                var acdAgent = new AcdAgent();
                acdAgent.Init(ClientInitData.Deserialize("StandIn;1;127.0.0.1;1;127.0.0.1;1;;0;0;0;1;0;;;0"));
                var dialerAgent = new DialerAgent();
                dialerAgent.Init(ClientInitData.Deserialize("StandIn;1;127.0.0.1;1;127.0.0.1;1;;0;0;0;2;0;;;0"));
                var acd = new AcdSession(acdAgent, LicenseType.Normal);
                var dialer = new DialerSession(dialerAgent, LicenseType.Normal);
                var blending = Blending(acd, acd, dialer);

                blending.SwitchToService(Service.OM);

                Assert.Same(acd, StandInSession.Field<TelephonySession>(blending, "currentSession"));
                acd.Dispose();
                dialer.Dispose();
            }
        }

        [Fact]
        public void SwitchToAnAcdThatNeedsAnAgentNumberExtensionLeavesTheDialerCurrent()
        {
            using (var standIn = new StandInSession())
            {
                var port = standIn.InitData.ServerPort1;
                var acd = (AcdSession)standIn.OpenSession(standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
                var dialer = (DialerSession)standIn.OpenSession(standIn.LogIn("bob", "bob2", new AgentLoginRule("agent"), LicenseType.Normal,
                    ClientInitData.Deserialize($"StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;2;0;;;0;")), LicenseType.Normal);
                dialer.CurrentService = Service.OM;
                StandInSession.PumpUntil(() => acd.ReadyForService && dialer.ReadyForService && dialer.StateController.CurrentStateValue == AgentStateValue.Pause, "sessions not ready");
                // Her station is extension based, and no extension is given yet.
                var login = StandInSession.Field<object>(acd.Agent, "info");
                login.GetType().GetField("currentAgentNumber", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(login, new AgentNumber("1001", true, AgentNumberType.Phone));
                var blending = Blending(dialer, acd, dialer);

                blending.SwitchToService(Service.ACD);

                Assert.Same(dialer, StandInSession.Field<TelephonySession>(blending, "currentSession"));
                Assert.Equal(Service.OM, dialer.ConfigController.CurrentService);
            }
        }

        [Fact]
        public void ForcedSwitchToAnAcdNotReadyForServiceIsAnsweredAsFailed()
        {
            using (var standIn = new StandInSession())
            {
                var log = standIn.CaptureConsole();
                // Just opened: the session is ready for service only once this thread has pumped its configuration in.
                var acd = (AcdSession)standIn.OpenSession(standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
                var dialerAgent = new DialerAgent();
                dialerAgent.Init(ClientInitData.Deserialize("StandIn;1;127.0.0.1;1;127.0.0.1;1;;0;0;0;2;0;;;0"));
                var dialer = new DialerSession(dialerAgent, LicenseType.Normal);
                var blending = Blending(dialer, acd, dialer);
                Assert.False(acd.ReadyForService);

                typeof(AgentClient.Core.Blending.BlendingController).GetMethod("HandleSwitchToAcd", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(blending, new object[] { acd.Agent, null });

                StandInSession.PumpUntil(() => log.ToString().Contains("<- ForceSwitchToACDReceived"), "the forced switch not answered");
                Assert.Contains("<- ForceSwitchToACDReceived 101|0", log.ToString());
                dialer.Dispose();
            }
        }

        [Fact]
        public void PipePauseForAPartnerFreeInTheDialerIsEndedWhenThePartnerIsFreeAtTheAcd()
        {
            var data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            try
            {
                using (var standIn = new StandInSession())
                {
                    // A customer whose breaks need no reason: the pipe's pause is an uncoded one.
                    foreach (var file in Directory.GetFiles(standIn.Server.DataFolder, "*.txt"))
                        File.WriteAllLines(Path.Combine(data, Path.GetFileName(file)), File.ReadAllLines(file).Select(l => l == "breaks 1 1" ? "breaks 1 0" : l));
                    standIn.Server.DataFolder = data;
                    var acd = (AcdSession)standIn.OpenSession(standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
                    StandInSession.PumpUntil(() => acd.ReadyForService, "session not ready");
                    var controller = acd.StateController;
                    controller.LoginAcd(false);
                    StandInSession.PumpUntil(() => controller.AbleToSetReady, "Bereit not offered");
                    controller.SetReady(false);
                    StandInSession.PumpUntil(() => controller.GetCurrentState().Value == ExtendedStateValues.Free, "not ready");
                    var blending = Blending(acd);
                    var pipeMessage = typeof(AgentClient.Core.Blending.BlendingController).GetMethod("HandlePipeMessage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

                    // Customer 1, agent 101: in the dialer (2) and free (1), then at the ACD (1) and free.
                    pipeMessage.Invoke(blending, new object[] { null, new StringEventArgs("1;101;2;1") });
                    StandInSession.PumpUntil(() => controller.GetCurrentState().Value == ExtendedStateValues.Pause, "no pause while the partner is in the dialer");
                    pipeMessage.Invoke(blending, new object[] { null, new StringEventArgs("1;101;1;1") });

                    StandInSession.PumpUntil(() => controller.GetCurrentState().Value == ExtendedStateValues.Free, "not ready again once the partner is free at the ACD");
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void PipeMessageOfABusyPartnerPausesADialerLoggedInWithoutBlendingPartner()
        {
            using (var standIn = new StandInSession(Service.OM))
            {
                var dialer = (DialerSession)standIn.OpenSession(standIn.LogIn("bob", "bob2", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
                dialer.CurrentService = Service.OM;
                StandInSession.PumpUntil(() => dialer.ReadyForService && dialer.StateController.AbleToMakeOutDial, "Einbuchen not offered");
                dialer.StateController.MakeOutDial();
                StandInSession.PumpUntil(() => dialer.StateController.CurrentStateValue != AgentStateValue.Pause, "not booked in");
                // As Init leaves it for a session with no blending partner: the session current, no partner.
                var blending = Blending(dialer);

                // Customer 1, agent 102: at the ACD (1) and busy (2).
                typeof(AgentClient.Core.Blending.BlendingController).GetMethod("HandlePipeMessage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(blending, new object[] { null, new StringEventArgs("1;102;1;2") });

                StandInSession.PumpUntil(() => dialer.StateController.CurrentStateValue == AgentStateValue.Pause, "no pause while the partner is busy");
            }
        }

        [Fact]
        public void SupervisorMonitoringTheAgentsDialerSessionSeesHerStateAndCampaign()
        {
            using (var standIn = new StandInSession(Service.OM))
            {
                var alice = (DialerSession)standIn.OpenSession(standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
                alice.CurrentService = Service.OM;
                StandInSession.PumpUntil(() => alice.ReadyForService && alice.StateController.CurrentStateValue == AgentStateValue.Pause, "alice's dialer session not ready in pause");
                var bob = OpenSupervisorSession(standIn);
                var controller = bob.SupervisorController;
                var states = new List<AgentStateValue>();
                string campaign = null;
                controller.AgentStateChanged += (sender, args) => states.Add(args.AgentDialerStateValue);
                controller.CallCampaignOrGroupChangedEvent += (sender, args) => campaign = args.CampaignOrGroupName;
                StandInSession.PumpUntil(() => controller.AbleToLoginService, "no service login");
                controller.LoginService();
                StandInSession.PumpUntil(() => controller.AbleToMonitorAgent, "cannot monitor");

                controller.StartNewMonitoring(new BasicAgentInformation(101, "Alice Example", Service.OM, UserType.Agent));
                StandInSession.PumpUntil(() => states.Contains(AgentStateValue.Pause), "alice's pause not shown");
                // Einbuchen as the agent presses it, once offered.
                StandInSession.PumpUntil(() => alice.StateController.AbleToMakeOutDial, "Einbuchen not offered");
                alice.StateController.MakeOutDial();
                StandInSession.PumpUntil(() => states.Contains(AgentStateValue.Preparation) && campaign == "Spring Sale", "alice's data set not shown");
            }
        }

        [Fact]
        public void DialerSupervisorsTileOfAnAgentAtTheDialerReadsHerDialerState()
        {
            using (var standIn = new StandInSession(Service.OM))
            {
                var alice = (DialerSession)standIn.OpenSession(standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
                alice.CurrentService = Service.OM;
                StandInSession.PumpUntil(() => alice.ReadyForService && alice.StateController.CurrentStateValue == AgentStateValue.Pause, "alice's dialer session not ready in pause");
                var controller = OpenSupervisorSession(standIn).SupervisorController;
                // Einbuchen as the agent presses it, once offered.
                StandInSession.PumpUntil(() => alice.StateController.AbleToMakeOutDial, "Einbuchen not offered");
                alice.StateController.MakeOutDial();
                StandInSession.PumpUntil(() => alice.StateController.CurrentStateValue == AgentStateValue.Preparation, "no data set offered");

                // As the agent monitor asks every few seconds.
                controller.GetConnectedClients();
                StandInSession.PumpUntil(() => controller.ConnectedClientItems?.OfType<DialerClientItem>().Any(c => c.AgentId == 101 && c.AgentStatus == AgentStateValue.Preparation) == true,
                    "alice's tile does not read her dialer state");
            }
        }

        [Fact]
        public void PreviewPositionLeavesOutASupervisorWaitingAtTheDialer()
        {
            var data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            try
            {
                using (var standIn = new StandInSession(Service.OM))
                {
                    // No data sets: an agent booked in waits for one.
                    foreach (var file in Directory.GetFiles(standIn.Server.DataFolder, "*.txt"))
                        File.WriteAllLines(Path.Combine(data, Path.GetFileName(file)), File.ReadAllLines(file).Where(l => !l.StartsWith("togo;") && !l.StartsWith("value;")));
                    standIn.Server.DataFolder = data;
                    var controller = OpenSupervisorSession(standIn).SupervisorController;
                    StandInSession.PumpUntil(() => controller.AbleToLoginService, "no service login");
                    controller.LoginService();
                    StandInSession.PumpUntil(() => controller.AbleToMonitorAgent, "bob not waiting at the dialer");
                    var alice = (DialerSession)standIn.OpenSession(standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
                    alice.CurrentService = Service.OM;
                    StandInSession.PumpUntil(() => alice.ReadyForService && alice.StateController.CurrentStateValue == AgentStateValue.Pause, "alice's dialer session not ready in pause");
                    var preview = alice.CallPreviewController;
                    preview.Changed += (sender, args) => { };

                    StandInSession.PumpUntil(() => alice.StateController.AbleToMakeOutDial, "Einbuchen not offered");
                    alice.StateController.MakeOutDial();
                    StandInSession.PumpUntil(() => alice.StateController.CurrentStateValue == AgentStateValue.Online && preview.Info.QueuePosition != 0, "alice not waiting");
                    Assert.Equal(1, preview.Info.QueuePosition);
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void SupervisorIsDisconnectedWhenTheMonitoredAgentLogsOff()
        {
            using (var standIn = new StandInSession())
            {
                var agent = standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal);
                var alice = standIn.OpenSession(agent, LicenseType.Normal);
                StandInSession.PumpUntil(() => alice.ReadyForService, "alice's session not ready");
                var bob = OpenSupervisorSession(standIn);
                var controller = bob.SupervisorController;
                StandInSession.PumpUntil(() => controller.AbleToLoginService, "no service login");
                controller.LoginService();
                StandInSession.PumpUntil(() => controller.AbleToMonitorAgent, "cannot monitor");
                controller.StartNewMonitoring(new BasicAgentInformation(101, "Alice Example", Service.ACD, UserType.Agent));
                StandInSession.PumpUntil(() => controller.AbleToStopMonitoring, "not connected to alice");

                agent.StartClientExitProcedure();

                StandInSession.PumpUntil(() => controller.CurrentConnectedAgent == null && controller.AbleToStartMonitoring, "bob still connected to alice");
            }
        }

        /// <summary>A blending controller on the sessions given, as Init leaves it once the partner is logged in.</summary>
        private static AgentClient.Core.Blending.BlendingController Blending(TelephonySession current, AcdSession acd = null, DialerSession dialer = null)
        {
            var blending = new AgentClient.Core.Blending.BlendingController();
            var blended = current == acd ? (TelephonySession)dialer : acd;
            foreach (var (name, value) in new[] { ("acdSession", (object)acd), ("dialerSession", dialer), ("currentSession", current), ("blendedSession", blended) })
                typeof(AgentClient.Core.Blending.BlendingController).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(blending, value);
            return blending;
        }

        /// <summary>Bob logged in as supervisor, online before his session is made (its controller takes his online state then), the session ready.</summary>
        private static SupervisorSession OpenSupervisorSession(StandInSession standIn)
        {
            var supervisor = standIn.LogIn("bob", "bob2", new SupervisorLoginRule("supervisor"), LicenseType.Normal);
            StandInSession.PumpUntil(() => supervisor.AgentOnlineState == AgentOnlineStates.OnlineReady, "bob not online");
            var bob = (SupervisorSession)standIn.OpenSession(supervisor, LicenseType.Normal);
            StandInSession.PumpUntil(() => bob.ReadyForService, "bob's session not ready");
            return bob;
        }

        [Fact]
        public void PreviewShowsTheDataSetPreparedThenConnectedForMovingSecondsAndDropsItOnceHungUp()
        {
            using (var standIn = new StandInSession(Service.OM))
            {
                var session = (DialerSession)standIn.OpenSession(standIn.LogIn("alice", "alice1", new AgentLoginRule("agent"), LicenseType.Normal), LicenseType.Normal);
                session.CurrentService = Service.OM;
                StandInSession.PumpUntil(() => session.ReadyForService && session.StateController.CurrentStateValue == AgentStateValue.Pause, "dialer session not ready in pause");
                var preview = session.CallPreviewController;
                preview.Changed += (sender, args) => { };
                NewCallContext offered = null;
                session.NewCallController.NewCallAnnounced += (sender, args) => offered = offered ?? args.NewCallContext;
                session.StateController.MakeOutDial();
                StandInSession.PumpUntil(() => offered?.CampaignConfig != null, "no data set offered");
                CallPreviewDetail Row() => preview.Info.Details?.FirstOrDefault(d => d.ToGoId == offered.ToGoId);
                StandInSession.PumpUntil(() => Row()?.DisplayTime == AgentClient.Core.Resources.Captions.vorbereitet, "the offered data set not prepared");

                offered.DialNow();
                StandInSession.PumpUntil(() => Row()?.State == CallState.Connected && Row().StateTimeDialing > 0, "the call's seconds do not move");
                session.NewCallController.HangUp();
                StandInSession.PumpUntil(() => session.StateController.CurrentStateValue == AgentStateValue.Rework && Row() == null, "the ended call still previewed");
            }
        }
    }
}
