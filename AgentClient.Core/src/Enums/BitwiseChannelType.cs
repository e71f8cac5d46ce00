/*
 * Bit values for channels: combined members are ORs of Live (1), Data (2) and Transfer (4), e.g. 1
 * | 4 = 5 gives LiveAndTransfer.
 */
namespace AgentClient.Core.Enums
{
    internal enum BitwiseChannelType
    {
        Live                    = 0x01, // 0000 0001
        Data                    = 0x02, // 0000 0010
        LiveAndData             = 0x03, // 0000 0011
        Transfer                = 0x04, // 0000 0100
        LiveAndTransfer         = 0x05, // 0000 0101
        LiveDataAndTransfer     = 0x07, // 0000 0111
    }
}
