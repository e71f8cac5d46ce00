/*
 * Builds and parses the header part of an API frame: start marker, message id digits and '|'. A
 * negative id goes on the wire as its digits followed by '+', and the string constructor turns
 * that back into a negative id, so both directions agree. ApiConnection.Send uses HeaderSize and
 * GetData to fill the front of a frame, and ReadDataFromBuffer builds a header from the text
 * before the first '|'.
 */
namespace AgentClient.Core.API
{
  using System;
  using System.Globalization;

  using AgentClient.CrossCutting;

  /// <summary>
  /// Every Api message consists of a <see cref="System.Convert.ToChar(0x0F)"/> followed by the Header ID 
  /// and a following <see cref="System.Text.Encoding.ASCII" /> body.
  /// This class describes the whole header.
  /// </summary>
  public class ApiHeader
  {
    #region Fields

    /// <summary>
    /// The message id.
    /// </summary>
    private readonly ApiMessageId messageId;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiHeader"/> class.
    /// </summary>
    /// <param name="messageId">
    /// The message id.
    /// </param>
    internal ApiHeader(ApiMessageId messageId)
    {
      this.messageId = messageId;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiHeader"/> class.
    /// </summary>
    /// <param name="headerData">
    /// The header data.
    /// </param>
    internal ApiHeader(string headerData)
    {
      // A '+' marks a negative id: "5+" becomes 5 and then -5. Other text is parsed as a signed
      // int, and text that is not a number throws.
      if (headerData.Contains("+"))
      {
        headerData = headerData.Replace("+", string.Empty);
        long data = Convert.ToInt32(headerData);
        this.messageId = (ApiMessageId)(0 - data);
      }
      else
      {
        this.messageId = (ApiMessageId)(Convert.ToInt32(headerData));
      }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets MessageId.
    /// </summary>
    internal ApiMessageId MessageId
    {
      get
      {
        return this.messageId;
      }
    }

    /// <summary>
    /// The total length of the header, consisting of amount of numeric digits plus <see cref="System.Convert.ToChar(0x0F)" /> and '|'.
    /// </summary>
    internal int HeaderSize
    {
      get
      {
        string numberString = ((int)this.messageId).ToString(CultureInfo.InvariantCulture);

        // Counts the '-' of a negative id, which GetData replaces with a '+', so this size equals
        // the length of GetData's array either way.
        return numberString.Length + 2;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Composes a bytestream of the header content.
    /// </summary>
    /// <returns>
    /// The content of the header.
    /// </returns>
    internal byte[] GetData()
    {
      // Each marker is written as one byte, the first of the two that BitConverter returns for a
      // char; the id digits are encoded with GlobalConstantValues.Encoding.
      string messageId = ((int)this.messageId).ToString(CultureInfo.InvariantCulture);

      // if the result is negative, it is a response and we need to mask the signed char
      if (messageId.Contains("-"))
      {
        // For example, -5 becomes "5+", giving the bytes start, '5', '+', '|'.
        messageId = messageId.Replace("-", string.Empty);
        messageId = messageId + "+";
      }

      // create array for header and an additional separator
      byte[] headerData = new byte[messageId.Length + 2];

      // add the beginn character at first position
      Array.ConstrainedCopy(BitConverter.GetBytes(Convert.ToChar(0x0F)), 0, headerData, 0, 1);

      // afterwards we need the messageId
      Array.ConstrainedCopy(GlobalConstantValues.Encoding.GetBytes(messageId), 0, headerData, 1, messageId.Length);

      // at last we add the separator char '|'
      Array.ConstrainedCopy(BitConverter.GetBytes('|'), 0, headerData, messageId.Length + 1, 1);

      return headerData;
    }

    #endregion
  }
}
