/*
 * Holds the two feature flags and the available guideline summaries keyed by guideline id, handing
 * out copies of the summary list.
 */
using System.Collections.Generic;

namespace AgentClient.Core.Guideline
{
  public class GuidelineConfiguration
  {
    private readonly Dictionary<int, GuidelineInfo> guidelineInfos;

    public GuidelineConfiguration()
    {
      Featured = false;
      PreviewFeatured = false;
      guidelineInfos = new Dictionary<int, GuidelineInfo>();
    }

    public GuidelineConfiguration(bool featured, bool previewFeatured, IEnumerable<GuidelineInfo> guidelineInfos)
    {
      Featured = featured;
      PreviewFeatured = previewFeatured;
      this.guidelineInfos = new Dictionary<int, GuidelineInfo>();
      foreach (GuidelineInfo guidelineInfo in guidelineInfos)
        this.guidelineInfos.Add(guidelineInfo.GuidelineId, guidelineInfo);
    }

    public bool Featured { get; protected set; }
    public bool PreviewFeatured { get; protected set; }
    public int Count { get { return guidelineInfos != null ? guidelineInfos.Count : 0; } }

    public GuidelineInfo GetGuidelineInfo(int guidlineId)
    {
      try
      {
        // An unknown id raises KeyNotFoundException, which is caught so the method returns null.
        return guidelineInfos[guidlineId];
      }
      catch (System.Exception)
      {
        return null;
      }
    }

    /// <summary>
    /// Each call returns a new list, so changes to it do not reach this configuration.
    /// </summary>
    public IList<GuidelineInfo> GuidelineInfos { get { return new List<GuidelineInfo> (guidelineInfos.Values);} }
  }
}
