/*
 * Ids for C2C message headers; each response is its request plus one, and MAX is 5.
 */
namespace AgentClient.Core.Communication
{
    public enum C2CMessageHeaderMessageId
    {
        QueryUserStateRequest = 0x0001,	
        QueryUserStateResponse = 0x0002,	
        SendCallbackRequest = 0x0003,	
        SendCallbackResponse = 0x0004,	
        MAX = 0x00005
    }
}
