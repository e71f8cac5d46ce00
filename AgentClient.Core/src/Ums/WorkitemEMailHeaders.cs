/*
 * Holds the header values of an e-mail work item, such as subject, message id, sent date, address
 * fields and phone numbers, as private fields.
 */
using System;

namespace AgentClient.Core.Ums
{
    public partial class WorkitemEMailHeaders
    {
        private readonly string subject;
        private readonly string subjectClassifier;
        private readonly string messageId;
        /// <summary>
        /// Not readonly, unlike the other fields, so class code may reassign it after construction.
        /// </summary>
        private DateTimeOffset sentDate;
        private readonly string fromAddresses;
        /// <summary>
        /// Typed object rather than string.
        /// </summary>
        private readonly object fromAddressesComplete;
        private readonly string toAddresses;
        private readonly string ccAddresses;
        private readonly string bccAddresses;
        private readonly string toPhonenumber;
        private readonly string fromPhonenumber;
    }
}
