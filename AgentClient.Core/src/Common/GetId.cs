/*
 * Parameterless callback that returns an integer id on demand.
 */
namespace AgentClient.Core.Common
{
    public delegate int GetId();
}
