// Stand-in for the agent server: the dialer (OM service) (the rest of the partial class AgentServer in AgentServer.cs).
// It answers a dialer session from campaigns.txt and from what its agents did in this run: the
// agent's dialer state as ChangeState, campaigns joined and left, data sets offered, dialled and
// wrapped up, appointments, searches, added data sets, statistics and call history.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting;

namespace AcdServer
{
    /// <summary>An agent's place at the dialer: its session, state, data set and call.</summary>
    public class DialerDesk
    {
        public Connection Connection;
        public AgentStateValue State = AgentStateValue.Pause;
        public DateTime Since = DateTime.Now;
        public DataSet DataSet;
        public DialerCall Call;
        public HashSet<int> Blocked;
        public bool Preview;
        public bool Reminders;
        public bool PauseAfterWrapUp;
    }

    public partial class AgentServer
    {
        /// <summary>The fixed fields of a campaign's config after the phone numbers, in the client's order.</summary>
        private static readonly FixFieldDataBaseId[] AddressFields =
        {
            FixFieldDataBaseId.Anrede, FixFieldDataBaseId.Titel, FixFieldDataBaseId.Nachname, FixFieldDataBaseId.Vorname, FixFieldDataBaseId.Firma, FixFieldDataBaseId.Strasse,
            FixFieldDataBaseId.Nummer, FixFieldDataBaseId.Ort, FixFieldDataBaseId.Plz, FixFieldDataBaseId.LAnrede, FixFieldDataBaseId.LTitel, FixFieldDataBaseId.LNachname,
            FixFieldDataBaseId.LVorname, FixFieldDataBaseId.LFirma, FixFieldDataBaseId.LStrasse, FixFieldDataBaseId.LNummer, FixFieldDataBaseId.LOrt, FixFieldDataBaseId.LPlz,
            FixFieldDataBaseId.AltInhaber, FixFieldDataBaseId.Bank, FixFieldDataBaseId.Blz, FixFieldDataBaseId.Kto,
        };

        private readonly Dictionary<Agent, DialerDesk> desks = new Dictionary<Agent, DialerDesk>();
        private readonly DateTime dialerStamp = DateTime.Now;
        private DialerData dialer;
        private int wrapUps;
        /// <summary>Pushes the previews again every few seconds while a previewing agent's call runs, so its seconds move.</summary>
        private System.Threading.Timer previewClock;

        /// <summary>The campaigns and data sets, read from campaigns.txt in the data folder on first use.</summary>
        internal DialerData Dialer
        {
            get
            {
                if (this.dialer != null)
                    return this.dialer;
                this.dialer = DialerData.Load(Path.Combine(this.DataFolder, "campaigns.txt"));
                foreach (var t in this.dialer.DataSets.Where(t => t.PersonalLogin.Length > 0))
                    t.PersonalAgentId = this.roster.Find(t.PersonalLogin)?.Id ?? 0;
                return this.dialer;
            }
        }

