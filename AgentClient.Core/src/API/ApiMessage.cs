/*
 * Base of every API message: it holds the message id, a string payload, a timestamp and the send
 * caches that ApiConnection fills. FabricateMessage turns incoming frames into typed instances
 * through the static factory, which is keyed by the id on each class's ApiMessageAttribute.
 * Outgoing responses are built with the protected id constructor and serialize themselves by
 * overriding Data, using the Convert helpers and Separator to lay out '|'-separated fields.
 */
namespace AgentClient.Core.API
{
  using AgentClient.Core.Common;
  using AgentClient.CrossCutting;
  using System;
  using System.Globalization;
  using System.Net.Sockets;

  using AgentClient.CrossCutting.Logger;

  /// <summary>
  /// The Api-Message super class.
  /// </summary>
  public class ApiMessage: IEquatable<ApiMessage>
  {
    #region Static Fields

    /// <summary>
    /// The message factory.
    /// </summary>
    private static readonly AttributeBasedFactory<ApiMessage, ApiMessageAttribute> messageFactory;

    #endregion

    #region Fields

    /// <summary>
    /// The timestamp.
    /// </summary>
    private DateTime timestamp = DateTime.MinValue;

    /// <summary>
    /// The last data cache.
    /// </summary>
    private string lastDataCache = string.Empty;

    /// <summary>
    /// The message id.
    /// </summary>
    private ApiMessageId messageId;

    /// <summary>
    /// The Data
    /// </summary>
    private string data;

    /// <summary>
    /// The Separator
    /// </summary>
    protected const string Separator = "|";

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes static members of the <see cref="ApiMessage"/> class. 
    /// Initializes a new instance of the <see cref="ApiMessage"/> class.
    /// </summary>
    static ApiMessage()
    {
      Logger.Debug("ApiMessage static constructor");
      
      // Built once, before any message is created; the types passed are ApiHeader and string, the
      // same parameter list as the request classes' constructors.
      messageFactory = new AttributeBasedFactory<ApiMessage, ApiMessageAttribute>(typeof(ApiHeader), typeof(string));
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiMessage"/> class.
    /// </summary>
    /// <param name="header">
    /// The header.
    /// </param>
    public ApiMessage(ApiHeader header)
    {
      // Incoming messages take their id from the parsed header.
      this.Id = header.MessageId;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiMessage"/> class.
    /// </summary>
    /// <param name="messageId">
    /// The message id.
    /// </param>
    protected ApiMessage(ApiMessageId messageId)
    {
      this.Id = messageId;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets when the Message was Fabricate-d
    /// </summary>
    internal DateTime Timestamp
    {
      get
      {
        return this.timestamp;
      }

      set
      {
        this.timestamp = value;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Fabricates a specific <see cref="ApiMessage"/> from the given header and data.
    /// </summary>
    /// <param name="header">
    /// The API message header.
    /// </param>
    /// <param name="data">
    /// The Data Portion of the Message.
    /// </param>
    /// <returns>
    /// The Api message.
    /// </returns>
    internal static ApiMessage FabricateMessage(ApiHeader header, string data)
    {
      try
      {
        // The header's id as an int selects the class; Data is then set from the raw payload, so
        // subclasses need not store it.
        ApiMessage message = messageFactory.Create((int)header.MessageId, header, data);

        message.Timestamp = DateTime.Now;
        message.Data = data;

        Logger.Trace("#Api FabricateMessage Message={0} ({1}), Length={2} Bytes, Data={3}", ((int)header.MessageId).ToString("d"), header.MessageId, data.Length, GetLogAbleData(data));

        return message;
      }
      catch (Exception ex)
      {
        // Any failure is rethrown with the id in both name and number form; ApiConnection logs it
        // and keeps parsing.
        throw new Exception($"Error while building object for message Id={header.MessageId}({((int)header.MessageId).ToString("d")})", ex);
      }
    }
    #endregion

    #region Interfaces

    #region IEquatable<ApiMessage>

    /// <summary>
    /// Check if provided instance holds same content
    /// </summary>
    /// <param name="other">The Other Message to Compare With.</param>
    /// <returns>The Success.</returns>
    public bool Equals(ApiMessage other)
    {
      // Equality is reference identity, so two messages with the same id and data are not equal.
      return other != null && (object)this == (object)other;
    }
    #endregion
    #endregion

    #region Properties

    /// <summary>
    ///   Gets or sets the bytestream of the last Api message that was sent.
    /// </summary>
    internal byte[] SendDataCache { get; set; }

    /// <summary>
    ///   Gets or sets the data content of the last Api message that was sent.
    /// </summary>
    internal string LastDataCache
    {
      get
      {
        return this.lastDataCache;
      }

      set
      {
        this.lastDataCache = value;
      }
    }

    /// <summary>
    /// Converts Integer <see cref="int"/> to <see cref="string"/> depending on Culture <see cref="CultureInfo.InvariantCulture"/>.
    /// </summary>
    /// <param name="value">
    /// The value.
    /// </param>
    /// <returns>
    /// The string.
    /// </returns>
    protected static string Convert(int value)
    {
      // Invariant culture keeps the sign and digits independent of the machine's culture.
      return value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Converts Boolean <see cref="bool"/> to <see cref="string"/> depending on Culture <see cref="CultureInfo.InvariantCulture"/> (0 == false; !=0 == true).
    /// </summary>
    /// <param name="value">
    /// The value.
    /// </param>
    /// <returns>
    /// The string.
    /// </returns>
    protected static string Convert(bool value)
    {
      // The wire form of a bool is "1" or "0".
      return value ? "1" : "0";
    }

    /// <summary>
    /// Converts Int <see cref="ApiBoolValues"/> to <see cref="string"/> depending on Culture <see cref="CultureInfo.InvariantCulture"/>.
    /// </summary>
    /// <param name="value">
    /// The value.
    /// </param>
    /// <returns>
    /// The string.
    /// </returns>
    protected static string Convert(ApiBoolValues value)
    {
      // Writes the enum's integer value, not its name.
      return ((int)value).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Gets messageId.
    /// </summary>
    internal ApiMessageId Id
    {
      get
      {
        return this.messageId;
      }

      set
      {
        this.messageId = value;
      }
    }

    /// <summary>
    /// Provides the data of the message.
    /// </summary>
    internal virtual string Data
    {
      get
      {
        return this.data;
      }

      // Response subclasses override only the getter to compute their payload; incoming messages
      // keep the raw payload that FabricateMessage stores here.
      set
      {
        this.data = value;
      }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Provides the log-able data.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <returns>
    /// The log-able data.
    /// </returns>
    internal static string GetLogAbleData(string data)
    {
      // Returns the data unchanged, with null becoming an empty string.
      return $"{data}";
    }

    #endregion
  }
}
