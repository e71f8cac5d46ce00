namespace AgentClient.Core.ViewProfiles
{
    /// <summary>
    /// The events a tab of a view profile opens for, named as the layout's ViewEvent elements write them
    /// (read ignoring case).
    /// </summary>
    public enum ViewEventTypes
    {
        call,
        chat,
        dataset,
        mail,
        whatsapp,
        startup
    }
}