        /// <summary>Answers a message of this area; false where it is not one (agent is null before login).</summary>
        private bool HandleDialer(Connection connection, Agent agent, PowerMessageId id, int transId, string data, string[] fields)
        {
            if (agent == null)
                return false;
            var desk = this.Desk(agent);
            var own = desk.Connection == connection;
            switch (id)
            {
                case PowerMessageId.DialerConfigRequest:
                    connection.Send(PowerMessageId.DialerConfigResponse, this.DialerConfig());
                    // Only a dialer session asks for the dialer's config: from now on its agent's state goes to it as ChangeState.
                    if (!own)
                    {
                        this.Release(agent, desk);
                        this.desks[agent] = desk = this.NewDesk(connection);
                        this.SendDialerState(desk);
                    }
                    return true;
                case PowerMessageId.DialerAgentConfigRequest:
                    connection.Send(PowerMessageId.DialerAgentConfigResponse, string.Join(S1.ToString(), this.ViewsField(agent, true), Now(), 1, string.Empty));
                    return true;
                case PowerMessageId.AgentStateQuery when own:
                    this.SendDialerState(desk);
                    return true;
                case PowerMessageId.ClientExit when own:
                    this.Release(agent, desk);
                    this.desks.Remove(agent);
                    return false;
                case PowerMessageId.AgentsCampaignsRequest:
                    connection.Send(PowerMessageId.AgentsCampaignsResponse, this.AgentsCampaigns(agent, desk));
                    return true;
                case PowerMessageId.CampaignBlockingRequest:
                    desk.Blocked = new HashSet<int>(fields[1].Split(S2).Where(s => s.Length > 0).Select(int.Parse));
                    this.Offer(desk, agent);
                    this.PushPreviews();
                    return true;
                case PowerMessageId.CampaignConfigRequest:
                    var ids = fields[1].Split(S2).Where(s => s.Length > 0).Select(int.Parse);
                    connection.Send(PowerMessageId.CampaignConfigResponse, string.Join(S1.ToString(),
                        ids.Select(this.Dialer.Find).Where(c => c != null).Select(this.CampaignConfig)) + S1);
                    return true;
                case PowerMessageId.CallPreviewStart:
                case PowerMessageId.CallPreviewStop:
                    desk.Preview = id == PowerMessageId.CallPreviewStart;
                    this.previewClock = this.previewClock ?? new System.Threading.Timer(_ => this.TickPreviews(), null, 5000, 5000);
                    this.PushPreviews();
                    return true;
                case PowerMessageId.MakeOutDialNow:
                case PowerMessageId.TapiPauseStop:
                    // A TAPI or desk-phone agent leaves its pause with TapiPauseStop and takes it with TapiPauseStart.
                    this.SetDialerState(desk, AgentStateValue.Online);
                    this.Offer(desk, agent);
                    // Offered none, he waits: the previews tell the waiting agents' positions.
                    if (desk.DataSet == null)
                        this.PushPreviews();
                    return true;
                case PowerMessageId.HangUpAgent:
                case PowerMessageId.TapiPauseStart:
                    // Pause: a data set not dialled yet goes back; one in a call is paused after its wrap-up.
                    if (desk.State == AgentStateValue.Connected || desk.State == AgentStateValue.Rework)
                        desk.PauseAfterWrapUp = true;
                    else
                    {
                        var back = desk.DataSet;
                        this.Release(agent, desk);
                        this.SetDialerState(desk, AgentStateValue.Pause);
                        // The data set put back is offered at once to the agents waiting, in their order.
                        if (back != null)
                            foreach (var pair in this.desks.OrderBy(d => d.Value.Since).ToList())
                                this.Offer(pair.Value, pair.Key);
                        this.PushPreviews();
                    }
                    return true;
                case PowerMessageId.SetBreakCodeRequest:
                    // The reason's id confirmed; a request without a reason clears it, confirmed as id 0 (the client reads no empty frame).
                    var reason = new string((fields[0].Split(S2).Skip(1).FirstOrDefault() ?? string.Empty).TakeWhile(char.IsDigit).ToArray());
                    connection.Send(PowerMessageId.SetBreakCodeResponse, reason.Length > 0 ? reason : "0");
                    return true;
                case PowerMessageId.DialerNewCallRequest:
                    // The client missed the data set its state names: it is sent again.
                    if (desk.DataSet != null)
                        connection.Send(PowerMessageId.DialerNewCall, this.NewCall(agent, desk.DataSet, this.Dialer.DataEditable));
                    return true;
                case PowerMessageId.CheckPhoneNumberRequest:
                    // A number of fewer than six digits is refused (the client's PhoneNumberValidity.LessThenSixDigits).
                    var digits = fields[2].Count(char.IsDigit);
                    connection.Send(PowerMessageId.CheckPhoneNumberResponse, string.Join(S1.ToString(),
                        (int)(digits < 6 ? PhoneNumberValidity.LessThenSixDigits : PhoneNumberValidity.Ok), fields[3], fields[2]));
                    return true;
                case PowerMessageId.DialNow:
                    if (desk.DataSet == null)
                        return true;
                    desk.Call = new DialerCall { AgentId = agent.Id, DataSet = desk.DataSet, Start = DateTime.Now, Connected = DateTime.Now, Phone = fields.Length > 1 ? fields[1] : string.Empty };
                    this.Dialer.Calls.Add(desk.Call);
                    this.SetDialerState(desk, AgentStateValue.Connected);
                    this.PushPreviews();
                    return true;
                case PowerMessageId.TapiChangeState when desk.DataSet?.Id.ToString() == fields[1]:
                    // A TAPI or desk-phone agent dials on his own line and reports its states: dialling starts the call, then connected and ended.
                    var reported = (AgentStateValue)int.Parse(fields[4]);
                    if (desk.Call == null && reported != AgentStateValue.Rework)
                        this.Dialer.Calls.Add(desk.Call = new DialerCall { AgentId = agent.Id, DataSet = desk.DataSet, Start = DateTime.Now });
                    if (reported == AgentStateValue.Connected && desk.Call.Connected == DateTime.MinValue)
                        desk.Call.Connected = DateTime.Now;
                    if (reported == AgentStateValue.Rework && desk.Call != null && desk.Call.End == DateTime.MinValue)
                        desk.Call.End = DateTime.Now;
                    if (desk.State != reported)
                    {
                        desk.State = reported;
                        desk.Since = DateTime.Now;
                    }
                    this.PushPreviews();
                    return true;
                case PowerMessageId.HangUp:
                    if (desk.Call != null && desk.Call.End == DateTime.MinValue)
                        desk.Call.End = DateTime.Now;
                    this.SetDialerState(desk, AgentStateValue.Rework);
                    this.PushPreviews();
                    return true;
                case PowerMessageId.WrapUp:
                case PowerMessageId.WrapUpToGo:
                    this.WrapUp(connection, agent, desk, fields, id == PowerMessageId.WrapUp);
                    return true;
                case PowerMessageId.ReleaseToGo when desk.DataSet?.Id.ToString() != fields[1]:
                    // An edited data set is given back.
                    var released = this.Dialer.FindDataSet(int.Parse(fields[1]));
                    if (released != null)
                        released.InUseBy = 0;
                    this.PushPreviews();
                    return true;
                case PowerMessageId.SkipCall:
                case PowerMessageId.ReleaseToGo:
                    var skipped = desk.DataSet;
                    this.Release(agent, desk);
                    if (desk.State == AgentStateValue.Preparation)
                        this.SetDialerState(desk, AgentStateValue.Online);
                    this.Offer(desk, agent, skipped);
                    this.PushPreviews();
                    return true;
                case PowerMessageId.EditToGoRequest:
                    // Data set 0 is a new one, with the number given, in the campaign given.
                    var edited = fields[1] == "0" ? this.Dialer.Add(int.Parse(fields[3]), fields[4]) : this.Dialer.FindDataSet(int.Parse(fields[1]));
                    if (edited != null)
                    {
                        edited.InUseBy = agent.Id;
                        connection.Send(PowerMessageId.EditToGoResponseDialer, this.NewCall(agent, edited, true));
                    }
                    this.PushPreviews();
                    return true;
                case PowerMessageId.SearchToGoRequest:
                    connection.Send(PowerMessageId.SearchToGoResponse, this.SearchToGo(agent, desk, fields));
                    return true;
                case PowerMessageId.AgentsAppointmentsRequest:
                    connection.Send(PowerMessageId.AgentsAppointmentsResponse, this.AgentsAppointments(agent, desk, Date(fields, 2, DateTime.MinValue), Date(fields, 3, DateTime.MaxValue)));
                    return true;
                case PowerMessageId.DialerUniversalMonitorRequest:
                    desk.Reminders = fields.Length > 1 && fields[1] == ((int)MonitorStatusValues.StartData).ToString();
                    this.PushReminders(agent, desk);
                    return true;
                case PowerMessageId.DialerAgentResultStatisticRequest:
                    connection.Send(PowerMessageId.DialerAgentResultStatisticResponse, this.ResultStatistic(agent, this.CallsOf(agent, fields)));
                    return true;
                case PowerMessageId.DialerAgentCallHistoryRequest:
                    connection.Send(PowerMessageId.DialerAgentCallHistoryResponse, this.CallHistory(agent, this.CallsOf(agent, fields)));
                    return true;
            }
            return false;
        }

