/*
 * Passes a dialer LicenseCheckResponse to event handlers; the reference is fixed at construction
 * and exposed through a read-only property of the same name.
 */
using System;
using AgentClient.Core.Dialer;

namespace AgentClient.Core.CustomEventArgs
{
    public class LicenseCheckResponseEventArgs : EventArgs
    {
        private readonly LicenseCheckResponse licenseCheckResponse;

        public LicenseCheckResponseEventArgs(LicenseCheckResponse licenseCheckResponse)
        {
            this.licenseCheckResponse = licenseCheckResponse;
        }

        public LicenseCheckResponse LicenseCheckResponse
        {
            get {
                return licenseCheckResponse;
            }
        }
    }
}
