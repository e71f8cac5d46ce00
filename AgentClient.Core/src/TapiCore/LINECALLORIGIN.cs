using System;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// Where a call came from.
/// </summary>
[Flags] public enum LINECALLORIGIN {
        OUTBOUND   = 0x00000001,
        INTERNAL   = 0x00000002,
        EXTERNAL   = 0x00000004,
        UNKNOWN    = 0x00000010,
        UNAVAIL    = 0x00000020,
        CONFERENCE = 0x00000040,
        INBOUND    = 0x00000080
}
