/*
 * Numeric status codes for ACD contacts by channel and direction, plus transfer, parking and UMS
 * workflow states; explicit values keep each code fixed whatever the member order.
 */
namespace AgentClient.Core.Enums
{
    public enum AcdCallStatus
    {
        /// <summary>
        /// Inbound and outbound variants mostly come in pairs, inbound first; DataSet, Chat,
        /// Whatsapp and InterimReply have no paired variant.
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
        /// Max is a bound of the status codes 0 to 19, not a status. The values after it keep their
        /// own numbers from 21 on.
        /// </summary>
        Max = 20,
        /// <summary>
        /// Values from 21 upward lie above Max, so a check of code &lt; Max excludes them.
        /// </summary>
        AcdCallFromMemo = 21,
        AcdCbRinging = 22,
        AcdPickup = 23,
        AssistedTransfer = 24,
        BlindTransfer = 25,
        ConferencingTransfer = 26,
        InboundEmailComplete = 27,
        OutboundEmailComplete = 28,
        Parked = 29,
        Transfered = 30,
        UmsFolder = 31,
        UmsFolderIn = 32,
        UmsOutbound = 33,
        UmsReceiver = 34,
        UmsSender = 35,
        Workitem = 36
    }
}
