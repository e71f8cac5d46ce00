using System;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// Bit flags for the operations a call or address allows; NONE means none.
/// </summary>
[Flags] public enum LINECALLFEATURE {
        NONE            = 0x00000000,
        ACCEPT          = 0x00000001,
        ADDTOCONF       = 0x00000002,
        ANSWER          = 0x00000004,
        BLINDTRANSFER   = 0x00000008,
        COMPLETECALL    = 0x00000010,
        COMPLETETRANSF  = 0x00000020,
        DIAL            = 0x00000040,
        DROP            = 0x00000080,
        GATHERDIGITS    = 0x00000100,
        GENERATEDIGITS  = 0x00000200,
        GENERATETONE    = 0x00000400,
        HOLD            = 0x00000800,
        MONITORDIGITS   = 0x00001000,
        MONITORMEDIA    = 0x00002000,
        MONITORTONES    = 0x00004000,
        PARK            = 0x00008000,
        PREPAREADDCONF  = 0x00010000,
        REDIRECT        = 0x00020000,
        REMOVEFROMCONF  = 0x00040000,
        SECURECALL      = 0x00080000,
        SENDUSERUSER    = 0x00100000,
        SETCALLPARAMS   = 0x00200000,
        SETMEDIACONTROL = 0x00400000,
        SETTERMINAL     = 0x00800000,
        SETUPCONF       = 0x01000000,
        SETUPTRANSFER   = 0x02000000,
        SWAPHOLD        = 0x04000000,
        UNHOLD          = 0x08000000
}
