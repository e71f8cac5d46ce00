/*
 * Carries a list of EmailReason items as QualifyingSetting; the list is shared with the caller,
 * not copied, so changes on either side are visible to both.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Acd.EmailQualifying;

namespace AgentClient.Core.CustomEventArgs
{
    public class EmailQualifyingReasonsEventArgs : EventArgs 
    {
        private readonly List<EmailReason> qualifyingSetting;

        public EmailQualifyingReasonsEventArgs(List<EmailReason> qualifyingSetting)
        {
            this.qualifyingSetting = qualifyingSetting;
        }

        public List<EmailReason> QualifyingSetting
        {
            get {
                return qualifyingSetting;
            }
        }
    }
}
