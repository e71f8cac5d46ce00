/*
 * Inbound channels as bits; Transaction is Call + Mail + DataSetProcessing, which is 1 + 2 + 64 =
 * 67.
 */
namespace AgentClient.Core.Enums;

public enum UmsInboundChannels
{
    Call = 1,
    Mail = 2,
    Fax = 4,
    VoiceMail = 8,
    Document = 16,
    Sms = 32,
    DataSetProcessing = 64,

    Transaction = Call + Mail + DataSetProcessing,
    Chat = 128,
    Voice = 256,
    WebChat = 512,
    WebForm = 1024
}
