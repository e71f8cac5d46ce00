namespace AgentClient.Tests.Communication
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using AgentClient.Core.Communication.WebSocketType;
    using AgentClient.Tests.Core.Telephony;
    using Xunit;

    /// <summary>
    /// The WebSocket link to the agent server, against a server on 127.0.0.1 that answers the
    /// handshake and sends text frames.
    /// </summary>
    public class WsNewTests
    {
        [Fact]
        public void AMessageThatFailsToParseDoesNotSpoilTheNextOneWhoseCharacterIsSplitAcrossTwoChunks()
        {
            var port = TapiLineTests.FreePort();
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            var socket = new WsNew(new WebSocketSetting("ws://127.0.0.1:" + port + "/"));
            uint received = 0;
            string content = null;
            var arrived = new ManualResetEventSlim();
            socket.OnMessage += (sender, args) =>
            {
                received = args.MessageId;
                content = args.MessageContent;
                arrived.Set();
            };
            try
            {
                socket.Start();
                var accepted = listener.AcceptTcpClientAsync();
                Assert.True(accepted.Wait(5000), "the client did not connect");
                using (var client = accepted.Result)
                {
                    var stream = Handshake(client);
                    var payload = Encoding.UTF8.GetBytes("no message");
                    stream.Write(new byte[] { 0x81, (byte)payload.Length }, 0, 2);
                    stream.Write(payload, 0, payload.Length);
                    // The link reads 1024 bytes at a time: the two bytes of the umlaut are bytes 1024 and 1025.
                    const string head = "{\"Type\":7,\"Version\":23,\"Id\":1,\"Flags\":0,\"Data\":[\"";
                    var text = new string('a', 1023 - head.Length) + "\u00e4b";
                    payload = Encoding.UTF8.GetBytes(head + text + "\"]}");
                    var frame = new byte[] { 0x81, 126, (byte)(payload.Length >> 8), (byte)payload.Length }.Concat(payload).ToArray();
                    stream.Write(frame, 0, frame.Length);

                    Assert.True(arrived.Wait(5000), "the second message was not delivered");
                    Assert.Equal(7u, received);
                    Assert.Equal(text, content);

                    // Closed while the server's end is still open, whose close frame is awaited before
                    // that end goes, so the close does not meet an aborted link.
                    socket.Close();
                    stream.ReadTimeout = 5000;
                    stream.ReadByte();
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void ACloseThatFailsOnABrokenLinkIsNotThrownOnTheThreadPool()
        {
            var port = TapiLineTests.FreePort();
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            var socket = new WsNew(new WebSocketSetting("ws://127.0.0.1:" + port + "/"));
            var opened = new ManualResetEventSlim();
            socket.OnOpen += (sender, args) => opened.Set();
            var contextBefore = SynchronizationContext.Current;
            var context = new RecordingContext();
            try
            {
                socket.Start();
                var accepted = listener.AcceptTcpClientAsync();
                Assert.True(accepted.Wait(5000), "the client did not connect");
                using (var client = accepted.Result)
                {
                    Handshake(client);
                    Assert.True(opened.Wait(5000), "the link did not open");

                    // A send larger than the socket buffers stays pending while the server reads
                    // nothing, so the close frame waits behind it until the server resets the link.
                    socket.Send(new string('a', 16 * 1024 * 1024));
                    SynchronizationContext.SetSynchronizationContext(context);
                    socket.Close();
                    SynchronizationContext.SetSynchronizationContext(contextBefore);
                    client.Client.LingerState = new LingerOption(true, 0);
                    client.Close();

                    Assert.True(context.Completed.Wait(5000), "the close did not end");
                    Assert.Null(context.Thrown);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(contextBefore);
                listener.Stop();
            }
        }

        /// <summary>
        /// Reads the client's opening handshake and accepts it.
        /// </summary>
        private static NetworkStream Handshake(TcpClient client)
        {
            var stream = client.GetStream();
            var request = new StringBuilder();
            for (int read; !request.ToString().EndsWith("\r\n\r\n") && (read = stream.ReadByte()) >= 0; )
                request.Append((char)read);
            var key = Regex.Match(request.ToString(), @"Sec-WebSocket-Key:\s*(\S+)", RegexOptions.IgnoreCase).Groups[1].Value;
            var accept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            var answer = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
            stream.Write(answer, 0, answer.Length);
            return stream;
        }

        /// <summary>
        /// Runs what is posted to it at once and keeps what an async void method throws to it, as
        /// the thread pool would otherwise get it.
        /// </summary>
        private class RecordingContext : SynchronizationContext
        {
            public readonly ManualResetEventSlim Completed = new ManualResetEventSlim();

            public Exception Thrown { get; private set; }

            public override void Post(SendOrPostCallback d, object state)
            {
                var before = Current;
                SetSynchronizationContext(this);
                try
                {
                    d(state);
                }
                catch (Exception exception)
                {
                    Thrown = exception;
                }
                finally
                {
                    SetSynchronizationContext(before);
                }
            }

            public override void OperationCompleted()
            {
                Completed.Set();
            }
        }
    }
}
