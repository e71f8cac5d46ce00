/*
 * Tags a NewCall for the EditToGoResponseDialer message id, passes header and data unchanged to
 * the base, and reports its usage as EditToGoDialer.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo {
    [PowerMessage(MessageId = PowerMessageId.EditToGoResponseDialer)]
    public class NewCallEditDialer : NewCall {

        public NewCallEditDialer(PowerHeader header, string data) : base(header, data) {
        }

        public override UsageTag UsageTag {
            get {
                return UsageTag.EditToGoDialer;
            }
        }
    }
}
