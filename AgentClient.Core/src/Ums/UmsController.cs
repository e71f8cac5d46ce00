/*
 * Keeps the client's message jobs and their template configurations in step with responses the
 * proxy raises as events. Each overview rebuilds the job map and reapplies configs already cached,
 * and each template response caches its config and applies it to the matching job. Configs live in
 * their own map, so they survive job refreshes, and UmsJobsConfigsChanged fires after either kind
 * of response. SendMessage checks a message against the current job map before handing it to the
 * proxy.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Ums.UmsChannels;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Ums
{
    public class UmsController
    {
        /// <summary>
        /// Shared across instances; Interlocked.Increment in the constructor gives each controller
        /// a distinct id starting at 1, passed with its overview inquiries.
        /// </summary>
        private static int controllerCounter;
        [ExtendFieldLog]
        private readonly Dictionary<int, UmsJob> umsJobs;
        /// <summary>
        /// Job ids whose templates were asked for, kept without duplicates, so CheckTemplates can
        /// re-inquire any that never produced a config.
        /// </summary>
        private readonly List<int> requestedUmsJobConfigs;
        [ExtendFieldLog]
        private readonly Dictionary<int, UmsJobConfig> umsJobConfigs;
        [ExtendFieldLog]
        private List<UmsJob> umsJobsBindingList;
        private readonly int controllerId;
        private readonly UmsProxy proxy;
        [ExtendFieldLog]
        private readonly List<int> missingUmsJobIds;

        public event EventHandler UmsJobsConfigsChanged;

        internal UmsController(UmsProxy proxy)
        {
            this.proxy = proxy;
            missingUmsJobIds = new List<int>();
            controllerId = Interlocked.Increment(ref controllerCounter);
            umsJobs = new Dictionary<int, UmsJob>();
            umsJobConfigs = new Dictionary<int, UmsJobConfig>();
            requestedUmsJobConfigs = new List<int>();
            umsJobsBindingList = new List<UmsJob>();
            // Handlers are attached before RefreshJobOverview sends the request, so a response
            // raised right away is not missed.
            proxy.UmsJobsOverviewReceived += HandleUmsJobsOverviewReceived;
            proxy.UmsTemplateReceived += HandleUmsTemplateReceived;
            RefreshJobOverview();
        }

        ~UmsController()
        {
            proxy.UmsJobsOverviewReceived -= HandleUmsJobsOverviewReceived;
            proxy.UmsTemplateReceived -= HandleUmsTemplateReceived;
        }

        private void HandleUmsJobsOverviewReceived(object sender, UmsJobsOverviewEventArgs args)
        {
            var umsJobsOverview = args.UmsJobsOverview;
            switch (umsJobsOverview.Result)
            {
                case UmsJobOverviewResults.Error:
                    Logger.Warn("UmsController HandleUmsJobsOverviewResponse Error, integerValue={0}", umsJobsOverview.UmsJobs.Count);
                    break;
                case UmsJobOverviewResults.Ok:
                    Logger.Debug("UmsController HandleUmsJobsOverviewResponse Ok, integerValue={0}", umsJobsOverview.UmsJobs.Count);
                    break;
            }
            // The map is rebuilt even for an Error result, from whatever jobs the overview
            // carries; a duplicate job id makes Add throw ArgumentException and ends the handler
            // with a partly filled map.
            umsJobs.Clear();
            foreach (var umsJob in umsJobsOverview.UmsJobs)
            {
                umsJobs.Add(umsJob.Id, umsJob);
                if (umsJobConfigs.ContainsKey(umsJob.Id)) umsJob.HandleJobConfig(umsJobConfigs[umsJob.Id]); // schon vorhandene Konfigurationen auf die Jobs anwenden
            }    
            // Clears the old list object before swapping in the overview's own list, so any holder
            // of the previous reference sees it empty rather than stale.
            UmsJobsBindingList.Clear();
            UmsJobsBindingList = umsJobsOverview.UmsJobs;
            CheckMissingUmsJobs();
            CheckTemplates();
            InvokeUmsJobsConfigsChanged();
        }

        private void CheckMissingUmsJobs()
        {
            // Walks backwards so RemoveAt does not shift ids not yet visited; ids still left
            // afterwards were absent from this overview and go out as an error report.
            for (var i = missingUmsJobIds.Count - 1; i >= 0; i--)
            {
                if (umsJobs.ContainsKey(missingUmsJobIds[i])) missingUmsJobIds.RemoveAt(i);
            }
            if (missingUmsJobIds.Count > 0)
            {
                proxy.SendErrorReport(string.Format("CheckMissingUmsJobs enthielt nicht alle Jobs. Es fehlten:{0}", string.Join(", ", missingUmsJobIds)),
                                      true);
            }
        }

        /// <summary>
        /// Clearing the map first means GetUmsJob returns null and SendMessage throws
        /// MessengerInvalidJobIdException until the next overview arrives.
        /// </summary>
        public void RefreshJobOverview()
        {
            Logger.Debug("UmsController RefreshJobOverview");
            umsJobs.Clear();
            proxy.InquireUmsJobOverview(controllerId);
        }

        public void RequireJobTemplates(IEnumerable<int> jobIds)
        {
            foreach (var jobId in jobIds) RequireJobTemplate(jobId);
        }

        /// <summary>
        /// Ids of zero or below are ignored, which covers a default-constructed UmsJob with id 0.
        /// </summary>
        public void RequireJobTemplate(UmsJob job)
        {
            if (job.Id > 0)
            {
                RequireJobTemplate(job.Id);
            }
        }

        /// <summary>
        /// The id is recorded only once, but the inquiry is sent on every call, for campaign 0,
        /// even when a config is already cached.
        /// </summary>
        private void RequireJobTemplate(int jobId)
        {
            Logger.Debug("UmsController.ReloadJobTemplate (JobId={0})", jobId);
            if (!requestedUmsJobConfigs.Contains(jobId))
            {
                requestedUmsJobConfigs.Add(jobId);
            }
            proxy.InquireUmsJobTemplates(jobId, 0);
        }

        /// <summary>
        /// Re-inquires only the first requested job still lacking a config and then returns, so at
        /// most one template request goes out per overview received.
        /// </summary>
        private void CheckTemplates()
        {
            foreach (var jobId in requestedUmsJobConfigs)
            {
                if (umsJobConfigs.ContainsKey(jobId))
                {
                    continue;
                }
                Logger.Debug("UmsController CheckTemplates missed config for JobId={0}! -> Inquire...", jobId);
                proxy.InquireUmsJobTemplates(jobId, 0);
                return;
            }
        }

        /// <summary>
        /// A later template for the same job overwrites the cached config. If no job with that id
        /// is known, a new overview is requested unless the id is already listed as missing.
        /// Exceptions are logged, not rethrown, so they never reach the proxy that raised the
        /// event.
        /// </summary>
        private void HandleUmsTemplateReceived(object sender, UmsTemplateEventArgs args)
        {
            try
            {
                var umsTemplates = args.UmsJobTemplates;
                var jobId = umsTemplates.JobId;
                Logger.Debug("UmsController HandleUmsTemplateResponse JobId={0} Name={1}", jobId, umsTemplates.Name);
                umsJobConfigs[jobId] = umsTemplates.JobConfig;
                if (umsJobs.ContainsKey(jobId)) umsJobs[jobId].HandleJobConfig(umsJobConfigs[jobId]);
                else
                {
                    Logger.Warn("HandleUmsTemplate for JobId={0}, UmsJob collection doesn't contains item for this template.", jobId);
                    if (!missingUmsJobIds.Contains(jobId)) RefreshJobOverview();
                }

                InvokeUmsJobsConfigsChanged();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        public List<UmsJob> UmsJobsBindingList
        {
            get { return umsJobsBindingList; }
            private set { umsJobsBindingList = value; }
        }

        public UmsJob GetUmsJob(int jobId)
        {
            UmsJob umsJob;
            return umsJobs.TryGetValue(jobId, out umsJob) ? umsJob : null;
        }

        /// <summary>
        /// Checks run in the order job id, channel, address, each with its own exception type, and
        /// only a message passing all three is sent.
        /// </summary>
        public void SendMessage(UmsMessageData messageData)
        {
            if (!umsJobs.ContainsKey(messageData.JobId)) throw new MessengerInvalidJobIdException();
            var job = umsJobs[messageData.JobId];
            if (!job.IsChannelAvailable(messageData.Channel.Kind)) throw new MessengerChannelNotAvailableException();
            if (!messageData.CheckAddress()) throw new MessengerInvalidAddress();
            proxy.SendUmsMessage(messageData);
        }

        /// <summary>
        /// Subscriber exceptions are logged here so they cannot break the overview or template
        /// handler that raised the event.
        /// </summary>
        private void InvokeUmsJobsConfigsChanged()
        {
            try
            {
                if (UmsJobsConfigsChanged != null) UmsJobsConfigsChanged(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }
    }

    public class MessengerInvalidJobIdException : Exception
    {
    }

    public class MessengerChannelNotAvailableException : Exception
    {
    }

    public class MessengerInvalidAddress : Exception
    {
    }

    public class MessengerTemplateNotLoadedException : Exception
    {
    }
}
