/*
 * Audit data kinds, URL or text; MAX equals 3, the count of entries before it.
 */
namespace AgentClient.Core.Common.AuditTrail
{
    public enum DataType
    {
        None,
        Url,
        Text,

        MAX,
    }
}
