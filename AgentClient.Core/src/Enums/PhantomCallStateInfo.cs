/*
 * Phantom call states numbered 0 to 6; PhantomCallNone is 5, not 0, so the default value is
 * PhantomCallInitiated.
 */
namespace AgentClient.Core.Enums;

public enum PhantomCallStateInfo
{
    PhantomCallInitiated,
    PhantomCallCalling,
    PhantomCallAlerting,
    PhantomCallConnectedWaitingForConference,
    PhantomCallConnectedIsInConference,
    PhantomCallNone,
    PhantomCallNotReachable
}
