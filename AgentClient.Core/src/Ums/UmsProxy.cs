/*
 * UmsProxy lets only one job-overview or job-template request be outstanding at a time. The
 * Inquire methods queue a request under synchronizeObject, skipping a tag or job id that is
 * already queued, and then call CheckPendingRequests. That method sends the next request only when
 * no response is awaited, and overview requests go before template requests. SendGatedRequest
 * records the request, sets waitingForResponse and restarts a 10-second timer. A matching response
 * or general response clears the flag and pulls the next request, while a timeout resends once and
 * then releases the block. SendUmsMessage skips this gate entirely.
 */
namespace AgentClient.Core.Ums
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using AgentClient.Core.Common;
    using AgentClient.Core.CustomEventArgs;
    using AgentClient.Core.Helper;
    using AgentClient.CrossCutting.Logger;
    using AgentClient.Core.Communication;

    /// <summary>
    /// Class UmsProxy
    /// </summary>
    internal class UmsProxy : ProxyBase
    {
        /// <summary>
        /// Field synchronizeObject
        /// </summary>
        private readonly object synchronizeObject = new object();

        /// <summary>
        /// Field pendingTemplateRequests
        /// </summary>
        private readonly Dictionary<int, UmsJobTemplatesRequest> pendingTemplateRequests;

        /// <summary>
        /// Field pendingOverviewRequests
        /// </summary>
        private readonly List<int> pendingOverviewRequests;

        /// <summary>
        /// Field waitingForResponse
        /// </summary>
        private bool waitingForResponse;

        /// <summary>
        /// Field currentRequest
        /// </summary>
        private OutgoingMessage currentRequest;

        /// <summary>
        /// Field timer
        /// </summary>
        private Timer timer;

        /// <summary>
        /// COnstant TimerInterval
        /// </summary>
        private const int TimerInterval = 10000;

        /// <summary>
        /// Initializes a new instance of the <see cref="UmsProxy"/> class.
        /// </summary>
        /// <param name="agent">The agent.</param>
        public UmsProxy(Agent agent)
            : base(agent)
        {
            // Queued template requests are keyed by job id, which is also how duplicates are
            // detected and how a request is removed before it is sent.
            this.pendingTemplateRequests = new Dictionary<int, UmsJobTemplatesRequest>();
            // Queued overview tags are kept in arrival order, and CheckPendingRequests always
            // takes index 0 first.
            this.pendingOverviewRequests = new List<int>();

            this.RegisterMessageHandler(PowerMessageId.UmsJobsOverviewResponse, this.HandleUmsJobsOverviewResponse);
            this.RegisterMessageHandler(PowerMessageId.UmsJobTemplatesResponse, this.HandleUmsTemplateResponse);
            // Registering HandleGeneralResponse for both response ids means a general response to
            // either gated request also releases the gate, the same as a typed response does.
            this.RegisterGeneralResponseHandler(PowerMessageId.UmsJobsOverviewResponse, this.HandleGeneralResponse);
            this.RegisterGeneralResponseHandler(PowerMessageId.UmsJobTemplatesResponse, this.HandleGeneralResponse);
        }

        /// <summary>
        /// Event UmsTemplateReceived
        /// </summary>
        public event EventHandler<UmsTemplateEventArgs> UmsTemplateReceived;

        /// <summary>
        /// Event UmsJobsOverviewReceived
        /// </summary>
        public event EventHandler<UmsJobsOverviewEventArgs> UmsJobsOverviewReceived;

        /// <summary>
        /// Finalizes an instance of the <see cref="UmsProxy"/> class.
        /// </summary>
        ~UmsProxy()
        {
            this.Dispose();
        }

        /// <summary>
        /// Handles the general response.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The message.</param>
        private void HandleGeneralResponse(object sender, PowerMessage message)
        {
            // The as-cast yields null if the message is of another type, but the gate is released
            // and the queue advanced either way.
            this.InvokeGeneralResponseReceived(message as GeneralResponse);
            this.waitingForResponse = false;
            this.CheckPendingRequests();
        }

        /// <summary>
        /// Handles the ums template response.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The message.</param>
        private void HandleUmsTemplateResponse(object sender, PowerMessage message)
        {
            try
            {
                // A message of the wrong type throws here and is only logged, so
                // waitingForResponse stays true and the timer decides what happens next.
                var response = (UmsJobTemplates)message;
                this.UmsTemplateReceived?.Invoke(this, new UmsTemplateEventArgs(response));
                this.waitingForResponse = false;
                this.CheckPendingRequests();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Handles the timer elapsed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void HandleTimerElapsed(object sender)
        {
            // While the connection is unconfirmed, ticks do nothing and the periodic timer keeps
            // running, so the timeout is checked again on a later tick.
            if (!this.IsConnectionConfirmed)
            {
                return;
            }

            if (this.waitingForResponse)
            {
                // On the first timeout the last request is resent, which restarts the timer, and
                // then currentRequest is cleared. If the next tick still finds no response, the
                // else branch releases the block. For example, a request sent at 0 s is resent at
                // about 10 s and released at about 20 s.
                if (this.currentRequest != null)
                {
                    Logger.Warn("UmsProxy.HandleTimer time out, send last message again!");
                    this.SendGatedRequest(this.currentRequest);
                    this.currentRequest = null;
                }
                else
                {
                    Logger.Warn("UmsProxy.HandleTimer time out, reset message block!");
                    this.waitingForResponse = false;
                    this.StopTimer();
                    this.CheckPendingRequests();
                }
            }
            else
            {
                // Once a response has cleared the flag, the next tick only stops the timer.
                this.StopTimer();
            }
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        private void StopTimer()
        {
            if (this.timer != null)
            {
                this.timer.Dispose();
                this.timer = null;
            }
        }

        /// <summary>
        /// Starts the timer.
        /// </summary>
        private void StartTimer()
        {
            this.StopTimer();
            // TimerInterval is used as both the due time and the period, so the timer fires every
            // 10 seconds until it is stopped.
            this.timer = new Timer(this.HandleTimerElapsed, this, TimerInterval, TimerInterval);
        }

        /// <summary>
        /// Checks the pending requests.
        /// </summary>
        private void CheckPendingRequests()
        {
            // Handlers, the timer callback and the Inquire methods can all run this method, so the
            // check, dequeue and send happen under one lock. Monitor is reentrant, so the calls
            // made while holding it are fine.
            Monitor.Enter(this.synchronizeObject);
            try
            {
                if (this.waitingForResponse)
                {
                    return;
                }

                // With overview tags 5 and 7 and template job 3 queued, the sends go 5, then 7,
                // then 3, and each one waits for the previous response or timeout.
                if (this.pendingOverviewRequests.Count > 0)
                {
                    var tag = this.pendingOverviewRequests[0];
                    this.pendingOverviewRequests.RemoveAt(0);

                    Logger.Debug("UmsProxy.CheckPendingRequests send pending overview request (Tag={0})", tag);
                    this.SendGatedRequest(
                        new UmsJobOverviewRequest(this.GetAgentId, new GetId(() => this.CustomerId), tag));
                }
                else
                {
                    if (this.pendingTemplateRequests.Count > 0)
                    {
                        var request = CollectionHelper.GetFirstDictionaryItem(this.pendingTemplateRequests);
                        // The request is removed before it is sent, so a later inquiry for the
                        // same job is queued again rather than treated as a duplicate.
                        this.pendingTemplateRequests.Remove(request.JobId);

                        Logger.Debug("UmsProxy.CheckPendingRequests send pending template request (JobId={0})", request.JobId);
                        this.SendGatedRequest(request);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
            finally
            {
                Monitor.Exit(this.synchronizeObject);
            }
        }

        /// <summary>
        /// Sends the gated request.
        /// </summary>
        /// <param name="gatedRequest">The gated request.</param>
        private void SendGatedRequest(OutgoingMessage gatedRequest)
        {
            // The request is kept so that HandleTimerElapsed can resend it after a timeout.
            this.currentRequest = gatedRequest;
            this.Send(gatedRequest);

            this.waitingForResponse = true;
            // Restarting the timer on every send makes the 10-second timeout count from the latest
            // send, including a resend.
            this.StartTimer();
        }

        /// <summary>
        /// Handles the ums jobs overview response.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The message.</param>
        private void HandleUmsJobsOverviewResponse(object sender, PowerMessage message)
        {
            try
            {
                var response = (UmsJobOverview)message;
                this.UmsJobsOverviewReceived?.Invoke(this, new UmsJobsOverviewEventArgs(response));
                this.waitingForResponse = false;
                this.CheckPendingRequests();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Inquires the ums job overview.
        /// </summary>
        /// <param name="tag">The tag.</param>
        public void InquireUmsJobOverview(int tag)
        {
            lock (this.synchronizeObject)
            {
                // Duplicates are checked only against the queue, not against the request already
                // in flight, so the same tag can be queued again once it has been sent.
                if (!this.pendingOverviewRequests.Contains(tag))
                {
                    Logger.Trace("UmsProxy.InquireUmsJobOverview (JobId={0}, AgentId={1})", tag, this.AgentId);
                    this.pendingOverviewRequests.Add(tag);
                }
                else
                {
                    Logger.Debug("UmsProxy.InquireUmsJobOverview Tag={0}, AgentId={1} already requested", tag, this.AgentId);
                }
            }

            // This call is made after the lock is released; CheckPendingRequests takes the lock
            // itself, and it sends nothing while a response is still awaited.
            this.CheckPendingRequests();
        }

        /// <summary>
        /// Inquires the ums job templates.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="campaignId">The campaign id.</param>
        public void InquireUmsJobTemplates(int jobId, int campaignId = 0)
        {
            lock (this.synchronizeObject)
            {
                if (!this.pendingTemplateRequests.ContainsKey(jobId))
                {
                    Logger.Trace("UmsProxy.InquireUmsJobTemplates (JobId={0}, AgentId={1})", jobId, this.AgentId);
                    // A delegate is passed instead of the current CustomerId value.
                    var request = new UmsJobTemplatesRequest(new GetId(() => this.CustomerId), jobId, campaignId);
                    this.pendingTemplateRequests.Add(jobId, request);
                }
                else
                {
                    Logger.Debug("UmsProxy.InquireUmsJobTemplates JobId={0}, AgentId={1} already requested", jobId, this.AgentId);
                }
            }

            this.CheckPendingRequests();
        }

        /// <summary>
        /// Sends the ums message.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        public void SendUmsMessage(UmsMessageData messageData)
        {
            Logger.Trace("UmsProxySendUmsMessage Channel={0}, Address={1}, AgentId={2}", messageData.Channel, messageData.Address, this.AgentId);
            // UMS messages are sent at once. They are not queued, do not set waitingForResponse
            // and do not start the timer.
            this.Send(new UmsMessage(new GetId(() => this.CustomerId), messageData));
        }
    }
}
