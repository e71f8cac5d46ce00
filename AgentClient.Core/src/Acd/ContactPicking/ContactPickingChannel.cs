/*
 * Contact channels. MAX equals 11, the count of entries before it, and ChannelAll comes after MAX.
 */
namespace AgentClient.Core.Acd.ContactPicking
{
    public enum ContactPickingChannel
    {
        Unknown,
        Call,
        Mail,
        Fax,
        VoiceMail,
        FTP,
        Document,
        SMS,
        Dataset,
        Chat,
        WhatsApp,

        MAX,
        ChannelAll
    }
}
