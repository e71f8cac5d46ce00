/*
 * Adds or removes single conferees, or ends the whole conference.
 */
namespace AgentClient.Core.TapiController;

public interface IConference
{
    void AddConferee(AcdCall conferee);
    void DeleteConferee(IConferee conferee);
    void DeleteConference();
}
