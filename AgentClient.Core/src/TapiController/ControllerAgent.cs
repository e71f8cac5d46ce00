/*
 * Bridges a server connection and local TAPI lines for ACD call control. Server messages, bound to
 * handlers in the constructor, set up lines, and each line wraps a TAPI line under a server-side
 * line device id. They also command calls: answer, hold, drop, transfer, make call and
 * conferences. A new call on an entrance line is held in pendingCalls under its TAPI call id until
 * the server returns its transit info. It then moves to currentCalls, where every later command
 * finds it by call id. Call and line events go back to the server through Send. TAPI is created on
 * the first confirmed live connection, and lines exist only after a device setup message, so
 * commands sent before that find nothing and are only logged.
 */
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.TapiCore;
using AgentClient.CrossCutting;
using Logger = AgentClient.CrossCutting.Logger;
using AgentClient.TapiController.Customer;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Timers;

namespace AgentClient.Core.TapiController
{
    #region ControllerAgent (AgentObject for TAPI controller)
    /// <summary>
    /// Runs as the ACD service agent. It keeps five dictionaries of lines, calls, transfers and
    /// conferences, and changes them from message handlers, TAPI events, timer ticks and
    /// thread-pool work items.
    /// </summary>
    public sealed class ControllerAgent : Common.Agent, ITapiObject
    {
        /// <summary>
        /// Period of the timer built in Initialize. On each tick the whole device list is sent to
        /// the server again.
        /// </summary>
        const int UpdateInterval = 600000; // msec, ten minutes

        /// <summary>
        /// Lines keyed by the server's LineDeviceId, not by the TAPI PermanentLineId. Entries are
        /// added only by AddAcdLine and removed only by RemoveAcdLine.
        /// </summary>
        private Dictionary<int, AcdLine> acdLines = new Dictionary<int, AcdLine>();

        /// <summary>
        /// Calls keyed by TAPI call id. They are either new entrance calls waiting for transit info
        /// or origin calls sent back by HandleDropCall. HandleTransitInfoResponse and
        /// OnNewEntranceCall take them out again.
        /// </summary>
        private Dictionary<int, AcdCall> pendingCalls = new Dictionary<int, AcdCall>();
        /// <summary>
        /// Calls keyed by AcdCall.Id, the id that server commands carry. An entry removes itself
        /// when its call raises CallDisposed.
        /// </summary>
        private Dictionary<int, AcdCall> currentCalls = new Dictionary<int, AcdCall>();
        /// <summary>
        /// Out calls keyed by the TAPI call id of the origin call being transferred.
        /// OnNewTransferCall matches the TAPI call that then shows up on an agent line against this
        /// key.
        /// </summary>
        private Dictionary<int, AcdOutCall> pendingOutTransfers = new Dictionary<int, AcdOutCall>();
        /// <summary>
        /// Conferences keyed by the id the server assigned in the create message.
        /// </summary>
        private Dictionary<int, IConference> conferences = new Dictionary<int, IConference>();

        private System.Timers.Timer updateTimer;
        /// <summary>
        /// Stays null until the first confirmed connection. Handlers and GetAgentInfo that touch it
        /// before then fail.
        /// </summary>
        private Tapi tapi;
        /// <summary>
        /// Only passed on to the Tapi constructor in InitTapi.
        /// </summary>
        private readonly int internalLength;
        /// <summary>
        /// Only passed on to TapiSetting in InitTapi.
        /// </summary>
        private readonly int fakeNumber;

        public delegate void RemoteHandler(Common.RemoteControl remoteControl);
        /// <summary>
        /// When it has a subscriber, it replaces the base handling of both remote terminate and
        /// remote restart.
        /// </summary>
        public event RemoteHandler RestartRequest;

        /// <summary>
        /// Binds the message handlers only. TAPI is not created here but in
        /// OnLiveConnectionStateChanged.
        /// </summary>
        public ControllerAgent(int internalLength, int fakeNumber)
            : base(Service.ACD)
        {
            this.internalLength = internalLength;
            this.fakeNumber = fakeNumber;
            RegisterMessageHandler();
        }

