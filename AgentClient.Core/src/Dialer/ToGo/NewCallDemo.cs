/*
 * Tags a NewCall for the DemoNewCallResponse message id, passes header and data unchanged to the
 * base, and reports its usage as Demo.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo {
    [PowerMessage(MessageId = PowerMessageId.DemoNewCallResponse)]
    public class NewCallDemo : NewCall {

        public NewCallDemo(PowerHeader header, string data) : base(header, data) {
        }

        public override UsageTag UsageTag {
            get {
                return UsageTag.Demo;
            }
        }
    }
}
