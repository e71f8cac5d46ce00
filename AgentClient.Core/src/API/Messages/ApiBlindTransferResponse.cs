namespace AgentClient.Core.API.Messages
{
  using AgentClient.Core.Communication;

  /// <summary>
  /// The Api blind transfer response.
  /// </summary>
  internal class ApiBlindTransferResponse : ApiMessageResponse
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiBlindTransferResponse"/> class.
    /// </summary>
    /// <param name="agentId">
    /// The agent id.
    /// </param>
    /// <param name="errorCode">
    /// The error code.
    /// </param>
    internal ApiBlindTransferResponse(int agentId, ApiErrorCode errorCode)
      : base(ApiMessageId.ApiBlindTransferResponse, agentId, errorCode)
    {
    }
    #endregion
  }
}
