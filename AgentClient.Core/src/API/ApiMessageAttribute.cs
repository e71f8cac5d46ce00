/*
 * Marks a request class with the API message id it is built for; SignificantProperty exposes that
 * id as an int, the key under which FabricateMessage asks the factory for a class. AllowMultiple
 * lets one class carry several ids.
 */
namespace AgentClient.Core.API
{
  using System;

  using AgentClient.Core.Communication;
  using AgentClient.Core.Properties;

  /// <summary>
  /// The API-Message Attribute.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
  [AgentClient.Core.Annotations.MeansImplicitUse]
  internal class ApiMessageAttribute : MessageFactoryAttribute
  {
    #region Fields

    /// <summary>
    /// The api message id.
    /// </summary>
    private ApiMessageId messageId;
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the message id.
    /// </summary>
    public ApiMessageId MessageId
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
    /// Gets SignificantProperty.
    /// </summary>
    public override int SignificantProperty
    {
      get
      {
        // Matches the (int)header.MessageId lookup in ApiMessage.FabricateMessage.
        return (int)this.messageId;
      }
    }
    #endregion
  }
}
