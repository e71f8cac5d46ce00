namespace AgentClient.CrossCutting.Helper
{
    /// <summary>
    /// Named by an alias in the view profiles; none of its members is called yet.
    /// </summary>
    public static class SystemHelper
    {
    }
}
