/*
 * Voice-recording commands. Start sends "0" after the agent id and separator. Stop sends an empty
 * parameter, so its data ends with the separator. Either one adds a result handshake only when a
 * callback is passed.
 */
using System;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Common
{
    internal class CommandStartRecording : Command
    {
        internal CommandStartRecording(GetId agentId, AsyncCallback callback = null) :
            base(PowerMessageId.VoiceRecStart, agentId, callback) { }

        protected override string CommandParameter { get { return "0"; } }
    }


    internal class CommandStopRecording : Command
    {
        internal CommandStopRecording(GetId agentId, AsyncCallback callback = null) :
            base(PowerMessageId.VoiceRecStop, agentId, callback) { }

        protected override string CommandParameter { get { return string.Empty; } }
    }
}
