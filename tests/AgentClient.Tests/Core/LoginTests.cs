namespace AgentClient.Tests.Core
{
    using System;
    using System.Text;
    using AgentClient.Core.Acd;
    using AgentClient.Core.Acd.ExtendedStates;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Dialer;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Supervisor;
    using Xunit;

    public class LoginTests
    {
        [Fact]
        public void HeaderReadsBackWhatItWrote()
        {
            byte[] data = new PowerHeader(PowerMessageId.Login).GetData(23, 120, 7);

            var header = new PowerHeader(data);

            Assert.Equal(PowerHeader.HeaderSize, data.Length);
            Assert.Equal(PowerMessageId.Login, header.MessageId);
            Assert.Equal((ushort)23, header.ServerInterfaceId);
            Assert.Equal(120u, header.ContentLength);
            Assert.Equal((ushort)7, header.TransactionId);
            Assert.False(header.Crypted);
        }

        [Fact]
        public void HeaderWithoutMagicIsRejected()
        {
            byte[] data = new PowerHeader(PowerMessageId.Login).GetData(23, 0, 1);
            data[0] = 0;

            Assert.Throws<InvalidHeaderException>(() => new PowerHeader(data));
        }

        [Theory]
        [InlineData(23, true)]
        [InlineData(16, false)]
        public void LoginRequestCarriesTheCredentials(int interfaceId, bool base64)
        {
            var loginData = new LoginData(7, "1234", "agent", "secret", new AgentLoginRule("test"), LicenseType.Normal, false);
            var initData = ClientInitData.Deserialize("Acme;7;127.0.0.1;4711;127.0.0.2;4712;;0;0;0;1;5;;;0");

            string[] groups = new LoginRequest(loginData, false, initData, null, (ushort)interfaceId).Data.Split(PowerMessage.S[1]);
            string[] credentials = groups[1].Split(PowerMessage.S[2]);

            Func<string, string> encoded = s => base64 ? Convert.ToBase64String(Encoding.UTF8.GetBytes(s)) : s;
            Assert.Equal("7", groups[0]);
            Assert.Equal(new[] { ((int)UserType.Agent).ToString(), encoded("agent"), "1234", encoded("secret") }, credentials);
            Assert.StartsWith("Human" + PowerMessage.S[2] + "0", groups[2]);
            Assert.EndsWith("127.0.0.1:4711" + PowerMessage.S[3] + "127.0.0.2:4712", groups[3]);
        }

        [Fact]
        public void AcdStateIsSimplifiedForDisplays()
        {
            Assert.Equal(SimplifiedAgentStateValues.Busy, new AcdSimplifiedAgentState(new Connected(ExtendedStateValues.Connected), UmsStateValues.Idle, 0, UserType.Agent).Value);
            Assert.Equal(SimplifiedAgentStateValues.BusyLocalTapi, new AcdSimplifiedAgentState(new Free(ExtendedStateValues.Free), UmsStateValues.Idle, 1, UserType.Agent).Value);
            Assert.Equal(SimplifiedAgentStateValues.Pause, new AcdSimplifiedAgentState(new Pause(ExtendedStateValues.Pause), UmsStateValues.Idle, 1, UserType.Agent).Value);
            Assert.Equal(SimplifiedAgentStateValues.Collective, new AcdSimplifiedAgentState(new Free(ExtendedStateValues.Free), UmsStateValues.Idle, 0, UserType.Collective).Value);
        }

        [Fact]
        public void DialerStateIsSimplifiedForDisplays()
        {
            var wrapUp = new DialerSimplifiedAgentState(AgentStateValue.Rework, UserType.Agent, DateTime.Now);

            Assert.Equal(SimplifiedAgentStateValues.WrapUp, wrapUp.Value);
            Assert.True(wrapUp.HasCall);
            Assert.Throws<ArgumentOutOfRangeException>(() => new DialerSimplifiedAgentState((AgentStateValue)42, UserType.Agent, DateTime.Now));
        }
    }
}
