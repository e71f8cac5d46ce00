namespace AgentClient.Core.API.Messages
{
  /// <summary>
  /// The Api login acd request.
  /// </summary>
  [ApiMessage(MessageId = ApiMessageId.ApiLoginAcdRequest)]
  public class ApiLoginAcdRequest : ApiMessage
  {
    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiLoginAcdRequest"/> class.
    /// </summary>
    /// <param name="header">
    /// The header.
    /// </param>
    /// <param name="data">
    /// The data.
    /// </param>
    public ApiLoginAcdRequest(ApiHeader header, string data)
      : base(header)
    {
    }
    #endregion
  }
}
