namespace AgentClient.Tests.Communication
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Net;
    using System.Threading.Tasks;
    using AgentClient.Core.Communication;
    using AgentClient.Tests.Core.Telephony;
    using Xunit;

    /// <summary>
    /// The file upload, against a server on 127.0.0.1 that answers each post with a given status.
    /// </summary>
    public class HttpFileUploadingTests
    {
        [Fact]
        public void AnErrorStatusFailsTheUpload()
        {
            var paths = new List<string>();
            var upload = Upload(paths, HttpStatusCode.InternalServerError);

            Assert.True(((IAsyncResult)upload).AsyncWaitHandle.WaitOne(10000), "the upload did not end");
            Assert.IsType<WebException>(upload.Exception?.InnerException);
        }

        [Fact]
        public void ARedirectToAPathOnTheSameServerIsFollowed()
        {
            var paths = new List<string>();
            var upload = Upload(paths, HttpStatusCode.Found, HttpStatusCode.OK);

            Assert.True(((IAsyncResult)upload).AsyncWaitHandle.WaitOne(10000), "the upload did not end");
            Assert.Null(upload.Exception);
            Assert.Equal(new[] { "/upload", "/done" }, paths);
        }

        /// <summary>
        /// Uploads a small file to a server that answers the posts in turn with the given statuses,
        /// a 302 pointing at the path /done, and keeps the paths posted to.
        /// </summary>
        private static Task Upload(List<string> paths, params HttpStatusCode[] statuses)
        {
            var port = TapiLineTests.FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "recording");
            var server = Task.Run(() =>
            {
                foreach (var status in statuses)
                {
                    var context = listener.GetContext();
                    context.Request.InputStream.CopyTo(Stream.Null);
                    paths.Add(context.Request.Url.AbsolutePath);
                    context.Response.StatusCode = (int)status;
                    if (status == HttpStatusCode.Found)
                        context.Response.Headers.Add("Location", "/done");
                    context.Response.Close();
                }
            });
            return Task.Run(() => HttpFileUploading.UploadHttpFile("http://127.0.0.1:" + port + "/upload", file, "file", "audio/wav", new NameValueCollection(), null))
                .ContinueWith(upload =>
                {
                    listener.Close();
                    File.Delete(file);
                    return upload;
                }).Unwrap();
        }
    }
}
