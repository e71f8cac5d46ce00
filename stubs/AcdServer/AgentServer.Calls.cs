// Stand-in for the agent server: calls, permissions, supervisor, messages between clients (the rest of the partial class AgentServer in AgentServer.cs).
// Its settings come from calls.txt beside the agents file; the monitors and statistics count what the clients did in this run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.TapiCore;
using AgentClient.CrossCutting;

namespace AcdServer
{
    public partial class AgentServer
    {
        /// <summary>Field indexes of a statistic record (AcdAgentStatisticData) this stand-in counts.</summary>
        private const int ConnectedIn = 2, ConnectedOut = 3, LostIn = 4, LostOut = 5, LoginTime = 6, BreakTime = 7,
            CallTimeIn = 8, CallTimeOut = 9, WrapUpIn = 10, WrapUpOut = 11, AlertingIn = 12, AlertingOut = 13;

        private static readonly ExtendedStateValues[] Talking = { ExtendedStateValues.Connected, ExtendedStateValues.OnHold, ExtendedStateValues.Mute,
            ExtendedStateValues.Conference, ExtendedStateValues.OutboundAgentConnected, ExtendedStateValues.OutboundConnected };

        private readonly DateTime started = DateTime.Now;
        private readonly Dictionary<Agent, CallsRecord> records = new Dictionary<Agent, CallsRecord>();
        private readonly Dictionary<int, int[]> groupCalls = new Dictionary<int, int[]>();
        private readonly List<Connection> agentMonitors = new List<Connection>();
        private readonly List<Connection> groupMonitors = new List<Connection>();
        private readonly HashSet<Connection> toldState = new HashSet<Connection>();
        /// <summary>The consulted agent of each phantom call (a phase-2 call's Rückfrage), and the consulting agent.</summary>
        private readonly Dictionary<Agent, Agent> phantoms = new Dictionary<Agent, Agent>();
        /// <summary>The TAPI stand-in's lines (stubs/Tapi) linked to this switch, by their address.</summary>
        private readonly Dictionary<string, StreamWriter> lineLinks = new Dictionary<string, StreamWriter>();
        private TcpListener lineListener;
        private string switchFile;
        private List<string[]> callsData;

        /// <summary>What one agent did since the stand-in started.</summary>
        private class CallsRecord
        {
            public ExtendedStateValues State = ExtendedStateValues.IdleOffline;
            public DateTime Since = DateTime.Now;
            public bool Outbound;
            public string Number = string.Empty;
            public string BreakReason = string.Empty;
            /// <summary>The agent's phone has calls (AcdTransitTapiCallsCount above 0): he is busy on it.</summary>
            public bool BusyOnPhone;
            public readonly int[] Statistic = new int[17];
        }

