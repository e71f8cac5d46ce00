/*
 * Address capability bits, one per capability from 0x00000001 to 0x20000000, matching the TAPI
 * LINEADDRCAPFLAGS_ constants, so a value from the telephony API can be cast directly.
 */
using System;

namespace AgentClient.Core.TapiCore;

[Flags] public enum LINEADDRCAPFLAGS {
        /// <summary>
        /// Each member is a distinct single bit, so capabilities combine with | and are tested with
        /// &amp;; for example, CONFERENCEHELD | CONFERENCEMAKE is 0xC000.
        /// </summary>
        FWDNUMRINGS     = 0x00000001,
        PICKUPGROUPID   = 0x00000002,
        SECURE          = 0x00000004,
        BLOCKIDDEFAULT  = 0x00000008,
        BLOCKIDOVERRIDE = 0x00000010,
        DIALED          = 0x00000020,
        ORIGOFFHOOK     = 0x00000040,
        DESTOFFHOOK     = 0x00000080,
        FWDCONSULT      = 0x00000100,
        SETUPCONFNULL   = 0x00000200,
        AUTORECONNECT   = 0x00000400,
        COMPLETIONID    = 0x00000800,
        TRANSFERHELD    = 0x00001000,
        TRANSFERMAKE    = 0x00002000,
        CONFERENCEHELD  = 0x00004000,
        CONFERENCEMAKE  = 0x00008000,
        PARTIALDIAL     = 0x00010000,
        FWDSTATUSVALID  = 0x00020000,
        FWDINTEXTADDR   = 0x00040000,
        FWDBUSYNAADDR   = 0x00080000,
        ACCEPTTOALERT   = 0x00100000,
        CONFDROP        = 0x00200000,
        PICKUPCALLWAIT  = 0x00400000,
        PREDICTIVEDIALER= 0x00800000,
        QUEUE           = 0x01000000,
        ROUTEPOINT      = 0x02000000,
        HOLDMAKESNEW    = 0x04000000,
        NOINTERNALCALLS = 0x08000000,
        NOEXTERNALCALLS = 0x10000000,
        SETCALLINGID    = 0x20000000
}
