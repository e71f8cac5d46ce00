// Stand-in for the agent server: phone book, standing data, call histories, pick list, guidelines, recording, info text, scripts,
// call notes, the client's browser (the rest of the partial class AgentServer in AgentServer.cs).
// It answers from contacts.txt, guidelines.txt and scripts.txt beside agents.txt and from the calls,
// queued calls, recordings, call notes and phone book entries added or changed in this run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.PhoneBook;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.Guideline;
using AgentClient.CrossCutting;
using Criterion = AgentClient.Core.Acd.PhoneBook.SearchCriteria.SearchCriterion;

namespace AcdServer
{
    public partial class AgentServer
    {
        /// <summary>A contact of contacts.txt: id, numbers, the eleven address fields in the order the client reads them, mails.</summary>
        private class PhoneBookContact
        {
            public int Id;
            public string[] Numbers;
            public string[] Address;
            public string[] Mails;
        }

        /// <summary>A call offered to or placed by an agent in this run, as the messages to its client told.</summary>
        private class LoggedCall
        {
            public int Id;
            public Agent Agent;
            public string Number;
            public bool Inbound;
            public int GroupId;
            public DateTime Time;
            public DateTime Connected;
            public DateTime Ended;

            /// <summary>The content of the AcdInboundCall or AcdOutboundCall that told the client of this call.</summary>
            public string Told;

            /// <summary>The call of another agent handed on as this one, whose notes come with it.</summary>
            public LoggedCall From;

            /// <summary>The call notes (Base64 XML) its agent stored, and the part number of a request for them still waiting for the handing agent's notes.</summary>
            public string Notes;
            public string NotesAsked;
        }

        /// <summary>A call put in a group's queue by the `queue` command.</summary>
        private class QueuedCall
        {
            public int Id;
            public Group Group;
            public string Number;
            public DateTime Since;
        }

        private class GuidelineData
        {
            public int Id;
            public List<int> GroupIds = new List<int>();
            public string Name;
            public List<string> Pages = new List<string>();
        }

        private class WorkflowScript
        {
            public int Id;
            public string Name;
            public List<string> Lines = new List<string>();
        }

        private readonly List<LoggedCall> callLog = new List<LoggedCall>();
        private readonly List<QueuedCall> waitingCalls = new List<QueuedCall>();
        private readonly Dictionary<Agent, int> runningRecordings = new Dictionary<Agent, int>();
        private readonly Dictionary<string, string> messageParts = new Dictionary<string, string>();
        private List<PhoneBookContact> phoneBook;
        private List<GuidelineData> guidelineData;
        private List<WorkflowScript> workflowScripts;
        private DateTime lookupLoaded;
        private int lastQueuedId;
        private int lastRecordingId;

        private static char Sep(int level) => GlobalConstantValues.MessageSeparator[level];

        private static string Joined(int level, IEnumerable<object> values) => string.Join(Sep(level).ToString(), values);

        private static string Joined(int level, params object[] values) => Joined(level, (IEnumerable<object>)values);

