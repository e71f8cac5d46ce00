/*
 * Holds follow-up routing data: a snooze delay in seconds, a preferred agent and a destination
 * group.
 */
using System;

namespace AgentClient.Core.Acd
{
    public class FollowUpData
    {       
        private int snoozeTime;
        public int PrefAgent;
        public int DestinationGroup;
        /// <summary>
        /// Converts an absolute time into whole seconds from now, truncated. For example, 90.7 s
        /// ahead stores 90, and a past time stores a negative value.
        /// </summary>
        public DateTime Until { set { snoozeTime = (int)(value - DateTime.Now).TotalSeconds; } }
        public int SnoozeTime { get { return snoozeTime; }  set { snoozeTime = value; } }
        /// <summary>
        /// A preferred agent of 0 marks the follow-up as global.
        /// </summary>
        public bool isGlobal { get { return PrefAgent == 0; } }
        public FollowUpData()
        {
        }
        
    }
}
