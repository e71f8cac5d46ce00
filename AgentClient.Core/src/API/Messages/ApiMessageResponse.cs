/*
 * Base of the simple responses that report only an error code and an agent id; each subclass just
 * passes its own message id.
 */
namespace AgentClient.Core.API.Messages
{
  using AgentClient.Core.Communication;

  /// <summary>
  /// The contract for Api responses for explicit received Api Requests.
  /// </summary>
  internal class ApiMessageResponse : ApiMessage
  {
    #region Fields

    /// <summary>
    /// The error code.
    /// </summary>
    private readonly ApiErrorCode errorCode;

    /// <summary>
    /// The agent id.
    /// </summary>
    private readonly int agentId;
    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiMessageResponse"/> class.
    /// </summary>
    /// <param name="apiMessageId">
    /// The Api message Id.
    /// </param>
    /// <param name="agentId">
    /// The agent id.
    /// </param>
    /// <param name="errorCode">
    /// The error code.
    /// </param>
    internal ApiMessageResponse(ApiMessageId apiMessageId, int agentId, ApiErrorCode errorCode)
      : base(apiMessageId)
    {
      this.agentId = agentId;
      this.errorCode = errorCode;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets Data.
    /// </summary>
    internal override string Data
    {
      get
      {
        // The error code comes first as its integer value, then the agent id; for example, code
        // value 0 and agent 42 give "0|42". Adding an int to a string makes the whole expression a
        // string concatenation.
        return (int)this.errorCode + Separator + this.agentId;
      }
    }

    #endregion
  }
}
