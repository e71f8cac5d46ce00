/*
 * Snapshot of one e-mail's id, category and selected reasons, turned into a request token by
 * QualifyEMailsRequest.
 */
using System.Collections.Generic;

using AgentClient.Core.Enums;

namespace AgentClient.Core.Acd.EmailQualifying
{
    public class QualifyingDetails
    {
        private readonly int eMailId;
        private readonly QualifyEmailCategory category;
        private readonly List<int> eMailReasonIdList;

        public QualifyingDetails(UnqualifiedEMail unqualifiedEMail)
        {
            eMailId = unqualifiedEMail.EMailId;
            // The reason list is the e-mail's own instance, not a copy, so later edits to it show
            // up here.
            eMailReasonIdList = unqualifiedEMail.EmailReasonIdList;
            category = unqualifiedEMail.Category;
        }

        public IEnumerable<int> EMailReasonIdList
        {
            get { return eMailReasonIdList; }
        }

        public QualifyEmailCategory Category
        {
            get { return category; }
        }

        public int EMailId
        {
            get { return eMailId; }
        }
    }
}
