namespace AgentClient.Core.API.Messages
{
  using AgentClient.Core.Communication;

  /// <summary>
  /// The Api make call response.
  /// </summary>
  internal class ApiMakeCallResponse : ApiMessageResponse
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiMakeCallResponse"/> class.
    /// </summary>
    /// <param name="agentId">
    /// The agent id.
    /// </param>
    /// <param name="errorCode">
    /// The error code.
    /// </param>
    internal ApiMakeCallResponse(int agentId, ApiErrorCode errorCode)
      : base(ApiMessageId.ApiMakeCallResponse, agentId, errorCode)
    {
    }
    #endregion
  }
}
