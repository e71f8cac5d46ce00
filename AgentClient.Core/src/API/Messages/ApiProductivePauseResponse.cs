namespace AgentClient.Core.API.Messages
{
  using AgentClient.Core.Communication;

  /// <summary>
  /// The Api productive pause response.
  /// </summary>
  internal class ApiProductivePauseResponse : ApiMessageResponse
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiProductivePauseResponse"/> class.
    /// </summary>
    /// <param name="agentId">
    /// The agent id.
    /// </param>
    /// <param name="errorCode">
    /// The error code.
    /// </param>
    internal ApiProductivePauseResponse(int agentId, ApiErrorCode errorCode)
      : base(ApiMessageId.ApiProductivePauseResponse, agentId, errorCode)
    {
    }
    #endregion
  }
}
