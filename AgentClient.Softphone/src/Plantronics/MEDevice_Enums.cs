/*
 * Enums for headset line types and call states. The defaults (value 0) are Pc and Ringing.
 */
namespace AgentClient.Softphone.Plantronics
{
    // Multiline related
    public enum MultilineLineType
    {
        Pc,
        Mobile,
        Deskphone
    }

    public enum OnCallCallState
    {
        Ringing,
        OnCall,
        Idle
    }
}
