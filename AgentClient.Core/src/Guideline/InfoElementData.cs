/*
 * Read-only text element that is never mandatory and is always typed as InfoText.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Guideline
{
  public class InfoElementData : ElementData
  {
    public InfoElementData(int id, string description)
      : base(id, description, false, PageElementTypes.InfoText)
    {
    }
  }

}
