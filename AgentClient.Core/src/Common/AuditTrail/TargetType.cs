namespace AgentClient.Core.Common.AuditTrail
{
  // => in Postgres entry "target_type {" in postgres-listener.conf anpassen!!!
  public enum TargetType
    {
        None,
        HttpRequest,
        Clipboard,
        CynonexApi,
        Textmodule,
        ShellExecute,
        LogfileWritten,

        MAX,
    }
}
