namespace AgentClient.Core.Ums.UmsChannels
{
    /// <summary>
    /// The channels a message job can send on; the server sends them as these numbers.
    /// </summary>
    public enum UmsChannelKind
    {
        Nothing = 0,
        Email = 1,
        Fax = 2,
        Sms = 3,
        Voice = 4,
        Letter = 5,

        /// <summary>
        /// No channel could be read; the same as Nothing.
        /// </summary>
        Undefined = Nothing
    }
}
