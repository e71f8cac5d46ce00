/*
 * Wraps a native subscription handle so the softphone can start and stop subscriptions and publish
 * its own presence through SIPVoIPSDK.dll. The constructor stores the handle, and each public
 * method passes that handle with its own arguments to the matching native export; no other state
 * is kept. Subscribe methods return the integer id that the native call writes back, and the
 * matching UnSubscribe method later expects that id.
 */
using System;
using System.Runtime.InteropServices;

namespace AgentClient.Softphone {
public class CSubscriptions
{
	/// <summary>
	/// This is a relative path. The library is loaded on the first call to any import below, so a
	/// missing file shows up then as a DllNotFoundException, not when the object is constructed.
	/// </summary>
	private const string PRIVATEDLL = "voipsip\\SIPVoIPSDK.dll";

	/// <summary>
	/// The marshaler turns each string into a BSTR for the length of the call. The new id comes
	/// back through the ref parameter, not as a return value.
	/// </summary>
	[DllImport(PRIVATEDLL, EntryPoint = "subscr_SubscribeBLF", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	private static extern void subscr_SubscribeBLF(
		System.IntPtr subscrPtr,
		[MarshalAs(UnmanagedType.BStr)]
        string sipUri,
		ref int subscriptionId);

	[DllImport(PRIVATEDLL, EntryPoint = "subscr_SubscribePresence", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	private static extern void subscr_SubscribePresence(
		System.IntPtr subscrPtr,
		[MarshalAs(UnmanagedType.BStr)]
        string sipUri,
		ref int subscriptionId);

	/// <summary>
	/// This takes the same handle that the other imports call subscrPtr. The parameter name differs
	/// only here and in the custom event import.
	/// </summary>
	[DllImport(PRIVATEDLL, EntryPoint = "subscr_SubscribeMessageSummary", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	private static extern void subscr_SubscribeMessageSummary(
		System.IntPtr cfgPtr,
		ref int subscriptionId);

	[DllImport(PRIVATEDLL, EntryPoint = "subscr_SubscribeCustomEvent", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	private static extern void subscr_SubscribeCustomEvent(
		System.IntPtr cfgPtr,
		[MarshalAs(UnmanagedType.BStr)]
        string eventName,
        [MarshalAs(UnmanagedType.BStr)]
        string mimeSubType,
        [MarshalAs(UnmanagedType.BStr)]
        string sipUri,
		ref int subscriptionId);

	[DllImport(PRIVATEDLL, EntryPoint = "subscr_UnSubscribeBLF", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	private static extern void subscr_UnSubscribeBLF(
		System.IntPtr subscrPtr,
		int subscriptionId);

	[DllImport(PRIVATEDLL, EntryPoint = "subscr_UnSubscribePresence", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	private static extern void subscr_UnSubscribePresence(
		System.IntPtr subscrPtr,
		int subscriptionId);

	[DllImport(PRIVATEDLL, EntryPoint = "subscr_UnSubscribeMessageSummary", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	private static extern void subscr_UnSubscribeMessageSummary(
		System.IntPtr subscrPtr,
		int subscriptionId);

	[DllImport(PRIVATEDLL, EntryPoint = "subscr_UnSubscribeCustomEvent", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	private static extern void subscr_UnSubscribeCustomEvent(
		System.IntPtr subscrPtr,
		int subscriptionId);

	[DllImport(PRIVATEDLL, EntryPoint = "subscr_NotifyPresence", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
	private static extern void subscr_NotifyPresence(
		System.IntPtr subscrPtr,
		int open,
		[MarshalAs(UnmanagedType.BStr)]
		string status);

        /// <summary>
        /// The caller supplies this handle, and this class never replaces or releases it. It must
        /// therefore stay valid for as long as this object is used.
        /// </summary>
        private System.IntPtr m_subscrPtr;

        public
        CSubscriptions(
            IntPtr subscrPtr)
        {
            this.m_subscrPtr = subscrPtr;
        }

        public int
        SubscribeBLF(
            string sipUri)
        {
            // The id starts at 0, so the method returns 0 if the native call leaves the ref value
            // untouched.
            int subscrId = 0;
            subscr_SubscribeBLF(this.m_subscrPtr,sipUri,ref subscrId);
            return subscrId;
        }

        public int
        SubscribePresence(
            string sipUri)
        {
            int subscrId = 0;
            subscr_SubscribePresence(this.m_subscrPtr, sipUri, ref subscrId);
            return subscrId;
        }

        public int
        SubscribeMessageSummary()
        {
            int subscrId = 0;
            subscr_SubscribeMessageSummary(this.m_subscrPtr, ref subscrId);
            return subscrId;
        }

        /// <summary>
        /// This follows the same pattern as SubscribeBLF. The event name and MIME subtype are
        /// passed as BSTRs ahead of the target URI.
        /// </summary>
        public int
        SubscribeCustomEvent(
            string eventName,
            string mimeSubType,
            string sipUri)
        {
            int subscrId = 0;
            subscr_SubscribeCustomEvent(
                this.m_subscrPtr,
                eventName,
                mimeSubType,
                sipUri,
                ref subscrId);
            return subscrId;
        }

        /// <summary>
        /// Pass an id returned by SubscribeBLF. Nothing here checks which Subscribe method produced
        /// an id, so an id from another kind of subscription is forwarded unchanged.
        /// </summary>
        public void
        UnSubscribeBLF(
            int subscriptionId)
        {
            subscr_UnSubscribeBLF(
                this.m_subscrPtr,
                subscriptionId);
        }

        public void
        UnSubscribePresence(
            int subscriptionId)
        {
            subscr_UnSubscribePresence(
                this.m_subscrPtr,
                subscriptionId);
        }

        public void
        UnSubscribeMessageSummary(
            int subscriptionId)
        {
            subscr_UnSubscribeMessageSummary(
                this.m_subscrPtr,
                subscriptionId);
        }
		
		public void
        UnSubscribeCustomEvent(
            int subscriptionId)
        {
            subscr_UnSubscribeCustomEvent(
                this.m_subscrPtr,
                subscriptionId);
        }

        /// <summary>
        /// This publishes this client's own presence and starts no subscription. The open flag goes
        /// through as a plain int, and status as a BSTR, both unchanged.
        /// </summary>
        public void
        NotifyPresence(
            int open,
            string status)
        {
            subscr_NotifyPresence(
                this.m_subscrPtr,
                open,
                status);
        }
}
}
