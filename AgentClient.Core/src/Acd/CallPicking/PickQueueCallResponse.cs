/*
 * Parses the reply to a queue-pick request, logging the raw payload at debug level and reading
 * field 0 as the success flag.
 */
using AgentClient.Core.Communication;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Acd.CallPicking
{
    [PowerMessage(MessageId = PowerMessageId.AcdTransitWaitingQueuePickResponse)]
    public class PickQueueCallResponse : PowerMessage
    {
        private readonly bool successfull;

        public PickQueueCallResponse(PowerHeader header, string data) : base(header)
        {
            Logger.Debug("PickQueueCallResponse constructed ({0})", data);

            var dataItems = new DataItems(data, 0, false);
            successfull = dataItems[0].GetBool();
        }
    }
}
