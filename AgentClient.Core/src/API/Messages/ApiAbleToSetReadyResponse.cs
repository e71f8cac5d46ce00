/*
 * Outgoing response carrying an agent id, a yes/no flag and a call id, serialized as three
 * '|'-separated fields.
 */
namespace AgentClient.Core.API.Messages
{
  /// <summary>
  /// The able to set ready response.
  /// </summary>
  internal class ApiAbleToSetReadyResponse : ApiMessage
  {
    #region Fields

    /// <summary>
    /// The agent id.
    /// </summary>
    private readonly int agentId;

    /// <summary>
    /// The call id.
    /// </summary>
    private readonly int callId;

    /// <summary>
    /// The is it able to set ready.
    /// </summary>
    private readonly ApiBoolValues ableToSetReady;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiAbleToSetReadyResponse"/> class.
    /// </summary>
    /// <param name="agentId">
    /// The agent id.
    /// </param>
    /// <param name="ableToSetReady">
    /// The able to set ready.
    /// </param>
    /// <param name="callId">
    /// The call id.
    /// </param>
    internal ApiAbleToSetReadyResponse(int agentId, bool ableToSetReady, int callId)
      : base(ApiMessageId.ApiAbleToSetReadyResponse)
    {
      this.agentId = agentId;
      this.callId = callId;
      // The bool is stored as ApiBoolValues, so it serializes as that enum's integer value.
      this.ableToSetReady = ableToSetReady ? ApiBoolValues.True : ApiBoolValues.False;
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
        // Field order on the wire is agentId, flag, callId; for example, agent 7 and call 42 give
        // "7|<flag value>|42", and ApiConnection adds the header and end marker.
        return Convert(this.agentId) + Separator + Convert(this.ableToSetReady) + Separator + Convert(this.callId);
      }
    }

    #endregion
  }
}
