/*
 * Internal contract that exposes a line's device id.
 */
namespace AgentClient.Core.TapiController;

internal interface ILineDeviceId
{
    int LineDeviceId { get; }
}