        /// <summary>
        /// Binds each server message id to its handler through the base class. One handler may
        /// serve more than one id.
        /// </summary>
        private void RegisterMessageHandler()
        {
            RegisterMessageHandler(PowerMessageId.ControllerSetupTapiDevices, new MessageHandler(HandleSetupTapiDevices));
            RegisterMessageHandler(PowerMessageId.ControllerChangeTapiDevice, new MessageHandler(HandleSetupTapiDevice));
            RegisterMessageHandler(PowerMessageId.ControllerTransitInfoResponse, new MessageHandler(HandleTransitInfoResponse));

            RegisterMessageHandler(PowerMessageId.ControllerDropLineComplete, new MessageHandler(HandleDropLineComplete));
            // A transit reset of a line goes through the same handler as a completed line drop.
            RegisterMessageHandler(PowerMessageId.TapiCtrlTransitResetLine, new MessageHandler(HandleDropLineComplete));

            RegisterMessageHandler(PowerMessageId.TapiCtrlTransitDropCall, new MessageHandler(HandleDropCall));
            RegisterMessageHandler(PowerMessageId.TapiCtrlTransitAnswerCall, new MessageHandler(HandleAnswerCall));
            RegisterMessageHandler(PowerMessageId.TapiCtrlTransitTransferToLine, new MessageHandler(HandleTransitTransferToLine));
            RegisterMessageHandler(PowerMessageId.TapiCtrlTransitHoldCall, new MessageHandler(HandleHoldCall));
            RegisterMessageHandler(PowerMessageId.TapiCtrlTransitUnholdCall, new MessageHandler(HandleUnholdCall));
            RegisterMessageHandler(PowerMessageId.TapiCtrlTransitMakeCallToDest, new MessageHandler(HandleMakeCallToDest));
            RegisterMessageHandler(PowerMessageId.TapiCtrlTransitMakeCallToLine, new MessageHandler(HandleMakeCallToLine));
            RegisterMessageHandler(PowerMessageId.TapiCtrlTransitTransferToDest, new MessageHandler(HandleTransferToDest));
            RegisterMessageHandler(PowerMessageId.TapiCtrlTransitTransferCall, new MessageHandler(HandleTransferCall));

            RegisterMessageHandler(PowerMessageId.TapiCtrlTransitCreateConference, new MessageHandler(HandleCreateConference));
            RegisterMessageHandler(PowerMessageId.TapiCtrlTransitAddConferee, new MessageHandler(HandleAddConferee));
            RegisterMessageHandler(PowerMessageId.TapiCtrlTransitDeleteConferee, new MessageHandler(HandleDeleteConferee));
            RegisterMessageHandler(PowerMessageId.TapiCtrlTransitDeleteConference, new MessageHandler(HandleDeleteConference));
        }
        /// <summary>
        /// Builds a new Tapi with the configured length, fake number and customer settings, then
        /// starts the update timer and sends the device list. Any failure is rethrown wrapped, so
        /// the caller sees "InitTapi failed".
        /// </summary>
        private void InitTapi()
        {
            try
            {
                // An existing instance is disposed before it is replaced, so two Tapi objects are
                // never live at once.
                if (tapi != null) tapi.Dispose();
                tapi = new Tapi("telviTix ACD TAPI Controller",
                    internalLength,
                    new TapiSetting(fakeNumber, FactoryCustomer.Create(ClientInitData.CustomerId)));
                Initialize(tapi);
            }
            catch (Exception exception)
            {
                throw new Exception("InitTapi failed", exception);
            }
        }

        /// <summary>
        /// On the first Confirmed state TAPI is created. On every later Confirmed state, for
        /// example after a reconnect, only the device list is resent. Other states go straight to
        /// the base.
        /// </summary>
        protected override void OnLiveConnectionStateChanged(object sender, ConnectionStateChangedEventArgs args)
        {
            if (args.CurrentState == ConnectionState.Confirmed)
            {
                if (tapi == null)
                {
                    InitTapi();
                }
                else
                {
                    // Called directly with null event args, which UpdateTapiDevices never reads.
                    UpdateTapiDevices(this, null);
                }
            }
            base.OnLiveConnectionStateChanged(sender, args);
        }