        /// <summary>Reads the data files once, on first use (DataFolder is set after construction).</summary>
        private void LoadLookup()
        {
            if (this.phoneBook != null)
                return;
            this.lookupLoaded = DateTime.Now;
            this.phoneBook = DataLines("contacts.txt").Select(l => l.Split(';')).Select(f => new PhoneBookContact
            {
                Id = int.Parse(f[0]),
                Numbers = Slots4(f[1]),
                Address = f.Skip(2).Take(11).ToArray(),
                Mails = Slots4(f.Length > 13 ? f[13] : string.Empty),
            }).ToList();
            this.guidelineData = new List<GuidelineData>();
            foreach (var f in DataLines("guidelines.txt").Select(l => l.Split(new[] { ' ' }, 4)))
            {
                var guideline = this.guidelineData.LastOrDefault();
                if (f[0] == "guideline")
                    this.guidelineData.Add(new GuidelineData { Id = int.Parse(f[1]), GroupIds = f[2] == "-" ? new List<int>() : f[2].Split(',').Select(int.Parse).ToList(), Name = f[3] });
                else if (f[0] == "page")
                    // id S4 name S4 elements S4 description S4 deciding element S4 next page S4 design type
                    guideline.Pages.Add(Joined(4, f[1], f[3], string.Empty, string.Empty, 0, f[2], 1));
                else
                {
                    var page = guideline.Pages.Count - 1;
                    var parts = f[3].Split('|');
                    var type = f[0] == "info" ? PageElementTypes.InfoText : f[0] == "text" ? PageElementTypes.TextBox : PageElementTypes.ComboBox;
                    // A text box: format, length, lines, colours, bold, italic, underlined, pattern, message; a combo box: preselected and options (id, text, code S10 base64 value, next page).
                    var options = type == PageElementTypes.TextBox ? Joined(7, 0, 100, 1, 0, 0, 0, 0, 0, string.Empty, string.Empty)
                        : type == PageElementTypes.ComboBox ? Joined(7, 0, Joined(8, parts.Skip(1).Select((o, i) => (object)Joined(9, i + 1, o, Joined(10, o, string.Empty), 0))) + Sep(8)) : string.Empty;
                    var element = Joined(6, f[1], parts[0] + Sep(7), f[2], (int)type, options);
                    var fields = guideline.Pages[page].Split(Sep(4));
                    fields[2] += element + Sep(5);
                    guideline.Pages[page] = Joined(4, fields);
                }
            }
            this.workflowScripts = new List<WorkflowScript>();
            foreach (var line in this.DataLines("scripts.txt", false))
            {
                if (line.StartsWith("script "))
                {
                    var f = line.Split(new[] { ' ' }, 3);
                    this.workflowScripts.Add(new WorkflowScript { Id = int.Parse(f[1]), Name = f[2].Trim() });
                }
                else if (line.Trim() != "end" && this.workflowScripts.Count > 0)
                    this.workflowScripts.Last().Lines.Add(line);
            }
        }

        /// <summary>The lines of a data file without comments; none where the file is missing.</summary>
        private IEnumerable<string> DataLines(string file, bool trim = true)
        {
            var path = Path.Combine(this.DataFolder, file);
            var lines = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
            return lines.Select(l => trim ? l.Trim() : l).Where(l => l.Trim().Length > 0 && !l.StartsWith("#"));
        }

        /// <summary>Four slots of a comma-separated list, as the client reads numbers and mails.</summary>
        private static string[] Slots4(string list)
        {
            return list.Split(',').Select(s => s.Trim()).Concat(Enumerable.Repeat(string.Empty, 4)).Take(4).ToArray();
        }

        /// <summary>A standing-data entry: id, numbers, address, mails, personal flag, accounts; groups split by Sep(level), their parts by Sep(level + 1).</summary>
        private static string EntryOf(PhoneBookContact contact, int level)
        {
            return Joined(level, contact.Id, Joined(level + 1, contact.Numbers), Joined(level + 1, contact.Address), Joined(level + 1, contact.Mails), 0, string.Empty);
        }

        private static string DigitsOf(string number) => new string((number ?? string.Empty).Where(char.IsDigit).ToArray());

        private List<PhoneBookContact> ContactsOf(string number)
        {
            return this.phoneBook.Where(c => DigitsOf(number).Length > 0 && c.Numbers.Any(n => DigitsOf(n) == DigitsOf(number))).ToList();
        }

        /// <summary>Address order: company, location, department, last, first, street, number, city, zip, comment, customer number.</summary>
        private static readonly Dictionary<Criterion, int> AddressIndexes = new Dictionary<Criterion, int>
        {
            { Criterion.Firma, 0 }, { Criterion.Standort, 1 }, { Criterion.Abteilung, 2 }, { Criterion.Nachname, 3 }, { Criterion.Vorname, 4 },
            { Criterion.Strasse, 5 }, { Criterion.Nummer, 6 }, { Criterion.Ort, 7 }, { Criterion.PLZ, 8 }, { Criterion.Bemerkung, 9 }, { Criterion.Kundennummer, 10 },
        };

        /// <summary>The values of a contact that a phone book criterion searches.</summary>
        private static IEnumerable<string> SearchedValues(PhoneBookContact contact, Criterion criterion)
        {
            if (AddressIndexes.TryGetValue(criterion, out var index))
                return new[] { contact.Address[index] };
            if (criterion >= Criterion.Telefonnummer1 && criterion <= Criterion.Telefonnummer4)
                return new[] { contact.Numbers[criterion - Criterion.Telefonnummer1] };
            if (criterion >= Criterion.Email1 && criterion <= Criterion.Email4)
                return new[] { contact.Mails[criterion - Criterion.Email1] };
            return criterion == Criterion.AllPhones ? contact.Numbers : criterion == Criterion.AllMails ? contact.Mails : contact.Address.Concat(contact.Numbers).Concat(contact.Mails);
        }

