/*
 * Internal to this assembly; values 0 to 2 select virtual or TAPI-based outbound calling.
 */
namespace AgentClient.Core.Enums
{
    internal enum AcdOutboundCallMode
    {
        Virtual = 0,
        TapiPossible = 1,
        TapiForced = 2
    }
}
