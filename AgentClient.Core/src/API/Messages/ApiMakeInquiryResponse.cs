namespace AgentClient.Core.API.Messages
{
  using AgentClient.Core.Communication;

  /// <summary>
  /// The Api make inquiry response.
  /// </summary>
  internal class ApiMakeInquiryResponse : ApiMessageResponse
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiMakeInquiryResponse"/> class.
    /// </summary>
    /// <param name="agentId">
    /// The agent id.
    /// </param>
    /// <param name="errorCode">
    /// The error code.
    /// </param>
    internal ApiMakeInquiryResponse(int agentId, ApiErrorCode errorCode)
      : base(ApiMessageId.ApiMakeInquiryResponse, agentId, errorCode)
    {
    }
    #endregion
  }
}
