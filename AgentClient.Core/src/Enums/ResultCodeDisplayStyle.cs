namespace AgentClient.Core.Enums;

/// <summary>
/// Options for the user to choose
/// how the result codes will be 
/// displayed in his list.
/// </summary>
public enum ResultCodeDisplayStyle
{
    /// <summary>
    /// Normal is 0 and is used when no style has been chosen.
    /// </summary>
    Normal,
    Code,
    Description
}