        private DialerDesk Desk(Agent agent)
        {
            if (!this.desks.TryGetValue(agent, out var desk))
                this.desks[agent] = desk = this.NewDesk(null);
            return desk;
        }

        /// <summary>A desk at login: in pause, in the campaigns the file joins at login.</summary>
        private DialerDesk NewDesk(Connection connection)
        {
            return new DialerDesk { Connection = connection, Blocked = new HashSet<int>(this.Dialer.All.Where(c => !c.JoinedAtLogin).Select(c => c.Id)) };
        }

        /// <summary>The agent's dialer state as the client reads it: value, data-set state, error time, data set, agent leg, customer leg, time.</summary>
        private void SendDialerState(DialerDesk desk)
        {
            desk.Connection?.Send(PowerMessageId.ChangeState, string.Join(S1.ToString(), (int)desk.State, (int)(desk.DataSet != null ? ToGoState.InUse : ToGoState.Closed), 0,
                desk.DataSet?.Id ?? 0, desk.State > AgentStateValue.Pause ? 1 : 0, desk.State == AgentStateValue.Connected ? 1 : 0, Now()));
        }

        private void SetDialerState(DialerDesk desk, AgentStateValue state)
        {
            desk.State = state;
            desk.Since = DateTime.Now;
            this.SendDialerState(desk);
        }

        private IEnumerable<DialerCampaign> CampaignsOf(Agent agent)
        {
            return this.Dialer.All.Where(c => agent.GroupIds.Contains(c.GroupId));
        }

        private bool Joined(DialerDesk desk, int campaignId)
        {
            return !desk.Blocked.Contains(campaignId) && (this.Dialer.Find(campaignId)?.Active ?? false);
        }

