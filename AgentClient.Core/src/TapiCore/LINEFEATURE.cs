using System;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// Bit flags for the line-level features of a device.
/// </summary>
[Flags] public enum LINEFEATURE {
        DEVSPECIFIC     = 0x00000001,
        DEVSPECIFICFEAT = 0x00000002,
        FORWARD         = 0x00000004,
        MAKECALL        = 0x00000008,
        SETMEDIACONTROL = 0x00000010,
        SETTERMINAL     = 0x00000020,
        SETDEVSTATUS    = 0x00000040,
        FORWARDFWD      = 0x00000080,
        FORWARDDND      = 0x00000100
}
