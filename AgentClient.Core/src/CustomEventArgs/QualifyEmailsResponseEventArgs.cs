/*
 * Hands handlers the e-mail qualifications listed as ineffective, as an IList of
 * EMailQualificationResult. The caller's list instance is kept as given, so handlers may receive
 * an empty list or null.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Acd.EmailQualifying;

namespace AgentClient.Core.CustomEventArgs
{
    public class QualifyEmailsResponseEventArgs : EventArgs 
    {
        private readonly IList<EMailQualificationResult> ineffectiveEmailQualifications;

        public QualifyEmailsResponseEventArgs(IList<EMailQualificationResult> ineffectiveEmailQualifications)
        {
            this.ineffectiveEmailQualifications = ineffectiveEmailQualifications;
        }

        public IList<EMailQualificationResult> IneffectiveEmailQualifications
        {
            get {
                return ineffectiveEmailQualifications;
            }
        }
    }
}
