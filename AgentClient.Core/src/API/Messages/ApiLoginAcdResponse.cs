namespace AgentClient.Core.API.Messages
{
  using AgentClient.Core.Communication;

  /// <summary>
  /// The Api login acd response.
  /// </summary>
  internal class ApiLoginAcdResponse : ApiMessageResponse
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiLoginAcdResponse"/> class.
    /// </summary>
    /// <param name="agentId">
    /// The agent id.
    /// </param>
    /// <param name="errorCode">
    /// The error code.
    /// </param>
    internal ApiLoginAcdResponse(int agentId, ApiErrorCode errorCode)
      : base(ApiMessageId.ApiLoginAcdResponse, agentId, errorCode)
    {
    }
    #endregion
  }
}
