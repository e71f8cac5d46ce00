/*
 * Connects this call-control form to its controllers, the ACD session and its own toolbar buttons
 * and editors, and disconnects them again. RegisterEventHandler always calls
 * DeregisterEventHandler first, and the two methods list the same subscriptions in the same order,
 * so a change to one has to be made in the other. The remaining handlers keep the group and
 * cost-center combo boxes in step with configController, update the title bar, and route recording
 * buttons to stateController. Handlers that can be raised off the UI thread check InvokeRequired
 * and re-run themselves through Invoke before touching any control.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Security.Cryptography;
using System.Windows.Forms;
using AgentClient.App.Controls;
using AgentClient.App.Properties;
using AgentClient.Core;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Session;
using AgentClient.Core.VoiceRecording;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Enum;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ScreenRecording;
using WeifenLuo.WinFormsUI.Docking;
using DiscposerEnum = AgentClient.CrossCutting.Enum.DiscposerEnum;

namespace AgentClient.App.Forms
{
	internal partial class FormCallControl : DockingDockContent
	{
		/// <summary>
		/// Subscribes the form's handlers to every event source. The controller and session blocks
		/// run only when that reference is non-null, while the form's own controls from
		/// combinedDisplay onward are wired without a check. Any exception is logged and swallowed,
		/// so subscriptions made before the failing line stay in place and the later ones are
		/// missing.
		/// </summary>
		private void RegisterEventHandler(Session acdSession)
		{
			try
			{
				// Removing a handler that was never added does nothing in C#, but adding one twice
				// makes it run twice per event, so clearing first lets this method be called again
				// without doubling any handler.
				DeregisterEventHandler(acdSession);
				Logger.DebugM("", new object[0]);
				if (configController != null)
				{
					configController.GroupConfigChanged += HandleGroupConfigChanged;
					configController.SelectedAcdGroupInfoNeeded += HandleSelectedAcdGroupInfoNeeded;
					configController.CurrentGroupChanged += HandleGroupConfigChanged;
					configController.CustomerConfigDataChanged += HandleCustomerConfigChanged;
					configController.CurrentCostCenterChanged += HandleCurrentCostCenterChanged;
					// CustomerConfigDataChanged has two subscribers, HandleCustomerConfigChanged
					// and OnCustomerConfigDataChanged, and DeregisterEventHandler removes both of
					// them.
					configController.CustomerConfigDataChanged += OnCustomerConfigDataChanged;
					// Runs the handler once straight away, so the configuration that is already
					// loaded is applied without waiting for the next change event.
					OnCustomerConfigDataChanged(this, EventArgs.Empty);
				}
				if (stateController != null)
				{
					stateController.MakeOutboundCallInvoked += HandleStateControllerMakeOutboundCallInvoked;
					// Inquiry calls share the outbound-call handler.
					stateController.MakeInquiryCallInvoked += HandleStateControllerMakeOutboundCallInvoked;
					stateController.Phase2FeaturesAvailabilityChanged += HandlePhase2FeaturesAvailabilityChanged;
					stateController.AdditonalConsultInformationReceived += HandleAdditonalConsultInformationReceived;
					stateController.PhantomCallInformationChanged += HandlePhantomCallInformationChanged;
					stateController.PhantomCallInformationNeeded += HandlePhantomCallInformationNeeded;
					// Both a general Changed and a PropertyChanged on the state controller lead to
					// the same permission update.
					stateController.Changed += AssumeAcdStatePermissions;
					stateController.PropertyChanged += AssumeAcdStatePermissions;
					// This handler goes on the EMS controller reached through stateController,
					// while the ReleaseMessage subscription below uses the emsController field.
					stateController.EmsController.InboundMessage += HandleInboundMessage;
					stateController.ExtendedAgentStateChanged += OnExtendedAgentStateChanged;
				}
				if (emsController != null)
				{
					emsController.ReleaseMessage += emsController_ReleaseMessage;
				}
				if (callDispatcher != null)
				{
					callDispatcher.CallReleased += HandleCallReleased;
				}
				if (voiceRecordingViewController != null)
				{
					voiceRecordingViewController.VoiceRecordingThemeBlink += HandleVoiceRecordingThemeBlinkEvent;
					voiceRecordingViewController.VoiceRecordingThemeStopBlink += HandleVoiceRecordingThemeStopBlinkEvent;
				}
				if (acdSession != null)
				{
					acdSession.CompleteNumberChanged += OnAgentInfoCompleteNumberChanged;
				}
				if (clientBrowserController != null)
				{
					clientBrowserController.Changed += HandleClientBrowserControllerChanged;
				}
				combinedDisplay.TabCallMailSelectedPageChanging += HandleTabCallMailSelectedPageChanging;
				comboBoxGroup.EditValueChanged += HandleGroupEditValueChanged;
				comboBoxCostCenter.EditValueChanged += HandleCostCenterEditValueChanged;
				toolStripButtonMakeCall.ItemClick += OnButtonMakeCallClick;
				toolStripButtonAnswer.ItemClick += OnButtonAnswerClick;
				toolStripButtonHangUp.ItemClick += OnButtonHangUpClick;
				toolStripButtonHold.ItemClick += OnButtonHoldClick;
				toolStripButtonBack.ItemClick += OnButtonBackClick;
				toolStripButtonReady.ItemClick += HandleButtonReadyClick;
				toolStripButtonBlindTransfer.ItemClick += OnButtonBlindTransferClick;
				toolStripButtonTransfer.ItemClick += OnButtonTransferClick;
				toolStripButtonConsult.ItemClick += OnButtonConsultClick;
				toolStripButtonConference.ItemClick += OnButtonConferenceClick;
				toolStripButtonInquiry.ItemClick += OnButtonInquiryClick;
				toolStripButtonStartMute.ItemClick += OnButtonStartMuteClick;
				toolStripButtonStopMute.ItemClick += OnButtonStopMuteClick;
				toolStripButtonAcdLogout.ItemClick += HandleButtonAcdLogoutClick;
				toolStripTextBoxAgentNumber.Edit.EditValueChanging += HandleTextBoxAgentNumberTextChanged;
				toolStripTextBoxAgentNumber.Edit.KeyDown += HandleTextBoxAgentNumberKeyDown;
				toolStripButtonAcdLogin.ItemClick += HandleButtonAcdLoginClick;
				toolStripButtonChangeNumber.ItemClick += HandleButtonChangeNumberClick;
				toolStripButtonStartDataSetProcessing.ItemClick += OnToolStripButtonStartDataSetProcessingClick;
				toolStripButtonUmsInboundAbort.ItemClick += OnButtonUmsInboundAbortClick;
				toolStripButtonUmsInboundTimeAdd.ItemClick += OnButtonUmsInboundAddTimeClick;
				// Three different bar items share one handler, so that handler has to tell them
				// apart by its sender or arguments if they need different behaviour.
				toolStripButtonEmailTransfer.ItemClick += barButtonSendEms_ItemClick;
				toolStripButtonEmsSent.ItemClick += barButtonSendEms_ItemClick;
				barLargeButtonInterimReplies.ItemClick += barButtonSendEms_ItemClick;
				toolStripButtonEmergency.ItemClick += OnButtonEmergencyClick;
				toolStripButtonStopRecEval.ItemClick += OnButtonStopRecEvalClick;
				toolStripButtonJunk.ItemClick += OnButtonJunkCallClick;
				toolStripButtonStopAutoRecording.ItemClick += OnButtonStopAutoRecordingClick;
				toolStripButtonAddWrapUpTime.ItemClick += OnButtonAddWrapUpTimeClick;
				toolStripButtonStartRecording.ItemClick += OnButtonStartRecording_Click;
				toolStripButtonStopRecording.ItemClick += OnButtonStopRecording_Click;
				toolStripButtonStartMultiRecording.ItemClick += OnMultiRecordingThemeClick;
				toolStripButtonMessager.ItemClick += OnMessengerClick;
				toolStripButtonMiniView.ItemClick += OnMiniViewClick;
				toolStripButtonFollowUp.ItemClick += HandleButtonFollowUpClick;
				toolStripButtonDeferChat.ItemClick += HandleButtonDeferChatClick;
				barEditItemIndividuelInput.Edit.KeyDown += HandleTextBoxIndividuellPauseCodeKeyDown;
				barEditItemIndividuelInput.Edit.EditValueChanged += HandleTextBoxEditValueChanged;
				// Applies the current customer configuration once, after all controls are wired.
				HandleCustomerConfigChanged(this, EventArgs.Empty);
				// DevExpress tooltip delays are in milliseconds, so tooltips on the bar items
				// appear after half a second.
				barManager.ToolTipController.InitialDelay = 500;
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex, null);
			}
		}

		/// <summary>
		/// Removes exactly the subscriptions RegisterEventHandler adds. It skips null controllers
		/// and a null session in the same way, and it logs and swallows any exception, which leaves
		/// the handlers after the failing line still attached.
		/// </summary>
		private void DeregisterEventHandler(Session acdSession)
		{
			try
			{
				Logger.DebugM("", new object[0]);
				if (configController != null)
				{
					configController.GroupConfigChanged -= HandleGroupConfigChanged;
					configController.SelectedAcdGroupInfoNeeded -= HandleSelectedAcdGroupInfoNeeded;
					configController.CurrentGroupChanged -= HandleGroupConfigChanged;
					configController.CustomerConfigDataChanged -= HandleCustomerConfigChanged;
					configController.CurrentCostCenterChanged -= HandleCurrentCostCenterChanged;
					configController.CustomerConfigDataChanged -= OnCustomerConfigDataChanged;
				}
				if (stateController != null)
				{
					stateController.MakeOutboundCallInvoked -= HandleStateControllerMakeOutboundCallInvoked;
					stateController.MakeInquiryCallInvoked -= HandleStateControllerMakeOutboundCallInvoked;
					stateController.Phase2FeaturesAvailabilityChanged -= HandlePhase2FeaturesAvailabilityChanged;
					stateController.AdditonalConsultInformationReceived -= HandleAdditonalConsultInformationReceived;
					stateController.PhantomCallInformationChanged -= HandlePhantomCallInformationChanged;
					stateController.PhantomCallInformationNeeded -= HandlePhantomCallInformationNeeded;
					stateController.Changed -= AssumeAcdStatePermissions;
					stateController.PropertyChanged -= AssumeAcdStatePermissions;
					stateController.EmsController.InboundMessage -= HandleInboundMessage;
					stateController.ExtendedAgentStateChanged -= OnExtendedAgentStateChanged;
				}
				if (emsController != null)
				{
					emsController.ReleaseMessage -= emsController_ReleaseMessage;
				}
				if (callDispatcher != null)
				{
					callDispatcher.CallReleased -= HandleCallReleased;
				}
				if (voiceRecordingViewController != null)
				{
					voiceRecordingViewController.VoiceRecordingThemeBlink -= HandleVoiceRecordingThemeBlinkEvent;
					voiceRecordingViewController.VoiceRecordingThemeStopBlink -= HandleVoiceRecordingThemeStopBlinkEvent;
				}
				if (acdSession != null)
				{
					acdSession.CompleteNumberChanged -= OnAgentInfoCompleteNumberChanged;
				}
				if (clientBrowserController != null)
				{
					clientBrowserController.Changed -= HandleClientBrowserControllerChanged;
				}
				combinedDisplay.TabCallMailSelectedPageChanging -= HandleTabCallMailSelectedPageChanging;
				comboBoxGroup.EditValueChanged -= HandleGroupEditValueChanged;
				comboBoxCostCenter.EditValueChanged -= HandleCostCenterEditValueChanged;
				toolStripButtonMakeCall.ItemClick -= OnButtonMakeCallClick;
				toolStripButtonAnswer.ItemClick -= OnButtonAnswerClick;
				toolStripButtonHangUp.ItemClick -= OnButtonHangUpClick;
				toolStripButtonHold.ItemClick -= OnButtonHoldClick;
				toolStripButtonBack.ItemClick -= OnButtonBackClick;
				toolStripButtonReady.ItemClick -= HandleButtonReadyClick;
				toolStripButtonBlindTransfer.ItemClick -= OnButtonBlindTransferClick;
				toolStripButtonTransfer.ItemClick -= OnButtonTransferClick;
				toolStripButtonConsult.ItemClick -= OnButtonConsultClick;
				toolStripButtonConference.ItemClick -= OnButtonConferenceClick;
				toolStripButtonInquiry.ItemClick -= OnButtonInquiryClick;
				toolStripButtonStartMute.ItemClick -= OnButtonStartMuteClick;
				toolStripButtonStopMute.ItemClick -= OnButtonStopMuteClick;
				toolStripButtonAcdLogout.ItemClick -= HandleButtonAcdLogoutClick;
				toolStripTextBoxAgentNumber.Edit.EditValueChanging -= HandleTextBoxAgentNumberTextChanged;
				toolStripTextBoxAgentNumber.Edit.KeyDown -= HandleTextBoxAgentNumberKeyDown;
				toolStripButtonAcdLogin.ItemClick -= HandleButtonAcdLoginClick;
				toolStripButtonChangeNumber.ItemClick -= HandleButtonChangeNumberClick;
				toolStripButtonStartDataSetProcessing.ItemClick -= OnToolStripButtonStartDataSetProcessingClick;
				toolStripButtonUmsInboundAbort.ItemClick -= OnButtonUmsInboundAbortClick;
				toolStripButtonUmsInboundTimeAdd.ItemClick -= OnButtonUmsInboundAddTimeClick;
				toolStripButtonEmailTransfer.ItemClick -= barButtonSendEms_ItemClick;
				toolStripButtonEmsSent.ItemClick -= barButtonSendEms_ItemClick;
				barLargeButtonInterimReplies.ItemClick -= barButtonSendEms_ItemClick;
				toolStripButtonEmergency.ItemClick -= OnButtonEmergencyClick;
				toolStripButtonStopRecEval.ItemClick -= OnButtonStopRecEvalClick;
				toolStripButtonJunk.ItemClick -= OnButtonJunkCallClick;
				toolStripButtonStopAutoRecording.ItemClick -= OnButtonStopAutoRecordingClick;
				toolStripButtonAddWrapUpTime.ItemClick -= OnButtonAddWrapUpTimeClick;
				toolStripButtonStartRecording.ItemClick -= OnButtonStartRecording_Click;
				toolStripButtonStopRecording.ItemClick -= OnButtonStopRecording_Click;
				toolStripButtonStartMultiRecording.ItemClick -= OnMultiRecordingThemeClick;
				toolStripButtonMessager.ItemClick -= OnMessengerClick;
				toolStripButtonMiniView.ItemClick -= OnMiniViewClick;
				toolStripButtonFollowUp.ItemClick -= HandleButtonFollowUpClick;
				toolStripButtonDeferChat.ItemClick -= HandleButtonDeferChatClick;
				barEditItemIndividuelInput.Edit.KeyDown -= HandleTextBoxIndividuellPauseCodeKeyDown;
				barEditItemIndividuelInput.Edit.EditValueChanged -= HandleTextBoxEditValueChanged;
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex, null);
			}
		}

		/// <summary>
		/// Clears EmsStoppClicked once the UMS state returns to Idle (nothing in work). Events whose
		/// sender is not a StateController are ignored.
		/// </summary>
		private void OnExtendedAgentStateChanged(object sender, ExtendedStateEventArgs extendedStateEventArgs)
		{
			var acdSession = sender as StateController;
			if (acdSession != null && acdSession.UmsStateValue == UmsStateValues.Idle)
			{
				EmsStoppClicked = false;
			}
		}

		/// <summary>
		/// The name comes from the agentInfo field and only the number comes from the event.
		/// </summary>
		private void OnAgentInfoCompleteNumberChanged(object sender, AgentNumberEventArgs args)
		{
			SetAgentInfo(agentInfo.Name, args.CompleteNumber);
		}

		private void SetAgentInfo(string name, string phoneNumber)
		{
			// Calls from a worker thread are re-dispatched to the UI thread with Invoke, which
			// blocks the caller until the UI thread has run this method. The early return keeps
			// the off-thread call from touching barStaticItemTitle.
			if (InvokeRequired)
			{
				Invoke(new Action<string, string>(SetAgentInfo), new object[]
				{
					name,
					phoneNumber
				});
				return;
			}
			// The email part is empty or "- " plus the address. With name N, number 100 and no
			// email the caption is "N ( 100  )", with two spaces before the bracket; with email E
			// it is "N ( 100 - E )".
			string text = (!string.IsNullOrEmpty(configController.AgentEmailAddress)) ? string.Format("- {0}", configController.AgentEmailAddress) : string.Empty;
			barStaticItemTitle.Caption = string.Format("{0} ( {1} {2} )", name, phoneNumber, text);
		}

		/// <summary>
		/// The setter is private and does the setup for a new recording controller, not just the
		/// assignment.
		/// </summary>
		internal VoiceRecordingController VoiceRecordingController
		{
			get
			{
				return voiceRecordingController;
			}
			private set
			{
				// The field is stored first because the next line reads the property getter, which
				// returns this field.
				voiceRecordingController = value;
				voiceRecordingViewController.VoiceRecordingController = VoiceRecordingController;
				// Each assignment builds a new InputRecordingSubject around the new controller and
				// loads its list with SetDataSource(false).
				inputRecordingSubject = new InputRecordingSubject(voiceRecordingController);
				inputRecordingSubject.SetDataSource(false);
				// This popup is the one OnMultiRecordingThemeClick opens from the multi-recording
				// button.
				toolStripButtonStartMultiRecording.DropDownControl = inputRecordingSubject.PopupControlContainer;
				voiceRecordingController.StatesChanged += HanldeVoiceRecordingStatesChanged;
			}
		}

		/// <summary>
		/// Works as a request through event args: the config controller asks for the group, and the
		/// handler answers by filling args.AcdGroup from the group combo's current value.
		/// </summary>
		private void HandleSelectedAcdGroupInfoNeeded(object sender, AcdGroupEventArgs args)
		{
			Logger.DebugM("", new object[0]);
			if (InvokeRequired)
			{
				Logger.DebugM("InvokeRequired", new object[0]);
				// The same handler is re-posted to the UI thread with the original sender and
				// args, so the caller reads args.AcdGroup only after Invoke returns.
				Invoke(new StandardAction<AcdGroupEventArgs>(HandleSelectedAcdGroupInfoNeeded), new object[]
				{
					sender,
					args
				});
				return;
			}
			try
			{
				// The combo's EditValue holds a group id. If it is null or not an int the cast
				// throws; the exception is logged and args.AcdGroup keeps whatever it held before.
				args.AcdGroup = configController.GetGroup((int)comboBoxGroup.EditValue);
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex, null);
			}
		}

		/// <summary>
		/// Pushes the controller's cost center into the combo. Setting EditValue raises
		/// EditValueChanged, so HandleCostCenterEditValueChanged runs and looks up the cost center
		/// by the same id.
		/// </summary>
		private void HandleCurrentCostCenterChanged(object sender, EventArgs e)
		{
			if (configController.CurrentCostCenter != null)
			{
				// The combo stores the CostCenterId, not the CostCenter object.
				comboBoxCostCenter.EditValue = configController.CurrentCostCenter.CostCenterId;
				return;
			}
			comboBoxCostCenter.EditValue = null;
		}

		private void HandleCostCenterEditValueChanged(object sender, EventArgs e)
		{
			// Setting EditValue to null in HandleCurrentCostCenterChanged raises this handler,
			// which then leaves the controller's cost center as it is.
			if (comboBoxCostCenter.EditValue == null) return;
			// Looks up the cost center from the id held in the combo and makes it the controller's
			// current one. The unboxing cast needs EditValue to be an int.
			configController.CurrentCostCenter = configController.GetCostCenter((int)comboBoxCostCenter.EditValue);
		}

		/// <summary>
		/// CurrentSelectedGroup always follows the combo. CurrentGroup is changed only when
		/// CheckForManualGroupsChange returns false, so a true result leaves the active group as it
		/// was while still recording the selection.
		/// </summary>
		private void HandleGroupEditValueChanged(object sender, EventArgs e)
		{
			if (!stateController.CheckForManualGroupsChange())
			{
				configController.CurrentGroup = configController.GetGroup((int)comboBoxGroup.EditValue);
			}
			configController.CurrentSelectedGroup = configController.GetGroup((int)comboBoxGroup.EditValue);
		}

		/// <summary>
		/// Rebuilds the group and cost-center lists from configController, sizes their drop-downs,
		/// and hides the cost-center row when there is nothing to choose.
		/// </summary>
		private void SetSelectableGroupsAndCostcenters()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(SetSelectableGroupsAndCostcenters));
				return;
			}
			Logger.DebugM("", new object[0]);
			// The group list is emptied even when configController is null, but in that case the
			// cost-center list and both combos' data sources are left as they were.
			bindingSourceGroup.Clear();
			if (configController == null) return;
			foreach (AcdGroup acdGroup in configController.SelectAbleGroups)
			{
				bindingSourceGroup.Add(acdGroup);
			}
			// Setting DataSource to null before giving it the same binding source again makes the
			// editor take up the refreshed list, rather than seeing an unchanged reference.
			comboBoxGroup.Properties.DataSource = null;
			comboBoxGroup.Properties.DataSource = bindingSourceGroup;
			// The drop-down shows at most maxShownLinesCallingTarget rows. For example, with a
			// limit of 10, 3 groups show 3 rows and 25 groups show 10 with scrolling.
			comboBoxGroup.Properties.DropDownRows = ((bindingSourceGroup.Count <= maxShownLinesCallingTarget) ? bindingSourceGroup.Count : maxShownLinesCallingTarget);
			bindingSourceCostCenter.Clear();
			foreach (AgentClient.Core.Acd.ConfigData.CostCenter costCenter in configController.SelectAbleCostCenters)
			{
				bindingSourceCostCenter.Add(costCenter);
			}
			comboBoxCostCenter.Properties.DataSource = null;
			comboBoxCostCenter.Properties.DataSource = bindingSourceCostCenter;
			comboBoxCostCenter.Properties.DropDownRows = ((bindingSourceCostCenter.Count <= maxShownLinesCallingTarget) ? bindingSourceCostCenter.Count : maxShownLinesCallingTarget);
			// The cost-center layout item is shown only when at least one cost center can be
			// selected.
			layoutControlItemCostCenter.Visibility = ((bindingSourceCostCenter.Count > 0) ? LayoutVisibility.Always : LayoutVisibility.Never);
			// Re-applies the group configuration now that the group list has been rebuilt.
			HandleGroupConfigChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Stopping and starting recording both go through stateController rather than
		/// voiceRecordingController. Nothing happens while stateController is null, and any
		/// exception is logged and swallowed.
		/// </summary>
		private void OnButtonStopRecording_Click(object sender, EventArgs args)
		{
			try
			{
				if (stateController != null)
				{
					Logger.Debug("VoiceRecordingController.Stop");
					stateController.StopVoiceRecording();
				}
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex, null);
			}
		}

		private void OnButtonStartRecording_Click(object sender, EventArgs args)
		{
			try
			{
				if (stateController != null)
				{
					stateController.StartVoiceRecording();
				}
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex, null);
			}
		}

		/// <summary>
		/// Opens the recording-subject popup that the VoiceRecordingController setter attached to
		/// this button. The click is traced first, but nothing opens until a recording controller
		/// has been set, and an already open popup is left as it is.
		/// </summary>
		private void OnMultiRecordingThemeClick(object sender, ItemClickEventArgs args)
		{
			Logger.TraceUserPressed(this, args.Item as BarButtonItem);
			if (voiceRecordingController == null) return;
			if (!((BarButtonItemLink)args.Link).Opened)
			{
				((BarButtonItemLink)args.Link).ShowPopup();
			}
		}
	}
}
