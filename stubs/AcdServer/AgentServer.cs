// Stand-in for the agent server (ACD), which commands a call centre's switches. It answers the
// client's PowerMessages as the client's own parsers read them (layouts taken from the message
// classes of AgentClient.Core), keeps each agent's state from what the client asks, and offers
// calls, e-mails and chats on typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting;

namespace AcdServer
{
    public partial class AgentServer
    {
        public static readonly char S1 = GlobalConstantValues.MessageSeparator[1];
        public static readonly char S2 = GlobalConstantValues.MessageSeparator[2];
        public static readonly char S3 = GlobalConstantValues.MessageSeparator[3];
        public static readonly char S4 = GlobalConstantValues.MessageSeparator[4];
        public static readonly char S5 = GlobalConstantValues.MessageSeparator[5];

        /// <summary>The state each command of the client puts its agent in.</summary>
        private static readonly Dictionary<PowerMessageId, ExtendedStateValues> States = new Dictionary<PowerMessageId, ExtendedStateValues>
        {
            { PowerMessageId.AcdLoginAndSetNumber, ExtendedStateValues.Pause },
            { PowerMessageId.AcdSetBreakCode, ExtendedStateValues.Pause },
            { PowerMessageId.AcdReady, ExtendedStateValues.Free },
            // Bereit in a break with an e-mail or chat in processing: the agent is back at that item, which stays open.
            { PowerMessageId.AcdTransitUmsPauseReady, ExtendedStateValues.Free },
            { PowerMessageId.AcdLogout, ExtendedStateValues.IdleOffline },
            { PowerMessageId.AcdTransitAnswerCall, ExtendedStateValues.Connected },
            { PowerMessageId.AcdReconnect, ExtendedStateValues.Connected },
            { PowerMessageId.AcdPutOnHold, ExtendedStateValues.OnHold },
            { PowerMessageId.AcdEndCall, ExtendedStateValues.WrapUp },
            { PowerMessageId.AcdColdTakeover, ExtendedStateValues.WrapUp },
            { PowerMessageId.AcdTakeover, ExtendedStateValues.WrapUp },
            { PowerMessageId.AcdWarmTakeover, ExtendedStateValues.AgentCall },
            { PowerMessageId.AcdStartPhantomCallConference, ExtendedStateValues.Conference },
            { PowerMessageId.AcdTransitConference, ExtendedStateValues.Conference },
            { PowerMessageId.AcdMakeOutCall, ExtendedStateValues.OutboundAgentAlerting },
        };

        private readonly Roster roster;
        private readonly List<Connection> connections = new List<Connection>();
        private TcpListener listener;
        private int offers;

        public AgentServer(Roster roster)
        {
            this.roster = roster;
        }

        /// <summary>The folder of the agents file, where each area's data file lies beside it.</summary>
        public string DataFolder = Path.GetDirectoryName(typeof(AgentServer).Assembly.Location);

        public void Start(int port)
        {
            this.listener = new TcpListener(IPAddress.Loopback, port);
            this.listener.Start();
            this.listener.BeginAcceptTcpClient(this.Accept, null);
            this.StartUms(port);
            this.StartLines();
        }

        public void Stop()
        {
            this.listener.Stop();
            this.previewClock?.Dispose();
            this.StopUms();
            this.StopFollowUps();
            this.StopLines();
            lock (this)
                this.connections.ToList().ForEach(c => c.Close());
        }

