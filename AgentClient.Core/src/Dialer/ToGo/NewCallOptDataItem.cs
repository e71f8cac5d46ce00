/*
 * A non-fixed data value of a call, built either with a position or with an optional-field id.
 * Each constructor sets only one of the two and leaves the other at 0.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo
{
  public class NewCallOptDataItem : NewCallDataItem
  {
    private readonly int position;
    private readonly int optFieldId;

    public NewCallOptDataItem(int position, string value)
      : base(value)
    {
      this.position = position;
    }

    public NewCallOptDataItem(string value, int optFieldId)
      : base(value)
    {
      this.optFieldId = optFieldId;
    }

    public int OptFieldId
    {
      get { return optFieldId; }
    }

    public int Position
    {
      get { return position; }
    }
  }
}