        /// <summary>Sets the value of a contact that a phone book criterion names, as an edited or new entry gives it.</summary>
        private static void SetValue(PhoneBookContact contact, Criterion criterion, string value)
        {
            if (AddressIndexes.TryGetValue(criterion, out var index))
                contact.Address[index] = value;
            else if (criterion >= Criterion.Telefonnummer1 && criterion <= Criterion.Telefonnummer4)
                contact.Numbers[criterion - Criterion.Telefonnummer1] = value;
            else if (criterion >= Criterion.Email1 && criterion <= Criterion.Email4)
                contact.Mails[criterion - Criterion.Email1] = value;
        }

        /// <summary>PhonebookRequest: agent, tag, "start S4 count S3 (criterion S5 value S4)...", type, channel.</summary>
        private string PhonebookAnswer(string[] fields)
        {
            var query = fields[2].Split(Sep(3));
            var range = query[0].Split(Sep(4));
            var criteria = (query.Length > 1 ? query[1] : string.Empty).Split(Sep(4)).Where(c => c.Contains(Sep(5))).Select(c => c.Split(Sep(5))).ToList();
            var found = this.phoneBook.Where(contact => criteria.All(c => SearchedValues(contact, (Criterion)int.Parse(c[0]))
                .Any(v => v.IndexOf(c[1].Trim('*', ' '), StringComparison.CurrentCultureIgnoreCase) >= 0))).ToList();
            var start = int.Parse(range[0]);
            var page = found.Skip(start).Take(range.Length > 1 ? int.Parse(range[1]) : found.Count);
            return Joined(1, Joined(2, fields[1], start, found.Count), Joined(2, page.Select(c => (object)EntryOf(c, 3))) + Sep(2));
        }

        /// <summary>Records the calls, their states and the caller's contact from what is sent to a client (called by Connection.Send).</summary>
        internal void SentToClient(Connection connection, PowerMessageId id, string data)
        {
            var agent = connection.Agent;
            if (agent == null || (id != PowerMessageId.AcdInboundCall && id != PowerMessageId.AcdOutboundCall && id != PowerMessageId.AcdExtendedState))
                return;
            var fields = data.Split(Sep(1));
            lock (this)
            {
                this.LoadLookup();
                var call = this.CurrentCall(agent);
                if (id == PowerMessageId.AcdExtendedState)
                {
                    var state = (ExtendedStateValues)int.Parse(fields[0]);
                    if (call == null || state == ExtendedStateValues.ExtendedHistEnterEnabled)
                        return;
                    if ((state == ExtendedStateValues.Connected || state == ExtendedStateValues.OutboundConnected) && call.Connected == DateTime.MinValue)
                    {
                        call.Connected = DateTime.Now;
                        // An answered inbound call's notes may be entered from now on (state 98); the call goes on connected.
                        if (call.Inbound)
                        {
                            connection.Send(PowerMessageId.AcdExtendedState, ((int)ExtendedStateValues.ExtendedHistEnterEnabled).ToString());
                            connection.Send(PowerMessageId.AcdExtendedState, fields[0]);
                        }
                    }
                    else if (!(state >= ExtendedStateValues.Calling && state <= ExtendedStateValues.AgentCall || state >= ExtendedStateValues.OutboundAgentAlerting
                        && state <= ExtendedStateValues.OutboundConnected || state == ExtendedStateValues.Conference))
                    {
                        call.Ended = DateTime.Now;
                        this.runningRecordings.Remove(agent);
                    }
                    return;
                }
                // The agent's call told again (AcdNewCallRequest) is no new call.
                if (call?.Told == data)
                    return;
                var number = fields[1].Split(Sep(2)).ElementAtOrDefault(1) ?? string.Empty;
                int.TryParse(fields[0].Split(Sep(2))[0], out var group);
                // A call offered while another agent talks to that number is the call that agent hands on.
                var from = this.callLog.LastOrDefault(c => c.Agent != agent && c.Ended == DateTime.MinValue && c.Connected != DateTime.MinValue && DigitsOf(c.Number) == DigitsOf(number));
                var logged = new LoggedCall { Id = this.callLog.Count + 1, Agent = agent, Number = number, Inbound = id == PowerMessageId.AcdInboundCall, GroupId = group, Time = DateTime.Now, From = from, Told = data };
                this.callLog.Add(logged);
                if (id == PowerMessageId.AcdInboundCall)
                {
                    var found = this.ContactsOf(number);
                    var clipboard = this.ClipboardText(number) ?? string.Join(", ", found.Select(c => c.Address[3] + " " + c.Address[4] + " " + c.Address[10]));
                    connection.Send(PowerMessageId.NewCallContactResponse, Joined(1, Joined(2, found.Select(c => (object)EntryOf(c, 3))) + Sep(2), clipboard));
                    // With the caller's contact, the caller's earlier calls of this run, for the contact history during the call.
                    var numbers = found.SelectMany(c => c.Numbers).Concat(new[] { number }).Select(DigitsOf).Where(n => n.Length > 0).ToList();
                    connection.Send(PowerMessageId.AcdCallHistory, this.CallHistory(c => c != logged && numbers.Contains(DigitsOf(c.Number))));
                }
            }
        }

