/*
 * Holds the latest call preview snapshot and a list of its detail rows for the UI side, and raises
 * Changed when new data arrives. Subscribing to Changed makes the proxy send a start request, and
 * removing the last handler makes it send a stop request. Data from the proxy's
 * DialerCallPreviewDataReceived event replaces the snapshot and refills the list, unless
 * IgnorePreviewMessge is set. Before any data arrives, the counters come from an empty
 * CallPreviewInfo and read zero.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.CallPreview
{
    public class CallPreviewController
    {
        private readonly CallPreviewProxy proxy;
        private readonly List<CallPreviewDetail> previewDetails;
        private CallPreviewInfo callPreviewInfo;

        private event EventHandler changed;

        /// <summary>
        /// Every successful add sends a start request, not only the first, because changed is
        /// non-null after any add. Only the removal that leaves no handlers sends the stop request.
        /// </summary>
        public event EventHandler Changed
        {
            add
            {
                changed += value;
                if (changed != null) proxy.StartCallPreview();
            }
            remove
            {
                changed -= value;
                if (changed == null) proxy.StopCallPreview();
            }
        }

        internal CallPreviewController(CallPreviewProxy proxy)
        {
            this.proxy = proxy;
            callPreviewInfo = new CallPreviewInfo();
            previewDetails = new List<CallPreviewDetail>();

            proxy.DialerCallPreviewDataReceived += HandleDialerCallPreviewDataReceived;
        }

        ~CallPreviewController()
        {
            if (proxy != null) proxy.DialerCallPreviewDataReceived -= HandleDialerCallPreviewDataReceived;
        }

        /// <summary>
        /// Clears and refills the existing list rather than replacing it, so anyone holding the
        /// PreviewDetails reference sees the new rows.
        /// </summary>
        private void HandleDialerCallPreviewDataReceived(object sender, CallPreviewInfoEventArgs args)
        {
            if (!IgnorePreviewMessge)
            {
                callPreviewInfo = args.PreviewInfo;
                PreviewDetails.Clear();
                PreviewDetails.AddRange(callPreviewInfo.Details);
                InvokeChanged();
            }

        }

        /// <summary>
        /// While true, incoming preview data is dropped outright, not queued. The previous snapshot
        /// and rows stay in place until data arrives after the flag is cleared.
        /// </summary>
        public bool IgnorePreviewMessge
        {
            get;
            set;
        }

        /// <summary>
        /// Public, so callers can re-raise Changed without new data. Exceptions thrown by handlers
        /// are logged here and do not reach the caller.
        /// </summary>
        public void InvokeChanged()
        {
            try
            {
                if (changed != null) ThreadSafe.Invoke(changed, this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// This and the counters below read through to whichever CallPreviewInfo was last stored.
        /// </summary>
        public int AgentId
        {
            get
            {
                return callPreviewInfo.AgentId;
            }
        }

        public int QueuePosition
        {
            get
            {
                return callPreviewInfo.QueuePosition;
            }
        }

        public int ToGo1Min
        {
            get
            {
                return callPreviewInfo.ToGo1Min;
            }
        }

        public int ToGo5Min
        {
            get
            {
                return callPreviewInfo.ToGo5Min;
            }
        }

        public int ToGo15Min
        {
            get
            {
                return callPreviewInfo.ToGo15Min;
            }
        }

        public int ToGo30Min
        {
            get
            {
                return callPreviewInfo.ToGo30Min;
            }
        }

        public int ToGo60Min
        {
            get
            {
                return callPreviewInfo.ToGo60Min;
            }
        }

        public int ToGoTotal
        {
            get
            {
                return callPreviewInfo.ToGoTotal;
            }
        }

        public CallPreviewInfo Info
        {
            get
            {
                return callPreviewInfo;
            }
        }

        public List<CallPreviewDetail> PreviewDetails
        {
            get
            {
                return previewDetails;
            }
        }
    }
}
