/*
 * Lets the agent start and stop voice recordings per theme from a grid and, when the controller
 * asks for it, enter one or two free-text subjects for the recording. The VoiceRecordingController
 * supplies the rows (States), the number of text fields (FreeTxtInputForRecordingSubject) and
 * holds the entered texts. Typing filters characters and copies the text into the controller, and
 * Enter or the save button stores the subject. A start click checks those stored texts first. The
 * public constructor must be used, since it attaches the controller before SetDataSource or any
 * handler reads it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Resources;
using AgentClient.Core.VoiceRecording;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using TextBox = DevExpress.XtraEditors.TextEdit;

namespace AgentClient.App.Controls
{
    internal sealed partial class InputRecordingSubject : XtraUserControl
    {
        /// <summary>
        /// Set only through the VoiceRecordingController property, so that this control's
        /// StatesChanged handler follows the current controller.
        /// </summary>
        private VoiceRecordingController voiceRecordingController;
        /// <summary>
        /// Strips characters from typed subjects before they reach the controller; configured once
        /// in the public constructor.
        /// </summary>
        private readonly ForbiddenCharReplacer forbiddenCharReplacer;
        /// <summary>
        /// Backing field for AbleToSave; true once text has changed since the last save.
        /// </summary>
        private bool ableToSave;
        #region User Controls

        #region Constructor

        /// <summary>
        /// Builds the designer controls and sets up the grid look and behaviour, but attaches no
        /// controller, so it is only reached through the public constructor.
        /// </summary>
        private InputRecordingSubject()
        {
            InitializeComponent();

            // Captions come from the resource class, so they override the texts set by the
            // designer resources.
            SetCaptions();

            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            gridView.OptionsSelection.MultiSelect = true;

            gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;

            // The status column and the button column get a fixed width of 25 and 100 pixels, so
            // only the theme name column grows with the grid.
            gridColumnRecordingActive.Caption = Captions.Leerzeichen;
            gridColumnRecordingActive.MinWidth = 25;
            gridColumnRecordingActive.MaxWidth = 25;

            gridColumnButton.MinWidth = 100;
            gridColumnButton.MaxWidth = 100;

            // With editing off, the Start/Stop cell acts only through HandleRowCellClick, not
            // through the button editor itself.
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsView.RowAutoHeight = true;

            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowColumnHeaders = false;
            gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsMenu.EnableGroupPanelMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
            gridView.OptionsDetail.EnableMasterViewMode = true;

            gridView.OptionsFilter.AllowFilterEditor = false;

            // CustomRowCellEdit picks the Start or Stop button per row, and RowCellClick acts on
            // it; both test for gridColumnButton.
            gridView.CustomRowCellEdit += HandleCustomRowCellEdit;
            gridView.RowCellClick += HandleRowCellClick;

            gridControl1.VisibleChanged += HandleGridControlVisibleChanged;

            // Standardwerte
            PopupControlContainer.FormMinimumSize = new Size(100, 25);
            // Each time the popup opens, the grid and sizes are rebuilt in full view.
            PopupControlContainer.Popup += HandlePopUp;

        }

        #endregion

        #region Control handling

        /// <summary>
        /// Refreshes when the grid becomes visible again, so state changes made while it was hidden
        /// are shown.
        /// </summary>
        private void HandleGridControlVisibleChanged(object sender, EventArgs e)
        {
            if (gridControl1.Visible)
                gridControl1.RefreshDataSource();
        }

        private void SetCaptions()
        {
            repositoryItemButtonEditStart.Buttons[0].Caption = Captions.Starten;
            repositoryItemButtonEditStop.Buttons[0].Caption = Captions.Stoppen;
            buttonSave.Text = Captions.Speichern;

            layoutControlItemRecordingSubject1.Text = Captions.Kennzeichnung_der_Datei;
        }

        #region edit grid event handlers

        /// <summary>
        /// Starts or stops the recording for the clicked row; clicks outside the button column or
        /// on rows that are not ThemeVoiceRecordingState are ignored.
        /// </summary>
        private void HandleRowCellClick(object sender, RowCellClickEventArgs args)
        {
            Logger.TraceM();
            try
            {
                if (args.Column != gridColumnButton)
                    return;

                var stateClicked =
                    gridView.GetRow(args.RowHandle) as ThemeVoiceRecordingState;

                if (stateClicked == null)
                    return;

                Logger.InfoM("Button clicked in row: " + stateClicked.RecordingThemeName + " (id=" +
                             stateClicked.RecordingThemeId + ")");

                // A row already recording is stopped without any text check.
                if (stateClicked.RecordingActive)
                {
                    voiceRecordingController.Stop(stateClicked);
                }
                else
                {
                    // When the theme needs text, the start depends on how many free-text fields
                    // the controller expects; for a count other than 1 or 2 nothing is started
                    // here.
                    if (stateClicked.TextInputRequired)
                    {
                        switch (voiceRecordingController.FreeTxtInputForRecordingSubject)
                        {
                            case 1:
                                // The check reads the controller's copy of the text, which
                                // OnTextBoxSubjectTextChanged keeps up to date, not the text box.
                                if (string.IsNullOrEmpty(voiceRecordingController.FirstFreeTextInput))
                                {
                                    MessageBox.Show(
                                        Captions.Füllen_Sie_das_Freitextfeld_zur_Benennung_der_Gesprächsaufzeichnung_aus,
                                        Captions.Start_nicht_möglich, MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    // The subject is stored before Start, so the recording is
                                    // started with the current text.
                                    voiceRecordingController.StoreRecordingSubject(
                                        voiceRecordingController.FirstFreeTextInput);
                                    voiceRecordingController.Start(stateClicked.RecordingThemeId);
                                }

                                break;
                            case 2:
                                // Both fields must be filled; if either is empty a message box is
                                // shown and nothing starts.
                                if ((string.IsNullOrEmpty(voiceRecordingController.FirstFreeTextInput))
                                    || (string.IsNullOrEmpty(voiceRecordingController.SecondFreeTextInput)))
                                {
                                    MessageBox.Show(
                                        Captions
                                            .Füllen_Sie_die_beiden_Freitextfelder_zur_Benennung_der_Gesprächsaufzeichnung_aus,
                                        Captions.Start_nicht_möglich, MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    voiceRecordingController.StoreRecordingSubject(
                                        voiceRecordingController.FirstFreeTextInput,
                                        voiceRecordingController.SecondFreeTextInput);
                                    voiceRecordingController.Start(stateClicked.RecordingThemeId);
                                }

                                break;
                        }
                    }
                    else
                    {
                        voiceRecordingController.Start(stateClicked.RecordingThemeId);
                    }
                    }
            }
            catch (Exception x)
            {
                // Errors from the controller are logged and not shown to the user.
                Logger.ErrorException(x);
            }
        }

        /// <summary>
        /// Chooses the button shown in each row: Stop while that row is recording, Start otherwise.
        /// </summary>
        private void HandleCustomRowCellEdit(object sender, CustomRowCellEditEventArgs args)
        {
            if (args.Column != gridColumnButton)
                return;

            var themeVoiceRecordingState =
                gridView.GetRow(args.RowHandle) as ThemeVoiceRecordingState;

            args.RepositoryItem = themeVoiceRecordingState.RecordingActive
                ? repositoryItemButtonEditStop
                : repositoryItemButtonEditStart;
        }

        #endregion

        #region PopUp handling

        private void HandlePopUp(object sender, EventArgs e)
        {
            SetDataSource(false);
        }

        /// <summary>
        /// Binds the controller's states to the grid and sizes the popup from the row count plus
        /// room for the text inputs. Example: 3 states with two text fields give 3 × 25 + 110 =
        /// 185, so the popup is fixed at 400 × 185; with no text fields it is 400 × 75.
        /// </summary>
        public void SetDataSource(bool miniview = false)
        {
            try
            {
                gridControl1.DataSource = voiceRecordingController.States;

                var height = voiceRecordingController.States.Count * 25;
                var heightModifier = 0;

                // A count above 0 shows the text input group; only a count of 2 shows the second
                // text box, any other positive count is handled like 1.
                if (voiceRecordingController.FreeTxtInputForRecordingSubject > 0)
                {
                    layoutControlGroupTextInput.Visibility = LayoutVisibility.Always;

                    switch (voiceRecordingController.FreeTxtInputForRecordingSubject)
                    {
                        case 1:
                            layoutControlItemRecordingSubject2.Visibility = LayoutVisibility.Never;
                            heightModifier = 80;
                            break;
                        case 2:
                            layoutControlItemRecordingSubject2.Visibility = LayoutVisibility.Always;
                            heightModifier = 110;
                            break;
                        default:
                            layoutControlItemRecordingSubject2.Visibility = LayoutVisibility.Never;
                            heightModifier = 80;
                            break;
                    }

                    // The boxes are filled from the controller so the popup shows texts entered
                    // earlier.
                    textBoxSubject.Text = voiceRecordingController.FirstFreeTextInput;
                    textBoxSubject2.Text = voiceRecordingController.SecondFreeTextInput;
                }
                else
                {
                    layoutControlGroupTextInput.Visibility = LayoutVisibility.Never;
                }

                height = height + heightModifier;

                popupControlContainer.MinimumSize = new Size(400, height);
                popupControlContainer.MaximumSize = new Size(400, height);

                // In miniview the grid is hidden, this control is sized to just the text area
                // (heightModifier, 0 when no text fields are used), and layoutControl1 is moved
                // from the popup container onto this control itself.
                if (miniview)
                {
                    layoutControlItem1.Visibility = LayoutVisibility.Never;
                    this.MinimumSize = new Size(400, heightModifier);
                    this.MaximumSize = new Size(400, heightModifier);
                    Controls.Add(layoutControl1);
                }
                else
                    layoutControlItem1.Visibility = LayoutVisibility.Always;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        #endregion

        #endregion

        #region Model handling

        /// <summary>
        /// Redraws the grid whenever the controller reports changed states.
        /// </summary>
        private void HandleStatesChanged(object sender, EventArgs e)
        {
            gridControl1.RefreshDataSource();
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Exposes the popup so the caller can show it and set its options; the constructor also
        /// hooks its Popup event.
        /// </summary>
        public PopupControlContainer PopupControlContainer
        {
            get
            {
                return popupControlContainer;
            }
        }

        #endregion

        #region Konstruktion

        /// <summary>
        /// Attaches the controller, wires the text and save handlers, and sets up the character
        /// filter. Removing each handler before adding it keeps every handler attached once.
        /// </summary>
        internal InputRecordingSubject(VoiceRecordingController voiceRecordingController)
            : this()
        {
            VoiceRecordingController = voiceRecordingController;
            textBoxSubject.TextChanged -= OnTextBoxSubjectTextChanged;
            textBoxSubject.KeyDown -= OnTextBoxSubjectKeyDown;
            textBoxSubject2.TextChanged -= OnTextBoxSubjectTextChanged;
            textBoxSubject2.KeyDown -= OnTextBoxSubjectKeyDown;
            buttonSave.Click -= OnButtonSaveClick;
            textBoxSubject.TextChanged += OnTextBoxSubjectTextChanged;
            textBoxSubject.KeyDown += OnTextBoxSubjectKeyDown;
            textBoxSubject2.TextChanged += OnTextBoxSubjectTextChanged;
            textBoxSubject2.KeyDown += OnTextBoxSubjectKeyDown;
            buttonSave.Click += OnButtonSaveClick;

            // The filter starts with nothing allowed; each Allow call adds a set of characters
            // that DeleteForbiddenChars keeps.
            forbiddenCharReplacer = new ForbiddenCharReplacer();
            forbiddenCharReplacer.Allow09();
            forbiddenCharReplacer.AllowAzLowercase();
            forbiddenCharReplacer.AllowAzUppercase();

            // The save button's enabled state is only written when AbleToSave changes value.
            AbleToSave = false;

        }

        /// <summary>
        /// Switching controller detaches StatesChanged from the old one first, so a replaced
        /// controller no longer refreshes this grid.
        /// </summary>
        private VoiceRecordingController VoiceRecordingController
        {
            set
            {
                if (voiceRecordingController != null)
                {
                    voiceRecordingController.StatesChanged -= HandleStatesChanged;
                }

                voiceRecordingController = value;
                voiceRecordingController.StatesChanged += HandleStatesChanged;
            }
        }
        #endregion

        #region Textbox

        /// <summary>
        /// Shared by both text boxes: filters the text, copies it to the first or second free-text
        /// field of the controller depending on the sender, and enables saving.
        /// </summary>
        private void OnTextBoxSubjectTextChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                var textBox = sender as TextBox;
                if (textBox == null)
                    return;

                // The box text is replaced with the filtered text, so the controller receives only
                // allowed characters.
                TextBoxHelper.ReplaceText(textBox, forbiddenCharReplacer.DeleteForbiddenChars(textBox.Text));
                if (textBox == textBoxSubject)
                {
                    voiceRecordingController.FirstFreeTextInput = textBox.Text;
                }
                else if (textBox == textBoxSubject2)
                {
                    voiceRecordingController.SecondFreeTextInput = textBox.Text;
                }

                AbleToSave = true;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Enter stores the subject only when there are unsaved changes; other keys are ignored.
        /// Unlike the save button, Enter leaves AbleToSave set.
        /// </summary>
        private void OnTextBoxSubjectKeyDown(object sender, KeyEventArgs args)
        {
            try
            {
                if ((args.KeyCode != Keys.Return) || !AbleToSave)
                    return;

                Logger.TraceUserPressed(this, args);

                var textBox = sender as TextBox;
                if (textBox == null)
                    return;

                TextBoxHelper.ReplaceText(textBox, forbiddenCharReplacer.DeleteForbiddenChars(textBox.Text));
                StoreRecordingSubject();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// With two text fields both texts are stored; any other count stores only the first box.
        /// </summary>
        private void StoreRecordingSubject()
        {
            if (voiceRecordingController.FreeTxtInputForRecordingSubject == 2)
            {
                voiceRecordingController.StoreRecordingSubject(textBoxSubject.Text, textBoxSubject2.Text);
            }
            else
            {
                voiceRecordingController.StoreRecordingSubject(textBoxSubject.Text);
            }
        }

        /// <summary>
        /// Stores the subject and disables the save button until the text changes again.
        /// </summary>
        private void OnButtonSaveClick(object sender, EventArgs args)
        {
            try
            {
                Logger.TraceUserPressed(this, buttonSave);

                StoreRecordingSubject();

                AbleToSave = false;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Clears both subjects in the controller and in the text boxes, and resets the save state.
        /// </summary>
        public void CleanUp()
        {
            AbleToSave = false;

            voiceRecordingController.FirstFreeTextInput = string.Empty;
            textBoxSubject.Text = string.Empty;

            voiceRecordingController.SecondFreeTextInput = string.Empty;
            textBoxSubject2.Text = string.Empty;
        }

        /// <summary>
        /// The setter updates buttonSave.Enabled only when the value actually changes.
        /// </summary>
        private bool AbleToSave
        {
            get
            {
                return ableToSave;
            }
            set
            {
                if (ableToSave == value)
                    return;

                ableToSave = value;

                buttonSave.Enabled = value;
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Detaches every event handler first, so no handler runs on controls that are being
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            textBoxSubject.TextChanged -= OnTextBoxSubjectTextChanged;
            textBoxSubject.KeyDown -= OnTextBoxSubjectKeyDown;
            textBoxSubject2.TextChanged -= OnTextBoxSubjectTextChanged;
            textBoxSubject2.KeyDown -= OnTextBoxSubjectKeyDown;
            buttonSave.Click -= OnButtonSaveClick;


            if (gridView != null)
            {
                gridView.CustomRowCellEdit -= HandleCustomRowCellEdit;
                gridView.RowCellClick -= HandleRowCellClick;

                try
                {
                    // The grid control is disposed before its view; a failure there is logged so
                    // the view, the popup and the controller are still released.
                    gridView.GridControl?.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
                gridView.Dispose();
            }

            // The popup's child controls are removed before the popup itself is disposed.
            PopupControlContainer?.Controls.Clear();
            PopupControlContainer?.Dispose();

            // The controller is disposed here only when it is not owned by the ACD. Otherwise it
            // is left alive, but this control's StatesChanged handler is detached from it.
            if (voiceRecordingController != null)
                voiceRecordingController.StatesChanged -= HandleStatesChanged;
            if (voiceRecordingController?.IsOwnedByAcd == false)
            {
                voiceRecordingController.Dispose();
            }


            // Designer components such as the popup container and the look-and-feel are released
            // through this container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
