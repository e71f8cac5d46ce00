// Stand-in for the agent server: e-mail, chat, text modules, messenger and the mail server (the rest of the partial class AgentServer in AgentServer.cs).
// E-mails and chats are offered as work items (channel Transaction), `umsmail` e-mails on the Mail channel, each with the
// transaction the mail server (MailServer.cs) holds; settings, text modules and messenger jobs come from ums.txt.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Xml.Linq;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;
using AgentClient.Core.Ums.UmsChannels;
using AgentClient.CrossCutting;

namespace AcdServer
{
    public partial class AgentServer
    {
        /// <summary>The mail server's port; 0 takes the agent server's port + 1.</summary>
        public int MailPort;

        private readonly MailServer mailServer = new MailServer();

        /// <summary>The e-mails and chats offered in this run, oldest first.</summary>
        private readonly List<UmsItem> umsItems = new List<UmsItem>();

        /// <summary>The lines of ums.txt, split into words, by their first word.</summary>
        private ILookup<string, string[]> umsData = new string[0][].ToLookup(l => l[0]);

        private DateTime umsDataTime;

        /// <summary>Each agent's EMS stop: the command its client would send once the item being worked on ends, and its parameter.</summary>
        private readonly Dictionary<Agent, KeyValuePair<PowerMessageId, string>> umsStops = new Dictionary<Agent, KeyValuePair<PowerMessageId, string>>();

        private class UmsItem
        {
            public int Id;
            public Agent Agent;
            public string Uuid;
            public bool Chat;
            public UmsInboundChannels Channel;
            public string Sender;
            public string Subject;
            public Group Group;
            public DateTime Received;
            public UmsStateValues State;
            public bool Qualified;
        }

        /// <summary>Reads ums.txt from the data folder and starts the mail server beside the agent server.</summary>
        private void StartUms(int port)
        {
            var file = Path.Combine(this.DataFolder, "ums.txt");
            if (File.Exists(file))
            {
                this.umsDataTime = File.GetLastWriteTime(file);
                this.umsData = File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#"))
                    .Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToLookup(l => l[0]);
            }

            this.mailServer.SourceIdentifier = this.SourceIdentifier;
            this.mailServer.Start(this.MailPort != 0 ? this.MailPort : port + 1);
        }

        private void StopUms()
        {
            this.mailServer.Stop();
        }

        /// <summary>The words of a data line after its first count words.</summary>
        private static string Rest(string[] line, int count)
        {
            return string.Join(" ", line.Skip(count));
        }

        /// <summary>The ums.txt line of a kind for a group, or null.</summary>
        private string[] UmsLine(string kind, int group)
        {
            return this.umsData[kind].FirstOrDefault(l => l[1] == group.ToString());
        }

        /// <summary>The mailbox of the offered item's group, else of the group named; null where there is none.</summary>
        private string SourceIdentifier(NameValueCollection headers)
        {
            int group;
            lock (this)
                group = this.umsItems.FirstOrDefault(i => i.Id.ToString() == headers["umsMailInputId"])?.Group.Id ?? (int.TryParse(headers["groupId"], out group) ? group : 0);
            var mailbox = this.UmsLine("mailbox", group);
            return mailbox == null ? null : new Newtonsoft.Json.Linq.JObject
            {
                { "uuid", "mailbox-" + group }, { "email", mailbox[2] }, { "signatureId", 0 }, { "signature", string.Empty },
                { "channel", "mail" }, { "name", mailbox[2] }, { "ppid", group }, { "customerId", this.roster.CustomerId },
            }.ToString();
        }

