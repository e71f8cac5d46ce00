namespace AgentClient.Core.TapiController;

/// <summary>
/// Define a minimal interface with events needed 
/// for state management for the Tapicontroller.
/// </summary>
public interface IAcdCallId
{
    /// <summary>
    /// internal Tapicontroller id.
    /// </summary>
    int Id { get; }
}
