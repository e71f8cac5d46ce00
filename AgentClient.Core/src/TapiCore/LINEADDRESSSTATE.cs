/*
 * Address state change bits, each a single bit from OTHER at 0x1 to CAPSCHANGE at 0x100,
 * combinable with |.
 */
using System;

namespace AgentClient.Core.TapiCore;

[Flags] public enum LINEADDRESSSTATE {
        OTHER           = 0x00000001,
        DEVSPECIFIC     = 0x00000002,
        INUSEZERO       = 0x00000004,
        INUSEONE        = 0x00000008,
        INUSEMANY       = 0x00000010,
        NUMCALLS        = 0x00000020,
        FORWARD         = 0x00000040,
        TERMINALS       = 0x00000080,
        CAPSCHANGE      = 0x00000100,
}