        /// <summary>Answers a message of this area; false where it is not one (agent is null before login).</summary>
        private bool HandleUms(Connection connection, Agent agent, PowerMessageId id, int transId, string data, string[] fields)
        {
            if (agent == null)
                return false;
            var item = this.umsItems.LastOrDefault(i => i.Agent == agent && i.State != UmsStateValues.Idle);
            // An agent command's parameter follows its agent id at the second level.
            var parameter = fields[0].Split(S2).ElementAtOrDefault(1);
            switch (id)
            {
                case PowerMessageId.RestServiceRequest:
                    connection.Send(PowerMessageId.RestServiceResponse, this.mailServer.Url + S1 + this.mailServer.Url);
                    if (this.umsData["collection"].Any())
                        connection.Send(PowerMessageId.AcdTransitTextModuleCollection, string.Join(S1.ToString(), this.umsData["collection"].Select(c =>
                            string.Join(S2.ToString(), c[1], Rest(c, 2), string.Join(S3.ToString(), this.umsData["module"].Where(m => m[2] == c[1]).Select(m => m[1] + S4 + Time(this.umsDataTime))), 0))));
                    return true;
                case PowerMessageId.TextModuleRequest:
                    var wanted = fields[1].Split(S2);
                    connection.Send(PowerMessageId.TextModuleResponse, string.Join(S1.ToString(), this.umsData["module"].Where(m => wanted.Contains(m[1])).Select(m =>
                    {
                        var text = Rest(m, 3);
                        var bar = text.IndexOf('|');
                        return string.Join(S2.ToString(), m[1], text.Substring(0, bar).Trim(), text.Substring(bar + 1).Trim().Replace("\\n", Environment.NewLine), Time(this.umsDataTime), string.Empty);
                    })));
                    return true;
                case PowerMessageId.UmsJobsOverviewRequest:
                    connection.Send(PowerMessageId.UmsJobsOverviewResponse, string.Join(S1.ToString(), fields.Length > 1 ? fields[1] : "0", (int)UmsJobOverviewResults.Ok,
                        string.Join(S2.ToString(), this.umsData["job"].Select(j =>
                        {
                            var text = Rest(j, 4).Split(new[] { '|' }, 2);
                            return string.Join(S3.ToString(), j[1], text[0].Trim(), text.Length > 1 ? text[1].Trim() : string.Empty, j[3], j[2].Replace(',', S4));
                        })) + S2));
                    return true;
                case PowerMessageId.UmsJobTemplatesRequest:
                    connection.Send(PowerMessageId.UmsJobTemplatesResponse, this.UmsJobTemplates(fields[2]));
                    return true;
                case PowerMessageId.UmsSendMessage:
                    // Customer, campaign, job, address, channel, subject and text (with the attachment flag), statistic name and letter address.
                    var message = fields[5].Split(S2)[0].Split(new[] { "\r\n" }, 2, StringSplitOptions.None);
                    Console.WriteLine("messenger {0}: job {1} by {2} to \"{3}\"; subject \"{4}\"; text \"{5}\"; letter address \"{6}\"", agent.Login, fields[2], (UmsChannelKind)int.Parse(fields[4]),
                        fields[3], message.Length > 1 ? message[0] : string.Empty, message.Last(), string.Join(", ", fields[7].Split(S2).Skip(1).Where(f => f.Length > 0)));
                    return true;
                case PowerMessageId.UniversalMonitorRequest:
                    // Agent and group monitoring, then e-mail qualifying: 1 starts it.
                    if (fields.Length > 2 && fields[2].Split(S2).ElementAtOrDefault(2) == ((int)MonitorStatusValues.StartData).ToString())
                        this.SendUnqualified(connection, agent);
                    return false;
                case PowerMessageId.QualifyEMailsRequest:
                    var qualified = fields.Skip(1).SelectMany(f => f.Split(S2)).Select(t => t.Split(S3)[0])
                        .Select(mail => this.umsItems.FirstOrDefault(i => i.Id.ToString() == mail && !i.Chat)).Where(i => i != null).ToList();
                    qualified.ForEach(i => i.Qualified = true);
                    connection.Send(PowerMessageId.QualifiedEMailsResponse, string.Join(S1.ToString(), qualified.Select(i => (int)EMailQualificationResultCodes.Ok + S2.ToString() + i.Id)) + S1);
                    return true;
                case PowerMessageId.AgentStateQuery:
                case PowerMessageId.AcdLoginAndSetNumber:
                    // A client is told the state of its open item, also when it logs in again to the ACD; it then asks for the item.
                    connection.Send(PowerMessageId.AcdTransitUmsState, ((int)(item?.State ?? UmsStateValues.Idle)).ToString());
                    return false;
                case PowerMessageId.AcdClientUmsLastProcessingRequest:
                    // EMS Stopp: "1|1|<id>_<code>" a break with that reason, "1|2" a logout once the open item ends; "0" takes it back.
                    this.umsStops.Remove(agent);
                    if (parameter == "1")
                        this.umsStops[agent] = fields[1] == "1" ? new KeyValuePair<PowerMessageId, string>(PowerMessageId.AcdSetBreakCode, fields[2])
                            : new KeyValuePair<PowerMessageId, string>(PowerMessageId.AcdLogout, string.Empty);
                    if (item == null)
                        this.CarryOutUmsStop(agent);
                    return true;
                case PowerMessageId.AcdGetLastInboundMessageRequest:
                    if (item != null)
                        connection.Send(PowerMessageId.AcdNewUmsInboundMessage, this.UmsOffer(item));
                    return true;
                case PowerMessageId.AcdFollowUpRequest:
                case PowerMessageId.AcdClientCommUmsSetSleepingResubmissionRequest:
                    this.SetAside(connection, item, id, parameter, fields);
                    return true;
                case PowerMessageId.StartWorkitemRequest:
                    this.SetUmsState(item, parameter, UmsStateValues.ProcessingUms);
                    return true;
                case PowerMessageId.SendWorkitemRequest:
                    Console.WriteLine("{0}'s answer sent (transaction {1})", agent.Login, parameter);
                    return true;
                case PowerMessageId.AcdUmsTakeover:
                    // Agent and group, item, customer: the item leaves the agent for a free agent of that group; with none it is shown to the agent again.
                    var moving = item?.Id.ToString() == fields.ElementAtOrDefault(1) ? item : null;
                    var target = this.roster.Groups.FirstOrDefault(g => g.Id.ToString() == parameter);
                    var taker = this.roster.Agents.FirstOrDefault(a => a != agent && target != null && a.GroupIds.Contains(target.Id) && this.FreeForUms(a));
                    if (moving == null)
                        return true;
                    if (taker == null)
                    {
                        Console.WriteLine("no free agent in group {0}: item {1} stays with {2}", parameter, moving.Id, agent.Login);
                        connection.Send(PowerMessageId.AcdNewUmsInboundMessage, this.UmsOffer(moving));
                        return true;
                    }
                    this.SetUmsState(moving, moving.Id.ToString(), UmsStateValues.Idle);
                    moving.Agent = taker;
                    moving.Group = target;
                    this.OfferUms(moving);
                    Console.WriteLine("{0} moved item {1} to group {2}: offered to {3}", agent.Login, moving.Id, target.Name, taker.Login);
                    return true;
                case PowerMessageId.FinishWorkitemRequest:
                case PowerMessageId.AcdClientCommUmsCancelWorkitem:
                case PowerMessageId.AcdTransitUmsUnsuccessful:
                    Console.WriteLine("{0} {1} item {2}", agent.Login, id == PowerMessageId.FinishWorkitemRequest ? "closed" : "cancelled", parameter);
                    this.SetUmsState(item, parameter, UmsStateValues.Idle);
                    return true;
                case PowerMessageId.AcdReady:
                    // Ready ends the item being worked on, then the agent is free as AgentServer.cs sets.
                    if (item?.State == UmsStateValues.ProcessingUms)
                        this.SetUmsState(item, item.Id.ToString(), UmsStateValues.Idle);
                    return false;
            }

            return false;
        }

