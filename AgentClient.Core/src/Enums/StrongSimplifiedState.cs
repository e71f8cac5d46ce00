namespace AgentClient.Core.Enums;

/// <summary>
/// Represents lightly simplified <code>SimplifiedStateValues</code> supplied to Custom methods - e.g. scoreboard
/// </summary>
public enum StrongSimplifiedState
{
    /// <summary>
    /// The state is not known yet.
    /// </summary>
    Unknown = -1,

    /// <summary>
    /// 
    /// If the function WrapUpWithAcw is used, a Call state will represent an ACW state.
    /// 
    /// </summary>
    Offline,
    /// <summary>
    /// Declaration order from offline to wrap-up; values follow that order starting at 0.
    /// </summary>
    NoCall,
    PreparingCall,
    Call,
    WrapUp,
}
