/*
 * Kinds of audited client actions; None is zero and MAX equals 8, the count of entries before it.
 */
namespace AgentClient.Core.Common.AuditTrail
{
    public enum AuditType
    {
        None,
        HttpRequest,
        ShellExcecuteCall,
        Clipboard,
        CynonexApi,
        Textmodule,
        LogfileWritten,
        UseUrl,

        MAX
    }
}
