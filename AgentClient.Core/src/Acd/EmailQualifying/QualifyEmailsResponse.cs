/*
 * Turns a server message carrying unqualified e-mails into a list and a lookup keyed by e-mail id,
 * and defines the e-mail and reason types used with it. The parsing constructor reads the count
 * from field 1 and builds UnqualifiedEMail objects from the nested entries in field 2. It then
 * indexes them by EMailId so GetEmailById can answer directly. Each UnqualifiedEMail keeps its id
 * and header data fixed, while its category and reason id list can change after parsing.
 * EmailReason is a value-like pair whose equality, hash and operators agree with each other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using AgentClient.Core.Enums;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Acd.EmailQualifying
{
    /// <summary>
    /// Two reasons are equal only when both id and description match.
    /// </summary>
    [Serializable]
    public class EmailReason : IEquatable<EmailReason>
    {
        private readonly int id;
        private readonly string description;

        public EmailReason(int id, string description)
        {
            this.id = id;
            this.description = description;
        }

        public string Description
        {
            get { return description; }
        }

        public int Id
        {
            get { return id; }
        }

        public override string ToString()
        {
            return "EmailReason " + description;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check means an instance of a subclass never equals an EmailReason,
            // even with the same id and description.
            return obj.GetType() == typeof(EmailReason) && Equals((EmailReason)obj);
        }

        public bool Equals(EmailReason other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Static object.Equals compares the descriptions, so two null descriptions count as
            // equal and a single null does not throw.
            return other.id == id && Equals(other.description, description);
        }

        public override int GetHashCode()
        {
            // unchecked lets large ids wrap instead of throwing on overflow; for example, id 3
            // gives 1191.
            unchecked
            {
                // The hash uses only the id; equal reasons share an id, so this stays in line with
                // Equals.
                return (id * 397);
            }
        }

        public static bool operator ==(EmailReason left, EmailReason right)
        {
            // Static object.Equals returns true when both sides are null and false when only one
            // is. Otherwise it calls the overridden Equals, so == and != never throw on null
            // operands.
            return Equals(left, right);
        }

        public static bool operator !=(EmailReason left, EmailReason right)
        {
            return !Equals(left, right);
        }
    }

    [PowerMessageAttribute(MessageId = PowerMessageId.UnqualifiedEmailList)]
    public class UnqualifiedEmailList : PowerMessage
    {
        private readonly int count;
        /// <summary>
        /// Maps each EMailId to the same objects held in unqualifiedEMailList; it is filled once in
        /// the constructor and never changed afterwards.
        /// </summary>
        private readonly IDictionary<int, UnqualifiedEMail> unqualifyEmails;
        private readonly IList<UnqualifiedEMail> unqualifiedEMailList;
        /// <summary>
        /// Empty list used before the first server list arrives.
        /// </summary>
        public UnqualifiedEmailList() : base(PowerMessageId.UnqualifiedEmailList)
        {
            count = 0;
            unqualifiedEMailList = new List<UnqualifiedEMail>();
            unqualifyEmails = new Dictionary<int, UnqualifiedEMail>();
        }

        public UnqualifiedEmailList(PowerHeader header, string data) : base(header)
        {
            var dataItem = new DataItems(data, 0, false);

            // Count comes from field 1 as sent by the server and is not checked against the number
            // of parsed e-mails.
            count = dataItem[1].GetInt(0);
            // Index 2 is read only when at least three fields exist; otherwise the list is empty.
            unqualifiedEMailList = dataItem.Count > 2 ? GetUnqualifiedEMails(dataItem[2]) : new List<UnqualifiedEMail>();

            unqualifyEmails = new Dictionary<int, UnqualifiedEMail>();
            // Dictionary.Add throws on a repeated key, so two entries with the same EMailId make
            // the whole constructor fail rather than just skipping one entry.
            foreach (UnqualifiedEMail unqualifiedEMail in unqualifiedEMailList)
                unqualifyEmails.Add(unqualifiedEMail.EMailId, unqualifiedEMail);
        }

        private static IList<UnqualifiedEMail> GetUnqualifiedEMails(IEnumerable<DataItems> dataItems)
        {
            IList<UnqualifiedEMail> eMailList = new List<UnqualifiedEMail>();
            foreach (DataItems eMailItem in dataItems)
                try
                {
                    // Empty entries are skipped; an entry that fails to parse is logged and
                    // skipped, so the rest of the list still loads.
                    if (eMailItem.IsEmpty)
                        continue;

                    // Fields are read by position: 0 is the id, 1 the received time, 2 the
                    // subject, 3 the sender, 4 the recipient and 5 the category. The category int
                    // is cast straight to the enum, so a value outside its defined members is kept
                    // as it is.
                    UnqualifiedEMail unqualifiedEMail = new UnqualifiedEMail(eMailId: eMailItem[0].GetInt(0), 
                                                                             received: eMailItem[1].GetDateTime(DateTime.Now), 
                                                                             subject: eMailItem[2].GetString(string.Empty), 
                                                                             sender: eMailItem[3].GetString(string.Empty),
                                                                             recipient: eMailItem[4].GetString(string.Empty),
                                                                             category: (QualifyEmailCategory)eMailItem[5].GetInt(0));
                    eMailList.Add(unqualifiedEMail);
                }
                catch (Exception exception)
                {
                    Logger.ErrorException(exception, null);
                }
            return eMailList;
        }

        public int Count
        {
            get { return count; }
        }

        public IList<UnqualifiedEMail> UnqualifiedEMailList
        {
            get { return unqualifiedEMailList; }
        }

        public UnqualifiedEMail GetEmailById(int emailId)
        {
            UnqualifiedEMail unqualifiedEMail;
            // TryGetValue leaves the out value null for an unknown id, so callers get null rather
            // than an exception and must check for it.
            unqualifyEmails.TryGetValue(emailId, out unqualifiedEMail);
            return unqualifiedEMail;
        }
    }

    public class UnqualifiedEMail
    {
        private readonly int eMailId;
        private readonly DateTime received;
        private readonly string subject;
        private readonly string sender;
        private readonly string recipient;
        /// <summary>
        /// Unlike the header fields this is not readonly, because the Category property can change
        /// it after construction.
        /// </summary>
        private QualifyEmailCategory category;
        private List<int> emailReasonIdList;

        public UnqualifiedEMail(int eMailId, DateTime received, string subject, string sender, string recipient, QualifyEmailCategory category)
        {
            this.eMailId = eMailId;
            this.received = received;
            this.subject = subject;
            this.sender = sender;
            this.recipient = recipient;
            Category = category;

            // Each e-mail starts with its own empty reason list. The public setter can later
            // replace it with another list or with null, so readers cannot assume it is non-null.
            EmailReasonIdList = new List<int>();
        }

        /// <summary>
        /// Settable so the agent can change the category and a refresh can carry it over.
        /// </summary>
        public QualifyEmailCategory Category { get { return category; } set { category = value; } }

        public List<int> EmailReasonIdList { get { return emailReasonIdList; } set { emailReasonIdList = value; } }
        
        public string Sender
        {
            get { return sender; }
        }

        public string Recipient
        {
            get { return recipient; }
        }

        public string Subject
        {
            get { return subject; }
        }

        public DateTime Received
        {
            get { return received; }
        }

        public int EMailId
        {
            get { return eMailId; }
        }
    }
}