        /// <summary>Answers a message of this area; false where it is not one (agent is null before login).</summary>
        private bool HandleCalls(Connection connection, Agent agent, PowerMessageId id, int transId, string data, string[] fields)
        {
            // A further channel of a logged-in client (its transfer channel) starts with that client's session key.
            var owner = agent == null ? this.roster.Agents.FirstOrDefault(a => a.Connection != null && data.StartsWith(a.SessionKey + S1)) : null;
            if (owner != null)
            {
                data = data.Substring(owner.SessionKey.Length + 1);
                fields = fields.Skip(1).ToArray();
            }
            if ((uint)id >= (uint)PowerMessageId.C2CConnectAgent && data.Count(c => c == Separator(9)) >= 2)
            {
                // Client-to-client messages: sender S9 receiver S9 payload, handed on unchanged.
                this.HandOn(connection, id, data);
                return true;
            }
            if (agent == null)
            {
                if (owner == null || id != PowerMessageId.SetClientChannelRequest)
                    return false;
                connection.Agent = owner;
            }
            // An ACD command's parameters follow the agent id after a level-2 separator.
            var parameters = data.Substring(data.IndexOf(S2) + 1).Split(S1);
            switch (id)
            {
                case PowerMessageId.AgentStateQuery:
                    // A client starts offline and takes the first state it is told as its login to the ACD
                    // (AcdSession resolves its dial link then): an offline agent's client is first told the state its ACD login gives.
                    return agent.State == ExtendedStateValues.IdleOffline && !this.toldState.Contains(connection);
                case PowerMessageId.SetClientChannelRequest:
                    // The client reads its transfer channel only over WebSocket: over TCP the answer, as all
                    // messages handed on to it, comes on its live connection.
                    (connection.Agent.Connection ?? connection).Send(PowerMessageId.SetClientChannelResponse, Items(1, fields[1], fields[0], (int)ResponseCode.Ok));
                    return true;
                case PowerMessageId.C2CMessageSend:
                    // The header names the receiver; the receiver reads the sender there.
                    var header = fields[0].Split(S2);
                    var receiver = this.roster.Agents.FirstOrDefault(a => a.Id.ToString() == header[1]);
                    header[1] = agent.Id.ToString();
                    receiver?.Connection?.Send(PowerMessageId.C2CMessageResponse, Items(1, string.Join(S2.ToString(), header), fields[1]));
                    return true;
                case PowerMessageId.AcdMakeOutCall:
                    this.NewCall(agent, parameters[0]);
                    this.Record(agent).Outbound = true;
                    // Without a TAPI-controller line the agent's client dials through its own TAPI line (agent call id 0).
                    agent.Connection?.Send(PowerMessageId.AcdOutboundCall, Items(1, Items(2, parameters[3], this.TapiLine(agent) == "0" ? 0 : ++this.offers, string.Empty),
                        Items(2, this.offers, parameters[0], string.Empty, string.Empty), string.Empty, string.Empty));
                    // The switch rings the agent's phone, then the customer's, who answers; on the agent's own line the line tells these steps.
                    if (this.TapiLine(agent) != "0")
                    {
                        this.After(500, agent, ExtendedStateValues.OutboundAgentAlerting, ExtendedStateValues.OutboundAgentConnected);
                        this.After(1500, agent, ExtendedStateValues.OutboundAgentConnected, ExtendedStateValues.OutboundConnected);
                    }
                    return false;
                case PowerMessageId.AcdSetBreakCode:
                    // "id_code" of one of the break reasons, or empty; the agent monitor shows its description.
                    var reason = this.CallsData("break").Where(b => b[1] + "_" + b[2] == parameters[0]).Select(b => Text(b, 3)).FirstOrDefault();
                    this.Record(agent).BreakReason = reason ?? string.Empty;
                    // A new reason in a pause comes as AcdTransitChangeBreakReason (id, code, description; an own reason's is its code):
                    // the client ignores the same state told again.
                    var code = parameters[0].Split(new[] { '_' }, 2);
                    if (agent.State == ExtendedStateValues.Pause)
                        connection.Send(PowerMessageId.AcdTransitChangeBreakReason, Items(1, code[0], code.ElementAtOrDefault(1), reason ?? code.ElementAtOrDefault(1)));
                    return false;
                case PowerMessageId.AcdColdTakeover:
                case PowerMessageId.AcdWarmTakeover:
                    // A call handed to another logged-in, free agent (by id, login or number) is offered to that agent.
                    var target = this.roster.Agents.FirstOrDefault(a => a != agent && a.Connection != null && a.State == ExtendedStateValues.Free
                        && new[] { a.Id.ToString(), a.Login, a.Number }.Contains(parameters[0]));
                    var phantom = id == PowerMessageId.AcdWarmTakeover && this.IsPhase2(this.Record(agent).Number);
                    if (target != null)
                        this.OfferCall(target, ++this.offers, this.Record(agent).Number, phantom ? Items(2, 0, 1, 1, 0, 0, 0, 0, agent.Name) : string.Empty);
                    if (!phantom)
                        return false;
                    // A phase-2 call's Rückfrage is the ACD's phantom call: the agent stays with the caller while it rings at the consulted agent.
                    this.SendPhantomState(agent, target, PhantomCallStateInfo.PhantomCallInitiated);
                    this.SendPhantomState(agent, target, target == null ? PhantomCallStateInfo.PhantomCallNotReachable : PhantomCallStateInfo.PhantomCallAlerting);
                    if (target != null)
                        this.phantoms[target] = agent;
                    return true;
                case PowerMessageId.SendAdditonalInquiryInformation:
                    // The consulting agent's name, group and note reach the consulted agent of the phantom call.
                    foreach (var consultedAgent in this.phantoms.Where(p => p.Value == agent).Select(p => p.Key))
                        consultedAgent.Connection?.Send(PowerMessageId.GetAdditonalInquiryInformation, Items(1, new object[] { agent.Id }.Concat(parameters).ToArray()));
                    return true;
                case PowerMessageId.AcdStartPhantomCallConference:
                    // Konsultieren: the consulted agent joins the caller and the consulting agent.
                    var consulted = this.phantoms.Where(p => p.Value == agent).Select(p => p.Key).FirstOrDefault();
                    this.SendPhantomState(agent, consulted, PhantomCallStateInfo.PhantomCallConnectedIsInConference);
                    if (consulted != null)
                        this.SetState(consulted, ExtendedStateValues.Conference);
                    return false;
                case PowerMessageId.AcdTransitTapiLineOutCallState:
                    // The agent's own TAPI line reports the call it dialled: dialling, connected, held, connected again or ended.
                    var lineState = (LINECALLSTATE)int.Parse(parameters[1]);
                    if ((lineState == LINECALLSTATE.DIALTONE || lineState == LINECALLSTATE.PROCEEDING || lineState == LINECALLSTATE.RINGBACK)
                        && agent.State == ExtendedStateValues.OutboundAgentAlerting)
                        this.SetState(agent, ExtendedStateValues.OutboundAgentConnected);
                    else if (lineState == LINECALLSTATE.ONHOLD && Talking.Contains(agent.State))
                        this.SetState(agent, ExtendedStateValues.OnHold);
                    else if (lineState == LINECALLSTATE.CONNECTED && agent.State != ExtendedStateValues.OutboundConnected && InCall(agent.State))
                        this.SetState(agent, ExtendedStateValues.OutboundConnected);
                    else if ((lineState == LINECALLSTATE.IDLE || lineState == LINECALLSTATE.DISCONNECTED) && InCall(agent.State))
                        this.SetState(agent, ExtendedStateValues.WrapUp);
                    return true;
                case PowerMessageId.AcdTransitMuteStart:
                case PowerMessageId.AcdTransitMuteStop:
                    // The switch mutes the agent in the call he talks in, or no longer: AcdTransitMuteState on (MuteOn 1) or off (MuteOff 0) and the call's id.
                    var muted = id == PowerMessageId.AcdTransitMuteStart && Talking.Contains(agent.State);
                    connection.Send(PowerMessageId.AcdTransitMuteState, Items(1, muted ? 1 : 0, this.CurrentCall(agent)?.Told.Split(S1)[1].Split(S2)[0] ?? "0"));
                    return true;
                case PowerMessageId.AcdNewCallRequest:
                    // A client in a call without its call object asks for it again: the agent's current call, told as it was.
                    var told = this.CurrentCall(agent);
                    if (told != null)
                        connection.Send(told.Inbound ? PowerMessageId.AcdInboundCall : PowerMessageId.AcdOutboundCall, told.Told);
                    return true;
                case PowerMessageId.AcdTransitTapiCallsCount:
                    // Calls on the agent's phone (his line, desk phone or Lync): a free agent is busy on it and offered no call; a call
                    // ringing on his own line that no linked line answers was answered at his phone. At 0 he is free again, and the
                    // call he was in ends only where it was on his own line.
                    var busy = this.Record(agent).BusyOnPhone = parameters[0] != "0";
                    var ownLine = this.TapiLine(agent) == "0";
                    if (busy && agent.State == ExtendedStateValues.Free)
                        this.SetState(agent, ExtendedStateValues.ExternBusy);
                    else if (busy && agent.State == ExtendedStateValues.Alerting && ownLine && !this.lineLinks.ContainsKey(agent.Number))
                        this.SetState(agent, ExtendedStateValues.Connected);
                    else if (!busy && agent.State == ExtendedStateValues.ExternBusy)
                        this.SetState(agent, ExtendedStateValues.Free);
                    else if (!busy && ownLine && InCall(agent.State))
                        this.SetState(agent, ExtendedStateValues.WrapUp);
                    return true;
                case PowerMessageId.ConnectedClientsRequest:
                    // Asked on a dialer session, an agent at the dialer comes as a dialer (OM) entry with his dialer state.
                    var atDialer = this.Desk(agent).Connection == connection;
                    connection.Send(PowerMessageId.ConnectedClientsResponse, Items(1, Now(), Items(2, this.roster.Agents
                        // Every agent of the roster: one not logged in comes in state IdleOffline, without connections.
                        .Where(a => !int.TryParse(fields.ElementAtOrDefault(1), out var g) || g == 0 || a.GroupIds.Contains(g))
                        .Select(a => (a, desk: atDialer && this.desks.TryGetValue(a, out var d) && d.Connection != null ? d : null))
                        .Select(x => Items(3, Items(4, 0, x.a.Id, x.a.Name, (int)(x.desk == null ? Service.ACD : Service.OM), 0,
                            x.desk != null ? (int)x.desk.State : (int)(x.a.Connection == null ? ExtendedStateValues.IdleOffline : x.a.State), (int)x.a.UserType, 0,
                            (x.desk?.Since ?? this.Record(x.a).Since).ToString(GlobalConstantValues.CommonDataTimeFormat), 0, string.Empty, 0),
                            x.a.Connection == null ? string.Empty : Items(4, Items(5, "127.0.0.1", 1, 0), string.Empty)))
                        .Concat(new[] { string.Empty }).ToArray())));
                    return true;
                case PowerMessageId.AcdAgentMonitorConfigRequest:
                    connection.Send(PowerMessageId.AcdAgentMonitorConfigResponse, Items(1, agent.Id, 0, this.Topicality(),
                        Items(2, this.roster.Agents.Select(a => Items(3, a.Id, a.Name, a.Number, string.Empty, Items(4, a.GroupIds.Cast<object>().Concat(new object[] { string.Empty }).ToArray()), (int)a.UserType))
                            .Concat(new[] { string.Empty }).ToArray()), 1, Items(2, 0, string.Empty)));
                    return true;
                case PowerMessageId.AcdAgentMonitorStart:
                    this.agentMonitors.Remove(connection);
                    this.agentMonitors.Add(connection);
                    connection.Send(PowerMessageId.AcdAgentMonitorDataInit, this.AgentMonitorData(agent, this.roster.Agents));
                    return true;
                case PowerMessageId.AcdGroupMonitorStart:
                    this.groupMonitors.Remove(connection);
                    this.groupMonitors.Add(connection);
                    connection.Send(PowerMessageId.AcdGroupMonitorData, this.GroupMonitorData());
                    return true;
                case PowerMessageId.AcdAgentMonitorStop:
                    this.agentMonitors.Remove(connection);
                    return true;
                case PowerMessageId.AcdGroupMonitorStop:
                    this.groupMonitors.Remove(connection);
                    return true;
                case PowerMessageId.AcdAgentStatisticRequest:
                    var statistic = (int[])this.Record(agent).Statistic.Clone();
                    Count(statistic, this.Record(agent), DateTime.Now);
                    connection.Send(PowerMessageId.AcdAgentStatisticResponse, Items(1, Now(), Items(2, Items(3,
                        new object[] { this.started.ToString(GlobalConstantValues.CommonDataTimeFormat), Now() }.Concat(statistic.Skip(2).Cast<object>()).ToArray()), string.Empty)));
                    return true;
            }
            return false;
        }