        /// <summary>
        /// The features section (field 2) of an offered call from number in that group: recording, junk marking and
        /// mute allowed (a recording starts only where mute could), the caller's clipboard text, the group's guidelines (the first starts by itself).
        /// </summary>
        private string CallFeatures(int groupId, string number)
        {
            this.LoadLookup();
            var named = this.guidelineData.Where(g => g.GroupIds.Contains(groupId)).ToList();
            var list = Joined(4, named.Select(g => (object)Joined(5, g.Id, this.lookupLoaded.ToString(GlobalConstantValues.CommonDataTimeFormat), g.Name))) + Sep(4);
            // topicality, recording S3 junk S3 UMS, clipboard, guidelines, wrap-up, line features, mute
            return Joined(2, string.Empty, Joined(3, 1, 1, 0), this.ClipboardText(number) ?? string.Empty, Joined(3, named.Select(g => g.Id).FirstOrDefault(), list), string.Empty, this.LineFeatures(), 1);
        }

        /// <summary>The clipboard text calls.txt gives the caller ("clipboard <number> <text>"), or null.</summary>
        private string ClipboardText(string number)
        {
            return this.CallsData("clipboard").Where(c => c.Length > 2 && DigitsOf(c[1]) == DigitsOf(number)).Select(c => Text(c, 2)).FirstOrDefault();
        }

        /// <summary>Offers a waiting or picked call to an agent, as the `call` command does.</summary>
        private void OfferPicked(Agent agent, int groupId, string number)
        {
            var offer = ++this.offers;
            this.NewCall(agent, number);
            agent.Connection.Send(PowerMessageId.AcdInboundCall, Joined(1,
                Joined(2, groupId, offer, string.Empty, 0, 0, 0, 0, 0, 0, 0, 0, 1), Joined(2, offer, number, string.Empty, string.Empty), this.CallFeatures(groupId, number), string.Empty));
            this.SetState(agent, ExtendedStateValues.Alerting);
        }

        /// <summary>AcdCallHistory: the calls of this run given, newest first.</summary>
        private string CallHistory(Func<LoggedCall, bool> which)
        {
            // history id, agent name, agent id, group, cost centre id and name, -, -, time, inbound, seconds, -, reasons, comment, connected, number
            return Joined(1, LoggedCalls(which).Select(c => (object)Joined(2, c.Id, c.Agent.Name, c.Agent.Id,
                this.NameOfGroup(c.GroupId), 0, string.Empty, string.Empty, string.Empty, c.Time.ToString(GlobalConstantValues.CommonDataTimeFormat), c.Inbound ? 1 : 0, TalkSeconds(c),
                string.Empty, string.Empty, string.Empty, c.Connected == DateTime.MinValue ? 0 : 1, c.Number))) + S1;
        }

