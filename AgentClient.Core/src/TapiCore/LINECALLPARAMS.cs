using System.Reflection;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// LINECALLPARAMS: parameters for making or transferring a call. Store writes the target address
/// and the caller number to show (the calling party id) into the variable part behind the fields.
/// </summary>
public class LINECALLPARAMS : TapiStruct
{
    public int dwTotalSize, dwBearerMode, dwMinRate, dwMaxRate, dwMediaMode;
    public LINECALLPARAMFLAGS dwCallParamFlags;
    public int dwAddressMode, dwAddressID;
    [Array(4)] public int[] dialParams;
    public int dwOrigAddressSize, dwOrigAddressOffset, dwDisplayableAddressSize, dwDisplayableAddressOffset;
    public int dwCalledPartySize, dwCalledPartyOffset, dwCommentSize, dwCommentOffset;
    public int dwUserUserInfoSize, dwUserUserInfoOffset, dwHighLevelCompSize, dwHighLevelCompOffset;
    public int dwLowLevelCompSize, dwLowLevelCompOffset, dwDevSpecificSize, dwDevSpecificOffset;
    public int dwPredictiveAutoTransferStates, dwTargetAddressSize, dwTargetAddressOffset;
    public int dwSendingFlowspecSize, dwSendingFlowspecOffset, dwReceivingFlowspecSize, dwReceivingFlowspecOffset;
    public int dwDeviceClassSize, dwDeviceClassOffset, dwDeviceConfigSize, dwDeviceConfigOffset;
    public int dwCallDataSize, dwCallDataOffset, dwNoAnswerTimeout, dwCallingPartyIDSize, dwCallingPartyIDOffset;

    [Internal] public string TargetAddress;
    [Internal] public string FakedCallerNumber;

    public LINECALLPARAMS(int size)
        : base(size)
    {
        dwTotalSize = size;
    }

    public override void Store()
    {
        int offset = ByteCopy.StructToByteArray(this, Data, BindingFlags.Instance | BindingFlags.Public);
        dwTargetAddressOffset = offset;
        dwTargetAddressSize = ByteCopy.PutString(Data, offset, TargetAddress);
        dwCallingPartyIDOffset = offset + dwTargetAddressSize;
        dwCallingPartyIDSize = ByteCopy.PutString(Data, dwCallingPartyIDOffset, FakedCallerNumber);
        base.Store();
    }
}
