namespace AgentClient.Core.Enums
{
    public enum AcdCallStatus
    {
        /// <summary>
        /// Values 0 to 19 are status codes. Max is one past the last status code.
        /// </summary>
        ConnectedInbound    = 0,
        ConnectedOutbound   = 1,
        NoConnectInbound    = 2,
        NoConnectOutbound   = 3,
        MailInbound         = 4,
        MailOutbound        = 5,
        DataSet             = 6,
        Chat                = 7,
        Whatsapp            = 8,
        SmsInbound          = 9,
        SmsOutbound         = 10,
        FacebookInbound     = 11,
        FacebookOutbound    = 12,
        LetterInbound       = 13,
        LetterOutbound      = 14,
        FaxInbound          = 15,
        FaxOutbound         = 16,
        TwitterInbound      = 17,
        TwitterOutbound     = 18,
        InterimReply        = 19,

        /// <summary>
        /// Max is a bound, not a status. A new status takes the value 20, and Max must then move to
        /// 21.
        /// </summary>
        Max = 20
    }
}
