namespace AgentClient.Core.TapiCore;

/// <summary>
/// Why a call was disconnected. NONE (not disconnected) is not a TAPI value.
/// </summary>
public enum LINEDISCONNECTMODE {
        NONE         = 0x00000000,
        NORMAL       = 0x00000001,
        UNKNOWN      = 0x00000002,
        REJECT       = 0x00000004,
        PICKUP       = 0x00000008,
        FORWARDED    = 0x00000010,
        BUSY         = 0x00000020,
        NOANSWER     = 0x00000040,
        BADADDRESS   = 0x00000080,
        UNREACHABLE  = 0x00000100,
        CONGESTION   = 0x00000200,
        INCOMPATIBLE = 0x00000400,
        UNAVAIL      = 0x00000800,
        NODIALTONE   = 0x00001000
}
