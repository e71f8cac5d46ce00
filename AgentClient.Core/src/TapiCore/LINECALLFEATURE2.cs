using System;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// Bit flags for the further call features of TAPI 2.0.
/// </summary>
[Flags] public enum LINECALLFEATURE2 {
        NOHOLDCONFERENCE = 0x00000001,
        ONESTEPTRANSFER  = 0x00000002,
        COMPLCAMPON      = 0x00000004,
        COMPLCALLBACK    = 0x00000008,
        COMPLINTRUDE     = 0x00000010,
        COMPLMESSAGE     = 0x00000020,
        TRANSFERNORM     = 0x00000040,
        TRANSFERCONF     = 0x00000080,
        PARKDIRECT       = 0x00000100,
        PARKNONDIRECT    = 0x00000200
}
