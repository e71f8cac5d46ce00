/*
 * Unsigned 32-bit result codes for API replies, where zero means no error.
 */
namespace AgentClient.Core.API
{
    internal enum ApiErrorCode : uint
    {
        NoError = 0x00000000,
        GeneralError = 0x00000001
    }
}
