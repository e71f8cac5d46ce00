/*
 * Holds the client-side state of one dialed record (a NewCall) for the agent UI. It hooks itself
 * to the NewCallController, the current NewCall and, in dialer use, a StateController, and turns
 * their events into ContextState, AbleTo* flags and wrap-up decisions. Failed dials are handled on
 * a thread-pool thread, which chooses between rescheduling, pseudo wrap-up and full wrap-up. For
 * TAPI-style agents it drives the ITapiCall and a max-ring timer itself and reports states back
 * through NotifyTapiChangeState. It also resolves field values for URLs and clipboard text and
 * caches text modules and attachments; Dispose unhooks the controller events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using DevExpress.XtraEditors;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.AgentStates;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.Result;
using AgentClient.Core.Dialer.WorkingTime;
using AgentClient.Core.Dialer.WrapUpTime;
using AgentClient.Core.Enums;
using AgentClient.Core.Guideline;
using AgentClient.Core.Resources;
using AgentClient.Core.TapiCore;
using AgentClient.Core.TextModules;
using AgentClient.Core.Ums;
using AgentClient.Core.VoiceRecording;
using AgentClient.CrossCutting.Logger;
using AuditType = AgentClient.Core.Common.AuditTrail.AuditType;

namespace AgentClient.Core.Dialer.ToGo {
	using Logger = AgentClient.CrossCutting.Logger;

	/// <summary>
	/// Derived classes supply the HangUp variants, the recording and wrap-up time controllers, and
	/// AssumeOptions. AssumeOptions is called after nearly every change in this class to recompute
	/// the AbleTo* flags.
	/// </summary>
	public abstract class NewCallContext : ControllerBase, IGuidelineController, IGuidedCall, IDisposable {
		/// <summary>
		/// Phone number check results keyed by number. The constructor seeds the record's three
		/// numbers as permitted, so dialing one of them skips the server check.
		/// </summary>
		private readonly Dictionary<String, CheckPhoneNumberEventArgs> phoneNumberCheckResults;
		/// <summary>
		/// The number DialNow sent to the server for checking. HandlePhoneNumberChecked ignores any
		/// reply for a different number.
		/// </summary>
		private string pendingDialNowNumber;

		private readonly NewCallController newCallController;
		private NewCall newCall;
		private NewCallHistory history;
		private CampaignConfig campaignConfig;
		private List<NewCallComposedOptItem> composedOptItems;
		private DialerPlaceHolderSubstitution placeHolderSubstitution;
		/// <summary>
		/// Null until a CampaignConfig with opt data field configs is accepted. It is rebuilt each
		/// time such a config is assigned.
		/// </summary>
		public List<NewCallDataContext> NewCallDataContextItems;
		private List<NewCallHistoryItem> historyItems;
		private NewCallContextState contextState;
		private UsageTag usageTag;
		private Guideline.Guideline guideline;
		private bool hasRung;
		/// <summary>
		/// Set when the agent state reaches Connected and cleared by TransformToRegularNewCall.
		/// CheckUrlCallingDuty reads it to fire OnConnect URLs.
		/// </summary>
		internal bool connected;
		/// <summary>
		/// Set by ReleaseCall, WrapUp, InterruptWrapUp and the non-dialer branch of Abort. Abort
		/// and the pause branch of HandleAgentStateChanged check it, so a released call is not
		/// ended a second time.
		/// </summary>
		private bool released;
		private bool ableToAbort;
		private bool ableToChangePhoneNumberData;
		private bool ableToDialNowChangedPhoneNumber;
		private bool ableToDialNow;
		private bool ableToHangUp;
		private bool ableToHangUpFax;
		private bool ableToHangUpVoiceBox;
		private bool ableToHangUpWrongNumber;
		private bool ableToHangUpNetAnnouncement;
		private bool ableToHangUpBusy;
		private bool ableToSetAppointment;
		private bool ableToWrapUp;
		private bool ableToStartStopRecording;
		private bool ableToUseMultiRecording;
		private bool ableToInquiry;
		private bool ableToUsingMessengerManually;
		private StateController stateController;
		/// <summary>
		/// Write-once: the CallAgainHandle setter throws while a value is held.
		/// ResetCallAgainHandle and ReleasePendingDialNowEditToGo clear it.
		/// </summary>
		private String callAgainHandle;
		private bool isDisposed;
		/// <summary>
		/// One-shot timer that reports no answer and drops a TAPI call still ringing after
		/// MaxRingTime seconds.
		/// </summary>
		private Timer maxRingTapiTimer;
		private ITapiCall tapiCall;
		/// <summary>
		/// The list returned by the StateController's LastCallStates when the controller was
		/// assigned. HandleAgentStateChanged appends to it and ResetLastCallStates clears it.
		/// </summary>
		private List<ChangeState> lastCallStates;

		public event EventHandler<CustomEventArgs.ClientNewCallStateEventArgs> StateChanged;
		public event EventHandler<CustomEventArgs.PseudoWrapUpEventArgs> PseudoWrapUpRequired;
		public event EventHandler<CustomEventArgs.AppointmentBlockedSpansEventArgs> AppointmentBlockedSpansReceived;
		public event EventHandler Abruption;
		public event EventHandler RegularNewCallTransformation;
		public event EventHandler WaitforNewCallTransformation;
		public event EventHandler NewCallContextChanged;
		public event EventHandler DialEditToGoComplete;
		public event EventHandler Finished;
		public event EventHandler<CustomEventArgs.RescheduleFollowUpEventArgs> ManuallyRescheduleRequired;
		public event EventHandler VoiceRecordingPropertyChanged;
		public event EventHandler ResultCodeChanged;
		public event EventHandler FollowUpChanged;
		public event EventHandler CallDisconnected;
		public event EventHandler PrematureHandlingFinished;
		public event EventHandler<CustomEventArgs.TakeoverResponseEventArgs> TakeoverResponseReceived;
		public event EventHandler HistoryChanged;
		public event EventHandler PhoneNumberChanged;
		public event GuidelineEventHandler GuidelineUpdated = delegate { };
		public event GuidelineConfigurationHandler GuidelineConfigurationChanged = delegate { };

		/// <summary>
		/// NewCall is assigned through its property so the record's change events are hooked. The
		/// permitted-number cache is seeded next, and then the controller subscriptions are added.
		/// Every subscription made here has a matching removal in Dispose; keep the two lists in
		/// step.
		/// </summary>
		protected NewCallContext(NewCall newCall, NewCallController newCallController, UsageTag usageTag) {
			this.usageTag = usageTag;
			this.newCallController = newCallController;
			NewCall = newCall;

			phoneNumberCheckResults = new Dictionary<string, CheckPhoneNumberEventArgs>();
			// This must come after the NewCall assignment, because AddCheckedPhoneNumber reads
			// ToGoId from newCall. Empty numbers are skipped.
			AddCheckedPhoneNumber(newCall.PhoneNumberItems[PhoneNumberIndex.PhoneNumber1].NewValue);
			AddCheckedPhoneNumber(newCall.PhoneNumberItems[PhoneNumberIndex.PhoneNumber2].NewValue);
			AddCheckedPhoneNumber(newCall.PhoneNumberItems[PhoneNumberIndex.PhoneNumber3].NewValue);
			newCallController.AppointmentBlockedSpansReceived += HandleAppointmentBlockedSpansReceived;

			newCallController.PhoneNumberChecked += HandlePhoneNumberChecked;

			newCallController.Changed += HandleNewCallControllerChanged;
			newCallController.NewCallWrapUpByHttpRequest += HandleWrapUpByHttpRequest;
			newCallController.CurrentSessionChanged += HandleCurrentSessionChanged;

			historyItems = new List<NewCallHistoryItem>();
			UrlAutomaticInvoked = new Dictionary<UrlCallMethodSetting, bool>();

			newCallController.AttachmentReceived += HandleAttachmentReceived;
			newCallController.TextModuleCollectionReceived += HandleTextModuleCollectionReceived;
			newCallController.TextModuleReceived += HandleTextModuleReceived;
			attachmentToLoad = new List<OptionalAttachment>();

		}

		public abstract StatusCallTimes CreateStatusCallTimes();

		public abstract decimal DurationCallWarning { get; }

		public abstract bool DurationCallWarningActive { get; }

		public abstract VoiceRecordingController RecordingController { get; }

		protected abstract void AssumeOptions();

		/// <summary>
		/// Merges the received collections into the campaign cache by Id. It then requests every
		/// module that is missing from the cache or whose Topicality differs from the cached copy.
		/// Example: cached module 7 with Topicality 3 is skipped when 3 arrives, but requested when
		/// 4 arrives. Nothing happens before a CampaignConfig is set, and the request is sent even
		/// when the list is empty.
		/// </summary>
		private void HandleTextModuleCollectionReceived(object sender, TextModuleCollectionResponseEventArgs e) {
			if (campaignConfig == null)
				return;

			var toRequest = new List<int>();
			foreach (var tmc in e.TextModuleCollectionResponse.DialerTextModuleCollections.Values) {
				if (campaignConfig.AllTextModulesCollection.ContainsKey(tmc.Id))
					campaignConfig.AllTextModulesCollection[tmc.Id] = tmc;
				else
					campaignConfig.AllTextModulesCollection.Add(tmc.Id, tmc);
				foreach (var tm in tmc.TextModules) {
					if (campaignConfig.AllTextModules.ContainsKey(tm.Id)) {
						if (campaignConfig.AllTextModules[tm.Id].Topicality != tm.Topicality)
							toRequest.Add(tm.Id);
					}
					else
						toRequest.Add(tm.Id);
				}
			}
			newCallController.TextModuleRequest(toRequest);
		}

		/// <summary>
		/// Second step of the exchange started in HandleTextModuleCollectionReceived: stores or
		/// replaces each delivered module by Id.
		/// </summary>
		private void HandleTextModuleReceived(object sender, TextModuleResponseEventArgs e) {
			if (campaignConfig == null)
				return;

			foreach (var tm in e.TextModuleResponse.TextModules) {
				if (campaignConfig.AllTextModules.ContainsKey(tm.Id))
					campaignConfig.AllTextModules[tm.Id] = tm;
				else
					campaignConfig.AllTextModules.Add(tm.Id, tm);
			}
		}


		/// <summary>
		/// Writes each received attachment into the swap directory as FileName.FileType; ids not
		/// listed in the campaign's attachments are skipped. While the target file is locked, the
		/// user is asked to close it: OK checks the lock again, and Cancel keeps the old file.
		/// Errors for one file are logged and the loop moves on to the next file.
		/// </summary>
		private void HandleAttachmentReceived(object sender, AttachmentResponseEventArgs e) {
			var dictionary = new DirectoryInfo(CustomerConfig.DefaultSwapFileDirectory);
			if (!dictionary.Exists) dictionary.Create();
			foreach (var fileItem in e.AttachmentResponse.FileItems) {
				try {
					if (!CampaignConfig.AllOptionalAttachments.ContainsKey(fileItem.AttachmentId)) {
						continue;
					}
					var optionalAttachment = CampaignConfig.AllOptionalAttachments[fileItem.AttachmentId];
					var fileInfo = new FileInfo(dictionary.FullName + "\\" + optionalAttachment.FileName + "." + optionalAttachment.FileType);
					var doNotWrite = false;
					while (IsFileLocked(fileInfo)) {
						if (XtraMessageBox.Show(string.Format("Die Datei {0} ist muss aktualiesiert werden. Bitte schließen Sie diese Datei.", fileInfo.Name), "Zugriffsverletzung",
						                        System.Windows.Forms.MessageBoxButtons.OKCancel) ==
						    System.Windows.Forms.DialogResult.OK) {
							continue;
						}
						doNotWrite = true;
						Logger.Logger.Warn("File " + fileInfo + " no refresh");
						break;
					}
					if (doNotWrite) {
						continue;
					}
					var fileStream = fileInfo.Create();
					fileStream.Write(fileItem.FileData, 0, fileItem.FileData.Length);
					fileStream.Close();
					// This creation time is the freshness marker that CreateEmptyFileIfNotExist
					// compares with LastUpdate to decide whether a download is needed.
					fileInfo.CreationTime = optionalAttachment.LastUpdate;
				} catch (Exception ex) {
					Logger.Logger.ErrorException(ex);
				}
			}
		}

		/// <summary>
		/// The selected number's index or text changed, and dial and hang-up options depend on it.
		/// </summary>
		private void HandlePhoneNumberChanged(object sender, EventArgs e)
		{
			AssumeOptions();
		}

		/// <summary>
		/// Relays the record's property change to PhoneNumberChanged with the original sender and
		/// args.
		/// </summary>
		private void HandlePhoneNumberPropertyChanged(object sender, EventArgs e)
		{
			if ((object)PhoneNumberChanged != null) PhoneNumberChanged(sender, e);
		}

		private void HandleCurrentSessionChanged(object sender, EventArgs e) {
			AssumeOptions();
		}

		/// <summary>
		/// The finalizer also runs Dispose. The isDisposed check makes any later call a no-op.
		/// </summary>
		~NewCallContext() {
			Dispose();
		}

		/// <summary>
		/// Returns true only when the file exists and cannot be opened exclusively for read and
		/// write; a missing file counts as unlocked. Refresh is needed because FileInfo caches
		/// Exists from an earlier check.
		/// </summary>
		private static bool IsFileLocked(FileInfo file) {
			FileStream stream = null;
			file.Refresh();
			if (!file.Exists) return false;
			try {
				stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
			} catch (IOException) {
				return true;
			} finally {
				if (stream != null)
					stream.Close();
			}

			//file is not locked
			return false;
		}

		/// <summary>
		/// Removes every controller subscription the constructor added, then detaches the
		/// StateController through its setter so its events are unhooked as well. The recording
		/// controller is disposed only when it is not IsOwnedByAcd. The NewCall and the composed
		/// opt items are disposed, and isDisposed is set only after all of these steps.
		/// </summary>
		public virtual void Dispose() {
			if (isDisposed) return;

			Logger.Logger.DebugM("ToGoId={0}", ToGoId);

			if (NewCallController != null) {
				NewCallController.AppointmentBlockedSpansReceived -= HandleAppointmentBlockedSpansReceived;
				NewCallController.PhoneNumberChecked -= HandlePhoneNumberChecked;

				NewCallController.Changed -= HandleNewCallControllerChanged;
				newCallController.NewCallWrapUpByHttpRequest -= HandleWrapUpByHttpRequest;
				newCallController.CurrentSessionChanged -= HandleCurrentSessionChanged;

				newCallController.AttachmentReceived -= HandleAttachmentReceived;
				newCallController.TextModuleCollectionReceived -= HandleTextModuleCollectionReceived;
				newCallController.TextModuleReceived -= HandleTextModuleReceived;
				StateController = null;
			}

			if (RecordingController != null && !RecordingController.IsOwnedByAcd)
				RecordingController.Dispose();

			if (newCall != null)
				newCall.Dispose();

			if (ComposedOptItems != null) {
				foreach (var item in ComposedOptItems) {
					item.Dispose();
				}
			}

			isDisposed = true;
		}

		/// <summary>
		/// Moves the result code, follow-up and phone number subscriptions from the old NewCall to
		/// the new one. Assigning null only detaches.
		/// </summary>
		public NewCall NewCall { get => newCall;
			protected set {
				if (newCall != null) {
					newCall.ResultCodeChanged -= HandleResultCodeChanged;
					newCall.FollowUpChanged -= HandleFollowUpChanged;

					newCall.PhoneNumberIndexChanged -= HandlePhoneNumberChanged;
					newCall.PhoneNumberTextChanged -= HandlePhoneNumberChanged;
					newCall.PhoneNumberPropertyChanged -= HandlePhoneNumberPropertyChanged;
				}
				newCall = value;
				if (newCall == null) return;
				newCall.ResultCodeChanged += HandleResultCodeChanged;
				newCall.FollowUpChanged += HandleFollowUpChanged;

				newCall.PhoneNumberIndexChanged += HandlePhoneNumberChanged;
				newCall.PhoneNumberTextChanged += HandlePhoneNumberChanged;
				newCall.PhoneNumberPropertyChanged += HandlePhoneNumberPropertyChanged;
			}
		}

		/// <summary>
		/// Flags are recomputed before listeners are told, so handlers read the updated AbleTo*
		/// values.
		/// </summary>
		private void HandleFollowUpChanged(object sender, EventArgs args) {
			AssumeOptions();
			InvokeEventHandler(FollowUpChanged, EventArgs.Empty);
		}

		private void HandleResultCodeChanged(object sender, EventArgs args) {
			AssumeOptions();
			InvokeEventHandler(ResultCodeChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Turns this context into a regular dialer call for the given NewCall; only Dialer or
		/// EditToGoDialer contexts are allowed. A positive ToGoId must match the new record, while
		/// zero or negative ids accept any record. Per-call state is reset: context state,
		/// call-again handle, call states, wrap-up timer, rung and connected. The current result
		/// code is carried onto the new record before it replaces the old one. Setting
		/// StateController then re-hooks its events and replays the last agent state. TAPI agents
		/// dial at once, or as soon as dialing becomes possible.
		/// </summary>
		public void TransformToRegularNewCall(NewCall newCall, StateController stateController) {
			if (UsageTag != UsageTag.EditToGoDialer && UsageTag != UsageTag.Dialer) {
				throw new InvalidOperationException("UsageTag must be EditToGoDialer or Dialer");
			}
			if (ToGoId > 0)
				if (newCall.ToGoId != ToGoId) {
					throw new InvalidOperationException("Invalid ToGoId");
				}
			Logger.Logger.Debug("NewCallContext.TransformToRegularNewCall ToGoId={0}", newCall.ToGoId);
			ContextState = NewCallContextState.Open;
			terminateNetAnnouncement = false;
			ResetCallAgainHandle();
			ResetLastCallStates();
			if (WrapUpTimeController != null) WrapUpTimeController.Reset();
			HasRung = false;
			Connected = false;
			// Must run before NewCall is replaced: ResultCode reads the current record, so it
			// still returns the result chosen on the old one here.
			newCall.ResultCode = ResultCode;
			NewCall = newCall;
			InvokeEventHandler(FollowUpChanged, EventArgs.Empty);
			// From here on, DialNow, Abort and WrapUp take their Dialer paths.
			this.usageTag = UsageTag.Dialer;
			this.StateController = stateController;
			if (stateController.IsTapiOrSnomAgent) TryDialNow();
			InvokeRegularNewCallTransformation();
			AssumeOptions();
		}

		private void InvokeRegularNewCallTransformation() {
			InvokeEventHandler(RegularNewCallTransformation, EventArgs.Empty);
		}

		protected void InvokePrematureHandlingFinished() {
			InvokeEventHandler(PrematureHandlingFinished, EventArgs.Empty);
		}

		/// <summary>
		/// Sets the controller only when none is set yet. It hooks no events and skips the setter's
		/// initial-state replay, URL check and AssumeOptions.
		/// </summary>
		public void SetStateControllerWithoutEvents(StateController stateController) {
			if (this.stateController == null)
				this.stateController = stateController;
		}

		/// <summary>
		/// Unhooks the old controller first, and throws for a non-null controller outside Dialer or
		/// EditToGoDialer use. It then hooks the new controller, takes its LastCallStates list and
		/// replays its last agent state event so ContextState starts out correct. Assigning null
		/// only unhooks.
		/// </summary>
		public StateController StateController {
			get { return stateController; }
			set {
				if (stateController != null) {
					stateController.AgentStateChanged -= HandleAgentStateChanged;
					stateController.Changed -= HandleStateControllerChanged;
					stateController.TakeoverResponseReceived -= HandleTakeoverResponseReceived;
				}
				if (usageTag != UsageTag.Dialer && usageTag != UsageTag.EditToGoDialer && value != null) {
					throw new InvalidOperationException("UsageTag must be Dialer");
				}
				stateController = value;
				if (stateController == null) return;
				stateController.AgentStateChanged += HandleAgentStateChanged;
				stateController.Changed += HandleStateControllerChanged;
				stateController.TakeoverResponseReceived += HandleTakeoverResponseReceived;
				lastCallStates = stateController.LastCallStates;
				// ReSharper disable once AssignNullToNotNullAttribute
				HandleAgentStateChanged(this, stateController.LastAgentStateEventArgs); //needed to set the initial call state
				CheckUrlCallingDuty();
				AssumeOptions();
			}
		}

		/// <summary>
		/// Marks a number as permitted for this record without a server check. Null or empty
		/// numbers are ignored, and a repeated number overwrites its entry.
		/// </summary>
		private void AddCheckedPhoneNumber(string phoneNumber) {
			if (!string.IsNullOrEmpty(phoneNumber))
				phoneNumberCheckResults[phoneNumber] = new CheckPhoneNumberEventArgs(phoneNumber, ToGoId, true);
		}

		public ConfigController ConfigController {
			get { return NewCallController.ConfigController; }
		}

		public Bitmap CampaignLogo {
			get { return campaignConfig.CampaignLogo; }
		}

		/// <summary>
		/// Accepts only a reply for this record and for the pending number. The result is cached,
		/// so a later DialNow of the same number skips the check. A permitted number stops the
		/// wrap-up timer and dials; a blocked one is only logged.
		/// </summary>
		private void HandlePhoneNumberChecked(object sender, CheckPhoneNumberEventArgs args) {
			if (args.ToGoId != ToGoId || args.PhoneNumber != pendingDialNowNumber) return;
			phoneNumberCheckResults[args.PhoneNumber] = args;
			if (args.NumberPermitted) {
				WrapUpTimeController.Stop();
				DialNow(args.PhoneNumber);
			} else Logger.Logger.Warn("Phonenumber is on blacklist");
		}

		/// <summary>
		/// Receives every agent state event of the StateController, including those for other
		/// records. A real value change is appended to lastCallStates. A drop to Pause from
		/// Preparation, Reserved or Ringing ends an unreleased call: TAPI agents kill the call and
		/// timer, reschedule with NoConnectOther and wrap up, while other agents just release.
		/// Abruption is raised in both cases. After that, only events for this ToGoId continue.
		/// </summary>
		private void HandleAgentStateChanged(object sender, DialerAgentStateEventArgs args) {
			var changeState = args.NewState;
			var lastChangeState = args.LastState;
			var newValue = args.NewState.Value;
			var lastValue = args.LastState.Value;
			if (newValue != lastValue) {
				lastCallStates.Add(changeState);
			}
			if (newValue == AgentStateValue.Pause && (lastValue == AgentStateValue.Preparation || lastValue == AgentStateValue.Reserved || lastValue == AgentStateValue.Ringing)) {
				Logger.Logger.Warn(
					"NewCallContext.HandleAgentStateChanged ({0}): User phone connection terminated before customer connected!",
					ToGoId);
				if (!IsReleased) {
					if (stateController.IsTapiOrSnomAgent) {
						KillMaxRingTapiTimer();
						KillTapiCall();
						newCall.DeleteFollowUp();
						newCall.ResultCode = SystemResultCode.GetSystemResultCode(SystemResultCodeValue.NoConnectOther);
						RescheduleFollowUp(GetNextFollowUpTime(SystemResultCodeValue.NoConnectOther));
						WrapUp(false);
					} else {
						ReleaseCall();
					}
					InvokeAbruption();
				}
			}
			// Events for other records stop here; the pause handling above runs whatever the
			// record.
			if (ToGoId != changeState.ToGoId) return;
			// Example: CustomerFsm going from 2 to 0 counts as a disconnect and raises
			// CallDisconnected, while 0 to 0 does not.
			if (changeState.CustomerFsm <= 0 && lastChangeState.CustomerFsm > 0) {
				InvokeEventHandler(CallDisconnected, EventArgs.Empty);
			}
			switch (newValue) {
				case AgentStateValue.Preparation: ContextState = NewCallContextState.Preparation; break;
				case AgentStateValue.Reserved: ContextState = NewCallContextState.Dialing; break;
				case AgentStateValue.Ringing: hasRung = true; ContextState = NewCallContextState.Alerting; break;
				case AgentStateValue.Connected: connected = true; ContextState = NewCallContextState.Connected; CheckUrlCallingDuty(); break;
				// The wrap-up timer starts only when Rework is entered, not on repeated Rework
				// events. A ToGoState at or above FollowUp marks a failed dial, which is handled
				// on the thread pool.
				case AgentStateValue.Rework: {
						if (lastValue != AgentStateValue.Rework && WrapUpTimeController != null)
							WrapUpTimeController.Start();
						if (changeState.ToGoState >= ToGoState.FollowUp) HandleDialerCallFailed(changeState);
						ContextState = NewCallContextState.WrapUp;
						break;
					}
			}
			AssumeOptions();
		}

		public void InvokeAbruption() {
			Logger.Logger.Debug("NewCallContext.InvokeAbruption ToGoId={0}", ToGoId);
			InvokeEventHandler(Abruption, EventArgs.Empty);
		}

		/// <summary>
		/// Queued so that the state event handler returns before the failure handling runs.
		/// </summary>
		private void HandleDialerCallFailed(ChangeState changeState) {
			ThreadPool.QueueUserWorkItem(AsyncHandleDialerCallFailed, changeState);
		}

		public void InvokeNewCallContextChanged(NewCallComposedOptItem composedOptItem) {
			if (NewCallContextChanged != null)
				NewCallContextChanged(composedOptItem, EventArgs.Empty);
		}

		/// <summary>
		/// Runs on a thread-pool thread and ignores Void. Fax with a non-negative error duration
		/// goes to pseudo wrap-up; otherwise only the fax result is set. Voice box reschedules,
		/// then pseudo wraps up when VoiceboxFinalized and otherwise wraps up without connect.
		/// Busy, no answer and other reschedule by result, then wrap up. The wrap-up is immediate
		/// after a terminated net announcement, without connect when the campaign rule allows it,
		/// and otherwise chosen by agent type. An invalid number drops the follow-up. Any other
		/// state pseudo wraps up.
		/// </summary>
		private void AsyncHandleDialerCallFailed(object state) {
			var changeState = state as ChangeState;
			if (changeState == null) return;
			if (changeState.ToGoState == ToGoState.Void) return;
			newCall.DeleteFollowUp();
			switch (changeState.ToGoState) {
				case ToGoState.ConnectFax: {
						if (changeState.ErrorDuration >= 0)
							InducePseudoWrapUp(ToGoState.ConnectFax, changeState.ErrorDuration);
						else {
							newCall.ResultCode = SystemResultCode.GetSystemResultCode(SystemResultCodeValue.ConnectFax);
						}
						break;
					}
				case ToGoState.ConnectVoiceBox: {
						newCall.DeleteFollowUp();
						newCall.ResultCode = SystemResultCode.GetSystemResultCode(SystemResultCodeValue.ConnectVoiceBox);
						DateTime nextFollowUpTime = GetNextFollowUpTime(SystemResultCodeValue.ConnectVoiceBox);
						RescheduleFollowUp(nextFollowUpTime);
						if (campaignConfig.VoiceboxFinalized)
							InducePseudoWrapUp(ToGoState.ConnectVoiceBox, changeState.ErrorDuration);
						else WrapUpWithoutConnect(changeState, nextFollowUpTime);
						break;
					}
				case ToGoState.NoConnectBusy:
				case ToGoState.NoConnectNoAnswer:
				case ToGoState.NoConnectOther: {
						SystemResultCodeValue srcv = NewCall.ConvertDataStateToSystemResult(changeState.ToGoState);
						DateTime nextFollowUpTime = GetNextFollowUpTime(srcv);
						newCall.ResultCode = SystemResultCode.GetSystemResultCode(srcv);
						RescheduleFollowUp(nextFollowUpTime);
						// Set by HangUpNetAnnouncement(true) for TAPI agents. The follow-up
						// rescheduled just above is dropped and the call is wrapped up without
						// asking anyone.
						if (terminateNetAnnouncement) {
							Logger.Logger.Debug("NewCallContext.AsyncHandleDialerCallFailed terminateNetAnnouncement setted -> WrapUp");
							newCall.DeleteFollowUp();
							WrapUp(false);
							break;
						}
						// The campaign rule also depends on whether the last follow-up was
						// Personally.
						if (campaignConfig.IsWrapUpWithoutConnect(changeState.ToGoState, newCall.LastFollowUp.Personally))
							WrapUpWithoutConnect(changeState, nextFollowUpTime);
						else {
							if (stateController.IsTapiOrSnomAgent)
								WrapUp(false);
							else InducePseudoWrapUp(changeState.ToGoState, changeState.ErrorDuration);
						}
						break;
					}
				case ToGoState.NoConnectInvalidNumber: {
						SystemResultCodeValue srcv = NewCall.ConvertDataStateToSystemResult(changeState.ToGoState);
						newCall.ResultCode = SystemResultCode.GetSystemResultCode(srcv);
						newCall.DeleteFollowUp();
						if (stateController.IsTapiOrSnomAgent)
							WrapUp(false);
						else InducePseudoWrapUp(changeState.ToGoState, changeState.ErrorDuration);
						break;
					}
				default: {
						InducePseudoWrapUp(changeState.ToGoState, changeState.ErrorDuration);
						break;
					}
			}
		}

		/// <summary>
		/// Subscribers are asked first. If one sets ChangeToReworkRequired, the call stays
		/// unreleased and nothing else happens. Otherwise the call is released, the controller
		/// pseudo wraps up and Finished is raised. Exceptions are logged because this runs from the
		/// thread-pool handler.
		/// </summary>
		private void InducePseudoWrapUp(ToGoState state, int errorDuration) {
			try {
				Logger.Logger.Trace("NewCallContext.AsynchInducePseudoWrapUp {0} ToGoId={1}", state, ToGoId);
				var pseudoWrapUpEventArgs = new PseudoWrapUpEventArgs(state, errorDuration, this);
				if (PseudoWrapUpRequired != null) PseudoWrapUpRequired(this, pseudoWrapUpEventArgs);
				if (pseudoWrapUpEventArgs.ChangeToReworkRequired) {
					Logger.Logger.Trace("InducePseudoWrapUp PseudoWrapUp stopped, ChangeToReworkRequired=true");
					return;
				}
				ReleaseCall();
				newCallController.PseudoWrapUp(this);
				InvokeEventHandler(Finished, EventArgs.Empty);
			} catch (Exception ex) {
				Logger.Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// When another try is possible or the record is an appointment, listeners may choose a new
		/// time via ManuallyRescheduleRequired; Cancel keeps the proposed time. The follow-up is
		/// then made a plain follow-up. Otherwise the result becomes the maximum system result code
		/// for that state and the follow-up is dropped. TAPI agents then wrap up fully. Other
		/// agents return early for a voice box, or else pseudo wrap up (extended when a follow-up
		/// is set), release and raise Finished.
		/// </summary>
		private void WrapUpWithoutConnect(ChangeState state, DateTime nextFollowUpTime) {
			Logger.Logger.Trace("NewCallContext.WrapUpWithoutConnect {0}", state.ToGoState);
			if (AnotherCallPosible(state.ToGoState) || newCall.IsAppointment) {
				var rescheduleFollowUpEventArgs = new RescheduleFollowUpEventArgs(nextFollowUpTime);
				InvokeEventHandler(ManuallyRescheduleRequired, rescheduleFollowUpEventArgs);
				RescheduleFollowUp(rescheduleFollowUpEventArgs.Cancel ? nextFollowUpTime : rescheduleFollowUpEventArgs.DateTime);
			}
			if (AnotherCallPosible(state.ToGoState) || newCall.IsAppointment) {
				newCall.FollowUp.Appointment = false;
			} else {
				var srcv = NewCall.ConvertDataStateToSystemResult(state.ToGoState);
				newCall.ResultCode =
					SystemResultCode.GetSystemResultCode(srcv).GetMaxSystemResultCode();
				SystemResultCode.GetSystemResultCode(srcv);
				newCall.DeleteFollowUp();
			}
			if (stateController != null && stateController.IsTapiOrSnomAgent) {
				WrapUp(false);
			} else {
				if (state.ToGoState == ToGoState.ConnectVoiceBox) return; //userControl must do it //VoiceBoxFinalisiert
				if (newCall.FollowUp.Setted)
					newCallController.ExtendedPseudoWrapUp(this, campaignConfig.NormalReworkWithoutConnect); //view / userControl must do it
				else
					newCallController.PseudoWrapUp(this);
				ReleaseCall();
				InvokeEventHandler(Finished, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Maps the failure state to the record's retry permission. States without a retry rule
		/// count as retryable.
		/// </summary>
		private bool AnotherCallPosible(ToGoState toGoState) {
			switch (toGoState) {
				case ToGoState.NoConnectBusy:
					return newCall.AbleToTryAgainOnBusy;
				case ToGoState.NoConnectNoAnswer:
					return newCall.AbleToTryAgainOnNoAnswer;
				case ToGoState.NoConnectOther:
					return newCall.AbleToTryAgainOnOther;
				case ToGoState.ConnectVoiceBox:
					return newCall.AbleToTryAgainOnVoiceBox;
				default: return true;
			}
		}

		private void HandleTakeoverResponseReceived(object sender, TakeoverResponseEventArgs args) {
			InvokeEventHandler(TakeoverResponseReceived, args);
		}

		protected void HandleStateControllerChanged(object sender, EventArgs args) {
			AssumeOptions();
		}

		private void HandleNewCallControllerChanged(object sender, EventArgs args) {
			AssumeOptions();
		}

		/// <summary>
		/// Acts only when this record's ToGoId is listed in the request. It raises Abruption, takes
		/// the server's result and wraps up with automaticWrapUp true.
		/// </summary>
		private void HandleWrapUpByHttpRequest(object sender, CustomEventArgs.WrapUpByHttpEventArgs args) {
			if (!args.WrapUpByHttpRequest.ToGoIds.Contains(ToGoId)) return;
			Logger.Logger.Debug("NewCallContext.HandleWrapUpByHttpRequest");
			InvokeEventHandler(Abruption, EventArgs.Empty);
			ResultCode = args.WrapUpByHttpRequest.Result;
			WrapUp(true); //just work around
		}

		/// <summary>
		/// A history for a different record is ignored. Otherwise HistoryItems is replaced with its
		/// AllHistoryItems and HistoryChanged is raised.
		/// </summary>
		public NewCallHistory History {
			get { return history; }
			set {
				if (value.ToGoId != newCall.ToGoId) return;
				history = value;
				historyItems = history.AllHistoryItems;
				if (HistoryChanged != null)
					HistoryChanged(this, EventArgs.Empty);
			}
		}

		public List<NewCallHistoryItem> HistoryItems
		{
			get { return historyItems; }
		}

		/// <summary>
		/// Only a config whose Id matches the record's campaign is accepted; others, and null, are
		/// ignored. When opt data field configs are present, it builds the composed opt items and
		/// data context items and prepares the attachment files. URL duties and flags are
		/// recomputed in every accepted case.
		/// </summary>
		public CampaignConfig CampaignConfig {
			get { return campaignConfig; }
			set {
				if (value == null || value.Id != newCall.CampaignId) return;
				campaignConfig = value;
				if (campaignConfig.OptDataFieldConfigs != null) {
					campaignConfig = value;
					if (campaignConfig.OptDataFieldConfigs != null) {
						CreateComposedOptItems(newCall, campaignConfig.OptDataFieldConfigs, campaignConfig.OptRegionConfigs);
						NewCallDataContextItems = NewCallDataContext.GetListOfDataContext(campaignConfig.FixDataFieldConfigs, campaignConfig.OptDataFieldConfigs, campaignConfig.OptRegionConfigs, newCall, this);
					}
					CheckUrlCallingDuty();
					AssumeOptions();
					CreateEmptyFileIfNotExist();
				}
				CheckUrlCallingDuty();
				AssumeOptions();
			}
		}

		/// <summary>
		/// Adds one composed item for each opt field config whose position exists in the record,
		/// and warns the user about positions with no value. It then adds an item for each region
		/// config that has a positive RegionId, an operator and an existing dependant position.
		/// Next, each dependant drop-down item is linked to every dependant drop-down whose option
		/// source list appears in one of its option values' filter lists. Only after all links
		/// exist is InvokeChanged called on every item's opt data item.
		/// </summary>
		private void CreateComposedOptItems(NewCall newCall, IDictionary<int, OptDataFieldConfig> optDataFieldConfigs
			, IDictionary<int, OptRegionConfig> optRegionConfigs) {
			composedOptItems = new List<NewCallComposedOptItem>();
			foreach (var item in optDataFieldConfigs.Values) {
				if (newCall.OptDataItems.ContainsKey(item.Position))
					ComposedOptItems.Add(new NewCallComposedOptItem(newCall.OptDataItems[item.Position], item));
				else {
					Logger.Logger.Error("Kein Wert für die Position " + item.Position + " gefunden");
					XtraMessageBox.Show(Captions.Ihre_Datenmaske_enthält_keinen_Wert_für_die_Position +
					                    item.Position + ", " + Captions.bitte_wenden_Sie_sich_an_Ihren_Ansprechpartner_Die_variablen_Felder_im_Importformat_für_die_Kampagne + CampaignConfig.Name + Captions.müssen_überprüft_werden,
										Captions.Fehler_in_der_Datenmaske,
					                    System.Windows.Forms.MessageBoxButtons.OK,
					                    System.Windows.Forms.MessageBoxIcon.Warning);
				}
			}
			foreach (var item in optRegionConfigs.Values) {
				if (item.RegionId <= 0 || string.IsNullOrEmpty(item.ComparisonOperator)) {
					continue;
				}
				if (!newCall.OptDataItems.ContainsKey(item.DependantPosition))
					continue;
				var composedOptItem = new NewCallComposedOptItem(
					newCall.OptDataItems[item.DependantPosition],
					optDataFieldConfigs[item.DependantPosition]);
				ComposedOptItems.Add(composedOptItem);
			}
			foreach (var item in ComposedOptItems) {
				var optDataFieldConfig = item.OptConfigItem;
				if (optDataFieldConfig == null) continue;
				if (optDataFieldConfig.ControlType != ControlType.DependantDropDownList) continue;
				foreach (var itemChild in ComposedOptItems) {
					foreach (var value in optDataFieldConfig.OptionItemValues) {
						if (itemChild.ControlType != ControlType.DependantDropDownList) continue;
						if (value.ContainsFilterListId(itemChild.OptionSourceListId)) {
							item.AddListSourceDependentOptDataItem(itemChild);
						}
					}
				}
			}
			foreach (var item in ComposedOptItems) {
				item.OptDataItem.InvokeChanged();
			}
		}

		public CustomerConfigData CustomerConfig {
			get { return NewCallController.CustomerConfig; }
		}

		/// <summary>
		/// Returns the text before the first '~', or the whole string when there is none. Example:
		/// "A~B~C" gives "A", and "~B" gives an empty string.
		/// </summary>
		public static string GetFirstPartOfTildeSeparatedString(string joinedString)
		{
			var trennerPosition = joinedString.IndexOf('~');
			return trennerPosition >= 0 ? joinedString.Substring(0, trennerPosition) : joinedString;
		}





		public NewCallContextState ContextState {
			get { return contextState; }
			protected set {
				// Repeated values are ignored, so StateChanged fires only on a real change, and
				// flags are recomputed before it fires.
				if (contextState == value) return;
				contextState = value;
				AssumeOptions();
				InvokeEventHandler(StateChanged, new ClientNewCallStateEventArgs(contextState));
			}
		}

		public UsageTag UsageTag {
			get { return usageTag; }
		}

		public int CampaignId { get { return newCall.CampaignId; } }

		public int ToGoId { get { return newCall.ToGoId; } }

		public void ToogleUserInput(PhoneNumberIndex index) {
			newCall.ToogleUserInput(index);
		}

		/// <summary>
		/// Does nothing unless AbleToAbort is set and the call is not released. In dialer use, TAPI
		/// agents report InUse with Rework themselves and drop the TAPI call, while other agents
		/// skip the call on the server. Outside dialer use the record is released and Abruption is
		/// raised at once.
		/// </summary>
		public void Abort() {
			if (!AbleToAbort || IsReleased) return;
			if (usageTag == UsageTag.Dialer) {
				if (stateController.IsTapiOrSnomAgent) {
					stateController.NotifyTapiChangeState(this, ToGoState.InUse, AgentStateValue.Rework);
					HangUpTapiCall();
				} else NewCallController.SkipCall(this);
			} else {
				NewCallController.ReleaseNewCall(this);
				released = true;
				InvokeAbruption();
			}
		}

		/// <summary>
		/// IsReleased is already true by the time the controller is asked to release the context.
		/// </summary>
		public void ReleaseCall() {
			released = true;
			NewCallController.ReleaseNewCallContext(this);
		}

		/// <summary>
		/// Looks up by position when positionOnly is true or the record's ServerInterfaceId is
		/// below 16; otherwise it scans for a matching OptFieldId. A missing value gives an empty
		/// string. Example: GetOptionalValue(5, false) with ServerInterfaceId 20 returns the item
		/// whose OptFieldId is 5, not the item at position 5.
		/// </summary>
		public string GetOptionalValue(int position, bool positionOnly = true) {
			NewCallOptDataItem optDataItem;
			if (newCall.ServerInterfaceId < 16 | positionOnly) {
				return newCall.OptDataItems.TryGetValue(position, out optDataItem) ? optDataItem.NewValue : string.Empty;
			} else {
				foreach (var optDataItemKeyValuePair in newCall.OptDataItems) {
					if (optDataItemKeyValuePair.Value.OptFieldId == position)
						return optDataItemKeyValuePair.Value.NewValue;
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Unlike GetOptionalValue, there is no empty-string fallback for a missing position.
		/// </summary>
		public NewCallOptDataItem GetOptionalField(int position) {
			return newCall.OptDataItems[position];
		}

		public void AllItemsChanged() {
			foreach (var pair in newCall.FixDataItems) {
				pair.Value.InvokeChanged();
			}
		}

		private String GetOptionalDescription(int positionOrOptFieldId, bool positionOnly) {
			var optDataFieldConfig = GetOptDataFieldConfigs(positionOrOptFieldId, positionOnly);
			return optDataFieldConfig != null
								 ? optDataFieldConfig.Caption
								 : string.Empty;
		}

		/// <summary>
		/// Uses the same position-or-OptFieldId rule as GetOptionalValue against the campaign's opt
		/// data field configs. It returns null when nothing matches.
		/// </summary>
		public OptDataFieldConfig GetOptDataFieldConfigs(int positionOrOptFieldId, bool positionOnly = true) {
			OptDataFieldConfig result;
			if (newCall.ServerInterfaceId < 16 | positionOnly) {
				campaignConfig.OptDataFieldConfigs.TryGetValue(positionOrOptFieldId, out result);
				return result;
			} else {
				foreach (var optDataFieldConfigKeyValuePair in campaignConfig.OptDataFieldConfigs) {
					if (optDataFieldConfigKeyValuePair.Value.OptFieldId == positionOrOptFieldId)
						return optDataFieldConfigKeyValuePair.Value;
				}
				return null;
			}
		}

		public string GetFixDataValue(FixFieldDataBaseId fixFieldDataBaseId) {
			return newCall.FixDataItems[fixFieldDataBaseId].NewValue;
		}

		public NewCallFixDataItem GetFixDataItem(FixFieldDataBaseId fixFieldDataBaseId) {
			return newCall.FixDataItems[fixFieldDataBaseId];
		}

		public void SetFixDataValue(FixFieldDataBaseId fixFieldDataBaseId, string value) {
			newCall.FixDataItems[fixFieldDataBaseId].NewValue = value;
		}

		public FixDataFieldConfig GetFixDataFieldConfig(int fixFieldId) {
			// Returns null while no campaign config is loaded.
			return campaignConfig != null ? campaignConfig.FixDataFieldConfigs[fixFieldId] : null;
		}

		public FixDataFieldConfig GetFixDataFieldConfig(FixFieldDataBaseId fixFieldDataBaseId) {
			return GetFixDataFieldConfig((int)fixFieldDataBaseId);
		}

		public NewCallDataContext GetNewCallDataContextItemById(FixFieldDataBaseId fixFieldDataBaseId, NewCallDataContextType fieldType) {
			return GetNewCallDataContextItemById((int)fixFieldDataBaseId, fieldType);
		}

		/// <summary>
		/// Like the other AbleTo* setters except AbleToPause, this one ignores an unchanged value,
		/// so PropertyChanged fires only on real changes even though AssumeOptions assigns the
		/// flags repeatedly.
		/// </summary>
		public bool AbleToChangePhoneNumberData {
			[UsedImplicitly]
			get { return ableToChangePhoneNumberData; }
			protected set {
				if (ableToChangePhoneNumberData == value) return;
				ableToChangePhoneNumberData = value;
				InvokePropertyChanged("AbleToChangePhoneNumberData");
			}
		}

		public bool AbleToDialNowChangedPhoneNumber {
			[UsedImplicitly]
			get { return ableToDialNowChangedPhoneNumber; }
			protected set {
				if (ableToDialNowChangedPhoneNumber == value) return;
				ableToDialNowChangedPhoneNumber = value;
				InvokePropertyChanged("AbleToDialNowChangedPhoneNumber");
			}
		}

		[UsedImplicitly]
		public bool AbleToAbort {
			[UsedImplicitly]
			get { return ableToAbort; }
			protected set {
				if (ableToAbort == value) return;
				ableToAbort = value;
				InvokePropertyChanged("AbleToAbort");
			}
		}

		public bool AbleToHangUp {
			[UsedImplicitly]
			get { return ableToHangUp; }
			protected set {
				if (ableToHangUp == value) return;
				ableToHangUp = value;
				InvokePropertyChanged("AbleToHangUp");
			}
		}


		[UsedImplicitly]
		public bool AbleToDialNow {
			[UsedImplicitly]
			get { return ableToDialNow; }
			// When a dial was requested while dialing was impossible (dialNowCalled), the call is
			// placed as soon as this flag turns true.
			protected set {
				if (ableToDialNow == value) return;
				ableToDialNow = value;
				InvokePropertyChanged("AbleToDialNow");
				if (dialNowCalled && ableToDialNow)
					TryDialNow();
			}
		}

		public bool AbleToHangUpFax {
			[UsedImplicitly]
			get { return ableToHangUpFax; }
			set {
				if (ableToHangUpFax == value) return;
				ableToHangUpFax = value;
				InvokePropertyChanged("AbleToHangUpFax");
			}
		}

		public bool AbleToHangUpVoiceBox {
			[UsedImplicitly]
			get { return ableToHangUpVoiceBox; }
			protected set {
				if (ableToHangUpVoiceBox == value) return;
				ableToHangUpVoiceBox = value;
				InvokePropertyChanged("AbleToHangUpVoiceBox");
			}
		}

		public bool AbleToHangUpWrongNumber {
			[UsedImplicitly]
			get { return ableToHangUpWrongNumber; }
			protected set {
				if (ableToHangUpWrongNumber == value) return;
				ableToHangUpWrongNumber = value;
				InvokePropertyChanged("AbleToHangUpWrongNumber");
			}
		}

		public bool AbleToHangUpNetAnnouncement {
			[UsedImplicitly]
			get { return ableToHangUpNetAnnouncement; }
			set {
				if (ableToHangUpNetAnnouncement == value) return;
				ableToHangUpNetAnnouncement = value;
				InvokePropertyChanged("AbleToHangUpNetAnnouncement");
			}
		}

		public bool AbleToHangUpBusy {
			[UsedImplicitly]
			get { return ableToHangUpBusy; }
			set {
				if (ableToHangUpBusy == value) return;
				ableToHangUpBusy = value;
				InvokePropertyChanged("AbleToHangUpBusy");
			}
		}

		public bool AbleToWrapUp {
			[UsedImplicitly]
			get { return ableToWrapUp; }
			set {
				if (ableToWrapUp == value) return;
				ableToWrapUp = value;
				InvokePropertyChanged("AbleToWrapUp");
			}
		}

		public bool AbleToSetAppointment {
			[UsedImplicitly]
			get { return ableToSetAppointment; }
			set {
				if (ableToSetAppointment == value) return;
				ableToSetAppointment = value;
				InvokePropertyChanged("AbleToSetAppointment");
			}
		}

		public bool AbleToStartStopRecording {
			get { return ableToStartStopRecording; }
			set {
				if (ableToStartStopRecording == value) return;
				ableToStartStopRecording = value;
				// The recording flags also raise VoiceRecordingPropertyChanged after the property
				// change.
				InvokePropertyChanged("AbleToStartStopRecording");
				InvokeEventHandler(VoiceRecordingPropertyChanged, EventArgs.Empty);
			}
		}

		public bool AbleToUseMultiRecording {
			get { return ableToUseMultiRecording; }
			set {
				if (ableToUseMultiRecording == value) return;
				ableToUseMultiRecording = value;
				InvokePropertyChanged("AbleToUseMultiRecording");
				InvokeEventHandler(VoiceRecordingPropertyChanged, EventArgs.Empty);
			}
		}

		public bool AbleToInquiry {
			[UsedImplicitly]
			get { return ableToInquiry; }
			set {
				if (ableToInquiry == value) return;
				ableToInquiry = value;
				InvokePropertyChanged("AbleToInquiry");
			}
		}

		private bool ableToPause;
		/// <summary>
		/// Unlike the other flags, this raises PropertyChanged on every assignment, even for an
		/// unchanged value.
		/// </summary>
		public bool AbleToPause
		{
			get { return ableToPause; }
			set
			{
				ableToPause = value;
				InvokePropertyChanged("AbleToPause");
			}
		}
		public bool AbleToUsingMessengerManually {
			[UsedImplicitly]
			get { return ableToUsingMessengerManually; }
			set {
				if (ableToUsingMessengerManually == value) return;
				ableToUsingMessengerManually = value;
				InvokePropertyChanged("AbleToUsingMessengerManually");
			}
		}

		/// <summary>
		/// Builds the letter address from either the main or the alternate fixed fields. Name1
		/// joins first and last name and is trimmed, so an empty first name leaves no leading
		/// space. Any other source returns an empty address.
		/// </summary>
		public LetterAddress CreateLetterAddress(UmsAddressSource source) {
			var address = new LetterAddress();
			switch (source) {
				case UmsAddressSource.Standard: {
						address.Salutation = GetValue(FixFieldDataBaseId.Anrede);
						address.Name1 = (GetValue(FixFieldDataBaseId.Vorname) + " " + GetValue(FixFieldDataBaseId.Nachname)).Trim();
						address.Street = GetValue(FixFieldDataBaseId.Strasse);
						address.HouseNumber = GetValue(FixFieldDataBaseId.Nummer);
						address.ZipCode = GetValue(FixFieldDataBaseId.Plz);
						address.City = GetValue(FixFieldDataBaseId.Ort);
						break;
					}
				case UmsAddressSource.Alternate: {
						address.Salutation = GetValue(FixFieldDataBaseId.LAnrede);
						address.Name1 = (GetValue(FixFieldDataBaseId.LVorname) + " " + GetValue(FixFieldDataBaseId.LNachname)).Trim();
						address.Street = GetValue(FixFieldDataBaseId.LStrasse);
						address.HouseNumber = GetValue(FixFieldDataBaseId.LNummer);
						address.ZipCode = GetValue(FixFieldDataBaseId.LPlz);
						address.City = GetValue(FixFieldDataBaseId.LOrt);
						break;
					}
			}
			return address;
		}

		public UmsController UmsController {
			get { return NewCallController.UmsController; }
		}

		public bool FollowUpSetted {
			get { return newCall.FollowUp.Setted; }
		}

		/// <summary>
		/// True only for a custom result code with a non-empty Code; a system result code never
		/// counts.
		/// </summary>
		public bool CustomResultSetted {
			get {
				var result = false;
				if (newCall.ResultCode is CustomResultCode)
					result = !string.IsNullOrEmpty(newCall.ResultCode.Code);
				return result;
			}
		}

		[UsedImplicitly]
		public string Comment {
			get { return newCall.Comment; }
			set { newCall.Comment = value; }
		}

		public ResultCode ResultCode {
			get { return newCall.ResultCode; }
			set { newCall.ResultCode = value; }
		}

		public bool AllowToCheckBankData {
			// This and the next two checks are false while no campaign config is loaded.
			get { return campaignConfig != null && campaignConfig.AllowToCheckBankData; }
		}

		public bool AllowToCheckAddressData {
			get { return campaignConfig != null && campaignConfig.AllowToCheckAddressData; }
		}

		public bool AllowToCheckPhoneData {
			get { return campaignConfig != null && campaignConfig.AllowToCheckPhoneData; }
		}

		public string CampaignName {
			get { return campaignConfig != null ? campaignConfig.Name : string.Empty; }
		}

		public string CampaignDisplayName {
			// Shows a dash instead of the name when the controller hides campaign names.
			get { return NewCallController.CampaignNamesVisible ? CampaignName : "-"; }
		}

		public void RequireAppointmentBlockedSpans(DateTime start, DateTime stop) {
			NewCallController.RequireAppointmentBlockedSpans(newCall.CampaignId, start, stop);
		}

		/// <summary>
		/// Passes the spans on in a new args object. Exceptions thrown by listeners are logged
		/// rather than returned to the controller.
		/// </summary>
		private void HandleAppointmentBlockedSpansReceived(object sender, AppointmentBlockedSpansEventArgs args) {
			try {
				InvokeEventHandler(AppointmentBlockedSpansReceived, new AppointmentBlockedSpansEventArgs(args.AppointmentBlockedSpans));
			} catch (Exception ex) {
				Logger.Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// Dials at once when possible. Otherwise it sets dialNowCalled, and the AbleToDialNow
		/// setter dials as soon as the flag turns true. Errors are logged, not thrown.
		/// </summary>
		public void TryDialNow() {
			try {
				if (AbleToDialNow) {
					DialNow();
					dialNowCalled = false;
				} else {
					dialNowCalled = true;
				}
			} catch (Exception ex) {
				Logger.Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// Uses the cleaned, currently selected number. A cached permitted number dials at once,
		/// and a cached blocked one is only logged. An unknown number becomes pendingDialNowNumber
		/// and is sent to the server, and HandlePhoneNumberChecked dials when the reply permits it.
		/// </summary>
		public void DialNow() {
			var phoneNumber = CurrentSelectedPhoneNumber;
			CheckPhoneNumberEventArgs checkResults;
			if (phoneNumberCheckResults.TryGetValue(phoneNumber, out checkResults)) {
				if (checkResults.NumberPermitted) DialNow(phoneNumber);
				else Logger.Logger.Warn("Phonenumber is on blacklist");
			} else {
				pendingDialNowNumber = phoneNumber;
				NewCallController.CheckPhoneNumber(phoneNumber, ToGoId, CampaignId);
			}
		}

		public string CurrentSelectedPhoneNumber {
			get {
				// DialNow looks up and dials this cleaned form of the number.
				return PhoneNumber.CleanPhoneNumber(newCall.PhoneNumberItems[newCall.CurrentPhoneNumberIndex].NewValue);
			}
		}

		/// <summary>
		/// In dialer use during Preparation, TAPI agents start their own call and keep it as
		/// TapiCall, while other agents may dial only under the OM service. In Rework, a follow-up
		/// for now is set on the selected number, the controller redials and
		/// WaitforNewCallTransformation is raised. Other agent states do nothing. In edit-to-go
		/// use, a follow-up is set first only when ToGoId is -1. Any other usage throws.
		/// </summary>
		private void DialNow(string phoneNumber) {
			switch (UsageTag) {
				case UsageTag.Dialer:
					switch (stateController.CurrentState.Value) {
						case AgentStateValue.Preparation:
							if (stateController.IsTapiOrSnomAgent) {
								// Setting TapiCall hooks its state event and immediately replays
								// its current line state.
								TapiCall = stateController.DialNowTapi(phoneNumber);
							} else {
								if (ConfigController.CurrentService != Service.OM) {
									Logger.Logger.Warn("Call not allow. Service={0}", ConfigController.CurrentService);
									return;
								}
								stateController.DialNow(phoneNumber);
							}
							break;
						case AgentStateValue.Rework:
							newCall.SetFollowUp(new NewCallFollowUp(ToGoId, DateTime.Now, true, false, false, false), true);
							newCall.PhoneNumberIndexNew = newCall.CurrentPhoneNumberIndex;
							NewCallController.DialNowAgainWhileRwork(this);
							InvokeEventHandler(WaitforNewCallTransformation, EventArgs.Empty);
							break;
					}
					break;
				case UsageTag.EditToGoDialer:
					if (ToGoId == -1)
						newCall.SetFollowUp(new NewCallFollowUp(ToGoId, DateTime.Now, true, true, false, false), true);
					newCall.PhoneNumberIndexNew = newCall.CurrentPhoneNumberIndex;
					NewCallController.DialNowEditToGo(this);
					InvokeEventHandler(WaitforNewCallTransformation, EventArgs.Empty);
					break;
				default:
					throw new InvalidOperationException("UsageTag must be Dialer or EditToGoDialer");
			}
		}

		/// <summary>
		/// Marks the fax button, drops the follow-up and wraps up with the fax result. Only TAPI
		/// agents drop their own call here; for others, WrapUp hangs up a customer who is still
		/// connected.
		/// </summary>
		public void HangUpFax() {
			if (stateController.IsTapiOrSnomAgent) HangUpTapiCall();
			newCall.HasFaxButtonClick = true;
			newCall.DeleteFollowUp();
			newCall.ResultCode = SystemResultCode.GetSystemResultCode(SystemResultCodeValue.ConnectFax);
			WrapUp(false);
		}

		/// <summary>
		/// Sets the voice box result and a follow-up at the campaign's voice box offset. If the
		/// record is neither an appointment nor retryable on voice box, the follow-up is dropped.
		/// Otherwise an appointment without retry becomes a plain follow-up, and unless
		/// VoiceboxFinalized is set, listeners may choose a new time. Cancel clears both follow-up
		/// and result and returns before WrapUp, so the call stays open.
		/// </summary>
		public void HangUpAnsweringMachine() {
			if (stateController.IsTapiOrSnomAgent) HangUpTapiCall();
			else HangUp();
			newCall.HasMailBoxButtonClick = true;
			newCall.DeleteFollowUp();
			newCall.ResultCode
				= SystemResultCode.GetSystemResultCode(SystemResultCodeValue.ConnectVoiceBox);
			var nextFollowUpTime = GetNextFollowUpTime(SystemResultCodeValue.ConnectVoiceBox);
			RescheduleFollowUp(nextFollowUpTime);
			if (!newCall.IsAppointment && !newCall.AbleToTryAgainOnVoiceBox) {
				Logger.Logger.Trace("NewCallContext.HangUpAnsweringMachine delete follow-up (ToGoId={0})", ToGoId);
				newCall.DeleteFollowUp();
			} else {
				if (newCall.IsAppointment && !newCall.AbleToTryAgainOnVoiceBox) {
					Logger.Logger.Trace("NewCallContext.HangUpAnsweringMachine transform appointment to follow-up (ToGoId={0})", ToGoId);
					newCall.FollowUp.Appointment = false;
				}
				if (!campaignConfig.VoiceboxFinalized) {
					var eventArgs = new RescheduleFollowUpEventArgs(nextFollowUpTime);
					InvokeEventHandler(ManuallyRescheduleRequired, eventArgs);
					if (eventArgs.Cancel) {
						newCall.DeleteFollowUp();
						newCall.ResultCode = null;
						return;
					}
					RescheduleFollowUp(eventArgs.DateTime);
				}
			}
			WrapUp(false);
		}

		public void HangUpWrongNumber() {
			if (stateController.IsTapiOrSnomAgent) HangUpTapiCall();
			newCall.HasWrongNumberButtonClick = true;
			newCall.DeleteFollowUp();
			newCall.ResultCode = SystemResultCode.GetSystemResultCode(SystemResultCodeValue.ConnectWrongNumber);
			WrapUp(false);
		}

		/// <summary>
		/// Sets NoConnectOther. TAPI agents store terminate for AsyncHandleDialerCallFailed, report
		/// NoConnectOther with Rework and drop the call, leaving the rest to the failure handler.
		/// Other agents wrap up at once when terminating. Otherwise they hang up when the campaign
		/// wraps up without connect on other, or else reschedule and wrap up.
		/// </summary>
		public void HangUpNetAnnouncement(bool terminate) {
			newCall.DeleteFollowUp();
			newCall.ResultCode = SystemResultCode.GetSystemResultCode(SystemResultCodeValue.NoConnectOther);
			if (stateController.IsTapiOrSnomAgent) {
				KillMaxRingTapiTimer();
				terminateNetAnnouncement = terminate;
				stateController.NotifyTapiChangeState(this, ToGoState.NoConnectOther, AgentStateValue.Rework);
				HangUpTapiCall();
			} else {
				if (terminate) WrapUp(false);
				else {
					if (campaignConfig.WrapUpWithoutConOther)
						HangUp();
					else {
						RescheduleFollowUp(GetNextFollowUpTime(SystemResultCodeValue.NoConnectOther));
						WrapUp(false);
					}
				}
			}
		}

		/// <summary>
		/// Reports busy with Rework before dropping the TAPI call. HandleTapiCallStateChanged
		/// ignores line events while the agent state is Rework.
		/// </summary>
		public void HangUpBusy() {
			newCall.DeleteFollowUp();
			KillMaxRingTapiTimer();
			stateController.NotifyTapiChangeState(this, ToGoState.NoConnectBusy, AgentStateValue.Rework);
			HangUpTapiCall();
		}

		/// <summary>
		/// Marks the call released. In dialer use with a state controller, a customer who is still
		/// connected is hung up, and this thread waits 300 ms before the controller wraps up the
		/// call. Otherwise the record is wrapped up as a ToGo. Finished is raised in both cases.
		/// </summary>
		public void WrapUp(bool automaticWrapUp) {
			this.automaticWrapUp = automaticWrapUp;
			released = true;
			if (usageTag == UsageTag.Dialer && stateController != null) {
				if (stateController.IsCustomerConnected) {
					HangUp();
					System.Threading.Thread.Sleep(300);
				}
				NewCallController.WrapUpCall(this);
			} else NewCallController.WrapUpToGo(this);
			InvokeEventHandler(Finished, EventArgs.Empty);
		}

		/// <summary>
		/// Sets the interrupt result and automaticWrapUp, hands the context to the controller and
		/// raises Finished.
		/// </summary>
		public void InterruptWrapUp() {
			released = true;
			newCall.ResultCode = SystemResultCode.GetSystemResultCode(SystemResultCodeValue.ConnectInterrupt);
			automaticWrapUp = true;
			NewCallController.InterruptWrapUp(this);
			InvokeEventHandler(Finished, EventArgs.Empty);
		}

		public abstract void HangUp();
		public abstract void HangUpPersonalQcheck(RedirectionTarget redirectionTarget);
		public abstract void HangUp(RedirectionTarget redirectionTarget);

		public bool Editable { get { return newCall.Editable; } }

		public int GuidelineId { get { return newCall.GuidelineId; } }

		public Guideline.Guideline Guideline {
			set {
				// Only the guideline whose id matches the record's is accepted.
				// IsGuidelineAvailable depends on this field, so its change is announced.
				if (value.GuidelineId != newCall.GuidelineId) return;
				guideline = value;
				InvokePropertyChanged("IsGuidelineAvailable");
			}
		}

		public bool CheckGuidelineResults() {
			// Records without a guideline (id 0 or below) always pass. Otherwise the guideline
			// must be available and must accept the current result.
			if (GuidelineId <= 0) return true;
			return IsGuidelineAvailable && guideline.CheckResult(GuidelineResult);
		}

		[UsedImplicitly]
		public bool IsGuidelineAvailable {
			get {
                return Editable && guideline != null;
            }
        }

		public bool IsGuidelineMandatory {
			get {
				var resultCode = ResultCode;
				// Never mandatory without a result code, or when the code does not respect
				// mandatory regulations. Otherwise it is mandatory when the campaign makes
				// guidelines always mandatory or lists the code.
				if (resultCode == null
				    || !resultCode.RespectMandatoryRegulations)
					return false;
				return campaignConfig.GuidelineAllwaysMandatory
							 || campaignConfig.GuidelineMandatoryResultCodes.ContainsKey(resultCode.Code);
			}
		}

		public IEnumerable<GuidelineInfo> GuidelineInfos {
			get {
				var guidelinesInfos = new List<GuidelineInfo>();
				// Holds at most one entry, for the guideline received for this record.
				if (guideline != null)
					guidelinesInfos.Add(new GuidelineInfo(guideline.GuidelineId, guideline.GuidelineName, guideline.Topicality, 0));
				return guidelinesInfos;
			}
		}

		public Guideline.Guideline GetGuideline(int guidelineId) {
		    // Id 0, or any id other than the record's, gives null.
		    if (guidelineId == 0 || guidelineId != newCall.GuidelineId)
		        return null;
		    return guideline;
		}

		public void ReloadGuideline(int guidelineId) {
			NewCallController.ReloadGuideline(guidelineId);
		}

		public void UpdateGuidelineResult(IGuidedCall call, GuidelineResult guidelineResult) {
			Logger.Logger.Debug("NewCallContext.UpdateGuidelineResult ToGoId={0} GuideLineId={1}", newCall.ToGoId, guidelineResult.GuideLineId);
			newCall.GuidelineResult = guidelineResult;
		}

		public void VoiceRecordingEmergencyStop() {
			if (stateController != null) stateController.StopVoiceRecordingEmergency();
		}

		public GuidelineResult GuidelineResult { get { return newCall.GuidelineResult; } }
		/// <summary>
		/// This context never previews guidelines and never requires completion before saving.
		/// </summary>
		public bool PreviewFeatured { get { return false; } }

		public bool GuidelineSaveNotBeforeComplete { get { return false; } }

		public abstract bool RedirectionFeatured { get; }
		public bool AutomaticWrapUp { get { return automaticWrapUp; } }

		internal void HangUpTapiCall() {
			if (TapiCall != null) TapiCall.Drop();
		}

		/// <summary>
		/// Moves the state subscription to the new call and replays its current LineCallState with
		/// NONE as the previous state. This puts the agent state in step with a call that has
		/// already started progressing.
		/// </summary>
		private ITapiCall TapiCall {
			get { return tapiCall; }
			set {
				if (tapiCall != null)
					tapiCall.CallState -= HandleTapiCallStateChanged;
				tapiCall = value;
				if (tapiCall == null) return;
				tapiCall.CallState += HandleTapiCallStateChanged;
				HandleTapiCallStateChanged(this, new CallStateEventArgs(tapiCall, tapiCall.LineCallState, LINECALLSTATE.NONE));
			}
		}

		/// <summary>
		/// Maps TAPI line states to agent states and reports them through NotifyTapiChangeState.
		/// Once the agent state is Rework, events change nothing. Idle kills the call and timer;
		/// dial tone, dialing and proceeding mean Reserved; ringback means Ringing and starts the
		/// max-ring timer. Busy and disconnected mean Rework, and connected stops the timer. Other
		/// line states are ignored. The agent id is passed only for Reserved, Ringing and
		/// Connected.
		/// </summary>
		private void HandleTapiCallStateChanged(object sender, CallStateEventArgs args) {
			Logger.Logger.Debug("Tapi NewCallContext.HandleTapiCallStateChanged" + args.NewState);
			if (stateController == null) return;
            if (stateController.CurrentState.Value == AgentStateValue.Rework) return;
            AgentStateValue agentStateValue;
			ToGoState toGoState;
			var agentId = 0;
			switch (args.NewState) {
				case LINECALLSTATE.IDLE: {
						agentStateValue = AgentStateValue.Rework;
						toGoState = ToGoState.Void;
						KillTapiCall();
						KillMaxRingTapiTimer();
						break;
					}
				case LINECALLSTATE.DIALTONE:
				case LINECALLSTATE.DIALING:
				case LINECALLSTATE.PROCEEDING: {
						agentStateValue = AgentStateValue.Reserved;
						toGoState = ToGoState.Void;
						agentId = stateController.AgentId;
						break;
					}
				case LINECALLSTATE.RINGBACK: {
						agentStateValue = AgentStateValue.Ringing;
						toGoState = ToGoState.Void;
						agentId = stateController.AgentId;
						StartMaxRingTimer();
						break;
					}
				case LINECALLSTATE.BUSY: {
						agentStateValue = AgentStateValue.Rework;
						toGoState = ToGoState.NoConnectBusy;
						KillMaxRingTapiTimer();
						break;
					}
				case LINECALLSTATE.CONNECTED: {
						agentStateValue = AgentStateValue.Connected;
						toGoState = ToGoState.Void;
						agentId = stateController.AgentId;
						KillMaxRingTapiTimer();
						break;
					}
				case LINECALLSTATE.DISCONNECTED: {
						Logger.Logger.Debug("Tapi CallDisconnected DisconnectMode: " + args.TapiCall.DisconnectMode);
						agentStateValue = AgentStateValue.Rework;
						// A bad address means an invalid number. A disconnect before ringback is
						// NoConnectOther, one during ringback is NoConnectNoAnswer, and any later
						// one is Void.
						if (args.TapiCall.DisconnectMode == LINEDISCONNECTMODE.BADADDRESS) {
							Logger.Logger.Debug("Tapi NoConnectInvalidNumber recognized");
							toGoState = ToGoState.NoConnectInvalidNumber;
						} else if (args.LastState < LINECALLSTATE.RINGBACK) {
							toGoState = ToGoState.NoConnectOther;
						} else if (args.LastState == LINECALLSTATE.RINGBACK) {
							toGoState = ToGoState.NoConnectNoAnswer;
						} else toGoState = ToGoState.Void;
						KillMaxRingTapiTimer();

						break;
					}
				default: return;
			}
			stateController.NotifyTapiChangeState(this, toGoState, agentStateValue, agentId);
		}

		/// <summary>
		/// Replaces any running timer and fires once, because a period of -1 disables repeats.
		/// Example: MaxRingTime 30 gives a due time of 30000 ms.
		/// </summary>
		private void StartMaxRingTimer() {
			KillMaxRingTapiTimer();
			maxRingTapiTimer = new Timer(HandleMaxRingTimerElapsed, this, newCall.MaxRingTime * 1000, -1);
		}

		/// <summary>
		/// Runs on a timer thread: it reports no answer with Rework and drops the call. Errors are
		/// logged because a timer callback has no caller to throw to.
		/// </summary>
		private void HandleMaxRingTimerElapsed(object state) {
			try {
				Logger.Logger.Debug("NewCallContext.HandleMaxRingTimerElapsed ToGoId={0}", ToGoId);
				stateController.NotifyTapiChangeState(this, ToGoState.NoConnectNoAnswer, AgentStateValue.Rework);
				HangUpTapiCall();
			} catch (Exception ex) {
				Logger.Logger.ErrorException(ex);
			}
		}

		private void KillMaxRingTapiTimer() {
			if (maxRingTapiTimer == null) return;
			maxRingTapiTimer.Dispose();
			maxRingTapiTimer = null;
		}

		private void KillTapiCall() {
			if (tapiCall == null) return;
			tapiCall.Drop();
			if (tapiCall != null)
				tapiCall.Dispose();
			tapiCall = null;
		}

		/// <summary>
		/// Calls each Automatic URL that has no successful call recorded yet, and each OnConnect
		/// URL whenever connected is set. Each CallUrl result is stored, so an automatic URL that
		/// succeeded once is not called again. Errors are logged.
		/// </summary>
		protected virtual void CheckUrlCallingDuty() {
			try {
				foreach (var urlCallMethodSetting in UrlCallMethodSettings) {
					if ((!UrlAutomaticInvoked.ContainsKey(urlCallMethodSetting)
							 && urlCallMethodSetting.UrlMode == UrlCallMode.Automatic)
							|| (UrlAutomaticInvoked.ContainsKey(urlCallMethodSetting)
									&& !UrlAutomaticInvoked[urlCallMethodSetting]
									&& urlCallMethodSetting.UrlMode == UrlCallMode.Automatic)
							|| (connected && urlCallMethodSetting.UrlMode == UrlCallMode.OnConnect))
						UrlAutomaticInvoked[urlCallMethodSetting] = CallUrl(urlCallMethodSetting);
				}
			} catch (Exception ex) {
				Logger.Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// Takes the URL from the opt field by OptFieldId when UrlFieldOptIndex is positive,
		/// otherwise the raw request string, and then replaces its placeholders.
		/// </summary>
		public string UrlToInvoke(UrlCallMethodSetting urlCallMethodSetting) {
			return PlaceHolderSubstitution.Replace(urlCallMethodSetting.UrlFieldOptIndex > 0 ? GetOptionalValue(urlCallMethodSetting.UrlFieldOptIndex, false) : urlCallMethodSetting.RawRequestString);
		}

		public IEnumerable<UrlCallMethodSetting> UrlCallMethodSettings {
			get { return campaignConfig.UrlCallMethodSettingList; }
		}

		/// <summary>
		/// Client URLs are written to the audit trail and run locally. Server, ClientHidden and
		/// ClientBrowser URLs need a StateController and go through it. Returns false when no path
		/// applies, which leaves an automatic URL due for the next CheckUrlCallingDuty.
		/// </summary>
		public bool CallUrl(UrlCallMethodSetting urlCallMethodSetting) {
			var url = UrlToInvoke(urlCallMethodSetting);
			Logger.Logger.Trace("NewCallContext.CallUrl ({0}) {1}", urlCallMethodSetting.UrlInvoker, url);
			if (urlCallMethodSetting.UrlInvoker == UrlInvoker.Client) {
				AppendToAuditTrail(AuditType.HttpRequest, url);
				CallUrlLocal(url);
				return true;
			}
			if (stateController != null) {
				if (urlCallMethodSetting.UrlInvoker == UrlInvoker.Server) {
					stateController.CallUrlCentral(url);
					return true;
				} else if (urlCallMethodSetting.UrlInvoker == UrlInvoker.ClientHidden) {
					stateController.InvokeCallUrlHidden(url);
					return true;
				} else if (urlCallMethodSetting.UrlInvoker == UrlInvoker.ClientBrowser) {
					stateController.InvokeCallUrlBrowser(url);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Runs the URL as a shell call on its own thread through the agent. A missing controller
		/// or agent skips the call.
		/// </summary>
		protected void CallUrlLocal(string url) {
			try {
				Logger.Logger.Trace("NewCallContext.CallUrlLocal {0}", url);
				newCallController?.Agent?.ExecuteShellCallInOwnThread(new Common.ShellExecute.ShellExecuteCall(url));
			} catch (Exception ex) {
				Logger.Logger.ErrorException(ex);
			}
		}

		public DialerPlaceHolderSubstitution PlaceHolderSubstitution {
			// Created on first use and kept for the lifetime of the context.
			get { return placeHolderSubstitution ?? (placeHolderSubstitution = new DialerPlaceHolderSubstitution(this)); }
		}

		/// <summary>
		/// Fills the clipboard template: each [n] becomes a value and each {n} its caption. Ids
		/// from 600 to 1004 are fixed fields. Other ids are looked up as opt fields by OptFieldId,
		/// and then as fixed fields mapped to that OptFieldId. A field separator is appended first
		/// so every segment ends with one, and a trailing one is removed at the end. The result
		/// goes to the audit trail.
		/// </summary>
		public string CreateClipboardString() {
			var cbConfig = campaignConfig.ClipboardConfig;
			var regex = new Regex(@"\[\d{1,}\]");
			var matches = regex.Matches(cbConfig.RawString);
			var ret = cbConfig.RawString + cbConfig.FieldSeparator;
			foreach (Match match in matches) {
				int id;
				if (!Int32.TryParse(match.ToString().Replace("[", string.Empty).Replace("]", string.Empty), out id)) continue;
				string name;
				string description;
				if (id >= 600 && id < 1005) {
					name = GetDescription((FixFieldDataBaseId) id);
					description = GetValue((FixFieldDataBaseId) id);
				} else {
					name = GetOptionalDescription(id, false);
					description = GetOptionalValue(id, false);
					if (string.IsNullOrEmpty(name)) {
						foreach (var fixDataFieldConfig in campaignConfig.FixDataFieldConfigs.Values) {
							if (fixDataFieldConfig.OptFieldId != id) continue;
							name = GetDescription(fixDataFieldConfig.FixFieldDataBaseId);
							description = GetValue(fixDataFieldConfig.FixFieldDataBaseId);
							break;
						}
					}
				}
				// An empty value, unless CopyEmptyValues is set, removes its whole segment.
				// Example with TextSeparator |, NameValueSeparator = and FieldSeparator ; for id
				// 12: first |{12}=[12]|; is removed, then |[12]|; is removed.
				if (description == string.Empty && !cbConfig.CopyEmptyValues) {
					var repText = String.Format("{0}{{{1}}}{2}[{1}]{0}{3}", cbConfig.TextSeparator, id, 
						cbConfig.NameValueSeparator, cbConfig.FieldSeparator);
					ret = ret.Replace(repText, string.Empty);
					repText = string.Format("{0}[{1}]{0}{2}", cbConfig.TextSeparator, id, cbConfig.FieldSeparator);
					ret = ret.Replace(repText, string.Empty);
				} else {
					ret = ret.Replace(String.Format("{{{0}}}", id), name);
					ret = ret.Replace(String.Format("[{0}]", id), description); ;
				}
			}
			// Line breaks written as \n in the template become the platform newline.
			ret = ret.Replace("\n", Environment.NewLine);
			if (ret.EndsWith(cbConfig.FieldSeparator))
				ret = ret.Substring(0, ret.Length - cbConfig.FieldSeparator.Length);
			AppendToAuditTrail(AuditType.Clipboard, ret);
			return ret;
		}

		public Dictionary<PhoneNumberIndex, NewCallPhoneNumber> PhoneNumberItems {
			get { return newCall.PhoneNumberItems; }
		}

		/// <summary>
		/// Resolves a fixed field id to text: the campaign name, a phone number or the newly
		/// selected number, stored fixed data, follow-up date and time formats, agent and Windows
		/// names, parts of the result, or the comment. Result parts are empty for system result
		/// codes, and unknown ids give an empty string.
		/// </summary>
		public string GetValue(FixFieldDataBaseId id) {
			switch (id) {
				case FixFieldDataBaseId.MinValue: return campaignConfig.Name;
				case FixFieldDataBaseId.Telefonnummer1: return newCall.PhoneNumberItems[PhoneNumberIndex.PhoneNumber1].NewValue;
				case FixFieldDataBaseId.Telefonnummer2: return newCall.PhoneNumberItems[PhoneNumberIndex.PhoneNumber2].NewValue;
				case FixFieldDataBaseId.Telefonnummer3: return newCall.PhoneNumberItems[PhoneNumberIndex.PhoneNumber3].NewValue;
				case FixFieldDataBaseId.TelAuswahl: return newCall.PhoneNumberItems[newCall.PhoneNumberIndexNew].NewValue;
				case FixFieldDataBaseId.Kundennummer:
				case FixFieldDataBaseId.Vorname:
				case FixFieldDataBaseId.Nachname:
				case FixFieldDataBaseId.Strasse:
				case FixFieldDataBaseId.Nummer:
				case FixFieldDataBaseId.Plz:
				case FixFieldDataBaseId.Ort:
				case FixFieldDataBaseId.LVorname:
				case FixFieldDataBaseId.LNachname:
				case FixFieldDataBaseId.LStrasse:
				case FixFieldDataBaseId.LNummer:
				case FixFieldDataBaseId.LPlz:
				case FixFieldDataBaseId.LOrt:
				case FixFieldDataBaseId.AltInhaber:
				case FixFieldDataBaseId.Bank:
				case FixFieldDataBaseId.Kto:
				case FixFieldDataBaseId.Blz:
				case FixFieldDataBaseId.Anrede:
				case FixFieldDataBaseId.Titel:
				case FixFieldDataBaseId.Firma:
				case FixFieldDataBaseId.LAnrede:
				case FixFieldDataBaseId.LTitel:
				case FixFieldDataBaseId.LFirma: return GetFixDataValue(id);
				case FixFieldDataBaseId.TerminDatumZeit: return newCall.FollowUp.DateTimeString;
				case FixFieldDataBaseId.TerminDatum: return newCall.FollowUp.DateString;
				case FixFieldDataBaseId.TerminDatumDeutsch: return newCall.FollowUp.DateStringGerman;
				case FixFieldDataBaseId.TerminZeitKurz: return newCall.FollowUp.TimeShortString;
				case FixFieldDataBaseId.TerminZeit: return newCall.FollowUp.TimeString;
				case FixFieldDataBaseId.Agentenname: return NewCallController.AgentName;
				case FixFieldDataBaseId.ResultKürzelAndDescription: {
						var customResultCode = newCall.ResultCode as CustomResultCode;
						return customResultCode == null ? string.Empty : string.Format("{0} {1}", customResultCode.Code, customResultCode.Description);
					}
				case FixFieldDataBaseId.ResultKürzel:
				case FixFieldDataBaseId.Ergebniscode: {
						var customResultCode = newCall.ResultCode as CustomResultCode;
						return customResultCode == null ? string.Empty : customResultCode.Code;
					}
				case FixFieldDataBaseId.ResultText: {
						var customResultCode = newCall.ResultCode as CustomResultCode;
						return customResultCode == null ? string.Empty : customResultCode.Description;
					}
				case FixFieldDataBaseId.Resultkommentar: return newCall.Comment;
				case FixFieldDataBaseId.AgentenId: return newCall.AgentId.ToString(System.Globalization.CultureInfo.InvariantCulture);
				case FixFieldDataBaseId.AgentenBenutzername: return NewCallController.AgentUserName;
				case FixFieldDataBaseId.WindowsBenutzername: return NewCallController.WindowsUserName;
				case FixFieldDataBaseId.WindowsComputername: return NewCallController.WindowsComputerName;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Supplies the captions for {n} clipboard placeholders. Ids without a caption give an
		/// empty string, so their caption disappears from the text.
		/// </summary>
		private string GetDescription(FixFieldDataBaseId id) {
			switch (id) {
				case FixFieldDataBaseId.MinValue: return "Kampagnenname";
				case FixFieldDataBaseId.Telefonnummer1: return "Tel-Nr. 1";
				case FixFieldDataBaseId.Telefonnummer2: return "Tel-Nr. 2";
				case FixFieldDataBaseId.Telefonnummer3: return "Tel-Nr. 3";
				case FixFieldDataBaseId.Kundennummer: return "Kunden-Nr.";
				case FixFieldDataBaseId.TelAuswahl: return "Telefonnummer";
				case FixFieldDataBaseId.Vorname: return "Vorname";
				case FixFieldDataBaseId.Nachname: return "Nachname";
				case FixFieldDataBaseId.Strasse: return "Straße";
				case FixFieldDataBaseId.Nummer: return "Hausnummer";
				case FixFieldDataBaseId.Plz: return "PLZ";
				case FixFieldDataBaseId.Ort: return "Ort";
				case FixFieldDataBaseId.LVorname: return "abw. Vorname";
				case FixFieldDataBaseId.LNachname: return "abw. Nachname";
				case FixFieldDataBaseId.LStrasse: return "abw. Straße";
				case FixFieldDataBaseId.LNummer: return "abw. Nummer";
				case FixFieldDataBaseId.LPlz: return "abw. PLZ";
				case FixFieldDataBaseId.LOrt: return "abw. Ort";
				case FixFieldDataBaseId.AltInhaber: return "abw. Kontoinhaber";
				case FixFieldDataBaseId.Bank: return "Bank";
				case FixFieldDataBaseId.Kto: return "Kontonummer";
				case FixFieldDataBaseId.Blz: return "BLZ";
				case FixFieldDataBaseId.Anrede: return "Anrede";
				case FixFieldDataBaseId.Titel: return "Titel";
				case FixFieldDataBaseId.Firma: return "Firma";
				case FixFieldDataBaseId.LAnrede: return "abw. Anrede";
				case FixFieldDataBaseId.LTitel: return "abw. Titel";
				case FixFieldDataBaseId.LFirma: return "abw. Firma";
				case FixFieldDataBaseId.TerminDatumZeit:
				case FixFieldDataBaseId.TerminDatum:
				case FixFieldDataBaseId.TerminZeit: return "Termin";
				case FixFieldDataBaseId.Agentenname: return "User";
				case FixFieldDataBaseId.ResultKürzelAndDescription: return "Ergebnis-Code und Ergebnis-Beschreibung";
				case FixFieldDataBaseId.ResultKürzel:
				case FixFieldDataBaseId.Ergebniscode: return "Ergebnis-Code";
				case FixFieldDataBaseId.ResultText: return "Ergebnis-Beschreibung";
				case FixFieldDataBaseId.Resultkommentar: return "Ergebnis-Kommentar";
			}
			return string.Empty;
		}



		#region implemented GuidelineIf

		/// <summary>
		/// This and the next two IGuidedCall members always return 0 in this context.
		/// </summary>
		public int Node {
			get { return 0; }
		}

		public int CallId {
			get { return 0; }
		}

		public int AutoGuidelineId {
			get { return 0; }
		}

		/// <summary>
		/// Holds at most one entry, built from the received guideline.
		/// </summary>
		public IList<GuidelineInfo> AvailableGuidlineInfos {
			get {
				var infos = new List<GuidelineInfo>();
				if (guideline != null)
					infos.Add(new GuidelineInfo(guideline));
				return infos;
			}
		}
		private bool guidelineSaved;
		public bool GuidelineSaved {
			get { return guidelineSaved; }
			set { guidelineSaved = value; }
		}

		public bool HasRung {
			get { return hasRung; }
			private set { hasRung = value; }
		}

		protected bool Connected {
			get { return connected; }
			private set { connected = value; }
		}

		public bool IsCurrentlyConnected {
			get {
				return stateController != null && stateController.CurrentState.Value == AgentStateValue.Connected;
			}
		}

		public String CallAgainHandle {
			get { return callAgainHandle; }
			set {
				if (String.IsNullOrEmpty(callAgainHandle))
					callAgainHandle = value;
				else throw new InvalidOperationException("CallAgainHandle is already setted");
			}
		}

		internal void ResetCallAgainHandle() {
			if (String.IsNullOrEmpty(callAgainHandle)) return;
			Logger.Logger.Debug("NewCallContext.ResetCallAgainHandle ToGoId={0} callAgainHandle={1}", ToGoId, callAgainHandle);
			callAgainHandle = String.Empty;
		}

		public bool IsReleased { get { return released; } }

		/// <summary>
		/// Clears the handle without the setter's write-once check, then signals that dialing the
		/// edited ToGo has finished.
		/// </summary>
		public void ReleasePendingDialNowEditToGo() {
			callAgainHandle = string.Empty;
			InvokeEventHandler(DialEditToGoComplete, EventArgs.Empty);
		}

		/// <summary>
		/// The last follow-up is restored before its time is set, because most callers have just
		/// deleted it.
		/// </summary>
		private void RescheduleFollowUp(DateTime nextTime) {
			Logger.Logger.Debug("NewCallContext.RescheduleFollowUp {0}", nextTime);
			newCall.ResumeLastFollowUp();
			newCall.FollowUp.DateTimeValue = nextTime;
		}

		private DateTime GetNextFollowUpTime(SystemResultCodeValue systemResultCodeValue) {
			return GetNextFollowUpTime(systemResultCodeValue, DateTime.Now);
		}

		private void GetAttachment(int id) {
			NewCallController.AttachmentRequest(new List<int>() { id });
		}

		/// <summary>
		/// Takes the campaign's offset for the result, depending on whether the record is an
		/// appointment, and applies it within working times. When the last follow-up was NotBefore,
		/// its short time string is also passed as a block time.
		/// </summary>
		DateTime GetNextFollowUpTime(SystemResultCodeValue systemResultCodeValue, DateTime time) {
			var offset = campaignConfig.GetFollowUpOffsetValue(systemResultCodeValue, newCall.IsAppointment);
			return newCall.LastFollowUp.NotBefore
							 ? WorkingTimeHelper.GetOffsettedDateTime(offset, time, campaignConfig.WorkingTimes, new SimpleBlockTime(newCall.LastFollowUp.TimeShortString))
							 : WorkingTimeHelper.GetOffsettedDateTime(offset, time, campaignConfig.WorkingTimes);
		}

		/// <summary>
		/// Makes sure every campaign attachment has a file in the swap directory. A file whose
		/// creation time differs from LastUpdate is emptied and queued for download. The queue is
		/// served one attachment per LoadAttachments call.
		/// </summary>
		private void CreateEmptyFileIfNotExist() {
			try {
				var dir = CustomerConfig.DefaultSwapFileDirectory + "\\";
				var directoryInfo = new DirectoryInfo(dir);
				if (!directoryInfo.Exists) directoryInfo.Create();
				foreach (var attachment in CampaignConfig.AllOptionalAttachments.Values) {
					var fileInfo = new FileInfo(dir + attachment.FileName + "." + attachment.FileType);
					if (!fileInfo.Exists) {
						MakeEmptyFile(fileInfo);
					}
					if (fileInfo.CreationTime == attachment.LastUpdate)
						continue;
					MakeEmptyFile(fileInfo);
					AddAttachmentToLoad(attachment, false);
				}
			} catch (Exception ex) {
				Logger.Logger.ErrorException(ex);
			}
			LoadAttachments();
		}

		/// <summary>
		/// Creates or truncates the file and gives it a fixed creation time, so it differs from the
		/// attachment's LastUpdate unless the two happen to match. A protected file is logged and
		/// left as it is.
		/// </summary>
		void MakeEmptyFile(FileInfo fi) {
			if (fi == null) return;
			try
			{
				var fs = fi.Create();
				fs.Close();
				fi.CreationTime = new DateTime(2000, 1, 1);
			}
			catch (Exception e)
			{
				Logger.Logger.ErrorException("File is protected", e);
			}
		}

		/// <summary>
		/// Puts the attachment at the front of the queue and then requests the front item.
		/// </summary>
		public void RequestAttachment(int attachmentId) {
			AddAttachmentToLoad(campaignConfig.AllOptionalAttachments[attachmentId], true);
		}

		/// <summary>
		/// Queues an attachment once by Id. With toTop it goes to the front, and is moved there if
		/// already queued; otherwise it is appended. Every call then requests and removes the front
		/// item.
		/// </summary>
		void AddAttachmentToLoad(OptionalAttachment attachment, bool toTop) {
			var id = attachment.Id;
			if (!attachmentToLoad.Exists(x => x.Id == id)) {
				if (toTop) {
					if (attachmentToLoad.Count == 0) attachmentToLoad.Add(attachment);
					else attachmentToLoad.Insert(0, attachment);
				} else
					attachmentToLoad.Add(attachment);
			} else {
				if (toTop) {
					attachmentToLoad.Remove(attachment);
					attachmentToLoad.Insert(0, attachment);
				}
			}
			LoadAttachments();
		}

		private readonly List<OptionalAttachment> attachmentToLoad;

		/// <summary>
		/// Requests only the front attachment and removes it from the queue. The rest wait for the
		/// next AddAttachmentToLoad or CreateEmptyFileIfNotExist call.
		/// </summary>
		void LoadAttachments() {
			if (attachmentToLoad == null || attachmentToLoad.Count <= 0) return;
			var attachment = attachmentToLoad[0];
			GetAttachment(attachment.Id);
			attachmentToLoad.Remove(attachment);
		}

		public void TakeoverRequest(bool cold, QuickDial quickDial) {
			stateController.TakeoverRequest(cold, quickDial);
		}

		public void TakeoverCommit() {
			stateController.TakeoverCommit();
		}

		public void TakeoverReconnect() {
			stateController.TakeoverReconnect();
		}
		private bool dialNowCalled;
		/// <summary>
		/// Per URL setting, whether its last CallUrl returned true; CheckUrlCallingDuty reads and
		/// writes it.
		/// </summary>
		internal readonly Dictionary<UrlCallMethodSetting, bool> UrlAutomaticInvoked;
		private bool automaticWrapUp;
		/// <summary>
		/// Set only for TAPI agents, by HangUpNetAnnouncement, and cleared by
		/// TransformToRegularNewCall.
		/// </summary>
		private bool terminateNetAnnouncement;

		private void ResetLastCallStates() {
			Logger.Logger.Debug("NewCallContext.ResetLastCallStates ToGoId={0}", ToGoId);
			LastCallStates.Clear();
		}

		internal List<ChangeState> LastCallStates {
			// Falls back to a new empty list when no StateController list has been taken.
			get { return lastCallStates ?? new List<ChangeState>(); }
		}

		#endregion
  

		/// <summary>
		/// Maps the voice box, busy, no answer and other system results to their ToGo states. Any
		/// other result, including custom codes or none, gives FollowUp when a follow-up is set and
		/// Void otherwise.
		/// </summary>
		public ToGoState ToGoDataState {
			get {
				var customResultCode = newCall.ResultCode as SystemResultCode;
				if (customResultCode == null) return newCall.FollowUp.Setted ? ToGoState.FollowUp : ToGoState.Void;
				switch (customResultCode.SystemResultCodeValue) {
					case SystemResultCodeValue.ConnectVoiceBox: return ToGoState.ConnectVoiceBox;
					case SystemResultCodeValue.NoConnectBusy: return ToGoState.NoConnectBusy;
					case SystemResultCodeValue.NoConnectNoAnswer: return ToGoState.NoConnectNoAnswer;
					case SystemResultCodeValue.NoConnectOther: return ToGoState.NoConnectOther;
					default: return newCall.FollowUp.Setted ? ToGoState.FollowUp : ToGoState.Void;
				}
			}
		}

		public NewCallController NewCallController { get { return newCallController; } }

		public string CustomerName { get { return newCallController.CustomerName; } }
		public string AgentName { get { return newCallController.AgentName; } }

		public void AppendClipboardToAuditTrail(string text) {
			AppendToAuditTrail(AuditType.Clipboard, text);
		}
		/// <summary>
		/// Audit failures are logged as a warning plus the exception and are never thrown.
		/// </summary>
		void AppendToAuditTrail(AuditType type, string text) {
			try {
				newCallController.Agent.AppendToAuditTrail(type, text);
			} catch (Exception ex) {
				Logger.Logger.WarnM("String konnte nicht zum AS geschickt werden (Audit-Trail)");
				Logger.Logger.ErrorException(ex);
			}
		}
		/// <summary>
		/// Null in this class; derived classes may supply a controller.
		/// </summary>
		public virtual DialerWrapUpTimeController WrapUpTimeController { get { return null; } }

		public BankCheckDataMandatoryMode BankCheckDataMandatoryMode {
			get {
				return CampaignConfig.GetBankCheckDataMandatoryMode(ResultCode as CustomResultCode);
			}
		}
		public bool HistoryCampaignColumnVisible {
			get { return newCallController.CustomerConfig.HistoryCampaignColumnVisible; }
		}

		/// <summary>
		/// Finds the data context by position and field type. For fixed ids 605, 606 and 607, the
		/// item paired with the selected number (PhoneNumber1 with 605, PhoneNumber2 with 606,
		/// PhoneNumber3 with 607) is made visible while the agent is Connected. Nothing is hidden
		/// here.
		/// </summary>
		public NewCallDataContext GetNewCallDataContextItemById(int id, NewCallDataContextType fieldType = NewCallDataContextType.FixField) {
			var item =NewCallDataContextItems.Find(x=>x.Position == id && x.FieldTyp == fieldType);
			if (NewCall.CurrentPhoneNumberIndex > 0 &&
				fieldType == NewCallDataContextType.FixField &&
				(id == 605 || id == 606 || id == 607))
			{
				if (stateController != null && stateController.CurrentState.Value == AgentStateValue.Connected &&
					((NewCall.CurrentPhoneNumberIndex == PhoneNumberIndex.PhoneNumber1 && id == 605) ||
					(NewCall.CurrentPhoneNumberIndex == PhoneNumberIndex.PhoneNumber2 && id == 606) ||
					(NewCall.CurrentPhoneNumberIndex == PhoneNumberIndex.PhoneNumber3 && id == 607)))
					item.Visible = true;
			}

	
			return item;
		}
		public List<NewCallComposedOptItem> ComposedOptItems {
			get { return composedOptItems; }
		}
		public bool AlternateCalendarFeatured {
			get { return CustomerConfig.AlternateCalendarFeatured; }
		}

		public bool AlternateAddressVisible {
			get { return CampaignConfig.AlternateAddressVisible; }
		}
		public bool AddressVisible {
			get { return CampaignConfig.AddressVisible; }
		}
		public bool BankDataVisible {
			get { return CampaignConfig.BankDataVisible; }
		}
		public string AlternateCalendarButtonCaption {
			get { return CustomerConfig.AlternateCalendarButtonCaption; }
		}

		public bool NormalReworkPossible {
			get { return campaignConfig.NormalReworkWithoutConnect; }
		}

		public bool IsCompleted { get; set; }
		public bool IsTentativCrm { get; set; }
	}
}
