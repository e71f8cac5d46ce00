/*
 * Command that reports an inbound UMS message as unsuccessful by sending AcdTransitUmsUnsuccessful
 * with the message id as its parameter.
 */
using System.Globalization;

using AgentClient.Core.Acd.Commands;
using AgentClient.Core.Communication;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Common;

namespace AgentClient.Core.Acd.Ums
{
  class MarkUmsUnsuccessful : AcdCommand
  {
    private readonly int umsInboundMessageId;

    #region constructors / destructors
    public MarkUmsUnsuccessful(GetId agentId,
                                  int umsInboundMessageId)
      : base(PowerMessageId.AcdTransitUmsUnsuccessful, agentId)
    {
      this.umsInboundMessageId = umsInboundMessageId;
    }
    #endregion
    #region private Properties
    protected override string CommandParameter {
      get {
        // The invariant culture keeps the id as plain digits, such as 12345, whatever the user's
        // regional settings.
        return umsInboundMessageId.ToString(CultureInfo.InvariantCulture);
      }
    }
    #endregion
  }
}