        /// <summary>This area's fields of the customer config answer (AcdCustomerConfigDataResponse).</summary>
        private void ConfigureCalls(string[] customer, Agent agent)
        {
            foreach (var permission in this.CallsData("permission"))
                customer[int.Parse(permission[1])] = permission[2];
            var breaks = this.CallsData("breaks").FirstOrDefault() ?? new[] { "breaks", "0", "0" };
            customer[3] = Items(2, breaks[1], breaks[2], Items(3, this.CallsData("break").Select(b => Items(4, b[1], b[2], Text(b, 3), 0, 0)).Concat(new[] { string.Empty }).ToArray()),
                string.Empty, 0);
            customer[4] = Items(2, this.CallsData("quickdial").Select(q => Items(3, q[2], Text(q, 4), q[1], 0, 3)).Concat(new[] { string.Empty }).ToArray());
            customer[34] = Items(2, this.CallsData("quickdialgroup").Select(g => Items(3, Text(g, 2), Items(4, g[1].Split(',').Concat(new[] { string.Empty }).ToArray())))
                .Concat(new[] { string.Empty }).ToArray());
            customer[35] = Items(2, this.CallReasons(3));
            customer[48] = Items(2, new[] { customer[48] }.Concat(this.CallsData("flag").Select(f => Items(3, f[1], f[2]))).Where(f => !string.IsNullOrEmpty(f)).ToArray());
        }

