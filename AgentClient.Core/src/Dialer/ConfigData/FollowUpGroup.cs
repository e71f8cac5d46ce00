using System;

namespace AgentClient.Core.Dialer.ConfigData
{
    /// <summary>
    /// Bits of a campaign's follow-up preselection mask: bit 1 preselects a personal follow-up, bit 2 fixes it.
    /// </summary>
    [Flags]
    public enum FollowUpGroup
    {
        Personally = 1,
        PersonallyFixed = 2
    }
}
