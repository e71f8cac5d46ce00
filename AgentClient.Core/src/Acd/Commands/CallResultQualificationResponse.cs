using System.Linq;

using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.Commands
{
    /// <summary>
    /// Response from server for "Call result qualification request" 
    /// informing about success or failure of the request.
    /// </summary>
    [PowerMessage(MessageId = PowerMessageId.AcdCallResultQualificationResponse)]
    public class CallResultQualificationResponse : PowerMessage
    {
        /// <summary>
        /// Reply to a call result qualification request: call id, then the qualified flag; missing
        /// fields read as 0 and false.
        /// </summary>
        private readonly int callId;
        private readonly bool isQualified;
        public CallResultQualificationResponse(PowerHeader header, string data)
            : base(header)
        {
            DataItems di = new DataItems(data, 0, false);
            callId = di[0].GetInt(0);
            isQualified = di[1].GetBool(false);
        }
    }
}
