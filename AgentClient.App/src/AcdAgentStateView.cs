/*
 * Turns the ACD agent's state into one change notification, an icon and display text for the UI.
 * It listens to three sources: the state controller's extended-state changes, the call
 * controller's inbound calls and the session's online-state changes. Each of these raises Changed
 * with a freshly built simplified state. For each inbound call it also follows the call's
 * evaluated XPath data, caching the latest value until the agent reaches an after-call state. The
 * static helpers map simplified and extended state values to resource images and captions, and
 * need no instance. Dispose must be called by the owner to detach every handler attached here.
 */
using System;
using System.Drawing;
using AgentClient.App.Properties;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.AgentMonitor;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Session;
using AgentClient.Core.Supervisor;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App
{
	/// <summary>
	/// Mögliche Statusinformationen zu einem Acd Agenten. Löst <see cref="Changed"/> aus und verweist auf <see cref="SimplifiedAgentStateEventArgs"/>,
	/// bei einer Änderung am Statuscontroller. Das Event wird auch aufgerufen, wenn sich Parameter am InboundCall ändern.
	/// Es kann über die hier vorhandenen Methoden auf die Änderungen am Acd-Status reagiert werden.
	/// </summary>
	public class AcdAgentStateView : IDisposable
	{
		/// <summary>
		/// Kept in step with the controller setters below, so Dispose can detach exactly what is
		/// attached.
		/// </summary>
		private StateController stateController;
		/// <summary>
		/// Tracked so the InboundCall handler can be moved when the controller is replaced and
		/// removed again in Dispose.
		/// </summary>
		private AcdCallController callController;
		/// <summary>
		/// Supplies the online-state event, the connection state checked by IsConnectionEstablished
		/// and the simplified state sent by HandleAgentOnlineStateChanged.
		/// </summary>
		private AcdSession acdSession;

		/// <summary>
		/// Raised on extended-state changes, on XPath data changes of the current call, on
		/// online-state changes and whenever a non-null StateController is assigned.
		/// </summary>
		public event EventHandler<SimplifiedAgentStateEventArgs> Changed;

		/// <summary>
		/// The controllers are assigned through their setters so their handlers get attached.
		/// Nobody can have subscribed yet, so the Changed raised inside the StateController setter
		/// reaches no listener here.
		/// </summary>
		internal AcdAgentStateView(AcdSession acdSession)
		{
			this.acdSession = acdSession;

			StateController = acdSession.StateController;
			CallController = acdSession.CallController;

			if (acdSession != null)
				acdSession.AgentOnlineStateChanged += HandleAgentOnlineStateChanged;
		}

		/// <summary>
		/// Swapping detaches the handler from the old controller before attaching to the new one,
		/// so a controller is never subscribed twice. A non-null value also raises Changed, letting
		/// listeners redraw from the new controller; assigning null only detaches.
		/// </summary>
		internal StateController StateController
		{
			get { return stateController; }

			set
			{
				if (stateController != null)
					stateController.ExtendedAgentStateChanged -= OnExtendedStateControllerChanged;

				stateController = value;

				if (stateController == null)
					return;
				stateController.ExtendedAgentStateChanged += OnExtendedStateControllerChanged;
				InvokeChanged();
			}
		}

		/// <summary>
		/// Same detach-then-attach swap as StateController, but no Changed is raised; the view
		/// reacts only once an inbound call arrives.
		/// </summary>
		internal AcdCallController CallController
		{
			get { return callController; }

			set
			{
				if (callController != null)
					callController.InboundCall -= OnInboundCall;

				callController = value;

				if (callController == null)
					return;
				callController.InboundCall += OnInboundCall;
			}
		}

		/// <summary>
		/// Detaches the handlers attached in the constructor and in both setters. The session and
		/// controllers hold the view through these handlers, so it is released only here, by the
		/// owner that discards it.
		/// </summary>
		public void Dispose()
		{
			if (acdSession != null)
				acdSession.AgentOnlineStateChanged -= HandleAgentOnlineStateChanged;

			if (stateController != null)
				stateController.ExtendedAgentStateChanged -= OnExtendedStateControllerChanged;

			if (callController != null)
				callController.InboundCall -= OnInboundCall;
		}


		/// <summary>
		/// Built anew on each read from the state controller, which must be set; there is no cached
		/// copy.
		/// </summary>
		private AcdSimplifiedAgentState CurrentAcdSimplifiedAgentState
		{
			get { return stateController.GetSimplifiedAgentState(); }
		}

		/// <summary>
		/// Returns the XPath data last reported by the current call. When the current extended
		/// state is IdleOffline, Blending, FreeNoAnswer, FreeNoConnect, FreeBusy or Pause, the
		/// cache is emptied before returning. The cache then stays empty until the call reports new
		/// data, even if the state moves on.
		/// </summary>
		public string CallXPath
		{
			get
			{
				//Nach einem Auflegen können wir den Wert löschen
				if (stateController.GetCurrentState().Value == ExtendedStateValues.IdleOffline
					|| stateController.GetCurrentState().Value == ExtendedStateValues.Blending
					|| stateController.GetCurrentState().Value == ExtendedStateValues.FreeNoAnswer
					|| stateController.GetCurrentState().Value == ExtendedStateValues.FreeNoConnect
					|| stateController.GetCurrentState().Value == ExtendedStateValues.FreeBusy
					|| stateController.GetCurrentState().Value == ExtendedStateValues.Pause)
				{
					callXpath = String.Empty;
				}
				return callXpath;
			}
		}

		/// <summary>
		/// Moves the XPath subscription from the previous call to the new one, so only the latest
		/// call can update callXpath. The previous value stays cached until the new call reports
		/// data.
		/// </summary>
		private void OnInboundCall(object sender, CallHandlerEventArgs args)
		{
			if (call != null)
				call.EvaluatedXPathDataChanged -= HandleXPathDataChanged;
			call = args.Call;
			if (call != null)
				call.EvaluatedXPathDataChanged += HandleXPathDataChanged;
		}

		/// <summary>
		/// Errors while reading the data or in Changed handlers are logged here rather than passed
		/// back to the call raising the event.
		/// </summary>
		private void HandleXPathDataChanged(object sender, EventArgs args)
		{
			try
			{
				if (call != null)
					callXpath = call.EvaluatedXPathData;

				InvokeChanged();
			}
			catch (Exception exception)
			{
				Logger.ErrorException(exception);
			}
		}
		/// <summary>
		/// Starts as null, so CallXPath returns null before any call has reported data, unless the
		/// current state is one of the clearing states.
		/// </summary>
		private string callXpath;
		private Call call;

		/// <summary>
		/// Needs a non-null state controller; the value also selects the image in
		/// GetImageAgentStatus23X20.
		/// </summary>
		internal SimplifiedAgentStateValues GetSimplifiedAgentStateValue()
		{
			return stateController.GetSimplifiedAgentState().Value;
		}

		private void OnExtendedStateControllerChanged(object sender, EventArgs args)
		{
			InvokeChanged();
		}

		/// <summary>
		/// Copying the delegate to a local keeps a handler removed between the check and the call
		/// from leaving a null to invoke. Exceptions from building the state or from any handler
		/// are logged and go no further.
		/// </summary>
		private void InvokeChanged()
		{
			try
			{
				EventHandler<SimplifiedAgentStateEventArgs> localChanged = Changed;

				if (localChanged != null)
					localChanged(this, new SimplifiedAgentStateEventArgs(CurrentAcdSimplifiedAgentState));
			}
			catch (Exception e)
			{
				Logger.ErrorException(e);
			}
		}

		internal Bitmap GetImageAgentStatus23X20()
		{
			return GetImageAgentStatus23X20(GetSimplifiedAgentStateValue());
		}

		/// <summary>
		/// Some values share an image: Available and PreparationDialer, Busy and Conference,
		/// AvailableBusyLastCall and AvailableNoConnect. GroupBlocked returns an 18x18 resource and
		/// all others 25x25 resources. Any value not listed falls back to the not-logged-in image.
		/// </summary>
		internal static Bitmap GetImageAgentStatus23X20(SimplifiedAgentStateValues stateValue)
		{
			switch (stateValue)
			{
				case SimplifiedAgentStateValues.NotLoggedIn:
					return Properties.Resources.nicht_angemeldet_25x25;
				case SimplifiedAgentStateValues.Available:
				case SimplifiedAgentStateValues.PreparationDialer:
					return Properties.Resources.frei_25x25;
				case SimplifiedAgentStateValues.Busy:
					return Properties.Resources.belegt_25x25;
				case SimplifiedAgentStateValues.WrapUp:
					return Properties.Resources.wrapup_25x25;
				case SimplifiedAgentStateValues.Collective:
					return Properties.Resources.sammelrufnr_25x25;
				case SimplifiedAgentStateValues.Pause:
					return Properties.Resources.pause_25x25;
				case SimplifiedAgentStateValues.ReservedAcd:
					return Properties.Resources.reserviert_25x25;
				case SimplifiedAgentStateValues.AutoLoggedOff:
					return Properties.Resources.automatisch_abgemeldet_25x25;
				case SimplifiedAgentStateValues.BusyOtherGroup:
					return Properties.Resources.belegt_andere_Gruppe_25x25;
				case SimplifiedAgentStateValues.AvailableBusyLastCall:
				case SimplifiedAgentStateValues.AvailableNoConnect:
					return Properties.Resources.frei_letzte_Anwahl_lokal_belegt_25x25;
				case SimplifiedAgentStateValues.OutboundCall:
					return Properties.Resources.outboundCall_25x25;
				case SimplifiedAgentStateValues.BusyLocalTapi:
					return Properties.Resources.lokal_belegt_Tapi_25x25;
				case SimplifiedAgentStateValues.Conference:
					return Properties.Resources.belegt_25x25; //default icon since the agent is already BusyInternalTarget
				case SimplifiedAgentStateValues.BusyUms:
					return Properties.Resources.belegt_eMail_25x25;
				case SimplifiedAgentStateValues.BusyUmsOtherGroup:
					return Properties.Resources.belegt_eMail_andere_Gruppe_25x25;
				case SimplifiedAgentStateValues.BusyDialer:
					return Properties.Resources.belegt_Dialer_25x25;
				case SimplifiedAgentStateValues.ReservedDialer:
					return Properties.Resources.reserviert_Dialer_25x25;
				case SimplifiedAgentStateValues.GroupBlocked:
					return Properties.Resources.gruppe_blockiert_18x18;
				default:
					return Properties.Resources.nicht_angemeldet_25x25;
			}
		}

		/// <summary>
		/// Without an established server connection the no-connection caption replaces the state
		/// text, whatever the controller reports.
		/// </summary>
		internal string GetSimplifiedStateDescription()
		{
			var description = String.Empty;

			description = IsConnectionEstablished()
				? GetDescription(CurrentAcdSimplifiedAgentState)
				: AgentClient.Core.Resources.Captions.Keine_Verbindung_zum_Server;

			return description;
		}

		#region Static Methods

		/// <summary>
		/// A positive groupId found in the item's NonChoiceGroup shows the blocked-group caption
		/// instead of the state. For example, groupId 5 with NonChoiceGroup containing 5 gives the
		/// blocked text; groupId 0 always falls through to the state text.
		/// </summary>
		public static string GetDescription(MonitorItem monitorItem, bool showBreakReason = true, int groupId = 0)
		{
			string strDescription = String.Empty;
			if (groupId > 0 && monitorItem.NonChoiceGroup != null && monitorItem.NonChoiceGroup.Contains(groupId))
			{
				strDescription = AgentClient.Core.Resources.Captions.Gruppe_geblockt;
			}
			else
			{
				strDescription = GetDescription(monitorItem.SimplifiedState, showBreakReason);
			}
			return strDescription;
		}

		/// <summary>
		/// Maps a simplified state to its caption; some values add detail from the state object,
		/// and unlisted values return their enum name.
		/// </summary>
		public static string GetDescription(SimplifiedAgentState state, bool showBreakReason = true)
		{
			switch (state.Value)
			{
				case SimplifiedAgentStateValues.NotLoggedIn:
					return AgentClient.Core.Resources.Captions.NotLoggedIn;
				case SimplifiedAgentStateValues.Available:
					return AgentClient.Core.Resources.Captions.Free;
				case SimplifiedAgentStateValues.Busy:
					return AgentClient.Core.Resources.Captions.Busy;
				case SimplifiedAgentStateValues.WrapUp:
					return AgentClient.Core.Resources.Captions.Nachbearbeitung;
				case SimplifiedAgentStateValues.Pause:
					var breakReason = state.BreakReason;
					// The break reason is appended only when it exists, its description is
					// non-empty and showBreakReason is true. Because & does not short-circuit,
					// showBreakReason is checked only after the description has been read.
					if (breakReason != null && (breakReason.Description.Length > 0) & showBreakReason)
					{
						// Produces "Pause : reason" with spaces on both sides of the colon, unlike
						// the "Pause: reason" of GetExtendedDescription.
						return String.Format("{0} : {1}", AgentClient.Core.Resources.Captions.Pause, breakReason.Description);
					}
					return AgentClient.Core.Resources.Captions.Pause;
				case SimplifiedAgentStateValues.Collective:
					return AgentClient.Core.Resources.Captions.Collective;
				case SimplifiedAgentStateValues.ReservedAcd:
					return AgentClient.Core.Resources.Captions.Reserviert;
				case SimplifiedAgentStateValues.AutoLoggedOff:
					return AgentClient.Core.Resources.Captions.AutoLoggedOff;
				case SimplifiedAgentStateValues.BusyOtherGroup:
					return AgentClient.Core.Resources.Captions.BusyOtherGroup;
				case SimplifiedAgentStateValues.AvailableBusyLastCall:
					// The ISDN code is appended only for the ACD subtype with a non-empty code.
					// For example, code 17 gives the caption followed by " (ISDN Code 17)".
					if (state is AcdSimplifiedAgentState && !String.IsNullOrEmpty(((AcdSimplifiedAgentState)state).IsdnCode))
						return AgentClient.Core.Resources.Captions.AvailableBusyLastCall + " (ISDN Code " + ((AcdSimplifiedAgentState)state).IsdnCode + ")";
					else
						return AgentClient.Core.Resources.Captions.AvailableBusyLastCall;
				case SimplifiedAgentStateValues.AvailableNoConnect:
					if (state is AcdSimplifiedAgentState && !String.IsNullOrEmpty(((AcdSimplifiedAgentState)state).IsdnCode))
						return AgentClient.Core.Resources.Captions.Letzter_Anwahlversuch_fehlgeschlagen + " (ISDN Code " + ((AcdSimplifiedAgentState)state).IsdnCode + ")";
					else
						return AgentClient.Core.Resources.Captions.Letzter_Anwahlversuch_fehlgeschlagen;
				case SimplifiedAgentStateValues.OutboundCall:
					return AgentClient.Core.Resources.Captions.OutboundCall;
				case SimplifiedAgentStateValues.BusyLocalTapi:
					return AgentClient.Core.Resources.Captions.BusyLocalTapi;
				case SimplifiedAgentStateValues.Conference:
					return AgentClient.Core.Resources.Captions.Conference;
				case SimplifiedAgentStateValues.BusyUms:
					return AgentClient.Core.Resources.Captions.BusyUms;
				case SimplifiedAgentStateValues.BusyUmsOtherGroup:
					return AgentClient.Core.Resources.Captions.BusyUmsOtherGroup;
				case SimplifiedAgentStateValues.BusyDialer:
					return AgentClient.Core.Resources.Captions.BusyDialer;
				case SimplifiedAgentStateValues.ReservedDialer:
					return AgentClient.Core.Resources.Captions.Reserviert;
				case SimplifiedAgentStateValues.PreparationDialer:
					return AgentClient.Core.Resources.Captions.Bereit_zur_Anwahl;
				default:
					// Unmapped values, such as GroupBlocked, are shown by their enum name rather
					// than a caption.
					return state.Value.ToString();
			}
		}

		/// <summary>
		/// Works on the extended state for finer text, such as calling, hold or outbound failure
		/// reasons. isInquiry only changes the Alerting caption.
		/// </summary>
		internal static string GetExtendedDescription(AcdSimplifiedAgentState state, bool isInquiry = false)
		{
			// Checked before the extended value so a local TAPI call wins over whatever the
			// extended state reports.
			if (state.Value == SimplifiedAgentStateValues.BusyLocalTapi)
				return AgentClient.Core.Resources.Captions.BusyLocalTapi;

			switch (state.ExtendedStateValue)
			{
				case ExtendedStateValues.IdleOffline:
				case ExtendedStateValues.IdleForce:
				case ExtendedStateValues.IdleTime:
					return AgentClient.Core.Resources.Captions.Abgemeldet;

				case ExtendedStateValues.Pause:
					BreakReason breakReason = state.BreakReason;
					if (breakReason != null && !String.IsNullOrEmpty(breakReason.Description))
					{
						return String.Format("{0}: {1}", AgentClient.Core.Resources.Captions.Pause, breakReason.Description);
					}
					return AgentClient.Core.Resources.Captions.Pause;

				case ExtendedStateValues.FreeNoAnswer:
				case ExtendedStateValues.FreeBusy:
				case ExtendedStateValues.FreeNoConnect:
				case ExtendedStateValues.Free:
					// The free variants fall back to the simplified description, which is where
					// the ISDN code and the last-attempt captions come from.
					return GetDescription(state);

				case ExtendedStateValues.Reserved:
					return AgentClient.Core.Resources.Captions.Reserviert;

				case ExtendedStateValues.Calling:
					return AgentClient.Core.Resources.Captions.Calling;

				case ExtendedStateValues.Alerting:
					return isInquiry ? AgentClient.Core.Resources.Captions.IncomingInquiry : AgentClient.Core.Resources.Captions.IncomingCall;

				case ExtendedStateValues.Whispering:
					return AgentClient.Core.Resources.Captions.WhisperingAnnounce;

				case ExtendedStateValues.OutboundConnected:
				case ExtendedStateValues.Connected:
					return AgentClient.Core.Resources.Captions.Gespräch;

				case ExtendedStateValues.OnHold:
					return AgentClient.Core.Resources.Captions.Halten;

				case ExtendedStateValues.ForwardCall:
					return AgentClient.Core.Resources.Captions.ForwardCall;

				case ExtendedStateValues.AgentCall:
					return AgentClient.Core.Resources.Captions.Rückfrage;

				case ExtendedStateValues.WrapUp:
					return AgentClient.Core.Resources.Captions.Nachbearbeitung;

				case ExtendedStateValues.CallReasonsPhoneInput:
					return AgentClient.Core.Resources.Captions.Codierung;

				case ExtendedStateValues.WrapUpForcedCallReason:
				case ExtendedStateValues.WrapUpEndForcedCallReason:
					return AgentClient.Core.Resources.Captions.Codierung + " / " + AgentClient.Core.Resources.Captions.Nachbearbeitung;

				case ExtendedStateValues.OutboundAgentAlerting:
					return AgentClient.Core.Resources.Captions.CallFromACD;

				case ExtendedStateValues.OutboundAgentConnected:
					return AgentClient.Core.Resources.Captions.Anwahl;

				case ExtendedStateValues.OutboundNoConnectBusy:
					return AgentClient.Core.Resources.Captions.LineBusy;

				case ExtendedStateValues.OutboundNoConnectBlacklist:
					return AgentClient.Core.Resources.Captions.Rufnummer_auf_Blacklist;

				case ExtendedStateValues.OutboundNoConnectOther:
					return AgentClient.Core.Resources.Captions.IsdnOtherReason;

				case ExtendedStateValues.OutboundNoConnectInvalidNumber:
					return AgentClient.Core.Resources.Captions.InvalidNumber;

				case ExtendedStateValues.OutboundNoConnectNoAnswer:
					return AgentClient.Core.Resources.Captions.Keine_Antwort;

				case ExtendedStateValues.OutboundNoConnectNoPermission:
					return AgentClient.Core.Resources.Captions.NoPermission;

				case ExtendedStateValues.Conference:
					return AgentClient.Core.Resources.Captions.Conference;

				case ExtendedStateValues.Blending:
					return AgentClient.Core.Resources.Captions.Blending;
				case ExtendedStateValues.ExternBusy:
					return AgentClient.Core.Resources.Captions.BUSY_EXTERNAL;
				default:
					// Extended states with no caption give an empty string, not the enum name.
					return String.Empty;
			}
		}

		#endregion

		/// <summary>
		/// Passed straight to the state controller, which must be set.
		/// </summary>
		internal ExtendedStateEventArgs CreateAcdExtendedStateEventArgs()
		{
			return stateController.CreateAcdExtendedStateEventArgs();
		}

		/// <summary>
		/// The arguments are not used; the state always comes from the session. Unlike
		/// InvokeChanged, exceptions thrown by handlers here are not caught.
		/// </summary>
		private void HandleAgentOnlineStateChanged(object sender, AgentOnlineStatesEventArgs args)
		{
			// der Agentenstatus wurde verändert
			// SimplifiedAgentState ist immer aktuell... AcdSimplifiedAgentState für den richtigen Call wird von ExtendedStateControler bereitgestellt
			var evtArgs = new SimplifiedAgentStateEventArgs(acdSession.GetSimplifiedAgentState());

			if (Changed != null)
				Changed(this, evtArgs);
		}

		private bool IsConnectionEstablished()
		{
			return ConnectionState.Established == acdSession.ConnectionState;
		}
	}
}
