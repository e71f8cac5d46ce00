/*
 * Parses an inbound ACD message that reports the agent's TAPI line number. It reads the first data
 * item as an integer, with 0 as the default.
 */
namespace AgentClient.Core.Acd.Commands
{
    using AgentClient.Core.Acd.Ums;
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.CrossCutting.Logger;

    [PowerMessage(MessageId = PowerMessageId.AcdClientCommAgentTapiLineInfo)]
    public class AcdAgentTapiLineInfo : PowerMessage
    {
        public int TapiNumber { get; private set; }

        public AcdAgentTapiLineInfo(PowerHeader header, string data)
            : base(header)
        {
            DataItems dataItems = new DataItems(data, 0, false);
            this.TapiNumber = dataItems[0].GetInt(0);
        }

    }
}
