namespace AgentClient.Core.Enums;

/// <summary>
/// Richtung des aktuelllen Drag&amp;Drop-VOrganges.
/// </summary>
public enum SBoxType
{
    /// <summary>
    /// Es wird etwas in die SBox hinein gezogen.
    /// </summary>
    In,

    /// <summary>
    /// Es wird etwas aus der SBox heraus gezogen.
    /// </summary>
    Out
}
