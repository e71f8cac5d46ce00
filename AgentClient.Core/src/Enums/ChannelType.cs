/*
 * Plain channel numbers; Transfer is 3 here but 4 in BitwiseChannelType.
 */
namespace AgentClient.Core.Enums
{
    public enum ChannelType
    {
        Live = 1,
        Data = 2,
        Transfer = 3,
    }
}
