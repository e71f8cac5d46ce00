/*
 * Sends incoming PowerMessages to the handlers registered for their PowerMessageId, then raises
 * MessageHandled for every message, whether or not any handler matched. Registering and removing
 * by id lock the dictionary through Monitor; dispatch and removal by target do not take that lock.
 * Each handler runs in its own try/catch, so a failing handler is logged with the message's
 * transaction id and the remaining handlers still run.
 */
using System;
using System.Collections.Generic;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Communication
{
    public class PowerMessageRouter
    {
        /// <summary>
        /// Raised after the id-specific handlers. An exception from it is caught and logged by
        /// HandleMessage.
        /// </summary>
        public event MessageHandler MessageHandled;

        /// <summary>
        /// Holds one handler list per id; the dictionary object itself is the lock used by the
        /// register and deregister-by-id methods.
        /// </summary>
        private readonly Dictionary<PowerMessageId, List<MessageHandler>> messageHandler;

        internal PowerMessageRouter()
        {
            messageHandler = new Dictionary<PowerMessageId, List<MessageHandler>>();
        }

        internal void HandleMessage(PowerMessage message)
        {
            // Routes by the message's own id; the two-argument overload lets a caller route under
            // a different id.
            HandleMessage(message.Id, message);
        }

        internal void HandleMessage(PowerMessageId messageId, PowerMessage message)
        {
            try
            {
                List<MessageHandler> handlers;
                if (messageHandler.TryGetValue(messageId, out handlers))
                {
                    // Runs the most recently registered handler first. Walking backwards also
                    // means a handler that removes its own entry during the call does not shift
                    // the entries still to be visited.
                    for (int index = handlers.Count - 1; index >= 0; index--)
                        RouteMessage(message, handlers[index]);
                }

                // Hier Message, auch an die Registrierten OnPowerMessage weiterleiten
                if (MessageHandled != null)
                    MessageHandled(this, message);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
        }

        private void RouteMessage(PowerMessage message, MessageHandler handler)
        {
            try
            {
                handler(this, message);
            }
            catch (Exception exception)
            {
                // Logged and swallowed, so the next handler and MessageHandled still run.
                Logger.ErrorException(string.Format("TransId={0}", message.TransactionId), exception);
            }
        }

        internal void RegisterMessageHandler(PowerMessageId messageId, MessageHandler handler)
        {

            // Entered before the try so that the finally only calls Exit once the lock is held.
            System.Threading.Monitor.Enter(messageHandler);

            try
            {

                List<MessageHandler> handlers;
                if (messageHandler.TryGetValue(messageId, out handlers))
                {
                    // Duplicates are allowed. A handler registered twice runs twice per message,
                    // and each deregistration removes one occurrence.
                    handlers.Add(handler);
                }
                else
                {
                    // Lists are created on first registration and never taken out of the
                    // dictionary, even when they become empty.
                    handlers = new List<MessageHandler>();
                    handlers.Add(handler);
                    messageHandler.Add(messageId, handlers);
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException("RegisterMessageHandler failed", exception);
            }
            finally
            {
                System.Threading.Monitor.Exit(messageHandler);
            }
        }

        internal void DeregisterMessageHandler(PowerMessageId messageId, MessageHandler handler)
        {
            System.Threading.Monitor.Enter(messageHandler);

            try
            {
                List<MessageHandler> handlers;

                if (messageHandler.TryGetValue(messageId, out handlers))
                {
                    if (handlers.Remove(handler))
                    {
                        // Removals for these two ids are not traced.
                        if (messageId != PowerMessageId.VoiceRecStatus && messageId != PowerMessageId.DataCheckResponse)
                            Logger.Trace("#{0} {1}.{2}: {3} by Target='{4}' Method='{5}'", 151, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, messageId, handler.Target, handler.Method);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
            }
            finally
            {
                System.Threading.Monitor.Exit(messageHandler);
            }
        }

        /// <summary>
        /// Removes every handler, under every id, whose delegate Target is the same reference as
        /// target; handlers on static methods have a null Target and match only null. Unlike the
        /// id-based overloads, this does not lock the dictionary.
        /// </summary>
        internal void DeregisterMessageHandler(object target)
        {
            // alle messageIds
            foreach (var kvp in messageHandler)
            {
                // Walks each list from the end, so RemoveAt does not shift entries not yet
                // checked.
                int index = kvp.Value.Count - 1;
                while (index >= 0)
                {
                    // alle Handler
                    MessageHandler handler = kvp.Value[index];
                    if (handler.Target == target)
                    {
                        kvp.Value.RemoveAt(index);
                        Logger.Trace("#{0} {1}.{2}: {3} by Target='{4}' Method='{5}'", 151, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, kvp.Key, handler.Target, handler.Method);
                    }
                    index--;
                }
            }
        }
    }
}
