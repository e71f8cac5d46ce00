namespace AgentClient.Core.Enums
{
    public enum AgentStateValue
    {
        /// <summary>
        /// OutDialError is negative, outside the run 0 to 8. Code that treats values at or above
        /// zero as regular states leaves it out.
        /// </summary>
        OutDialError = -3,
        OutDialStart = -2,
        Offline      = 0,
        TelOnline    = 1,
        Pause        = 2,
        Online       = 3,
        Reserved     = 4,
        Preparation  = 5,
        Connected    = 6,
        Rework       = 7,
        Ringing      = 8,

        /// <summary>
        /// The break (pause) state; states above it are the working ones.
        /// </summary>
        Break        = Pause,

        /// <summary>
        /// Waiting for a call; this and the states above it need a registered line.
        /// </summary>
        WaitForCall  = Online,

        /// <summary>
        /// In a call.
        /// </summary>
        Busy         = Connected
    }
}