        /// <summary>
        /// A messenger job's templates as UmsJobTemplates reads them: id, name, e-mail (subject, CRLF, text), fax, SMS,
        /// default name and address book, letter identifier and address field lengths, letter, e-mail attachment; a channel's
        /// text and state (Initialized where ums.txt has its template line, else Nothing).
        /// </summary>
        private string UmsJobTemplates(string job)
        {
            string Template(UmsChannelKind channel)
            {
                var line = this.umsData["template"].FirstOrDefault(t => t[1] == job && t[2] == ((int)channel).ToString());
                var text = line == null ? string.Empty : string.Join("\r\n", Rest(line, 3).Split('|').Select(p => p.Trim())).Replace("\\n", "\r\n");
                return text + S2 + (int)(line == null ? UmsChannelTemplateStates.Nothing : UmsChannelTemplateStates.Initialized);
            }

            var name = this.umsData["job"].FirstOrDefault(j => j[1] == job);
            var letter = this.umsData["letter"].FirstOrDefault(l => l[1] == job) ?? Enumerable.Repeat("0,0", 12).ToArray();
            return string.Join(S1.ToString(), job, name == null ? string.Empty : Rest(name, 4).Split('|')[0].Trim(), Template(UmsChannelKind.Email), Template(UmsChannelKind.Fax),
                Template(UmsChannelKind.Sms) + S2 + 0, string.Join(S2.ToString(), string.Empty, 0, string.Empty),
                string.Join(S2.ToString(), new[] { string.Empty }.Concat(letter.Skip(2).Select(l => l.Replace(',', S3)))), Template(UmsChannelKind.Letter), string.Empty + S2 + (int)UmsChannelTemplateStates.Nothing);
        }

