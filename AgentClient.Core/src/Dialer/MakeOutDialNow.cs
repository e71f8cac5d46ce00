/*
 * Outgoing message asking for an immediate dial to a phone number. Its Data is the agent id
 * followed by the number. The number is also its ToString text.
 */
using System.Globalization;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer
{
    public class MakeOutDialNow : OutgoingMessage
    {
        private readonly GetId getAgentId;
        private readonly string phoneNumber;

        public MakeOutDialNow(GetId getAgentId, string phoneNumber)
            : base(PowerMessageId.MakeOutDialNow)
        {
            ResultHandshake = new AsyncResultHandshake();
            this.getAgentId = getAgentId;
            this.phoneNumber = phoneNumber;
        }

        public override string Data
        {
            get
            {
                // Formats the id with the invariant culture so the text does not depend on the
                // machine's regional settings. The id is read through the delegate on each access.
                return getAgentId().ToString(CultureInfo.InvariantCulture) + SeparationToken +
                       Convert(phoneNumber);
            }
        }

        public override string ToString()
        {
            return string.Format("MakeOutDialNow {0}", phoneNumber);
        }
    }
}
