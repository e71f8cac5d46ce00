namespace AgentClient.Core.API.Messages
{
  /// <summary>
  /// The Api conference call request.
  /// </summary>
  [ApiMessage(MessageId = ApiMessageId.ApiConferenceCallRequest)]
  public class ApiConferenceCallRequest : ApiMessage
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiConferenceCallRequest"/> class.
    /// </summary>
    /// <param name="header">
    /// The header.
    /// </param>
    /// <param name="data">
    /// The data.
    /// </param>
    public ApiConferenceCallRequest(ApiHeader header, string data)
      : base(header)
    {
    }
    #endregion
  }
}
