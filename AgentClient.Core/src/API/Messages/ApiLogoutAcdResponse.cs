namespace AgentClient.Core.API.Messages
{
  using AgentClient.Core.Communication;

  /// <summary>
  /// The Api logout acd response.
  /// </summary>
  internal class ApiLogoutAcdResponse : ApiMessageResponse
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiLogoutAcdResponse"/> class.
    /// </summary>
    /// <param name="agentId">
    /// The agent id.
    /// </param>
    /// <param name="errorCode">
    /// The error code.
    /// </param>
    internal ApiLogoutAcdResponse(int agentId, ApiErrorCode errorCode)
      : base(ApiMessageId.ApiLogoutAcdResponse, agentId, errorCode)
    {
    }
    #endregion
  }
}
