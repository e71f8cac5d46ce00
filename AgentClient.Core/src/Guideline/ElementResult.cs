/*
 * Collects the answers given for one guideline element, keyed by its element id, as a list of
 * ElementResultValue entries; GuidelineResult holds one of these per element. The first value
 * supplies TextValue and HasValue, callers only get copies of the list, and Clone copies each
 * value so the clone shares no entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AgentClient.Core.Guideline
{
    public class ElementResult
    {
        private readonly int elementId;
        private readonly List<ElementResultValue> resultValues;

        public ElementResult(int elementId)
        {
            this.elementId = elementId;
            resultValues = new List<ElementResultValue>();
        }

        public int ElementId
        {
            get { return elementId; }
        }

        public string TextValue
        {
            get { return resultValues.Count > 0 ? resultValues[0].Text : string.Empty; }
        }

        public bool HasValue
        {
            get { return resultValues.Count > 0 && ResultValues[0].HasValue; }
        }

        public void Add(ElementResultValue resultValue)
        {
            // Nulls and entries equal by value to one already held are dropped, so adding the same
            // option twice keeps only one.
            if (resultValue != null && !resultValues.Contains(resultValue))
                resultValues.Add(resultValue);
        }

        public IList<ElementResultValue> ResultValues
        {
            get { return new List<ElementResultValue>(resultValues); }
        }

        public ElementResult Clone()
        {
            var clone = new ElementResult(elementId);
            foreach (var resultValue in ResultValues)
                clone.Add(resultValue.Clone());
            return clone;
        }

        public override string ToString()
        {
            return string.Format("ElementResult Id={0}", elementId);
        }
    }
}
