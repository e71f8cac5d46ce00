/*
 * Tags a NewCall for the EditToGoResponseAcd message id, passes header and data unchanged to the
 * base, and reports its usage as EditToGoAcd.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo {
    [PowerMessage(MessageId = PowerMessageId.EditToGoResponseAcd)]
    public class NewCallEditAcd : NewCall {

        public NewCallEditAcd(PowerHeader header, string data) : base(header, data) {
        }

        public override UsageTag UsageTag {
            get {
                return UsageTag.EditToGoAcd;
            }
        }
    }
}
