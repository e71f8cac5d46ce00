namespace AgentClient.Core.API.Messages
{
  /// <summary>
  /// The Api logout acd request.
  /// </summary>
  [ApiMessage(MessageId = ApiMessageId.ApiLogoutAcdRequest)]
  public class ApiLogoutAcdRequest : ApiMessage
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiLogoutAcdRequest"/> class.
    /// </summary>
    /// <param name="header">
    /// The header.
    /// </param>
    /// <param name="data">
    /// The data.
    /// </param>
    public ApiLogoutAcdRequest(ApiHeader header, string data)
      : base(header)
    {
    }
    #endregion
  }
}
