namespace AgentClient.Tests.Communication
{
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Threading.Tasks;
    using AcdServer;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using Xunit;

    /// <summary>
    /// The login job through the client's own live connection, against the agent server stand-in
    /// on 127.0.0.1 with the agents it ships with (agents.txt).
    /// </summary>
    public class LoginTests : IDisposable
    {
        private readonly AgentServer server = new AgentServer(Roster.Load(Path.Combine(Path.GetDirectoryName(typeof(AgentServer).Assembly.Location), "agents.txt")));
        private readonly int port;

        public LoginTests()
        {
            // ClientInitData keeps ports as short, so the port is taken below 32768.
            for (var random = new Random(); ; )
            {
                try
                {
                    this.port = random.Next(20000, 32000);
                    this.server.Start(this.port);
                    return;
                }
                catch (SocketException)
                {
                }
            }
        }

        public void Dispose()
        {
            this.server.Stop();
        }

        private class Link : LiveConnection
        {
            public readonly TaskCompletionSource<ILoginResponse> Answer = new TaskCompletionSource<ILoginResponse>();
            private readonly ClientInitData initData;

            public Link(int port)
            {
                this.initData = AgentClient.Core.Communication.ClientInitData.Deserialize($"StandIn;1;127.0.0.1;{port};127.0.0.1;{port};;0;0;0;1;0;;;0;");
                this.LoginDenied += (sender, response) => this.Answer.TrySetResult(response);
                this.MessageReceived += (sender, message) =>
                {
                    if (message is LoginConfirm confirm)
                        this.Answer.TrySetResult(confirm);
                };
                this.Init(this.initData, new InitRequest(this.initData), new NullCrypter());
            }

            public ILoginResponse LogIn(string user, string password)
            {
                var loginData = new LoginData(1, string.Empty, user, password, new AgentLoginRule("agent"), LicenseType.Normal, false);
                this.Login(new LoginRequest(loginData, false, this.initData, null, 23));
                Assert.True(this.Answer.Task.Wait(TimeSpan.FromSeconds(30)), "no login answer");
                return this.Answer.Task.Result;
            }
        }

        [Fact]
        public void KnownAgentLogsIn()
        {
            using (var link = new Link(this.port))
            {
                var confirm = (LoginConfirm)link.LogIn("alice", "alice1");

                Assert.True(confirm.Successful);
                Assert.Equal(101, confirm.AgentId);
                Assert.True(link.SessionKeyAvailable);
            }
        }

        [Fact]
        public void WrongPasswordIsDenied()
        {
            using (var link = new Link(this.port))
            {
                var confirm = (LoginConfirm)link.LogIn("alice", "wrong");

                Assert.False(confirm.Successful);
                Assert.Equal(LoginResult.DataInvalid, confirm.Result);
            }
        }
    }
}