        /// <summary>This area's fields of a group's config answer (AcdGroupConfigDataResponse).</summary>
        private void ConfigureGroupCalls(List<string> group, Group data)
        {
            Put(group, 3, Items(2, 1, Items(3, this.CallReasons(4))));
            Put(group, 4, Items(2, this.CallsData("quickdial").Where(q => q[3].Split(',').Contains(data.Id.ToString())).Select(q => q[1]).Concat(new[] { string.Empty }).ToArray()));
        }

        /// <summary>Called after each state change that an agent's client is told.</summary>
        private void StateChanged(Agent agent)
        {
            var record = this.Record(agent);
            var state = agent.State;
            this.toldState.RemoveWhere(c => !this.connections.Contains(c));
            if (agent.Connection != null)
                this.toldState.Add(agent.Connection);
            // The switch ends the call on the agent's own line once the agent is out of it.
            if (InCall(record.State) && !InCall(state) && this.lineLinks.TryGetValue(agent.Number, out var line))
                line.WriteLine("drop");
            // The consulting agent hears when the consulted agent answers the phantom call, or leaves it.
            if (this.phantoms.TryGetValue(agent, out var consulting) && state != ExtendedStateValues.Conference && (state == ExtendedStateValues.Connected || !InCall(state)))
                this.SendPhantomState(consulting, agent, state == ExtendedStateValues.Connected ? PhantomCallStateInfo.PhantomCallConnectedWaitingForConference : PhantomCallStateInfo.PhantomCallNone);
            if (!InCall(state))
                foreach (var pair in this.phantoms.Where(p => p.Key == agent || p.Value == agent).ToList())
                {
                    this.phantoms.Remove(pair.Key);
                    // The consulting agent left the conference: the consulted agent keeps the caller.
                    if (pair.Value == agent && pair.Key.State == ExtendedStateValues.Conference)
                        this.SetState(pair.Key, ExtendedStateValues.Connected);
                }
            // A state told again (AgentStateQuery) starts nothing new.
            if (state == record.State)
                return;
            var group = this.GroupCalls(this.roster.GroupOf(agent, (int)AcdChannel.Telephony));
            Count(record.Statistic, record, DateTime.Now);
            var stateSeconds = (DateTime.Now - record.Since).TotalSeconds;
            record.Since = DateTime.Now;
            if (state == ExtendedStateValues.Alerting)
            {
                record.Outbound = false;
                group[0]++;
            }
            if (state == ExtendedStateValues.Connected && record.State == ExtendedStateValues.Alerting)
            {
                record.Statistic[ConnectedIn]++;
                group[1]++;
                group[2] += stateSeconds <= this.ServiceLevelSeconds() ? 1 : 0;
            }
            if (record.State == ExtendedStateValues.Alerting && state != ExtendedStateValues.Connected)
                record.Statistic[LostIn]++;
            // The seconds of the group's inbound calls in talk and in wrap-up, for its average handling time and wrap-up duration.
            if (!record.Outbound && (Talking.Contains(record.State) || record.State == ExtendedStateValues.WrapUp))
                group[record.State == ExtendedStateValues.WrapUp ? 4 : 3] += (int)stateSeconds;
            if (state == ExtendedStateValues.OutboundConnected)
                record.Statistic[ConnectedOut]++;
            if ((record.State == ExtendedStateValues.OutboundAgentAlerting || record.State == ExtendedStateValues.OutboundAgentConnected) && state == ExtendedStateValues.WrapUp)
                record.Statistic[LostOut]++;
            if (state == ExtendedStateValues.Free || state == ExtendedStateValues.Pause || state == ExtendedStateValues.IdleOffline)
                record.Outbound = false;
            record.State = state;
            this.agentMonitors.RemoveAll(c => !this.connections.Contains(c));
            this.groupMonitors.RemoveAll(c => !this.connections.Contains(c));
            this.agentMonitors.ForEach(c => c.Send(PowerMessageId.AcdAgentMonitorDataUpdate, this.AgentMonitorData(c.Agent ?? agent, new[] { agent })));
            this.groupMonitors.ForEach(c => c.Send(PowerMessageId.AcdGroupMonitorData, this.GroupMonitorData()));
            // An agent set ready while busy on his phone stays busy; logged out, his phone's count is no longer known.
            if (state == ExtendedStateValues.IdleOffline)
                record.BusyOnPhone = false;
            else if (state == ExtendedStateValues.Free && record.BusyOnPhone)
                this.SetState(agent, ExtendedStateValues.ExternBusy);
        }

