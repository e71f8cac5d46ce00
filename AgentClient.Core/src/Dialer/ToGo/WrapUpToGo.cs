/*
 * Wrap-up message for a to-go call: reuses WrapUpCall unchanged, only sending the WrapUpToGo
 * message id.
 */
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Dialer.ToGo
{
    #region WrapUpToGo
    public class WrapUpToGo : WrapUpCall
    {
        public WrapUpToGo(GetId getAgentId, NewCallContext context) : base(getAgentId, context, PowerMessageId.WrapUpToGo)
        {}
    }
    #endregion
}