        /// <summary>
        /// The call notes: a request's parts (agent S2 last part, part number, text) are joined by part number.
        /// Stored notes (tag S2 Base64 XML) are the agent's last call's; asked for, a call's own notes or those of
        /// the call handed on as it are sent (status S2 notes), and a handed-on call's request waits for them.
        /// </summary>
        private void CallNotes(Connection connection, Agent agent, PowerMessageId id, int transId, string[] fields)
        {
            var key = agent.Id + "/" + fields.ElementAtOrDefault(1);
            this.messageParts[key] = (this.messageParts.TryGetValue(key, out var before) ? before : string.Empty) + string.Join(S1.ToString(), fields.Skip(2));
            if (fields[0].Split(S2).ElementAtOrDefault(1) != "1")
                return;
            var text = this.messageParts[key];
            this.messageParts.Remove(key);
            var call = this.callLog.LastOrDefault(c => c.Agent == agent);
            if (id == PowerMessageId.AcdClientCommMultiMsgStoreXmlRequest)
            {
                connection.Send(PowerMessageId.AcdClientCommMultiMsgStoreXmlResponse, Joined(1, transId, call == null ? 1 : 0));
                if (call == null)
                    return;
                call.Notes = text.Split(S2).ElementAtOrDefault(1) ?? string.Empty;
                Console.WriteLine("call notes of call {0} from {1} kept", call.Id, agent.Login);
                foreach (var waiting in this.callLog.Where(c => c.From == call && c.NotesAsked != null && c.Agent.Connection != null).ToList())
                {
                    waiting.Agent.Connection.Send(PowerMessageId.AcdClientCommMultiMsgGetXmlResponse, Joined(1, 1, waiting.NotesAsked, Joined(2, 0, call.Notes)));
                    waiting.NotesAsked = null;
                }
                return;
            }
            var notes = call?.Notes ?? call?.From?.Notes;
            if (notes == null && call?.From != null)
                call.NotesAsked = fields[1];
            else
                connection.Send(PowerMessageId.AcdClientCommMultiMsgGetXmlResponse, Joined(1, 1, fields[1], Joined(2, notes == null ? 1 : 0, notes)));
        }

        /// <summary>The agent's call not yet ended, or null.</summary>
        private LoggedCall CurrentCall(Agent agent) => this.callLog.LastOrDefault(c => c.Agent == agent && c.Ended == DateTime.MinValue);

        /// <summary>The calls of this run, newest first.</summary>
        private IEnumerable<LoggedCall> LoggedCalls(Func<LoggedCall, bool> which) => this.callLog.Where(which).Reverse();

        private string NameOfGroup(int id) => this.roster.Groups.FirstOrDefault(g => g.Id == id)?.Name ?? string.Empty;

        private static int TalkSeconds(LoggedCall call) => call.Connected == DateTime.MinValue ? 0 : (int)((call.Ended == DateTime.MinValue ? DateTime.Now : call.Ended) - call.Connected).TotalSeconds;

