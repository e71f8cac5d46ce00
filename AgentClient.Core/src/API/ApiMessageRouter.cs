/*
 * Delivers parsed API messages to handlers registered per message id. Handlers are kept in a list
 * per id. RegisterMessageHandler and DeregisterMessageHandler change these lists under a lock on
 * the dictionary. HandleMessage, called from ApiConnection's receive path, invokes every handler
 * for the message's id, and an exception from one handler is logged without stopping the others.
 */
namespace AgentClient.Core.API
{
  using System;
  using System.Collections.Generic;
  using System.Reflection;

  using AgentClient.CrossCutting.Logger;

  /// <summary>
  /// The api message router.
  /// </summary>
  public class ApiMessageRouter
  {
    #region Fields

    /// <summary>
    /// The message handler.
    /// </summary>
    private readonly Dictionary<ApiMessageId, List<ApiMessageHandler>> messageHandler;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ApiMessageRouter"/> class.
    /// </summary>
    internal ApiMessageRouter()
    {
      this.messageHandler = new Dictionary<ApiMessageId, List<ApiMessageHandler>>();
    }
    #endregion

    #region Methods

    /// <summary>
    /// Handle message.
    /// </summary>
    /// <param name="message">
    /// The message.
    /// </param>
    internal void HandleMessage(ApiMessage message)
    {
      this.HandleMessage(message.Id, message);
    }

    /// <summary>
    /// Handle Message.
    /// </summary>
    /// <param name="messageId">
    /// Message Id.
    /// </param>
    /// <param name="message">
    /// Api Message.
    /// </param>
    private void HandleMessage(ApiMessageId messageId, ApiMessage message)
    {
      try
      {
        // An id with no handlers is dropped silently.
        if (!this.messageHandler.TryGetValue(messageId, out List<ApiMessageHandler> apiMessageHandlerList))
          return;

        // Runs handlers from the last registered to the first; going backward also keeps the
        // remaining indices valid if a handler deregisters itself during its call.
        for (int i = apiMessageHandlerList.Count - 1; i >= 0; i--)
          this.RouteMessage(message, apiMessageHandlerList[i]);
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }

    /// <summary>
    /// The route message.
    /// </summary>
    /// <param name="message">
    /// The message.
    /// </param>
    /// <param name="handler">
    /// The handler.
    /// </param>
    private void RouteMessage(ApiMessage message, ApiMessageHandler handler)
    {
      Logger.Trace("#{0} ApiMessageRouter.RouteMessage: {0} ({1}) ('{2}', '{3}') Data:'{4}'", ((int)message.Id).ToString("d"), message.Id, handler.Target, handler.Method, message.Data);

      try
      {
        // The router itself is passed as the sender.
        handler.Invoke(this, message);
      }
      // Errors from dispatching the API message should not be bubbled up
      catch (Exception ex)
      {
        Logger.ErrorException(string.Format("Id={0}", message.Id), ex);
      }
    }

    /// <summary>
    /// Register Message Handler.
    /// </summary>
    /// <param name="messageId">
    /// Message Id.
    /// </param>
    /// <param name="handler">
    /// Api Message Handler.
    /// </param>
    internal void RegisterMessageHandler(ApiMessageId messageId, ApiMessageHandler handler)
    {
      System.Threading.Monitor.Enter(this.messageHandler);

      try
      {
        Logger.Trace("#{0} {1}.{2}: {3} ({4}), Target='{5}' Method='{6}'", 150, MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name, ((int)messageId).ToString("d"), messageId, handler.Target, handler.Method);

        // The same handler can be added twice for one id and then runs twice.
        if (this.messageHandler.TryGetValue(messageId, out List<ApiMessageHandler> handlerList))
        {
          handlerList.Add(handler);
        }
        else
        {
          // The list for an id is created on its first registration.
          handlerList = new List<ApiMessageHandler>();
          handlerList.Add(handler);
          this.messageHandler.Add(messageId, handlerList);
        }
      }
      catch (Exception ex)
      {
        Logger.ErrorException($"RegisterMessageHandler failed", ex);
      }
      finally
      {

        System.Threading.Monitor.Exit(this.messageHandler);
      }
    }

    /// <summary>
    /// Deregister Message Handler.
    /// </summary>
    /// <param name="messageId">
    /// Message Id.
    /// </param>
    /// <param name="handler">
    /// Api Message Handler.
    /// </param>
    internal void DeregisterMessageHandler(ApiMessageId messageId, ApiMessageHandler handler)
    {
      System.Threading.Monitor.Enter(this.messageHandler);

      try
      {
        if (!this.messageHandler.TryGetValue(messageId, out List<ApiMessageHandler> handlerList))
          return;

        // Remove takes out only the first match; the id's list stays in the dictionary even when
        // empty, which HandleMessage treats the same as having no handlers.
        if (!handlerList.Remove(handler))
          return;

        Logger.Trace("#{0} {1}.{2}: {3} by Target='{4}' Method='{5}'", 151, MethodBase.GetCurrentMethod()?.DeclaringType?.Name, MethodBase.GetCurrentMethod()?.Name, messageId, handler.Target, handler.Method);
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
      finally
      {
        System.Threading.Monitor.Exit(this.messageHandler);
      }
    }
    #endregion
  }
}
