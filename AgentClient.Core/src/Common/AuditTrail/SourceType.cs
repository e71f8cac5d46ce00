namespace AgentClient.Core.Common.AuditTrail
{
  // => in Postgres entry "source_type {" in postgres-listener.conf anpassen!!!
  public enum SourceType
    {
        None,

        MAX,
    }
}
