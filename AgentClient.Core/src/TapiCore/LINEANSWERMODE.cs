/*
 * Answer mode bits: NONE is 1, not 0, followed by DROP at 2 and HOLD at 4.
 */
using System;

namespace AgentClient.Core.TapiCore;

[Flags] public enum LINEANSWERMODE {
        NONE = 0x00000001,
        DROP = 0x00000002,
        HOLD = 0x00000004
}
