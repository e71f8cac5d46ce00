/*
 * Reports a HeadsetProximity value to handlers; the value is copied in at construction, so later
 * changes at the source are not reflected here.
 */
using System;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    public class HeadsetProximityEventArgs : EventArgs
    {
        private readonly HeadsetProximity headsetProximity;

        public HeadsetProximityEventArgs(HeadsetProximity headsetProximity)
        {
            this.headsetProximity = headsetProximity;
        }

        public HeadsetProximity HeadsetProximity
        {
            get {
                return headsetProximity;
            }
        }
    }
}
