/*
 * Sends data-check requests and raises DataCheckResponseReceived when the matching response
 * arrives. CheckData creates a new handle, records the request under it and sends it.
 * HandleDataCheckResponse, registered for DataCheckResponse messages, removes that request and
 * raises the event carrying both request and response. The pending map is shared by the calling
 * thread and the message handler, so every access to it is locked.
 */
namespace AgentClient.Core.Dialer.ToGoDataCheck
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using AgentClient.CrossCutting;
    using Logger = AgentClient.CrossCutting.Logger;

    using AgentClient.Core.Communication;
    using AgentClient.Core.Common;
    using AgentClient.Core.CustomEventArgs;

    internal class DataCheckProxy : ProxyBase
    {
        /// <summary>
        /// Keyed by handle; an entry lives from CheckData until its response is handled.
        /// </summary>
        private readonly Dictionary<string, DataCheckRequest> pendingRequests;

        public event DataCheckResponseEventHandler DataCheckResponseReceived;

        public DataCheckProxy(Agent agent)
            : base(agent)
        {
            pendingRequests = new Dictionary<string, DataCheckRequest>();

            RegisterMessageHandler(PowerMessageId.DataCheckResponse, HandleDataCheckResponse);
        }

        /// <summary>
        /// Deregisters the message handler, disposes the base and drops all event subscribers.
        /// </summary>
        ~DataCheckProxy()
        {
            DeregisterMessageHandler(PowerMessageId.DataCheckResponse, HandleDataCheckResponse);

            Dispose();
            DataCheckResponseReceived = null;
        }

        public string CheckData(int toGoId, int campaignId, DataCheckInformation checkInformation)
        {
            Logger.Logger.Trace("DataCheckProxy.CheckData ToGoId={0}, CampaignId={1}, DataCheckMode={2}", toGoId, campaignId, checkInformation.DataCheckMode);
            // Format "N" gives 32 hex digits without hyphens, unique for each call.
            var handle = Guid.NewGuid().ToString("N");
            var request = new DataCheckRequest(GetAgentId, CustomerId, campaignId, toGoId, checkInformation, handle);
            lock (pendingRequests)
            {
                // Recorded before Send, so a response that arrives quickly still finds its
                // request.
                pendingRequests[request.Handle] = request;
            }
            Send(request);
            return handle;
        }

        #region Handler

        private void HandleDataCheckResponse(object sender, PowerMessage message)
        {
            Logger.Logger.Debug("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name);
            // The handler is registered only for DataCheckResponse ids; a message of another type
            // would throw InvalidCastException here.
            var response = (DataCheckResponse)message;

            DataCheckRequest request;
            lock (pendingRequests)
            {
                // Unknown handles, and a repeated response for a handle already handled, are
                // dropped without raising the event.
                if (!pendingRequests.TryGetValue(response.Handle, out request))
                    return;
                pendingRequests.Remove(response.Handle);
            }

            var args = new DataCheckResponseEventArgs(request, response);

            InvokeDataCheckResponseReceived(args);
        }

        #endregion

        #region invoke

        private void InvokeDataCheckResponseReceived(DataCheckResponseEventArgs args)
        {
            // Copying to a local keeps a concurrent unsubscribe from nulling the delegate between
            // the check and the call.
            var handler = DataCheckResponseReceived;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        #endregion
    }
}
