namespace AgentClient.Core.Enums;

public enum QualifyEmailCategory
{
    /// <summary>
    /// External answer to a outgoing email
    /// </summary>
    Extern=0,

    /// <summary>
    /// Internal answer to a outgoing email
    /// </summary>
    Intern=1 
}
