/*
 * Turns DataItems records into guideline summaries and a configuration.
 * CreateGuidelineConfiguration reads two flags at positions 0 and 1 and the summary list at
 * position 2. CreateList passes each record through Create, drops records that fail to parse and
 * logs those with id 0. The callers supply the positions of id, name and topicality.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Communication;
using Logger = AgentClient.CrossCutting.Logger.Logger;

namespace AgentClient.Core.Guideline
{
  public static class GuidelineInfoFactory
  {
    public static GuidelineConfiguration CreateGuidelineConfiguration(DataItems detailItems, int positionId, int positionTopicality, int positionName)
    {
      // Expects at least three items: two flags, then the list of summary records.
      bool featured = detailItems[0].GetBool();
      bool previewFeatured = detailItems[1].GetBool();

      // The third item is enumerated as a sequence of DataItems, one per guideline record.
      return new GuidelineConfiguration(featured, previewFeatured, CreateList(detailItems[2], positionId, positionTopicality, positionName));
    }

    public static IList<GuidelineInfo> CreateList(IEnumerable<DataItems> dataItems, int positionId, int positionTopicality, int positionName)
    {
      List<GuidelineInfo> guidelinesValues = new List<GuidelineInfo>();
      foreach (DataItems item in dataItems)
      {
        GuidelineInfo createdGuidelineInfo = Create(item, positionId, positionTopicality, positionName);
        try
        {
          // Create returns null for empty or unparseable records, and these are skipped without
          // logging.
          if (createdGuidelineInfo != null)
          {
            // An id of 0 is treated as invalid, so the record is logged and left out.
            if ( createdGuidelineInfo.GuidelineId !=0 )
              guidelinesValues.Add(createdGuidelineInfo);
            else
              Logger.Warn("GuidelineSummary with id=0 (Data='{0}') on position {1}", item.LayerValue, item.PositionTag);
          }
        }
        catch (Exception ex)
        {

          Logger.ErrorException(ex, null);
        }
      }
      return guidelinesValues;
    }

    public static GuidelineInfo Create(DataItems dataItems, int positionId, int positionTopicality, int positionName)
    {
      try
      {
        if (dataItems.IsEmpty) return null;

        int id = dataItems[positionId].GetInt();
        string name = dataItems[positionName].GetString();
        DateTime topicality = dataItems[positionTopicality].GetDateTime();

        int prio = 0;
        // Priority always comes from fixed index 3 rather than a caller-given position, and only
        // when the record has at least four items; otherwise it is 0.
        if(dataItems.Count >= 4)
          prio = dataItems[3].GetInt();

        return new GuidelineInfo(id, name, topicality, prio);
      }
      catch
      {
        return null;
      }
    }
  }
}