        /// <summary>Data sets the agent may be offered, appointments due first.</summary>
        private IEnumerable<DataSet> Queue(Agent agent, DialerDesk desk)
        {
            var now = DateTime.Now;
            return this.Dialer.DataSets.Where(t => t.Open(now) && this.Joined(desk, t.CampaignId) && (t.PersonalAgentId == 0 || t.PersonalAgentId == agent.Id)
                && this.CampaignsOf(agent).Any(c => c.Id == t.CampaignId)).OrderBy(t => t.NextCall == DateTime.MinValue).ThenBy(t => t.NextCall);
        }

        /// <summary>
        /// Offers the next data set (not the one skipped), or the one he asked to be dialled under its call-again handle,
        /// to an agent waiting for one; a supervisor waits to monitor, offered none.
        /// </summary>
        private void Offer(DialerDesk desk, Agent agent, DataSet skipped = null, DataSet wanted = null, string handle = "")
        {
            if (desk.State != AgentStateValue.Online || desk.DataSet != null || desk.Connection == null || (agent.UserType & UserType.Supervisor) != 0)
                return;
            var next = wanted ?? this.Queue(agent, desk).FirstOrDefault(t => t != skipped);
            if (next == null)
                return;
            next.InUseBy = agent.Id;
            desk.DataSet = next;
            desk.Call = null;
            desk.Connection.Send(PowerMessageId.DialerNewCall, this.NewCall(agent, next, this.Dialer.DataEditable, handle));
            this.SetDialerState(desk, AgentStateValue.Preparation);
            this.PushPreviews();
        }

        /// <summary>Puts the agent's data sets back for others.</summary>
        private void Release(Agent agent, DialerDesk desk)
        {
            foreach (var t in this.Dialer.DataSets.Where(t => t.InUseBy == agent.Id))
                t.InUseBy = 0;
            desk.DataSet = null;
        }

        /// <summary>
        /// WrapUp (the offered call) or WrapUpToGo (an edited data set): result, comment, appointment,
        /// numbers and changed fields go into the data set; the call is counted; the agent waits for the next, or for the edited one he asked to dial.
        /// </summary>
        private void WrapUp(Connection connection, Agent agent, DialerDesk desk, string[] fields, bool call)
        {
            var toGo = this.Dialer.FindDataSet(int.Parse(fields[1].Split(S2)[0]));
            if (toGo != null)
            {
                var result = fields[2].Split(S2);
                var followUp = fields[3].Split(S2);
                toGo.Result = result[0];
                toGo.Comment = result.Length > 1 ? result[1] : string.Empty;
                toGo.LastCall = DateTime.Now;
                var appointment = Date(followUp, 0, DateTime.MinValue);
                if (appointment != DateTime.MinValue && toGo.NextCall == DateTime.MinValue)
                    toGo.OriginalAppointment = appointment;
                toGo.NextCall = appointment;
                toGo.PersonalAgentId = appointment != DateTime.MinValue && followUp.Length > 4 && followUp[4] == "1" ? agent.Id : 0;
                var phones = fields[4].Split(S2);
                for (var i = 0; i < 3 && i + 1 < phones.Length; i++)
                    toGo.Phones[i] = phones[i + 1].Split(S3)[0];
                if (fields[5].Length > 0)
                    toGo.CustomerNumber = fields[5];
                foreach (var change in fields[6].Split(S2).Where(s => s.Contains(S3)).Select(s => s.Split(S3)))
                    if (int.TryParse(change[0], out var field) && field >= 0 && field < toGo.Fields.Length)
                        toGo.Fields[field] = change[1];
                foreach (var change in fields[7].Split(S2).Where(s => s.Contains(S3)).Select(s => s.Split(S3)))
                    toGo.Optional[int.Parse(change[0])] = change[1];
                toGo.InUseBy = 0;
                var done = call && desk.Call != null && desk.Call.DataSet == toGo ? desk.Call : null;
                if (done != null)
                {
                    done.Result = toGo.Result;
                    done.Comment = toGo.Comment;
                    // A call on the agent's own line: the number dialled is the one the wrap-up names.
                    if (done.Phone.Length == 0)
                        done.Phone = toGo.Phones[int.Parse(phones[0]) - 1];
                    done.Appointment = appointment != DateTime.MinValue;
                    done.WrappedUp = DateTime.Now;
                    if (done.End == DateTime.MinValue)
                        done.End = done.WrappedUp;
                }
            }
            connection.Send(PowerMessageId.WrapUpResponse, string.Join(S1.ToString(), toGo?.Id ?? 0, ++this.wrapUps));
            if (call && desk.DataSet == toGo)
            {
                desk.DataSet = null;
                desk.Call = null;
                this.SetDialerState(desk, desk.PauseAfterWrapUp ? AgentStateValue.Pause : AgentStateValue.Online);
                desk.PauseAfterWrapUp = false;
                this.Offer(desk, agent);
            }
            // An edited data set asked to be dialled (Anrufen: WrapUpToGo with a call-again handle) is offered at once to its agent if he waits.
            else if (fields.ElementAtOrDefault(11)?.Split(S2).ElementAtOrDefault(1)?.Length > 0)
                this.Offer(desk, agent, wanted: toGo, handle: fields[11].Split(S2)[1]);
            this.PushPreviews();
            foreach (var pair in this.desks.Where(d => d.Value.Reminders).ToList())
                this.PushReminders(pair.Key, pair.Value);
        }

