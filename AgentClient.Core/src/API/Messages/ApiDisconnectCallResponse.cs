namespace AgentClient.Core.API.Messages
{
  using AgentClient.Core.Communication;

  /// <summary>
  /// The Api disconnect call response.
  /// </summary>
  internal class ApiDisconnectCallResponse : ApiMessageResponse
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiDisconnectCallResponse"/> class.
    /// </summary>
    /// <param name="agentId">
    /// The agent id.
    /// </param>
    /// <param name="errorCode">
    /// The error code.
    /// </param>
    internal ApiDisconnectCallResponse(int agentId, ApiErrorCode errorCode)
      : base(ApiMessageId.ApiDisconnectCallResponse, agentId, errorCode)
    {
    }
    #endregion
  }
}
