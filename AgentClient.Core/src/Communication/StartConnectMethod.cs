/*
 * Takes no arguments and returns a bool when invoked to start connecting.
 */
namespace AgentClient.Core.Communication
{
    public delegate bool StartConnectMethod();
}
