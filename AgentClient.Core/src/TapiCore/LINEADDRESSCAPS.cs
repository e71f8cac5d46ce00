namespace AgentClient.Core.TapiCore;

/// <summary>
/// LINEADDRESSCAPS: the capabilities of the address of a line device. The address stands in the
/// variable part behind the fields.
/// </summary>
public class LINEADDRESSCAPS : TapiStruct
{
    public int dwTotalSize, dwNeededSize, dwUsedSize;
    public int dwLineDeviceID, dwAddressSize, dwAddressOffset, dwDevSpecificSize, dwDevSpecificOffset;
    public int dwAddressSharing, dwAddressStates, dwCallInfoStates, dwCallerIDFlags, dwCalledIDFlags;
    public int dwConnectedIDFlags, dwRedirectionIDFlags, dwRedirectingIDFlags, dwCallStates, dwDialToneModes;
    public int dwBusyModes, dwSpecialInfo, dwDisconnectModes;
    public int dwMaxNumActiveCalls, dwMaxNumOnHoldCalls, dwMaxNumOnHoldPendingCalls, dwMaxNumConference, dwMaxNumTransConf;
    public LINEADDRCAPFLAGS dwAddrCapFlags;
    public LINECALLFEATURE dwCallFeatures;
    public int dwRemoveFromConfCaps, dwRemoveFromConfState;
    public LINETRANSFERMODE dwTransferModes;
    public LINEPARKMODE dwParkModes;
    public int dwForwardModes, dwMaxForwardEntries, dwMaxSpecificEntries, dwMinFwdNumRings, dwMaxFwdNumRings;
    public int dwMaxCallCompletions, dwCallCompletionConds, dwCallCompletionModes, dwNumCompletionMessages;
    public int dwCompletionMsgTextEntrySize, dwCompletionMsgTextSize, dwCompletionMsgTextOffset;
    public LINEADDRFEATURE dwAddressFeatures;
    public int dwPredictiveAutoTransferStates, dwNumCallTreatments, dwCallTreatmentListSize, dwCallTreatmentListOffset;
    public int dwDeviceClassesSize, dwDeviceClassesOffset, dwMaxCallDataSize;
    public LINECALLFEATURE2 dwCallFeatures2;
    public int dwMaxNoAnswerTimeout;

    public LINEADDRESSCAPS(int size)
        : base(size)
    {
        dwTotalSize = size;
    }

    public string Address => ByteCopy.GetString(Data, dwAddressOffset, dwAddressSize);
}
