namespace AgentClient.Core.TapiController;

/// <summary>
/// Basic interface for TapiController.AcdLine, TapiController.AcdCall
/// </summary>
public interface IAcdCall : IAcdCallId
{
    /// <summary>
    /// Also exposes the Id inherited from IAcdCallId.
    /// </summary>
    int LineDeviceId { get; }
    string CallerId { get; }
    string CalledId { get; }
}
