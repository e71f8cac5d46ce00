/*
 * Parses a tentative new call message with the base NewCall logic, registered under the
 * TentativNewCall id and marked for dialer use.
 */
namespace AgentClient.Core.Dialer.ToGo
{
    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;

    [PowerMessage(MessageId = PowerMessageId.TentativNewCall)]
    public class TentativeNewCallDialer : NewCall
    {
        public TentativeNewCallDialer(
            PowerHeader header,
            string data) : base(
                header,
                data)
        {
        }

        public override UsageTag UsageTag => UsageTag.Dialer;
    }
}
