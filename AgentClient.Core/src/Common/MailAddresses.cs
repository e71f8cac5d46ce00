/*
 * Keeps a fixed array of four address strings that can be reached through a 1-based indexer or
 * through four named properties over the same slots. Equals and GetHashCode both work on the slot
 * contents in order, so matching instances hash alike. ToString, ContainsMailAddress and IsEmpty
 * each scan all four slots.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AgentClient.Core.Annotations;


namespace AgentClient.Core.Common
{
    /// <summary>
    /// Holds exactly four address slots, which start out empty rather than null. Extra addresses
    /// passed to the constructor are dropped.
    /// </summary>
    [Serializable]
    public class MailAddresses
    {
        private const int Count = 4;
        private string[] mailAddresses;

        public MailAddresses()
        {
            InitMailAddresses();
        }

        /// <summary>
        /// Slots are filled in order from 0. With two addresses, slots 0 and 1 are set and slots 2
        /// and 3 stay empty. A null sequence throws in the foreach.
        /// </summary>
        public MailAddresses(IEnumerable<string> addresses)
        {
            InitMailAddresses();

            var index = 0;

            foreach (var address in addresses)
            {
                if (index >= Count)
                {
                    break;
                }

                mailAddresses[index] = address;
                index++;
            }
        }

        /// <summary>
        /// Every slot starts as string.Empty, so ToString can read Length on a newly built instance
        /// without a null check.
        /// </summary>
        private void InitMailAddresses()
        {
            mailAddresses = new string[Count];

            for (var i = 0; i < Count; i++)
                mailAddresses[i] = string.Empty;
        }

        /// <summary>
        /// The comparison is exact and case-sensitive against every slot. A search for an empty
        /// string is true whenever any slot is still unused.
        /// </summary>
        internal bool ContainsMailAddress(string mailAddress)
        {
            foreach (var value in mailAddresses)
            {
                if (value == mailAddress) return true;
            }
            return false;
        }

        public string this[int index]
        {
            // The index is 1-based: this[1] is MailAddress1. An index of 0 or 5 throws.
            get { return mailAddresses[index - 1]; }
            set { mailAddresses[index - 1] = value; }
        }

        /// <summary>
        /// MailAddress1 to MailAddress4 map to array slots 0 to 3, the same slots as this[1] to
        /// this[4].
        /// </summary>
        [UsedImplicitly]
        public string MailAddress1
        {
            get { return mailAddresses[0]; }
            set { mailAddresses[0] = value; }
        }

        [UsedImplicitly]
        public string MailAddress2
        {
            get { return mailAddresses[1]; }
            set { mailAddresses[1] = value; }
        }

        [UsedImplicitly]
        public string MailAddress3
        {
            get { return mailAddresses[2]; }
            set { mailAddresses[2] = value; }
        }

        [UsedImplicitly]
        public string MailAddress4
        {
            get { return mailAddresses[3]; }
            set { mailAddresses[3] = value; }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();

            foreach (var address in mailAddresses)
            {
                // Empty slots are skipped. For example, "a", "", "b" gives "a, b". A null slot
                // would throw here.
                if (address.Length > 0) sb.Append(sb.Length > 0 ? ", " + address : address);
            }
            return sb.ToString();
        }

        public override int GetHashCode()
        {
            // Combines the hashes of the slot contents, so two instances that are Equal share a hash.
            if (mailAddresses == null) return 0;
            unchecked
            {
                var hash = 17;
                foreach (var address in mailAddresses)
                    hash = hash * 31 + (address != null ? address.GetHashCode() : 0);
                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            var otherMailAddresses = obj as MailAddresses;

            if (otherMailAddresses == null) return false;
            if (ReferenceEquals(this, otherMailAddresses)) return true;

            // Slots are compared pairwise by position, so order matters: "a","b" and "b","a" are
            // not equal.
            for (var i = mailAddresses.GetLowerBound(0); i <= mailAddresses.GetUpperBound(0); i++)
            {
                if (mailAddresses[i] != otherMailAddresses.mailAddresses[i]) return false;
            }

            return true;
        }

        public IEnumerable<string> Addresses
        {
            // Yields all four slots in order, empty ones included.
            get { return mailAddresses; }
        }

        internal bool IsEmpty
        {
            get
            {
                // Null and empty slots both count as unused, so an instance whose slots were all
                // set to null is still empty.
                foreach (var value in mailAddresses)
                {
                    if (!string.IsNullOrEmpty(value)) return false;
                }

                return true;
            }
        }
    }
}
