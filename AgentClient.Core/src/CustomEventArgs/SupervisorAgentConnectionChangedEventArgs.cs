/*
 * Holds four display states for supervisor connections as settable properties: C2C, video, audio
 * and agent-supervisor. With no constructor, each starts at its type's default until assigned.
 */
using System;
using AgentClient.Core.Enums;

namespace AgentClient.Core.CustomEventArgs
{
    public class SupervisorAgentConnectionChangedEventArgs : EventArgs
    {
        public DisplayedSupervisorC2CConnection DisplayedSupervisorC2CConnection { get; set; }

        public DisplayedSupervisorVideoConnection DisplayedSupervisorVideoConnection { get; set; }

        public DisplayedSupervisorAudioConnection DisplayedSupervisorAudioConnection { get; set; }

        public DisplayedAgentSupervisorConnection DisplayedAgentSupervisorConnection { get; set; }

    }
}
