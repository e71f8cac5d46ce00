/*
 * Contract for one telephony call. It exposes the call's handle, line, ids, info and state, takes
 * line messages through HandleMessage, and raises state, info, finished and disposed events. Most
 * actions come both as a plain method and as an overload that takes an AsyncCallback, and several
 * of those overloads return an IAsyncResult. Accept is the only one whose callback is optional,
 * defaulting to null.
 */
using System;

namespace AgentClient.Core.TapiCore;

public interface ITapiCall
{
    event TapiCall.CallEventHandler Disposed;
    event TapiCall.CallStateEventHandler CallState;
    event TapiCall.CallInfoEventHandler CallInfo;
    event TapiCall.CallFinishedEventHandler CallFinished;

    IntPtr Handle { get; set; }

    void Dispose();

    void HandleMessage(Linemessage message);

    ITapiLine Line { get; set; }

    LINECALLINFO Info { get; }

    LINECALLSTATUS GetCallStatus();

    void Hold();

    void Hold(AsyncCallback callback);

    bool Inbound { get; }

    void Answer();

    void Answer(AsyncCallback callback);

    LINECALLSTATE LineCallState { get; }

    LINEDISCONNECTMODE DisconnectMode { get; }

    void Unhold();

    void Unhold(AsyncCallback callback);

    void RemoveFromConference(ITapiCall consultTapiCall);

    IAsyncResult RemoveFromConference(ITapiCall consultTapiCall, AsyncCallback callback);

    void Drop();

    IAsyncResult Drop(AsyncCallback callback);

    void CreateConference(ITapiCall tapiInquiry);

    /// <summary>
    /// When countryCode is omitted, it defaults to 0.
    /// </summary>
    void SetupTransferAndDial(ITapiCall tapiCall, string destination, int countryCode = 0);

    /// <summary>
    /// The new consult call handle comes back through the out parameter rather than as a return
    /// value.
    /// </summary>
    void SetupTransfer(out IntPtr hConsultCall, AsyncCallback callback, LINECALLPARAMS callParams);

    void CompleteTransfer(ITapiCall consultTapiCall, LINETRANSFERMODE mode);
    void SetCallPrivilege(LINECALLPRIVILEGE lINECALLPRIVILEGE);

    IAsyncResult CompleteTransfer(ITapiCall consultTapiCall, LINETRANSFERMODE mode, AsyncCallback callback);

    int AddressId { get; set; }

    int Id { get; }

    string CallerId { get; }

    IAsyncResult Redirect(string target, int countryCode, AsyncCallback callback);

    void BlindTransfer(string target);

    IAsyncResult BlindTransfer(string target, int countryCode, AsyncCallback callback);

    void MakeCall(string destination, int countryCode, AsyncCallback callback, bool afterRestart = false);
    /// <summary>
    /// This overload adds a faked caller number and an optional current agent number, which
    /// defaults to an empty string; both MakeCall overloads default afterRestart to false.
    /// </summary>
    void MakeCall(string destination, string fakedCallerNumber, int countryCode, AsyncCallback callback, string currentAgentNumber = "", bool afterRestart = false);

    IntPtr ConferenceHandle { get; }

    bool IsValid { get;  }

    string CalledId { get; }

    IAsyncResult AddToConference(ITapiCall iTapiCall, AsyncCallback callback);

    IAsyncResult Accept(AsyncCallback callback = null);
}
