/*
 * Delegate for an unsubscribe status event, passing a subscription id, a status code and a BSTR
 * message.
 */
namespace AgentClient.Softphone
{

    using System.Runtime.InteropServices;

public delegate void _IAbtoPhoneEvents_OnUnSubscribeStatusEventHandler(int subscriptionId, int statusCode, [MarshalAs(UnmanagedType.BStr)] string statusMsg);
}
