using System;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// Park modes of an address.
/// </summary>
[Flags] public enum LINEPARKMODE {
        DIRECTED    = 0x00000001,
        NONDIRECTED = 0x00000002
}
