namespace AgentClient.Core.Enums;

/// <summary>
/// Services as single bits, from ACD at 1 up to VoiceOverIp at 16384; no Flags attribute is set, so
/// ToString on a combined value prints a number.
/// </summary>
public enum Service
{
    Nothing = 0,
    ACD = 1,
    OM = 2,
    AcdDemo = 4,
    DialerDemo = 8,
    RemoteAdmin = 16,
    Agent = 32,
    Appointment = 64,
    AsDialer = 128,
    Blending = 256,
    ComputerTelephonyIntegration = 512,
    CrmReselling = 1024,
    Inbound = 2048,
    OmniChannel = 4096,
    Prognostic = 8192,
    VoiceOverIp = 16384
}
