/*
 * Presents a multi-choice guideline element as a drop-down lookup. Its list is the element's
 * options preceded by one blank entry, so index 0 means "nothing chosen". The selected option's Id
 * is the edit value. Reading ElementResult turns a real selection into one result value, and
 * assigning it selects the first stored option id. Any edit-value change, mouse click or text
 * change raises ResultChanged and then SelectedOptionChanged, so one user action can raise each
 * event more than once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AgentClient.Core.Guideline;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls.GuidelineControls
{
    internal sealed class ComboBoxElement : LookUpEdit, IElementResultCodeControl, IDecisionElement
    {
        private readonly MultiChoiceElementData elementData;

        public event EventHandler SelectedOptionChanged;

        public event EventHandler ResultChanged;

        internal ComboBoxElement ( MultiChoiceElementData elementData )
        {
            this.elementData = elementData;

            // The leading empty ElementOption is the blank row; HasValue and the ElementResult
            // getter rely on it sitting at index 0.
            var mod = new List < ElementOption > ();
            mod.Add ( new ElementOption () );
            mod.AddRange ( elementData.Options );

            Properties.DataSource = null;
            Properties.DataSource = mod;
            Properties.DisplayMember = "Text";
            Properties.ValueMember = "Id";
            Properties.Columns.Add ( new LookUpColumnInfo ( "Text" ) );
            Properties.ShowHeader = false;
            Properties.ShowFooter = false;
            // Caps the visible drop-down rows at 15. For example, 20 options plus the blank give
            // 21 items and 15 rows, while 3 options give 4 rows.
            Properties.DropDownRows = mod.Count > 15 ? 15 : mod.Count;
            Properties.NullText = string.Empty;
            AutoSize = true;
            // Preselection runs before the EditValueChanged handler is attached at the end of the
            // constructor, so that handler does not run for the initial value.
            SetSelectedItem ( elementData.PreselectedOption );

            Dock = DockStyle.Fill;
            Margin = new Padding ( 10, 1, 30, 1 );

            EditValueChanged += HandleEditValueChanged;
        }

        protected override void Dispose ( bool disposing )
        {
            EditValueChanged -= HandleEditValueChanged;
            base.Dispose ( disposing );
        }

        private void SetSelectedItem ( ElementOption option )
        {
            try
            {
                if ( option == null )
                    EditValue = null;

                else
                    EditValue = option.Id;
            }
            catch
            {
                // A value the editor rejects clears the selection instead of letting the exception
                // leave the constructor.
                ResetResult ();
            }
        }

        public ElementResult ElementResult
        {
            get
            {
                var result = new ElementResult ( elementData.Id );

                var selectedOption = SelectedElementOption;

                // HasValue excludes the blank row, so choosing it yields a result with no values.
                if ( selectedOption != null && HasValue )
                    result.Add ( new ElementResultValue ( selectedOption ) );

                return result;
            }

            set
            {
                try
                {
                    // Only the first stored value is applied. An empty result leaves the current
                    // selection unchanged, yet SelectedOptionChanged is still raised.
                    if ( value.ResultValues.Count > 0 )
                        EditValue = value.ResultValues [ 0 ].OptionId;

                    InvokeSelectedOptionChanged ();
                }

                catch
                {
                    // Any failure while applying the stored option clears the selection rather
                    // than propagating to the caller.
                    ResetResult ();
                }
            }
        }

        public ElementOption SelectedElementOption
        {
            get
            {
                return GetSelectedDataRow () as ElementOption;
            }
        }

        public void ResetResult ()
        {
            EditValue = null;
        }

        public bool HasValue
        {
            get
            {
                // Index 0 is the blank row and -1 means no row, so only a real option counts as a
                // value.
                return ItemIndex > 0;
            }
        }

        public bool IsMandatory
        {
            get { return elementData.IsMandatory; }
        }

        public bool Readonly => false;

        public Control Control
        {
            get
            {
                return this;
            }
        }

        public bool CheckForElementData ( int id )
        {
            // Lets the page ask whether any of this element's option ids is a key of its result
            // code map.
            return elementData.Options.Count ( x => x.Id == id ) > 0;
        }

        private void HandleEditValueChanged ( object sender, EventArgs e )
        {
            InvokeResultChanged ();
            InvokeSelectedOptionChanged ();
        }       

        protected override void OnMouseClick ( MouseEventArgs e )
        {
            base.OnMouseClick ( e );
            InvokeResultChanged ();
            InvokeSelectedOptionChanged ();
        }

        protected override void OnTextChanged ( EventArgs e )
        {
            base.OnTextChanged ( e );
            InvokeResultChanged ();
            InvokeSelectedOptionChanged ();
        }

        private void InvokeSelectedOptionChanged ()
        {
            try
            {
                if ( SelectedOptionChanged != null )
                    SelectedOptionChanged ( this, EventArgs.Empty );
            }

            catch ( Exception ex )
            {
                // Exceptions thrown by SelectedOptionChanged handlers are logged and swallowed
                // here.
                Logger.ErrorException ( ex );
            }
        }

        private void InvokeResultChanged ()
        {
            // Unlike InvokeSelectedOptionChanged, exceptions from ResultChanged handlers are not
            // caught here and reach the caller.
            if ( ResultChanged != null )
                ResultChanged ( this, EventArgs.Empty );
        }
    }
}