        private string DialerConfig()
        {
            var config = Enumerable.Repeat(string.Empty, 25).ToArray();
            // Pauses enabled, no reason required, no reasons configured.
            config[0] = string.Join(S2.ToString(), 1, 0, string.Empty, 0);
            config[1] = Now();
            config[6] = this.Dialer.DataEditable ? "1" : "0";
            config[8] = this.Dialer.StatisticsShown ? "1" : "0";
            // Supervisor monitoring (screenshot mode) as the ACD's customer config gives it (calls.txt, permission 31).
            config[13] = this.CallsData("permission").Where(p => p[1] == "31").Select(p => p[2]).LastOrDefault() ?? string.Empty;
            config[15] = "127.0.0.1";
            config[16] = this.Dialer.ReminderShown ? "1" : "0";
            config[17] = this.Dialer.ReminderMinutes.ToString();
            return string.Join(S1.ToString(), config);
        }

        /// <summary>The agent's group and its campaigns, each counted from its data sets.</summary>
        private string AgentsCampaigns(Agent agent, DialerDesk desk)
        {
            var group = this.roster.GroupOf(agent, (int)AcdChannel.Telephony) ?? new Group();
            var today = DateTime.Today;
            var campaigns = this.CampaignsOf(agent).Select(c =>
            {
                var sets = this.Dialer.DataSets.Where(t => t.CampaignId == c.Id).ToList();
                var quota = sets.Count(t => c.Results.Any(r => r.Quota && r.Code == t.Result));
                return string.Join(S3.ToString(), c.Id, c.Name, c.Active ? 1 : 0, sets.Count, sets.Count(t => t.Finished), c.DialingMode, desk.Blocked.Contains(c.Id) ? 1 : 0,
                    c.From, c.To, Stamp(today.AddDays(-30)), Stamp(today.AddDays(30)), c.AllowInsert ? 1 : 0, string.Empty, quota, c.QuotaTarget, string.Empty, 0);
            });
            return string.Join(S1.ToString(), (int)ResponseCode.Ok, string.Empty, string.Join(S3.ToString(), group.Id, group.Name, 1) + S2, List(S2, campaigns));
        }

        /// <summary>
        /// A campaign's config: name, result codes, working times (without worktime lines its daily from/to on each day),
        /// the address fields shown, the fields' permissions (editable where data sets are), its optional fields and the manual-call permission.
        /// </summary>
        private string CampaignConfig(DialerCampaign campaign)
        {
            var sections = Enumerable.Repeat(string.Empty, 37).ToArray();
            sections[0] = campaign.Id.ToString();
            sections[1] = string.Join(S3.ToString(), campaign.Name, string.Empty, Stamp(this.dialerStamp) + S4 + Stamp(this.dialerStamp), string.Empty);
            sections[2] = List(S3, campaign.Results.Select(r => string.Join(S4.ToString(), r.Code, r.Description, string.Empty, string.Empty, r.Appointment ? 1 : 0)));
            var times = campaign.WorkingTimes.Any() ? campaign.WorkingTimes
                : Enumerable.Range(1, 7).Select(day => new[] { day.ToString(), campaign.From, campaign.To == "24:00" ? "23:59" : campaign.To });
            sections[4] = List(S3, times.Select(t => string.Join(S4.ToString(), t)));
            // A field's mandatory flag (required where the campaign's required line names it), control type and permission.
            string Permission(FixFieldDataBaseId field) => string.Join(S5.ToString(), campaign.Required.Contains(field) ? 1 : 0, 0, (int)(this.Dialer.DataEditable ? EditPermission.Editable : EditPermission.Protected));
            sections[14] = string.Join(S3.ToString(), string.Join(S4.ToString(), 1, 0, 0), 0, Permission(FixFieldDataBaseId.Kundennummer),
                string.Join(S4.ToString(), new[] { FixFieldDataBaseId.Telefonnummer1, FixFieldDataBaseId.Telefonnummer2, FixFieldDataBaseId.Telefonnummer3 }.Select(Permission)),
                string.Join(S4.ToString(), AddressFields.Select(Permission)));
            // Each optional field: position, caption, settings (left-aligned, required or not, a text box, its permission, free text, its length), import column, region, id.
            sections[15] = List(S3, campaign.Fields.Select(f => string.Join(S4.ToString(), f.Number, f.Caption,
                string.Join(S5.ToString(), (int)FieldAligment.Left, f.Required ? 1 : 0, (int)ControlType.Textbox, (int)(f.Editable ? EditPermission.Editable : EditPermission.Protected), (int)TextStringFormat.FreeText, f.MaxLength),
                f.Caption, 0, f.Number)));
            sections[22] = "1";
            return string.Join(S2.ToString(), sections);
        }

