/*
 * Passes one ViewProfileResponse, set at construction, to event handlers through a read-only
 * property of the same name; it is never replaced.
 */
namespace AgentClient.Core.CustomEventArgs
{
    using System;

    using AgentClient.Core.ViewProfiles;

    public class ViewProfileResponseEventArgs : EventArgs
    {
        private readonly ViewProfileResponse viewProfileResponse;

        public ViewProfileResponseEventArgs(ViewProfileResponse viewProfileResponse)
        {
            this.viewProfileResponse = viewProfileResponse;
        }

        public ViewProfileResponse ViewProfileResponse => this.viewProfileResponse;
    }
}
