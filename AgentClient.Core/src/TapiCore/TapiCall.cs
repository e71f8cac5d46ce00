/*
 * Wraps one TAPI call handle and issues commands on it, such as make, answer, drop, hold, transfer
 * and conference. Each command runs inside a lock on syncRoot and first waits in Synchronize for
 * any earlier asynchronous reply on this call. The command's result then goes through
 * ObserveTapiCommandLineReply, which either reports it to the callback at once or registers it
 * with Tapi as a pending request. Where TapiSetting.Function is set, several commands go through
 * that object by line name instead of the TAPI call handle. Incoming line messages update the
 * state and caller data under syncTapi, raise the events, and dispose the call once it reaches
 * IDLE.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.TapiCore
{
	public class TapiCall : IDisposable, ITapiCall
	{
		/// <summary>
		/// Shared by all instances, so every TapiCall takes its InternalId from the same generator.
		/// </summary>
		static readonly IdGenerator idGen = new IdGenerator();

		/// <summary>
		/// When true, Dispose raises CallFinished itself if no DISCONNECTED state ever arrived.
		/// </summary>
		private readonly bool fixTapiDisconnectStateMissing;
		private nint callHandle = IntPtr.Zero;
		/// <summary>
		/// Written by CompleteTransfer; AddToConference later uses it, so it stays zero until a
		/// conference or transfer has been completed from this call.
		/// </summary>
		private nint confCallHandle = IntPtr.Zero;
		private Tapi tapi;
		private LINECALLSTATE lineCallState;
		private LINECALLSTATUS lineCallStatus;
		private LINECALLINFO info;
		private LINEDISCONNECTMODE disconnectMode = LINEDISCONNECTMODE.NONE;
		private int internalId;
		private int addressId;
		private ITapiLine tapiLine;
		/// <summary>
		/// Serializes outgoing commands and is held across the whole wait in Synchronize.
		/// </summary>
		private readonly object syncRoot = new object();
		/// <summary>
		/// Guards the message handlers, which use this lock rather than syncRoot, so state updates
		/// are not held up by a command that is waiting on syncRoot.
		/// </summary>
		private readonly object syncTapi = new object();
		private bool disposed;
		private readonly DateTime timeOfInit;
		private string callerId = string.Empty;
		private string callerIdName = string.Empty;
		private string calledId = string.Empty;
		private string calledIdName = string.Empty;
		/// <summary>
		/// Set while an asynchronous command on this call is still waiting for TAPI's reply; the
		/// next command waits on it in Synchronize.
		/// </summary>
		private AsyncResultTapi asyncResultTapi;
		/// <summary>
		/// Keeps Dispose from raising CallFinished a second time after OnLineCallState already
		/// raised it.
		/// </summary>
		private bool disconnectedReceived;

		//###############################################################################################

		internal TapiCall(nint hCall, Tapi tapi)
		{
			fixTapiDisconnectStateMissing = false;
			timeOfInit = DateTime.Now;
			internalId = idGen.GenerateId();

			// Tapi and Handle must be set before ReadCallInfo and GetCallStatus, which both use
			// them; if either TAPI query fails, its exception leaves the constructor.
			Tapi = tapi;
			Handle = hCall;
			ReadCallInfo();

			// Current state of the call
			GetCallStatus();
		}

		//Diese Methode wird nur aufgerufen, wenn der Application-Hook von TAPI nicht mehr funktioniert
		//und die Linemessages LINE_NEWCALL bzw.LINE_NEWREQUEST angefangen haben zu spamen
		internal TapiCall(ITapiLine line, Tapi tapi, bool fixTapiDisconnectStateMissing)
		{
			// This path starts with no handle; lineMakeCall or SetupTransferAndDial fills
			// callHandle later through an out argument.
			this.fixTapiDisconnectStateMissing = fixTapiDisconnectStateMissing;
			timeOfInit = DateTime.Now;
			InternalId = idGen.GenerateId();

			Tapi = tapi;
			// Setting Line also registers this call with the line through its AddCall.
			Line = line;

			Logger.Trace("TapiCall.Constructor Int.Id={0}", internalId);
		}

		~TapiCall()
		{
			// Runs with disposing false, so the call is not removed from its line but its handle
			// is still deallocated.
			Dispose(false);
		}

		//###############################################################################################

		public void HandleMessage(Linemessage message)
		{
			try
			{
				// Only CALLINFO and CALLSTATE change state; the other listed messages are accepted
				// and ignored.
				switch (message.dwMessageID)
				{
					case LINEMESSAGES.LINE_CALLINFO: OnLineCallInfo(message); break;
					case LINEMESSAGES.LINE_CALLSTATE: OnLineCallState(message); break;
					case LINEMESSAGES.LINE_GATHERDIGITS: break;
					case LINEMESSAGES.LINE_GENERATE: break;
					case LINEMESSAGES.LINE_MONITORDIGITS: break;
					case LINEMESSAGES.LINE_MONITORMEDIA: break;
					case LINEMESSAGES.LINE_MONITORTONE: break;
				}

				// just tapi events became fired before proceed
				if (LineCallState == LINECALLSTATE.IDLE) Dispose();
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		public void SetCallPrivilege(LINECALLPRIVILEGE privilege)
		{
			// GetCallStatus returns null when there is no handle, which skips the request below.
			lineCallStatus = GetCallStatus();

			// Nothing is sent when the call already holds the requested privilege.
			if (lineCallStatus == null || lineCallStatus.dwCallPrivilege == privilege) return;

			Logger.Info(string.Format("{0} {1}.SetCallPrivilege privilege={2}", this, GetType().Name, privilege));
			int ret = Tapi.lineSetCallPrivilege(Handle, privilege);

			if (ret != (int)LineReturn.OK)
			{
				Logger.Error(this + GetType().Name + ".SetCallPrivilege returns {0} ComcernedId={1}", (LineReturn)ret);
			}
		}

		/// <summary>
		/// Diese methode blockiert wenn ein asychroner Tapicommand bearbeitet wird.
		/// </summary>
		private void Synchronize()
		{
			lock (syncRoot)
			{
				try
				{
					// With no pending asynchronous reply, the command goes ahead at once.
					if (asyncResultTapi == null) return;

					var replyId = asyncResultTapi.ReplyId;
					Logger.Debug("{0} {1}.Synchronize wait for replyId={2} Blocked - Waiting (Timeout={3} s)...", this, GetType().Name, replyId, 20);
					// Waits at most 20 seconds for the reply; the anonymous callback in
					// ObserveTapiCommandLineReply clears asyncResultTapi when the reply comes.
					if (asyncResultTapi.AsyncWaitHandle.WaitOne(20000, false))
					{
						Logger.Info("{0} {1}.Synchronize for replyId={2} ready -> Here we go", this, GetType().Name, replyId);
					}
					else
					{
						Logger.Warn("{0} {1}.Synchronize for replyId={2} ready -> Timeout", this, GetType().Name, replyId);
						// A reply that never arrives disposes the whole call.
						Dispose();
					}
					// Cleared in every outcome, so a given pending request is waited for once.
					asyncResultTapi = null;
				}
				catch (Exception e)
				{
					Logger.ErrorException(e);
					asyncResultTapi = null;
				}
			}
		}

		public void MakeCall(string destination, int countryCode, AsyncCallback callback, bool afterRestart = false)
		{
			lock (syncRoot)
			{
				Synchronize();

				Logger.Trace("TapiCall.MakeCall Destination={0}, LineHandle={1}", destination, Line.Handle);
				// On success TAPI writes the new call handle straight into callHandle, bypassing
				// the Handle setter.
				int ret = Tapi.lineMakeCall(Line.Handle, out callHandle, destination, countryCode, null);

				// For the two return codes tested in CheckForRestart, the line is closed and
				// reopened and the call retried once with afterRestart true. A failed restart is
				// only logged, and the callback is then never invoked.
				if (CheckForRestart(ret, afterRestart))
				{
					try
					{
						Logger.Warn("TapiLine will be Restart, {0}", Line);
						Line.Close();
						Line.Open();
						MakeCall(destination, countryCode, callback, true);
					}
					catch (Exception e)
					{
						Logger.ErrorException(e);
					}
					return;
				}
				ObserveTapiCommandLineReply(ret, callback, "MakeCall");
			}
		}

		public void MakeCall
		(
			string destination, string fakedCallerNumber, int countryCode,
			AsyncCallback callback, string currentAgentNumber = "", bool afterRestart = false
		)
		{
			lock (syncRoot)
			{
				Synchronize();

				Logger.Trace("TapiCall.MakeCall Destination={0}, LineHandle={1}, FakedCallerNumber={2}", destination, Line.Handle, fakedCallerNumber);
				// 512 is the buffer size handed to the parameter structure; Store writes
				// TargetAddress and FakedCallerNumber into Data.
				var callParams = new LINECALLPARAMS(512)
				{
					TargetAddress = destination,
					FakedCallerNumber = fakedCallerNumber
				};
				callParams.Store();
				int ret;


				//UseFakeNumber =>
				//0=Aus
				//1=Immer, außer bei internen Gesprächen
				//2=Nur Anrufe von Out
				//3=Über TapiSetting.Function

				if (tapi.TapiSetting != null)
				{
					// Any UseFakeNumber above 0 other than 3 passes the parameters, including the
					// faked number, to TAPI. For example, a value of 2 takes this branch, while a
					// value of 0 or 3 falls through to Function or to a plain call.
					if (tapi.TapiSetting.UseFakeNumber > 0 && 
						tapi.TapiSetting.UseFakeNumber != 3) //hier ist die TSP immer einbezogen
					{
						ret = Tapi.lineMakeCall(Line.Handle, out callHandle, destination, countryCode, callParams.Data);
					}
					else if (tapi.TapiSetting.Function != null)
					{
						// This path goes by line name and does not set callHandle.
						ret = tapi.TapiSetting.Function.MakeCall(Line.Name, destination, fakedCallerNumber);
					}
					else ret = Tapi.lineMakeCall(Line.Handle, out callHandle, destination, countryCode, null);
				}
				else
				{
					ret = Tapi.lineMakeCall(Line.Handle, out callHandle, destination, countryCode, null);
				}

				// Same single retry as the other overload; the recursive call forwards every
				// argument with afterRestart set to true.
				if (CheckForRestart(ret, afterRestart))
				{
					try
					{
						Logger.Warn("TapiLine will be Restart, {0}", Line);
						Line.Close();
						Line.Open();
						MakeCall(destination, fakedCallerNumber, countryCode, callback, currentAgentNumber, true);
					}
					catch (Exception e)
					{
						Logger.ErrorException(e);
					}
					return;
				}
				ObserveTapiCommandLineReply(ret, callback, "MakeCall");
			}
		}
		/// <summary>
		/// afterRestart limits the retry to one, because the retried call passes true and so always
		/// gets false here.
		/// </summary>
		private bool CheckForRestart(int returnValue, bool afterRestart)
		{
			return (returnValue == -2147483568 || returnValue == -2147483604) && !afterRestart;
		}

		//###############################################################################################

		public IAsyncResult Accept(AsyncCallback callback = null)
		{
			lock (syncRoot)
			{
				Synchronize();
				// Accept has no TapiSetting.Function path and always goes to TAPI with no user
				// data.
				return ObserveTapiCommandLineReply(Tapi.lineAccept(Handle, null, 0), callback, "Accept");
			}
		}

		//###############################################################################################

		public void Answer()
		{
			Answer(null, null);
		}

		public void Answer(AsyncCallback callback)
		{
			Answer(null, callback);
		}

		public void Answer(string userUserInfo, AsyncCallback callback)
		{
			lock (syncRoot)
			{
				Synchronize();

				int ret;
				// The Function path is tried first; if it throws, the code falls back to
				// lineAnswer on the call handle.
				if (tapi.TapiSetting != null && tapi.TapiSetting.Function != null)
				{
					try
					{
						ret = tapi.TapiSetting.Function.Answer(Line.Name);
					}
					catch (Exception e)
					{
						Logger.ErrorException(e);
						// The size is in bytes. For example, "abc" with a SystemDefaultCharSize of
						// 2 gives 6, and null gives 0.
						ret = Tapi.lineAnswer(Handle, userUserInfo, userUserInfo == null ? 0 : userUserInfo.Length * Marshal.SystemDefaultCharSize);
					}
				}
				else ret = Tapi.lineAnswer(Handle, userUserInfo, userUserInfo == null ? 0 : userUserInfo.Length * Marshal.SystemDefaultCharSize);

				ObserveTapiCommandLineReply(ret, callback, "Answer");
			}
		}

		//###############################################################################################

		public void Drop()
		{
			Drop(null, null);
		}

		public IAsyncResult Drop(AsyncCallback callback)
		{
			// Returns null without sending anything when the call is already DISCONNECTED, which
			// Dispose also sets, or has no handle.
			if (lineCallState != LINECALLSTATE.DISCONNECTED && IsValid) return Drop(null, callback);
			return null;
		}

		public IAsyncResult Drop(string userUserInfo, AsyncCallback callback)
		{
			lock (syncRoot)
			{
				Synchronize();

				// TAPI only lets an owner drop a call, so ownership is requested first; any
				// failure is ignored and the drop is still tried.
				try
				{ SetCallPrivilege(LINECALLPRIVILEGE.OWNER); }
				catch (Exception) { }

				int ret;

				if (tapi.TapiSetting != null && tapi.TapiSetting.Function != null)
				{
					ret = tapi.TapiSetting.Function.Drop(Line.Name);
				}
				else
				{
					ret = Tapi.lineDrop(Handle, userUserInfo, userUserInfo == null ? 0 : userUserInfo.Length * Marshal.SystemDefaultCharSize);
				}

				return ObserveTapiCommandLineReply(ret, callback, "Drop");
			}
		}

		//###############################################################################################

		public void Dial(string target, int countryCode, AsyncCallback callback)
		{
			lock (syncRoot)
			{
				Synchronize();
				ObserveTapiCommandLineReply(Tapi.lineDial(Handle, target, countryCode), callback, "Dial");
			}
		}

		//###############################################################################################

		public IAsyncResult Redirect(string target, int countryCode, AsyncCallback callback)
		{
			lock (syncRoot)
			{
				Synchronize();
				return ObserveTapiCommandLineReply(Tapi.lineRedirect(Handle, target, countryCode), callback, "Redirect");
			}
		}

		//###############################################################################################

		public void BlindTransfer(string target)
		{
			BlindTransfer(target, 0, null);
		}

		public IAsyncResult BlindTransfer(string target, int countryCode, AsyncCallback callback)
		{
			lock (syncRoot)
			{
				Synchronize();

				int ret;

				// The Function path takes only the line name and target; countryCode is used only
				// by lineBlindTransfer.
				if (tapi.TapiSetting != null && tapi.TapiSetting.Function != null)
				{
					ret = tapi.TapiSetting.Function.BlindTransfer(Line.Name, target);
				}
				else
				{
					ret = Tapi.lineBlindTransfer(Handle, target, countryCode);
				}

				return ObserveTapiCommandLineReply(ret, callback, "BlindTransfer");
			}
		}

		/// <summary>
		/// hConsultCall receives the consultation call's handle from TAPI; callers pass a field of
		/// the TapiCall that will represent that call.
		/// </summary>
		public void SetupTransfer(out nint hConsultCall, AsyncCallback callback, LINECALLPARAMS callParams)
		{
			lock (syncRoot)
			{
				Synchronize();

				// Non-null parameters carry the one-step transfer request built in
				// SetupTransferAndDial.
				if (callParams != null)
				{
					ObserveTapiCommandLineReply(
						Tapi.lineSetupTransfer(Handle, out hConsultCall, callParams.Data), callback, "SetupTransfer (OneStepTransfer)");
				}
				else
				{
					ObserveTapiCommandLineReply(
						Tapi.lineSetupTransfer(Handle, out hConsultCall, null), callback, "SetupTransfer");
				}
			}
		}

		public void CreateConference(ITapiCall consultTapiCall)
		{
			// Using CONFERENCE mode fills confCallHandle, which AddToConference needs afterwards.
			CompleteTransfer(consultTapiCall, LINETRANSFERMODE.CONFERENCE);
		}

		public void CompleteTransfer(ITapiCall consultTapiCall, LINETRANSFERMODE mode)
		{
			CompleteTransfer(consultTapiCall, mode, null);
		}

		public IAsyncResult CompleteTransfer(ITapiCall consultTapiCall, LINETRANSFERMODE mode, AsyncCallback callback)
		{
			lock (syncRoot)
			{
				Synchronize();
				// The consultation call must already have a handle, since its Handle is read here.
				return ObserveTapiCommandLineReply(
					Tapi.lineCompleteTransfer(Handle, consultTapiCall.Handle, out confCallHandle, mode), callback, "CompleteTransfer");
			}
		}

		public IAsyncResult AddToConference(ITapiCall consultTapiCall, AsyncCallback callback = null)
		{
			lock (syncRoot)
			{
				Synchronize();
				// Uses the conference handle stored by CompleteTransfer, not this call's own
				// handle.
				return ObserveTapiCommandLineReply(
					Tapi.lineAddToConference(confCallHandle, consultTapiCall.Handle), callback, "AddToConference");
			}
		}

		public void RemoveFromConference(ITapiCall consultTapiCall)
		{
			RemoveFromConference(consultTapiCall, null);
		}

		public IAsyncResult RemoveFromConference(ITapiCall consultTapiCall, AsyncCallback callback)
		{
			lock (syncRoot)
			{
				Synchronize();
				// TAPI removes a call from a conference by that call's handle alone.
				return ObserveTapiCommandLineReply(
					Tapi.lineRemoveFromConference(consultTapiCall.Handle), callback, "RemoveFromConference");
			}
		}

		public void SetupTransferAndDial(ITapiCall tapiCall, string destination, int countryCode = 0)
		{
			// Runs on the new, handle-less call, while tapiCall is the existing call being
			// transferred. The status is compared for equality with ONESTEPTRANSFER, not tested as
			// a flag.
			if (tapiCall.GetCallStatus().dwCallFeatures2 != LINECALLFEATURE2.ONESTEPTRANSFER)
			{   //Ausgehenden Anruf als Transfer initiieren (normal)
				// The consultation handle is written into this instance's callHandle, and the
				// completion handler then dials the destination.
				tapiCall.SetupTransfer(out callHandle,
					asyncResult => HandleAsyncSetupTransferResult(asyncResult, destination, countryCode, true), null);
			}
			else //TSP der TAPI unterstützt OneStepTransfer
			{
				// The one-step path carries the target in the call parameters, so the handler is
				// told not to dial.
				var callParams = new LINECALLPARAMS(512)
				{
					dwCallParamFlags = LINECALLPARAMFLAGS.ONESTEPTRANSFER,
					TargetAddress = destination
				};
				callParams.Store();
				tapiCall.SetupTransfer(out callHandle,
					asyncResult => HandleAsyncSetupTransferResult(asyncResult, destination, countryCode, false), callParams);
			}
		}

		private void HandleAsyncSetupTransferResult(IAsyncResult asyncResult, string destination, int countryCode, bool dialDestination)
		{
			var detail = (AsyncResultTapi)asyncResult;
			int replyId = detail.ReplyId;

			// Runs as the callback of the SetupTransfer command, after its reply, whether that
			// reply was asynchronous or synchronous.
			if (detail.Result == LineReturn.OK)
			{ //Zielanruf konnte aufgebaut werden
				Logger.Debug("HandleAsynSetupTransferResult ({0}) replyId={1} succeeded on {2}", this, replyId, Line);
				// Registers this call with Tapi and the line only once a handle exists.
				if (callHandle != IntPtr.Zero)
				{
					Tapi.AddCall(this);
					Line.AddCall(this);
					// A "#" is appended. For example, destination "123" is dialed as "123#".
					if (dialDestination) Dial(destination + "#", countryCode, null);
				}
				else
				{ //Der TAPI dürfte die CallHandle des Gesprächs nicht bereitstellen?!
					Logger.Warn("HandleAsynSetupTransferResult CallHandle is zero, the TSP hasn't set the Handle");
					// Without a handle, Tapi is handed the replyId so it can match the call to a
					// later message.
					var pendingCall = new PendingTapiCall(replyId, this, Line);
					Tapi.NoticePendingCall(pendingCall);
				}
			}
			else //lineSetupTransfer fehlgeschlagen
			{
				Logger.Warn("HandleAsynSetupTransferResult anonym callback replyId={0} failed ({1}) on {2} -> dispose", detail.Result, replyId, this);
				// A failed setup leaves no consultation call, so this object is disposed.
				Dispose();
			}
		}

		//###############################################################################################

		public void Hold()
		{
			Hold(null);
		}

		public void Hold(AsyncCallback callback)
		{
			lock (syncRoot)
			{
				Synchronize();

				int ret;

				// As in Drop and BlindTransfer, the Function path works by line name and needs no
				// call handle.
				if (tapi.TapiSetting != null && tapi.TapiSetting.Function != null)
				{
					ret = tapi.TapiSetting.Function.Hold(Line.Name);
				}
				else
				{
					ret = Tapi.lineHold(Handle);
				}

				ObserveTapiCommandLineReply(ret, callback, "Hold");
			}
		}

		//###############################################################################################

		public void Unhold()
		{
			Unhold(null);
		}

		public void Unhold(AsyncCallback callback)
		{
			lock (syncRoot)
			{
				Synchronize();

				int ret;

				if (tapi.TapiSetting != null && tapi.TapiSetting.Function != null)
				{
					ret = tapi.TapiSetting.Function.Unhold(Line.Name);
				}
				else
				{
					ret = Tapi.lineUnhold(Handle);
				}

				ObserveTapiCommandLineReply(ret, callback, "Unhold");
			}
		}

		//###############################################################################################

		private IAsyncResult ObserveTapiCommandLineReply(int replyId, AsyncCallback callback, string commandDescription)
		{
			try
			{
				int pendingReply = replyId;
				IAsyncResult ret;

				// A positive value is a request id whose real result arrives later. A zero or
				// negative value is already the final result.
				if (replyId > 0)
				{ //asynchronous reply
					Logger.Info("ObserveTapiCommandLineReply ({1}) ReplyId={0} asynchronously, {2}", replyId, commandDescription, this);

					var anonymous = new AsyncCallback(delegate(IAsyncResult ar)
					{
						Logger.Debug("Anonym AsyncCallback for replyId={0} ({1}), {2}", pendingReply, commandDescription, this);

						// Cleared before the user callback runs, so a command issued from inside
						// that callback does not wait on itself in Synchronize.
						asyncResultTapi = null;

						try
						{
							// Exceptions from the caller's callback are logged and swallowed so
							// they do not escape into Tapi's reply handling.
							if (callback != null) callback(ar);
						}
						catch (Exception e)
						{
							Logger.Warn("Anonym AsyncCallback call callback failed:" + e.Message);
						}
					});

					// Tapi keeps the request until its reply arrives. Storing the result here
					// makes the next command on this call wait for it. For example, a return of 5
					// registers pending request 5.
					AsyncResultTapi detail = Tapi.AddPendingRequest(pendingReply, anonymous, this);
					asyncResultTapi = detail;
					ret = detail;
				}
				else
				{ //sync reply
					// The immediate result is cast to LineReturn and reported synchronously on the
					// caller's thread.
					var result = (LineReturn)pendingReply;
					Logger.Info("ObserveTapiCommandLineReply ({0}) result={1} synchronously, {2}", commandDescription, result, this);

					var detail = new AsyncResultTapi(result, this);
					if (callback != null) callback(detail);
					ret = detail;
				}
				return ret;
			}
			catch (Exception e)
			{
				// Every failure is rethrown wrapped, with the request id and command name in the
				// message.
				throw new Exception(string.Format("ObserveTapiCommandLineReply failed (replyId={0}, command={1})", replyId, commandDescription), e);
			}
		}

		//###############################################################################################

		private void OnLineCallState(Linemessage msg)
		{
			Monitor.Enter(syncTapi);
			try
			{
				LINECALLSTATE oldState = lineCallState;
				// dwParam1 carries the new call state.
				lineCallState = (LINECALLSTATE)((IntPtr)msg.dwParam1).ToInt32();

				if (lineCallState == LINECALLSTATE.DISCONNECTED)
				{
					// CallFinished fires before CallState, and it carries the disconnect mode
					// taken from dwParam2.
					disconnectedReceived = true;
					disconnectMode = (LINEDISCONNECTMODE)(int)msg.dwParam2;
					if (CallFinished != null) CallFinished(this, new LinedisconnectmodeEventArgs(disconnectMode));
				}

				Logger.Trace(string.Format("{0} {1}.OnLineCallState from {2} to {3}", this, GetType().Name, oldState, lineCallState));
				// Subscribers get both the new state and the previous one.
				if (CallState != null) CallState(this, new CallStateEventArgs(this, lineCallState, oldState));
			}
			finally
			{
				Monitor.Exit(syncTapi);
			}
		}

		//###############################################################################################

		private void OnLineCallInfo(Linemessage msg)
		{
			Monitor.Enter(syncTapi);
			try
			{
				// dwParam1 is a bit mask of the call-info items that changed.
				var items = (LINECALLINFOSTATE)((IntPtr)msg.dwParam1).ToInt32();
				// The whole info structure is read again before the event is raised, so
				// subscribers see current data. If the read fails, the exception reaches
				// HandleMessage's catch and no event is raised.
				ReadCallInfo();

				if ((items & LINECALLINFOSTATE.CALLERID) == LINECALLINFOSTATE.CALLERID) callerId = info.CallerID;
				if ((items & LINECALLINFOSTATE.CALLEDID) == LINECALLINFOSTATE.CALLEDID) calledId = info.CalledID;
				if (CallInfo != null) CallInfo(this, new CallInfoEventArgs((LINECALLINFOSTATE)((IntPtr)msg.dwParam1).ToInt32(), info));

				Logger.Info(string.Format("{0} {1}.OnLineCallInfo ChangedItem={2} (State={3} CallerId={4} CalledId={5})", this, GetType().Name, items, lineCallState, callerId, calledId));
			}
			finally
			{
				Monitor.Exit(syncTapi);
			}
		}

		//###############################################################################################

		private void ReadCallInfo()
		{
			try
			{
				// With no handle, info stays null, so Info tries to read again on each access and
				// Id stays 0.
				if (Handle == IntPtr.Zero) return;

				// 1024 is the buffer size. Store prepares Data, lineGetCallInfo fills it, and Load
				// parses it into the fields read below.
				info = new LINECALLINFO(1024);
				info.Store();
				int ret = Tapi.lineGetCallInfo(Handle, info.Data);
				if (ret == (int)LineReturn.OK)
				{
					info.Load();
					callerId = info.CallerID;
					callerIdName = info.CallerIDName;
					calledId = info.CalledID;
					calledIdName = info.CalledIDName;
				}
				else
				{
					// A non-OK return becomes a TapiException carrying the code, and the catch
					// below wraps it again as "GetCallInfo failed".
					throw new TapiException(string.Format("GetCallInfo ComcernedId={0}, Handle={1}", Id, Handle), ret);
				}
			}
			catch (Exception e)
			{
				throw new Exception("GetCallInfo failed", e);
			}
		}

		//###############################################################################################

		public LINECALLSTATUS GetCallStatus()
		{
			// Returns null without a handle. With a handle, a null status from Tapi is treated as
			// an error and throws.
			if (Handle == IntPtr.Zero) return null;

			lineCallStatus = Tapi.LineGetCallStatus(Handle);
			if (lineCallStatus == null)
			{
				throw new Exception(string.Format("GetCallStatus ConcernedId={0}, Handle={1}", Id, Handle));
			}
			return lineCallStatus;
		}

		//###############################################################################################

		public event CallEventHandler Disposed;
		public event CallStateEventHandler CallState;
		public event CallInfoEventHandler CallInfo;
		public event CallFinishedEventHandler CallFinished;

		//###############################################################################################

		public override string ToString()
		{
			// For example, "TapiCall Int.Id=5, TapiCallId=42, Handle=1234"; the TAPI id and handle
			// appear only when non-zero.
			var sb = new StringBuilder(string.Format("TapiCall Int.Id={0}", internalId));
			if (Id != 0) sb.Append(string.Format(", TapiCallId={0}", Id));
			if (Handle != IntPtr.Zero) sb.Append(string.Format(", Handle={0}", Handle));
			return sb.ToString();
		}

		//###############################################################################################

		public bool IsValid => Handle != IntPtr.Zero;

		public IntPtr Handle
		{
			get { return callHandle; }
			// The handle can only be set while it is zero, so an existing handle is never replaced
			// through this setter.
			set { if (!IsValid) callHandle = value; }
		}

		/// <summary>
		/// Reading Info may trigger ReadCallInfo, which throws if TAPI fails.
		/// </summary>
		public IntPtr LineHandle => Info != null ? Info.hLine : IntPtr.Zero;

		public int InternalId
		{
			get { return internalId; }
			private set { internalId = value; }
		}

		public LINECALLSTATE LineCallState => lineCallState;

		public LINECALLINFO Info
		{
			get
			{
				// Loaded lazily on first use and cached after that.
				if (info == null) ReadCallInfo();
				return info;
			}
		}

		public ITapiLine Line
		{
			get { return tapiLine; }
			set
			{
				// Moving the call to another line removes it from the old line before adding it to
				// the new one; assigning null only removes it.
				if (tapiLine != null) tapiLine.RemoveCall(this, null);
				if (value != null) value.AddCall(this);
				tapiLine = value;
			}
		}

		/// <summary>
		/// The TAPI call id comes from the cached info and is 0 until info has been read.
		/// </summary>
		public int Id => info != null ? info.dwCallID : 0;

		public int AddressId
		{
			get { return addressId; }
			set { addressId = value; }
		}

		public string CallerId => callerId;

		public string CalledId => calledId;

		public LINEDISCONNECTMODE DisconnectMode => disconnectMode;

		private Tapi Tapi
		{
			get => tapi;
			set => tapi = value;
		}

		public IntPtr ConferenceHandle => confCallHandle;

		public LINECALLORIGIN Origin => Info.dwOrigin;

		/// <summary>
		/// True when any of the three masked bits is set in Origin; reading Origin may load Info.
		/// </summary>
		public bool Inbound => ((int)Origin & (0x80 | 0x02 | 0x04)) > 0;

		public bool IsDisposed => disposed;

		public delegate void CallEventHandler(object sender, TapiCallEventArgs args);
		public delegate void CallFinishedEventHandler(object sender, LinedisconnectmodeEventArgs args);
		public delegate void CallInfoEventHandler(object sender, CallInfoEventArgs args);
		public delegate void CallStateEventHandler(object sender, CallStateEventArgs args);
		//###############################################################################################

		protected virtual void Dispose(bool disposing)
		{
			Logger.Trace((disposing) ? string.Format("Dispose {0} {1}", this, GetType().Name) : string.Format("Dispose {0} {1} <Garbage Collector>", this, GetType().Name));
			// The trace is written even on repeated calls, but the teardown below runs only once.
			if (disposed) return;

			disposed = true;
			// Marks the call as disconnected so that Drop(callback) afterwards does nothing.
			lineCallState = LINECALLSTATE.DISCONNECTED;

			// Most TAPI clients need a CallFinished even when DISCONNECTED was not received
			if (fixTapiDisconnectStateMissing && !disconnectedReceived)
			{
				Logger.Warn("LINECALLSTATE.DISCONNECTED not received, but TapiCall is disposed --> throw CallFinished");
				disconnectedReceived = true;
				if (CallFinished != null) CallFinished(this, new LinedisconnectmodeEventArgs(disconnectMode));
			}

			// The call is taken off its line only on an explicit Dispose, not from the finalizer.
			if (disposing) if (tapiLine != null) tapiLine.RemoveCall(this, null);

			// The handle is deallocated on both paths, including the finalizer.
			Tapi.lineDeallocateCall(Handle);

			// Raised last, after the state change, the optional CallFinished and the handle
			// release.
			if (Disposed != null) Disposed(this, new TapiCallEventArgs(this));
		}

		public void Dispose()
		{
			// This entry point is also reached from HandleMessage on IDLE, from a Synchronize
			// timeout and from a failed transfer setup.
			Dispose(true);
		}
	}
}
