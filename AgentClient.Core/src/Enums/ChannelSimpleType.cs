/*
 * Zero-based simple channel kinds, from mail through Facebook.
 */
namespace AgentClient.Core.Enums
{
    public enum ChannelSimpleType
    {
        Mail = 0,
        Fax = 1,
        Voicemail = 2,
        Ftp = 3,
        Sms = 4,
        Twitter = 5,
        Facebook = 6,
    }
}
