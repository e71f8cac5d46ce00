/*
 * Choice element with a copied option list and an optional preselected option; the element type
 * comes from the caller. GetElementOption looks options up by id, and Guideline uses it to follow
 * a chosen option's next page.
 */
using System.Collections.Generic;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Guideline
{
	public class MultiChoiceElementData : ElementData
	{
    private readonly ElementOption preselectedOption;
		private readonly List<ElementOption> options;

    public MultiChoiceElementData(int id, string description, bool isMandatory, PageElementTypes elementType, int preselectedId, IEnumerable<ElementOption> options)
      : base(id, description,isMandatory, elementType)
		{

		  this.options = new List<ElementOption>(options);
			// A preselected id of 0 means no preselection, and PreselectedId then also reports 0.
			if (preselectedId == 0)
				return;

			// If several options share the preselected id, the last one wins; an id that matches
			// none leaves no preselection.
			foreach (ElementOption eo in options)
			{
        if ( eo.Id == preselectedId)
          preselectedOption = eo;
			}
		}

    public int PreselectedId
    {
      get { return preselectedOption != null ? preselectedOption.Id : 0; }
    }

	  public ElementOption PreselectedOption
    {
      get{return preselectedOption;}
    }

    public IEnumerable<ElementOption> Options
    {
      get { return options; }
    }

    public ElementOption GetElementOption(int optionId)
    {
      foreach (ElementOption eo in Options)
      {
        if ( eo.Id == optionId)
          return eo;
      }
      // Returns null for an unknown option id.
      return null;
    }
	}
}