        /// <summary>A typed command of this area, and what it did; null where it is not one.</summary>
        private string CommandCalls(string[] words)
        {
            if (words[0] != "notice")
                return null;
            var agent = words.Length > 2 ? this.roster.Find(words[1]) : null;
            if (agent?.Connection == null)
                return "usage: notice <logged-in login> <text>";
            // The supervisor's notice: a remote command 400 (message box) with its text.
            agent.Connection.Send(PowerMessageId.C2CRemoteControl, Items(1, 0, "AcdServer@" + Environment.MachineName, (int)RemoteCommand.MessageBox, Text(words, 2)));
            return "notice sent to " + agent.Login;
        }

        /// <summary>
        /// Offers an inbound call from number to the agent in its telephony group, and rings the agent's own TAPI line where one is linked.
        /// The transit section marks a phantom call; without one, a call from a phase-2 number of calls.txt is a phase-2 call.
        /// </summary>
        private void OfferCall(Agent agent, int offer, string number, string transit = "")
        {
            var group = this.roster.GroupOf(agent, (int)AcdChannel.Telephony);
            this.NewCall(agent, number);
            agent.Connection.Send(PowerMessageId.AcdInboundCall, Items(1, Items(2, group.Id, offer, string.Empty),
                Items(2, offer, number, string.Empty, string.Empty), this.CallFeatures(group.Id, number),
                transit.Length == 0 && this.IsPhase2(number) ? Items(2, 0, 1) : transit));
            if (this.TapiLine(agent) == "0" && this.lineLinks.TryGetValue(agent.Number, out var line))
                line.WriteLine("offer " + number);
            this.SetState(agent, ExtendedStateValues.Alerting);
        }

