namespace AgentClient.Core.API.Messages
{
  /// <summary>
  /// The Api productive pause request.
  /// </summary>
  [ApiMessage(MessageId = ApiMessageId.ApiProductivePauseRequest)]
  public class ApiProductivePauseRequest : ApiMessage
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiProductivePauseRequest"/> class.
    /// </summary>
    /// <param name="header">
    /// The header.
    /// </param>
    /// <param name="data">
    /// The data.
    /// </param>
    public ApiProductivePauseRequest(ApiHeader header, string data)
      : base(header)
    {
    }
    #endregion
  }
}
