namespace AgentClient.Core.API.Messages
{
  /// <summary>
  /// The Api back request.
  /// </summary>
  [ApiMessage(MessageId = ApiMessageId.ApiBackRequest)]
  public class ApiBackRequest : ApiMessage
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiBackRequest"/> class.
    /// </summary>
    /// <param name="header">
    /// The header.
    /// </param>
    /// <param name="data">
    /// The data.
    /// </param>
    public ApiBackRequest(ApiHeader header, string data)
      : base(header)
    {
    }
    #endregion
  }
}
