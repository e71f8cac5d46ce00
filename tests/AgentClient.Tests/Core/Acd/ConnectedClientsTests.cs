namespace AgentClient.Tests.Core.Acd
{
    using System;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.Core.RemoteAgent;
    using Xunit;

    public class ConnectedClientsTests
    {
        private static readonly char[] S = PowerMessage.S;

        private static string Client(int id, string name, Service mode, DateTime statusTime)
        {
            // The agent record (id, name, mode, state, user type, TAPI flag, status time), then no connections.
            return string.Join(S[4].ToString(), "", id, name, (int)mode, "", "0", "0", "0", statusTime.ToString("yyyy-MM-dd HH:mm:ss")) + S[3];
        }

        [Fact]
        public void ConnectedClientsComeAsAcdOrDialerItemsWithStatusTimesOnTheLocalClock()
        {
            // The server clock runs an hour behind this one.
            DateTime serverNow = DateTime.Now.AddHours(-1);
            string data = serverNow.ToString("yyyy-MM-dd HH:mm:ss") + S[1]
                          + Client(101, "Alice", Service.ACD, serverNow.AddMinutes(-5)) + S[2]
                          + Client(102, "Bob", Service.OM, serverNow);

            var items = new ConnectedClientsResponse(new PowerHeader(PowerMessageId.ConnectedClientsResponse), data).ClientItems;

            Assert.Equal(2, items.Count);
            Assert.IsType<AcdClientItem>(items[0]);
            Assert.IsType<DialerClientItem>(items[1]);
            Assert.Equal("Alice", items[0].AgentName);
            Assert.InRange((DateTime.Now.AddMinutes(-5) - items[0].StatusTime).TotalSeconds, -2, 2);
        }
    }
}
