namespace AgentClient.Core.TapiCore;

/// <summary>
/// LINEDEVCAPS: the capabilities of a line device, as far as the client reads them. Provider
/// information and line name stand in the variable part behind the fields.
/// </summary>
public class Linedevcaps : TapiStruct
{
    public int dwTotalSize, dwNeededSize, dwUsedSize;
    public int dwProviderInfoSize, dwProviderInfoOffset, dwSwitchInfoSize, dwSwitchInfoOffset;
    public int dwPermanentLineID;
    public int dwLineNameSize, dwLineNameOffset, dwStringFormat, dwAddressModes, dwNumAddresses;
    public LINEBEARERMODE dwBearerModes;
    public int dwMaxRate, dwMediaModes;
    public int dwGenerateToneModes, dwGenerateToneMaxNumFreq, dwGenerateDigitModes, dwMonitorToneMaxNumFreq;
    public int dwMonitorToneMaxNumEntries, dwMonitorDigitModes, dwGatherDigitsMinTimeout, dwGatherDigitsMaxTimeout;
    public int dwMedCtlDigitMaxListSize, dwMedCtlMediaMaxListSize, dwMedCtlToneMaxListSize, dwMedCtlCallStateMaxListSize;
    public int dwDevCapFlags, dwMaxNumActiveCalls, dwAnswerMode, dwRingModes, dwLineStates;
    public int dwUUIAcceptSize, dwUUIAnswerSize, dwUUIMakeCallSize, dwUUIDropSize, dwUUISendUserUserInfoSize, dwUUICallInfoSize;
    [Array(12)] public int[] dialParams;
    public int dwNumTerminals, dwTerminalCapsSize, dwTerminalCapsOffset, dwTerminalTextEntrySize, dwTerminalTextSize, dwTerminalTextOffset;
    public int dwDevSpecificSize, dwDevSpecificOffset;
    public LINEFEATURE dwLineFeatures;

    public Linedevcaps(int size)
        : base(size)
    {
        dwTotalSize = size;
    }

    public string ProviderInfo => ByteCopy.GetString(Data, dwProviderInfoOffset, dwProviderInfoSize);

    public string LineName => ByteCopy.GetString(Data, dwLineNameOffset, dwLineNameSize);
}
