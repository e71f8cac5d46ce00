namespace AgentClient.Core.API.Messages
{
  /// <summary>
  /// The Api disconnect call request.
  /// </summary>
  [ApiMessage(MessageId = ApiMessageId.ApiDisconnectCallRequest)]
  public class ApiDisconnectCallRequest : ApiMessage
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiDisconnectCallRequest"/> class.
    /// </summary>
    /// <param name="header">
    /// The header.
    /// </param>
    /// <param name="data">
    /// The data.
    /// </param>
    public ApiDisconnectCallRequest(ApiHeader header, string data)
      : base(header)
    {
    }
    #endregion
  }
}
