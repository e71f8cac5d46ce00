/*
 * Gathers the results for one guideline, one ElementResult per element id, for
 * GuidelineController.UpdateGuidelineResult to send. Adding a result for an id already present
 * replaces it, so the last one wins.
 */
using System.Collections.Generic;

namespace AgentClient.Core.Guideline
{
    public class GuidelineResult
    {
        private readonly int guideLineId;

        private readonly Dictionary<int, ElementResult> elementResults;

        public GuidelineResult(int guideLineId)
        {
            this.guideLineId = guideLineId;
            elementResults = new Dictionary<int, ElementResult>();
        }

        public int GuideLineId
        {
            get { return guideLineId; }
        }

        public void Add(ElementResult resultValue)
        {
            if (resultValue != null)
                elementResults[resultValue.ElementId] = resultValue;
        }

        public void AddRange(IEnumerable<ElementResult> resultValues)
        {
            if (resultValues == null) return;
            foreach (ElementResult resultValue in resultValues)
                elementResults[resultValue.ElementId] = resultValue;
        }

        public IList<ElementResult> ElementResults
        {
            // Returns a new list, so callers cannot change the dictionary; the order is whatever
            // the dictionary enumerates, with no sorting.
            get { return new List<ElementResult>(elementResults.Values); }
        }

        public GuidelineResult Clone()
        {
            var clone = new GuidelineResult(guideLineId);
            // Each element result is cloned too, so the copy shares no ElementResult or value
            // objects with this one.
            foreach (ElementResult resultValue in ElementResults)
                clone.Add(resultValue.Clone());
            return clone;
        }

        public bool TryGetElementResult(int id, out ElementResult elementResult)
        {
            return elementResults.TryGetValue(id, out elementResult);
        }
    }
}
