/*
 * Address feature bits, each a single bit from FORWARD at 0x1 to FORWARDDND at 0x2000.
 */
using System;

namespace AgentClient.Core.TapiCore;

[Flags] public enum LINEADDRFEATURE {
        FORWARD          = 0x00000001,
        MAKECALL         = 0x00000002, 
        PICKUP           = 0x00000004,
        SETMEDIACONTROL  = 0x00000008,
        SETTERMINAL      = 0x00000010,
        SETUPCONF        = 0x00000020,
        UNCOMPLETECALL   = 0x00000040,
        UNPARK           = 0x00000080,
        /// <summary>
        /// The four pickup variants sit at 0x100 to 0x800, apart from PICKUP at 0x4; PICKUPHELD |
        /// PICKUPGROUP, for example, gives 0x300.
        /// </summary>
        PICKUPHELD       = 0x00000100,
        PICKUPGROUP      = 0x00000200,
        PICKUPDIRECT     = 0x00000400,
        PICKUPWAITING    = 0x00000800,
        FORWARDFWD       = 0x00001000,
        FORWARDDND       = 0x00002000
}
