/*
 * Delegate for a text-message-sent status event, with the strings marshaled as BSTR and the
 * success passed as an int.
 */
namespace AgentClient.Softphone
{

    using System.Runtime.InteropServices;

public delegate void _IAbtoPhoneEvents_OnTextMessageSentStatusEventHandler([MarshalAs(UnmanagedType.BStr)] string address, [MarshalAs(UnmanagedType.BStr)] string reason, int bSuccess);
}
