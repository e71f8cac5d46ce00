/*
 * Read-only description of one guideline page, built by GuidelineResponse.CreatePageData from one
 * page record. It holds the page's elements, an optional decision element taken from that same
 * element list, the id of the next page, the guideline-wide topicality and whether the compact
 * view applies.
 */
using System;
using System.Collections.Generic;

namespace AgentClient.Core.Guideline
{
    public class GuidelinePageData
    {
        private readonly int id;
        private readonly string name;
        private readonly string description;
        private readonly IList<ElementData> elements;
        /// <summary>
        /// Null when no multiple-choice element of the page has the decision id sent by the server.
        /// </summary>
        private readonly MultiChoiceElementData decisionElement;
        private readonly int nextPageId;
        private readonly DateTime topicality;
        /// <summary>
        /// True only when the record's design type is 2.
        /// </summary>
        private readonly bool smallView;

        public GuidelinePageData(int id, string name, string description, IList<ElementData> elements, MultiChoiceElementData decisionElement, int nextPageId, DateTime topicality, bool smallView)
        {
            this.id = id;
            this.topicality = topicality;
            this.nextPageId = nextPageId;
            this.decisionElement = decisionElement;
            this.elements = elements;
            this.description = description;
            this.name = name;
            this.smallView = smallView;
        }

        public bool SmallView
        {
            get { return smallView; }
        }

        public DateTime Topicality
        {
            get { return topicality; }
        }

        public int NextPageId
        {
            get { return nextPageId; }
        }

        public MultiChoiceElementData DecisionElement
        {
            get { return decisionElement; }
        }

        public IEnumerable<ElementData> Elements
        {
            get
            {
                // Returns the list passed to the constructor itself, not a copy.
                return elements;
            }
        }

        public string Description
        {
            get { return description; }
        }

        public string Name
        {
            get { return name; }
        }

        public int Id
        {
            get { return id; }
        }

        public override string ToString()
        {
            return string.Format("GuidelinePage {0} (Id={1})", name, id);
        }
    }
}
