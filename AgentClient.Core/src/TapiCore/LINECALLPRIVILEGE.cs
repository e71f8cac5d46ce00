using System;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// Privilege an application holds on a call or asks for on a line.
/// </summary>
[Flags] public enum LINECALLPRIVILEGE {
        NONE    = 0x00000001,
        MONITOR = 0x00000002,
        OWNER   = 0x00000004
}
