/*
 * A custody of break reasons that also remembers the blending and preparation reasons, either of
 * which may be null. It makes the base class's protected lookups by id and by code public, and
 * both return null for an unknown key.
 */
using System.Collections.Generic;

namespace AgentClient.Core.Common
{
    public class BreakReasonCustody : Custody<BreakReason>
    {
        public BreakReasonCustody()
        {
            Blending = null;
            Preparation = null;
        }

        public BreakReasonCustody(IEnumerable<BreakReason> breakReasons, BreakReason blendingBreakReason,
            BreakReason preparationBreakReason)
            : base(breakReasons)
        {
            Blending = blendingBreakReason;
            Preparation = preparationBreakReason;
        }

        public new BreakReason this[int breakReasonId]
        {
            get { return base[breakReasonId]; }
        }

        /// <summary>
        /// Looks up by Name, which for a break reason is its code.
        /// </summary>
        public new BreakReason this[string breakReasonCode]
        {
            get { return base[breakReasonCode]; }
        }

        public BreakReason Blending { get; protected set; }

        public BreakReason Preparation { get; protected set; }
    }
}
