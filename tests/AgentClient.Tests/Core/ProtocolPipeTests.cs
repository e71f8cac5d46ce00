namespace AgentClient.Tests.Core
{
    using System.IO;
    using System.Threading;
    using AgentClient.App;
    using AgentClient.Core;
    using Xunit;

    /// <summary>
    /// A second start with a dial link finds the running client's pipe server and hands it the
    /// number the way WinProtocolHandler does (here on a pipe of its own, not the client's).
    /// </summary>
    public class ProtocolPipeTests
    {
        [Fact]
        public void DialLinkOfASecondStartReachesTheRunningClient()
        {
            string name = "AgentClientTests_" + System.Guid.NewGuid().ToString("N");
            var server = new PipeServer(name);
            string received = null;
            var arrived = new ManualResetEventSlim();
            server.MessageReceived += (sender, args) =>
            {
                received = args.StringValue;
                arrived.Set();
            };
            try
            {
                Assert.True(SpinWait.SpinUntil(() => PipeClient.PipeIsOpen(name), 5000), "running client's pipe not found");

                var info = StartUpInfoHelper.GetStartUpInfo(new[] { "-t", "tel:0309998877" });
                var client = new PipeClient(name);
                client.SendSimpleMessage(info.ProtocolMessage);
                Assert.True(arrived.Wait(5000), "nothing arrived");
                client.Close();

                var message = new PipeSimpleMessage(received);
                Assert.Equal(PipeSimpleMessage.MessageType.makeCall, message.Type);
                Assert.Equal("tel:0309998877", message.Message);
            }
            finally
            {
                server.Close();
            }
        }

        [Fact]
        public void ADialLinkReachesTheRunningClientAfterTheHandlingOfAnEarlierOneFailed()
        {
            string name = "AgentClientTests_" + System.Guid.NewGuid().ToString("N");
            var server = new PipeServer(name);
            int received = 0;
            server.MessageReceived += (sender, args) =>
            {
                if (Interlocked.Increment(ref received) == 1)
                    throw new IOException("the first dial link could not be handled");
            };
            var client = new PipeClient(name);
            try
            {
                Assert.True(SpinWait.SpinUntil(() => PipeClient.PipeIsOpen(name), 5000), "running client's pipe not found");
                var info = StartUpInfoHelper.GetStartUpInfo(new[] { "-t", "tel:0309998877" });
                client.SendSimpleMessage(info.ProtocolMessage);
                Assert.True(SpinWait.SpinUntil(() => received > 0, 5000), "nothing arrived");

                // As a user starts the link again: each start hands the number on once more.
                for (int i = 0; i < 5 && received < 2; i++)
                {
                    client.SendSimpleMessage(info.ProtocolMessage);
                    SpinWait.SpinUntil(() => received > 1, 2000);
                }
                Assert.True(received > 1, "the next dial link did not arrive");
            }
            finally
            {
                client.Close();
                server.Close();
            }
        }

        [Fact]
        public void PipeLeftByAClientThatWasKilledIsNotARunningClient()
        {
            string name = "AgentClientTests_" + System.Guid.NewGuid().ToString("N");
            string socketFile = Path.Combine(Path.GetTempPath(), "CoreFxPipe_" + name + "In");
            File.WriteAllText(socketFile, string.Empty);
            try
            {
                Assert.False(PipeClient.PipeIsOpen(name));
            }
            finally
            {
                File.Delete(socketFile);
            }
        }
    }
}
