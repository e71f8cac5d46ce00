using System.Collections.Generic;

namespace AgentClient.Core.Guideline;

/// <summary>
/// A guidelinefunction invocted by highlevelmessage 
/// have to implement this interface
/// </summary>
public interface IGuidedCall
{
    /// <summary>
    /// GuidelineSaved is settable so callers can record that the result has been stored.
    /// </summary>
    int Node { get; }
    int CallId { get; }
    int AutoGuidelineId { get; }
    IList<GuidelineInfo> AvailableGuidlineInfos { get; }
    bool GuidelineSaved { get; set; }
}