        /// <summary>Answers a message of this area; false where it is not one (agent is null before login).</summary>
        private bool HandleLookup(Connection connection, Agent agent, PowerMessageId id, int transId, string data, string[] fields)
        {
            if (agent == null)
                return false;
            this.LoadLookup();
            var now = Now();
            switch (id)
            {
                case PowerMessageId.AcdAgentConfigDataRequest:
                    var config = new List<string>();
                    Put(config, 6, Joined(2, Joined(3, "AcpFlag_PermQueryContactHistoryWithoutCurrentContact", 1)));
                    Put(config, 1, this.ViewsField(agent, false));
                    // Personal follow-ups (Wiedervorlage) for oneself and for others, from the agent's personalfollowup line of calls.txt.
                    var personal = this.CallsData("personalfollowup").FirstOrDefault(p => string.Equals(p[1], agent.Login, StringComparison.OrdinalIgnoreCase));
                    Put(config, 12, Items(2, personal?[2] ?? "0", personal?[3] ?? "0"));
                    connection.Send(PowerMessageId.AcdAgentConfigDataResponse, string.Join(S1.ToString(), config));
                    return true;
                case PowerMessageId.PhonebookRequest:
                    connection.Send(PowerMessageId.PhonebookResponse, this.PhonebookAnswer(fields));
                    return true;
                case PowerMessageId.AcdCallHistoryRequest:
                    var numbers = fields.Skip(1).Select(DigitsOf).Where(n => n.Length > 0).ToList();
                    connection.Send(PowerMessageId.AcdCallHistory, this.CallHistory(c => numbers.Contains(DigitsOf(c.Number))));
                    return true;
                case PowerMessageId.AcdClientCommMultiMsgStoreXmlRequest:
                case PowerMessageId.AcdClientCommMultiMsgGetXmlRequest:
                    this.CallNotes(connection, agent, id, transId, fields);
                    return true;
                case PowerMessageId.AcdStandingDataUpdate:
                case PowerMessageId.AcdStandingDataAddRequest:
                    // entry id (update) or phone book type (new entry), then criterion name S3 value pairs
                    var entry = id == PowerMessageId.AcdStandingDataAddRequest ? new PhoneBookContact { Id = this.phoneBook.Max(c => c.Id) + 1, Numbers = Slots4(string.Empty), Address = Enumerable.Repeat(string.Empty, 11).ToArray(), Mails = Slots4(string.Empty) }
                        : this.phoneBook.FirstOrDefault(c => c.Id.ToString() == fields.ElementAtOrDefault(1));
                    if (entry == null)
                        return true;
                    foreach (var pair in (fields.ElementAtOrDefault(2) ?? string.Empty).Split(S2).Select(p => p.Split(S3)).Where(p => p.Length == 2 && Enum.IsDefined(typeof(Criterion), p[0])))
                        SetValue(entry, (Criterion)Enum.Parse(typeof(Criterion), pair[0]), pair[1]);
                    if (id == PowerMessageId.AcdStandingDataAddRequest)
                    {
                        this.phoneBook.Add(entry);
                        connection.Send(PowerMessageId.AcdStandingDataAddResponse, Joined(1, transId, entry.Id));
                    }
                    Console.WriteLine("phone book entry {0} {1} by {2}: {3}, {4}", entry.Id, id == PowerMessageId.AcdStandingDataAddRequest ? "added" : "changed", agent.Login, entry.Address[3], entry.Address[4]);
                    return true;
                case PowerMessageId.AcdAgentCallsHistoryRequest:
                    // number, time, -, connected, inbound, service (group) name, group id, cost centre id, contacts of the number
                    var rows = LoggedCalls(c => c.Agent.Id.ToString() == fields[1]).Select(c => (object)Joined(3, c.Number, c.Time.ToString(GlobalConstantValues.CommonDataTimeFormat), string.Empty,
                        c.Connected == DateTime.MinValue ? 0 : 1, c.Inbound ? 1 : 0, this.NameOfGroup(c.GroupId), c.GroupId, 0, Joined(4, this.ContactsOf(c.Number).Select(e => (object)EntryOf(e, 5))) + Sep(4)));
                    connection.Send(PowerMessageId.AcdAgentCallsHistoryResponse, Joined(1, fields[1], fields.ElementAtOrDefault(2), now, string.Empty, Joined(2, rows) + S2));
                    return true;
                case PowerMessageId.AcdPickableAgentsRequest:
                    var groups = (fields.ElementAtOrDefault(3) ?? string.Empty).Split(S2)[0].Split(S3).Where(g => g.Length > 0).ToList();
                    // agent id, agent name, group id, group name, ring time, to, since, -, from, vip, item id: the queue, then calls ringing at other agents
                    var pickable = this.waitingCalls.Select(w => Joined(3, 0, string.Empty, w.Group.Id, w.Group.Name, 0, w.Group.Name, w.Since.ToString(GlobalConstantValues.CommonDataTimeFormat), string.Empty, w.Number, 0, w.Id))
                        .Concat(this.RingingAtOthers(agent).Select(c => Joined(3, c.Agent.Id, c.Agent.Name, c.GroupId, this.NameOfGroup(c.GroupId), 0, c.Agent.Name, c.Time.ToString(GlobalConstantValues.CommonDataTimeFormat), string.Empty, c.Number, 0, c.Id)))
                        .Where(row => groups.Count == 0 || groups.Contains(row.Split(S3)[2]));
                    connection.Send(PowerMessageId.AcdPickableCallsResponse, Joined(1, agent.Id, now, Joined(2, pickable) + S2));
                    return true;
                case PowerMessageId.AcdTransitWaitingQueuePickRequest:
                    var queued = this.waitingCalls.FirstOrDefault(w => w.Id.ToString() == data.Split(S1, S2).Last());
                    if (queued != null && agent.State == ExtendedStateValues.Free)
                    {
                        this.waitingCalls.Remove(queued);
                        this.OfferPicked(agent, queued.Group.Id, queued.Number);
                    }
                    connection.Send(PowerMessageId.AcdTransitWaitingQueuePickResponse, queued != null && agent.State == ExtendedStateValues.Alerting ? "1" : "0");
                    return true;
                case PowerMessageId.AcdPickAgentsCallRequest:
                    var ringing = this.RingingAtOthers(agent).FirstOrDefault(c => c.Agent.Id.ToString() == fields.Last());
                    if (ringing != null && agent.State == ExtendedStateValues.Free)
                    {
                        ringing.Ended = DateTime.Now;
                        this.SetState(ringing.Agent, ExtendedStateValues.Free);
                        this.OfferPicked(agent, ringing.GroupId, ringing.Number);
                    }
                    connection.Send(PowerMessageId.AcdPickAgentsCallResponse, ringing != null && agent.State == ExtendedStateValues.Alerting ? "1" : "0");
                    return true;
                case PowerMessageId.GuidelineRequest:
                    var guideline = this.guidelineData.FirstOrDefault(g => g.Id.ToString() == fields.Last());
                    connection.Send(PowerMessageId.GuidelineResponse, guideline == null ? "1" + S1
                        : Joined(1, 0, Joined(2, guideline.Id, guideline.Name, this.lookupLoaded.ToString(GlobalConstantValues.CommonDataTimeFormat), Joined(3, guideline.Pages) + S3)));
                    return true;
                case PowerMessageId.GuidelineResultUpdate:
                    // agent, node, call, result (guideline S2 element S4 text S6 option S6 value S5 ... S3 next element)
                    var result = GuidelineResultUpdate.GetGuidelineResult(fields.ElementAtOrDefault(3) ?? string.Empty, 2);
                    Console.WriteLine("guideline {0} of call {1} from {2}: {3}", result.GuideLineId, fields.ElementAtOrDefault(2), agent.Login,
                        string.Join("; ", result.ElementResults.Select(e => e.ElementId + "=" + string.Join(",", e.ResultValues.Select(v => v.OptionId >= 0 ? v.Text + "/" + v.OptionId : v.Text)))));
                    return true;
                case PowerMessageId.VoiceRecStart:
                case PowerMessageId.VoiceRecStop:
                    // A recording starts only during a call and stops only while it runs.
                    var recording = this.runningRecordings.TryGetValue(agent, out var running);
                    var inCall = agent.State == ExtendedStateValues.Connected || agent.State == ExtendedStateValues.OutboundConnected;
                    VoiceRecordingStateValues status;
                    if (id == PowerMessageId.VoiceRecStart && !recording && inCall)
                    {
                        running = this.runningRecordings[agent] = ++this.lastRecordingId;
                        status = VoiceRecordingStateValues.Record;
                    }
                    else if (id == PowerMessageId.VoiceRecStop && recording)
                    {
                        this.runningRecordings.Remove(agent);
                        status = VoiceRecordingStateValues.Recorded;
                    }
                    else
                        status = recording ? VoiceRecordingStateValues.Record : VoiceRecordingStateValues.Ready;
                    Console.WriteLine("recording {0} of {1}: {2}", running, agent.Login, status);
                    connection.Send(PowerMessageId.VoiceRecStatus, Joined(1, (int)status, running));
                    return true;
                case PowerMessageId.WorkflowExtensionScriptsRequest:
                    // id 0 asks for every script: id, name, mime type, code, last update
                    var wanted = this.workflowScripts.Where(s => fields.ElementAtOrDefault(1) == "0" || s.Id.ToString() == fields.ElementAtOrDefault(1));
                    connection.Send(PowerMessageId.WorkflowExtensionScriptsResponse, Joined(1, wanted.Select(s => (object)Joined(2, s.Id, s.Name,
                        fields.ElementAtOrDefault(2) ?? WorkflowExtensionScript.VBScript_MimeType, string.Join("\r\n", s.Lines), this.lookupLoaded.ToString(GlobalConstantValues.CommonDataTimeFormat)))) + S1);
                    return true;
            }
            return false;
        }

