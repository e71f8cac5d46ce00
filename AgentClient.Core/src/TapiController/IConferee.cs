namespace AgentClient.Core.TapiController;

/// <summary>
/// The interface TapiController.IConferee contains all possible methods 
/// which could be invoked for a TapiController.AcdCall when added to a
/// TapiController.AcdCall TapiController.AcdConference
/// </summary>
public interface IConferee
{
    /// <summary>
    /// A unsigned integer identifying the conference.
    /// </summary>
    int ConferenceId { get; }
        
    /// <summary>
    /// Version and CSTAEvent.
    /// </summary>
    TransitInfo Info { get; }
}
