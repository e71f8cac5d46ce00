namespace AgentClient.Core.API.Messages
{
  using AgentClient.Core.Communication;

  /// <summary>
  /// The Api conference call response.
  /// </summary>
  internal class ApiConferenceCallResponse : ApiMessageResponse
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiConferenceCallResponse"/> class.
    /// </summary>
    /// <param name="agentId">
    /// The agent id.
    /// </param>
    /// <param name="errorCode">
    /// The error code.
    /// </param>
    internal ApiConferenceCallResponse(int agentId, ApiErrorCode errorCode)
      : base(ApiMessageId.ApiConferenceCallResponse, agentId, errorCode)
    {
    }
    #endregion
  }
}
