namespace AgentClient.Core.Ums
{
    /// <summary>
    /// The channel of a transaction, named as the server writes it (matched ignoring case).
    /// </summary>
    public enum EmsChannelSimpleType
    {
        none,
        mail,
        newmail,
        fax,
        sms,
        letter,
        chat,
        whatsapp,
        facebook,
        twitter,
        dataset,
        WebMessagingInbound,
        WebMessagingOutbound,
        Case,
        FTP,
        Internal,
        iPrint
    }
}
