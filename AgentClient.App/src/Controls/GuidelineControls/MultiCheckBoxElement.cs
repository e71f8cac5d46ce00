/*
 * Shows a guideline multiple-choice element as a column of check boxes, one per option, and turns
 * the checked boxes into an ElementResult. The constructor builds one box per option and files it
 * in a dictionary keyed by option id. The ElementResult getter reads the checked boxes back
 * through the options kept in their Tag, and the setter clears every box and re-checks those whose
 * ids appear in the given result. Every check or uncheck raises ResultChanged, including those
 * made by the setter and by ResetResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AgentClient.Core.Guideline;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.Helper;
using System.Drawing;

namespace AgentClient.App.Controls.GuidelineControls
{
    internal sealed class MultiCheckBoxElement : TableLayoutPanel, IElementResultControl
    {
        /// <summary>
        /// Keyed by option id so the setter can find a box from a result value's OptionId.
        /// </summary>
        private readonly Dictionary<int, CheckBox> checkBoxes;
        private readonly MultiChoiceElementData elementData;

        internal MultiCheckBoxElement(MultiChoiceElementData elementData, Font font)
        {
            this.elementData = elementData;
            checkBoxes = new Dictionary<int, CheckBox>();
            AutoSize = true;
            ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Font = font;
            foreach (ElementOption elementOption in elementData.Options)
            {
                var checkBox = new CheckBox();
                checkBox.Margin = new Padding(10, 0, 10, 0);
                checkBox.CheckedChanged += HandleCheckBoxCheckedChanged;
                checkBox.Text = elementOption.Text;
                // An option with a tool tip gets a 12 by 12 info icon placed after its text, and
                // the tip text shows on hover over the box.
                if (!string.IsNullOrEmpty(elementOption.ToolTip))
                {
                    var tt = new ToolTip();
                    checkBox.Image = ImageHelper.ResizeImage(Properties.Resources.CallUmsInfo_Size16, 12, 12);
                    checkBox.TextImageRelation = TextImageRelation.TextBeforeImage;
                    checkBox.ImageAlign = ContentAlignment.TopLeft;
                    checkBox.Padding = new Padding(0, 2, 0, 0);
                    tt.SetToolTip(checkBox, elementOption.ToolTip);
                }
                checkBox.AutoEllipsis = true;
                // The option is kept in Tag so the getter can build result values from it.
                checkBox.Tag = elementOption;
                checkBox.Font = font;
                checkBox.Dock = DockStyle.Fill;
                AddCheckBox(elementOption.Id, checkBox);
            }

        }

        public event EventHandler ResultChanged;

        private void HandleCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            InvokeResultChanged();
        }

        private void AddCheckBox(int optionId, CheckBox checkBox)
        {
            // Dictionary.Add throws on a duplicate option id, which aborts construction.
            checkBoxes.Add(optionId, checkBox);
            // Every row gets the same 100 percent style, so any spare height is shared equally
            // among the rows.
            RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            Controls.Add(checkBox);
        }

        public ElementResult ElementResult
        {
            get
            {
                // Returns null rather than an empty result when no box is checked.
                if (!HasValue) return null;

                var result = new ElementResult(elementData.Id);
                foreach (CheckBox checkBox in checkBoxes.Values)
                {
                    if (!checkBox.Checked) continue;

                    var option = checkBox.Tag as ElementOption;
                    if (option != null)
                        result.Add(new ElementResultValue(option));
                }
                return result;
            }
            set
            {
                try
                {
                    // Clearing first makes the given result replace the current checks instead of
                    // merging with them; ids with no matching box are skipped.
                    ResetResult();
                    foreach (ElementResultValue resultValue in value.ResultValues)
                    {
                        CheckBox checkBox;
                        if (checkBoxes.TryGetValue(resultValue.OptionId, out checkBox))
                            checkBox.Checked = true;
                    }
                }
                catch (Exception exception)
                {
                    // A null value or any other failure is logged and leaves every box unchecked.
                    Logger.ErrorException(exception);
                    ResetResult();
                }
            }
        }

        public void ResetResult()
        {
            foreach (CheckBox checkBox in checkBoxes.Values)
                checkBox.Checked = false;
        }

        public bool HasValue
        {
            get
            {
                foreach (CheckBox checkBox in checkBoxes.Values)
                {
                    if (checkBox.Checked)
                        return true;
                }
                return false;
            }
        }

        public bool IsMandatory
        {
            get { return elementData.IsMandatory; }
        }

        public Control Control
        {
            get { return this; }
        }

        private void InvokeResultChanged()
        {
            if (ResultChanged != null)
                ResultChanged(this, EventArgs.Empty);
        }

        public bool Readonly
        {
            get { return false; }
        }
    }
}
