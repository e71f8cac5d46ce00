/*
 * Contract for a guideline source: it lists guideline infos, returns or reloads a guideline by id,
 * stores a call's guideline result, and raises events on updates and on configuration changes.
 */
using System.Collections.Generic;

namespace AgentClient.Core.Guideline;

public interface IGuidelineController {
    event GuidelineEventHandler           GuidelineUpdated;
    event GuidelineConfigurationHandler   GuidelineConfigurationChanged;
    IEnumerable<GuidelineInfo>               GuidelineInfos { get; }
    Guideline GetGuideline(int guidelineId);
    void ReloadGuideline(int guidelineId);
    void UpdateGuidelineResult(IGuidedCall call,GuidelineResult guidelineResult);
    bool PreviewFeatured { get; }
    bool GuidelineSaveNotBeforeComplete { get; }
}
