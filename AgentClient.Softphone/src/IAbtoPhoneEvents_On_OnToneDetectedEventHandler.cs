/*
 * Delegate for a tone-detected event, with the tone string marshaled as a BSTR and the connection
 * and line ids passed as ints.
 */
namespace AgentClient.Softphone
{

    using System.Runtime.InteropServices;
    using AgentClient.Softphone;

public delegate void _IAbtoPhoneEvents_OnToneDetectedEventHandler(ToneType type, [MarshalAs(UnmanagedType.BStr)] string ToneStr, int ConnectionId, int LineId);
}
