/*
 * Represents the dialer's DialerNewCall power message: it builds a NewCall from the message header
 * and data and always reports the Dialer usage tag.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo
{
    /// <summary>
    /// Обратный звонок, инициируемый диалером.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.DialerNewCall)]
    public class NewCallDialer : NewCall
    {
        public NewCallDialer(PowerHeader header, string data)
            : base(header, data)
        {
        }

        public override UsageTag UsageTag
        {
            get { return UsageTag.Dialer; }
        }
    }
}