        /// <summary>Calls ringing at agents other than the one asking, which it may pick.</summary>
        private IEnumerable<LoggedCall> RingingAtOthers(Agent picker)
        {
            return this.callLog.Where(c => c.Agent != picker && c.Inbound && c.Ended == DateTime.MinValue && c.Agent.State == ExtendedStateValues.Alerting);
        }

        /// <summary>This area's fields of the customer config answer (AcdCustomerConfigDataResponse).</summary>
        private void ConfigureLookup(string[] customer, Agent agent)
        {
            this.LoadLookup();
            // [5] standing data and phone book, [8] call history, [14] picking, [16] junk calls, [42] info text, [57] call notes
            foreach (var field in new[] { 5, 8, 14, 16, 42, 57 })
                customer[field] = "1";
            // [17] guidelines featured, preview without a call, and each guideline: id S4 name S4 topicality
            customer[17] = Joined(2, this.guidelineData.Count > 0 ? 1 : 0, 1, Joined(3, this.guidelineData.Select(g => (object)Joined(4, g.Id, g.Name, this.lookupLoaded.ToString(GlobalConstantValues.CommonDataTimeFormat)))) + S3);
        }

        /// <summary>This area's fields of a group's config answer (AcdGroupConfigDataResponse).</summary>
        private void ConfigureGroupLookup(List<string> group, Group data)
        {
            // [22] call notes
            Put(group, 22, 1);
        }

