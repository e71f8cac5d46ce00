/*
 * Id, name and topicality time that describe one guideline.
 */
using System;

namespace AgentClient.Core.Guideline;

public interface IGuidelineInfo
{
    int GuidelineId { get; }
    DateTime Topicality { get; }
    string GuidelineName { get; }
}