        /// <summary>Moves the agent's open item, where it is the one named, to a state and tells the client.</summary>
        private void SetUmsState(UmsItem item, string named, UmsStateValues state)
        {
            if (item == null || item.Id.ToString() != named)
                return;
            item.State = state;
            item.Agent.Connection?.Send(PowerMessageId.AcdTransitUmsState, ((int)state).ToString());
            if (state == UmsStateValues.Idle)
                this.CarryOutUmsStop(item.Agent);
        }

        /// <summary>Carries out the agent's EMS stop, if any, as its own break or logout command.</summary>
        private void CarryOutUmsStop(Agent agent)
        {
            if (agent.Connection == null || !this.umsStops.TryGetValue(agent, out var stop))
                return;
            this.umsStops.Remove(agent);
            Console.WriteLine("{0}'s EMS stop: {1} {2}", agent.Login, stop.Key, stop.Value);
            this.Handle(agent.Connection, stop.Key, 0, agent.Id.ToString() + S2 + stop.Value);
        }

        /// <summary>The e-mails of this run no one has qualified yet.</summary>
        private void SendUnqualified(Connection connection, Agent agent)
        {
            var mails = this.umsItems.Where(i => !i.Chat && !i.Qualified).ToList();
            connection.Send(PowerMessageId.UnqualifiedEmailList, string.Join(S1.ToString(), agent.Id, mails.Count,
                string.Join(S2.ToString(), mails.Select(i => string.Join(S3.ToString(), i.Id, Time(i.Received), i.Subject, i.Sender,
                    this.UmsLine("mailbox", i.Group.Id)?[2] ?? string.Empty, (int)QualifyEmailCategory.Extern))) + S2));
        }

        private static string Time(DateTime time)
        {
            return time.ToString(GlobalConstantValues.CommonDataTimeFormat);
        }

        /// <summary>This area's fields of the customer config answer (AcdCustomerConfigDataResponse).</summary>
        private void ConfigureUms(string[] customer, Agent agent)
        {
            // E-mail qualifying where reasons are set, text modules where there are any, sending where a mailbox is.
            customer[25] = this.umsData["reason"].Any() ? "1" : "0";
            customer[43] = this.umsData["module"].Any() ? "1" : "0";
            customer[49] = customer[53] = this.umsData["mailbox"].Any() ? "1" : "0";
        }

