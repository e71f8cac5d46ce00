/*
 * Keeps the call-control toolbar in step with the ACD state controller and the group
 * configuration. AssumeAcdStatePermissions reads the controller's Able* flags and turns them into
 * the enabled state and visibility of the toolbar buttons, first moving onto the UI thread. Group
 * configuration changes rebind the target and cost-center lookups and reselect the current group
 * and the default quick dial; a released call clears the consult reason and resets the target.
 * Pressing Return starts a call built by GetCallSetupInformation. The selectedIndexChanged flag,
 * shared by three key and selection handlers, decides whether that Return dials.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Versioning;
using System.Text;
using System.Windows.Forms;

using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.AgentCallHistory;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Ums;
using AgentClient.CrossCutting.Logger;

using DevExpress.XtraBars;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Utils;

using WeifenLuo.WinFormsUI.Docking;

#endregion Using

namespace AgentClient.App.Forms
{
	internal partial class FormCallControl : DockingDockContent
	{
		#region Methods
		#region Private Methods

		/// <summary>
		/// Event handler that can be raised on any thread. The flags are logged before the thread
		/// check, so a call from a background thread logs them twice: once here and once when the
		/// marshalled call re-enters.
		/// </summary>
		internal void AssumeAcdStatePermissions(object sender, EventArgs eventArgs)
		{
			Logger.DebugM(
				"Flags:" +
				String.Format(" AbleToAnswerCall={0},", stateController.AbleToAnswerCall) +
				String.Format(" AbleToTransfer={0},", stateController.AbleToTransfer) +
				String.Format(" AbleToTransferBlind={0}", stateController.AbleToTransferBlind));

			if (InvokeRequired)
			{
				// Invoke is synchronous: the raising thread waits until the UI thread has applied
				// every flag below.
				Invoke(new Action<Object, EventArgs>(AssumeAcdStatePermissions), sender, eventArgs);
			}
			else
			{
				// Make-call stays disabled while a call is waiting to be answered, even when
				// outbound calls are allowed.
				toolStripButtonMakeCall.Enabled = !stateController.AbleToAnswerCall && stateController.AbleToMakeOutboundCall;
				toolStripButtonAnswer.Enabled = stateController.AbleToAnswerCall;
				toolStripButtonHangUp.Enabled = stateController.AbleToHangUp;
				// Hold and Back share one place on the bar. When AbleToBack is true, Back is shown
				// and Hold is hidden and disabled; otherwise Hold is shown and Back is hidden.
				toolStripButtonHold.Enabled = !stateController.AbleToBack && stateController.AbleToPutOnHold;
				toolStripButtonBack.Enabled = stateController.AbleToBack;
				toolStripButtonHold.Visibility = stateController.AbleToBack ? BarItemVisibility.Never : BarItemVisibility.Always;
				toolStripButtonBack.Visibility = stateController.AbleToBack ? BarItemVisibility.Always : BarItemVisibility.Never;

				// While the throttle timer runs, the Ready button keeps whatever state it already
				// has, so repeated state events cannot re-enable it early.
				if (!isThrottleTimerRunning)
				{
					toolStripButtonReady.Enabled = stateController.AbleToSetReady;
				}

				toolStripButtonBlindTransfer.Enabled = stateController.AbleToTransferBlind;
				toolStripButtonTransfer.Enabled = stateController.AbleToTransfer;
				toolStripButtonConsult.Enabled = stateController.AbleToConsult;
				toolStripButtonConference.Enabled = stateController.AbleToCreateConference;
				toolStripButtonInquiry.Enabled = stateController.AbleToMakeInquiryCall;
				toolStripButtonStartMute.Enabled = stateController.AbleToStartMute;
				toolStripButtonStopMute.Enabled = stateController.AbleToStopMute;
				// Start and stop mute form the same kind of toggle pair as Hold and Back.
				// AbleToStopMute alone decides which of the two is visible.
				toolStripButtonStartMute.Visibility = stateController.AbleToStopMute ? BarItemVisibility.Never : BarItemVisibility.Always;
				toolStripButtonStopMute.Visibility = stateController.AbleToStopMute ? BarItemVisibility.Always : BarItemVisibility.Never;

				toolStripButtonAcdLogout.Visibility = stateController.AbleToAcdLogout ? BarItemVisibility.Always : BarItemVisibility.Never;
				toolStripButtonAcdLogout.Enabled = stateController.AbleToAcdLogout;
				toolStripButtonAcdLogin.Enabled = stateController.AbleToAcdLogin;
				// The agent-number box appears only when the current number is incomplete and an
				// ACD login is possible. For example, Incomplete true and AbleToAcdLogin true give
				// Always; once logged in, AbleToAcdLogin turns false and the box is hidden.
				toolStripTextBoxAgentNumber.Visibility = agentInfo.CurrentAgentNumber.Incomplete && stateController.AbleToAcdLogin ? BarItemVisibility.Always : BarItemVisibility.Never;
				toolStripButtonChangeNumber.Visibility = agentInfo.AlternateNumberActive && stateController.AbleToAcdLogin ? BarItemVisibility.Always : BarItemVisibility.Never;

				buttonPause.Enabled = stateController.AbleToSetPause;
				toolStripButtonAddWrapUpTime.Enabled = stateController.AbleToAddWrapUpTime;

				// The OM button is visible only in the Pause state with a blending partner
				// available. Its enabled state depends separately on the partner being logged in,
				// so it can be visible but disabled.
				buttonOM.Visibility = stateController.GetCurrentState().Value == ExtendedStateValues.Pause && agentInfo.BlendingPartnerAvailable ? BarItemVisibility.Always : BarItemVisibility.Never;
				buttonOM.Enabled = agentInfo.BlendingPartnerLoggedIn;
				buttonMeetMe.Visibility = stateController.IsAvailableMeetMeButton ? BarItemVisibility.Always : BarItemVisibility.Never;
				buttonMeetMe.Enabled = stateController.AbleToStartMeetMe;

				toolStripButtonEmergency.Enabled = stateController.AbleToCallEmergency;
				toolStripButtonEmergency.Visibility = stateController.AbleToCallEmergency ? BarItemVisibility.Always : BarItemVisibility.Never;

				toolStripButtonStopRecEval.Enabled = stateController.AbleToStopRecordingEvaluation;
				toolStripButtonStopRecEval.Visibility = configController.RecordingEvaluationVisible ? BarItemVisibility.Always : BarItemVisibility.Never;

				toolStripButtonJunk.Enabled = stateController.AbleToMarkAsJunk;
				toolStripButtonJunk.Visibility = stateController.AbleToMarkAsJunk ? BarItemVisibility.Always : BarItemVisibility.Never;

				toolStripButtonStopAutoRecording.Enabled = stateController.AbleToStopPossibleAutomaticRecording;
				toolStripButtonStopAutoRecording.Visibility = stateController.GroupFeatures.HideAutomaticRecordings ? BarItemVisibility.Always : BarItemVisibility.Never;

				toolStripLabelAgentNumberPreFix.Caption = agentInfo.CurrentAgentNumber.Number;
				toolStripLabelAgentNumberPreFix.Visibility = stateController.AbleToAcdLogin ? BarItemVisibility.Always : BarItemVisibility.Never;

				toolStripLabelAgentNumberPostFix.Caption = agentInfo.CurrentAgentNumber.NumberPostExtension;
				toolStripLabelAgentNumberPostFix.Visibility = stateController.AbleToAcdLogin ? BarItemVisibility.Always : BarItemVisibility.Never;

				toolStripButtonStartDataSetProcessing.Enabled = stateController.AbleToStartDataSetAgentProcessing || stateController.AbleToStartEmsWorkitem;
				// Enabled either when contact reasons can be sent, or when finishing is allowed
				// and the current message is not new. The null-conditional chain compared with
				// false yields false when the EMS controller or its message is null.
				toolStripButtonStopDataSetProcessing.Enabled = stateController.AbleToSendContactReasons || ((stateController.AbleToFinishDataSetAgentProcessing || stateController.AbleToFinishEmsWorkitem) && stateController.EmsController?.CurrentMessage?.IsNewMessage == false);
				// Sending requires a mail or Internal return channel and an existing, non-new
				// message. The interim-replies button then copies this enabled state.
				toolStripButtonEmsSent.Enabled = stateController.AbleToSendEmsWorkitem && (stateController.CurrentEmsReturnChannel == EmsChannelSimpleType.mail || stateController.CurrentEmsReturnChannel == EmsChannelSimpleType.Internal) && stateController.EmsController?.CurrentMessage != null && stateController.EmsController.CurrentMessage.IsNewMessage == false;
				barLargeButtonInterimReplies.Enabled = toolStripButtonEmsSent.Enabled;

				toolStripButtonStartDataSetProcessing.Visibility = stateController.AbleToStartDataSetAgentProcessing || stateController.AbleToStartEmsWorkitem ? BarItemVisibility.Always : BarItemVisibility.Never;
				// The Sent button is hidden exactly when the UMS item can be marked successful.
				toolStripButtonEmsSent.Visibility = stateController.AbleToMarkUmsSuccessful ? BarItemVisibility.Never : BarItemVisibility.Always;
				barLargeButtonInterimReplies.Visibility = configController.EnableInterimReplies ? BarItemVisibility.Always : BarItemVisibility.Never;
				// Once contact reasons are selected, NoContactReasonsSelected is false and the
				// button switches to Check style.
				toolStripButtonStopDataSetProcessing.ButtonStyle = stateController.NoContactReasonsSelected ? BarButtonStyle.Default : BarButtonStyle.Check;
				toolStripButtonUmsInboundAbort.Enabled = stateController.AbleToMarkUmsUnsuccessful;
				toolStripButtonUmsInboundTimeAdd.Enabled = stateController.AbleToAddUmsDurationTime || stateController.AbleToAddDataSetDurationTime || stateController.AbletoAddEmsDurationTime;
				buttonMeetMe.Enabled = stateController.AbleToStartMeetMe;

				toolStripButtonEmailTransfer.Enabled = stateController.AbleToTransferUms && stateController.EmsController.CurrentMessage != null && stateController.EmsController.CurrentMessage.IsNewMessage == false;
				toolStripButtonMultiEmailTransfer.Enabled = stateController.AbleToTransferUms && stateController.EmsController.CurrentMessage != null && stateController.EmsController.CurrentMessage.IsNewMessage == false;

				// The multi-recipient transfer is shown only for a Transaction-channel message
				// with external forwarding allowed and transaction type mail. The next line shows
				// the single transfer otherwise, so exactly one of the two is visible.
				toolStripButtonMultiEmailTransfer.Visibility = configController.ExternalForwardPossible && acdSession.EmsController.CurrentEmsTransactionType == EmsChannelSimpleType.mail && stateController.EmsController.CurrentMessage != null && stateController.EmsController.CurrentMessage.UmsChannel == UmsInboundChannels.Transaction ? BarItemVisibility.Always : BarItemVisibility.Never;
				toolStripButtonEmailTransfer.Visibility = toolStripButtonMultiEmailTransfer.Visibility == BarItemVisibility.Always ? BarItemVisibility.Never : BarItemVisibility.Always;
				toolStripButtonFollowUp.Enabled = stateController.AbleToTransferUms && stateController.EmsController.CurrentMessage != null && stateController.EmsController.CurrentMessage.IsNewMessage == false;

				toolStripButtonDeferChat.Enabled = stateController.AbleToDeferChat;

				// Follow-up visibility changes only while a message exists; with no message it
				// keeps its previous visibility.
				if (stateController.CurrentMessage != null)
				{
					toolStripButtonFollowUp.Visibility = stateController.CurrentMessage.UmsChannel == UmsInboundChannels.Transaction ? BarItemVisibility.Always : BarItemVisibility.Never;
				}

				// The recording buttons below read startRecordingVisible and stopRecordingVisible
				// after this call.
				ValidateVoiceRecording();

				toolStripButtonStartRecording.Enabled = startRecordingVisible;
				toolStripButtonStartRecording.Visibility = startRecordingVisible ? BarItemVisibility.Always : BarItemVisibility.Never;
				toolStripButtonStopRecording.Enabled = stopRecordingVisible;
				toolStripButtonStopRecording.Visibility = stopRecordingVisible ? BarItemVisibility.Always : BarItemVisibility.Never;
				toolStripButtonMessager.Enabled = stateController.AbleToUseMessenger;
				toolStripButtonMessager.Visibility = stateController.AbleToUseMessenger ? BarItemVisibility.Always : BarItemVisibility.Never;

				// Runs after the login button's Enabled was set from AbleToAcdLogin, so whatever
				// it decides from the typed agent number is applied last.
				ValidateAcdLoginButton(toolStripTextBoxAgentNumber.EditValue);

				// The operation text is overwritten only while a call exists; otherwise the last
				// value stays.
				if (stateController.CurrentCall != null)
				{
					textBoxOperation.Text = stateController.CurrentCall.OperationValue;
				}

				buttonEmsStopp.Visibility = stateController.AbleToStopEms ? BarItemVisibility.Always : BarItemVisibility.Never;
			}
		}

		/// <summary>
		/// Each inbound UMS message refreshes the contact reasons.
		/// </summary>
		private void HandleInboundMessage(object sender, UmsInboundHandlerEventArgs e)
		{
			FillContactReasons();
		}

		private void HandleGroupConfigChanged(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				// The handler re-enters on the UI thread and returns, so the rebinding below runs
				// only once.
				Invoke(new Action<Object, EventArgs>(HandleGroupConfigChanged), sender, e);
				return;
			}

			//--- Datasource des Combobox Ziel neu binden
			comboBoxTarget.Properties.DataSource = null;
			// The data source was cleared to null first, so the lookup rebinds even when
			// quickDialView is the same list instance.
			comboBoxTarget.Properties.DataSource = quickDialView;
			// Caps the drop-down height at maxShownLinesCallingTarget. If that cap is 10, 25 quick
			// dials give 10 rows and 4 give 4.
			comboBoxTarget.Properties.DropDownRows = quickDialView.Count > maxShownLinesCallingTarget ? maxShownLinesCallingTarget : quickDialView.Count;

			if (configController.CurrentGroup != null)
			{
				// The group is selected only if bindingSourceGroup contains it; otherwise the
				// combobox and the operation row keep their state. The operation row is shown only
				// when the group config allows user data.
				if (bindingSourceGroup.Any(x => x.ItemId == configController.CurrentGroup.ItemId))
				{
					comboBoxGroup.EditValue = configController.CurrentGroup.ItemId;
					layoutControlOperation.Visibility = configController.GetCurrentGroupConfig().AllowUserData ? LayoutVisibility.Always : LayoutVisibility.Never;
				}
			}
			else
			{
				comboBoxGroup.EditValue = null;
			}

			var defaultQuickDialIdInt = configController.DefaultQuickDialTarget;
			// The default quick dial is looked up by Id, but EditValue takes its ItemId because
			// ItemId is the lookup's ValueMember.
			var tmpQuickDial = quickDialView.FirstOrDefault(x => x.Id == defaultQuickDialIdInt);
			if (tmpQuickDial != null)
			{
				comboBoxTarget.EditValue = tmpQuickDial.ItemId;
			}

			buttonMeetMe.Enabled = stateController.AbleToStartMeetMe;
			PrepareMeetmeButton();

			FillContactReasons();

			// Feature DeferChat anzeigen
			toolStripButtonDeferChat.Visibility = BarItemVisibility.Always;

			// Cost centers are copied fresh into the binding source, then rebound with the same
			// null-then-set pattern and row cap as the target lookup.
			bindingSourceCostCenter.Clear();
			foreach (var item in configController.SelectAbleCostCenters)
			{
				bindingSourceCostCenter.Add(item);
			}

			comboBoxCostCenter.Properties.DataSource = null;
			comboBoxCostCenter.Properties.DataSource = bindingSourceCostCenter;
			comboBoxCostCenter.Properties.DropDownRows = bindingSourceCostCenter.Count > maxShownLinesCallingTarget ? maxShownLinesCallingTarget : bindingSourceCostCenter.Count;
		}

		/// <summary>
		/// Only targets taken from the agent call history are added to the call list; other targets
		/// are ignored. Exceptions are logged and not rethrown.
		/// </summary>
		private void HandleStateControllerMakeOutboundCallInvoked(object sender, CallSetupInformationEventArgs args)
		{
			try
			{
				Logger.DebugM("");

				var callingTarget = args.CallSetupInformation.Target;
				if (callingTarget is AgentCallHistoryEntry)
				{
					AddValueToCallList(callingTarget.DialableAddress);
				}
			}
			catch (Exception exc)
			{
				Logger.ErrorException(exc);
			}
		}


		/// <summary>
		/// Clears the consult-reason row and cleans up the recording subject. A default quick dial
		/// that is found takes precedence and returns early; if none is configured or the
		/// configured one is missing, ResetQuickDialTarget decides whether ItemIndex -1 clears the
		/// selection.
		/// </summary>
		private void HandleCallReleased(object sender, CallHandlerEventArgs args)
		{
			layoutConsultReason.Visibility = LayoutVisibility.Never;
			textBoxConsultReason.Enabled = false;
			textBoxConsultReason.Text = string.Empty;

			if (inputRecordingSubject != null)
			{
				inputRecordingSubject.CleanUp();
			}

			if (configController.DefaultQuickDialTarget != 0)
			{
				if (quickDialView?.FirstOrDefault(x => x.Id == configController.DefaultQuickDialTarget) is AcdQuickDial currentQuickDial)
				{
					comboBoxTarget.EditValue = currentQuickDial.ItemId;
					return;
				}
			}

			if (configController.ResetQuickDialTarget)
			{
				comboBoxTarget.ItemIndex = -1;
			}
		}

		/// <summary>
		/// Every Return clears the flag before the key is handled. HandleKeyDown then dials unless
		/// a selection change is reported in between and sets the flag again.
		/// </summary>
		private void HandleComboBoxTargetPreviewKeyDown(object sender, PreviewKeyDownEventArgs args)
		{
			if (args.KeyCode == Keys.Return)
			{
				selectedIndexChanged = false;
			}
		}

		/// <summary>
		/// Marks that the selection changed, so a following Return skips dialing until
		/// PreviewKeyDown clears the flag.
		/// </summary>
		private void HandleComboBoxTargetSelectedIndexChanged(object sender, EventArgs args)
		{
			selectedIndexChanged = true;
		}

		private void HandleKeyDown(object sender, KeyEventArgs args)
		{
			try
			{
				// Only Return starts a call, and only while no selection change is pending.
				if (args.KeyCode != Keys.Return || selectedIndexChanged) return;

				Logger.TraceM("(sender={0}) pressed return key --> makecall", sender);
				var callSetupInformation = GetCallSetupInformation();

				// With invalid setup information or no state controller, nothing is dialed and a
				// warning is logged.
				if (callSetupInformation.Valid && stateController != null)
				{
					stateController.MakeCall(callSetupInformation, true);
				}
				else
				{
					Logger.Warn("MakeCall aborted because invalid callSetupInformation");
				}
			}
			catch (Exception exc)
			{
				Logger.ErrorException(exc);
			}
		}

		/// <summary>
		/// FirstValue decides whether the consult-reason row is visible, and SecondValue whether it
		/// is editable. When editing is off the text is cleared, so the row can be visible but
		/// empty.
		/// </summary>
		private void HandlePhase2FeaturesAvailabilityChanged(object sender, BoolBoolEventArgs args)
		{
			layoutConsultReason.Visibility = args.FirstValue ? LayoutVisibility.Always : LayoutVisibility.Never;
			textBoxConsultReason.Enabled = args.SecondValue;
			if (!args.SecondValue)
			{
				textBoxConsultReason.Text = string.Empty;
			}
		}

		private void HandleAdditonalConsultInformationReceived(object sender, AdditonalConsultInformationReceivedEventArgs args)
		{
			Logger.DebugM("");

			// Replaces any typed consult reason with the text received from the consulted side.
			textBoxConsultReason.Text = args.InformationTextFromAgent;
		}

		/// <summary>
		/// Builds the status text: the consult prefix, then "group (agent)" when a group name is
		/// present, or else the consulted number. After that comes the state suffix; Initiated, for
		/// example, adds the queue caption and the position and waiting time formatted from
		/// WaitingPosition and WaitingTime.
		/// </summary>
		private void HandlePhantomCallInformationChanged(object sender, AcdPhantomCallStateEventArgs args)
		{
			Logger.DebugM("");

			var stateInformationText = new StringBuilder();
			stateInformationText.Append(Captions.Rückfrage);
			stateInformationText.Append(Captions.Bindestrich_mit_Leerzeichen);

			if (!string.IsNullOrEmpty(args.ConsultedGroupName) && !string.IsNullOrEmpty(args.ConsultedGroupName))
			{
				stateInformationText.AppendFormat("{0} ({1})", args.ConsultedGroupName, args.ConsultedAgentName);
				stateInformationText.Append(Captions.Bindestrich_mit_Leerzeichen);
			}
			else if (!string.IsNullOrEmpty(args.ConsultedNumber))
			{
				stateInformationText.Append(args.ConsultedNumber);
				stateInformationText.Append(Captions.Bindestrich_mit_Leerzeichen);
			}

			switch (args.PhantomCallStateInfo)
			{
				case PhantomCallStateInfo.PhantomCallNone:
					// PhantomCallNone empties the whole builder, prefix included. Values not
					// listed keep only the prefix and the consulted party.
					stateInformationText.Remove(0, stateInformationText.Length);
					break;
				case PhantomCallStateInfo.PhantomCallInitiated:
					stateInformationText.Append(Captions.In_Warteschleife);
					stateInformationText.Append(Captions.Bindestrich_mit_Leerzeichen);
					stateInformationText.Append(string.Format(Captions.Position_0_ca_1_s_Wartezeit, args.WaitingPosition, args.WaitingTime));
					break;
				case PhantomCallStateInfo.PhantomCallCalling:
					stateInformationText.Append(Captions.Anwahl);
					break;
				case PhantomCallStateInfo.PhantomCallAlerting:
					stateInformationText.Append(Captions.Klingelt);
					break;
				case PhantomCallStateInfo.PhantomCallConnectedWaitingForConference:
					stateInformationText.Append(Captions.Wartet_auf_Konferenz);
					break;
				case PhantomCallStateInfo.PhantomCallConnectedIsInConference:
					stateInformationText.Append(Captions.In_Konferenz);
					break;
			}
		}

		private void HandlePhantomCallInformationNeeded(object sender, CallSetupInformationEventArgs args)
		{
			Logger.DebugM("");
			// Copies the consult-reason text into the outgoing call setup.
			args.CallSetupInformation.GetInformationForConsultAgent = GetInformationForConsultAgent();
		}

		private void HandleBarManagerCustomDrawItem(object sender, BarItemCustomDrawEventArgs e)
		{
			// Only highlighted items with a drop-down are custom drawn. All others keep default
			// drawing because Handled stays false.
			if (e.ShouldDrawDropDown)
			{
				if (e.State == BarLinkState.Highlighted)
				{
					// Drawing order matters: the arrow strip and separator are painted after the
					// text, and the arrow last so it sits on top.
					e.Handled = true;
					e.DrawBackground();
					e.DrawGlyph();
					e.DrawText();
					drawArrowBackground(e);
					drawArrowSeperator(e);
					e.DrawArrow();
				}
			}
		}

		private void drawArrowSeperator(BarItemCustomDrawEventArgs e)
		{
			Color c2 = Color.FromArgb(64, 0, 0, 0);
			Pen LineSeparatorPen;

			// With bounds X=100 and Width=60, right is 159 and the separator runs at x=149 over
			// the full height. It is drawn in black at alpha 64, so it appears as a faint line.
			int right = e.Bounds.X + e.Bounds.Width - 1;

			Rectangle r = e.Bounds;
			r.X = right - 8 - 2;
			r.Width = 8;

			Point p1 = new Point(r.X, r.Y);
			Point p2 = new Point(r.X, r.Y + r.Height);

			LineSeparatorPen = new Pen(c2);
			e.Graphics.DrawLine(LineSeparatorPen, p1, p2);
		}

		private void drawArrowBackground(BarItemCustomDrawEventArgs e)
		{

			Color c1 = Color.FromArgb(0xFF, 0xF0, 0xB2, 0xB7);
			Color c2 = Color.FromArgb(0xFF, 0xD7, 0xA0, 0xA5);

			int right = e.Bounds.X + e.Bounds.Width - 1;

			Rectangle r = e.Bounds;
			// With the same bounds, the 8-pixel strip covers x=150 to 157, starting one pixel
			// right of the separator line.
			r.X = right - 8 - 1;
			r.Width = 8;

			e.Graphics.FillRectangle(new SolidBrush(c2), r);
		}
		#endregion Private Methods


		/// <summary>
		/// Sets up the target lookup to show DescriptionLong sorted ascending and to use ItemId as
		/// the value, with no selection. Runs on the UI thread and does nothing for a null
		/// controller.
		/// </summary>
		private void SetDataSourceForComboBoxTarget(ConfigController configController)
		{
			try
			{
				if (InvokeRequired)
				{
					Invoke(new Action<ConfigController>(SetDataSourceForComboBoxTarget), configController);
					return;
				}

				Logger.DebugM("");
				if (configController == null) return;

				quickDialView = configController.SelectAbleComboBoxQuickDials;
				comboBoxTarget.Properties.DataSource = null;
				comboBoxTarget.Properties.DataSource = quickDialView;
				comboBoxTarget.Properties.DisplayMember = "DescriptionLong";
				comboBoxTarget.Properties.ValueMember = "ItemId";
				comboBoxTarget.Properties.Columns.Add(new LookUpColumnInfo("DescriptionLong"));
				comboBoxTarget.Properties.Columns["DescriptionLong"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
				comboBoxTarget.EditValue = null;
				comboBoxTarget.Properties.ShowFooter = false;
				comboBoxTarget.Properties.ShowHeader = false;
				comboBoxTarget.Properties.DropDownRows = quickDialView.Count > maxShownLinesCallingTarget ? maxShownLinesCallingTarget : quickDialView.Count;
				comboBoxTarget.CalcBestSize();
			}
			catch (Exception exc)
			{
				Logger.ErrorException(exc);
			}
		}


		/// <summary>
		/// Combines the chosen target with the consult reason. On an exception it logs and returns
		/// null, so callers receive null rather than an exception.
		/// </summary>
		internal CallSetupInformation GetCallSetupInformation()
		{
			try
			{
				var target = GetCallingTarget();
				Logger.TraceM("{0} --> {1}", comboBoxTarget.SelectedText, target);
				return new CallSetupInformation(target, GetInformationForConsultAgent());
			}
			catch (Exception exc)
			{
				Logger.ErrorException(exc);
				return null;
			}
		}

		private String GetInformationForConsultAgent()
		{
			// Returned as typed, possibly empty.
			return textBoxConsultReason.Text;
		}
		#endregion Methods
	}
}
