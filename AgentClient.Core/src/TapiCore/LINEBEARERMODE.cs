/*
 * Bearer mode bits from VOICE at 0x1 to PASSTHROUGH at 0x40; a mask of VOICE | SPEECH, for
 * example, is 0x3.
 */
using System;

namespace AgentClient.Core.TapiCore;

[Flags] public enum LINEBEARERMODE {
        VOICE                  = 0x00000001,   
        SPEECH                 = 0x00000002,   
        MULTIUSE               = 0x00000004,   
        DATA                   = 0x00000008,   
        ALTSPEECHDATA          = 0x00000010,
        NONCALLSIGNALING       = 0x00000020,
        PASSTHROUGH            = 0x00000040
}
