/*
 * Parses the notice that an agent picked a call. Field 0 gives the picking agent's id (0 when
 * absent) and field 1 gives the name (empty when absent).
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.CallPicking
{
    [PowerMessage(MessageId = PowerMessageId.AcdCallPickedByAgentResponse)]
    public class AcdCallPickedByAgentResponse : PowerMessage
    {
        private readonly int pickedByAgentId;
        private readonly string pickedByAgentName;

        public AcdCallPickedByAgentResponse(PowerHeader header, string data) : base(header)
        {
            var dataItems = new DataItems(data, 0, false);
            // Both values are fixed here and exposed read-only afterwards.
            pickedByAgentId   = dataItems[0].GetInt(0);
            pickedByAgentName = dataItems[1].GetString(string.Empty);
        }

        internal int PickedByAgentId
        {
            get { return pickedByAgentId; }
        }

        internal string PickedByAgentName
        {
            get { return pickedByAgentName; }
        }
    }
}