        private void Accept(IAsyncResult result)
        {
            try
            {
                var client = this.listener.EndAcceptTcpClient(result);
                lock (this)
                    this.connections.Add(new Connection(this, client));
                this.listener.BeginAcceptTcpClient(this.Accept, null);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        internal void Closed(Connection connection)
        {
            lock (this)
            {
                this.connections.Remove(connection);
                this.SessionEnded(connection);
                if (connection.Agent != null && connection.Agent.Connection == connection)
                    connection.Agent.Connection = null;
            }
        }

        internal void Handle(Connection connection, PowerMessageId id, int transId, string data)
        {
            Console.WriteLine("<- {0} {1}", id, Printable(data));
            var fields = data.Split(S1);
            var agent = connection.Agent;
            lock (this)
            {
                // Each area's file (AgentServer.Dialer/Calls/Lookup/Ums.cs) takes the messages it answers.
                if (this.HandleDialer(connection, agent, id, transId, data, fields) || this.HandleCalls(connection, agent, id, transId, data, fields)
                    || this.HandleLookup(connection, agent, id, transId, data, fields) || this.HandleUms(connection, agent, id, transId, data, fields)
                    || this.HandleViews(connection, agent, id, fields) || this.HandleSupervisor(agent, id, data))
                    return;
                switch (id)
                {
                    case PowerMessageId.Init:
                        connection.Send(PowerMessageId.InitResponse, string.Join(S1.ToString(), (int)AuthenticatenType.Password, "1.0.0", 0,
                            Now(), string.Empty, 0, "AcdServer@" + Environment.MachineName, 256000, string.Empty));
                        return;
                    case PowerMessageId.Login:
                        this.Login(connection, fields);
                        return;
                    case PowerMessageId.Ping:
                        var seconds = DateTime.Now.TimeOfDay.TotalSeconds.ToString(CultureInfo.InvariantCulture);
                        connection.Send(PowerMessageId.Pong, fields[0] + S1 + seconds + S1 + seconds);
                        return;
                    case PowerMessageId.Pong:
                        return;
                }
                if (agent == null)
                {
                    if (id != PowerMessageId.ClientExit)
                        connection.Send(PowerMessageId.GeneralResponse, string.Join(S1.ToString(), (int)ResponseCode.NotLoggedIn, (uint)id, transId, string.Empty));
                    return;
                }
                switch (id)
                {
                    case PowerMessageId.ClientExit:
                        this.SessionEnded(connection);
                        // A blending partner's session ends alone; the agent's own session logs him off.
                        if (agent.Connection == connection)
                        {
                            this.SetState(agent, ExtendedStateValues.IdleOffline);
                            agent.Connection = null;
                        }
                        connection.Agent = null;
                        return;
                    case PowerMessageId.AgentStateQuery:
                        this.SetState(agent, agent.State);
                        return;
                    case PowerMessageId.ClientCacheSetRequest:
                        agent.ClientCache = data.Substring(data.IndexOf(S1) + 1);
                        return;
                    case PowerMessageId.AcdLoginAndSetNumber:
                        agent.Number = data.Split(S2).Last();
                        break;
                }
                // A request's response has the next message id, as the client's message ids pair them.
                var response = id + 1;
                if (States.TryGetValue(id, out var state))
                    this.SetState(agent, state);
                else if (id.ToString().EndsWith("Request") && response.ToString().EndsWith("Response"))
                    connection.Send(response, this.Answer(response, agent, fields));
            }
        }

        /// <summary>Checks the customer, login name, password and groups in that order.</summary>
        private void Login(Connection connection, string[] fields)
        {
            var credentials = fields[1].Split(S2);
            var mode = fields[2].Split(S2)[0];
            var agent = this.roster.Find(Decode(credentials[1]));
            // A blending partner's login (started blended) is the agent's second session beside the one he is logged in with.
            var partner = fields[2].Split(S2)[1] == "1" && agent?.Connection != null && agent.Connection != connection;
            LoginResult result;
            if (fields[0] != this.roster.CustomerId.ToString())
                result = LoginResult.UnknownCustomerSession;
            else if (agent == null)
                result = LoginResult.WrongUserId;
            else if (agent.Password != Decode(credentials[3]))
                result = LoginResult.DataInvalid;
            else if (agent.GroupIds.Count == 0)
                result = LoginResult.AgentHaveNoGroup;
            else if (((UserType)int.Parse(credentials[0]) & UserType.Supervisor) != 0 && !this.IsSupervisor(agent))
                result = LoginResult.NoSupervisorPrivileges;
            else if (agent.Connection != null && agent.Connection != connection && mode == LoginMode.Human.ToString() && !partner)
                result = LoginResult.AlreadyLoggedIn;
            else
                result = LoginResult.Success;
            if (result != LoginResult.Success)
            {
                connection.Send(PowerMessageId.LoginConfirm, ((int)result).ToString());
                return;
            }
            if (agent.Connection != null && agent.Connection != connection && !partner)
                agent.Connection.Agent = null;
            // Both sessions share the session key; the ACD session stays the agent's connection (a dialer session's is its desk's).
            if (!partner || this.Desk(agent).Connection == agent.Connection)
                agent.Connection = connection;
            if (!partner)
            {
                agent.SessionKey = Guid.NewGuid().ToString("N");
                agent.UserType = (UserType)int.Parse(credentials[0]);
            }
            connection.Agent = agent;
            // The blending partner campaigns.txt names: the customer id and name of the client's entry for the other service (0: none).
            var blending = this.Dialer.Partners.TryGetValue(agent.Login, out var named) ? named : new[] { "0", string.Empty };
            connection.Send(PowerMessageId.LoginConfirm, string.Join(S1.ToString(),
                (int)LoginResult.Success,
                string.Join(S2.ToString(), agent.Id, agent.Name, blending[0], blending[1], string.Empty, string.Empty),
                string.Join(S2.ToString(), 1, agent.Number, agent.Number, 0, 0, 0, 0, 0, 0, 0, string.Empty, 0, 1, this.IsSnomAgent(agent) ? 1 : 0, 0),
                string.Join(S2.ToString(), agent.SessionKey, 0, this.TapiLine(agent))));
        }

        /// <summary>The content of the response to a request, from the roster and the agent.</summary>
        private string Answer(PowerMessageId response, Agent agent, string[] fields)
        {
            switch (response)
            {
                case PowerMessageId.AcdCustomerConfigDataResponse:
                    var customer = new string[58];
                    customer[0] = ((int)ResponseCode.Ok).ToString();
                    customer[1] = string.Join(S2.ToString(), this.roster.Groups.Select(g => string.Join(S3.ToString(),
                        g.Id, g.Name, agent.GroupIds.Contains(g.Id) ? 1 : 0, 0, 0, string.Empty, g.Channel, string.Empty, 0))) + S2;
                    customer[11] = Now();
                    customer[23] = agent.GroupIds[0].ToString();
                    customer[54] = this.roster.CustomerName;
                    this.ConfigureCalls(customer, agent);
                    this.ConfigureLookup(customer, agent);
                    this.ConfigureUms(customer, agent);
                    this.ConfigureViews(customer);
                    return string.Join(S1.ToString(), customer);
                case PowerMessageId.AcdGroupConfigDataResponse:
                    var group = this.roster.Groups.FirstOrDefault(g => g.Id.ToString() == fields.Last()) ?? new Group();
                    var groupFields = new List<string> { "0", group.Id.ToString(), Now(), string.Empty, string.Empty, group.Name };
                    this.ConfigureGroupCalls(groupFields, group);
                    this.ConfigureGroupLookup(groupFields, group);
                    this.ConfigureGroupUms(groupFields, group);
                    return string.Join(S1.ToString(), groupFields);
                case PowerMessageId.AcdGroupBlockingListResponse:
                    return string.Join(S1.ToString(), string.Empty, string.Join(S2.ToString(), agent.GroupIds) + S2, 0, agent.GroupIds.Count);
                case PowerMessageId.ClientCacheGetResponse:
                    return agent.Id.ToString() + S1 + agent.ClientCache;
                case PowerMessageId.TimeZoneResponse:
                    return Now() + S1 + TimeZoneInfo.Local.Id + S2 + TimeZoneInfo.Local.Id;
                default:
                    // One separator: no fields, yet content, as the client reads no frame without.
                    return S1.ToString();
            }
        }

        private void SetState(Agent agent, ExtendedStateValues state)
        {
            agent.State = state;
            agent.Connection?.Send(PowerMessageId.AcdExtendedState, ((int)state).ToString());
            this.StateChanged(agent);
        }

        /// <summary>Sets field index of a message's fields, adding empty fields up to it.</summary>
        internal static void Put(List<string> fields, int index, object value)
        {
            while (fields.Count <= index)
                fields.Add(string.Empty);
            fields[index] = value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Typed commands: "agents", "call login [caller number]" here, the others in each area's file ("mail", "umsmail",
        /// "chat" in AgentServer.Ums.cs). Returns what happened.
        /// </summary>
        public string Command(string line)
        {
            var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return string.Empty;
            lock (this)
            {
                var done = this.CommandCalls(words) ?? this.CommandLookup(words) ?? this.CommandUms(words) ?? this.CommandDialer(words);
                if (done != null)
                    return done;
                if (!new[] { "agents", "call" }.Contains(words[0]))
                    return "commands: agents | call <login> [number] | mail <login> [sender] [subject] [| text [| file]] | umsmail <login> [sender] [subject] [| text] | chat <login> [text] | notice <login> <text>"
                        + " | queue <group> [number] | info <login> <text> | script <login> <name or id> | browser <login> <address> [<no direct delegation> <feature type> [name]] | dialer | datasets [campaign id] | quit";
                if (words[0] == "agents")
                    return string.Join(Environment.NewLine, this.roster.Agents.Select(a => string.Format("{0} ({1}): {2}{3}", a.Login, a.Name, a.State, a.Connection == null ? ", not connected" : string.Empty)));
                var agent = words.Length > 1 ? this.roster.Find(words[1]) : null;
                if (agent?.Connection == null)
                    return "no logged-in agent " + (words.Length > 1 ? words[1] : string.Empty);
                if (agent.State != ExtendedStateValues.Free)
                    return agent.Login + " is not free but " + agent.State;
                this.OfferCall(agent, ++this.offers, words.Length > 2 ? words[2] : "0301234567");
                return "call offered to " + agent.Login;
            }
        }

        private static string Decode(string base64)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
            }
            catch (FormatException)
            {
                return string.Empty;
            }
        }

        private static string Now()
        {
            return DateTime.Now.ToString(GlobalConstantValues.CommonDataTimeFormat);
        }

        internal static string Printable(string data)
        {
            // A screen picture (C2CVideoTransfer) is shown by its start and length only.
            var shown = data.Length > 4000 ? data.Substring(0, 200) + "… (" + data.Length + " characters)" : data;
            return new string(shown.Select(c => c < ' ' ? '|' : c).ToArray());
        }
    }
}
