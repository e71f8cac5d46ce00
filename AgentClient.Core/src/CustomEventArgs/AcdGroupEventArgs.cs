/*
 * Carries an AcdGroup to event handlers; the internal constructor sets it, and the setter can
 * replace it later.
 */
using System;
using AgentClient.Core.Acd.GroupData;

namespace AgentClient.Core.CustomEventArgs
{
    public class AcdGroupEventArgs : EventArgs
    {
        private AcdGroup acdGroup;

        internal AcdGroupEventArgs(AcdGroup acdGroup)
        {
            this.acdGroup = acdGroup;
        }

        public AcdGroup AcdGroup
        {
            // Only code in this assembly can read the group, but any code can assign it.
            internal get {
                return acdGroup;
            }
            set {
                acdGroup = value;
            }
        }
    }
}
