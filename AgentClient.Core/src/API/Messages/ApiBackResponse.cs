namespace AgentClient.Core.API.Messages
{
  using AgentClient.Core.Communication;

  /// <summary>
  /// The Api back response.
  /// </summary>
  internal class ApiBackResponse : ApiMessageResponse
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiBackResponse"/> class.
    /// </summary>
    /// <param name="agentId">
    /// The agent id.
    /// </param>
    /// <param name="errorCode">
    /// The error code.
    /// </param>
    internal ApiBackResponse(int agentId, ApiErrorCode errorCode)
      : base(ApiMessageId.ApiBackResponse, agentId, errorCode)
    {
    }
    #endregion
  }
}
