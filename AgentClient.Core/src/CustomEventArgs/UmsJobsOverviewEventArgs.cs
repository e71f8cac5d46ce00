/*
 * Passes one UmsJobOverview object, set at construction, to event handlers through the read-only
 * UmsJobsOverview property.
 */
namespace AgentClient.Core.CustomEventArgs
{
    using System;

    using AgentClient.Core.Ums;

    public class UmsJobsOverviewEventArgs : EventArgs
    {
        private readonly UmsJobOverview umsJobsOverview;

        public UmsJobsOverviewEventArgs(UmsJobOverview umsJobsOverview)
        {
            this.umsJobsOverview = umsJobsOverview;
        }

        public UmsJobOverview UmsJobsOverview => this.umsJobsOverview;
    }
}
