/*
 * Shows a guideline single-choice element as a column of radio buttons, one per option, and serves
 * both as a result control and as a decision element that exposes the selected option. WinForms
 * makes radio buttons in the same panel mutually exclusive, so at most one is checked. Each
 * CheckedChanged raises SelectedOptionChanged and then ResultChanged. The ElementResult getter
 * returns the checked option; the setter clears all buttons, checks the one named by the first
 * result value and then raises ResultChanged once more.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AgentClient.Core.Guideline;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.Helper;

namespace AgentClient.App.Controls.GuidelineControls
{
    internal sealed class MultiRadioButton : TableLayoutPanel, IElementResultCodeControl, IDecisionElement
    {
        private readonly MultiChoiceElementData elementData;
        private readonly Dictionary<int, RadioButton> radioButtons;

        internal MultiRadioButton(MultiChoiceElementData elementData, Font font)
        {
            this.elementData = elementData;
            radioButtons = new Dictionary<int, RadioButton>();
            AutoSize = true;
            ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Font = font;
            foreach (ElementOption elementOption in elementData.Options)
            {
                var radioButton = new RadioButton();
                radioButton.Margin = new Padding(10, 0, 10, 0);
                radioButton.AutoSize = true;
                radioButton.Text = elementOption.Text;
                if (!string.IsNullOrEmpty(elementOption.ToolTip))
                {
                    var tt = new ToolTip();
                    radioButton.Image = ImageHelper.ResizeImage(Properties.Resources.CallUmsInfo_Size16, 12, 12);
                    radioButton.TextImageRelation = TextImageRelation.TextBeforeImage;
                    radioButton.Padding = new Padding(0, 2, 0, 0);
                    radioButton.ImageAlign = ContentAlignment.TopLeft;
                    tt.SetToolTip(radioButton, elementOption.ToolTip);
                }
                radioButton.Tag = elementOption;
                radioButton.CheckedChanged += HandleRadioButtonCheckedChanged;
                radioButton.Font = font;
                radioButton.Dock = DockStyle.Fill;
                // TabStop lets the keyboard tab into the group.
                radioButton.TabStop = true;

                AddCheckBox(elementOption.Id, radioButton);
            }
        }

        public event EventHandler SelectedOptionChanged;
        public event EventHandler ResultChanged;

        /// <summary>
        /// WinForms raises CheckedChanged on both the button losing the check and the one gaining
        /// it, so switching from option A to option B fires each event twice.
        /// </summary>
        private void HandleRadioButtonCheckedChanged(object sender, EventArgs args)
        {
            InvokeSelectedOptionChanged();
            InvokeResultChanged();
        }

        /// <summary>
        /// Exceptions thrown by SelectedOptionChanged handlers are logged and swallowed, so
        /// ResultChanged still follows; ResultChanged handlers get no such guard.
        /// </summary>
        private void InvokeSelectedOptionChanged()
        {
            try
            {
                if (SelectedOptionChanged != null)
                    SelectedOptionChanged(this, EventArgs.Empty);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void AddCheckBox(int optionId, RadioButton radioButton)
        {
            // Dictionary.Add throws on a duplicate option id, which aborts construction.
            radioButtons.Add(optionId, radioButton);
            RowStyles.Add(new RowStyle(SizeType.AutoSize));
            Controls.Add(radioButton);
        }

        /// <summary>
        /// Returns the option tagged on the first checked button, or null when nothing is selected.
        /// </summary>
        public ElementOption SelectedElementOption
        {
            get
            {
                foreach (RadioButton radioButton in radioButtons.Values)
                {
                    if (radioButton.Checked)
                        return radioButton.Tag as ElementOption;
                }
                return null;
            }
        }

        public ElementResult ElementResult
        {
            get
            {
                // Builds a result holding only the checked option and returns at once; null means
                // no selection.
                var result = new ElementResult(elementData.Id);
                foreach (RadioButton radioButton in radioButtons.Values)
                {
                    if (!radioButton.Checked) continue;
                    var option = radioButton.Tag as ElementOption;
                    result.Add(new ElementResultValue(option));
                    return result;
                }
                return null;
            }
            set
            {
                try
                {
                    ResetResult();
                    // Only the first result value is used, since only one button can be checked;
                    // an empty list leaves every button cleared.
                    if (value.ResultValues.Count > 0)
                    {
                        ElementResultValue resultValue = value.ResultValues[0];
                        // The indexer throws for an unknown option id, and the catch then leaves
                        // every button unchecked; a null value ends there the same way.
                        radioButtons[resultValue.OptionId].Checked = true;
                    }

                    InvokeResultChanged();
                }
                catch
                {
                    ResetResult();
                }
            }
        }

        public void ResetResult()
        {
            foreach (RadioButton radioButton in radioButtons.Values)
                radioButton.Checked = false;
        }

        public bool HasValue
        {
            get
            {
                foreach (RadioButton radioButton in radioButtons.Values)
                {
                    if (radioButton.Checked)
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

        public bool CheckForElementData(int id)
        {
            // True when at least one option has the id.
            return elementData.Options.Count(x => x.Id == id) > 0;
        }
    }
}