        /// <summary>
        /// Answers a server-known call through its AcdCall. If the call id is not in currentCalls,
        /// it falls back to the raw TAPI line with the message's PermanentLineId. Other failures
        /// are only logged.
        /// </summary>
        private void HandleAnswerCall(object sender, PowerMessage message)
        {
            AnswerCall answerCall = (AnswerCall)message;
            try
            {
                AcdCall acdCall = GetCurrentAcdCall(answerCall.TransitInfo.CallId);
                Logger.Logger.Trace("{0} OnAnswerCall", answerCall);
                acdCall.Answer();
            }
            catch (AcdCallNotFoundException)
            {
                Logger.Logger.Debug("ControllerAgent.AcdCall not found, try to answer on line");
                foreach (var tapiLine in tapi.OpenLines.Values)
                {
                    // Only a line with the same permanent id and at least one call qualifies. The
                    // break makes only the first such line answer.
                    if (tapiLine.PermanentLineId != answerCall.PermanentLineId || tapiLine.CallsCount <= 0) continue;
                    Logger.Logger.Debug("Answer call on PermanentLineId {0}", answerCall.PermanentLineId);
                    // The line takes ownership before answering.
                    tapiLine.SetOwner();
                    tapiLine.Answer();
                    break;
                }
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// A failed cast, an unknown call id or a failing Hold are all only logged. The server gets
        /// no reply.
        /// </summary>
        private void HandleHoldCall(object sender, PowerMessage message)
        {
            try
            {
                IAcdCallId idt = (IAcdCallId)message;
                AcdCall call = GetCurrentAcdCall(idt.Id);
                Logger.Logger.Trace("{0} OnHoldCall", idt);
                call.Hold();
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }
        /// <summary>
        /// Same pattern as HandleHoldCall. An unknown id raises AcdCallNotFoundException, which is
        /// logged and otherwise ignored.
        /// </summary>
        private void HandleUnholdCall(object sender, PowerMessage message)
        {
            try
            {
                IAcdCallId idt = (IAcdCallId)message;
                AcdCall call = GetCurrentAcdCall(idt.Id);
                Logger.Logger.Trace("{0} UnholdCall", idt);
                call.Unhold();
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }
        /// <summary>
        /// Builds a conference around an existing current call and stores it under the server's
        /// conference id. If that id is already stored, Add throws and ConConferenceCreated is not
        /// sent.
        /// </summary>
        private void HandleCreateConference(object sender, PowerMessage message)
        {
            try
            {
                IConferee conferee = (IConferee)message;
                AcdCall confereeCall = GetCurrentAcdCall(conferee.Info.CallId);                
                Conference conference = new Conference(conferee.ConferenceId, confereeCall);
                Logger.Logger.Trace("{0} OnCreateConference with id={1}", confereeCall, conference.Id);
                conferences.Add(conference.Id, conference);
                // Lets a conference that falls apart by itself take itself out of the dictionary.
                // Removing a missing key just returns false.
                conference.Decomposed += delegate(Conference decomposedConference)
                {
                    conferences.Remove(decomposedConference.Id);
                    Logger.Logger.Trace("{0} Conference with id={1} decomposed, removed from collection.", confereeCall, conference.Id);
                };
                // The confirmation echoes the conferee's transit info and conference id back to
                // the server.
                Send(new ConConferenceCreated(GetAgentId, conferee.Info, conferee.ConferenceId));
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }
        /// <summary>
        /// Both the conference and the conferee's call must already be known. Either lookup failing
        /// raises a not-found exception that is logged.
        /// </summary>
        private void HandleAddConferee(object sender, PowerMessage message)
        {
            try
            {
                IConferee conferee = (IConferee)message;
                IConference conference = GetConference(conferee.ConferenceId);
                AcdCall confereeCall = GetCurrentAcdCall(conferee.Info.CallId);
                Logger.Logger.Trace("OnAddConferee {0} to {1}", confereeCall, conference);
                conference.AddConferee(confereeCall);
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }
        /// <summary>
        /// The conferee message itself is passed to the conference, not a looked-up AcdCall. So no
        /// currentCalls entry is needed to delete a conferee.
        /// </summary>
        private void HandleDeleteConferee(object sender, PowerMessage message)
        {
            try
            {
                IConferee conferee = (IConferee)message;
                IConference conference = GetConference(conferee.ConferenceId);                
                Logger.Logger.Trace("OnDeleteConferee {0} from {1}", conferee, conference);
                conference.DeleteConferee(conferee);
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }
        /// <summary>
        /// Removal follows DeleteConference. If DeleteConference also raises Decomposed, the second
        /// Remove finds nothing and returns false.
        /// </summary>
        private void HandleDeleteConference(object sender, PowerMessage message)
        {
            try
            {
                IConferee conferee = (IConferee)message;
                IConference conference = GetConference(conferee.ConferenceId);
                Logger.Logger.Trace("OnDeleteConference {0} from {1}", conferee, conference);
                conference.DeleteConference();
                conferences.Remove(conferee.ConferenceId);
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Transfer of a call to another line. The server is told about the new call first, and the
        /// transfer goes ahead only when the origin call and the destination line are known and the
        /// line has no calls; otherwise the out call is reported as disconnected at once.
        /// </summary>
        private void HandleTransitTransferToLine(object sender, PowerMessage message)
        {
            TransferToLine transferToLine = (TransferToLine)message;
            try
            {
                // This is sent before any lookup, so every failure path below can report the same
                // new call as disconnected.
                Send(new ConNewCall(GetAgentId, transferToLine.TransitInfo));
                AcdCall originCall = GetCurrentAcdCall(transferToLine.OriginCallId);
                AcdLine destAcdLine = GetAcdLine(transferToLine.LineDeviceId);
                // The out call is built even when the destination is busy, so the disconnect
                // message can carry its data.
                AcdOutCall outCall = new AcdOutCall(transferToLine.TransitInfo, destAcdLine, originCall, new StandardCallControl());
                if (destAcdLine.NumCalls == 0)
                {
                    // The origin gives up its TAPI call here. OnNewTransferCall later injects the
                    // transferred TAPI call into both the out call and the origin.
                    originCall.RemoveTapiCall();
                    outCall.CallFinished += OnCallFinishedHandler;
                    outCall.CallState += OnCallStateHandler;
                    // The callback can run later. An OK reply makes a synthetic RINGBACK status
                    // for the out call, and any other result reports it disconnected.
                    AsyncResultTapi result = (AsyncResultTapi)originCall.Transfer(destAcdLine, asyncResult =>
                        {
                            AsyncResultTapi answer = (AsyncResultTapi)asyncResult;
                            if (answer.Result == LineReturn.OK)
                            {
                                Logger.Logger.Trace("CallBack for TransferToLine replyId={0} -> fake call ringback state message", answer.ReplyId);
                                Send(new CallStatus(GetAgentId, outCall, LINECALLSTATE.RINGBACK));
                            }
                            else
                            {
                                Send(new CallDisconnect(GetAgentId, outCall));
                            }
                        }
                    );
                    // The key is the origin's TAPI call id, so the transferred call is recognised
                    // when it arrives on the agent line with that id.
                    AddPendingOutTransfer(originCall.TapiCallId, outCall);
                    // Storing the out call in currentCalls lets a later drop command find it.
                    // HandleDropCall can then send the origin back while it is still ringing.
                    AddAcdCall(outCall);
                    Logger.Logger.Trace("OnTransitTransferToLine enqueue transfer replyId={0}", result.ReplyId);
                }
                else
                {
                    Logger.Logger.Trace("OnTransitTransferToLine ignored, destination is busy ({0} calls)", destAcdLine.NumCalls);
                    // Goes through SendTransitMessage, so nothing is sent if the transit info is
                    // null.
                    SendTransitMessage(new CallDisconnect(GetAgentId, outCall));                    
                }                
            }
            catch (Exception exception) when (exception is AcdCallNotFoundException || exception is AcdLineNotFoundException)
            {
                // Without its origin call or destination line the transfer cannot start, and the
                // new call the server was told of is reported as disconnected.
                Logger.Logger.ErrorException(exception);
                Send(new CallDisconnect(GetAgentId, transferToLine.TransitInfo));
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// The origin lookup comes before ConNewCall. An unknown origin id therefore sends nothing
        /// to the server and is only logged.
        /// </summary>
        private void HandleTransferToDest(object sender, PowerMessage message)
        {
            try
            {                
                TransferToAddress transferToAddress = (TransferToAddress)message;                
                AcdCall originCall = GetCurrentAcdCall(transferToAddress.OriginCallId);
                Send(new ConNewCall(GetAgentId, transferToAddress.TransitInfo));
                originCall.Transfer(transferToAddress.DestAddress);
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Creates an outgoing call on a known line to an external address, optionally with a faked
        /// caller number. The new call is reported after dialing starts.
        /// </summary>
        private void HandleMakeCallToDest(object sender, PowerMessage message)
        {
            MakeCallToDest makeCallToDest = (MakeCallToDest)message;
            try
            {
                AcdLine acdLine = GetAcdLine(makeCallToDest.LineDeviceId);
                if (String.IsNullOrEmpty(makeCallToDest.FakedCallerNumber))
                    Logger.Logger.Trace("OnMakeCallToDest create out call to {0}", makeCallToDest.DestAddress);
                else
                    Logger.Logger.Trace("OnMakeCallToDest create out call to {0} with faked number {1}", makeCallToDest.DestAddress, makeCallToDest.FakedCallerNumber);
                AcdOutCall call = new AcdOutCall(makeCallToDest.TransitInfo, acdLine, new StandardCallControl());

                // Both handlers are attached before MakeCall, so state changes raised while
                // dialing are already reported.
                call.CallFinished += OnCallFinishedHandler;
                call.CallState += OnCallStateHandler;

                // The call goes into currentCalls before dialing, so a drop command can find it
                // even while it is still dialing.
                AddAcdCall(call);

                // The line may rewrite the address before dialing. The trace above shows the
                // address as the server sent it.
                string destAddress = acdLine.AbbreviateAddressIfPossible(makeCallToDest.DestAddress);

                if (String.IsNullOrEmpty(makeCallToDest.FakedCallerNumber))
                    call.MakeCall(destAddress);
                else
                    call.MakeCall(destAddress, makeCallToDest.FakedCallerNumber);
                Send(new ConNewCall(GetAgentId, call));
            }
            catch (AcdLineNotFoundException afe)
            {
                Logger.Logger.ErrorException(afe);
                // For an unknown line the server first gets a fresh device list, then the call it
                // asked for is reported disconnected.
                Send(new UpdateTapiDevices(GetAgentId, tapi));
                Send(new CallDisconnect(GetAgentId, makeCallToDest.TransitInfo));
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Dials from one known line to another using the address the origin line builds for the
        /// destination. If either line id is unknown, the error is only logged and the server is
        /// not told.
        /// </summary>
        private void HandleMakeCallToLine(object sender, PowerMessage message)
        {
            try
            {
                MakeCallToLine makeCallToLine = (MakeCallToLine)message;
                AcdLine originAcdLine = GetAcdLine(makeCallToLine.LineDeviceId);
                AcdLine destAcdLine = GetAcdLine(makeCallToLine.DestinationId);
                Logger.Logger.Trace("Line to Line: From {0} to {1}", originAcdLine, destAcdLine);
                AcdOutCall call = new AcdOutCall(makeCallToLine.TransitInfo, originAcdLine, new StandardCallControl());

                call.CallFinished += OnCallFinishedHandler;
                call.CallState += OnCallStateHandler;

                AddAcdCall(call);

                if (String.IsNullOrEmpty(makeCallToLine.FakedCallerNumber))
                    call.MakeCall(originAcdLine.GetLineToLineAddress(destAcdLine));
                else
                    call.MakeCall(originAcdLine.GetLineToLineAddress(destAcdLine), makeCallToLine.FakedCallerNumber);
                Send(new ConNewCall(GetAgentId, call));
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Joins two current calls: the host call is transferred onto the consult call. The async
        /// reply is only traced, and nothing is sent to the server from here.
        /// </summary>
        private void HandleTransferCall(object sender, PowerMessage message)
        {
            try
            {
                TransferCall transferCall = (TransferCall)message;

                AcdCall hostCall = GetCurrentAcdCall(transferCall.TransitInfo.CallId);
                AcdCall consultCall = GetCurrentAcdCall(transferCall.ConsultCallId);

                hostCall.Transfer(consultCall, asyncResult =>
                {
                    try
                    {
                        AsyncResultTapi answer = (AsyncResultTapi)asyncResult;
                        Logger.Logger.Trace("CallBack for OnTransferCall replyId={0}, result={1}", answer.ReplyId, answer.Result);
                    }
                    catch (Exception exception)
                    {
                        Logger.Logger.ErrorException("Anonym OnTransferCall callback", exception);
                    }
                });
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Chooses one of three drop paths. A plain AcdCall is dropped. An out call with no origin,
        /// or past ringing, is dropped. An out transfer that is still ringing instead sends its
        /// origin back to the origin's own line.
        /// </summary>
        private void HandleDropCall(object sender, PowerMessage message)
        {
            try
            {
                IAcdCallId call = (IAcdCallId)message;

                AcdCall acdCall = GetCurrentAcdCall(call.Id);

                AcdOutCall acdOutCall = acdCall as AcdOutCall;

                if (acdOutCall != null)
                {
                    AcdOutCall outCall = acdOutCall;

                    // This compares the enum's numeric values, so any state ordered after RINGBACK
                    // counts as already answered or finished.
                    if ((outCall.RelatedOriginCall == null) || (outCall.State > LINECALLSTATE.RINGBACK))
                    {
                        outCall.Drop();
                        return;
                    }
                    // The origin's TAPI call id is saved first, because it keys both the pending
                    // transfer being removed and the pending call being added.
                    int pendingIndex  = outCall.RelatedOriginCall.TapiCallId;
                    Logger.Logger.Trace("{0} OnDropCall: transfer back to entrance!", acdOutCall);                    
                    AcdCall oc = outCall.RelatedOriginCall;
                    outCall.DecoupleEvents();
                    oc.DecoupleEvents();
                    // The origin is transferred to its own line, so the caller rings there again
                    // as a new TAPI call.
                    oc.Transfer(oc.AcdLine);

                    RemoveAcdCall(outCall);

                    // Removing the pending transfer stops OnNewTransferCall from matching the
                    // dropped out call later.
                    RemovePendingOutTransfers(pendingIndex);
                    // When the sent-back call reappears on the entrance line with this TAPI id,
                    // OnNewEntranceCall treats it as a reroute. It does not create a new AcdCall.
                    AddPendingCall(pendingIndex, outCall.RelatedOriginCall);
                }
                else
                {
                    Logger.Logger.Trace("{0} HandleTransitDropCall: normal drop",acdCall);
                    acdCall.Drop();
                }
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Completes an entrance call: it takes the call out of pendingCalls by TAPI id, gives it
        /// the server's transit info, files it in currentCalls and announces it with NewCall. An
        /// unknown TAPI id is logged as an error.
        /// </summary>
        private void HandleTransitInfoResponse(object sender, PowerMessage message)
        {
            InfoResponse infoResponse = (InfoResponse)message;
            try
            {
                AcdCall acdCall;
                if (pendingCalls.TryGetValue(infoResponse.TapiCallId, out acdCall))
                {
                    RemovePendingCall(infoResponse.TapiCallId);
                    acdCall.TransitInfo = infoResponse.TransitInfo;
                    AddAcdCall(acdCall);
                    Send(new NewCall(GetAgentId, acdCall));
                    Logger.Logger.Trace("PendingCalls count={0} CurrentCalls count={1}", pendingCalls.Count, currentCalls.Count);
                }
                else
                    throw new InvalidOperationException("AcdCall not found");
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Applies each line setup entry in turn. SetupTapiDevice catches its own errors, so one
        /// bad entry does not stop the rest.
        /// </summary>
        private void HandleSetupTapiDevices(object sender, PowerMessage message)
        {
            SetupTapiDevices devices = (SetupTapiDevices)message;
            try
            {
                foreach (LineSetupInfo setupInfo in devices.LineSetupInfos)
                {
                    SetupTapiDevice(setupInfo);
                }
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Single-line variant. It has no try block of its own, but SetupTapiDevice catches and
        /// logs its failures.
        /// </summary>
        private void HandleSetupTapiDevice(object sender, PowerMessage message)
        {
            ChangeTapiDevice change = (ChangeTapiDevice)message;
            SetupTapiDevice(change.LineSetupInfo);
        }

        
        /// <summary>
        /// Turns any failed lookup into AcdCallNotFoundException. HandleAnswerCall and
        /// HandleTransitTransferToLine catch that type on its own.
        /// </summary>
        private AcdCall GetCurrentAcdCall(int callId)
        {
            try
            {
                return currentCalls[callId];
            }
            catch
            {
                throw new AcdCallNotFoundException(callId);
            }
        }

        /// <summary>
        /// Turns any failed lookup into AcdLineNotFoundException. HandleMakeCallToDest reacts to
        /// that type with a device update and a disconnect.
        /// </summary>
        private AcdLine GetAcdLine(int lineDeviceId)
        {
            try
            {
                return acdLines[lineDeviceId];
            }
            catch
            {
                throw new AcdLineNotFoundException(lineDeviceId);
            }
        }

        /// <summary>
        /// Turns any failed lookup into AcdConferenceNotFoundException, which the conference
        /// handlers only log.
        /// </summary>
        private IConference GetConference(int conferenceId)
        {
            try
            {
                return conferences[conferenceId];
            }
            catch
            {
                throw new AcdConferenceNotFoundException(conferenceId);
            }
        }

        #region private SetupTapiDevice

        /// <summary>
        /// Creates, updates or replaces the AcdLine for one setup entry. For example, a line stored
        /// as Agent that now arrives as HeadNumber is closed and removed, then rebuilt as an
        /// entrance line and opened. The same owner type only gets the new setup info, and the line
        /// is not reopened.
        /// </summary>
        private void SetupTapiDevice(LineSetupInfo setupInfo)
        {
            try
            {
                // Before TAPI exists this access throws, and the catch below logs it. An unknown
                // permanent id yields null, and the entry is skipped.
                ITapiLine tapiLine = tapi.GetLine(setupInfo.PermanentLineId);
                Logger.Logger.Debug("SetupTapiDevice Info={0}",setupInfo);
                if (tapiLine == null) return;
                
                AcdLine acdLine;
                if (acdLines.TryGetValue(setupInfo.LineDeviceId, out acdLine))
                {
                    if (acdLine.OwnerType != setupInfo.OwnerType)
                    {
                        acdLine.Close();
                        RemoveAcdLine(acdLine);
                        acdLine = null;
                    }
                    else
                    {
                        acdLine.SetupInfo = setupInfo;                        
                        Logger.Logger.Info("HandleSetupTapiDevices setupInfo add tapiLine {0} updated", acdLine.TapiLine.PermanentLineId);
                    }
                }
                // A line kept with updated setup info needs nothing more.
                if (acdLine != null) return;
                // Only HeadNumber and Agent produce a line. Any other owner type leaves acdLine
                // null, so no line is created, though a line with a different type was still
                // removed above.
                switch (setupInfo.OwnerType)
                {
                    case LineOwnerType.HeadNumber:
                        acdLine = new AcdEntranceLine(tapiLine, setupInfo);
                        break;
                    case LineOwnerType.Agent:
                        acdLine = new AcdAgentLine(tapiLine, setupInfo);
                        break;
                }
                if (acdLine == null) return;
                AddAcdLine(acdLine);
                // The line is added before it is opened, so its event handlers are in place when
                // it starts reporting.
                OpenAcdLine(acdLine);                
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }
        #endregion

        /// <summary>
        /// Its signature fits the timer's Elapsed event. It also serves reconnects, where it is
        /// called directly. It does nothing until TAPI exists.
        /// </summary>
        private void UpdateTapiDevices(object source, ElapsedEventArgs e)
        {
            if (tapi == null) return;
            Send(new UpdateTapiDevices(GetAgentId, tapi));
        }

        /// <summary>
        /// Also handles a transit reset of a line. Once the line has finished dropping, a line that
        /// still has calls is closed and opened again.
        /// </summary>
        private void HandleDropLineComplete(object sender, PowerMessage message)
        {
            ILineDeviceId lineDevice = (ILineDeviceId)message;
            try
            {                
                AcdLine acdLine = GetAcdLine(lineDevice.LineDeviceId);

                Logger.Logger.Trace("OnDropLineComplete {0}", acdLine);

                acdLine.DropLineComplete(a =>
                {
                    Logger.Logger.Debug("Anonym OnDropLineComplete {0} callback, {1} call left", acdLine,acdLine.NumCalls);
                    // A line left with no calls stays as it is.
                    if (acdLine.NumCalls <= 0) return;
                    acdLine.Close();
                    acdLine.Open();
                }, lineDevice
                );
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Undoes the subscriptions of AddAcdLine and OpenAcdLine and forgets the line. Closing the
        /// line is left to the caller, as SetupTapiDevice does.
        /// </summary>
        private void RemoveAcdLine(AcdLine line)
        {
            Logger.Logger.Trace("RemoveAcdLine add {0} {1}, {2}", line.OwnerType, line.TapiLine.PermanentLineId, line.TapiLine);
            if (line is AcdAgentLine)
            {
                line.CallsCountChanged -= OnCallsCountChanged;
                line.NewCall -= OnNewTransferCall;
            }
            if (line is AcdEntranceLine)
            {
                line.NewCall -= OnNewEntranceCall;
            }            
            line.Opened -= OnLineOpened;
            line.Closed -= OnLineClosed;
            acdLines.Remove(line.LineDeviceId);
        }

        /// <summary>
        /// Files the line and wires the new-call handler that suits its type. Agent lines feed
        /// OnNewTransferCall and report count changes, and entrance lines feed OnNewEntranceCall. A
        /// duplicate LineDeviceId makes Add throw, and the error is rethrown wrapped.
        /// </summary>
        private void AddAcdLine(AcdLine line)
        {
            try
            {
                Logger.Logger.Trace("AddAcdLine {0} {1}, {2}", line.OwnerType, line.TapiLine.PermanentLineId, line.TapiLine);
                acdLines.Add(line.LineDeviceId, line);
                if (line is AcdAgentLine)
                {                    
                    line.CallsCountChanged += OnCallsCountChanged;
                    line.NewCall += OnNewTransferCall;
                }
                if (line is AcdEntranceLine)
                {
                    line.NewCall += OnNewEntranceCall;
                }                
            }
            catch (Exception exception)
            {
                throw new Exception("AddAcdLine failed", exception);
            }
        }
        /// <summary>
        /// Subscribes to Opened and Closed before opening, so the first state change reaches the
        /// server. Open runs on a thread-pool thread so the caller is not blocked. If it fails, the
        /// line is closed again.
        /// </summary>
        private void OpenAcdLine(AcdLine line)
        {
            Logger.Logger.Trace("OpenAcdLine {0} {1}, {2}",line.OwnerType, line.TapiLine.PermanentLineId, line.TapiLine);
            line.Closed += OnLineClosed;
            line.Opened += OnLineOpened;            
            ThreadPool.QueueUserWorkItem(a =>
            {
                try
                {
                    line.Open();
                }
                catch (Exception exception)
                {
                    Logger.Logger.ErrorException("Anonym OpenAcdLine callback", exception);
                    line.Close();
                }                
            });
        }

        /// <summary>
        /// Ignores null and ids that are already stored, so a second add of the same call keeps the
        /// first entry. CallDisposed later removes the call by itself.
        /// </summary>
        private void AddAcdCall(AcdCall call)
        {
            try
            {
                if (call == null)
                    return;
                if (currentCalls.ContainsKey(call.Id))
                    return;
                Logger.Logger.Trace("AddAcdCall add {0}", call);
                currentCalls.Add(call.Id, call);
                call.CallDisposed += RemoveAcdCall;
            }
            catch (Exception exception)
            {
                throw new Exception("AddAcdCall failed", exception);
            }
        }
        /// <summary>
        /// Works both as the CallDisposed handler and as a direct call. Null or unknown calls are
        /// ignored, and the handler is detached when the call is removed.
        /// </summary>
        private void RemoveAcdCall(AcdCall call)
        {
            try
            {
                if (call == null)
                    return;
                if (!currentCalls.ContainsKey(call.Id))
                    return;
                Logger.Logger.Trace("RemoveAcdCall {0}", call);
                currentCalls.Remove(call.Id);
                call.CallDisposed -= RemoveAcdCall;
            }
            catch (Exception exception)
            {
                throw new Exception("RemoveAcdCall failed", exception);
            }
        }

        /// <summary>
        /// Only the first out call per origin TAPI call id is kept. Later ones for the same id are
        /// ignored without a log.
        /// </summary>
        private void AddPendingOutTransfer(int tapiCallId, AcdOutCall outCall)
        {
            try
            {
                if (outCall == null) return;
                if (pendingOutTransfers.ContainsKey(tapiCallId)) return;
                Logger.Logger.Trace("AddPendingOutTransfer TapiCall Id={0}", tapiCallId);
                pendingOutTransfers.Add(tapiCallId, outCall);
                outCall.CallDisposed += HandlePendingOutTransferCallDisposed;
            }
            catch (Exception exception)
            {
                throw new Exception("AddPendingOutTransfer failed", exception);
            }
        }

        /// <summary>
        /// A missing key is a silent no-op, so both a direct call and the dispose handler can reach
        /// it.
        /// </summary>
        private void RemovePendingOutTransfers(int tapiCallId)
        {
            try
            {
                AcdOutCall outCall;
                if (!pendingOutTransfers.TryGetValue(tapiCallId, out outCall)) return;
                Logger.Logger.Trace("RemovePendingOutTransfers {0}", outCall);
                pendingOutTransfers.Remove(tapiCallId);
                outCall.CallDisposed -= HandlePendingOutTransferCallDisposed;
            }
            catch (Exception exception)
            {
                throw new Exception("RemovePendingOutTransfers failed", exception);
            }
        }
        /// <summary>
        /// Removes the call under the disposing call's own TAPI id, which for an out transfer need
        /// not be the origin id it was filed under.
        /// </summary>
        private void HandlePendingOutTransferCallDisposed(AcdCall disposeCall)
        {
            RemovePendingOutTransfers(disposeCall.TapiCallId);
        }

        /// <summary>
        /// A duplicate TAPI id leaves the stored call in place and only logs a warning.
        /// </summary>
        private void AddPendingCall(int tapiCallId, AcdCall call)
        {
            try
            {
                if (!pendingCalls.ContainsKey(tapiCallId))
                {
                    Logger.Logger.Trace("AddPendingCall TapiCall Id={0}", tapiCallId);
                    pendingCalls.Add(tapiCallId, call);
                    call.CallDisposed += HandlePendingCallDisposed;
                }
                else
                   Logger.Logger.Warn("AddPendingCall tapiCallId={0} already exists", tapiCallId);
            }
            catch (Exception exception)
            {
                throw new Exception("AddPendingCall failed", exception);
            }
        }
        /// <summary>
        /// Detaches the dispose handler too, so a call that has moved on is not removed again
        /// later.
        /// </summary>
        private void RemovePendingCall(int tapiCallId)
        {
            try
            {
                AcdCall call;
                if (!pendingCalls.TryGetValue(tapiCallId, out call)) return;
                Logger.Logger.Debug("RemovePendingCall {0}", call);
                pendingCalls.Remove(tapiCallId);
                call.CallDisposed -= HandlePendingCallDisposed;                
            }
            catch (Exception exception)
            {
                throw new Exception("RemovePendingCall failed", exception);
            }
        }
        /// <summary>
        /// Removes a disposed call from pendingCalls by its TAPI id, so nothing in the dictionary
        /// outlives its call.
        /// </summary>
        private void HandlePendingCallDisposed(AcdCall disposeCall)
        {
            RemovePendingCall(disposeCall.TapiCallId);
        }

        /// <summary>
        /// Starts a repeating timer that resends the device list every UpdateInterval and sends one
        /// list at once. Failures are only logged.
        /// </summary>
        private void Initialize(Tapi tapi)
        {
            try
            {
                updateTimer = new System.Timers.Timer(UpdateInterval);
                updateTimer.Elapsed += UpdateTapiDevices;
                updateTimer.Enabled = true;
                Send(new UpdateTapiDevices(GetAgentId, tapi));
            }
            catch (Exception exception)
            {                
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Runs when an agent line gets a new TAPI call. If its id matches a pending out transfer,
        /// the transfer is done: the entry is dropped and the TAPI call goes into both the out call
        /// and its origin. Unmatched calls are traced and not tracked.
        /// </summary>
        private void OnNewTransferCall(ITapiCall tapiCall, AcdLine acdLine)
        {
            try
            {
                AcdOutCall outCall;
                if (pendingOutTransfers.TryGetValue(tapiCall.Id, out outCall))
                {
                    Logger.Logger.Trace("OnNewTransferCall {0} TapiCallId={1} Origin={2} Reason={3} associated with {4}",
                            acdLine.TapiLine.Name, tapiCall.Id, tapiCall.Info.dwOrigin, tapiCall.Info.dwReason, outCall);                    
                    RemovePendingOutTransfers(tapiCall.Id);
                    outCall.InjectTapiCall(tapiCall);
                    outCall.RelatedOriginCall.InjectTapiCall(tapiCall);
                }
                else
                {
                    Logger.Logger.Trace("OnNewTransferCall {0} TapiCallId={1} Origin={2} Reason={3} independent",
                            acdLine.TapiLine.Name, tapiCall.Id, tapiCall.Info.dwOrigin, tapiCall.Info.dwReason);
                }
                
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Runs when an entrance line gets a new TAPI call. An unknown TAPI id makes a new AcdCall
        /// that waits in pendingCalls and asks the server for transit info. A known id is a call
        /// sent back by HandleDropCall, which takes the new TAPI call. Either way the call is then
        /// accepted.
        /// </summary>
        private void OnNewEntranceCall(ITapiCall tapiCall, AcdLine acdLine)
        {
            try
            {                
                Logger.Logger.Trace("OnNewEntranceCall {0} TapiCallId={1} Origin={2} Reason={3}",
                        acdLine.TapiLine.Name, tapiCall.Id, tapiCall.Info.dwOrigin, tapiCall.Info.dwReason);

                AcdCall acdCall;
                if (!pendingCalls.TryGetValue(tapiCall.Id, out acdCall))
                {                    
                    acdCall = acdLine.CreateAcdCall(tapiCall, new StandardCallControl());                    
                    AddPendingCall(acdCall.TapiCallId, acdCall);
                }
                else
                {
                    RemovePendingCall(tapiCall.Id);
                    Logger.Logger.Trace("OnNewEntranceCall recognize rerouting: inject {0} into {1}", tapiCall, acdCall);                    
                    acdCall.InjectTapiCall(tapiCall);
                }
                // Both the new call and the rerouted call get these subscriptions.
                acdCall.CallFinished += OnCallFinishedHandler;
                acdCall.CallState += OnCallStateHandler;

                // A rerouted call still holds its transit info and stays in currentCalls, so it
                // skips the request. Only new calls ask the server.
                if (acdCall.TransitInfo == null)
                {
                    Send(new InfoRequest(GetAgentId, tapiCall.Id));                    
                }

                // Accept runs on a thread-pool thread, so this event handler does not wait for
                // TAPI.
                ThreadPool.QueueUserWorkItem(obj => tapiCall.Accept());
                Logger.Logger.Trace("PendingCalls count={0} CurrentCalls count={1}", pendingCalls.Count, currentCalls.Count);
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Reports the line's call count whenever it closes.
        /// </summary>
        private void OnLineClosed(AcdLine line)
        {
            try
            {
                Logger.Logger.Trace("OnLineClosed ({0})", line);
                Send(new LineCallsCount(GetAgentId, line));
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }
        /// <summary>
        /// Reports the line's call count whenever it opens, for example after OpenAcdLine or a
        /// close-and-reopen in HandleDropLineComplete.
        /// </summary>
        private void OnLineOpened(AcdLine line)
        {
            try
            {
                Logger.Logger.Trace("OnLineOpened ({0})", line);
                Send(new LineCallsCount(GetAgentId, line));
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// The status is built from the call itself, and the state argument is not used. Nothing
        /// goes out while the call still lacks transit info.
        /// </summary>
        private void OnCallStateHandler(AcdCall call, LINECALLSTATE state)
        {
            try
            {
                SendTransitMessage(new CallStatus(GetAgentId, call));
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Every count change on an agent line is reported as a LineCallsCount message. The count
        /// argument is not used.
        /// </summary>
        private void OnCallsCountChanged(AcdLine line, int count)
        {
            try
            {
                Send(new LineCallsCount(GetAgentId, line));
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }
        /// <summary>
        /// Reports any call end to the server as a disconnect, unless the call has no transit info
        /// yet.
        /// </summary>
        private void OnCallFinishedHandler(AcdCall call, LINEDISCONNECTMODE mode)
        {
            try
            {
                Logger.Logger.Trace("{0} ControllerAgent.OnCallFinishedHandler", call);
                SendTransitMessage(new CallDisconnect(GetAgentId, call));
            }
            catch (Exception exception)
            {
                Logger.Logger.ErrorException(exception);
            }
        }

        /// <summary>
        /// Sends a call message only once the server has given the call its transit info. For
        /// example, a status change on an entrance call before HandleTransitInfoResponse is traced
        /// and dropped, not queued. Send failures are rethrown wrapped.
        /// </summary>
        private void SendTransitMessage(TransitCallRelated message)
        {
            try
            {
                if (message.TransitInfo != null)                
                {
                    Send(message);
                }
                else
                {
                    Logger.Logger.Trace("TransitInfo is null, waiting for server... {0}", message);
                }
            }
            catch (Exception exception)
            {
                throw new Exception("SendTransitMessage failed", exception);
            }
        }

        #region public

        /// <summary>
        /// Null until the first confirmed connection.
        /// </summary>
        public Tapi Tapi
        {
            get { return tapi; }
        }
        #endregion

        #region override

        internal override UserType UserType
        {
            get { return UserType.TapiController; }
        }

        /// <summary>
        /// Shuts TAPI down, if it was ever created, before the base cleanup.
        /// </summary>
        public override void Dispose()
        {
            if (tapi != null)
            {
                tapi.Shutdown();
            }
            base.Dispose();
        }

        /// <summary>
        /// Builds a tab-indented report of total lines, monitored lines, current ACD calls and raw
        /// TAPI calls, with one line per item. It reads tapi directly and casts each TAPI call to
        /// TapiCall.
        /// </summary>
        protected override string GetAgentInfo()
        {
            StringBuilder info = new StringBuilder(base.GetAgentInfo());
            info.AppendLine(String.Format("\tComplete lines: \t{0}", tapi.AllLines.Count));
            info.AppendLine(String.Format("\tMonitor lines: \t{0}", acdLines.Count));
            foreach (AcdLine line in acdLines.Values)
                info.AppendLine(String.Format("\t\t\t\t{0}", line));
            info.AppendLine(String.Format("\tACD Calls: \t\t{0}", currentCalls.Count));
            foreach (AcdCall call in currentCalls.Values)
                info.AppendLine(String.Format("\t\t\t\t{0}", call));
            info.AppendLine(String.Format("\tTAPI Calls: \t{0}", Tapi.Calls.Count));
            foreach (ITapiCall itc in Tapi.Calls.Values)
            {
                TapiCall tapiCall = (TapiCall)itc;
                info.AppendLine(String.Format("\t\t\t\t{0}", tapiCall));
            }
            return info.ToString();
        }

        /// <summary>
        /// With a subscriber, a remote terminate is turned into RestartRequest instead of the base
        /// behaviour.
        /// </summary>
        protected override void HandleRemoteTerminateClient(Common.RemoteControl remoteControl)
        {
            if (RestartRequest != null)
                RestartRequest(remoteControl);
            else
                base.HandleRemoteTerminateClient(remoteControl);
        }

        /// <summary>
        /// Same routing as for terminate: a subscriber gets the request, and otherwise the base
        /// restart runs.
        /// </summary>
        protected override void HandleRemoteRestartClient(Common.RemoteControl remoteControl)
        {
            if (RestartRequest != null)
                RestartRequest(remoteControl);
            else
                base.HandleRemoteRestartClient(remoteControl);
        }       
        /// <summary>
        /// Reports that this agent type does not support the client cache.
        /// </summary>
        protected override bool IsClientCacheSupported
        {
            get { return false; }
        }
        #endregion override
    }
    #endregion ControllerAgent
}
