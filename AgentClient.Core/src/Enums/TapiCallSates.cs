/*
 * Internal call states as single bits from Idle at 0x0001 to Unknown at 0x8000, with None at 0,
 * marked as used implicitly.
 */
using AgentClient.Core.Annotations;

namespace AgentClient.Core.Enums;

[UsedImplicitly]
internal enum TapiCallSates
{
    None = 0,
    Idle = 0x0001,
    Offering = 0x0002,
    Accepted = 0x0004,
    Dialtone = 0x0008,
    Dialing = 0x0010,
    Ringback = 0x0020,
    Busy = 0x0040,
    SpecialInfo = 0x0080,
    Connected = 0x0100,
    Proceeding = 0x0200,
    OnHold = 0x0400,
    Conferenced = 0x0800,
    OnHoldPendConf = 0x1000,
    OnHoldPendTransfer = 0x2000,
    Disconnected = 0x4000,
    Unknown = 0x8000,
    /// <summary>
    /// Inquiry is OnHold | Idle (0x0400 + 0x0001), so a bit test for either of those flags also
    /// matches it.
    /// </summary>
    Inquiry = 0x0401
}
