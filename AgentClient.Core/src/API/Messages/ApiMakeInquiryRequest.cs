/*
 * Incoming request whose payload's first '|'-separated field is a phone number; the constructor
 * cleans it with PhoneNumber.CleanPhoneNumber and exposes it as Number.
 */
namespace AgentClient.Core.API.Messages
{
  using AgentClient.Core.Common;

  /// <summary>
  /// The Api make inquiry request.
  /// </summary>
  [ApiMessage(MessageId = ApiMessageId.ApiMakeInquiryRequest)]
  public class ApiMakeInquiryRequest : ApiMessage
  {
    #region Fields

    /// <summary>
    /// The number.
    /// </summary>
    private readonly string number;
    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiMakeInquiryRequest"/> class.
    /// </summary>
    /// <param name="header">
    /// The header.
    /// </param>
    /// <param name="data">
    /// The data.
    /// </param>
    public ApiMakeInquiryRequest(ApiHeader header, string data)
      : base(header)
    {
      // Split always returns at least one element, so empty data gives an empty first field;
      // fields after the first are ignored.
      string[] splitString = data.Split(new[] { '|' });

      this.number = PhoneNumber.CleanPhoneNumber(splitString[0]);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets Number.
    /// </summary>
    internal string Number
    {
      get
      {
        return this.number;
      }
    }

    #endregion
  }
}
