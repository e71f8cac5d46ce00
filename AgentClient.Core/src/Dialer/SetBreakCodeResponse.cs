/*
 * Parses the reply to a set-break-code request by reading the first data item as an integer during
 * construction and keeping it as the break reason id.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer
{
    [PowerMessageAttribute(MessageId = PowerMessageId.SetBreakCodeResponse)]
    public class SetBreakCodeResponse : PowerMessage
    {
        private readonly int breakReasonId;

        public SetBreakCodeResponse(PowerHeader header, string data)
            : base(header)
        {
            var dataItems = new DataItems(data, 0, false);
            breakReasonId = dataItems[0].GetInt(0);
        }

        public int BreakReasonId
        {
            get { return breakReasonId; }
        }
    }
}