        /// <summary>
        /// A new call of the agent, from or to number (what a transfer hands on); it starts unrecorded, and a recording
        /// of the agent's last call ended with that call.
        /// </summary>
        private void NewCall(Agent agent, string number)
        {
            this.Record(agent).Number = number;
            this.runningRecordings.Remove(agent);
            agent.Connection?.Send(PowerMessageId.VoiceRecStatus, Items(1, (int)VoiceRecordingStateValues.Ready, 0));
        }

        /// <summary>Whether calls from number come in the ACD's phase 2, where a Rückfrage is the ACD's phantom call (calls.txt).</summary>
        private bool IsPhase2(string number)
        {
            return this.CallsData("phase2").Any(p => p.Skip(1).Contains(number));
        }

        /// <summary>AcdPhantomCallState: the state of the agent's phantom call to the consulted agent (null: none found).</summary>
        private void SendPhantomState(Agent agent, Agent consulted, PhantomCallStateInfo state)
        {
            var group = consulted == null ? null : this.roster.GroupOf(consulted, (int)AcdChannel.Telephony);
            agent.Connection?.Send(PowerMessageId.AcdPhantomCallState, Items(1, (int)state, consulted?.Id ?? 0, consulted?.Name ?? string.Empty,
                group?.Id ?? 0, group?.Name ?? string.Empty, consulted?.Number ?? string.Empty, 1, 0));
        }

        private static bool InCall(ExtendedStateValues state)
        {
            return state == ExtendedStateValues.Alerting || state == ExtendedStateValues.AgentCall || state == ExtendedStateValues.OutboundAgentAlerting || Talking.Contains(state);
        }

