// Stand-in for a Snom desk phone: its web interface on 127.0.0.1 (settings.xml from the settings
// file beside it, state_of_gui.htm with the phone's state, command.htm taking keys and numbers,
// action.htm taking the action URLs a client registers), and the phone's events sent to those
// URLs. Nobody lifts a handset here: typed commands stand for the person at the phone and the
// party on the line. Where the settings file names the switch ("switch <file>": the agent server
// stand-in, at the port it leaves in that file of the temp folder), the phone registers there as the
// line of its user at its start and when a client sets it up: a call offered there rings, the switch
// hears when it is picked up, and it ends the phone's inbound call when the agent's call ends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace SnomPhone
{
    public class DeskPhone
    {
        private readonly List<string[]> settings;
        private readonly string switchFile;
        private readonly Dictionary<string, string> actionUrls = new Dictionary<string, string>();
        private HttpListener listener;
        private TcpClient switchLink;

        /// <summary>idle, edit_number, calling, ringing or connected, as state_of_gui.htm names them.</summary>
        public string State { get; private set; } = "idle";

        public string Remote { get; private set; } = string.Empty;

        public bool Inbound { get; private set; }

        public bool Holding { get; private set; }

        /// <summary>Settings: one "name index value" a line, and the switch ("switch file"); '#' starts a comment.</summary>
        public DeskPhone(string settingsFile)
        {
            this.settings = File.ReadAllLines(settingsFile).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries)).ToList();
            this.switchFile = this.settings.Where(s => s.Length == 2 && s[0] == "switch").Select(s => Path.Combine(Path.GetTempPath(), s[1])).FirstOrDefault();
            this.settings.RemoveAll(s => s[0] == "switch");
        }

        private string UserName => this.settings.FirstOrDefault(s => s[0] == "user_name" && s[1] == "1")?[2] ?? string.Empty;

        public void Start(int port)
        {
            this.listener = new HttpListener();
            this.listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            this.listener.Start();
            this.listener.BeginGetContext(this.Serve, null);
            lock (this)
                this.Register();
        }

        public void Stop()
        {
            this.listener.Close();
            this.switchLink?.Close();
        }

        /// <summary>Registers at the switch, if the settings name one and it runs (linking to it where no link is open), and takes its calls.</summary>
        private void Register()
        {
            if (this.switchLink == null)
            {
                try
                {
                    if (this.switchFile == null || !int.TryParse(File.Exists(this.switchFile) ? File.ReadAllText(this.switchFile) : string.Empty, out var port))
                        return;
                    this.switchLink = new TcpClient("127.0.0.1", port);
                }
                catch (SocketException)
                {
                    return;
                }
                var link = this.switchLink;
                new Thread(() => this.TakeCalls(link)) { IsBackground = true, Name = "SnomPhone switch link" }.Start();
            }
            this.Tell("line " + this.UserName);
            Console.WriteLine("registered at the switch as {0}", this.UserName);
        }

        private void TakeCalls(TcpClient link)
        {
            try
            {
                var reader = new StreamReader(link.GetStream());
                string text;
                while ((text = reader.ReadLine()) != null)
                {
                    Console.WriteLine("<- switch: {0}", text);
                    lock (this)
                    {
                        if (text.StartsWith("offer ") && this.State == "idle")
                            this.Ring(text.Substring(6));
                        else if (text == "drop" && this.Inbound)
                            this.HangUp();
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
                if (this.switchLink == link)
                    this.switchLink = null;
        }

        private void Tell(string text)
        {
            try
            {
                var bytes = Encoding.UTF8.GetBytes(text + "\n");
                this.switchLink?.GetStream().Write(bytes, 0, bytes.Length);
            }
            catch (IOException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void Serve(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = this.listener.EndGetContext(result);
                this.listener.BeginGetContext(this.Serve, null);
            }
            catch (Exception e) when (e is ObjectDisposedException || e is HttpListenerException)
            {
                return;
            }
            string answer;
            lock (this)
                answer = this.Answer(context.Request);
            var body = Encoding.UTF8.GetBytes(answer ?? string.Empty);
            context.Response.StatusCode = answer == null ? 404 : 200;
            context.Response.ContentType = "text/html";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private string Answer(HttpListenerRequest request)
        {
            switch (request.Url.AbsolutePath)
            {
                case "/settings.xml":
                    return "<settings><phone-settings>" + string.Concat(this.settings.Select(s => string.Format("<{0} idx=\"{1}\" perm=\"\">{2}</{0}>",
                        s[0], s[1], SecurityElement(s[2])))) + "</phone-settings></settings>";
                case "/state_of_gui.htm":
                    // The client reads the second line behind the "|" of the STATE block, and an
                    // inbound call by its "14 67 " line in the TEXTS block.
                    return string.Format("<HTML><PRE>\nSTATE|\n{0}\n#########\nTEXTS|\n{1}\n#########\n</PRE></HTML>",
                        this.State, this.Inbound && this.State != "idle" ? "14 67 " + this.Remote : string.Empty);
                case "/command.htm":
                    var number = request.QueryString["number"];
                    var key = request.QueryString["key"];
                    Console.WriteLine("<- command {0}", number != null ? "number=" + number : "key=" + key);
                    if (number != null)
                        this.Dial(number);
                    else
                        this.Key(key);
                    return "OK";
                case "/action.htm":
                    string content;
                    using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                        content = reader.ReadToEnd();
                    var form = HttpUtility.ParseQueryString(content);
                    foreach (var name in form.AllKeys.Where(k => k != null && k.StartsWith("action_")))
                    {
                        if (string.IsNullOrEmpty(form[name]))
                            this.actionUrls.Remove(name);
                        else
                            this.actionUrls[name] = form[name];
                    }
                    Console.WriteLine("<- action URLs: {0}", this.actionUrls.Count == 0 ? "none" : this.actionUrls.Count + " to "
                        + string.Join(", ", this.actionUrls.Values.Select(u => new Uri(u).GetLeftPart(UriPartial.Path)).Distinct()));
                    // Set up for a client's login, the phone registers at its switch again.
                    this.Register();
                    return "OK";
                default:
                    return null;
            }
        }

        private static string SecurityElement(string text) => System.Security.SecurityElement.Escape(text);

        private void Dial(string number)
        {
            this.Remote = number;
            this.Inbound = false;
            this.State = "calling";
            this.Send("outgoing");
        }

        /// <summary>The keys command.htm takes: OFFHOOK, ONHOOK and HOLD (which toggles).</summary>
        private void Key(string key)
        {
            switch (key)
            {
                case "OFFHOOK":
                    this.PickUp();
                    break;
                case "ONHOOK":
                    this.HangUp();
                    break;
                case "HOLD":
                    if (this.State != "connected")
                        break;
                    this.Holding = !this.Holding;
                    this.Send(this.Holding ? "hold" : "unhold");
                    break;
            }
        }

        private void PickUp()
        {
            if (this.State == "ringing")
            {
                this.State = "connected";
                this.Send("offhook");
                this.Send("connected");
                this.Tell("answered");
            }
            else if (this.State == "idle")
            {
                this.State = "edit_number";
                this.Send("offhook");
            }
        }

        private void HangUp()
        {
            if (this.State == "idle")
                return;
            var wasConnected = this.State == "connected";
            this.State = "idle";
            this.Holding = false;
            if (wasConnected)
                this.Send("disconnected");
            this.Send("onhook");
        }

        /// <summary>
        /// Typed commands: "ring number" (a call comes in), "answer" (the other party takes the call
        /// dialled, or the handset is lifted on a ringing one), "hangup" (either side ends it),
        /// "offhook", "onhook", "state". Returns what happened.
        /// </summary>
        public string Command(string line)
        {
            var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return string.Empty;
            lock (this)
            {
                switch (words[0])
                {
                    case "ring":
                        if (this.State != "idle" || words.Length < 2)
                            return "the phone is " + this.State + (words.Length < 2 ? "; usage: ring <number>" : string.Empty);
                        this.Ring(words[1]);
                        break;
                    case "answer":
                        if (this.State == "calling")
                        {
                            this.State = "connected";
                            this.Send("connected");
                        }
                        else
                            this.PickUp();
                        break;
                    case "offhook":
                        this.PickUp();
                        break;
                    case "hangup":
                    case "onhook":
                        this.HangUp();
                        break;
                    case "state":
                        break;
                    default:
                        return "commands: ring <number> | answer | hangup | offhook | onhook | state | quit";
                }
                return string.Format("{0}{1}{2}", this.State, this.Remote.Length > 0 && this.State != "idle" ? " " + this.Remote : string.Empty,
                    this.Holding ? " (on hold)" : string.Empty);
            }
        }

        private void Ring(string number)
        {
            this.Remote = number;
            this.Inbound = true;
            this.State = "ringing";
            this.Send("incoming");
        }

        /// <summary>Calls the URL registered for the action, its $ variables filled from the call.</summary>
        private void Send(string action)
        {
            var name = this.actionUrls.Keys.FirstOrDefault(k => k == "action_" + action + "_url" || k == "action_" + action);
            if (name == null)
                return;
            var values = new Dictionary<string, string>
            {
                { "local", this.UserName }, { "remote", this.Remote }, { "display_local", this.UserName }, { "display_remote", this.Remote },
                { "active_user", this.UserName },
            };
            var url = Regex.Replace(this.actionUrls[name], @"\$([a-z_-]+)", m => Uri.EscapeDataString(values.TryGetValue(m.Groups[1].Value, out var v) ? v : string.Empty));
            Console.WriteLine("-> {0}: {1}", action, url);
            try
            {
                using (((HttpWebRequest)WebRequest.Create(url)).GetResponse())
                {
                }
            }
            catch (WebException e)
            {
                Console.WriteLine("   {0}", e.Message);
            }
        }
    }
}
