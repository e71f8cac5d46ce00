namespace AgentClient.Core.API.Messages
{
  /// <summary>
  /// The Api answer call request.
  /// </summary>
  [ApiMessage(MessageId = ApiMessageId.ApiAnswerCallRequest)]
  public class ApiAnswerCallRequest : ApiMessage
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiAnswerCallRequest"/> class.
    /// </summary>
    /// <param name="header">
    /// The header.
    /// </param>
    /// <param name="data">
    /// The data.
    /// </param>
    public ApiAnswerCallRequest(ApiHeader header, string data)
      : base(header)
    {
    }
    #endregion
  }
}
