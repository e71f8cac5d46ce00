/*
 * Delegate for an unregistration event, carrying one message string marshaled as a BSTR.
 */
namespace AgentClient.Softphone
{

    using System.Runtime.InteropServices;

public delegate void _IAbtoPhoneEvents_OnUnRegisteredEventHandler([MarshalAs(UnmanagedType.BStr)] string Msg);
}
