/*
 * Wraps the server's reply that the caller hung up on a transit ACD call; the constructor parses
 * the payload into data items kept in a private field.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.CallControl
{
    [PowerMessage(MessageId = PowerMessageId.AcdTransitCallerHangUpResponse)]
    public class CallerHangUpResponse : PowerMessage
    {
        private readonly DataItems dataItems;

        public CallerHangUpResponse(PowerHeader powerHeader, string data)
            : base(powerHeader)
        {
            dataItems = new DataItems(data, 0, false);
        }
    }
}
