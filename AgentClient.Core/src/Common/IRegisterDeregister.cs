/*
 * Paired hooks that attach and detach message handlers and event handlers separately.
 */
namespace AgentClient.Core.Common
{
    public interface IRegisterDeregister
    {
        void RegisterMessageHandler();
        void DeregisterMessageHandler();

        void RegisterEventHandler();
        void DeregisterEventHandler();
    }
}
