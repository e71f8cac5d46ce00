/*
 * Routes data-check requests through the proxy and hands each response to the callback that was
 * supplied with its request. CheckData sends through the proxy and stores the callback under the
 * handle the proxy returns. The proxy's response event looks that handle up and calls the
 * callback, through SynchronizingObject when one is set. Free unsubscribes from the proxy, and the
 * finalizer calls it as well.
 */
namespace AgentClient.Core.Dialer.ToGoDataCheck
{
    using System.Collections.Generic;
    using AgentClient.CrossCutting;

    using AgentClient.Core.CustomEventArgs;

    public class DataCheckController : ControllerBase
    {
        private readonly DataCheckProxy proxy;
        private readonly Dictionary<string, DataCheckResponseEventHandler> pendingRequests;

        internal DataCheckController(DataCheckProxy proxy)
        {
            this.proxy = proxy;
            this.proxy.DataCheckResponseReceived += HandleDataCheckResponseReceived;
            pendingRequests = new Dictionary<string, DataCheckResponseEventHandler>();
        }

        ~DataCheckController()
        {
            Free();
        }

        public void Free()
        {
            proxy.DataCheckResponseReceived -= HandleDataCheckResponseReceived;
        }

        public void CheckData(int toGoId, int campaignId, DataCheckInformation checkInformation, DataCheckResponseEventHandler callBackHandler)
        {
            // Sending and storing share one lock, and the response handler takes the same lock. A
            // response raised on another thread during the send therefore waits until its callback
            // is stored.
            lock (pendingRequests)
            {
                var handle = proxy.CheckData(toGoId, campaignId, checkInformation);
                pendingRequests[handle] = callBackHandler;
            }
        }

        private void HandleDataCheckResponseReceived(object sender, DataCheckResponseEventArgs args)
        {
            DataCheckResponseEventHandler handler;
            bool found;
            lock (pendingRequests)
            {
                found = pendingRequests.TryGetValue(args.Handle, out handler);
            }
            // Responses whose handle has no stored callback are ignored.
            if (found)
            {
                // With a SynchronizingObject the callback runs through it; otherwise it runs on
                // whichever thread raised the proxy event.
                if (SynchronizingObject != null)
                {
                    SynchronizingObject.Invoke(handler, new object[] { this, args });
                }
                else
                {
                    handler.Invoke(this, args);
                }
            }
        }
    }
}
