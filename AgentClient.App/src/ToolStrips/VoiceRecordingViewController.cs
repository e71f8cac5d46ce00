namespace AgentClient.App.ToolStrips
{
	using Resources = AgentClient.App.Properties.Resources;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using Core.CustomEventArgs;
	using Core.VoiceRecording;
	using Core.Acd;
	using CrossCutting.Logger;

	using App.Controls;
	using App.Properties;
	using Core.Enums;

	using DevExpress.XtraEditors;

	using Captions = Core.Resources.Captions;

	/// <summary>
	/// The main menu part for handling voice recordings.
	/// </summary>
	public class VoiceRecordingViewController
	{
		#region constructor

		/// <summary>
		/// Standard constructor
		/// </summary>
		/// <param name="owner">
		/// The parent of this menu.
		/// </param>
		internal VoiceRecordingViewController(Control owner)
		{
			// Keeps the parent control; it is stored here but not used elsewhere in this class.
			this.owner = owner;
			// Stop-blink notifications queued by stop clicks; they are raised only on the next
			// ValidateVoiceRecording, after the button states have been refreshed.
			this.voiceRecordingJobs = new List<VoiceRecordingThemeBlinkEventArgs>();
		}

		#endregion // constructor

		#region services and subcomponents

		/// <summary>
		/// Holds blink requests created when a recording is stopped, until ValidateVoiceRecording
		/// runs; it is cleared after every run, so each request is raised once.
		/// </summary>
		private readonly List<VoiceRecordingThemeBlinkEventArgs> voiceRecordingJobs;

		private readonly Control owner;

		private VoiceRecordingController voiceRecordingController;

		private StateController stateController;

		private ToolStripSplitButton toolStripButtonStopMultiRecording;

		private ToolStripButton toolStripButtonStopRecording;

		private ToolStripSplitButton toolStripButtonStartMultiRecording;

		private ToolStripButton toolStripButtonStartRecording;

		private ToolStripControlHost hostedInputControl;

		private InputRecordingSubject freeTextInputControl;

		#endregion // services and subcomponents

		#region public events

		internal event EventHandler<VoiceRecordingThemeBlinkEventArgs> VoiceRecordingThemeBlink;

		internal event EventHandler<VoiceRecordingThemeBlinkEventArgs> VoiceRecordingThemeStopBlink;

		#endregion // public events

		#region public properties

		/// <summary>
		/// Write-only; detaches the old button's handlers before attaching new ones, so swapping
		/// buttons never raises a click twice. Null just detaches.
		/// </summary>
		internal ToolStripSplitButton ToolStripButtonStartMultiRecording
		{
			set
			{
				if (this.toolStripButtonStartMultiRecording != null)
				{
					this.toolStripButtonStartMultiRecording.ButtonClick -= this.OnToolStripButtonStartMultiRecording_ButtonClick;
					this.toolStripButtonStartMultiRecording.DropDownOpening -= this.OnToolStripButtonMultiRecording_DropDownOpening;
				}
				this.toolStripButtonStartMultiRecording = value;
				if (this.toolStripButtonStartMultiRecording == null)
				{
					return;
				}
				this.toolStripButtonStartMultiRecording.ButtonClick += this.OnToolStripButtonStartMultiRecording_ButtonClick;
				this.toolStripButtonStartMultiRecording.DropDownOpening += this.OnToolStripButtonMultiRecording_DropDownOpening;
				// A button assigned after ValidateVoiceRecording has run takes the cached
				// visibility, not its designer default.
				this.toolStripButtonStartMultiRecording.Visible = this.startMultiRecordingVisible;
			}
		}


		internal ToolStripSplitButton ToolStripButtonStopMultiRecording
		{
			set
			{
				if (this.toolStripButtonStopMultiRecording != null)
				{
					this.toolStripButtonStopMultiRecording.ButtonClick -= this.OnToolStripButtonStopMultiRecording_ButtonClick;
					this.toolStripButtonStopMultiRecording.DropDownOpening -= this.OnToolStripButtonMultiRecording_DropDownOpening;
				}
				this.toolStripButtonStopMultiRecording = value;
				if (this.toolStripButtonStopMultiRecording == null)
				{
					return;
				}
				this.toolStripButtonStopMultiRecording.ButtonClick += this.OnToolStripButtonStopMultiRecording_ButtonClick;
				this.toolStripButtonStopMultiRecording.DropDownOpening += this.OnToolStripButtonMultiRecording_DropDownOpening;
				this.toolStripButtonStopMultiRecording.Visible = this.stopMultiRecordingVisible;
			}
		}


		internal ToolStripButton ToolStripButtonStartRecording
		{
			set
			{
				if (this.toolStripButtonStartRecording != null)
				{
					this.toolStripButtonStartRecording.Click -= this.OnButtonStartRecording_Click;
				}
				this.toolStripButtonStartRecording = value;
				if (this.toolStripButtonStartRecording == null)
				{
					return;
				}
				this.toolStripButtonStartRecording.Click += this.OnButtonStartRecording_Click;
				this.toolStripButtonStartRecording.Visible = this.startRecordingVisible;
			}
		}

		internal ToolStripButton ToolStripButtonStopRecording
		{
			set
			{
				if (this.toolStripButtonStopRecording != null)
				{
					this.toolStripButtonStopRecording.Click -= this.OnButtonStopRecording_Click;
				}
				this.toolStripButtonStopRecording = value;
				if (this.toolStripButtonStopRecording == null)
				{
					return;
				}
				this.toolStripButtonStopRecording.Click += this.OnButtonStopRecording_Click;
				this.toolStripButtonStopRecording.Visible = this.stopRecordingVisible;
			}
		}

		internal VoiceRecordingController VoiceRecordingController
		{
			set
			{
				if (this.voiceRecordingController != null)
				{
					this.voiceRecordingController.StatesChanged -= this.HandleControllerChanged;
				}
				this.voiceRecordingController = value;
				if (this.voiceRecordingController != null)
				{
					this.voiceRecordingController.StatesChanged += this.HandleControllerChanged;
				}
				// Setting either controller re-evaluates visibility straight away, so the toolbar
				// never shows a state left over from the previous controller.
				this.ValidateVoiceRecording();
			}
		}

		internal StateController StateController
		{
			set
			{
				if (this.stateController != null)
				{
					this.stateController.Changed -= this.HandleControllerChanged;
					this.stateController.CallDisregarded -= this.HandleCallDisregarded;
					// The release message is routed to the same cleanup as a disregarded call, so
					// the free-text input is reset in both cases.
					this.stateController.EmsController.ReleaseMessage -= HandleCallDisregarded;
				}
				this.stateController = value;
				if (this.stateController != null)
				{
					this.stateController.Changed += this.HandleControllerChanged;
					this.stateController.CallDisregarded += this.HandleCallDisregarded;
					// EmsController is dereferenced without a check, so any assigned
					// StateController must have a non-null EmsController.
					this.stateController.EmsController.ReleaseMessage += HandleCallDisregarded;
				}
				this.ValidateVoiceRecording();
			}
		}


		/// <summary>
		/// Cached visibility, so it can be applied to a button assigned later.
		/// </summary>
		private bool startRecordingVisible;

		private bool StartRecordingVisible
		{
			set
			{
				this.startRecordingVisible = value;
				if (this.toolStripButtonStartRecording != null)
				{
					this.toolStripButtonStartRecording.Visible = value;
				}
			}
		}

		private bool stopRecordingVisible;

		private bool StopRecordingVisible
		{
			set
			{
				this.stopRecordingVisible = value;
				if (this.toolStripButtonStopRecording != null)
				{
					this.toolStripButtonStopRecording.Visible = value;
				}
			}
		}

		private bool startMultiRecordingVisible;

		private bool StartMultiRecordingVisible
		{
			set
			{
				this.startMultiRecordingVisible = value;
				if (this.toolStripButtonStartMultiRecording != null)
				{
					this.toolStripButtonStartMultiRecording.Visible = value;
				}
			}
		}

		private bool stopMultiRecordingVisible;

		private bool StopMultiRecordingVisible
		{
			set
			{
				this.stopMultiRecordingVisible = value;
				if (this.toolStripButtonStopMultiRecording != null)
				{
					this.toolStripButtonStopMultiRecording.Visible = value;
				}
			}
		}

		private Font menuItemFont;

		internal Font MenuItemFont
		{
			set
			{
				this.menuItemFont = value;
			}
		}

		#endregion // public properties

		#region event handling

		/// <summary>
		/// Shared handler for both controllers' change events. Exceptions are logged and not
		/// rethrown, so a failure never reaches the raising controller.
		/// </summary>
		private void HandleControllerChanged(object sender, EventArgs args)
		{
			try
			{
				this.ValidateVoiceRecording();
			}
			catch (Exception exc)
			{
				Logger.ErrorException(exc);
			}
		}

		/// <summary>
		/// Chooses exactly one button pair. Nothing is shown without both controllers and recording
		/// permission. Multi-recording or any free-text field uses the split buttons; otherwise the
		/// simple start/stop pair is used.
		/// </summary>
		private void ValidateVoiceRecording()
		{
			if (this.stateController == null || this.voiceRecordingController == null || !this.stateController.AbleToStartStopRecording)
			{
				this.StartRecordingVisible = false;
				this.StopRecordingVisible = false;
				this.StartMultiRecordingVisible = false;
				this.StopMultiRecordingVisible = false;
			}
            else if (this.stateController.AbleToUseMultiRecording || this.voiceRecordingController.FreeTxtInputForRecordingSubject > 0)
			{
				this.StartRecordingVisible = false;
				this.StopRecordingVisible = false;
				// Start and stop split buttons are mutually exclusive: any visible active
				// recording shows only Stop. For example, a count of 1 hides Start.
				this.StartMultiRecordingVisible = this.voiceRecordingController.VisibleActiveRecordingCount == 0;
				this.StopMultiRecordingVisible = this.voiceRecordingController.VisibleActiveRecordingCount > 0;
			}
			else
			{
				this.StartMultiRecordingVisible = false;
				this.StopMultiRecordingVisible = false;
				this.StartRecordingVisible = this.stateController.AbleToStartRecording;
				this.StopRecordingVisible = this.stateController.AbleToStopRecording;
			}

			// Queued stop blinks are raised only after the visibility update, and the queue is
			// cleared even when no handler is attached.
			foreach (VoiceRecordingThemeBlinkEventArgs eventArgs in this.voiceRecordingJobs)
			{
				this.VoiceRecordingThemeBlink?.Invoke(this, eventArgs);
			}
			this.voiceRecordingJobs.Clear();
		}

		private void OnButtonStartRecording_Click(object sender, EventArgs args)
		{
			try
			{
				if (this.stateController == null)
				{
					return;
				}
				this.stateController.StartVoiceRecording();
			}
			catch (Exception exc)
			{
				Logger.ErrorException(exc);
			}
		}

		private void OnButtonStopRecording_Click(object sender, EventArgs args)
		{
			try
			{
				if (this.stateController == null)
				{
					return;
				}
				Logger.Debug("VoiceRecordingController.Stop");
				this.stateController.StopVoiceRecording();
			}
			catch (Exception exc)
			{
				Logger.ErrorException(exc);
			}
		}

		/// <summary>
		/// With at most one theme and no required text, a click starts directly instead of opening
		/// the menu. This method has no try/catch, so an exception here reaches the caller.
		/// </summary>
		private void OnToolStripButtonStartMultiRecording_ButtonClick(object sender, EventArgs args)
		{
            // GetFirstTheme returns null with zero themes; a missing theme counts as not
            // requiring text input.
            if (this.voiceRecordingController != null && this.voiceRecordingController.ThemesCount <= 1 &&
                !(this.voiceRecordingController.GetFirstTheme?.TextInputRequired ?? false))
			{
			    // When the first recording cannot be started through the theme controller, it
			    // falls back to the state controller's plain start; stateController is not
			    // null-checked.
			    if (!this.voiceRecordingController.StartFirstRecording())
			        this.stateController.StartVoiceRecording();
			                
                var theme = this.voiceRecordingController.GetFirstTheme;
                if (theme == null)
			        return;
			    // Start raises the stop-blink event immediately; stop only queues it (see
			    // voiceRecordingJobs).
			    if (this.VoiceRecordingThemeStopBlink != null && theme.FlashingConfigured)
			        this.VoiceRecordingThemeStopBlink.Invoke(this, new VoiceRecordingThemeBlinkEventArgs(theme.BlinkingConfig, theme.RecordingThemeId));
			}			
			else
				this.toolStripButtonStartMultiRecording.ShowDropDown();
		}

        private void OnToolStripButtonStopMultiRecording_ButtonClick(object sender, EventArgs args)
        {
            try
            {
                // The single-theme shortcut mirrors the start path, but the text-input condition
                // does not apply when stopping.
                if (this.voiceRecordingController != null && this.voiceRecordingController.ThemesCount <= 1)
                {
                    if (!this.voiceRecordingController.StopFirstRecording())
                    {
                        Logger.Debug("VoiceRecordingController.Stop");
                        this.stateController.StopVoiceRecording();
                    }
                    var theme = this.voiceRecordingController.GetFirstTheme;
                    if (theme == null)
                        return;
                    // Queued, not raised, so the stop blink fires only after the controller's
                    // change event has refreshed the buttons.
                    if (theme.FlashingConfigured)
                        this.voiceRecordingJobs.Add(new VoiceRecordingThemeBlinkEventArgs(theme.BlinkingConfig,
                            theme.RecordingThemeId));
                }
                else
                    this.toolStripButtonStopMultiRecording.ShowDropDown();
            }
            catch (Exception exc)
            {
                Logger.ErrorException(exc);
            }
        }

        /// <summary>
        /// Shared by both split buttons; the menu is rebuilt on every opening so the items reflect
        /// the current active/inactive state.
        /// </summary>
        private void OnToolStripButtonMultiRecording_DropDownOpening(object sender, EventArgs args)
		{
			if (this.voiceRecordingController == null || this.stateController == null)
			{
				return;
			}
			if (!(sender is ToolStripSplitButton toolStripButton))
			{
				return;
			}
			toolStripButton.DropDownItems.Clear();
			foreach (ThemeVoiceRecordingState recordingState in this.voiceRecordingController.States)
			{
				// Automatic-mode recordings are left out only when the controller asks for them to
				// be hidden.
				if (this.voiceRecordingController.HideAutomaticRecordings && recordingState.RecordingMode == RecordingModeValues.Automatic)
				{
					continue;
				}				
				toolStripButton.DropDownItems.Add(GetRecordingToolStripItem(recordingState, this.OnMultiRecordingThemeClick));
			}
			if (this.voiceRecordingController.FreeTxtInputForRecordingSubject > 0)
			{
				var separator = new ToolStripSeparator();
				toolStripButton.DropDownItems.Add(separator);
				toolStripButton.DropDownItems.Add(this.HostedInputControl);

				// Applied only when the input control is hosted, so the hosted editor's background
				// matches the dropdown.
				toolStripButton.DropDown.BackColor = Control.DefaultBackColor;
			}
		}

		/// <summary>
		/// Each get creates a new input control, replacing the previous reference; it is called
		/// once per dropdown opening, so the last one built is the one cleaned up.
		/// </summary>
		private ToolStripControlHost HostedInputControl
		{
			get
			{
				this.freeTextInputControl = new InputRecordingSubject(this.voiceRecordingController);
				this.freeTextInputControl.SetDataSource(true);
				this.hostedInputControl = new ToolStripControlHost(this.freeTextInputControl);
				return this.hostedInputControl;
			}
		}

		/// <summary>
		/// Resets the free-text input only when one has been created; nothing happens before the
		/// first dropdown opening.
		/// </summary>
		private void HandleCallDisregarded(object sender, EventArgs args)
		{
			try
			{
				if (this.hostedInputControl != null)
				{
					((InputRecordingSubject)this.hostedInputControl.Control).CleanUp();
				}
			}
			catch (Exception exc)
			{
				Logger.ErrorException(exc);
			}
		}

		private void OnMultiRecordingThemeClick(object sender, EventArgs args)
		{
			if (this.voiceRecordingController == null)
			{
				return;
			}
			if (!(sender is ToolStripMenuItem menuItem))
			{
				return;
			}
			// Each menu item carries its recording state in Tag (set in
			// GetRecordingToolStripItem); items without one are ignored.
			if (!(menuItem.Tag is ThemeVoiceRecordingState recordingState))
			{
				return;
			}
			if (recordingState.RecordingActive)
			{
				this.voiceRecordingController.Stop(recordingState);
				if (recordingState.FlashingConfigured)
				{
					this.voiceRecordingJobs.Add(new VoiceRecordingThemeBlinkEventArgs(recordingState.BlinkingConfig, recordingState.RecordingThemeId));
				}
			}
			else
			{
				if (recordingState.TextInputRequired)
				{
					// The value is the number of free-text fields. Every field in use must be
					// filled before a start, or a message box is shown and nothing starts. Other
					// values fall through without starting.
					switch (this.voiceRecordingController.FreeTxtInputForRecordingSubject)
					{
						case 1:
							if (string.IsNullOrEmpty(this.voiceRecordingController.FirstFreeTextInput))
							{
								XtraMessageBox.Show(Captions.Füllen_Sie_das_Freitextfeld_zur_Benennung_der_Gesprächsaufzeichnung_aus, Captions.Start_nicht_möglich, 
									MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							else
							{
								// The subject is stored before Start, so the recording picks it
								// up.
								this.voiceRecordingController.StoreRecordingSubject(this.voiceRecordingController.FirstFreeTextInput);
								this.voiceRecordingController.Start(recordingState.RecordingThemeId);
								this.InvokeVoiceRecordingThemeStopBlink(recordingState);
							}
							break;
						case 2:
							if (string.IsNullOrEmpty(this.voiceRecordingController.FirstFreeTextInput) ||
							    string.IsNullOrEmpty(this.voiceRecordingController.SecondFreeTextInput))
							{
								XtraMessageBox.Show(Captions.Füllen_Sie_die_beiden_Freitextfelder_zur_Benennung_der_Gesprächsaufzeichnung_aus, Captions.Start_nicht_möglich, 
									MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							else
							{
                                this.voiceRecordingController.StoreRecordingSubject(this.voiceRecordingController.FirstFreeTextInput, this.voiceRecordingController.SecondFreeTextInput);
                                this.voiceRecordingController.Start(recordingState.RecordingThemeId);
								this.InvokeVoiceRecordingThemeStopBlink(recordingState);
							}
							break;
                    }
					
				}
				else
				{
					this.voiceRecordingController.Start(recordingState.RecordingThemeId);
					this.InvokeVoiceRecordingThemeStopBlink(recordingState);
				}
			}
		}

		private void InvokeVoiceRecordingThemeStopBlink(ThemeVoiceRecordingState recordingState)
		{
			if (this.VoiceRecordingThemeStopBlink != null && recordingState.FlashingConfigured)
			{
				this.VoiceRecordingThemeStopBlink.Invoke(this, new VoiceRecordingThemeBlinkEventArgs(recordingState.BlinkingConfig, recordingState.RecordingThemeId));
			}
		}

		private static readonly Image greenLedImage = Resources.Led_Green_Embedded_17;
		private static readonly Image redLedImage = Resources.Led_Red_Embedded_17;

		private ToolStripMenuItem GetRecordingToolStripItem(ThemeVoiceRecordingState recordingState, EventHandler clickEventHandler)
		{
			// An active theme shows a Stop caption with a red LED, an inactive one a Start caption
			// with a green LED; the caption resources are format strings filled with the theme
			// name.
			ToolStripMenuItem menuItem = recordingState.RecordingActive ? 
				new ToolStripMenuItem(string.Format(Captions.Stop, recordingState.RecordingThemeName), redLedImage) :
				new ToolStripMenuItem(string.Format(Captions.Start, recordingState.RecordingThemeName), greenLedImage);
			menuItem.ImageTransparentColor = Color.Transparent;
			// No scaling keeps the embedded LED images at their own size.
			menuItem.ImageScaling = ToolStripItemImageScaling.None;
			menuItem.Tag = recordingState;
			menuItem.Font = this.menuItemFont;
			menuItem.Click += clickEventHandler;
			return menuItem;
		}
		#endregion // event handling
	}
}
