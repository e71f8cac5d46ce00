/*
 * A speed-dial entry with an id, a number and a description. As a custody item it is keyed by id
 * and by number. As a phone call target its address is the number exactly as stored, with no
 * cleaning. Equality needs id, number and description all to match.
 */
using System;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Common
{
    public class QuickDial : ICustodyItem, ICallingTarget, IEquatable<QuickDial>
    {
        private int id;
        private string number;
        private string description;

        /// <summary>
        /// For subclasses: the id stays 0 and the strings stay null.
        /// </summary>
        protected QuickDial()
        {
        }

        public QuickDial(int id, string number, string description)
        {
            Id = id;
            Number = number;
            Description = description;
        }

        public int Id
        {
            get { return id; }
            protected set { id = value; }
        }

        public string Number
        {
            get { return number; }
            protected set { number = value; }
        }

        public string Description
        {
            get { return description; }
            protected set { description = value; }
        }

        public string DescriptionLong
        {
            // Falls back to the bare number when there is no description. For example, "Support"
            // and "100" give "Support (100)", while an empty description gives "100".
            get { return string.IsNullOrEmpty(Description) ? Number : string.Format("{0} ({1})", Description, Number); }
        }

        #region Equals and GetHashCode

        public bool Equals(QuickDial other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            return other.id == id && Equals(other.number, number) && Equals(other.description, description);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Only a QuickDial or a type derived directly from it can be equal here; deeper
            // subclasses never are through this overload.
            return (obj.GetType() == typeof (QuickDial) || obj.GetType().BaseType == typeof (QuickDial)) && Equals((QuickDial)obj);
        }

        public override int GetHashCode()
        {
            // Starts from the id and folds in the number and description with the 397 multiplier;
            // unchecked lets it wrap.
            int hc = id;
            unchecked
            {
                hc = (hc*397) ^ (number != null ? number.GetHashCode() : 0);
                hc = (hc*397) ^ (description != null ? description.GetHashCode() : 0);
            }
            return hc;
        }

        public override string ToString()
        {
            // Unlike DescriptionLong it always uses the parenthesized form, so an empty or null
            // description gives " (100)".
            return string.Format("{0} ({1})", Description, Number);
        }

        #endregion

        #region Implementation of ICustodyItem

        public int ItemId
        {
            get { return Id; }
        }

        /// <summary>
        /// Custody indexes by Name, so the number is this type's name key.
        /// </summary>
        public string Name
        {
            get { return Number; }
        }

        #endregion

        #region Implementation of ICallingTarget

        public AcdTargetType TargetType
        {
            get { return AcdTargetType.Phone; }
        }

        /// <summary>
        /// The number is returned as stored, without the cleaning PhoneNumber applies.
        /// </summary>
        public string Address
        {
            get { return number; }
        }

        public string DialableAddress
        {
            get { return number; }
        }
        
        public string DisplayName
        {
            get { return DescriptionLong; }
        }

        #endregion
    }
}
