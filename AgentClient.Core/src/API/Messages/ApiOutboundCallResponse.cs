/*
 * Outgoing response describing an outbound call as call id, own number and the called number,
 * taken from a Call and joined with '|'.
 */
namespace AgentClient.Core.API.Messages
{
  using System;

  using AgentClient.Core.Acd.CallControl;

  /// <summary>
  /// The Api outbound call response.
  /// </summary>
  internal class ApiOutboundCallResponse : ApiMessage
  {
    #region Fields

    /// <summary>
    /// The called number.
    /// </summary>
    private readonly string calledNumber;

    /// <summary>
    /// The own number.
    /// </summary>
    private readonly string ownNumber;

    /// <summary>
    /// The call id.
    /// </summary>
    private readonly int callId;
    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiOutboundCallResponse"/> class.
    /// </summary>
    /// <param name="inboundCall">
    /// The inbound call.
    /// </param>
    /// <param name="ownNumber">
    /// The own number.
    /// </param>
    internal ApiOutboundCallResponse(Call inboundCall, string ownNumber)
      : base(ApiMessageId.ApiOutboundCallResponse)
    {
      // With no call, callId stays 0 and calledNumber stays null, so Data becomes "0|<own
      // number>|" because a null string concatenates as empty.
      if (inboundCall != null)
      {
        this.callId = inboundCall.CallId;
        this.calledNumber = inboundCall.CallPartyInformation.Phonenumber;
      }

      this.ownNumber = ownNumber;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets Data.
    /// </summary>
    internal override string Data
    {
      get
      {
        return Convert(this.callId) + Separator + this.ownNumber + Separator + this.calledNumber;
      }
    }

    #endregion
  }
}
