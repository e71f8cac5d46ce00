using System;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// Bit flags naming the call information items that changed.
/// </summary>
[Flags] public enum LINECALLINFOSTATE {
        OTHER         = 0x00000001,
        DEVSPECIFIC   = 0x00000002,
        BEARERMODE    = 0x00000004,
        RATE          = 0x00000008,
        MEDIAMODE     = 0x00000010,
        APPSPECIFIC   = 0x00000020,
        CALLID        = 0x00000040,
        RELATEDCALLID = 0x00000080,
        ORIGIN        = 0x00000100,
        REASON        = 0x00000200,
        COMPLETIONID  = 0x00000400,
        NUMOWNERINCR  = 0x00000800,
        NUMOWNERDECR  = 0x00001000,
        NUMMONITORS   = 0x00002000,
        TRUNK         = 0x00004000,
        CALLERID      = 0x00008000,
        CALLEDID      = 0x00010000,
        CONNECTEDID   = 0x00020000,
        REDIRECTIONID = 0x00040000,
        REDIRECTINGID = 0x00080000,
        DISPLAY       = 0x00100000,
        USERUSERINFO  = 0x00200000,
        HIGHLEVELCOMP = 0x00400000,
        LOWLEVELCOMP  = 0x00800000,
        CHARGINGINFO  = 0x01000000,
        TERMINAL      = 0x02000000,
        DIALPARAMS    = 0x04000000,
        MONITORMODES  = 0x08000000
}