        /// <summary>This area's fields of a group's config answer (AcdGroupConfigDataResponse).</summary>
        private void ConfigureGroupUms(List<string> group, Group data)
        {
            var ums = this.UmsLine("ums", data.Id);
            if (ums != null)
            {
                Put(group, 6, ums[2] + S2 + ums[3]);
                Put(group, 15, ums[4]);
            }

            this.ConfigureGroupFollowUp(group, data);

            var reasons = this.umsData["reason"].Where(r => r[1] == data.Id.ToString()).ToList();
            if (reasons.Any())
                Put(group, 8, "0" + S2 + string.Join(S3.ToString(), reasons.Select(r => r[2] + S4 + Rest(r, 3))) + S3);
        }

        /// <summary>
        /// A typed command of this area, and what it did; null where it is not one:
        /// "mail login [sender] [subject] [| text [| file]]" (the file attached), "umsmail" the same on the Mail channel, "chat login [text]".
        /// </summary>
        private string CommandUms(string[] words)
        {
            if (words[0] != "mail" && words[0] != "umsmail" && words[0] != "chat")
                return null;
            var agent = words.Length > 1 ? this.roster.Find(words[1]) : null;
            if (agent?.Connection == null)
                return "no logged-in agent " + (words.Length > 1 ? words[1] : string.Empty);
            var open = this.umsItems.LastOrDefault(i => i.Agent == agent && i.State != UmsStateValues.Idle);
            if (open != null)
                return string.Format("{0} still has {1} {2}", agent.Login, open.Chat ? "chat" : "e-mail", open.Id);

            var chat = words[0] == "chat";
            var text = string.Join(" ", words.Skip(chat ? 2 : 3));
            var parts = text.Split(new[] { '|' }, 3).Select(p => p.Trim()).ToArray();
            var file = chat ? null : parts.ElementAtOrDefault(2);
            if (file != null && !File.Exists(file))
                return "no file " + file;
            var item = new UmsItem
            {
                Id = ++this.offers, Agent = agent, Uuid = Guid.NewGuid().ToString(), Chat = chat, Received = DateTime.Now,
                Group = this.roster.GroupOf(agent, (int)AcdChannel.Ums), Channel = words[0] == "umsmail" ? UmsInboundChannels.Mail : UmsInboundChannels.Transaction,
                Sender = chat ? string.Empty : words.Length > 2 ? words[2] : "customer@example.org",
                Subject = chat ? "Chat" : parts[0],
            };
            var body = chat ? text : parts.ElementAtOrDefault(1) ?? string.Empty;
            // The attached file, which the client fetches from the mail server under the external object's uuid.
            var attachment = file == null ? null : new XElement("external_object", new XAttribute("uuid", Guid.NewGuid()), new XAttribute("content-type", MimeMapping.GetMimeMapping(file)),
                new XAttribute("external-type", "attachment"), new XAttribute("content-name", Path.GetFileName(file)));
            if (attachment != null)
                this.mailServer.AddObject((string)attachment.Attribute("uuid"), (string)attachment.Attribute("content-type"), File.ReadAllBytes(file));
            this.mailServer.Add(this.Transaction(item, body, attachment));
            this.umsItems.Add(item);
            this.OfferUms(item);
            return string.Format("{0} {1} offered to {2} (transaction {3})", chat ? "chat" : "e-mail", item.Id, agent.Login, item.Uuid);
        }

        /// <summary>A logged-in agent who is Frei with no item open, who may be offered one.</summary>
        private bool FreeForUms(Agent agent)
        {
            return agent.Connection != null && agent.State == ExtendedStateValues.Free && !this.umsItems.Any(i => i.Agent == agent && i.State != UmsStateValues.Idle);
        }

