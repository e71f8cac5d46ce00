using System;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// How lineCompleteTransfer joins the calls.
/// </summary>
[Flags] public enum LINETRANSFERMODE {
        TRANSFER   = 0x00000001,
        CONFERENCE = 0x00000002
}
