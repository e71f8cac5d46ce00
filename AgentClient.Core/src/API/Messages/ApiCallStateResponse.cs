/*
 * Outgoing response listing, for one agent, which call actions are currently possible. The
 * constructor turns each bool into ApiBoolValues, and Data writes the agent id followed by the
 * flags as '|'-separated integer values. Only its position identifies a flag, so the order in Data
 * defines the wire layout.
 */
namespace AgentClient.Core.API.Messages
{
  /// <summary>
  /// The Api call state response.
  /// </summary>
  internal class ApiCallStateResponse : ApiMessage
  {
    #region Fields

    /// <summary>
    /// The agent id.
    /// </summary>
    private readonly int agentId;

    /// <summary>
    /// The able to make call.
    /// </summary>
    private readonly ApiBoolValues ableToMakeCall;

    /// <summary>
    /// The able answer call.
    /// </summary>
    private readonly ApiBoolValues ableAnswerCall;

    /// <summary>
    /// The able hangup call.
    /// </summary>
    private readonly ApiBoolValues ableHangupCall;

    /// <summary>
    /// The able to make inquiry call.
    /// </summary>
    private readonly ApiBoolValues ableToMakeInquiryCall;

    /// <summary>
    /// The able to back.
    /// </summary>
    private readonly ApiBoolValues ableToBack;

    /// <summary>
    /// The able to transfer call.
    /// </summary>
    private readonly ApiBoolValues ableToTransferCall;

    /// <summary>
    /// The able to conference
    /// </summary>
    private readonly ApiBoolValues ableToConference;

    /// <summary>
    /// The able to blind transfer call.
    /// </summary>
    private readonly ApiBoolValues ableToTransferBlind;

    /// <summary>
    /// The able to put the call on hold.
    /// </summary>
    private readonly ApiBoolValues ableToPutOnHold;
    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiCallStateResponse"/> class.
    /// </summary>
    /// <param name="agentId">
    /// The agent id.
    /// </param>
    /// <param name="ableToMakeCall">
    /// The able to make call.
    /// </param>
    /// <param name="ableAnswerCall">
    /// The able answer call.
    /// </param>
    /// <param name="ableHangupCall">
    /// The able hangup call.
    /// </param>
    /// <param name="ableToMakeInquiryCall">
    /// The able to make inquiry call.
    /// </param>
    /// <param name="ableToBack">
    /// The able to back.
    /// </param>
    /// <param name="ableToTransferCall">
    /// The able to transfer call.
    /// </param>
    /// <param name="ableToConference">
    /// The able to conference.
    /// </param>
    /// <param name="ableToTransferBlind">
    /// The able to blind transfer call.
    /// </param>
    /// <param name="ableToPutOnHold">
    /// The able to put the call on hold.
    /// </param>
    internal ApiCallStateResponse(
      int agentId,
      bool ableToMakeCall,
      bool ableAnswerCall,
      bool ableHangupCall,
      bool ableToMakeInquiryCall,
      bool ableToBack,
      bool ableToTransferCall,
      bool ableToConference,
      bool ableToTransferBlind,
      bool ableToPutOnHold)
      : base(ApiMessageId.AvailableCallStatesResponse)
    {
      this.agentId = agentId;
      // Every flag is mapped the same way; a new flag needs a field, a parameter, this mapping and
      // a position in Data.
      this.ableToMakeCall = ableToMakeCall ? ApiBoolValues.True : ApiBoolValues.False;
      this.ableAnswerCall = ableAnswerCall ? ApiBoolValues.True : ApiBoolValues.False;
      this.ableHangupCall = ableHangupCall ? ApiBoolValues.True : ApiBoolValues.False;
      this.ableToMakeInquiryCall = ableToMakeInquiryCall ? ApiBoolValues.True : ApiBoolValues.False;
      this.ableToBack = ableToBack ? ApiBoolValues.True : ApiBoolValues.False;
      this.ableToTransferCall = ableToTransferCall ? ApiBoolValues.True : ApiBoolValues.False;
      this.ableToConference = ableToConference ? ApiBoolValues.True : ApiBoolValues.False;
      this.ableToTransferBlind = ableToTransferBlind ? ApiBoolValues.True : ApiBoolValues.False;
      this.ableToPutOnHold = ableToPutOnHold ? ApiBoolValues.True : ApiBoolValues.False;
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
        // Order: agentId, then make call, answer, hang up, inquiry, back, transfer, conference,
        // blind transfer and hold, then ableToBack once more, eleven fields in all. For example,
        // agent 3 with only hang-up possible gives 3 followed by ten flag fields in which only the
        // third holds the True value.
        return
          Convert(this.agentId) + Separator + Convert(this.ableToMakeCall) + Separator
          + Convert(this.ableAnswerCall) + Separator + Convert(this.ableHangupCall) + Separator
          + Convert(this.ableToMakeInquiryCall) + Separator + Convert(this.ableToBack) + Separator
          + Convert(this.ableToTransferCall) + Separator + Convert(this.ableToConference) + Separator
          + Convert(this.ableToTransferBlind) + Separator + Convert(this.ableToPutOnHold) + Separator
          + Convert(this.ableToBack);
      }
    }

    #endregion
  }
}
