/*
 * Holds one guideline's pages keyed by page id and checks a filled-in result against them.
 * CheckResult starts at the first page in GuidelinePageDataList and checks every element of that
 * page against the result. It then moves either to the page named by the option chosen on the
 * page's decision element or to the page's fixed NextPageId. The walk ends when no page has that
 * id. The first page that fails makes the whole result invalid.
 */
using System.Collections.Generic;

namespace AgentClient.Core.Guideline
{
  public class Guideline : IGuidelineInfo
  {
    private readonly int id;
		private readonly string name;
    private readonly System.DateTime topicality;
    private readonly Dictionary<int, GuidelinePageData> guidelinePageDataCollection;

    public Guideline(IGuidelineInfo guidelineInfo, IEnumerable<GuidelinePageData> guidelinePages)
    {
			id = guidelineInfo.GuidelineId;
			name = guidelineInfo.GuidelineName;
      topicality = guidelineInfo.Topicality;

      guidelinePageDataCollection = new Dictionary<int, GuidelinePageData>();
      // Dictionary.Add throws ArgumentException if two pages share an id.
      foreach (GuidelinePageData pageData in guidelinePages)
        guidelinePageDataCollection.Add(pageData.Id, pageData);
    }

    public IList<GuidelinePageData> GuidelinePageDataList
    {
      // Each call builds a new list in dictionary enumeration order, and CheckResult uses its
      // first entry as the start page.
      get { return new List<GuidelinePageData>(guidelinePageDataCollection.Values); }
    }

    public GuidelinePageData GetGuidelinePageData(int pageId)
    {
      try
      {
        // An unknown id yields null, which ends the page walk in CheckResult.
        return guidelinePageDataCollection.ContainsKey(pageId) ? guidelinePageDataCollection[pageId] : null;
      }
      catch (System.Exception)
      {
        return null;
      }
    }
    
		public string GuidelineName
		{
			get { return name; }
		}

		public int GuidelineId
		{
			get { return id; }
		}

    public System.DateTime Topicality
    {
      get { return topicality; }
    }

    public bool CheckResult(GuidelineResult guidelineResult)
		{
			return CheckResult(this,guidelineResult);
		}

		public static bool CheckResult(Guideline guideline, GuidelineResult guidelineResult)
    {
      // A guideline without pages or a missing result counts as valid.
      if (guideline.GuidelinePageDataList.Count == 0
        || guidelineResult == null)
        return true;

      GuidelinePageData pageData = guideline.GuidelinePageDataList[0];
      do
      {
        if ( !CheckPageData(pageData, guidelineResult))
          return false;

        pageData = GetNextPageData(pageData, guidelineResult, guideline);
      }
      while (pageData != null);

      return true;
    }

		private static GuidelinePageData GetNextPageData(GuidelinePageData pageData, GuidelineResult guidelineResult, Guideline guideline)
		{
		  MultiChoiceElementData decisionElementData = pageData.DecisionElement;
      // A page without a decision element always continues to its own NextPageId.
      if ( decisionElementData == null)
        return guideline.GetGuidelinePageData(pageData.NextPageId);

      ElementResult elementResult;
      if (guidelineResult.TryGetElementResult(decisionElementData.Id, out elementResult))
      {
        // An answered decision element with no values is an error, not a failed check.
        if (elementResult.ResultValues.Count == 0)
          throw new System.ArgumentException("DecisionElement dosn't contains a value!");

        // Only the first value's OptionId chooses the branch; an OptionId that matches no option
        // gives null here, and reading NextPageId then throws NullReferenceException.
        ElementOption selectedOption = decisionElementData.GetElementOption(elementResult.ResultValues[0].OptionId);
        return guideline.GetGuidelinePageData(selectedOption.NextPageId);
      }

      // An unanswered decision element falls back to the page's NextPageId.
      return guideline.GetGuidelinePageData(pageData.NextPageId);
		}

    private static bool CheckPageData(GuidelinePageData nextPageData, GuidelineResult guidelineResult)
    {
      foreach (ElementData elementData in nextPageData.Elements)
      {
        // The static object.Equals returns false when the page has no decision element, and
        // otherwise compares ids through ElementData.Equals.
        bool isDecisionElement = Equals(nextPageData.DecisionElement, elementData);

        ElementResult elementResult;
        if (guidelineResult.TryGetElementResult(elementData.Id, out elementResult))
        {
          TextBoxElementData textBoxElementData = elementData as TextBoxElementData;
          if( textBoxElementData !=null)          
          {
            // A text box answer must pass its validator even when the element is optional.
            if (!textBoxElementData.CheckValue(elementResult.TextValue))
            return false;
          }

          // Empty text fails only for mandatory or decision elements.
          if (string.IsNullOrEmpty(elementResult.TextValue) 
            && (elementData.IsMandatory
            || isDecisionElement))
            return false;
        }
        else
        {
          // A missing answer fails only for mandatory or decision elements.
          if (elementData.IsMandatory 
            || isDecisionElement)
            return false;
        }
      }
      return true;
    }

		public override string ToString()
		{
			return string.Format("Guideline {0} (Id={1})", name, id);
		}
  }
}
