/*
 * Sits between the statistics proxy and its consumers, forwarding call-history and
 * result-statistic responses as events and guarding against overlapping requests. Each request
 * kind has an Able flag: a request method does nothing while its flag is false, otherwise clears
 * it and sends through the proxy. The flag is set again when the matching response arrives, when
 * any general response arrives, or when a login is confirmed. Flag changes raise PropertyChanged
 * so bindings can follow them.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Annotations;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.Statistic
{
    public class DialerStatisticController : ControllerBase, IDisposable
    {
        private readonly DialerStatisticProxy proxy;
        private DialerAgentCallHistory responseDialerAgentCallHistory;
        private DialerAgentResultStatistic responseDialerAgentResultStatistic;
        private List<AgentCallHistoryItem> agentCallHistoryItems;
        private bool ableToRequireAgentStatisticRequest;
        private bool ableToRequestAgentResultStatistic;

        public event EventHandler<AgentResultStatisticEventArgs> AgentResultStatisticReceived;
        public event EventHandler<DialerAgentCallHistoryEventArgs> AgentCallHistoryReceived;

        internal DialerStatisticController(DialerStatisticProxy proxy)
        {
            this.proxy = proxy;
            // The subscriptions made here are removed in Dispose, which the finalizer also calls.
            proxy.AgentCallHistoryReceived += HandleAgentCallHistoryReceived;
            proxy.AgentResultStatisticReceived += HandleAgentResultStatisticReceived;
            proxy.GeneralResponseReceived += HandleGeneralResponseReceived;
            proxy.LoginConfirmed += HandleLoginConfirmed;
            // Starts empty so AgentCallHistoryItems is non-null before the first response arrives.
            agentCallHistoryItems = new List<AgentCallHistoryItem>();

            ableToRequestAgentResultStatistic = true;
            ableToRequireAgentStatisticRequest = true;
        }

        ~DialerStatisticController()
        {
            Dispose();
        }

        private void HandleLoginConfirmed(object sender, EventArgs args)
        {
            // A confirmed login reopens both request kinds regardless of any pending request.
            ResetRequestLocks();
        }

        private void HandleGeneralResponseReceived(object sender, GeneralResponseEventArgs args)
        {
            Logger.Debug("DialerStatisticController.HandleGeneralResponseReceived");
            // Any general response reopens both request kinds, not only the one that prompted it.
            ResetRequestLocks();
        }

        private void ResetRequestLocks()
        {
            AbleToRequestAgentResultStatistic = true;
            AbleToRequireAgentStatisticRequest = true;
        }

        public void Dispose()
        {
            if(proxy == null) return;
            proxy.AgentCallHistoryReceived -= HandleAgentCallHistoryReceived;
            proxy.AgentResultStatisticReceived -= HandleAgentResultStatisticReceived;
            proxy.GeneralResponseReceived -= HandleGeneralResponseReceived;
            proxy.LoginConfirmed -= HandleLoginConfirmed;
        }

        private void HandleAgentResultStatisticReceived(object sender, AgentResultStatisticEventArgs args)
        {
            Logger.Debug("DialerStatisticController.HandleAgentResultStatisticReceived");
            responseDialerAgentResultStatistic = args.ResultStatistic;
            // The hide flag is set before subscribers are notified, so handlers already see
            // whether campaign names should be hidden.
            responseDialerAgentResultStatistic.HideCampaignNames = !proxy.CampaignNamesVisible;
            InvokeEventHandler(AgentResultStatisticReceived, args);
            AbleToRequestAgentResultStatistic = true;
        }

        private void HandleAgentCallHistoryReceived(object sender, DialerAgentCallHistoryEventArgs args)
        {
            Logger.Debug("DialerStatisticController.HandleAgentCallHistoryReceived");
            responseDialerAgentCallHistory = args.CallHistory;
            // The list instance from the response is taken over, replacing the previous one rather
            // than merging rows.
            agentCallHistoryItems = responseDialerAgentCallHistory.AgentCallHistoryItems;
            InvokeEventHandler(AgentCallHistoryReceived, args);
            AbleToRequireAgentStatisticRequest = true;
        }

        public List<AgentCallHistoryItem> AgentCallHistoryItems
        {
            get { return agentCallHistoryItems; }
        }

        [UsedImplicitly]
        public bool AbleToRequireAgentStatisticRequest
        {
            get { return ableToRequireAgentStatisticRequest; }
            // Unlike AbleToRequestAgentResultStatistic, this setter is public, so callers can
            // reopen or close the history request by hand.
            set
            {
                // Setting the same value is a no-op and raises no change notification.
                if(ableToRequireAgentStatisticRequest == value) return;
                ableToRequireAgentStatisticRequest = value;
                InvokePropertyChanged("AbleToRequireAgentStatisticRequest");
            }
        }

        public void RequireAgentStatisticRequest(DateTime start, DateTime stop)
        {
            // A call while a history request is pending is dropped; its arguments are not queued.
            if(!AbleToRequireAgentStatisticRequest) return;
            AbleToRequireAgentStatisticRequest = false;
            proxy.RequireAgentStatisticRequest(start, stop);
        }

        public void RequireAgentResultStatisticRequest(DateTime start, DateTime stop)
        {
            if(!AbleToRequestAgentResultStatistic) return;
            AbleToRequestAgentResultStatistic = false;
            proxy.RequireAgentResultStatisticRequest(start, stop);
        }

        [UsedImplicitly]
        public bool AbleToRequestAgentResultStatistic
        {
            get { return ableToRequestAgentResultStatistic; }
            private set
            {
                if(ableToRequestAgentResultStatistic == value) return;
                ableToRequestAgentResultStatistic = value;
                InvokePropertyChanged("AbleToRequestAgentResultStatistic");
            }
        }
    }
}
