using System.Linq;

using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    /// <summary>
    /// Response from server for "Time Dependant Non Voice Contact Reason"
    /// informing about success or failure of the request.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.TimeDependantNonVoiceContactReasonResponse)]
    public class TimeDependantNonVoiceContactReasonResponse : PowerMessage
    {
        /// <summary>
        /// Reply to the time-dependent non-voice reason request, keyed by the UMS message id it
        /// answers.
        /// </summary>
        private readonly int umsMessageId;
        private readonly bool isQualified;
        /// <summary>
        /// Missing fields read as id 0 and not qualified, so a short reply counts as a failure.
        /// </summary>
        public TimeDependantNonVoiceContactReasonResponse(PowerHeader header, string data)
            : base(header)
        {
            DataItems di = new DataItems(data, 0, false);
            umsMessageId = di[0].GetInt(0);
            isQualified = di[1].GetBool(false);
        }

        public int MessageId
        {
            get { return umsMessageId; }
        }

        public bool IsQualified
        {
            get { return isQualified; }
        }
    }
}
