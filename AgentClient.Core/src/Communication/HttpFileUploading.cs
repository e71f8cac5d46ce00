/*
 * Uploads one file as a multipart/form-data POST, with optional form fields, credentials and the
 * system proxy. SendRequest writes the whole body and RecieveResponse reads the answer. On a 302
 * to the same host, the whole POST is sent again to the new location. A list of URLs already
 * posted to, shared across this recursion, stops redirect loops. Failures are logged and rethrown
 * to the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Communication
{
    public static class HttpFileUploading
    {
        /// <summary>Multipart File Submitter</summary>
        /// <param name="url">URL of the page handling the form request</param>
        /// <param name="file">File to include in form</param>
        /// <param name="paramName">The name of the input parameter, eg "file"</param>
        /// <param name="contentType">The content type of the file, eg "image/jpeg"</param>
        /// <param name="nvc">Additional name value pairs from html form</param>
        /// <param name="networkCredentials">Authentication information to access the URL</param>
        public static void UploadHttpFile(string url, string file, string paramName, string contentType, NameValueCollection nvc, NetworkCredential networkCredentials)
        {
            Logger.Debug("HttpFileUploading.UploadHttpFile POST to {0}", url);
            var parameter = new HttpFileParam(url, file, paramName, contentType, nvc, networkCredentials);
            var redirectedUrls = new List<string>();
            UploadHttpFile(parameter, redirectedUrls);
        }

        /// <summary>
        /// Each followed redirect enters here again, so one failure is logged once per nesting
        /// level before it reaches the public caller.
        /// </summary>
        private static void UploadHttpFile(HttpFileParam parameter, List<string> redirectedUrls)
        {
            try
            {
                var request = SendRequest(parameter);
                RecieveResponse(request, parameter, redirectedUrls);
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
                throw;
            }
        }

        /// <summary>
        /// Writes the whole body before any response is read, and chunked sending means no
        /// Content-Length is computed. Each form field gets a boundary line and its
        /// Content-Disposition part, then come one more boundary line, the file part header, the
        /// file bytes and the closing boundary.
        /// </summary>
        private static HttpWebRequest SendRequest(HttpFileParam parameter)
        {
            // Only the first form key is logged, and a null Nvc throws here.
            Logger.Debug("HttpFileUploading.UploadHttpFile NVC:{0}", parameter.Nvc.Count > 0 ? parameter.Nvc.AllKeys[0] : string.Empty);
            // The boundary is built from the current tick count in hex, so each request gets a
            // different one.
            var boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
            var boundaryBytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

            HttpWebRequest request = null;

            request = (HttpWebRequest)WebRequest.Create(parameter.Url);
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.Method = "POST";
            request.KeepAlive = true;
            request.Proxy = GetWebProxy();

            //We use the existing credentials
            request.Credentials = parameter.NetworkCredentials;

            // 900000 ms is 15 minutes, used for the request, reads and writes alike.
            request.ReadWriteTimeout = 900000;
            request.SendChunked = true;
            request.Timeout = 900000;
            // Automatic redirects are off, so RecieveResponse decides whether a 302 gets the full
            // body posted again.
            request.AllowAutoRedirect = false;

            var requestStream = request.GetRequestStream();
            requestStream.ReadTimeout = 900000;
            requestStream.WriteTimeout = 900000;

            const string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";

            foreach (string key in parameter.Nvc.Keys)
            {
                requestStream.Write(boundaryBytes, 0, boundaryBytes.Length);
                var formitem = string.Format(formdataTemplate, key, parameter.Nvc[key]);
                var formitembytes = Encoding.UTF8.GetBytes(formitem);
                requestStream.Write(formitembytes, 0, formitembytes.Length);
            }
            requestStream.Write(boundaryBytes, 0, boundaryBytes.Length);

            const string headerTemplate = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n";
            // The filename parameter is the path string exactly as passed in.
            var header = string.Format(headerTemplate, parameter.ParamName, parameter.File, parameter.ContentType);
            var headerbytes = Encoding.UTF8.GetBytes(header);
            requestStream.Write(headerbytes, 0, headerbytes.Length);

            using (var fileStream = new FileStream(parameter.File, FileMode.Open, FileAccess.Read))
            {
                // Copies the file in 64 KiB pieces, so it is never held in memory whole.
                var buffer = new byte[64 * 1024];
                int bytesRead;
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    requestStream.Write(buffer, 0, bytesRead);
                }
            }

            var trailer = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
            requestStream.Write(trailer, 0, trailer.Length);
            requestStream.Close();
            return request;
        }

        /// <summary>
        /// Only 302 Found is followed, and other statuses returned are accepted silently. Exceptions
        /// from the response, such as an error status or a timeout, are logged and rethrown. A
        /// Location already posted to is logged as a loop and not followed.
        /// </summary>
        private static void RecieveResponse(HttpWebRequest request, HttpFileParam parameter, List<string> redirectedUrls)
        {
            WebResponse response = null;

            try
            {
                response = request.GetResponse();
                Logger.Debug("HttpFileUploading.UploadHttpFile WebResponse received");

                if (response is HttpWebResponse httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Found)
                    {
                        var url = httpResponse.Headers.Get("Location");

                        // A relative Location is resolved against the URL just posted to.
                        var currentUri = new Uri(parameter.Url);
                        var targetUri = new Uri(currentUri, url);
                        // Only the host is compared, ignoring case, so a change of scheme or port
                        // on the same host is still followed.
                        if (Uri.Compare(currentUri, targetUri, UriComponents.Host, UriFormat.SafeUnescaped, StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            Logger.Error("HttpFileUploading.UploadHttpFile redirect to another host not followed: {0}", url);
                        }
                        else if (!redirectedUrls.Contains(targetUri.AbsoluteUri))
                        {
                            Logger.Debug("HttpFileUploading.UploadHttpFile redirect to {0}", url);
                            // The URL just posted is recorded before following. Example: a post to
                            // A redirected to B records A and posts to B; if B redirects back to
                            // A, A is found in the list and the loop is logged instead of
                            // followed.
                            redirectedUrls.Add(parameter.Url);
                            parameter.Url = targetUri.AbsoluteUri;
                            UploadHttpFile(parameter, redirectedUrls);
                        }
                        else
                        {
                            Logger.Error("HttpFileUploading.UploadHttpFile Redirect loop detected! {0}", url);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
                throw;
            }
            finally
            {
                // The response stays open through any nested redirect upload and is closed when
                // this level returns.
                response?.Close();
            }
        }

        /// <summary>
        /// Each request gets the system proxy, authenticating with the default credentials of the
        /// current security context.
        /// </summary>
        private static IWebProxy GetWebProxy()
        {
            IWebProxy webProxy = WebRequest.GetSystemWebProxy();
            webProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
            return webProxy;
        }

        /// <summary>
        /// Url is the only settable member, because redirects rewrite it in place.
        /// </summary>
        private class HttpFileParam
        {
            public string Url { get; set; }
            public string File { get; }
            public string ParamName { get; }
            public string ContentType { get; }
            public NameValueCollection Nvc { get; }
            public NetworkCredential NetworkCredentials { get; }

            public HttpFileParam(string url, string file, string paramName, string contentType, NameValueCollection nvc, NetworkCredential networkCredentials)
            {
                Url = url;
                File = file;
                ParamName = paramName;
                ContentType = contentType;
                Nvc = nvc;
                NetworkCredentials = networkCredentials;
            }
        }
    }
}
