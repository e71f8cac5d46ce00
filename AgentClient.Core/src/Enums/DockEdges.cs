/*
 * Docking edge, with NotSet as 0 and the four sides as 1 to 4.
 */
namespace AgentClient.Core.Enums
{
    public enum DockEdges
    {
        NotSet = 0,
        Left = 1,
        Top = 2,
        Right = 3,
        Bottom = 4
    }
}
