namespace AgentClient.Core.Ums
{
    /// <summary>
    /// Fills the placeholders of a message text.
    /// </summary>
    public interface IPlaceholderSubstitution
    {
        string Replace(string affectedText);
    }
}