        /// <summary>A data set as DialerNewCall (with the call-again handle of the agent's request to dial it, if any) and EditToGoResponseDialer carry it.</summary>
        private string NewCall(Agent agent, DataSet toGo, bool editable, string handle = "")
        {
            var campaign = this.Dialer.Find(toGo.CampaignId);
            var stamp = Stamp(this.dialerStamp);
            var lastFollowUp = string.Join(S3.ToString(), toGo.NextCall == DateTime.MinValue ? "0000-00-00 00:00:00" : Stamp(toGo.NextCall), toGo.PersonalAgentId != 0 ? 1 : 0,
                toGo.NextCall != DateTime.MinValue ? 1 : 0, 0, 0, toGo.Result, toGo.Comment, toGo.Finished ? 1 : 0, 1);
            var phones = string.Join(S3.ToString(), 1, string.Join(S4.ToString(), toGo.Phones), string.Join(S4.ToString(), 0, 0, 0));
            // Optional data: each field's position, value and id.
            var optional = List(S3, (campaign?.Fields ?? new List<OptionalField>()).Select(f => string.Join(S4.ToString(), f.Number, toGo.Optional.TryGetValue(f.Number, out var value) ? value : string.Empty, f.Number)));
            var data = string.Join(S2.ToString(), toGo.Id, toGo.CustomerNumber, lastFollowUp, phones, string.Join(S3.ToString(), toGo.Fields),
                optional, string.Empty, string.Empty, string.Empty, editable ? 1 : 0);
            return string.Join(S1.ToString(), agent.Id, toGo.CampaignId, string.Join(S2.ToString(), stamp, stamp, stamp, string.Empty, stamp, string.Empty),
                data, campaign?.DialingMode ?? 1, 30, handle);
        }

        /// <summary>Each desk that shows the preview gets its queue: counts due within 1, 5, 15, 30, 60 minutes and in all, and the data sets.</summary>
        private void PushPreviews()
        {
            var now = DateTime.Now;
            // The agents waiting for a data set, in their order (a supervisor waits to monitor, offered none).
            var waiting = this.desks.Where(d => d.Value.State == AgentStateValue.Online && d.Value.Connection != null && (d.Key.UserType & UserType.Supervisor) == 0).OrderBy(d => d.Value.Since).Select(d => d.Key).ToList();
            foreach (var pair in this.desks.Where(d => d.Value.Preview && d.Value.Connection != null).ToList())
            {
                var agent = pair.Key;
                var desk = pair.Value;
                var queue = this.Queue(agent, desk).ToList();
                var pending = this.Dialer.DataSets.Where(t => t.InUseBy == 0 && !t.Finished && this.Joined(desk, t.CampaignId) && (t.PersonalAgentId == 0 || t.PersonalAgentId == agent.Id)
                    && this.CampaignsOf(agent).Any(c => c.Id == t.CampaignId)).ToList();
                var counts = new[] { 1, 5, 15, 30, 60 }.Select(m => pending.Count(t => t.NextCall <= now.AddMinutes(m)).ToString());
                // The agent's data set: prepared until dialled, then its call dialling or connected since the call's start or
                // answer; once that call has ended (wrap-up) it is no longer previewed.
                var call = desk.Call != null && desk.Call.DataSet == desk.DataSet && desk.Call.End == DateTime.MinValue ? desk.Call : null;
                var since = call == null ? now : call.Connected != DateTime.MinValue ? call.Connected : call.Start;
                var entries = (desk.DataSet != null && (desk.Call == null || call != null) ? new[] { desk.DataSet } : new DataSet[0]).Concat(queue).Select(t => string.Join(S3.ToString(),
                    t.Id, t.FirstName, t.LastName, t.CampaignId, t == desk.DataSet && call != null ? (int)(call.Connected == DateTime.MinValue ? CallState.Calling : CallState.Connected) : (int)CallState.Offline,
                    t == desk.DataSet ? (int)(now - since).TotalSeconds : 0, t.Fields[0], t.Fields[1]));
                desk.Connection.Send(PowerMessageId.CallPreviewData, string.Join(S1.ToString(), agent.Id,
                    string.Join(S2.ToString(), new[] { (waiting.IndexOf(agent) + 1).ToString() }.Concat(counts).Concat(new[] { pending.Count.ToString() })), List(S2, entries)));
            }
        }

