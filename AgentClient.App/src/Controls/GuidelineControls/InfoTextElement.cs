/*
 * Stands for a guideline element that shows text and takes no input. It returns a null result,
 * always reports a value, is never mandatory and is read-only, so GuidelinePage skips it in
 * validation and drops it from page results.
 */
using System;
using System.Windows.Forms;
using AgentClient.Core.Guideline;

namespace AgentClient.App.Controls.GuidelineControls
{
    internal class  InfoTextElement : Control, IElementResultControl
    {
        #region IElementResultControl members
        public ElementResult ElementResult
        {
            get
            {
                return null;
            }

            set
            { }
        }

        public void ResetResult ()
        { }

        public bool HasValue
        {
            get
            {
                return true;
            }
        }

        public bool IsMandatory
        {
            get
            {
                return false;
            }
        }

        public  Control Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// The empty delegate keeps the event non-null; nothing in this class raises it.
        /// </summary>
        public event EventHandler ResultChanged = delegate { };

        public bool Readonly => true;

        #endregion
    }
}
