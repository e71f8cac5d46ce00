using System;
using System.IO;
using System.Net;
using System.Text;

namespace AgentClient.Core.Snom.SnomPhone.Utils
{
    /// <summary>
    /// HTTP requests to the desk phone's web interface, through the given proxy (if any) and with
    /// the credentials cached for the phone.
    /// </summary>
    internal class Browser
    {
        private readonly Uri proxyUri;
        private readonly CredentialCache cache;

        public Browser(Uri proxyUri, CredentialCache cache)
        {
            this.proxyUri = proxyUri;
            this.cache = cache;
        }

        public void ExecutePhoneRequestNoResponse(string url)
        {
            using (CreateRequest(url).GetResponse())
            {
            }
        }

        public string GetContent(string url)
        {
            using (var response = CreateRequest(url).GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        public Stream GetHttpPostStream(string url, string referer, string contentType, string content)
        {
            HttpWebRequest request = CreateRequest(url);
            byte[] body = Encoding.UTF8.GetBytes(content);
            request.Method = "POST";
            request.Referer = referer;
            request.ContentType = contentType;
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            return request.GetResponse().GetResponseStream();
        }

        private HttpWebRequest CreateRequest(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Credentials = cache;
            if (proxyUri != null) request.Proxy = new WebProxy(proxyUri);
            return request;
        }
    }
}
