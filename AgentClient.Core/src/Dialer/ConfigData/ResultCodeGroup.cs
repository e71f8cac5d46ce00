using System;

namespace AgentClient.Core.Dialer.ConfigData
{
    /// <summary>
    /// Bits of a campaign's mask of calls that end without connection and still get a wrap-up.
    /// </summary>
    [Flags]
    public enum ResultCodeGroup
    {
        NoConnectBusy = 1,
        NoConnectNoAnswer = 2,
        NoConnectOther = 4,
        NoConnectNormalReworkOther = 8
    }
}
