/*
 * Wraps a set of cost centers in the generic custody base and adds an optional Standard entry,
 * which stays null when the one-argument constructor is used.
 */
namespace AgentClient.Core.Acd.ConfigData
{
    using System.Collections.Generic;

    using AgentClient.Core.Common;

    public class CostCenterCustody : Custody<CostCenter>
    {
        private bool necessary;

        public CostCenterCustody(IEnumerable<CostCenter> costCenters) : base(costCenters)
        {
            this.necessary = false;
            this.Standard = null;
        }

        public CostCenterCustody(IEnumerable<CostCenter> costCenters, bool necessary, CostCenter standard): base(costCenters)
        {
            this.necessary = necessary;
            this.Standard = standard;
        }

        public CostCenter Standard { get; protected set; }

        /// <summary>
        /// Hides the base indexer with the same key, looked up by cost center id.
        /// </summary>
        public new CostCenter this[int costCenterId] => base[costCenterId];
    }
}
