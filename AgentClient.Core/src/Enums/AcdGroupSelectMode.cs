/*
 * Group selection: off (0), manual (1) or automatic (2).
 */
namespace AgentClient.Core.Enums
{
    public enum AcdGroupSelectMode
    {
        Disabled = 0,
        Manually = 1,
        Automatic = 2
    }
}
