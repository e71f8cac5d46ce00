/*
 * Runs a local HTTP endpoint that lets a web page control this agent client and receive call
 * events from it. A POST body has the form "command;payload". SETNUMBER places a call, GETNUMBER
 * polls for queued call events, and CANDIAL reports whether the agent may dial. Inbound-call and
 * call-released events from the session's call controller become semicolon-separated messages.
 * Each message goes into a single current slot, or into a bounded backlog behind it, and each
 * GETNUMBER poll drains them in order. The listener runs on its own thread until Dispose stops it
 * and joins that thread.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using AgentClient.Core.Json;
using System.Web.Script.Serialization;
using System.Net;
using System.Reflection;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using AgentClient.Core.Session;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;
using AuditTrail = AgentClient.Core.Common.AuditTrail;

using System.Text;


namespace AgentClient.Core.OpenCTI
{
    public class OpenCtiServer
    {
        /// <summary>
        /// Dispose sets this to null, and the listener loop checks for null on every pass.
        /// </summary>
        HttpListener server;
        readonly Thread serverThread;
        readonly AcdSession acdsession;

        /// <summary>
        /// Messages waiting behind openCtiBuffer, oldest first; the OpenCtiBuffer setter trims this
        /// list to at most bufferSize entries.
        /// </summary>
        List<String> listOpenCtiBuffer;
        /// <summary>
        /// The default of 10 is replaced in the constructor by the configured OpenCTIBufferSize.
        /// </summary>
        int bufferSize = 10;


        /// <summary>
        /// Construktor, Öppnar en "server" i clienten som en connector frmån Agentclienten till OpenCTI.
        /// </summary>
        /// <param name="acdsession"></param>
        /// <param name="port"></param>
        /// <param name="useHttps"></param>
        public OpenCtiServer(AcdSession acdsession, int port = 8080, bool useHttps = false)
        {
            try
            {
                server = new HttpListener();
                string prefix = string.Format("http://localhost:{0}/", port);
                if (useHttps) { prefix = string.Format("https://localhost:{0}/", port); }
                bufferSize = acdsession.ConfigController.OpenCTIBufferSize;
                server.Prefixes.Add(prefix);
                // ServerListener starts the HttpListener and blocks on this separate thread, so
                // the constructor returns at once.
                serverThread = new Thread(ServerListener);
                serverThread.Start();
                InitCallController(acdsession);
                listOpenCtiBuffer = new List<String>();
            }
            catch (SocketException ex)
            {
                // Only SocketException is caught here; any other exception leaves the constructor.
                Logger.ErrorException(ex);
            }
            // The session is stored even when setup above failed.
            this.acdsession = acdsession;
        }

        #region INIT

        /// <summary>
        /// Init callController
        /// </summary>
        /// <param name="acdsession"></param>
        public void InitCallController(AcdSession acdsession)
        {
            if (acdsession != null && acdsession.CallController != null)
            {
                // Removing before adding means repeated calls never subscribe twice, so each event
                // is buffered once.
                acdsession.CallController.InboundCall -= callController_InboundCall;
                acdsession.CallController.CallReleased -= CallController_CallReleased;
                acdsession.CallController.InboundCall += callController_InboundCall;
                acdsession.CallController.CallReleased += CallController_CallReleased; 
            }
        }

        ~OpenCtiServer()
        {
            acdsession.CallController.InboundCall -= callController_InboundCall;
        }

        #endregion
        #region GET & POST

        private void ServerListener()
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                server.Start();
                // Each pass accepts one request, then waits until its context arrives before
                // starting the next accept.
                while (server != null && server.IsListening)
                {
                    // This changes the process-wide ServicePointManager setting on every pass,
                    // adding TLS 1.2 and clearing SSL 3.
                    ServicePointManager.SecurityProtocol = (ServicePointManager.SecurityProtocol | SecurityProtocolType.Tls12) & ~SecurityProtocolType.Ssl3;
                    
                     IAsyncResult result = server.BeginGetContext(ListenerCallback, server);
                     // After Stop, the pending operation completes and its callback's
                     // EndGetContext fails; that failure is logged in ListenerCallback.
                     result.AsyncWaitHandle.WaitOne();
                    Logger.Debug("{0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        private void ListenerCallback(IAsyncResult result)
        {
            //Process HTTP-request, callback for async BeginGetContext in ListenerThread
            try
            {
                //state is the server
                var server = (HttpListener)result.AsyncState;

                // Call EndGetContext to complete the asynchronous operation.
                HttpListenerContext context = server.EndGetContext(result);
                HttpListenerRequest request = context.Request;
                HttpListenerResponse response = context.Response;

                // These CORS headers let a page from any origin call this local endpoint.
                response.Headers.Add("Access-Control-Allow-Origin", "*");
                response.Headers.Add("Access-Control-Allow-Methods", "GET, POST, OPTIONS");

                //o nödvändigt om vi inte skickar med reply i response 
                byte[] buffer = Encoding.UTF8.GetBytes("<HTML><BODY> Hello world!</BODY></HTML>");

                // Non-POST requests, such as an OPTIONS preflight, get the default HTML body.
                if (request.HttpMethod == "POST")
                {

                    string text;
                    using (var reader = new StreamReader(request.InputStream, request.ContentEncoding))
                    {
                        text = reader.ReadToEnd();
                    }
                    string httpMethod = "";
                    if (!string.IsNullOrEmpty(text))
                    {
                        // "SETNUMBER;{...}" splits into the command and the payload, and only the
                        // second piece is kept as text. A bare "getnumber" yields the command and
                        // leaves text unchanged.
                        string[] httpmehod_data = text.Split(new string[] { ";" }, StringSplitOptions.None);

                        httpMethod = httpmehod_data[0];
                        if (httpmehod_data.Length > 1)
                            text = httpmehod_data[1];
                    }

                    // An empty body leaves the command empty, so it falls to the default case.
                    httpMethod = httpMethod.Trim().ToUpper();
                    Logger.Debug("[SalesforceConnetion] -> httpMethod:{0} callMethod:{1} data:{2}", request.HttpMethod, httpMethod, text);

                    switch (httpMethod)
                    {
                        // Both commands go through MakeWebCall, which answers with an empty string
                        // or a list of group names.
                        case "SETNUMBERGROUP":
                        case "SETNUMBER":
                            String data = String.Empty;
                            if (!string.IsNullOrEmpty(text))
                                data = MakeWebCall(text);
                            buffer = Encoding.UTF8.GetBytes(data);


                            break;
                        case "GETNUMBER":
                            // Returns the current message and promotes the next one, or an empty
                            // string when nothing is queued.
                            String openCtiBuffer = ReadOpenCtiBuffer();
                            buffer = Encoding.UTF8.GetBytes(openCtiBuffer);

                            break;
                        case "CANDIAL":
                            //Retrieves a value saying if agent can dial

                            var utf8 = System.Text.Encoding.UTF8;

                            // The answer is the single character "1" or "0".
                            if (acdsession.StateController.AbleToMakeCall)
                                buffer = utf8.GetBytes("1");
                            else
                                buffer = utf8.GetBytes("0");

                            break;

                        default:
                            break;
                    }

                }

                response.ContentLength64 = buffer.Length;
                System.IO.Stream output = response.OutputStream;
                output.Write(buffer, 0, buffer.Length);
                output.Close();

                // The same fixed text is audited for every request, whatever the command.
                acdsession.AppendToAuditTrail(AuditTrail.AuditType.None, "<HTML><BODY> Hello world!</BODY></HTML>");

            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Hands out the slot and refills it from the head of the backlog, giving first-in
        /// first-out order. After setting A, B and C, reads yield A, B, C, and then "".
        /// </summary>
        private string ReadOpenCtiBuffer()
        {

            String bufferData = this.openCtiBuffer;
            this.openCtiBuffer = String.Empty;

            if (listOpenCtiBuffer.Count > 0)
            {
                this.openCtiBuffer = listOpenCtiBuffer[0];
                listOpenCtiBuffer.RemoveAt(0);
            }

            return bufferData;
        }

        private string MakeWebCall(string data)
        {
            try
            {
                List<AcdGroup> acdGroupsToChoose = ((List<AcdGroup>)acdsession.StateController.GetSelectAbleGroups);
                String number = string.Empty;
                String groupName = string.Empty;

                // The payload's last CRLF line, trimmed and stripped of its trailing "**", must be
                // JSON; for example {"number":"123","group":"Sales"}**.
                if (data.EndsWith("**"))
                {
                    string[] dataEndLines = data.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    number = dataEndLines[dataEndLines.Length - 1];
                    number = number.Trim();


                    number = number.Substring(0, number.Length - 2);
                    Dictionary<string, object> serialized = Json.JsonSerializer.Deserialize(number);
                    number = serialized["number"].ToString();
                    // A group name is read only when more than one group is selectable.
                    if (acdGroupsToChoose.Count > 1 && serialized.ContainsKey("group"))
                        groupName = serialized["group"].ToString();
                }

                //if telephoneNumber exist make call otherwise exit else
                if (!string.IsNullOrEmpty(number))
                {
                    if(acdGroupsToChoose.Count > 1)
                    {
                        // With several groups and none named, no call is made; the reply lists the
                        // names, such as "Sales;Support;", so the page can choose one.
                        if(string.IsNullOrEmpty(groupName))
                        {
                            string groupNames = string.Empty;
                            foreach (AcdGroup acdGroup in acdGroupsToChoose)
                            {
                                groupNames += acdGroup.Name + ";";
                            }
                            return groupNames;
                        }  
                            
                        // A group name that matches no group falls through to the ungrouped call
                        // below.
                        foreach (AcdGroup acdGroup in acdGroupsToChoose)
                        {
                            if (acdGroup.Name != groupName)
                                continue;

                            acdsession.StateController.MakeCall(new CallSetupInformation(new PhoneNumber(number), acdGroup, ""), true);
                            return string.Empty;
                        }
                    }

                    // Reached with one or zero selectable groups, or when a named group was not
                    // found.
                    acdsession.StateController.MakeCall(new CallSetupInformation(new PhoneNumber(number), ""), true);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }

            return string.Empty;
        }
        #endregion

        #region SEND INCOMMING 

        /// <summary>
        /// An empty slot is filled first; otherwise the value joins the backlog and the oldest
        /// entries are dropped. With bufferSize 2 and the slot taken, adding X, Y and Z leaves [Y,
        /// Z].
        /// </summary>
        public string OpenCtiBuffer
        {
            set
            {
                if (string.IsNullOrEmpty(openCtiBuffer))
                    openCtiBuffer = value;
                else
                {
                    listOpenCtiBuffer.Add(value);
                    while (listOpenCtiBuffer.Count > bufferSize)
                    {
                        listOpenCtiBuffer.RemoveAt(0);
                    }
                }
            }
        }
        string openCtiBuffer = string.Empty;

        void callController_InboundCall(object sender, CallHandlerEventArgs e)
        {
            try
            {
                // The message is "clientsendcall;number;groupname".
                OpenCtiBuffer = "clientsendcall;" + e.Call.CallPartyInformation.Phonenumber +";"+ e.Group.Name;
            }
            catch
            {
                // If building the grouped message throws, the message is sent without the group
                // name.
                OpenCtiBuffer = "clientsendcall;" + e.Call.CallPartyInformation.Phonenumber;
            }
        }

        private void CallController_CallReleased(object sender, CallHandlerEventArgs e)
        {
            int duration = 0;

            // Only calls that connected and then disconnected produce callinfo; for any other call
            // this handler returns without buffering anything.
            if (e.Call.DisconnectedAt >= e.Call.ConnectedAt && e.Call.ConnectedAt > DateTime.MinValue)
                duration = (int)(e.Call.DisconnectedAt - e.Call.ConnectedAt).TotalSeconds;
            else
                return;

            int wrapup = 0;
            // Wrap-up is the seconds elapsed from WrapUpAt until now, clamped at zero below.
            if (e.Call.WrapUpAt > DateTime.MinValue)
                wrapup = (int)(DateTime.Now - e.Call.WrapUpAt).TotalSeconds;

            if (wrapup < 0)
                wrapup = 0;

            // Any call that is not an InboundCall is reported as Outbound.
            InboundCall inboundCall = e.Call as InboundCall;
            string callType = "Outbound";
            string queueName = "";

            if (inboundCall != null)
            {
                callType = callType = "Inbound";
            }

            // Fields: date, talk seconds, waiting time, call type, "Completed", number, queue name
            // (always empty here), call id and wrap-up seconds.
            OpenCtiBuffer = $"callinfo;{DateTime.Now.ToString("yyyy-MM-dd")};{Math.Abs(duration)};{e.Call.CallInformation.WaitingTime};{callType};Completed;{e.Call.CallPartyInformation.Phonenumber};{queueName};{e.Call.CallId};{wrapup}";
        }
    
        #endregion

        /// <summary>
        /// Stop and Dispose
        /// </summary>
        public void Dispose()
        {
            // A second call returns here.
            if (server == null) { return; }
            if (server.IsListening) { server.Stop(); }
            // With the field null, the loop condition fails; Join then waits for the listener
            // thread to finish.
            server = null; // Wake Up ListenerThread with an exception
            serverThread.Join();
        }
    }
}
