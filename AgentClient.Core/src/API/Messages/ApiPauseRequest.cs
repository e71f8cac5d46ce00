namespace AgentClient.Core.API.Messages
{
  /// <summary>
  /// The Api pause request.
  /// </summary>
  [ApiMessage(MessageId = ApiMessageId.ApiPauseRequest)]
  public class ApiPauseRequest : ApiMessage
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiPauseRequest"/> class.
    /// </summary>
    /// <param name="header">
    /// The header.
    /// </param>
    /// <param name="data">
    /// The data.
    /// </param>
    public ApiPauseRequest(ApiHeader header, string data)
      : base(header)
    {
    }
    #endregion
  }
}
