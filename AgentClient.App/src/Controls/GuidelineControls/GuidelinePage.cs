/*
 * Lays out one guideline page as a table of description labels and input controls built from the
 * page data, and tracks whether those inputs are complete. InitPage must be called after
 * construction to create the controls and run a first validation. Each control's ResultChanged
 * drives Validate, which sets error-provider icons beside the labels and the completion flags,
 * then raises CompletedChanged and ValueChanged. The decision element's selection sets NextPageId,
 * and controls whose options carry call-flow result codes raise NewResultCode. Results are read
 * with GetPageResults and restored with AbsorbGuidelineResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AgentClient.App.Properties;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Guideline;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls.GuidelineControls
{
    using Resources = AgentClient.App.Properties.Resources;

    internal sealed class GuidelinePage : TableLayoutPanel
    {
        /// <summary>
        /// Keyed by element id. A second control with an already used id is not added here and is
        /// not placed in the table.
        /// </summary>
        private readonly Dictionary < int, IElementResultControl > inputControls;
        /// <summary>
        /// The subset of inputControls whose controls carry a format rule.
        /// </summary>
        private readonly Dictionary < int, IElementFormatedResultControl > formatedInputControls;
        /// <summary>
        /// Maps option ids to result code strings; HandleNewResultCode looks selected option ids up
        /// in it.
        /// </summary>
        private readonly IDictionary < int, string > allCallFlowResultCodes;

        private readonly  GuidelinePageData guidelinePageData;

        /// <summary>
        /// InitializeElements compares each element with this one to find decisionElementControl,
        /// whose selected option sets NextPageId.
        /// </summary>
        private readonly MultiChoiceElementData decisionElement;

        private IDecisionElement decisionElementControl;

        /// <summary>
        /// The label beside each input control, used as the anchor for all three error providers.
        /// </summary>
        private readonly Dictionary < IElementResultControl, Label > descriptions;

        /// <summary>
        /// Starts at the page data's NextPageId and is replaced by the selected decision option's
        /// target once DetermineNextPageId runs with a decision control.
        /// </summary>
        private int nextPageId;

        /// <summary>
        /// Red icon for a missing mandatory value, yellow for a format mismatch, and a green check
        /// once a filled value passes both checks.
        /// </summary>
        private readonly ErrorProvider mandatoryErrorProvider;
        private readonly ErrorProvider formatErrorProvider;
        private readonly ErrorProvider fulfilledProvider;

        /// <summary>
        /// Written only by Validate. MinimumCompleted combines the mandatory and format flags,
        /// while TotalCompleted also needs every editable control to hold a value.
        /// </summary>
        private bool mandatoryCompleted;
        private bool formatCompleted;
        private bool totalCompleted;

        private bool elementsEnabled;

        public event EventHandler NextPageIdChanged;
        public event EventHandler ValueChanged;
        public event EventHandler CompletedChanged;
        public event EventHandler < StringEventArgs > NewResultCode;

        /// <summary>
        /// Builds only the one-column shell and the error providers; the element controls are added
        /// later by InitPage.
        /// </summary>
        internal  GuidelinePage ( GuidelinePageData guidelinePageData, Font font, IDictionary < int, string > allCallFlowResultCodes )
        {
            this.allCallFlowResultCodes = allCallFlowResultCodes;
            this.guidelinePageData = guidelinePageData;
            Font = font;
            nextPageId = guidelinePageData.NextPageId;
            decisionElement = guidelinePageData.DecisionElement;
            inputControls = new Dictionary < int, IElementResultControl > ();
            formatedInputControls = new Dictionary < int, IElementFormatedResultControl > ();
            descriptions = new Dictionary < IElementResultControl, Label > ();
            Padding = new Padding ( 20, 0, 5, 0 );
            Margin = new Padding ( 3, 3, 3, 3 );
            TabStop = true;
            Dock = DockStyle.Fill;
            ColumnStyles.Add ( new  ColumnStyle ( SizeType.Percent, 100.0F ) );
            AutoSize = true;
            AutoScroll = true;

            mandatoryErrorProvider = new  ErrorProvider ();
            mandatoryErrorProvider.Icon = Resources.ExclamationBallRed;
            mandatoryErrorProvider.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;

            formatErrorProvider = new  ErrorProvider ();
            formatErrorProvider.Icon = Resources.ExclamationBallYellow;
            formatErrorProvider.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;

            fulfilledProvider = new ErrorProvider ();
            fulfilledProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            fulfilledProvider.Icon = Resources.CheckGreen;
        }

        internal void InitPage ()
        {
            InitializeElements ( guidelinePageData.Elements );
            // Validates once so icons and flags match preselected values before any user input.
            Validate ();
        }

        protected override void Dispose ( bool disposing )
        {
            // From the finalizer (not disposed with its window) the page leaves its children alone.
            if ( !disposing )
            {
                base.Dispose ( disposing );
                return;
            }

            foreach ( var inputControl in inputControls )
            {
                if(inputControl.Value.Control != null)
                inputControl.Value.ResultChanged -= HandleElementResultControlResultChanged;
            }

            // Iterates a copy, because disposing a child removes it from Controls and would change
            // the collection during enumeration.
            foreach ( Control control in Controls.Cast < Control > ().ToArray () )
            {
                control.ResetFont ();
                control.ResetForeColor ();
                control.ResetBackColor ();

                control.Dispose ();
            }

            ResetBindings ();
            ResetFont ();
            ResetForeColor ();
            ResetBackColor ();

            mandatoryErrorProvider.Clear ();
            mandatoryErrorProvider.Dispose ();
            mandatoryErrorProvider.Icon.Dispose();
            
            formatErrorProvider.Clear ();
            formatErrorProvider.Dispose ();

            fulfilledProvider.Clear ();
            fulfilledProvider.Dispose ();

            Controls.Clear ();
            inputControls.Clear ();

            base.Dispose ( disposing );
        }

        private void InitializeElements ( IEnumerable < ElementData > elements )
        {
            // Small view puts label and input side by side in 40% and 60% columns. Otherwise one
            // full-width column holds each label above its input.
            if ( guidelinePageData.SmallView )
            {
                ColumnCount = 2;
                ColumnStyles.Clear ();
                ColumnStyles.Add ( new  ColumnStyle ( SizeType.Percent, 40.0F ) );
                ColumnStyles.Add ( new  ColumnStyle ( SizeType.Percent, 60.0F ) );
            }

            foreach ( var element in elements )
            {
                try
                {
                    var description = new Label();
                    description.Font = Font;

                    // An unknown element type throws here, before anything for that element is
                    // added. The catch below logs it and the loop continues with the next element.
                    var inputControl = CreateElementControl ( element );
                    // Subscribed before the validation handler, so for one change NewResultCode is
                    // raised before Validate runs.
                    CheckAddEventForResultCode ( inputControl );
                    inputControl.ResultChanged += HandleElementResultControlResultChanged;
                    inputControl.Control.Dock = DockStyle.Fill;

                    descriptions.Add ( inputControl, description );

                    mandatoryErrorProvider.SetIconAlignment ( description, ErrorIconAlignment.MiddleLeft );
                    formatErrorProvider.SetIconAlignment ( description, ErrorIconAlignment.MiddleLeft );
                    fulfilledProvider.SetIconAlignment ( description, ErrorIconAlignment.MiddleLeft );

                    description.Text = element.Description;
                    if ( guidelinePageData.SmallView )
                        description.Padding = new Padding ( 0 );
                    else
                        description.Padding = new Padding ( 3, 3, 3, 3 );
                    description.AutoSize = true;
                    
                    // Each element adds one row in small view and two otherwise. With three
                    // elements that is 3 or 6 auto-sized rows, and the closing filler row makes
                    // RowCount 4 or 7.
                    RowStyles.Add ( new  RowStyle ( SizeType.AutoSize ) );
                    RowCount = RowStyles.Count;

                    // RowCount - 1 is the row just added, so the label goes into the newest row.
                    Controls.Add ( description, 0, RowCount - 1 );

                    if ( !guidelinePageData.SmallView )
                    {
                        RowStyles.Add ( new  RowStyle ( SizeType.AutoSize ) );
                        RowCount = RowStyles.Count;
                        // In the one-column layout the input gets its own new row under its label.
                        AddInputControl ( element.Id, inputControl, 0, RowCount - 1 );
                    }
                    else
                        AddInputControl ( element.Id, inputControl, 1, RowCount - 1 );

                    // Only the page's decision element is hooked for SelectedOptionChanged; a
                    // control that is not an IDecisionElement leaves decisionElementControl null.
                    if ( element == decisionElement )
                    {
                        decisionElementControl = inputControl as IDecisionElement;

                        if ( decisionElementControl != null )
                            decisionElementControl.SelectedOptionChanged += HandleDecisionElementControlSelectedOptionChanged;
                    }
                }
                catch ( Exception ex )
                {
                    Logger.ErrorException ( ex );
                }
            }

            // A final percent row absorbs leftover height so the auto-sized rows stay packed at
            // the top.
            RowStyles.Add ( new  RowStyle ( SizeType.Percent, 100.0F ) );
            RowCount = RowStyles.Count;
        }

        private void CheckAddEventForResultCode ( IElementResultControl elementResultControl )
        {
            // Only result-code-aware controls are hooked, and none at all when the map is empty.
            if ( allCallFlowResultCodes.Count > 0 && elementResultControl is IElementResultCodeControl )
            {
                var checkResultCodeIds = ( IElementResultCodeControl ) elementResultControl;

                foreach ( var key in allCallFlowResultCodes.Keys )
                {
                    if ( checkResultCodeIds.CheckForElementData ( key ) )
                    {
                        checkResultCodeIds.ResultChanged += HandleNewResultCode;
                        // One matching key is enough; the break keeps the handler from being
                        // attached more than once to the same control.
                        break;
                    }
                }
            }
        }

        private void HandleNewResultCode ( object sender, EventArgs e )
        {
            try
            {
                if ( NewResultCode == null )
                    return;

                var resultControl = ( IElementResultControl ) sender;
                var resultCode = string.Empty;

                if ( resultControl != null && resultControl.ElementResult != null )
                {
                    // When several values match, the last one wins: values with option ids 4 and
                    // 9, both in the map, give the code for 9.
                    foreach ( var result in resultControl.ElementResult.ResultValues )
                    {
                        if ( allCallFlowResultCodes.ContainsKey ( result.OptionId ) )
                            resultCode = allCallFlowResultCodes [ result.OptionId ];
                    }
                }

                // Raised even with an empty code, so listeners also learn when no selected option
                // maps to a result code.
                NewResultCode.Invoke ( sender, new StringEventArgs ( resultCode ) );
            }
            catch ( Exception exc )
            {
                Logger.ErrorException ( exc );
            }
        }

        private void HandleDecisionElementControlSelectedOptionChanged ( object sender, EventArgs args )
        {
            DetermineNextPageId ();

        }

        private IElementResultControl CreateElementControl ( ElementData element )
        {
            switch ( element.ElementType ) 
            {
                case Core.Enums.PageElementTypes.TextBox:
                    return new TextBoxElement ( element as TextBoxElementData, Font, !guidelinePageData.SmallView );
                case Core.Enums.PageElementTypes.ComboBox:
                    return new ComboBoxElement ( element as MultiChoiceElementData );
                case Core.Enums.PageElementTypes.CheckBox:
                    return new MultiCheckBoxElement ( element as MultiChoiceElementData, Font );
                case Core.Enums.PageElementTypes.LinkList:
                    return new MultiLinkList ( element as LinkListElementData, Font );
                case Core.Enums.PageElementTypes.RadioButton:
                    return new MultiRadioButton ( element as MultiChoiceElementData, Font );
                case Core.Enums.PageElementTypes.InfoText:
                    return new InfoTextElement ();
                case Core.Enums.PageElementTypes.Paragraph:
                    return new ParagraphElement(element as GuidelineParagraphData);
                default:
                    // Reaches the catch in InitializeElements, which logs it and skips the
                    // element.
                    throw  new ArgumentOutOfRangeException ( "element", string.Format ( "unknown ElementType={0}", element.ElementType ) );
            }
        }
       
        private void AddInputControl ( int elementId, IElementResultControl element, int column, int row )
        {
            try
            {
                // A duplicate element id throws here before the control is placed, so the control
                // is logged and kept out of the table, validation and results.
                inputControls.Add ( elementId, element );
                Controls.Add ( element.Control, column, row );
                var feResultControl = element as IElementFormatedResultControl;

                if ( feResultControl != null )
                    formatedInputControls.Add ( elementId, feResultControl );
            }
            catch ( Exception ex )
            {
                Logger.ErrorException ( ex );
            }
        }

        internal IEnumerable < ElementResult > GetPageResults ()
        {
            var results = new List < ElementResult > ();

            foreach ( var inputControl in inputControls.Values )
            {
                var elementResult = inputControl.ElementResult;

                // Controls such as InfoTextElement return null and are left out of the list.
                if ( elementResult != null )
                    results.Add ( elementResult );
            }

            return results;
        }

        internal void AbsorbGuidelineResult ( GuidelineResult result )
        {
            foreach ( var elementResult in result.ElementResults )
            {
                IElementResultControl inputControl;

                // Results for element ids that are not on this page are ignored.
                if ( inputControls.TryGetValue ( elementResult.ElementId, out inputControl ) )
                    inputControl.ElementResult = elementResult.Clone ();
            }

            // Restored selections may change the decision, so the next page is recomputed before
            // revalidating and notifying listeners.
            DetermineNextPageId ();
            Validate ();
            InvokeValueChanged ();
        }

        private void DetermineNextPageId ()
        {
            // Without a decision control, NextPageId keeps the value taken from the page data.
            if ( decisionElementControl == null )
                return;

            var selectedOption = decisionElementControl.SelectedElementOption;
            // No selected option yields 0.
            NextPageId = selectedOption != null ? selectedOption.NextPageId : 0;
        }

        internal int PageId
        {
            get
            {
                return guidelinePageData.Id;
            }
        }

        internal string PageName
        {
            get
            {
                return guidelinePageData.Name;
            }
        }

        internal int NextPageId
        {
            get
            {
                return nextPageId;
            }
            private set
            {
                // An unchanged value raises no event, so NextPageIdChanged fires only on a real
                // change.
                if ( nextPageId == value )
                    return;

                nextPageId = value;
                InvokeNextPageIdChanged ();
            }
        }

        internal GuidelinePageData GuidelinePageData
        {
            get
            {
                return guidelinePageData;
            }
        }

        private void HandleElementResultControlResultChanged ( object sender, EventArgs args )
        {
            Validate ();
            InvokeValueChanged ();
        }

        internal void Validate ()
        {
            // This local shadows the field; its value is stored through TotalCompleted after the
            // loop.
            bool totalCompleted = true;
            bool format = true;
            bool mandatory = true;

            foreach ( IElementResultControl inputControl in inputControls.Values )
            {
                // Read-only controls such as InfoTextElement take part in no check and get no
                // icon.
                if ( inputControl.Readonly )
                    continue;

                if ( totalCompleted && !inputControl.HasValue )
                    totalCompleted = false;

                // The green mark is cleared first and set again only when the control passes both
                // checks and holds a value.
                fulfilledProvider.SetError ( descriptions [ inputControl ], string.Empty );

                if ( CheckMandatory ( inputControl ) )
                {
                    mandatoryErrorProvider.SetError ( descriptions [ inputControl ], string.Empty );

                    // Format is checked only after the mandatory check passes, so a control shows
                    // at most one of the red and yellow icons.
                    if ( CheckFormat ( inputControl ) )
                    {
                        formatErrorProvider.SetError ( descriptions [ inputControl ], string.Empty );

                        if ( inputControl.HasValue )
                            fulfilledProvider.SetError ( descriptions [ inputControl ], "Ok" );
                    }
                    else
                    {
                        // CheckFormat returns false only for an IElementFormatedResultControl, so
                        // this cast matches the control.
                        formatErrorProvider.SetError ( descriptions [ inputControl ], string.Format ( "Der von Ihnen eingegebenene Wert entspricht dem geforderten Format {0}", ( ( IElementFormatedResultControl ) inputControl ).FormatDescription ) );
                        format = false;
                    }
                }
                else
                {
                    mandatoryErrorProvider.SetError ( descriptions [ inputControl ], Captions.Bitte_geben_Sie_einen_Wert_an );
                    mandatory = false;
                }
            }

            TotalCompleted = totalCompleted;
            MandatoryCompleted = mandatory;
            formatCompleted = format;

            // Raised on every run, even when no flag changed.
            InvokeCompletedChanged ();
        }

        private static bool CheckFormat ( IElementResultControl elementResultControl )
        {
            var feResultControl = elementResultControl as IElementFormatedResultControl;

              if ( feResultControl != null )
                  return feResultControl.HasValidValue || !feResultControl.HasValue;
              else
                return true;
        }

        private bool CheckMandatory ( IElementResultControl elementResultControl )
        {
            // The decision control is treated as mandatory even when its data is not flagged so,
            // because its selection decides NextPageId.
            if ( elementResultControl.IsMandatory ||  elementResultControl == decisionElementControl  )
                return elementResultControl.HasValue;
             else
              return true;
        }

        internal bool MinimumCompleted
        {
            get
            {
                // Optional empty fields do not lower this, unlike TotalCompleted.
                return mandatoryCompleted && formatCompleted;
            }
        }

        internal bool MandatoryCompleted
        {
            get
            {
                return mandatoryCompleted;
            }

            private set
            {
                mandatoryCompleted = value;
            }
        }

        internal bool TotalCompleted
        {
            get
            {
                return totalCompleted;
            }

            private set
            {
                totalCompleted = value;
            }
        }

         internal DateTime Topicality => guidelinePageData.Topicality;

        /// <summary>
        /// Write-only; enables or disables every registered input control at once.
        /// </summary>
        internal bool ElementsEnabled
        {
            set
            {
                elementsEnabled = value;

                foreach ( var element in inputControls.Values )
                    element.Control.Enabled = elementsEnabled;
            }
        }
        private void InvokeCompletedChanged ()
        {
            try
            {
                if ( CompletedChanged != null )
                    CompletedChanged ( this, EventArgs.Empty );
            }

            catch ( Exception ex )
            {
                Logger.ErrorException ( ex );
            }
        }

        private void InvokeNextPageIdChanged ()
        {
            try
            {
                if ( NextPageIdChanged != null )
                    NextPageIdChanged ( this, EventArgs.Empty );
            }

            catch ( Exception ex )
            {
                Logger.ErrorException ( ex );
            }
        }

        internal void ResetResults ()
        {
            foreach ( var inputControl in inputControls.Values )
                inputControl.ResetResult ();

            InvokeValueChanged ();
        }

        private void InvokeValueChanged ()
        {
            try
            {
                if ( ValueChanged != null )
                    ValueChanged ( this, EventArgs.Empty );
            }

            catch ( Exception ex )
            {
                Logger.ErrorException ( ex );
            }
        }
        public bool SmallView => guidelinePageData.SmallView;

        public override string ToString ()
        {
            return string.Format ( "GuidelinePage {0} (Id={1}) NextPageId={2}", guidelinePageData.Name, guidelinePageData.Id, nextPageId );
        }
    }
}
