/*
 * Tells handlers through ShouldRepeat whether the ringing notification should repeat; only the
 * constructor sets it.
 */
using System;

namespace AgentClient.Core.CustomEventArgs
{
    public class NonVoiceRingingEventArgs : EventArgs
    {
        public bool ShouldRepeat { get; private set; }

        public NonVoiceRingingEventArgs(bool shouldRepeat)
        {
            ShouldRepeat = shouldRepeat;
        }
    }
}
