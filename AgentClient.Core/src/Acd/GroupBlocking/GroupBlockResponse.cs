/*
 * Message bound to AcdTransitGroupBlockResponse that keeps its payload unparsed; the controller
 * reacts only to its arrival by re-requesting the list.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.GroupBlocking
{
    [PowerMessage(MessageId = PowerMessageId.AcdTransitGroupBlockResponse)]
    public class GroupBlockResponse : PowerMessage
    {
        private readonly string data;

        public GroupBlockResponse(PowerHeader header, string data) : base(header)
        {
            this.data = data;
        }
    }
}
