using System;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// LINEMESSAGE: a message TAPI hands the application about a line (hDevice is the line handle) or a
/// call (hDevice is the call handle); the parameters depend on dwMessageID.
/// </summary>
public struct Linemessage
{
    public IntPtr hDevice;
    public LINEMESSAGES dwMessageID;
    public IntPtr dwCallbackInstance;
    public IntPtr dwParam1;
    public IntPtr dwParam2;
    public IntPtr dwParam3;
}
