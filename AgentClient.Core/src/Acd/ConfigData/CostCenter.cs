/*
 * Holds one cost center as an id and name pair, exposed to custody collections through ItemId and
 * ItemName. Equality and hashing both use the id and the name together.
 */
namespace AgentClient.Core.Acd.ConfigData
{
    using System;

    using AgentClient.Core.Common;
    using AgentClient.CrossCutting.Logger;

    public class CostCenter : ICustodyItem, IEquatable<CostCenter>
    {
        private readonly string name = string.Empty;

        public CostCenter(int costCenterId, string name)
        {
            this.CostCenterId = costCenterId;
            // The constructor stores the name as given, so a null argument replaces the
            // empty-string initializer.
            this.name = name;
        }

        public int CostCenterId { get; private set; }

        public string Name => name;

        public override string ToString() 
        {
            return this.name;
        }

        public int ItemId => this.CostCenterId;

        public string ItemName => this.Name;

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) {
                return false;
            }

            if (ReferenceEquals(this, obj)) {
                return true;
            }

            // The exact type check means an instance of a derived type is never equal to a
            // CostCenter.
            return obj.GetType() == typeof(CostCenter) && Equals((CostCenter)obj);
        }

        public bool Equals(CostCenter other) 
        {
            if (ReferenceEquals(null, other)) {
                return false;
            }

            if (ReferenceEquals(this, other)) {
                return true;
            }

            return other.CostCenterId == this.CostCenterId && Equals(other.name, this.name);
        }

        public override int GetHashCode() 
        {
            unchecked {
                // A null name adds 0, so id 2 with a null name hashes to 794; unchecked lets large
                // ids wrap instead of throwing.
                return (CostCenterId * 397) ^ (this.name != null ? this.name.GetHashCode() : 0);
            }
        }
    }
}