        /// <summary>
        /// Listens on 127.0.0.1 for the TAPI stand-in's lines (stubs/Tapi), at a free port that it leaves in the temp folder's file
        /// named by tapi.txt's "switch" line: each line names its address ("line 1002"), is told "offer <caller number>" and "drop",
        /// and tells "answered" when the offered call is answered on it.
        /// </summary>
        private void StartLines()
        {
            var file = Path.Combine(this.DataFolder, "tapi.txt");
            this.switchFile = (File.Exists(file) ? File.ReadAllLines(file) : new string[0]).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(w => w.Length == 2 && w[0] == "switch").Select(w => Path.Combine(Path.GetTempPath(), w[1])).FirstOrDefault();
            if (this.switchFile == null)
                return;
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            this.lineListener = listener;
            File.WriteAllText(this.switchFile, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var client = listener.AcceptTcpClient();
                        new Thread(() => this.ServeLine(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }) { IsBackground = true, Name = "AcdServer TAPI lines" }.Start();
        }

        private void StopLines()
        {
            if (this.lineListener != null && File.Exists(this.switchFile) && File.ReadAllText(this.switchFile) == ((IPEndPoint)this.lineListener.LocalEndpoint).Port.ToString())
                File.Delete(this.switchFile);
            this.lineListener?.Stop();
            lock (this)
                this.lineLinks.Values.ToList().ForEach(l => l.Close());
        }

        /// <summary>One linked TAPI line: the agent whose number is its address answers an offered call on it.</summary>
        private void ServeLine(TcpClient client)
        {
            var address = string.Empty;
            var writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
            try
            {
                using (client)
                using (var reader = new StreamReader(client.GetStream()))
                {
                    string text;
                    while ((text = reader.ReadLine()) != null)
                    {
                        Console.WriteLine("<- line {0}: {1}", address, text);
                        lock (this)
                        {
                            var agent = this.roster.Agents.FirstOrDefault(a => a.Number == address && a.Connection != null);
                            if (text.StartsWith("line "))
                                this.lineLinks[address = text.Substring(5)] = writer;
                            else if (text == "answered" && agent?.State == ExtendedStateValues.Alerting)
                                this.SetState(agent, ExtendedStateValues.Connected);
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            lock (this)
                if (this.lineLinks.TryGetValue(address, out var linked) && linked == writer)
                    this.lineLinks.Remove(address);
        }

        /// <summary>The line's features: the client's defaults for an inbound call, and joining a conference where the customer has conferences.</summary>
        private int LineFeatures()
        {
            return (int)(LINECALLFEATURE.DROP | LINECALLFEATURE.GATHERDIGITS | LINECALLFEATURE.GENERATETONE | LINECALLFEATURE.HOLD | LINECALLFEATURE.REDIRECT
                | LINECALLFEATURE.SETUPCONF | LINECALLFEATURE.SETUPTRANSFER | LINECALLFEATURE.UNHOLD
                | (this.CallsData("permission").Any(p => p[1] == "15" && p[2] == "1") ? LINECALLFEATURE.ADDTOCONF : 0));
        }

        /// <summary>Whether the agent's phone is a Snom desk phone, which its dialer session then uses as its line.</summary>
        private bool IsSnomAgent(Agent agent)
        {
            return this.CallsData("snom").Any(s => string.Equals(s[1], agent.Login, StringComparison.OrdinalIgnoreCase));
        }

        private bool IsSupervisor(Agent agent)
        {
            return this.CallsData("supervisor").Any(s => string.Equals(s[1], agent.Login, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The TAPI-controller line of the agent: of the line entry naming its login, or naming none.</summary>
        private string TapiLine(Agent agent)
        {
            return this.CallsData("line").Where(l => l.Length < 3 || l[2].Split(',').Contains(agent.Login, StringComparer.OrdinalIgnoreCase))
                .Select(l => l[1]).FirstOrDefault() ?? "0";
        }

        /// <summary>Moves the agent on from state to next after milliseconds, unless it left state meanwhile.</summary>
        private void After(int milliseconds, Agent agent, ExtendedStateValues state, ExtendedStateValues next)
        {
            Task.Delay(milliseconds).ContinueWith(t =>
            {
                lock (this)
                    if (agent.State == state)
                        this.SetState(agent, next);
            });
        }

        /// <summary>Adds the seconds spent in the record's state up to now to the statistic's times.</summary>
        private static void Count(int[] statistic, CallsRecord record, DateTime now)
        {
            var seconds = (int)(now - record.Since).TotalSeconds;
            if (record.State != ExtendedStateValues.IdleOffline)
                statistic[LoginTime] += seconds;
            if (record.State == ExtendedStateValues.Pause)
                statistic[BreakTime] += seconds;
            else if (Talking.Contains(record.State))
                statistic[record.Outbound ? CallTimeOut : CallTimeIn] += seconds;
            else if (record.State == ExtendedStateValues.WrapUp)
                statistic[record.Outbound ? WrapUpOut : WrapUpIn] += seconds;
            else if (record.State == ExtendedStateValues.Alerting)
                statistic[AlertingIn] += seconds;
            else if (record.State == ExtendedStateValues.OutboundAgentAlerting)
                statistic[AlertingOut] += seconds;
        }

        /// <summary>AcdAgentMonitorDataInit/Update: the states of the agents given, for the monitoring agent.</summary>
        private string AgentMonitorData(Agent monitoring, IEnumerable<Agent> agents)
        {
            return Items(1, monitoring.Id, this.Topicality(), Items(2, agents.Select(a => Items(3, a.Id, (int)a.State,
                this.Record(a).Since.ToString(GlobalConstantValues.CommonDataTimeFormat), 0, string.Empty, 0,
                this.roster.GroupOf(a, (int)AcdChannel.Telephony)?.Id ?? 0, string.Empty, a.State == ExtendedStateValues.Pause ? this.Record(a).BreakReason : string.Empty,
                string.Empty, string.Empty, string.Empty))
                .Concat(new[] { string.Empty }).ToArray()), Now(), string.Empty);
        }

        /// <summary>
        /// AcdGroupMonitorData: each group's counters, counted from its agents' states and the calls offered since the start: the service
        /// level now (of the calls waiting now, those waiting no longer than the service level time; none waiting: 100) and since the
        /// start (of the calls offered and no longer ringing, those answered within that time), the availability since the start (of those calls, the answered ones),
        /// and per answered call the average seconds of handling (talk and wrap-up, as the client's AHT) and of wrap-up.
        /// </summary>
        private string GroupMonitorData()
        {
            return Items(1, Items(2, this.roster.Groups.Select(g =>
            {
                var agents = this.roster.Agents.Where(a => a.GroupIds.Contains(g.Id)).ToList();
                Func<Func<Agent, bool>, int> count = test => agents.Count(test);
                var loggedIn = count(a => a.State != ExtendedStateValues.IdleOffline);
                var free = count(a => a.State == ExtendedStateValues.Free);
                // Calls count in the group each agent takes calls for.
                var callers = agents.Where(a => this.roster.GroupOf(a, (int)AcdChannel.Telephony) == g).ToList();
                var alerting = callers.Where(a => a.State == ExtendedStateValues.Alerting).ToList();
                var busy = callers.Count(a => Talking.Contains(a.State));
                // Calls waiting in the group's queue (`queue`) wait as the ringing ones do, since they came.
                var waiting = alerting.Select(a => this.Record(a).Since).Concat(this.waitingCalls.Where(w => w.Group == g).Select(w => w.Since)).ToList();
                var waited = waiting.Select(since => (int)(DateTime.Now - since).TotalSeconds).ToList();
                var calls = this.GroupCalls(g);
                // A call still ringing is neither answered nor lost yet.
                var decided = calls[0] - alerting.Count;
                return Items(3, g.Id, Items(4, waiting.Count + busy, Items(5, waiting.Count, 0), 0, busy, waited.DefaultIfEmpty(0).Max(),
                    Items(5, waited.Count == 0 ? 100 : waited.Count(w => w <= this.ServiceLevelSeconds()) * 100 / waited.Count, 0),
                    Items(5, loggedIn == 0 ? 0 : free * 100 / loggedIn, 0), Items(5, free, 0),
                    count(a => a.State == ExtendedStateValues.WrapUp), count(a => a.State == ExtendedStateValues.Pause), alerting.Count, busy, loggedIn,
                    calls[1] == 0 ? 0 : (calls[3] + calls[4]) / calls[1], calls[1] == 0 ? 0 : calls[4] / calls[1], Items(5, decided <= 0 ? 0 : calls[2] * 100 / decided, 0), Items(5, decided <= 0 ? 0 : calls[1] * 100 / decided, 0), calls[0], calls[1]), 0);
            }).Concat(new[] { string.Empty }).ToArray()), string.Empty, string.Empty);
        }

        private CallsRecord Record(Agent agent)
        {
            if (!this.records.TryGetValue(agent, out var record))
                this.records[agent] = record = new CallsRecord { State = agent.State };
            return record;
        }

        /// <summary>Calls offered to a group, answered there and answered within the service level time since the start; seconds of their talk and wrap-up.</summary>
        private int[] GroupCalls(Group group)
        {
            var id = group?.Id ?? 0;
            if (!this.groupCalls.TryGetValue(id, out var calls))
                this.groupCalls[id] = calls = new int[5];
            return calls;
        }

        /// <summary>The seconds of ringing within which an answered call counts for the service level (calls.txt "servicelevel", else 20).</summary>
        private int ServiceLevelSeconds()
        {
            return this.CallsData("servicelevel").Select(s => int.Parse(s[1])).DefaultIfEmpty(20).First();
        }

        /// <summary>The call reasons, their fields joined at separator level.</summary>
        private string[] CallReasons(int level)
        {
            return this.CallsData("callreason").Select(r => Items(level, r[1], r[2], Text(r, 3), 0)).Concat(new[] { string.Empty }).ToArray();
        }

        private string Topicality()
        {
            return this.started.ToString(GlobalConstantValues.CommonDataTimeFormat);
        }

        /// <summary>The lines of calls.txt beside the agents file that start with key, split into words.</summary>
        private IEnumerable<string[]> CallsData(string key)
        {
            if (this.callsData == null)
            {
                var file = Path.Combine(this.DataFolder, "calls.txt");
                this.callsData = (File.Exists(file) ? File.ReadAllLines(file) : new string[0]).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#"))
                    .Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToList();
            }
            return this.callsData.Where(f => f[0] == key);
        }

        private static string Text(string[] words, int from)
        {
            return string.Join(" ", words.Skip(from));
        }

        private static char Separator(int level)
        {
            return GlobalConstantValues.MessageSeparator[level];
        }

        /// <summary>The values joined with the separator of level.</summary>
        private static string Items(int level, params object[] values)
        {
            return string.Join(Separator(level).ToString(), values);
        }
    }
}
