using System;

using AgentClient.Core.Communication;
using AgentClient.Core.Common;

namespace AgentClient.Core.TapiController
{

    public class ConNewCall : TransitCallRelated
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConNewCall"/> class.
        /// </summary>
        internal ConNewCall(GetId getAgentId, ITransitInfo iTransitInfo, AsyncCallback callback = null)
            : base(PowerMessageId.TapiCtrlTransitConNewCall, getAgentId, iTransitInfo)
        {
            // The callback runs through this handshake when the controller answers the new-call
            // request.
            ResultHandshake = new AsyncResultHandshake(callback);
        }
    } 
    
}
