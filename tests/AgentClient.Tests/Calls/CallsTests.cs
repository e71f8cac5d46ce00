namespace AgentClient.Tests.Calls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using AgentClient.App.Forms;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Acd.CallControl;
    using AgentClient.Core.Acd.ConfigData;
    using AgentClient.Core.Acd.ContactPicking;
    using AgentClient.Core;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.Core.RemoteAgent;
    using AgentClient.Core.Session;
    using AgentClient.Core.Supervisor.Messages;
    using AgentClient.Core.TapiCore;
    using AgentClient.Tests.App;
    using Xunit;

    /// <summary>
    /// The call jobs through the client's own agent, session and state controller, against the
    /// agent server stand-in on 127.0.0.1 with the data it ships with (agents.txt, calls.txt).
    /// </summary>
    [Collection(nameof(CallsTests))]
    [CollectionDefinition(nameof(CallsTests), DisableParallelization = true)]
    public partial class CallsTests : IDisposable
    {
        private readonly StandInSession standIn = new StandInSession();

        public void Dispose()
        {
            this.standIn.Dispose();
        }

        /// <summary>Alice logged in, her session ready and her station logged in to the ACD.</summary>
        private AcdSession Alice()
        {
            return this.Agent("alice", "alice1");
        }

        /// <summary>
        /// The agent logged in with the dial link given at start and the machine's TAPI lines, if any, as AgentClientContext and
        /// the main window hand them on; the session ready and logged in to the ACD.
        /// </summary>
        private AcdSession Agent(string login, string password, PipeSimpleMessage dialLink = null, Tapi tapi = null)
        {
            var agent = (AcdAgent)this.standIn.LogIn(login, password, new AgentLoginRule("agent"), LicenseType.Normal);
            agent.ProtocolMessage = dialLink;
            var session = (AcdSession)this.standIn.OpenSession(agent, LicenseType.Normal);
            StandInSession.PumpUntil(() => session.ReadyForService, "session not ready");
            session.TapiInstance = tapi;
            session.StateController.LoginAcd(false);
            State(session.StateController, ExtendedStateValues.Pause);
            // As the user does: Bereit once the client offers it.
            StandInSession.PumpUntil(() => session.StateController.AbleToSetReady, "Bereit not offered");
            return session;
        }

        /// <summary>Sets the agent ready, offers a call from number and answers it once the client can.</summary>
        private Call Answer(AcdSession session, string login, string number)
        {
            var controller = session.StateController;
            controller.SetReady(false);
            State(controller, ExtendedStateValues.Free);
            Call call = null;
            session.CallController.InboundCall += (sender, args) => call = args.Call;
            Assert.Equal("call offered to " + login, this.standIn.Command("call " + login + " " + number));
            StandInSession.PumpUntil(() => call != null && controller.AbleToAnswerCall, "the call cannot be answered");
            controller.AnswerCall();
            State(controller, ExtendedStateValues.Connected);
            return call;
        }

        internal static void State(StateController controller, ExtendedStateValues state)
        {
            StandInSession.PumpUntil(() => controller.GetCurrentState().Value == state, "state not " + state + " but " + controller.GetCurrentState().Value);
        }

        [Fact]
        public void OfferedCallIsAnsweredHeldRetrievedHungUpAndWrappedUp()
        {
            var session = this.Alice();
            var controller = session.StateController;
            controller.SetReady(false);
            State(controller, ExtendedStateValues.Free);

            Assert.Equal("call offered to alice", this.standIn.Command("call alice 030111"));
            // The stand-in's TAPI-controller line and the customer's flag let the client answer.
            StandInSession.PumpUntil(() => controller.AbleToAnswerCall, "the call cannot be answered");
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

        /// <summary>ACD > Anruf und UMS-Informationen opened and closed: the next call still reaches the client with its caller.</summary>
        [Fact]
        public void CallAfterTheInfoPanelWasClosedIsOfferedWithItsCaller()
        {
            var session = this.Alice();
            var panel = new FormAcdInfoText(session.CallController, session.EmsController);
            panel.Show();
            panel.Close();
            Assert.Equal("0301112225", this.Answer(session, "alice", "0301112225").CallPartyInformation.Phonenumber);
        }

        [Fact]
        public void QuickDialIsCalledConnectedAndCounted()
        {
            var session = this.Alice();
            var controller = session.StateController;
            StandInSession.PumpUntil(() => session.ConfigController.SelectAbleRegisterQuickDials.Any(q => q.Description == "Zentrale"), "no quick dials");
            var quickDial = session.ConfigController.SelectAbleRegisterQuickDials.Single(q => q.Description == "Zentrale");
            StandInSession.PumpUntil(() => controller.AbleToMakeOutboundCall, "outbound calls not permitted");

            controller.MakeCall(new CallSetupInformation(quickDial, string.Empty), false);
            State(controller, ExtendedStateValues.OutboundConnected);
            controller.HangUp(false);
            State(controller, ExtendedStateValues.WrapUp);

            var statistic = session.GetAgentStatisticController();
            var updated = false;
            statistic.AgentStatisticDataUpdated += (sender, args) => updated = true;
            statistic.RequestAcdAgentStatistic();
            StandInSession.PumpUntil(() => updated, "no statistic");
            Assert.Equal(1, statistic.CallsCountConnectedOutbound);
            Assert.Equal(0, statistic.CallsCountConnectedInbound);
        }

        /// <summary>ACD > Statistik with both pause rows hidden from its menu: Anmeldedauer still shows the whole login time.</summary>
        [Fact]
        public void StatisticsLoginTimeStaysWholeWithThePauseRowsHidden()
        {
            var session = this.Alice();
            Thread.Sleep(2000);
            var statistic = session.GetAgentStatisticController();
            using (var form = new FormAcdAgentStatistic(statistic))
            {
                form.Show();
                StandInSession.PumpUntil(() => statistic.BreakTimeComplete > 0, "no break time");
                var menu = StandInSession.Field<System.Windows.Forms.ContextMenuStrip>(form, "contextMenuStrip");
                foreach (var row in new[] { "toolStripMenuItemPauseProductive", "toolStripMenuItemPauseRest" })
                    typeof(System.Windows.Forms.ToolStrip).GetMethod("OnItemClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(menu, new object[] { new System.Windows.Forms.ToolStripItemClickedEventArgs(StandInSession.Field<System.Windows.Forms.ToolStripItem>(form, row)) });

                var expected = string.Format(AgentClient.Core.Resources.Captions.Anmeldedauer_0, FormAcdAgentStatistic.DateTimeToString(statistic.LoginTimeComplete));
                Assert.Equal(expected, StandInSession.Field<DevExpress.XtraBars.BarStaticItem>(form, "barStaticItemOnlineTime").Caption);
            }
        }

        [Fact]
        public void DialLinkGivenAtStartIsDialledOnceTheAgentIsLoggedIn()
        {
            var controller = this.Agent("alice", "alice1", new PipeSimpleMessage(PipeSimpleMessage.MessageType.makeCall, "0309998877")).StateController;
            State(controller, ExtendedStateValues.OutboundConnected);
        }

        [Fact]
        public void CallAfterARecordedOneCanBeRecorded()
        {
            var session = this.Alice();
            var controller = session.StateController;
            this.Answer(session, "alice", "030111");
            // As the user does: Aufnahme once the client offers it.
            StandInSession.PumpUntil(() => controller.AbleToStartRecording, "the call cannot be recorded");
            controller.StartVoiceRecording();
            StandInSession.PumpUntil(() => controller.AbleToStopRecording, "not recording");
            controller.StopVoiceRecording();
            StandInSession.PumpUntil(() => !controller.AbleToStopRecording, "still recording");
            controller.HangUp(false);
            State(controller, ExtendedStateValues.WrapUp);

            this.Answer(session, "alice", "030222");
            StandInSession.PumpUntil(() => controller.AbleToStartRecording, "the next call cannot be recorded");
        }

        [Fact]
        public void RueckfrageOfAPhase2CallLeadsToConsultAndConference()
        {
            var session = this.Alice();
            var alice = session.StateController;
            using (var tapi = new Tapi("Test", -1, null))
            {
                var bob = this.Agent("bob", "bob2", tapi: tapi);
                bob.StateController.SetReady(false);
                State(bob.StateController, ExtendedStateValues.Free);
                this.Answer(session, "alice", "030222333");
                alice.MakeInquiryCall(new CallSetupInformation(new PhoneNumber("1002"), string.Empty), false);

                // The consulted agent answers the phantom call; then the consulting agent can consult.
                StandInSession.PumpUntil(() => bob.StateController.AbleToAnswerCall, "bob is not offered the phantom call");
                bob.StateController.AnswerCall();
                StandInSession.PumpUntil(() => alice.AbleToConsult, "Konsultieren not enabled");
                alice.Consult();
                State(alice, ExtendedStateValues.Conference);
                State(bob.StateController, ExtendedStateValues.Conference);
            }
        }

        [Fact]
        public void AgentOnHisTapiLineAnswersOnItAndHisLinesCallsMoveHisState()
        {
            using (var tapi = new Tapi("Test", -1, null))
            {
                var session = this.Agent("bob", "bob2", tapi: tapi);
                var controller = session.StateController;
                var log = this.standIn.CaptureConsole();
                // The offered call rings on his line (tapi.txt's 1002), where he answers it.
                this.Answer(session, "bob", "030444");
                StandInSession.PumpUntil(() => controller.AbleToPutOnHold, "cannot hold the answered call");
                controller.PutOnHold(false);
                State(controller, ExtendedStateValues.OnHold);
                controller.HangUp(false);
                State(controller, ExtendedStateValues.WrapUp);
                // He dials once his line has told the ACD it has no call left; told later, that would end the new call.
                StandInSession.PumpUntil(() => log.ToString().Contains("<- AcdTransitTapiCallsCount 102|0"), "his line's call not ended");

                StandInSession.PumpUntil(() => controller.AbleToMakeOutboundCall, "outbound calls not permitted");
                controller.MakeCall(new CallSetupInformation(new PhoneNumber("0301234567"), string.Empty), false);
                State(controller, ExtendedStateValues.OutboundConnected);
                StandInSession.PumpUntil(() => controller.AbleToPutOnHold, "cannot hold");
                controller.PutOnHold(false);
                State(controller, ExtendedStateValues.OnHold);
                controller.HangUp(false);
                State(controller, ExtendedStateValues.WrapUp);
            }
        }

        [Fact]
        public void CallOfferedAfterACallStaysWhenHisLineRingsBeforeItsStateComes()
        {
            using (var tapi = new Tapi("Test", -1, null))
            {
                // As in the program, whose windows take their time with an offered call, his line rings once the client has
                // the call and before the call's state comes; the line's calls count tells his state (Free) again.
                AcdSession session = null;
                var rung = false;
                var line = tapi.GetLine(1);
                line.CallsCountChanged += (sender, args) => SpinWait.SpinUntil(() => session == null || session.CallController.CurrentCall != null, 2000);
                session = this.Agent("bob", "bob2", tapi: tapi);
                line.CallsCountChanged += (sender, args) => rung = args.IntegerValue > 0;
                var controller = session.StateController;
                this.Answer(session, "bob", "030444");
                controller.HangUp(false);
                State(controller, ExtendedStateValues.WrapUp);

                Call offered = null;
                session.CallController.InboundCall += (sender, args) =>
                {
                    offered = offered ?? args.Call;
                    SpinWait.SpinUntil(() => rung, 5000);
                };
                this.Answer(session, "bob", "030555");
                Assert.Same(offered, session.CallController.CurrentCall);
                controller.PutOnHold(false);
                State(controller, ExtendedStateValues.OnHold);
            }
        }

        [Fact]
        public void PickedCallHandedOnCarriesItsCallersNumber()
        {
            var session = this.Alice();
            var bob = this.Agent("bob", "bob2");
            bob.StateController.SetReady(false);
            State(bob.StateController, ExtendedStateValues.Free);
            session.StateController.SetReady(false);
            State(session.StateController, ExtendedStateValues.Free);
            this.standIn.Command("queue Hotline 0407777");
            var picking = session.ContactPickingController;
            List<PickAbleItem> items = null;
            picking.DataRefreshed += (sender, args) => items = args.PickAbleItems;
            StandInSession.PumpUntil(() => picking.AbleToPickCall, "picking not possible");
            picking.QueryPickableItems(ContactPickingChannel.Call);
            StandInSession.PumpUntil(() => items != null && items.Count > 0, "no pickable calls");
            picking.PickContactItem(items.Single());
            StandInSession.PumpUntil(() => session.StateController.AbleToAnswerCall, "the picked call cannot be answered");
            session.StateController.AnswerCall();
            State(session.StateController, ExtendedStateValues.Connected);

            Call handedOn = null;
            bob.CallController.InboundCall += (sender, args) => handedOn = args.Call;
            session.StateController.TransferBlind(new CallSetupInformation(new PhoneNumber("1002"), string.Empty), false);
            StandInSession.PumpUntil(() => handedOn != null, "bob is not offered the call");
            Assert.Equal("0407777", handedOn.CallPartyInformation.Phonenumber);
        }

        /// <summary>The pick list's polling (ACD > PickContact) ends with its controller, also while it polls.</summary>
        [Fact]
        public void DisposedPickingControllerPollsNoMore()
        {
            var session = this.Alice();
            var picking = session.ContactPickingController;
            var log = this.standIn.CaptureConsole();
            Func<int, int> requests = from => log.ToString().Substring(from).Split(new[] { "<- AcdPickableAgentsRequest" }, StringSplitOptions.None).Length - 1;
            picking.StartRequery();
            StandInSession.PumpUntil(() => requests(0) >= 2, "the pick list is not polled");

            var disposed = log.ToString().Length;
            picking.Dispose();
            var watch = System.Diagnostics.Stopwatch.StartNew();
            StandInSession.PumpUntil(() => watch.Elapsed.TotalSeconds > 4, "no wait");

            Assert.InRange(requests(disposed), 0, 1);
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
            var alice = this.Alice();
            // Alice has no supervisor privileges; bob has.
            var refused = this.standIn.Connect(UserType.Supervisor);
            LoginResult? result = null;
            refused.LoginDenied += (sender, response) => result = ((LoginConfirm)response).Result;
            refused.Login(this.standIn.LoginData("alice", "alice1", new SupervisorLoginRule("supervisor"), LicenseType.Normal));
            StandInSession.PumpUntil(() => result != null, "no login answer");
            Assert.Equal(LoginResult.NoSupervisorPrivileges, result);
            var bob = this.standIn.LogIn("bob", "bob2", new SupervisorLoginRule("supervisor"), LicenseType.Normal);

            ConnectedClientsResponse clients = null;
            C2CAcceptSupervisor accepted = null;
            bob.RegisterMessageHandler(PowerMessageId.ConnectedClientsResponse, (sender, message) => clients = (ConnectedClientsResponse)message);
            bob.RegisterMessageHandler(PowerMessageId.C2CAcceptSupervisor, (sender, message) => accepted = (C2CAcceptSupervisor)message);
            bob.Send(new ConnectedClientsRequest(() => bob.AgentId, 0, false), ChannelType.Live);
            StandInSession.PumpUntil(() => clients != null, "no connected clients");
            Assert.Equal(ExtendedStateValues.Pause, ((AcdClientItem)clients.ClientItems.Single(c => c.AgentId == 101)).ExtendedAgentState);

            bob.Send(new C2CConnectAgent(bob.AgentId, 101, MonitoringMode.Silent, "Bob Example", false, ChannelType.Live), ChannelType.Live);
            StandInSession.PumpUntil(() => accepted != null, "alice's client did not answer the supervisor");
            Assert.Equal(C2CConnectResponse.Positive, accepted.C2CConnectResponse);

            // As the main window does: read the notices once the client tells of one (it makes and fills their list on its message thread).
            var told = false;
            alice.CreateAgentMessageController().AgentMessageForNewFormReceivedEventHandler += (sender, args) => told = true;
            Assert.Equal("notice sent to alice", this.standIn.Command("notice alice Bitte melden"));
            StandInSession.PumpUntil(() => told, "no notice");
            Assert.Equal("Bitte melden", alice.MessagesForAgent.Single().Message);
        }

        [Fact]
        public void CallNotesWrittenDuringACallReachTheAgentItIsHandedTo()
        {
            var alice = this.Alice();
            var bob = this.Agent("bob", "bob2");
            alice.StateController.SetReady(false);
            bob.StateController.SetReady(false);
            State(bob.StateController, ExtendedStateValues.Free);
            State(alice.StateController, ExtendedStateValues.Free);
            var notes = new FormUserCallInfo(alice);
            var comment = StandInSession.Field<global::DevExpress.XtraEditors.MemoEdit>(notes, "memoEditComment");

            this.standIn.Command("call alice 0407654321");
            StandInSession.PumpUntil(() => alice.StateController.AbleToAnswerCall, "the call cannot be answered");
            Assert.False(comment.Enabled);
            alice.StateController.AnswerCall();
            // Notes may be written once the call is connected (the server's extended state 98).
            StandInSession.PumpUntil(() => comment.Enabled, "call notes not enabled during the call");
            comment.Text = "Rechnung 4711 erneut senden";
            alice.StateController.TransferBlind(new CallSetupInformation(new PhoneNumber("1002")), false);

            StandInSession.PumpUntil(() => bob.CallController.InboundStoreXml != null, "no call notes with the call at bob");
            Assert.Contains("<Comment>Rechnung 4711 erneut senden</Comment>", AgentClient.CrossCutting.Helper.StringHelper.DecodeBase64(bob.CallController.InboundStoreXml));
            notes.Dispose();
        }
    }
}
