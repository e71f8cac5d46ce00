namespace AgentClient.Core.API.Messages
{
  using AgentClient.Core.Communication;

  /// <summary>
  /// The pause response.
  /// </summary>
  internal class ApiPauseResponse : ApiMessageResponse
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiPauseResponse"/> class.
    /// </summary>
    /// <param name="agentId">
    /// The agent id.
    /// </param>
    /// <param name="errorCode">
    /// The error code.
    /// </param>
    internal ApiPauseResponse(int agentId, ApiErrorCode errorCode)
      : base(ApiMessageId.ApiPauseResponse, agentId, errorCode)
    {
    }
    #endregion
  }
}
