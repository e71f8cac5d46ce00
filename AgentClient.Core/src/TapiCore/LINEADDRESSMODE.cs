/*
 * Address mode bits: ADDRESSID is 1 and DIALABLEADDR is 2.
 */
using System;

namespace AgentClient.Core.TapiCore;

[Flags] public enum LINEADDRESSMODE {
    ADDRESSID = 0x00000001,
    DIALABLEADDR = 0x00000002,
}
