/*
 * Internal recorder state: Ready is 0 and Recording is 1.
 */
namespace AgentClient.Core.Enums;

internal enum RecodingState
{
    Ready = 0,
    Recording = 1
}
