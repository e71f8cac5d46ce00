namespace AgentClient.Core.Ums
{
    using System;
    using System.Linq;
    using AgentClient.Core.Common;
    using AgentClient.Core.Helper;
    using AgentClient.CrossCutting.Logger;
    using HtmlAgilityPack;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Class 'WorkitemEMailHeaders'
    /// </summary>
    public partial class WorkitemEMailHeaders
    {
        /// <summary>
        /// Gets the subject.
        /// </summary>
        /// <value>
        /// The subject.
        /// </value>
        public string Subject
        {
            get
            {
                return this.subject;
            }
        }

        /// <summary>
        /// Gets the message id.
        /// </summary>
        /// <value>
        /// The message id.
        /// </value>
        public string MessageId
        {
            get
            {
                return this.messageId;
            }
        }

        /// <summary>
        /// Gets references
        /// </summary>
        /// <value>
        /// The references.
        /// </value>
        public string References
        {
            get
            {
                return this.references;
            }
        }

        /// <summary>
        /// Gets the sent date.
        /// </summary>
        /// <value>
        /// The sent date.
        /// </value>
        public DateTimeOffset SentDate
        {
            get
            {
                return this.sentDate;
            }
        }

        /// <summary>
        /// Gets the from addresses.
        /// </summary>
        /// <value>
        /// The from addresses.
        /// </value>
        public string FromAddresses
        {
            get
            {
                return this.fromAddresses;
            }
        }

        /// <summary>
        /// File includes all mailbox infos
        /// </summary>
        /// <value>
        /// The from addresses complete.
        /// </value>
        public object FromAddressesComplete
        {
            get
            {
                return this.fromAddressesComplete;
            }
        }

        /// <summary>
        /// Gets the to addresses.
        /// </summary>
        /// <value>
        /// The to addresses.
        /// </value>
        public string ToAddresses
        {
            get
            {
                return this.toAddresses;
            }
        }

        /// <summary>
        /// Gets the Phonenumber of the toAddresses 
        /// of the email recipients.
        /// </summary>
        /// <value>
        /// The to phonenumber.
        /// </value>
        public string ToPhonenumber
        {
            get
            {
                // Returns the same field as the other getters; the missing "this." makes no
                // difference.
                return toPhonenumber;
            }
        }

        /// <summary>
        /// Gets the Phonenumber of the fromAddresses 
        /// of the email recipients.
        /// </summary>
        /// <value>
        /// The from phonenumber.
        /// </value>
        public string FromPhonenumber
        {
            get
            {
                return this.fromPhonenumber;
            }
        }

        /// <summary>
        /// Gets the cc addresses.
        /// </summary>
        /// <value>
        /// The cc addresses.
        /// </value>
        public string CcAddresses
        {
            get
            {
                return this.ccAddresses;
            }
        }

        /// <summary>
        /// Gets the BCC addresses
        /// </summary>
        /// <value>
        /// The BCC addresses.
        /// </value>
        public string BccAddresses
        {
            get
            {
                return this.bccAddresses;
            }
        }
    }
}
