/*
 * Kinds of outbound action, from a plain call to transfer or inquiry.
 */
namespace AgentClient.Core.Enums
{
    public enum AcdOutboundType
    {
        MakeCall = 0,
        WarmTakeOver = 1,
        BlindTransfer = 2,
        Inquiry = 3
    }
}
