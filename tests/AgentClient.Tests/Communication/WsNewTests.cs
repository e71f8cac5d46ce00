namespace AgentClient.Tests.Communication
{
    using System;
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
        public void AMessageThatFailsToParseDoesNotSpoilTheNextOne()
        {
            var port = TapiLineTests.FreePort();
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            var socket = new WsNew(new WebSocketSetting("ws://127.0.0.1:" + port + "/"));
            uint received = 0;
            var arrived = new ManualResetEventSlim();
            socket.OnMessage += (sender, args) =>
            {
                received = args.MessageId;
                arrived.Set();
            };
            try
            {
                socket.Start();
                var accepted = listener.AcceptTcpClientAsync();
                Assert.True(accepted.Wait(5000), "the client did not connect");
                using (var client = accepted.Result)
                {
                    var stream = client.GetStream();
                    var request = new StringBuilder();
                    for (int read; !request.ToString().EndsWith("\r\n\r\n") && (read = stream.ReadByte()) >= 0; )
                        request.Append((char)read);
                    var key = Regex.Match(request.ToString(), @"Sec-WebSocket-Key:\s*(\S+)", RegexOptions.IgnoreCase).Groups[1].Value;
                    var accept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                    var answer = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
                    stream.Write(answer, 0, answer.Length);
                    foreach (var text in new[] { "no message", "{\"Type\":7,\"Version\":23,\"Id\":1,\"Flags\":0,\"Data\":[\"1\"]}" })
                    {
                        var payload = Encoding.UTF8.GetBytes(text);
                        stream.Write(new byte[] { 0x81, (byte)payload.Length }, 0, 2);
                        stream.Write(payload, 0, payload.Length);
                    }

                    Assert.True(arrived.Wait(5000), "the second message was not delivered");
                    Assert.Equal(7u, received);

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
    }
}
