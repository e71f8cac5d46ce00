/*
 * Read-only guideline summary with id, name, topicality date and priority; ToString returns the
 * name.
 */
using System;

namespace AgentClient.Core.Guideline
{
  public class GuidelineInfo : IGuidelineInfo
  {
    private readonly int id;
    private readonly DateTime topicality;
    private readonly int prio;
    private readonly string name = string.Empty;

    public GuidelineInfo(int id, string name, DateTime topicality, int prio)
    {
      this.id = id;
      this.name = name;
      this.topicality = topicality;
      this.prio = prio;
    }

    /// <summary>
    /// Copies id, name and topicality from any IGuidelineInfo and sets the priority to 0.
    /// </summary>
    public GuidelineInfo(IGuidelineInfo guideline)
    {
      id = guideline.GuidelineId;
      name = guideline.GuidelineName;
      topicality = guideline.Topicality;
      prio = 0;
    }

    public int GuidelineId
    {
      get { return id; }
    }

    public DateTime Topicality
    {
      get { return topicality; }
    }

    public string GuidelineName
    {
      get { return name; }
    }

    public int Prio
    {
      get { return prio; }
    }

    public override string ToString()
    {
      return GuidelineName;
    }
  }
}
