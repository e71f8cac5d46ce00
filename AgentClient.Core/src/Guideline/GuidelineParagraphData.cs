/*
 * Paragraph element data: the base gets empty text, not required and the Paragraph type; only a
 * maximum number of visible lines is kept.
 */
using AgentClient.Core.Enums;

namespace AgentClient.Core.Guideline
{
    public class GuidelineParagraphData : ElementData
    {
        private readonly int maxVisibleLines;

        public GuidelineParagraphData(int maxVisibleLines, int id)
            : base(id, string.Empty, false, PageElementTypes.Paragraph)
        {
            this.maxVisibleLines = maxVisibleLines;
        }

        public int MaxVisibleLines
        {
            get { return maxVisibleLines; }
        }
    }
}
