using System;
using AgentClient.Core.Common;

namespace AgentClient.Core
{
    /// <summary>
    /// Value type by id and name. Equality requires the exact type Customer, so a derived instance
    /// never equals a Customer.
    /// </summary>
    public class Customer : ICustodyItem, IEquatable<Customer>
    {

        /// <summary>
        /// Returns a new instance on every call, with id 0 and an empty name; compare with Equals,
        /// not by reference.
        /// </summary>
        public static Customer Empty
        {
            get
            {
                return new Customer();
            }
        }

        public Customer(int customerId, string name)
        {
            CustomerId = customerId;
            Name = name;
        }

        private Customer() {
            CustomerId = 0;
            Name = string.Empty;
        }

        public int CustomerId { get; private set; }
        public string Name { get; protected set; }

        #region ICustodyItem Members

        public int ItemId
        {
            get { return CustomerId; }
        }

        public string ItemName
        {
            get { return Name; }
        }

        #endregion

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj.GetType() == typeof(Customer) && Equals((Customer)obj);
        }

        // IEquatable<Customer> Memebers

        public bool Equals(Customer other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.CustomerId == CustomerId && Equals(other.Name, Name);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 spreads the id before XOR. Name may be null when passed to
                // the public constructor, and it is handled here.
                return (CustomerId * 397) ^ (Name != null ? Name.GetHashCode() : 0);
            }
        }
        public override string ToString()
        {
            return Name;
        }
    }
}
