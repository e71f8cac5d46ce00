namespace AgentClient.Tests.Calls
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Acd.CallControl;
    using AgentClient.Core.Acd.ConfigData;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.Core.RemoteAgent;
    using AgentClient.Core.Session;
    using AgentClient.Core.Supervisor.Messages;
    using Xunit;
    using StandIn = global::AcdServer;

    /// <summary>
    /// The call jobs through the client's own agent, session and state controller, against the
    /// agent server stand-in on 127.0.0.1 with the data it ships with (agents.txt, calls.txt).
    /// </summary>
    [Collection(nameof(CallsTests))]
    [CollectionDefinition(nameof(CallsTests), DisableParallelization = true)]
    public class CallsTests : IDisposable
    {
        private readonly StandIn.AgentServer server = new StandIn.AgentServer(StandIn.Roster.Load(Path.Combine(Path.GetDirectoryName(typeof(StandIn.AgentServer).Assembly.Location), "agents.txt")));
        private readonly List<IDisposable> opened = new List<IDisposable>();
        private readonly ClientInitData initData;

        public CallsTests()
        {
            int port;
            // ClientInitData keeps ports as short, so the port is taken below 32768.
            for (var random = new Random(); ; )
            {
                try
                {
                    port = random.Next(20000, 32000);
                    this.server.Start(port);
                    break;
                }
                catch (SocketException)
                {
                }
            }

            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(null);
            this.initData = ClientInitData.Deserialize($"StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;1;0;;;0;");
        }

        public void Dispose()
        {
            this.opened.AsEnumerable().Reverse().ToList().ForEach(o => o.Dispose());
            this.server.Stop();
            WindowsFormsSynchronizationContext.AutoInstall = true;
        }

        /// <summary>Connects and logs in as the login form does; returns the agent once confirmed.</summary>
        private Agent LogIn(UserType type, LoginRule rule, string user, string password)
        {
            var agent = Agent.CreateAgent(Service.ACD, type);
            this.opened.Add(agent);
            var confirmed = false;
            agent.LoginConfirmed += (sender, args) => confirmed = true;
            agent.AgentOnlineStateChanged += (sender, args) =>
            {
                if (args.CurrentState == AgentOnlineStates.ServerAuthentication && args.LastState != args.CurrentState)
                    agent.Login(new LoginData(1, string.Empty, user, password, rule, LicenseType.Normal, false));
            };
            agent.Init(this.initData);
            Until(() => confirmed, "no login of " + user);
            return agent;
        }

        /// <summary>Alice logged in, her session ready and her station logged in to the ACD.</summary>
        private AcdSession Alice()
        {
            var session = (AcdSession)Session.CreateSession(this.LogIn(UserType.Agent, new AgentLoginRule("agent"), "alice", "alice1"), LicenseType.Normal);
            this.opened.Add(session);
            Until(() => session.ReadyForService, "session not ready");
            session.StateController.LoginAcd(false);
            State(session.StateController, ExtendedStateValues.Pause);
            return session;
        }

        private static void Until(Func<bool> condition, string message)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(20))
                Thread.Sleep(20);
            Assert.True(condition(), message);
        }

        private static void State(StateController controller, ExtendedStateValues state)
        {
            Until(() => controller.GetCurrentState().Value == state, "state not " + state + " but " + controller.GetCurrentState().Value);
        }

        [Fact]
        public void OfferedCallIsAnsweredHeldRetrievedHungUpAndWrappedUp()
        {
            var session = this.Alice();
            var controller = session.StateController;
            controller.SetReady(false);
            State(controller, ExtendedStateValues.Free);

            Assert.Equal("call offered to alice", this.server.Command("call alice 030111"));
            // The stand-in's TAPI-controller line and the customer's flag let the client answer.
            Until(() => controller.AbleToAnswerCall, "the call cannot be answered");
            controller.AnswerCall();
            State(controller, ExtendedStateValues.Connected);
            controller.PutOnHold(false);
            State(controller, ExtendedStateValues.OnHold);
            controller.Back(false);
            State(controller, ExtendedStateValues.Connected);
            controller.HangUp(false);
            State(controller, ExtendedStateValues.WrapUp);

            var sale = session.ConfigController.GetCallReason(1);
            Assert.Equal("SALE", sale.Name);
            controller.SetCallReasons(new List<CallReason> { sale }, "ok");
            controller.SetReady(false);
            State(controller, ExtendedStateValues.Free);
        }

        [Fact]
        public void QuickDialIsCalledConnectedAndCounted()
        {
            var session = this.Alice();
            var controller = session.StateController;
            Until(() => session.ConfigController.SelectAbleRegisterQuickDials.Count == 2, "no quick dials");
            var quickDial = session.ConfigController.SelectAbleRegisterQuickDials.Single(q => q.Description == "Zentrale");
            Until(() => controller.AbleToMakeOutboundCall, "outbound calls not permitted");

            controller.MakeCall(new CallSetupInformation(quickDial, string.Empty), false);
            State(controller, ExtendedStateValues.OutboundConnected);
            controller.HangUp(false);
            State(controller, ExtendedStateValues.WrapUp);

            var statistic = session.GetAgentStatisticController();
            var updated = false;
            statistic.AgentStatisticDataUpdated += (sender, args) => updated = true;
            statistic.RequestAcdAgentStatistic();
            Until(() => updated, "no statistic");
            Assert.Equal(1, statistic.CallsCountConnectedOutbound);
            Assert.Equal(0, statistic.CallsCountConnectedInbound);
        }

        [Fact]
        public void PauseTakesOneOfTheBreakReasons()
        {
            var session = this.Alice();
            var controller = session.StateController;
            controller.SetReady(false);
            State(controller, ExtendedStateValues.Free);

            var reasons = session.ConfigController.SelectAbleBreakReasons.ToList();
            Assert.Equal(new[] { "LUNCH", "TRAIN" }, reasons.Select(r => r.Code));
            controller.SetCodedPause(reasons[1], false);
            State(controller, ExtendedStateValues.Pause);
        }

        [Fact]
        public void SupervisorSeesTheAgentConnectsToHerAndSendsANotice()
        {
            var alice = (AcdAgent)this.Alice().Agent;
            // Alice has no supervisor privileges; bob has.
            var refused = Agent.CreateAgent(Service.ACD, UserType.Supervisor);
            this.opened.Add(refused);
            LoginResult? result = null;
            refused.LoginDenied += (sender, response) => result = ((LoginConfirm)response).Result;
            refused.AgentOnlineStateChanged += (sender, args) =>
            {
                if (args.CurrentState == AgentOnlineStates.ServerAuthentication && args.LastState != args.CurrentState)
                    refused.Login(new LoginData(1, string.Empty, "alice", "alice1", new SupervisorLoginRule("supervisor"), LicenseType.Normal, false));
            };
            refused.Init(this.initData);
            Until(() => result != null, "no login answer");
            Assert.Equal(LoginResult.NoSupervisorPrivileges, result);
            var bob = this.LogIn(UserType.Supervisor, new SupervisorLoginRule("supervisor"), "bob", "bob2");

            ConnectedClientsResponse clients = null;
            C2CAcceptSupervisor accepted = null;
            bob.RegisterMessageHandler(PowerMessageId.ConnectedClientsResponse, (sender, message) => clients = (ConnectedClientsResponse)message);
            bob.RegisterMessageHandler(PowerMessageId.C2CAcceptSupervisor, (sender, message) => accepted = (C2CAcceptSupervisor)message);
            bob.Send(new ConnectedClientsRequest(() => bob.AgentId, 0, false), ChannelType.Live);
            Until(() => clients != null, "no connected clients");
            Assert.Equal(ExtendedStateValues.Pause, ((AcdClientItem)clients.ClientItems.Single(c => c.AgentId == 101)).ExtendedAgentState);

            bob.Send(new C2CConnectAgent(bob.AgentId, 101, MonitoringMode.Silent, "Bob Example", false, ChannelType.Live), ChannelType.Live);
            Until(() => accepted != null, "alice's client did not answer the supervisor");
            Assert.Equal(C2CConnectResponse.Positive, accepted.C2CConnectResponse);

            Assert.Equal("notice sent to alice", this.server.Command("notice alice Bitte melden"));
            Until(() => alice.MessagesForAgent.Any(m => m.Message == "Bitte melden"), "no notice");
        }
    }
}
