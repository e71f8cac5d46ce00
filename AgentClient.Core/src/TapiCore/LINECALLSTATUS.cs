namespace AgentClient.Core.TapiCore;

/// <summary>
/// LINECALLSTATUS: state, privilege and available features of a call.
/// </summary>
public class LINECALLSTATUS : TapiStruct
{
    public int dwTotalSize, dwNeededSize, dwUsedSize;
    public LINECALLSTATE dwCallState;
    public int dwCallStateMode;
    public LINECALLPRIVILEGE dwCallPrivilege;
    public LINECALLFEATURE dwCallFeatures;
    public int dwDevSpecificSize, dwDevSpecificOffset;
    public LINECALLFEATURE2 dwCallFeatures2;
    [Array(8)] public short[] tStateEntryTime;

    public LINECALLSTATUS(int size)
        : base(size)
    {
        dwTotalSize = size;
    }
}
