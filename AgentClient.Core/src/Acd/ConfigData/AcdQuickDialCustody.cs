/*
 * Wraps the generic custody for ACD quick dials and re-exposes its id indexer with the ACD type,
 * so callers get AcdQuickDial without casting.
 */
using System.Collections.Generic;
using AgentClient.Core.Common;

namespace AgentClient.Core.Acd.ConfigData
{
    public class AcdQuickDialCustody : Custody<AcdQuickDial>
    {
        public AcdQuickDialCustody(IEnumerable<AcdQuickDial> quickDials)
            : base(quickDials)
        {
        }

        public new AcdQuickDial this[int quickDialId]
        {
            get { return base[quickDialId]; }
        }
    }
}