        private void TickPreviews()
        {
            lock (this)
                if (this.desks.Values.Any(d => d.Preview && d.Connection != null && d.Call != null && d.Call.End == DateTime.MinValue))
                    this.PushPreviews();
        }

        private string Appointment(DataSet t)
        {
            return string.Join(S3.ToString(), t.Id, t.CampaignId, this.Dialer.Find(t.CampaignId)?.GroupId ?? 0, t.CustomerNumber, Stamp(t.NextCall), Stamp(t.OriginalAppointment),
                t.Phones[0], 0, 0, t.Fields[0], t.Fields[1], t.FirstName, t.LastName, t.Comment, (int)EntryEditState.Editable);
        }

        /// <summary>The appointments of the agent's campaigns: its own personal ones and those for every agent.</summary>
        private void Appointments(Agent agent, DateTime from, DateTime to, out List<DataSet> personal, out List<DataSet> global)
        {
            var ids = this.CampaignsOf(agent).Select(c => c.Id).ToList();
            var all = this.Dialer.DataSets.Where(t => t.NextCall != DateTime.MinValue && t.NextCall >= from && t.NextCall <= to && ids.Contains(t.CampaignId)).OrderBy(t => t.NextCall).ToList();
            personal = all.Where(t => t.PersonalAgentId == agent.Id).ToList();
            global = all.Where(t => t.PersonalAgentId == 0).ToList();
        }

        private string CampaignNames(Agent agent)
        {
            return List(S2, this.CampaignsOf(agent).Select(c => c.Id.ToString() + S3 + c.Name));
        }

        private string GroupNames()
        {
            return List(S2, this.roster.Groups.Select(g => g.Id.ToString() + S3 + g.Name));
        }

        private string AgentsAppointments(Agent agent, DialerDesk desk, DateTime from, DateTime to)
        {
            this.Appointments(agent, from, to, out var personal, out var global);
            return string.Join(S1.ToString(), (int)ResponseCode.Ok, agent.Id, List(S2, personal.Select(this.Appointment)), this.CampaignNames(agent), this.GroupNames(),
                global.Count, List(S2, global.Select(this.Appointment)), personal.Count, 1);
        }

        /// <summary>The reminder list (NextAppointmentsData) for an agent that asked for it.</summary>
        private void PushReminders(Agent agent, DialerDesk desk)
        {
            if (!desk.Reminders || desk.Connection == null)
                return;
            this.Appointments(agent, DateTime.MinValue, DateTime.MaxValue, out var personal, out var global);
            desk.Connection.Send(PowerMessageId.NextAppointmentsData, string.Join(S1.ToString(), List(S2, global.Select(this.Appointment)), List(S2, personal.Select(this.Appointment)),
                this.CampaignNames(agent), this.GroupNames()));
        }

        /// <summary>Data sets of the agent's campaigns matching every filled filter field (entrance, campaign, last and first name, customer number, phone, zip, city).</summary>
        private string SearchToGo(Agent agent, DialerDesk desk, string[] fields)
        {
            var filter = fields[2].Split(S2).Concat(Enumerable.Repeat(string.Empty, 9)).ToArray();
            var allPhones = filter[8] == "1";
            bool Like(string value, string wanted) => wanted.Length == 0 || (value ?? string.Empty).IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0;
            var found = this.Dialer.DataSets.Where(t => this.CampaignsOf(agent).Any(c => c.Id == t.CampaignId)
                && (filter[1].Length == 0 || filter[1] == t.CampaignId.ToString()) && Like(t.LastName, filter[2]) && Like(t.FirstName, filter[3])
                && Like(t.CustomerNumber, filter[4]) && (allPhones ? t.Phones.Any(p => p.Length > 0 && Like(p, filter[5])) : Like(t.Phones[0], filter[5]))
                && Like(t.Fields[8], filter[6]) && Like(t.Fields[7], filter[7]));
            var entries = found.Select(t =>
            {
                var standing = Enumerable.Repeat(string.Empty, 27).ToArray();
                standing[0] = t.Id.ToString();
                new[] { t.Fields[4], string.Empty, string.Empty, t.LastName, t.FirstName, t.Fields[5], t.Fields[6], t.Fields[7], t.Fields[8] }.CopyTo(standing, 1);
                standing[20] = t.CustomerNumber;
                standing[21] = t.Comment;
                t.Phones.CopyTo(standing, 22);
                standing[26] = t.PersonalAgentId != 0 ? "1" : "0";
                var campaign = this.Dialer.Find(t.CampaignId);
                return string.Join(S3.ToString(), string.Join(S4.ToString(), standing), (int)t.State + S4.ToString() + Stamp(t.LastCall),
                    string.Join(S4.ToString(), t.CampaignId, (int)EntryEditState.Editable, campaign.Name, campaign.Active ? 1 : 0));
            });
            return string.Join(S1.ToString(), fields[1], string.Join(S2.ToString(), 100, 0), List(S2, entries));
        }

