namespace AgentClient.Core.API.Messages
{
  using AgentClient.Core.Communication;

  /// <summary>
  /// The Api answer call response.
  /// </summary>
  internal class ApiAnswerCallResponse : ApiMessageResponse
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiAnswerCallResponse"/> class.
    /// </summary>
    /// <param name="agentId">
    /// The agent id.
    /// </param>
    /// <param name="errorCode">
    /// The error code.
    /// </param>
    internal ApiAnswerCallResponse(int agentId, ApiErrorCode errorCode)
      : base(ApiMessageId.ApiAnswerCallResponse, agentId, errorCode)
    {
    }
    #endregion
  }
}
