/*
 * Sends REST requests, uploads and downloads for the agent over HTTP, using a base URL learned
 * from RestServiceResponse messages. The constructor registers HandleRestServiceResponse with the
 * agent. Until that handler stores a URL beginning with http, CompleteAndCheckUrl returns empty
 * and every request method fails at once with empty, null or false. Each request path builds its
 * transport through CreateEmptyRequest or CreateWebClient, which share credentials, the customerId
 * header and proxy settings, and counts failed attempts against ErrorRepeatConter. Downloaded
 * files land under TempPath, and the constructor and Dispose wipe that tree.
 */
namespace AgentClient.Core.Communication
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Threading.Tasks;

    using AgentClient.Core.Acd;
    using AgentClient.Core.Acd.ConfigData;
    using AgentClient.CrossCutting;
    using AgentClient.CrossCutting.Helper;
    using AgentClient.CrossCutting.Logger;

    public class EmsConnection
    {
        /// <summary>
        /// Exactly 100 * 1024 * 1024 bytes. Above this size UploadFiles only logs a warning and the
        /// upload still goes ahead. The logged size uses integer division, so 150000000 bytes shows
        /// as 143MB.
        /// </summary>
        private const int UploadWarnSize = 104857600; // ca. 100MB

        /// <summary>
        /// Per-attempt timeout in milliseconds, set on each HttpWebRequest in Send; UploadBytes
        /// uses its own 30 second wait instead.
        /// </summary>
        private const int TransManTimeout = 5000;

        private readonly AcdAgent acdAgent;

        private readonly ConfigController configController;

        /// <summary>
        /// Root of the local download area, set once in the constructor; if the temp path cannot be
        /// read it stays null and the failure is only logged.
        /// </summary>
        private string tempDirEMS;

        /// <summary>
        /// Number of attempts each request path makes. Send, GetImage and GetFile count only
        /// WebExceptions against it, while UploadFiles counts any exception.
        /// </summary>
        private const int ErrorRepeatConter = 3;

        /// <summary>
        /// Raised by HandleRestServiceResponse only when the stored REST URL actually changes.
        /// </summary>
        public event EventHandler RestServiceChanged;

        /// <summary>
        /// Raised only after a non-empty chat URL has been built and stored.
        /// </summary>
        public event EventHandler ChatServiceChanged;

        /// <summary>
        /// Base URL that CompleteAndCheckUrl prefixes to every function name; it is empty until the
        /// first RestServiceResponse arrives.
        /// </summary>
        private string RestServiceUrl = string.Empty;

        private string ChatServiceUrl = string.Empty;

        /// <summary>
        /// When non-empty, TempPath adds this value as a subdirectory; it is set through
        /// SetCurrentTransactionUuid.
        /// </summary>
        private string currentTransactionUuid = string.Empty;

        /// <summary>
        /// Full chat endpoint as built in HandleRestServiceResponse; empty until a response carries
        /// a chat URL.
        /// </summary>
        public string ChatUrl => this.ChatServiceUrl;

        public EmsConnection(AcdAgent acdAgent, ConfigController configController)
        {
            this.acdAgent = acdAgent;
            this.configController = configController;

            // Path.GetTempPath can throw in a restricted environment; the error is logged and
            // construction continues.
            try
            {
                this.tempDirEMS = Path.Combine(Path.GetTempPath(), "ems");
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex, null);
            }

            // HandleRestServiceResponse is the only place RestServiceUrl is set, so without this
            // registration IsConnected stays false and every request is refused.
            acdAgent.RegisterMessageHandler(PowerMessageId.RestServiceResponse, this.HandleRestServiceResponse);

            // Deletes the whole ems temp tree, including anything already in it, so downloads
            // start in an empty area.
            this.CleanTmp();
        }

        /// <summary>
        /// Runs the blocking WebClient.UploadData on a task so the caller can stop waiting after 30
        /// seconds and receive a TimeoutException. Exceptions thrown inside the task are captured
        /// in retException and rethrown on the calling thread, so UploadFiles sees the original
        /// exception rather than an AggregateException.
        /// </summary>
        private byte[] UploadBytes(WebClient wc, string endPoint, byte[] content)
        {
            byte[] responseBytes = null;
            Exception retException = null;
            Task task = new Task(() =>
            {
                try
                {
                    responseBytes = wc.UploadData(new Uri(endPoint), content);
                }
                catch (Exception ex)
                {
                    retException = ex;
                }
            });
            task.Start();

            if (task.Wait(30000) == false)
            {
                throw new TimeoutException("Timeout for UploadBytes!");
            }

            if (retException != null)
            {
                throw retException;
            }

            return responseBytes;
        }

        /// <summary>
        /// Uploads content to the REST function through one WebClient, adding the extra headers
        /// once before the retry loop. A timeout or any other exception counts as a failed attempt,
        /// and the first attempt that returns breaks out of the loop. The result is true when fewer
        /// than three attempts failed. For example, failure, failure, success leaves the counter at
        /// 2 and returns true, while three failures leave it at 3 and return false. The method also
        /// returns false, without sending a request, when the URL check fails.
        /// </summary>
        public bool UploadFiles(string function, byte[] content, Dictionary<string, string> headers)
        {
            bool uploadSucecssful = false;
            int RequestCounter = 0;
            string endPoint = this.CompleteAndCheckUrl(function);

            if (!string.IsNullOrEmpty(endPoint))
            {
                if (content.Length > UploadWarnSize)
                {
                    Logger.WarnM("File size could be problematic: " + content.Length / 1024 / 1024 + "MB");
                }

                using (WebClient wc = this.CreateWebClient())
                {
                    if (headers != null && headers.Count > 0)
                    {
                        foreach (var item in headers)
                        {
                            wc.Headers.Add(item.Key, item.Value);
                        }
                    }

                    while (RequestCounter < ErrorRepeatConter)
                    {
                        try
                        {
                            byte[] responseBytes = this.UploadBytes(wc, endPoint, content);

                            if (responseBytes != null)
                            {
                                // The response body is decoded as ASCII and only logged; its
                                // content never affects the result.
                                string strResponse = System.Text.Encoding.ASCII.GetString(responseBytes);
                                if (!string.IsNullOrEmpty(strResponse))
                                {
                                    Logger.InfoM("TransMan response: " + strResponse);
                                }
                            }

                            break;
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorException("RequestCounter: " + RequestCounter, ex);
                            RequestCounter++;
                        }
                    }

                    uploadSucecssful = RequestCounter < ErrorRepeatConter;
                }
            }

            return uploadSucecssful;
        }

        /// <summary>
        /// Returns only whether some attempt got a 2xx status; the response body is discarded.
        /// </summary>
        public bool SendWithSuccess(string function, RestMethod method, string content, Dictionary<string, string> headers)
        {
            this.Send(function, method, content, headers, out bool success);

            return success;
        }

        /// <summary>
        /// Returns the response body, or an empty string when no attempt succeeded. An empty result
        /// therefore cannot tell a failure apart from a 2xx response with no body.
        /// </summary>
        public string Send(string function, RestMethod method, string content, Dictionary<string, string> headers)
        {
            string result = this.Send(function, method, content, headers, out bool success);

            if (!success)
            {
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Request loop shared by every public send method. Each attempt builds a fresh
        /// HttpWebRequest, adds the headers, writes content as UTF-8 when it is not null, and reads
        /// the body when the status is between 200 and 299. Only WebExceptions count as failed
        /// attempts; any other exception ends the method with an empty string. The success flag is
        /// false whenever the URL check fails.
        /// </summary>
        private string Send(string function, RestMethod method, string content, Dictionary<string, string> headers, out bool success)
        {
            Logger.Debug("#{0} {1}, Try Call Function: {2}", 404, Logger.GetMyFullName(), function);
            string endPoint = this.CompleteAndCheckUrl(function);
            success = false;

            if (!string.IsNullOrEmpty(endPoint))
            {
                try
                {
                    var requestCounter = 0;
                    var responseText = string.Empty;

                    if (method == RestMethod.POST)
                    {
                        // POST bodies are logged in full at debug level; other methods log only
                        // the endpoint.
                        Logger.Debug("#{0} {1}, Method: {3}, Endpoint: {2}, POST data: {4}", 404, Logger.GetMyFullName(), endPoint, method, content);
                    }
                    else
                    {
                        Logger.Debug("#{0} {1}, Method: {3}, Endpoint: {2}", 404, Logger.GetMyFullName(), endPoint, method);
                    }

                    // Stops at the first 2xx response or after three WebExceptions.
                    while (!success && string.IsNullOrEmpty(responseText) && requestCounter < ErrorRepeatConter)
                    {
                        try
                        {
                            var webRequest = this.CreateEmptyRequest(endPoint, method);
                            webRequest.Timeout = TransManTimeout;

                            if (headers != null && headers.Count > 0)
                            {
                                foreach (var item in headers)
                                {
                                    webRequest.Headers.Add(item.Key, item.Value);
                                }
                            }

                            // These overwrite the ContentType and Accept values that
                            // CreateEmptyRequest set, so the XML defaults from there never reach
                            // the server through this path.
                            webRequest.ContentType = "*/*";
                            webRequest.Accept = "*/*";

                            // Null content sends no body and leaves ContentLength unset; an empty
                            // string sends a zero-length body.
                            if (content != null)
                            {
                                var messageBytes = System.Text.Encoding.UTF8.GetBytes(content);
                                webRequest.ContentLength = messageBytes.Length;

                                using (var stream = webRequest.GetRequestStream())
                                {
                                    stream.Write(messageBytes, 0, messageBytes.Length);
                                }
                            }

                            using (var response = (HttpWebResponse)webRequest.GetResponse())
                            {
                                // HttpStatusCode.Ambiguous is 300, so this check accepts 200
                                // through 299.
                                if (response.StatusCode >= HttpStatusCode.OK && response.StatusCode < HttpStatusCode.Ambiguous)
                                {
                                    success = true;

                                    using (var stream = response.GetResponseStream())
                                    {
                                        // A null stream still counts as success with an empty
                                        // body, and break leaves the retry loop.
                                        if (stream == null)
                                        {
                                            responseText = string.Empty;
                                            break;
                                        }

                                        using (var reader = new StreamReader(stream))
                                        {
                                            responseText = reader.ReadToEnd();
                                        }
                                    }
                                }
                            }
                        }
                        catch (WebException ex)
                        {
                            Logger.ErrorException(ex, null);
                            requestCounter++;
                        }
                    }

                    // Newlines are flattened and the text is passed through Limit(1024) for the
                    // log only; the full response is what gets returned.
                    string loggedResponseText = responseText.Replace('\n', ' ');
                    loggedResponseText = loggedResponseText.Limit(1024);
                    Logger.InfoM("TransMan response: {0}", loggedResponseText);

                    return responseText;
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// PUT form of SendWithSuccess.
        /// </summary>
        public bool SendPut(string function, string content, Dictionary<string, string> headers)
        {
            this.Send(function, RestMethod.PUT, content, headers, out bool success);

            return success;
        }

        /// <summary>
        /// Sends with whatever method the caller passes, not only POST, and returns only the
        /// success flag.
        /// </summary>
        public bool SendPost(string function, RestMethod method, string content, Dictionary<string, string> headers)
        {
            this.Send(function, method, content, headers, out bool success);

            return success;
        }

        /// <summary>
        /// Returns the same key that GetEmsCredentials uses as the password.
        /// </summary>
        public string GetSessionKey()
        {
            return this.acdAgent.GetServerSessionkey();
        }

        /// <summary>
        /// Downloads the endpoint's bytes with a fresh WebClient for each attempt. It retries while
        /// no bytes have arrived and fewer than three WebExceptions have occurred. Returns null
        /// when the URL check fails, after three WebExceptions, or on any other exception.
        /// </summary>
        public byte[] GetImage(string function)
        {
            string endPoint = this.CompleteAndCheckUrl(function);
            if (!string.IsNullOrEmpty(endPoint))
            {
                try
                {
                    Logger.Debug("#{0} {1}", 404, Logger.GetMyFullName());
                    var requestCounter = 0;
                    byte[] bytes = null;

                    while (bytes == null && requestCounter < ErrorRepeatConter)
                    {
                        try
                        {
                            using (WebClient wc = this.CreateWebClient())
                            {
                                bytes = this.DownloadBytes(wc, endPoint);
                            }
                        }
                        catch (WebException ex)
                        {
                            Logger.ErrorException("RequestCounter: " + requestCounter, ex);
                            requestCounter++;
                        }
                    }

                    return bytes;
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Downloads the bytes synchronously, so the IsBusy poll ends at once. A cancel counts as
        /// an error.
        /// </summary>
        private byte[] DownloadBytes(WebClient wc, string url)
        {
            byte[] responseBytes = null;
            Exception threadException = null;
            Uri uri = new Uri(url);

            // Records an error or cancellation reported through the completion event, and the
            // method rethrows it after the busy wait.
            wc.DownloadDataCompleted += (sender, e) =>
            {
                if (e.Error != null)
                {
                    threadException = e.Error;
                }
                else
                {
                    if (e.Cancelled == false)
                    {
                        responseBytes = e.Result;
                    }
                    else
                    {
                        Logger.WarnM("Task was canceled unexpectedly.");
                        threadException = new WebException("Download task was cancelled");
                    }
                }
            };

            responseBytes = wc.DownloadData(uri);

            while (wc.IsBusy)
            {
                System.Threading.Thread.Sleep(50); // Wait 50ms
            }

            if (threadException != null)
            {
                throw threadException;
            }

            return responseBytes;
        }

        /// <summary>
        /// Downloads into TempPath under a name that FileHelper.ModifyNameIfFileExists derives from
        /// fileName, recomputed on each attempt. Returns the local path on success and an empty
        /// string after three WebExceptions, because the name is reset after each one. Returns null
        /// when the URL check fails or another exception occurs, so callers must treat both null
        /// and empty as failure.
        /// </summary>
        public string GetFile(string function, string fileName)
        {
            string endPoint = this.CompleteAndCheckUrl(function);
            if (!string.IsNullOrEmpty(endPoint))
            {
                try
                {
                    Logger.Debug("#{0} {1} Download:{2}", 404, Logger.GetMyFullName(), endPoint);
                    var requestCounter = 0;

                    string localFileName = null;

                    while (string.IsNullOrEmpty(localFileName) && requestCounter < ErrorRepeatConter)
                    {
                        try
                        {
                            using (WebClient wc = this.CreateWebClient())
                            {
                                // TempPath ends with a backslash and creates its folder when read,
                                // so fileName is appended directly and the folder exists before
                                // DownloadFile writes to it.
                                localFileName = FileHelper.ModifyNameIfFileExists(this.TempPath + fileName);
                                wc.DownloadFile(new Uri(endPoint), localFileName);
                            }
                        }
                        catch (WebException ex)
                        {
                            Logger.ErrorException("RequestCounter: " + requestCounter, ex);
                            requestCounter++;
                            localFileName = string.Empty;
                        }
                    }

                    return localFileName;
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the endpoint by plain concatenation, so RestServiceUrl and function must supply
        /// any slash between them. Returns empty, with a warning, unless the result is an absolute
        /// well-formed URI and IsConnected holds. For example, before any RestServiceResponse the
        /// base is empty, the result is just function, and the check fails.
        /// </summary>
        private string CompleteAndCheckUrl(string function)
        {
            string Url = this.RestServiceUrl + function;
            if (Uri.IsWellFormedUriString(Url, UriKind.Absolute) && this.IsConnected)
            {
                return Url;
            }
            else
            {
                Logger.WarnM("Keine REST-Verbindung. Url: {0} Funktion: {1}. Connected: {2}", this.RestServiceUrl, function, this.IsConnected);
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds a request with the method name, a user agent containing the client version, XML
        /// content defaults, the customerId header, and a demo header only when demo mode is on.
        /// The credentials come from GetEmsCredentials, and the proxy comes from GetWebProxy. Any
        /// exception is logged and the method returns null.
        /// </summary>
        private HttpWebRequest CreateEmptyRequest(string endPoint, RestMethod method)
        {
            try
            {
                HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(endPoint);
                // Sets the protocol for the whole process, not only for this request;
                // CreateWebClient does the same.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                Request.Method = method.ToString();
                Request.UserAgent = "Professional Client " + this.acdAgent.LoginData.ClientVersion;
                Request.ContentType = "text/xml; encoding= 'utf-8'";
                Request.Accept = "application/xml";
                Request.Headers.Add("customerId", this.acdAgent.CustomerId.ToString("D"));
                if (this.configController.EnableDemoMode)
                {
                    Request.Headers.Add("demo", this.configController.EnableDemoMode.ToString());
                }

                Request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                NetworkCredential Credent = this.GetEmsCredentials();
                Request.Credentials = Credent;
                Request.PreAuthenticate = true;
                Request.Proxy = this.GetWebProxy();
                // Resolves the proxy for this endpoint only to trace it; any error here is ignored
                // and does not stop the request.
                try
                {
                    if(Request.Proxy != null)
                    {
                        Uri testProxyUri = Request.Proxy.GetProxy(new Uri(endPoint));
                        Logger.TraceM("Used proxy: " + testProxyUri.AbsoluteUri);
                    }
                }
                catch
                {
                }
                return Request;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                return null;
            }
        }
        /// <summary>
        /// Uses the same credentials, customerId header, proxy and TLS 1.2 setting as
        /// CreateEmptyRequest, but adds no user agent, demo header or timeout.
        /// </summary>
        private WebClient CreateWebClient()
        {
            WebClient webClient = new WebClient();
            webClient.Credentials = this.GetEmsCredentials();
            webClient.Headers.Add("customerId", this.acdAgent.CustomerId.ToString("D"));
            webClient.Proxy = this.GetWebProxy();
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            return webClient;
        }

        /// <summary>
        /// True only when a REST URL is stored and starts with http in any letter case, which also
        /// covers https.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return !string.IsNullOrEmpty(this.RestServiceUrl) && this.RestServiceUrl.ToLower().StartsWith("http");
            }
        }

        /// <summary>
        /// Resolves to tempDirEMS, or to a subfolder named after the current transaction uuid when
        /// one is set, and creates the folder if it is missing. Errors are logged and the path is
        /// still returned, with a trailing backslash so a file name can be appended.
        /// </summary>
        public string TempPath
        {
            get
            {
                string tempDirectory = this.tempDirEMS;

                try
                {
                    if (!string.IsNullOrEmpty(this.currentTransactionUuid))
                    {
                        tempDirectory = Path.Combine(tempDirectory, this.currentTransactionUuid);
                    }

                    DirectoryInfo tempPathEMS = new DirectoryInfo(tempDirectory);

                    if (!tempPathEMS.Exists)
                    {
                        tempPathEMS.Create();
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex, null);
                }

                return tempDirectory + "\\";
            }
        }

        /// <summary>
        /// Recursively deletes tempDirEMS together with every transaction subfolder; errors, such
        /// as a file still in use, are only logged.
        /// </summary>
        private void CleanTmp()
        {
            try
            {
                DirectoryInfo tempPathEMS = new DirectoryInfo(this.tempDirEMS);
                if (tempPathEMS.Exists)
                {
                    tempPathEMS.Delete(true);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex, null);
            }
        }

        /// <summary>
        /// The user name is agent_ plus the agent id, so id 42 gives agent_42. The password is the
        /// current server session key, read anew on each call.
        /// </summary>
        private NetworkCredential GetEmsCredentials()
        {
            return new NetworkCredential(string.Format("agent_{0}", this.acdAgent.AgentId), this.acdAgent.GetServerSessionkey());
        }

        /// <summary>
        /// Stores the REST URL from the response and raises RestServiceChanged only when it differs
        /// from the stored one. The chat URL has trailing spaces and slashes trimmed, gets /chat
        /// appended when the server interface id is 18 or above, and then gets /v1/product/ plus
        /// the customer Acdlabel. Any exception, including a failed cast of the message, is logged
        /// and swallowed.
        /// </summary>
        private void HandleRestServiceResponse(object sender, PowerMessage message)
        {
            try
            {
                RestServiceResponse response = (RestServiceResponse)message;
                if (!this.RestServiceUrl.Equals(response.RestServiceUrl))
                {
                    this.RestServiceUrl = response.RestServiceUrl;
                    this.RestServiceChanged?.Invoke(this, EventArgs.Empty);
                }

                if (!this.ChatServiceUrl.Equals(response.ChatUrl))
                {
                    string newUrl = response.ChatUrl.TrimEnd(new char[] { ' ', '/' });
                    // If the chat URL is empty after trimming, the old ChatServiceUrl is kept and
                    // no event is raised.
                    if (!string.IsNullOrEmpty(newUrl))
                    {
                        // Case 8046862: Change chat backend url
                        if (this.acdAgent.AgentenServerInterfaceId >= 18)
                        {
                            newUrl += "/chat";
                        }

                        // New URL:
                        // https://{chat server}/chat/v1/product/{placement ID}
                        this.ChatServiceUrl = newUrl + "/v1/product/" + this.configController.GetCustomerConfigData().Acdlabel;
                        this.ChatServiceChanged?.Invoke(this, EventArgs.Empty);
                    }
                    else
                    {
                        Logger.InfoM("Es ist keine Chat-URL konfiguriert");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex, null);
            }
        }

        /// <summary>
        /// Returns null unless UseProxy is set, and a null proxy makes requests bypass any proxy.
        /// With no configured address it uses the system proxy. Otherwise it builds a WebProxy on
        /// that address, adding the port only when it is above zero. In both cases the proxy
        /// credentials come from the agent's ProxyCredentials.
        /// </summary>
        private IWebProxy GetWebProxy()
        {
            IWebProxy webProxy = null;
            Logger.TraceM("Config UseProxy: " + this.acdAgent.ClientInitData.UseProxy);

            if (this.acdAgent.ClientInitData.UseProxy)
            {
                IWebProxy serverProxy = null;

                if (string.IsNullOrEmpty(this.acdAgent.ClientInitData.ProxyAddress))
                {
                    serverProxy = WebRequest.GetSystemWebProxy();
                }
                else
                {
                    Logger.TraceM("Proxy config addr: {0} port: {1}", this.acdAgent.ClientInitData.ProxyAddress, this.acdAgent.ClientInitData.ProxyPort);
                    if (this.acdAgent.ClientInitData.ProxyPort > 0)
                    {
                        serverProxy = new WebProxy(this.acdAgent.ClientInitData.ProxyAddress, this.acdAgent.ClientInitData.ProxyPort);
                    }
                    else
                    {
                        serverProxy = new WebProxy(this.acdAgent.ClientInitData.ProxyAddress);
                    }
                }

                Logger.TraceM("Use credentials from AS connection");
                serverProxy.Credentials = this.acdAgent.ProxyCredentials;

                try
                {
                    // The cast can fail when the proxy is not a WebProxy; the empty catch keeps
                    // that from affecting the result, since this line only traces.
                    Logger.TraceM("UseDefaultCredentials: " + ((WebProxy)serverProxy).UseDefaultCredentials);
                }
                catch
                {
                }

                webProxy = serverProxy;
            }

            return webProxy;
        }

        /// <summary>
        /// Later reads of TempPath use this value as a subfolder; an empty value points them back
        /// to the root.
        /// </summary>
        internal void SetCurrentTransactionUuid(string currentTransactionUuid)
        {
            this.currentTransactionUuid = currentTransactionUuid;
        }

        /// <summary>
        /// Deletes the whole temp tree, including files that GetFile downloaded.
        /// </summary>
        public void Dispose()
        {
            this.CleanTmp();
        }
    }
}