        /// <summary>The agent's calls of this run between the request's from and to.</summary>
        private List<DialerCall> CallsOf(Agent agent, string[] fields)
        {
            var from = Date(fields, 1, DateTime.MinValue);
            var to = Date(fields, 2, DateTime.MaxValue);
            to = to.TimeOfDay == TimeSpan.Zero && to != DateTime.MinValue ? to.AddDays(1) : to;
            return this.Dialer.Calls.Where(c => c.AgentId == agent.Id && c.Start >= from && c.Start <= to).ToList();
        }

        private string ResultStatistic(Agent agent, List<DialerCall> calls)
        {
            string Average(IEnumerable<int> values) => values.DefaultIfEmpty(0).Average().ToString("0.0", CultureInfo.InvariantCulture);
            var campaigns = calls.GroupBy(c => c.DataSet.CampaignId).Select(g =>
            {
                var campaign = this.Dialer.Find(g.Key);
                var results = g.GroupBy(c => c.Result).Select(r => string.Join(S5.ToString(),
                    (r.Key + " " + campaign.Results.FirstOrDefault(x => x.Code == r.Key)?.Description).Trim(), r.Count(),
                    (100.0 * r.Count() / g.Count()).ToString("0.0", CultureInfo.InvariantCulture), Average(r.Select(c => c.ConnectedSeconds)), Average(r.Select(c => c.WrapUpSeconds))));
                return string.Join(S3.ToString(), g.Key, campaign.Name, List(S4, results));
            });
            var finished = calls.Count(c => c.DataSet.Finished && c.Result == c.DataSet.Result);
            return string.Join(S1.ToString(), (int)ResponseCode.Ok, agent.Id, string.Empty, List(S2, campaigns), string.Join(S2.ToString(), Average(calls.Select(c => c.ConnectedSeconds)),
                Average(calls.Select(c => c.WrapUpSeconds)), calls.Count, finished, calls.Count(c => c.Appointment), 0, 0));
        }

        private string CallHistory(Agent agent, List<DialerCall> calls)
        {
            var rows = calls.Select(c =>
            {
                var t = c.DataSet;
                return string.Join(S3.ToString(), t.Id, Stamp(c.Start), t.CampaignId, this.Dialer.Find(t.CampaignId).GroupId, t.CustomerNumber, c.Phone, c.Result, c.Comment,
                    c.Connected != DateTime.MinValue ? 1 : 0, c.ConnectedSeconds, c.WrapUpSeconds, (int)t.State, (int)EntryEditState.Viewable, t.LastName, t.FirstName);
            });
            return string.Join(S1.ToString(), (int)ResponseCode.Ok, agent.Id, string.Empty, this.CampaignNames(agent), this.GroupNames(), List(S2, rows));
        }

        /// <summary>A list at one level: each item followed by the separator, as the client's parser needs for a single item.</summary>
        private static string List(char separator, IEnumerable<string> items)
        {
            return string.Concat(items.Select(i => i + separator));
        }

        private static string Stamp(DateTime time)
        {
            return time == DateTime.MinValue ? string.Empty : time.ToString(GlobalConstantValues.CommonDataTimeFormat);
        }

        private static DateTime Date(string[] fields, int index, DateTime missing)
        {
            return fields.Length > index && DateTime.TryParse(fields[index], CultureInfo.InvariantCulture, DateTimeStyles.None, out var time) ? time : missing;
        }

        /// <summary>A typed command of this area, and what it did; null where it is not one.</summary>
        private string CommandDialer(string[] words)
        {
            switch (words[0])
            {
                case "dialer":
                    return string.Join(Environment.NewLine, this.desks.Where(d => d.Value.Connection != null).Select(d => string.Format("{0}: {1}{2}{3}", d.Key.Login, d.Value.State,
                        d.Value.DataSet != null ? ", data set " + d.Value.DataSet.Id : string.Empty, d.Value.Connection.Agent == null ? ", not connected" : string.Empty))
                        .DefaultIfEmpty("no dialer session"));
                case "datasets":
                    return string.Join(Environment.NewLine, this.Dialer.DataSets.Where(t => words.Length < 2 || t.CampaignId.ToString() == words[1]).Select(t => string.Format(
                        "{0} campaign {1} {2} {3} {4}: {5}{6}{7}", t.Id, t.CampaignId, t.CustomerNumber, t.FirstName, t.LastName, t.Result.Length > 0 ? t.Result : "open",
                        t.NextCall != DateTime.MinValue ? ", appointment " + Stamp(t.NextCall) : string.Empty, t.InUseBy != 0 ? ", in use" : string.Empty))
                        .DefaultIfEmpty("no data sets"));
            }
            return null;
        }
    }
}
