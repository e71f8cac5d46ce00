/*
 * Element holding a list of links, typed LinkList; the list is stored by reference and exposed
 * only as IEnumerable.
 */
using System.Collections.Generic;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Guideline
{
  public class LinkListElementData : ElementData
  {
    private readonly IList<Link> links;

    public LinkListElementData(int id, string description, bool isMandatory, IList<Link> links)
      : base(id, description, isMandatory, PageElementTypes.LinkList)
    {
      this.links = links;
    }

    public IEnumerable<Link> Links { get { return links; } }
  }
}
