namespace AgentClient.Core.Ums
{
    using AgentClient.Core.Enums;

    /// <summary>
    /// A postal address read field by field.
    /// </summary>
    public interface ILetterAddress
    {
        string GetField(LetterAddressFields letterAddressFields);
    }
}
