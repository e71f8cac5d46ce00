/*
 * A break reason: a numeric id, a code, a description, and productive and blendable flags. As a
 * custody item it is keyed by id and by code. Equality and hashing use only the id and the raw
 * stored description, so code and flags play no part. A stored description of exactly "Rüstzeit"
 * is shown as its localized caption.
 */
using System;

namespace AgentClient.Core.Common
{
    public class BreakReason : ICustodyItem, IEquatable<BreakReason>
    {
        private string description;
        private readonly bool blendable;
        public bool Blendable { get { return blendable; } }

        /// <summary>
        /// Every read builds a new instance, with id 0, empty code and description, and both flags
        /// false.
        /// </summary>
        public static BreakReason Empty
        {
            get { return new BreakReason(); }
        }

        public static BreakReason CreateDummyBreakReason(string description)
        {
            return new BreakReason(0, string.Empty, description, false, false);
        }

        private BreakReason()
        {
            Code = string.Empty;
            description = string.Empty;
            Productive = false;
            blendable = false;
        }

        /// <summary>
        /// The code doubles as the description, and the id is 0.
        /// </summary>
        public BreakReason(string code)
        {
            ItemId = 0;
            Code = code;
            description = code;
            Productive = false;
            blendable = false;
        }
        public BreakReason(int id)
        {
            ItemId = id;
            Code = string.Empty;
            description = string.Empty;
            Productive = false;
            blendable = false;
        }

        public BreakReason(int id, string code, string description, bool productive, bool blendable)
        {
            ItemId = id;
            Code = code;
            this.description = description;
            this.blendable = blendable;
            Productive = productive;
        }

        public string Code { get; protected set; }

        public string Description
        {
            // Only that exact raw text is swapped for the localized caption; every other
            // description passes through. Equality and hashing read the field, not this getter.
            get { return description == "Rüstzeit" ? Resources.Captions.Rüstzeit : description; }
            protected set { description = value; }
        }
        
        [Annotations.UsedImplicitly]
        public string DisplayDescription
        {
            // With a description this gives "Description (Code)", plus " - Produktiv" when
            // productive, e.g. "Lunch (L1) - Produktiv". With a null or empty description it gives
            // just the code.
            get { return !string.IsNullOrEmpty(Description)
                ? string.Format("{0} ({1}){2}", Description, Code, DisplayProductive)
                : Code; }
        }
        public bool Productive { get; protected set; }

        [Annotations.UsedImplicitly]
        public string DisplayProductive
        {
            get { return (Productive ? " - Produktiv" : string.Empty); }
        }

        public override string ToString()
        {
            // Same layout as DisplayDescription but without the productive suffix.
            return !string.IsNullOrEmpty(Description) ? string.Format("{0} ({1})", Description, Code) : Code;
        }
        
        public int ItemId { get; protected set; }
        
        /// <summary>
        /// Custody indexes items by Name, so the code is this type's second lookup key.
        /// </summary>
        public string Name
        {
            get { return Code; }
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check means an instance of a subclass never equals a BreakReason
            // through this overload.
            return obj.GetType() == typeof(BreakReason) && Equals((BreakReason)obj);
        }

        public bool Equals(BreakReason other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Compares the raw description field by value, so two reasons with the same id and
            // description are equal even when their codes differ.
            return other.ItemId == ItemId && Equals(other.description, description);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Mixes the id, scaled by 397, with the description hash. unchecked lets the
                // multiplication wrap instead of throwing in a checked build.
                return (ItemId * 397) ^ (description != null ? description.GetHashCode() : 0);
            }
        }

    }
}
