/*
 * Parses the reply to a pending dial-now status check: item 0 is the call-again handle and item 1
 * a status code.
 */
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.ToGo
{
    /// <summary>
    /// Represents a chech status response message for a start dial now call request. 
    /// </summary>
    [PowerMessageAttribute(MessageId = PowerMessageId.CheckManualCallActiveResponse)]
    public class PendingDialNowStatusResponse : PowerMessage
    {         
        private readonly string callAgainHandle;
        private readonly bool isValid;  
      
        public PendingDialNowStatusResponse(PowerHeader header, string data)
            : base (header)
        {
            DataItems dataItems = new DataItems(data, 0);

            callAgainHandle = dataItems[0].GetString();
            // A status code of 0 means valid; any other value makes IsValid false.
            isValid = dataItems[1].GetInt() == 0;            
        }

        #region Properties

        public string CallAgainHandle
        {
            get { return callAgainHandle; }
        }

        public bool IsValid
        {
            get { return isValid; }
        }

        #endregion
    }
}
