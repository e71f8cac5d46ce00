using System;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// Bit flags of LINECALLPARAMS.dwCallParamFlags.
/// </summary>
[Flags] public enum LINECALLPARAMFLAGS {
        SECURE           = 0x00000001,
        IDLE             = 0x00000002,
        BLOCKID          = 0x00000004,
        ORIGOFFHOOK      = 0x00000008,
        DESTOFFHOOK      = 0x00000010,
        NOHOLDCONFERENCE = 0x00000020,
        PREDICTIVEDIAL   = 0x00000040,
        ONESTEPTRANSFER  = 0x00000080
}