        /// <summary>A typed command of this area, and what it did; null where it is not one.</summary>
        private string CommandLookup(string[] words)
        {
            this.LoadLookup();
            switch (words[0])
            {
                case "queue":
                    var group = this.roster.Groups.FirstOrDefault(g => words.Length > 1 && (g.Id.ToString() == words[1] || string.Equals(g.Name, words[1], StringComparison.OrdinalIgnoreCase)));
                    if (group == null)
                        return "usage: queue <group id or name> [caller number]; groups: " + string.Join(", ", this.roster.Groups.Select(g => g.Id + " " + g.Name));
                    var call = new QueuedCall { Id = ++this.lastQueuedId, Group = group, Number = words.Length > 2 ? words[2] : "0301234567", Since = DateTime.Now };
                    this.waitingCalls.Add(call);
                    // A call put in a queue changes the group monitors' figures.
                    this.groupMonitors.ForEach(c => c.Send(PowerMessageId.AcdGroupMonitorData, this.GroupMonitorData()));
                    return string.Format("call {0} from {1} waits in {2} ({3} waiting)", call.Id, call.Number, group.Name, this.waitingCalls.Count(w => w.Group == group));
                case "info":
                case "script":
                case "browser":
                    var agent = words.Length > 2 ? this.roster.Find(words[1]) : null;
                    // browser: no direct delegation and feature type (1 1: a manual URL call, Webseitenaufruf) and the name it is listed by, or none of them
                    int delegation = 0, feature = (int)ShellExecuteAcdFeatureType.Undefined;
                    if (agent?.Connection == null || words[0] == "browser" && words.Length != 3 && (words.Length < 5 || !int.TryParse(words[3], out delegation) || !int.TryParse(words[4], out feature)))
                        return words.Length > 2 && agent?.Connection == null ? "no logged-in agent " + words[1]
                            : "usage: info <login> <text> | script <login> <script name or id> | browser <login> <address> [<no direct delegation 0|1> <feature type 0|1> [name]]";
                    if (words[0] == "browser")
                    {
                        // operation, file (the address), directory, arguments, show command, initiator, no direct delegation, feature type
                        agent.Connection.Send(PowerMessageId.AcdTransitShellExecute, Joined(1, (int)ShellExecuteOperation.OpenAgentClientBrowser, words[2], string.Empty, string.Empty,
                            (int)ShellExecuterShowCmd.Show, words.Length > 5 ? string.Join(" ", words.Skip(5)) : "AcdServer@" + Environment.MachineName, delegation, feature));
                        return "browser of " + agent.Login + " sent to " + words[2] + (delegation == 0 ? string.Empty : " (no direct delegation, feature type " + feature + ")");
                    }
                    if (words[0] == "info")
                    {
                        // text, show in the client, copy to the clipboard, for a call
                        agent.Connection.Send(PowerMessageId.AcdTextInfoForCallOrUms, Joined(1, string.Join(" ", words.Skip(2)), 1, 0, (int)InformationType.Call));
                        return "info text sent to " + agent.Login;
                    }
                    var name = string.Join(" ", words.Skip(2));
                    var script = this.workflowScripts.FirstOrDefault(s => s.Id.ToString() == name || string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
                    if (script == null)
                        return "no script " + name + "; scripts: " + string.Join(", ", this.workflowScripts.Select(s => s.Id + " " + s.Name));
                    agent.Connection.Send(PowerMessageId.AcdClientCommSendScript, Joined(1, script.Id, this.lookupLoaded.ToString(GlobalConstantValues.CommonDataTimeFormat)));
                    return "script " + script.Name + " started on " + agent.Login;
            }
            return null;
        }
    }
}
