/*
 * Reserves room in a guideline form for a paragraph, using an auto-sizing label whose text is only
 * line breaks, as many as MaxVisibleLines. It implements the formatted result contract as an inert
 * element: it has no result, is read-only and never mandatory, and always reports a value and a
 * valid value with an empty format description.
 */
using System;
using System.Windows.Forms;
using AgentClient.Core.Guideline;

namespace AgentClient.App.Controls.GuidelineControls
{
    internal class ParagraphElement : Label, IElementFormatedResultControl
    {
        private readonly GuidelineParagraphData elementData;

        internal ParagraphElement(GuidelineParagraphData elementData)
        {
            this.elementData = elementData;
            InitializeControl();
        }

        private void InitializeControl()
        {
            AutoSize = true;
            Text = string.Empty;
            // For MaxVisibleLines 3 the text becomes three newlines, so the label's height grows
            // with the count; zero or less leaves the text empty.
            for(int i = 0; i < elementData.MaxVisibleLines; i ++)
                Text = Text + Environment.NewLine;
        }

        /// <summary>
        /// Starting with an empty handler means the event is never null; nothing in this class
        /// raises it.
        /// </summary>
        public event EventHandler ResultChanged = (a, c) => {};

        public ElementResult ElementResult
        {
            get { return null; }
            set { }
        }

        public void ResetResult()
        {
        }

        public bool HasValue
        {
            get { return true; }
        }

        public bool IsMandatory
        {
            get { return false; }
        }

        public bool Readonly
        {
            get { return true; }
        }

        public Control Control
        {
            get { return this; }
        }

        public bool HasValidValue
        {
            get { return true; }
        }

        public string FormatDescription
        {
            get { return string.Empty; }
        }
    }
}
