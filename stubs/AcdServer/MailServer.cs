// Stand-in for the mail server (the REST "transaction manager") whose address the agent server
// gives the client in RestServiceResponse. It listens on 127.0.0.1 and serves the e-mail and chat
// transactions the stand-in's typed commands created in this run and the files attached to them,
// keeps the work items, history, attachments and whole transactions the client posts, and prints
// each reply the client sends;
// a contact's history lists the work items of this run sent from or to its addresses.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using AgentClient.Core.Acd;

namespace AcdServer
{
    public class MailServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, XElement> transactions = new Dictionary<string, XElement>();
        private readonly Dictionary<string, KeyValuePair<string, byte[]>> objects = new Dictionary<string, KeyValuePair<string, byte[]>>();
        private readonly Dictionary<string, long> received = new Dictionary<string, long>();

        /// <summary>The address the client is given, ending in a slash.</summary>
        public string Url { get; private set; } = string.Empty;

        /// <summary>The JSON source identifier (sender address) for a request's headers (umsMailInputId, groupId), or null.</summary>
        public Func<NameValueCollection, string> SourceIdentifier = headers => null;

        public void Start(int port)
        {
            this.Url = $"http://127.0.0.1:{port}/";
            this.listener.Prefixes.Add(this.Url);
            this.listener.Start();
            new Thread(this.Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            if (this.listener.IsListening)
                this.listener.Close();
        }

        /// <summary>Keeps a transaction document under its uuid.</summary>
        public void Add(XElement transaction)
        {
            lock (this.transactions)
            {
                this.transactions[(string)transaction.Attribute("uuid")] = transaction;
                WorkItems(transaction).ToList().ForEach(this.Received);
            }
        }

        /// <summary>Keeps an external object (an offered e-mail's attachment) under its uuid.</summary>
        public void AddObject(string uuid, string type, byte[] content)
        {
            lock (this.transactions)
                this.objects[uuid] = new KeyValuePair<string, byte[]>(type, content);
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    this.Answer(context.Request, context.Response);
                }
                catch (ObjectDisposedException)
                {
                    // Stopped while answering: closing the listener closed this request's connection and response.
                    continue;
                }
                catch (Exception e)
                {
                    Console.WriteLine("mail server: {0} {1}: {2}", context.Request.HttpMethod, context.Request.Url.AbsolutePath, e.Message);
                    context.Response.StatusCode = 400;
                }

                Console.WriteLine("<- http {0} {1}: {2}", context.Request.HttpMethod, context.Request.Url.PathAndQuery, context.Response.StatusCode);
                context.Response.Close();
            }
        }

        /// <summary>The client's calls below the API version, as EmsController and EmsConnection make them.</summary>
        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            var path = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            var call = path.SkipWhile(p => p != RestServiceResponse.RestApiVersion).Skip(1).ToArray();
            var body = new MemoryStream();
            request.InputStream.CopyTo(body);
            var key = call.Length > 1 ? call[1] : string.Empty;
            var source = call.FirstOrDefault() == "sourceIdentifier" ? this.SourceIdentifier(request.Headers) : null;
            lock (this.transactions)
            {
                var transaction = this.transactions.TryGetValue(key, out var found) ? found : null;
                switch (request.HttpMethod + " " + (call.Length > 0 ? call[0] : string.Empty))
                {
                    case "GET transactions" when transaction != null:
                        Reply(response, "application/xml", Encoding.UTF8.GetBytes(transaction.ToString()));
                        return;
                    case "POST transactions":
                        // A whole transaction: new work items in it are the agent's.
                        var posted = XElement.Parse(Encoding.UTF8.GetString(body.ToArray()));
                        var known = new HashSet<string>(WorkItems(transaction).Select(w => (string)w.Attribute("uuid")));
                        this.transactions[key] = posted;
                        WorkItems(posted).Where(w => !known.Contains((string)w.Attribute("uuid"))).ToList().ForEach(w => this.Print(key, w));
                        return;
                    case "POST workitems" when transaction != null:
                    case "PUT transactions" when transaction != null && call.Length > 3:
                        var workItem = XElement.Parse(Encoding.UTF8.GetString(body.ToArray()));
                        WorkItems(transaction).Where(w => (string)w.Attribute("uuid") == (string)workItem.Attribute("uuid")).ToList().ForEach(w => w.Remove());
                        Element(transaction, "workitems").Add(workItem);
                        this.Print(key, workItem);
                        return;
                    case "POST history" when transaction != null:
                        Element(transaction, "history").Add(XElement.Parse(Encoding.UTF8.GetString(body.ToArray())));
                        return;
                    case "POST workitemExternalObjects":
                        this.objects[key] = new KeyValuePair<string, byte[]>(request.Headers["Content-Type"], body.ToArray());
                        return;
                    case "GET workitemExternalObjects" when this.objects.ContainsKey(key):
                        Reply(response, this.objects[key].Key, this.objects[key].Value);
                        return;
                    case "GET sourceIdentifier" when source != null:
                        Reply(response, "application/json", Encoding.UTF8.GetBytes(source));
                        return;
                    case "POST statistic":
                        return;
                    case "GET contacthistory":
                        Reply(response, "application/xml", Encoding.UTF8.GetBytes(this.ContactHistory(request.QueryString["channel"], request.QueryString["AllAddress"]).ToString()));
                        return;
                }
            }

            response.StatusCode = 404;
        }

        private static void Reply(HttpListenerResponse response, string type, byte[] content)
        {
            response.ContentType = type;
            response.ContentLength64 = content.Length;
            response.OutputStream.Write(content, 0, content.Length);
        }

        private static XElement Element(XElement parent, string name)
        {
            var element = parent.Element(name);
            if (element == null)
                parent.Add(element = new XElement(name));
            return element;
        }

        private static IEnumerable<XElement> WorkItems(XElement transaction)
        {
            return transaction?.Element("workitems")?.Elements("workitem") ?? Enumerable.Empty<XElement>();
        }

        /// <summary>Notes when a work item first came, in seconds since 1970 (UTC).</summary>
        private void Received(XElement workItem)
        {
            var uuid = (string)workItem.Attribute("uuid") ?? string.Empty;
            if (!this.received.ContainsKey(uuid))
                this.received[uuid] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        /// <summary>
        /// The work items of this run on the channels given that were sent from or to one of the addresses
        /// (separated by ';'), as EmsController reads a contact history: channel, direction and uuid, then
        /// group, time, subject, transaction, sender, entrance (the mailbox), agent and attachment count.
        /// </summary>
        private XElement ContactHistory(string channels, string addresses)
        {
            var wanted = (channels ?? string.Empty).Split(',');
            var of = (addresses ?? string.Empty).Split(';').Select(a => a.Trim()).Where(a => a.Length > 0).ToList();
            var items = this.transactions.SelectMany(t => WorkItems(t.Value).Select(w => new { Transaction = t, WorkItem = w }))
                .Where(i => wanted.Contains((string)i.WorkItem.Attribute("channel")))
                .Select(i => new { i.Transaction, i.WorkItem, Addresses = i.WorkItem.Element("addressInformation")?.Elements("address").ToList() ?? new List<XElement>() })
                .Where(i => i.Addresses.Any(a => of.Contains((string)a.Element("mailaddress"), StringComparer.OrdinalIgnoreCase)));
            return new XElement("workitems", items.Select(i =>
            {
                var outbound = (string)i.WorkItem.Attribute("direction") == "to_extern";
                Func<string, string> address = type => (string)i.Addresses.FirstOrDefault(a => (string)a.Attribute("type") == type)?.Element("mailaddress") ?? string.Empty;
                var routing = i.Transaction.Value.Element("history")?.Descendants("routingElementInfo").ToList() ?? new List<XElement>();
                var uuid = (string)i.WorkItem.Attribute("uuid");
                return new XElement("workitem", new XAttribute("uuid", uuid), new XAttribute("channel", (string)i.WorkItem.Attribute("channel")),
                    new XAttribute("direction", (string)i.WorkItem.Attribute("direction") ?? string.Empty),
                    new XElement("group", routing.Select(r => r.Value).FirstOrDefault(v => v.Length > 0) ?? string.Empty),
                    new XElement(outbound ? "sendtime" : "entrytime", this.received.TryGetValue(uuid ?? string.Empty, out var time) ? time : 0),
                    new XElement("subject", (string)i.WorkItem.Element("content")?.Element("headers")?.Elements("header").FirstOrDefault(h => ((string)h.Attribute("name"))?.ToLower() == "subject") ?? string.Empty),
                    new XElement("transactionUUID", i.Transaction.Key),
                    new XElement("from", address("from")),
                    new XElement("entrancename", outbound ? address("from") : address("to")),
                    new XElement("agent", routing.Select(r => (string)r.Attribute("agentName")).LastOrDefault(n => !string.IsNullOrEmpty(n)) ?? string.Empty),
                    new XElement("attachmentcount", i.WorkItem.Element("external_content")?.Elements("external_object").Count() ?? 0));
            }));
        }

        /// <summary>Prints a work item the client sent: to whom, subject, text (HTML as plain text) and attachment names; notes when it came.</summary>
        private void Print(string transaction, XElement workItem)
        {
            this.Received(workItem);
            var addresses = workItem.Element("addressInformation")?.Elements("address").ToList() ?? new List<XElement>();
            var content = workItem.Element("content");
            var text = content?.Element("textparts")?.Elements("textpart").ToList() ?? new List<XElement>();
            var plain = text.FirstOrDefault(t => (string)t.Attribute("content-type") == "text/plain") ?? text.FirstOrDefault();
            Console.WriteLine("{0} {1} in {2}: to {3}; subject \"{4}\"; text \"{5}\"; attachments: {6}",
                (string)workItem.Attribute("channel") ?? "work item", (string)workItem.Attribute("direction") ?? string.Empty, transaction,
                string.Join(", ", addresses.Where(a => (string)a.Attribute("type") != "from").Select(a => ((string)a.Attribute("type") == "to" ? string.Empty : (string)a.Attribute("type") + " ") + (string)a.Element("mailaddress"))),
                (string)content?.Element("headers")?.Elements("header").FirstOrDefault(h => ((string)h.Attribute("name"))?.ToLower() == "subject"),
                Regex.Replace(plain == null || (string)plain.Attribute("content-type") == "text/plain" ? plain?.Value ?? string.Empty : WebUtility.HtmlDecode(Regex.Replace(plain.Value, "<[^>]*>", " ")), @"\s+", " ").Trim(),
                string.Join(", ", workItem.Element("external_content")?.Elements("external_object").Select(o => (string)o.Attribute("content-name") ?? (string)o.Attribute("content-reference-id")) ?? new string[0]));
        }
    }
}
