/*
 * Connects DialerAgent message dispatch to the preview controller. It registers for
 * CallPreviewData messages, keeps the last one received, and raises DialerCallPreviewDataReceived
 * with that message's CallPreviewInfo. StartCallPreview and StopCallPreview send the matching
 * requests through the same agent.
 */
using System;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.CallPreview
{
    internal class CallPreviewProxy
    {
        private readonly DialerAgent agent;
        private CallPreviewData lastCallPreviewData;

        public event CallPreviewEventHandler DialerCallPreviewDataReceived;

        internal CallPreviewProxy(DialerAgent agent)
        {
            this.agent = agent;
            agent.RegisterMessageHandler(PowerMessageId.CallPreviewData, HandleCallPreviewData);
        }

        ~CallPreviewProxy()
        {
            agent.DeregisterMessageHandler(PowerMessageId.CallPreviewData, HandleCallPreviewData);
        }

        private void HandleCallPreviewData(object sender, PowerMessage message)
        {
            // The direct cast throws for a message of another type, so the null check below only
            // catches a null message.
            var itsCallPreviewData = (CallPreviewData)message;
            if (itsCallPreviewData == null) return;

            lastCallPreviewData = itsCallPreviewData;

            InvokeDialerCallPreviewDataUpdated();
        }

        private void InvokeDialerCallPreviewDataUpdated()
        {
            try
            {
                // Copying the delegate first keeps a handler removed after the null check from
                // causing a null call. An exception from a handler is logged, not propagated.
                CallPreviewEventHandler itsEventHandler = DialerCallPreviewDataReceived;
                if (itsEventHandler == null) return;

                itsEventHandler(this, new CallPreviewInfoEventArgs(lastCallPreviewData.CallPreviewInfo));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        public void StartCallPreview()
        {
            // Passes the agent's GetAgentId as a GetId delegate rather than a fixed number.
            agent.Send(new CallPreviewStartRequest(agent.GetAgentId));
        }

        public void StopCallPreview()
        {
            agent.Send(new CallPreviewStopRequest(agent.GetAgentId));
        }
    }
}
