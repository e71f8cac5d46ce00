/*
 * Holds three immutable flags for the email, fax and SMS features. The parameterless constructor
 * turns all three off.
 */
using System.Security.Permissions;

namespace AgentClient.Core.Dialer
{
    public class UmsFeatures
    {
        private readonly bool email;
        private readonly bool fax;
        private readonly bool sms;
        public UmsFeatures()
        {
            email = false;
            fax = false;
            sms = false;
        }
        public UmsFeatures(bool email, bool fax, bool sms)
        {
            this.email = email;
            this.fax = fax;
            this.sms = sms;
        }
        public bool Email
        {
            get
            {
                return email;
            }
        }
        public bool Fax
        {
            get
            {
                return fax;
            }
        }
        public bool Sms
        {
            get
            {
                return sms;
            }
        }

    }
}
