/*
 * Script languages for a workflow: VBScript or Lua.
 */
namespace AgentClient.Core.Acd
{
    public enum WorkFlowMimeType
    {
        VBScript,
        LUA
    }
}
