/*
 * Email address roles: To is 0, From 1, Cc 2.
 */
namespace AgentClient.Core.Enums
{
    public enum EMailAddressType
    {
        ToAddress = 0,
        FromAddress = 1,
        CcAddress = 2
    }
}
