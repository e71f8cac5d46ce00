/*
 * Receives the phone's event callbacks as a minimal HTTP server. Start launches a thread running
 * Listen, which binds a TcpListener to the local address and port and hands each accepted
 * connection to the thread pool. ProcessClientRequest reads only the request line, answers 200 and
 * closes the connection. It then turns the URL's query string into SnomGenericEventArgs and raises
 * EventArrived on that pool thread. Stop stops the listener, which makes the blocking accept
 * throw; Listen logs that exception and its thread ends.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;

using AgentClient.Core.Snom.SnomPhone.Utils;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Snom.SnomPhone
{
    internal class EventsHttpListener 
    {
        public event SnomGenericEventHandler EventArrived;
        private Thread thread;

        public EventsHttpListener(int listeningPort)
        {
            HttpServerPort = listeningPort;
        }

        public int HttpServerPort { get; set; }

        #region Thread management

        /// <summary>
        /// Restarting stops the previous listener first; the old thread then ends through its
        /// accept exception.
        /// </summary>
        public void Start()
        {
            if (thread != null) Stop();
            thread = new Thread(Listen);
            thread.Start();
        }

        /// <summary>
        /// If Listen has not created the listener yet, the failure here is logged rather than
        /// thrown.
        /// </summary>
        public void Stop()
        {
            try
            {
                _listener.Stop();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        #endregion

        private TcpListener _listener;
        private bool isActive;

        private void Listen()
        {
            try
            {
                IPAddress localIpAddress = NetUtil.GetLocalIpAddress();
                if (_listener != null)
                {
                    try { _listener.Stop(); }
                    catch (Exception ex) { Logger.ErrorException(ex); }
                }
                _listener = new TcpListener(localIpAddress, HttpServerPort);
                _listener.Start();
                isActive = true;
                // isActive is never cleared in this class, so the loop runs until AcceptTcpClient
                // throws, which normally happens after Stop.
                while (isActive)
                {
                    var tcpClient = _listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(ProcessClientRequest, tcpClient);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);                
            }
        }

        private void ProcessClientRequest(object state)
        {
            try
            {
                var tcpClient = state as TcpClient;
                if (tcpClient == null) return;

                // Only the request line is read; the event data travels entirely in the URL.
                var inputStream = new BufferedStream(tcpClient.GetStream());
                var url = GetRequestUrl(inputStream);
                var writer = new StreamWriter(new BufferedStream(tcpClient.GetStream()));

                // The reply is sent and the socket closed before the event is raised, so a slow
                // handler does not hold the phone's request open. A bad request line or an unknown
                // event_type is logged, and no event is raised.
                WriteSuccessResponse(writer);
                writer.Flush();
                tcpClient.Close();

                var args = EventArgsFromUrl(url);

                RaiseEventArrived(args);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(new Exception("Error processing snom event.", ex));
            }
        }

        public SnomGenericEventArgs EventArgsFromUrl(string url)
        {
            // Strips the 8-character /Events? prefix, and ParseQueryString then decodes the
            // values. For /Events?event_type=Connected&remote=x, EventType becomes Connected and
            // CallerSipUri becomes x. Unknown keys are ignored, and an event_type that is not a
            // SnomEventType name makes Enum.Parse throw.
            if (url.StartsWith("/Events?"))
                url = url.Remove(0, 8);

            var queryString = HttpUtility.ParseQueryString(url);

            var args = new SnomGenericEventArgs();
            foreach (var key in queryString.Keys)
            {
                var stringKey = (string)key;
                var value = queryString[stringKey];

                switch (stringKey)
                {
                    case "event_type":
                        args.EventType = (SnomEventType)Enum.Parse(typeof(SnomEventType), value);
                        break;
                    case "local":
                        args.CalleeSipUri = value;
                        break;
                    case "remote":
                        args.CallerSipUri = value;
                        break;
                    case "active_url":
                        args.ActiveOutgoingIdentitySipUri = value;
                        break;
                    case "active_user":
                        args.ActiveOutgoingIdentityUser = value;
                        break;
                    case "active_host":
                        args.ActiveOutgoingIdentityHost = value;
                        break;
                    case "csta_id":
                        args.CstaId = value;
                        break;
                    case "call-id":
                        args.ActiveCallId = value;
                        break;
                    case "display_local":
                        args.CalleeDisplayName = value;
                        break;
                    case "display_remote":
                        args.CallerDisplayName = value;
                        break;
                    case "expansion_module":
                        args.ExpansionModule = value;
                        break;
                    case "active_key":
                        args.ActiveCallFunctionKey = value;
                        break;
                }
            }
            return args;
        }

        

        /// <summary>
        /// Expects exactly three space-separated tokens, as in GET /Events?... HTTP/1.1, and
        /// returns the middle one.
        /// </summary>
        private static string GetRequestUrl(Stream requestStream)
        {
            string headerLine = StreamReadLine(requestStream);
            string[] tokens = headerLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length != 3)
            {
                throw new Exception("Invalid http request: " + headerLine);
            }
            return tokens[1];
        }

        public void WriteSuccessResponse(StreamWriter writer)
        {
            writer.WriteLine("HTTP/1.0 200 OK");
            writer.WriteLine("Content-Type: text/html");
            writer.WriteLine("Connection: close");
            writer.WriteLine(string.Empty);
        }

        /// <summary>
        /// Reads byte by byte, skips CR and stops at LF or at end of stream. Each byte is mapped to
        /// one char without any text decoding.
        /// </summary>
        private static string StreamReadLine(Stream inputStream)
        {
            string data = string.Empty;
            while (true)
            {
                int nextChar = inputStream.ReadByte();
                if (nextChar == '\n')
                {
                    break;
                }
                if (nextChar == '\r') { continue; }
                if (nextChar == -1)
                {
                    break;
                };
                data += Convert.ToChar(nextChar).ToString();
            }
            return data;
        }

        private void RaiseEventArrived(SnomGenericEventArgs args)
        {
            if (EventArrived != null)
            {
                EventArrived(this, args);
            }
        }
    }
}