        /// <summary>Offers the item to its agent in its group: a work item waits for Starten, a Mail-channel e-mail the ACD gives in processing.</summary>
        private void OfferUms(UmsItem item)
        {
            item.State = item.Channel == UmsInboundChannels.Mail ? UmsStateValues.ProcessingUms : UmsStateValues.WaitingForUms;
            item.Agent.Connection.Send(PowerMessageId.AcdTransitUmsState, ((int)item.State).ToString());
            item.Agent.Connection.Send(PowerMessageId.AcdNewUmsInboundMessage, this.UmsOffer(item));
        }

        /// <summary>
        /// The item's offer as AcdNewUmsInboundMessage carries it. Each offer, also one made again or re-sent after a refused move,
        /// carries its own time as config time: the client empties its text modules on every offer and, with a config older than that,
        /// fetches the config and with it the text modules anew.
        /// </summary>
        private string UmsOffer(UmsItem item)
        {
            return string.Join(S1.ToString(),
                string.Join(S2.ToString(), item.Id, (int)item.Channel, item.Id, string.Empty),
                string.Join(S2.ToString(), item.Sender, this.UmsLine("mailbox", item.Group.Id)?[2] ?? string.Empty, item.Subject, 0),
                string.Join(S2.ToString(), item.Group.Id, Now()),
                string.Join(S2.ToString(), 0, 0, 0, item.Uuid, 0, item.Chat ? "chat" : string.Empty, 0));
        }

        /// <summary>The transaction document of an offered item, as EmsTransaction reads it: one work item from outside (with its attachment, if any), not classified.</summary>
        private XElement Transaction(UmsItem item, string text, XElement attachment)
        {
            var stamp = ((DateTimeOffset)item.Received).ToUnixTimeSeconds();
            var content = item.Chat
                ? new XElement("content", new XElement("headers", new XElement("header", new XAttribute("name", "date"), stamp)), new XElement("chatparts", text.Length == 0 ? null : new XElement("chatpart",
                    new XElement("type", "chatmsg"),
                    new XElement("payload",
                        new XElement("message", new XElement("timestamp", stamp), new XElement("content", text)),
                        new XElement("person", new XElement("lastname", "Customer"), new XElement("role", "customer"))))))
                : new XElement("content",
                    new XElement("headers",
                        new XElement("header", new XAttribute("name", "subject"), item.Subject),
                        new XElement("header", new XAttribute("name", "date"), stamp),
                        new XElement("header", new XAttribute("name", "message-id"), $"<{item.Uuid}@{Dns.GetHostName()}>")),
                    new XElement("textparts", new XElement("textpart", new XAttribute("content-type", "text/plain"), text)));
            return new XElement("transaction", new XAttribute("uuid", item.Uuid), new XAttribute("version", "1.0"),
                new XElement("history",
                    new XElement("entry", new XAttribute("startTimestamp", stamp), new XAttribute("uuid", Guid.NewGuid()), new XAttribute("version", "1.0"), new XAttribute("state", 0),
                        new XElement("routingElementInfo", new XAttribute("type", 1), new XAttribute("id", item.Group.Id), item.Group.Name))),
                new XElement("workitems",
                    new XElement("workitem", new XAttribute("uuid", Guid.NewGuid()), new XAttribute("version", "1.0"),
                        new XAttribute("channel", item.Chat ? "chat" : "mail"), new XAttribute("direction", "from_extern"),
                        new XElement("addressInformation",
                            new XElement("address", new XAttribute("type", "from"), new XElement("mailaddress", item.Sender)),
                            new XElement("address", new XAttribute("type", "to"), new XElement("mailaddress", this.UmsLine("mailbox", item.Group.Id)?[2] ?? string.Empty))),
                        content, attachment == null ? null : new XElement("external_content", attachment))),
                new XElement("classificationResult"));
        }
    }
}
