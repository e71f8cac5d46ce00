/*
 * Reads whether picking another agent's call succeeded, taking field 0 as a boolean that defaults
 * to false when missing.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.CallPicking
{
    [PowerMessage(MessageId = PowerMessageId.AcdPickAgentsCallResponse)]
    public class PickAgentsCallResponse : PowerMessage
    {
        private readonly bool successful;

        public PickAgentsCallResponse(PowerHeader header, string data) : base(header)
        {
            DataItems dataItems = new DataItems(data, 0, false);
            successful = dataItems[0].GetBool(false);
        }

        internal bool Successful
        {
            get { return successful; }
        }
    }
}
