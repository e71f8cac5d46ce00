/*
 * Shows a guideline text input as a text box plus either a grey format description label or a
 * format icon whose tool tip holds the description, and maps the text to an ElementResult. Typing
 * is filtered key by key through the element's Validator. When the box loses focus, invalid
 * non-empty text is replaced with the validator's guessed correction. Every text change raises
 * ResultChanged, whether the text is typed, corrected, reset or set from a result. The description
 * comes from a custom text when one is given, otherwise from a localized caption chosen by the
 * element's format.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Common;
using AgentClient.Core.Guideline;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls.GuidelineControls
{
    internal sealed class TextBoxElement : TableLayoutPanel, IElementFormatedResultControl
    {
        private readonly TextBoxElementData elementData;
        private readonly TextBox textBox;
        private readonly Label formatDescriptionLabel;

        /// <summary>
        /// createFormatLabel picks the layout: true adds a second auto-size row for the label and
        /// keeps a 30 pixel right margin on the box; false adds a fixed 30 pixel second column for
        /// the icon and drops that margin.
        /// </summary>
        public TextBoxElement(TextBoxElementData elementData, Font font, bool createFormatLabel = true)
        {
            this.elementData = elementData;
            AutoSize = true;
            ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            RowStyles.Add(new RowStyle(SizeType.AutoSize));

            if (createFormatLabel)
                RowStyles.Add(new RowStyle(SizeType.AutoSize));
            else
                ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30));

            textBox = new TextBox();
            textBox.MaxLength = elementData.MaxLength;
            textBox.Font = font;
            textBox.Dock = DockStyle.Fill;
            textBox.Margin = new Padding(10, 1, 30, 0);
            if (!createFormatLabel) textBox.Margin = new Padding(10, 1, 0, 0);
            textBox.TextChanged += HandleTextChanged;
            textBox.KeyPress += HandleTextBoxKeyPress;
            textBox.LostFocus += HandleTextBoxLostFocus;

            // More than one visible row switches to a fixed-height multiline box; for three rows
            // and a font 15 pixels high the height is 3 * (15 + 1) + 10 = 58 pixels.
            if(elementData.VisibleRowCount > 1)
            {
                textBox.AutoSize = false;
                textBox.Multiline = true;
                textBox.Height = elementData.VisibleRowCount*(font.Height + 1) + 10;
                textBox.ScrollBars = ScrollBars.Vertical;
            }
            else
            {
                // A single-line box sizes itself to the font instead.
                textBox.AutoSize = true;
                textBox.Multiline = false;
            }

            Controls.Add(textBox);

            if (createFormatLabel)
            {
                formatDescriptionLabel = new Label();
                formatDescriptionLabel.Margin = new Padding(10, 0, 30, 1);
                formatDescriptionLabel.AutoSize = true;
                formatDescriptionLabel.AutoEllipsis = true;
                formatDescriptionLabel.Dock = DockStyle.Fill;
                formatDescriptionLabel.Text = CreateFormatDescription();
                formatDescriptionLabel.ForeColor = Color.DarkGray;
                formatDescriptionLabel.TextAlign = ContentAlignment.TopRight;
                Controls.Add(formatDescriptionLabel);
            }
            else
            {
                PictureBox pb = new PictureBox();
                pb.SizeMode = PictureBoxSizeMode.AutoSize;
                pb.Image = AgentClient.App.Properties.FormatSymbols.Text_Light;
                pb.Margin = new Padding(0,0,0,0);
                pb.Padding = new Padding(0, 1, 0, 0);

                ToolTip tt = new ToolTip();
                tt.SetToolTip(pb, CreateFormatDescription());
                // The icon is placed explicitly in column 1, row 0, next to the box.
                Controls.Add(pb, 1, 0);
            }
        }

        private void HandleTextBoxLostFocus(object sender, EventArgs args)
        {
            try
            {
                Validator validator = elementData.Validator;
                // Empty text is left alone even if the validator rejects it; assigning the guess
                // raises TextChanged and so ResultChanged.
                if (!validator.CheckValue(textBox.Text) && textBox.Text.Length > 0)
                    textBox.Text = validator.GuessCorrectValue(textBox.Text);
            }
            catch (Exception exception)
            {
                // Validator failures are logged and the text stays as typed.
                Logger.ErrorException(exception);
            }
        }

        private void HandleTextBoxKeyPress(object sender, KeyPressEventArgs args)
        {
            try
            {
                // Setting Handled drops the keystroke, so a character the validator disallows
                // never reaches the box; backspace is always let through so deleting still works.
                args.Handled = !(elementData.Validator.IsAllowedCharacter(args.KeyChar) || args.KeyChar == '\b');
            }
            catch (Exception exception)
            {
                // If the validator throws, Handled stays false and the character is accepted.
                Logger.ErrorException(exception);
            }
        }
        
        private void HandleTextChanged(object sender, EventArgs args)
        {
            InvokeResultChanged();
        }

        public ElementResult ElementResult
        {
            get
            {
                // Empty text yields null instead of an empty result; otherwise a single value
                // holds the whole text.
                if (!HasValue) return null;

                var result = new ElementResult(this.elementData.Id);
                result.Add(new ElementResultValue(textBox.Text));
                return result;
            }
            set
            {
                // Only the first result value is applied; an empty list keeps the current text.
                if (value.ResultValues.Count > 0)
                    textBox.Text = value.ResultValues[0].Text;
            }
        }

        public event EventHandler ResultChanged;

        public void ResetResult()
        {
            // Clearing text that was not empty raises TextChanged and thus ResultChanged.
            textBox.Text = string.Empty;
        }

        public bool HasValue
        {
            get { return textBox.Text != string.Empty; }
        }

        public bool IsMandatory
        {
            get { return elementData.IsMandatory; }
        }

        public bool HasValidValue
        {
            get
            {
                // Validity is asked of the element data, apart from the key and focus filters, so
                // text assigned through the ElementResult setter is checked here as well.
                return elementData.CheckValue(textBox.Text);
            }
        }

        public string FormatDescription
        {
            get
            {
                // In icon mode there is no label, so an empty string is returned even though the
                // tool tip carries a description.
                if (formatDescriptionLabel != null)
                    return formatDescriptionLabel.Text;
                else
                    return string.Empty;
            }
        }

        public Control Control
        {
            get
            {
                return this;
            }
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

        private string CreateFormatDescription()
        {
            // A non-empty custom description overrides the format-based text.
            if (elementData.CustomFormatDescription.Length > 0)
                return elementData.CustomFormatDescription;
            switch (elementData.Format)
            {
                case Core.Enums.TextStringFormat.FreeText:
                    // Captions that take a placeholder receive MaxLength, as here and for phone
                    // numbers and zip codes, so with MaxLength 50 the placeholder reads 50.
                    return string.Format(Core.Resources.Captions.TextBoxElement_CreateFormatDescription_Freitext__max___0__Zeichen_, elementData.MaxLength);
                case Core.Enums.TextStringFormat.Number:
                    return Core.Resources.Captions.TextBoxElement_CreateFormatDescription_Zahl;
                case Core.Enums.TextStringFormat.NumberDecimal1:
                    return Core.Resources.Captions.TextBoxElement_CreateFormatDescription_Zahl__1_Nachkommerstelle_;
                case Core.Enums.TextStringFormat.NumberDecimal2:
                    return Core.Resources.Captions.TextBoxElement_CreateFormatDescription_Zahl__2_Nachkommerstelle_;
                case Core.Enums.TextStringFormat.NumberDecimal3:
                    return Core.Resources.Captions.TextBoxElement_CreateFormatDescription_Zahl__3_Nachkommerstelle_;
                case Core.Enums.TextStringFormat.Time:
                    return Core.Resources.Captions.TextBoxElement_CreateFormatDescription_Zeit__hh_mm_;
                case Core.Enums.TextStringFormat.TimeSec:
                    return Core.Resources.Captions.TextBoxElement_CreateFormatDescription_Zeit__hh_mm_ss_;
                case Core.Enums.TextStringFormat.Date:
                    return Core.Resources.Captions.TextBoxElement_CreateFormatDescription_Datum__tt_mm_jjjj_;
                case Core.Enums.TextStringFormat.DateTime:
                    return Core.Resources.Captions.TextBoxElement_CreateFormatDescription_Datum__tt_mm_jjjj_hh_mm_ss_;
                case Core.Enums.TextStringFormat.Euro:
                    return Core.Resources.Captions.Euro;
                case Core.Enums.TextStringFormat.EuroThousand:
                    return Core.Resources.Captions.TextBoxElement_CreateFormatDescription_Euro__Tausendertrennzeichen_;
                case Core.Enums.TextStringFormat.PhoneNumber:
                    return string.Format(Core.Resources.Captions.Rufnummer, elementData.MaxLength);
                case Core.Enums.TextStringFormat.ZipCode:
                    return string.Format(Core.Resources.Captions.PLZ, elementData.MaxLength);
                case Core.Enums.TextStringFormat.EMail:
                    return string.Format(Core.Resources.Captions.TextBoxElement_CreateFormatDescription_E_Mail_Adresse__RFC_2822_);
                case Core.Enums.TextStringFormat.DateUs:
                    return Core.Resources.Captions.TextBoxElement_CreateFormatDescription_Datum__yyyy_mm_dd_;
                case Core.Enums.TextStringFormat.DateTimeUs:
                    return Core.Resources.Captions.TextBoxElement_CreateFormatDescription_Datum__yyyy_mm_dd_hh_mm_ss_;
                case Core.Enums.TextStringFormat.Numeric:
                    return Core.Resources.Captions.TextBoxElement_CreateFormatDescription_Ziffern;
                case Core.Enums.TextStringFormat.RegEx:
                    return Core.Resources.Captions.TextBoxElement_CreateFormatDescription_Regulärer_Ausdruck;
            }
            // Formats without a case fall through to an empty description.
            return string.Empty;
        }
    }
}
