using System;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// LINECALLINFO: the information about a call, as far as the client reads it. Caller and called
/// party stand in the variable part behind the fields.
/// </summary>
public class LINECALLINFO : TapiStruct
{
    public int dwTotalSize, dwNeededSize, dwUsedSize;
    public IntPtr hLine;
    public int dwLineDeviceID, dwAddressID, dwBearerMode, dwRate, dwMediaMode, dwAppSpecific;
    public int dwCallID, dwRelatedCallID, dwCallParamFlags, dwCallStates, dwMonitorDigitModes, dwMonitorMediaModes;
    [Array(4)] public int[] dialParams;
    public LINECALLORIGIN dwOrigin;
    public int dwReason, dwCompletionID, dwNumOwners, dwNumMonitors, dwCountryCode, dwTrunk;
    public int dwCallerIDFlags, dwCallerIDSize, dwCallerIDOffset, dwCallerIDNameSize, dwCallerIDNameOffset;
    public int dwCalledIDFlags, dwCalledIDSize, dwCalledIDOffset, dwCalledIDNameSize, dwCalledIDNameOffset;

    public LINECALLINFO(int size)
        : base(size)
    {
        dwTotalSize = size;
    }

    public string CallerID => ByteCopy.GetString(Data, dwCallerIDOffset, dwCallerIDSize);

    public string CallerIDName => ByteCopy.GetString(Data, dwCallerIDNameOffset, dwCallerIDNameSize);

    public string CalledID => ByteCopy.GetString(Data, dwCalledIDOffset, dwCalledIDSize);

    public string CalledIDName => ByteCopy.GetString(Data, dwCalledIDNameOffset, dwCalledIDNameSize);
}
