namespace AgentClient.Tests.Core.Dialer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using AgentClient.Core.Common;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Dialer.ToGo;
    using AgentClient.Core.Enums;
    using Xunit;

    /// <summary>
    /// "Neuer Datensatz" in the to-go search forms: the data set goes to the server as an edit
    /// request for the service of the form it was made in.
    /// </summary>
    public class NewDataSetTests
    {
        [Fact]
        public void DataSetFromTheDialerSearchIsSentAndAnUnknownServiceRefused()
        {
            // An agent not yet connected keeps what it sends until it is.
            var agent = Agent.CreateAgent(Service.OM, UserType.Agent);
            var proxy = new NewCallProxy(agent, null);

            proxy.AddNewDataSet(501, "0301234567", Service.AsDialer);
            Assert.Throws<ArgumentOutOfRangeException>(() => proxy.AddNewDataSet(501, "0301234567", Service.Inbound));

            var sent = (Queue<OutgoingMessage>)typeof(Agent).GetField("messageCache", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(agent);
            var request = sent.OfType<AddToGoRequest>().Single();
            Assert.EndsWith(string.Join(PowerMessage.S[1].ToString(), "501", "0301234567", ((int)Service.AsDialer).ToString()), request.Data);
        }
    }
}
