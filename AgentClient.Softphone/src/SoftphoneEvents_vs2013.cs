/*
 * Declares the tone-type flags and the delegate signatures named after events of the abtoPhone COM
 * interface _IAbtoPhoneEvents. Text parameters are marshaled as COM BSTR strings, while line,
 * connection, subscription and status values arrive as plain ints. Several events have a variant
 * with the suffix 2 that carries an extra id alongside the same data.
 */
using System;
using System.Runtime.InteropServices;

namespace AgentClient.Softphone
{
	/// <summary>
	/// Each value is a distinct power of two, so tone types combine with bitwise OR. Example:
	/// eToneDtmf | eToneSIT gives 5, and testing 5 &amp; eToneSIT being non-zero shows SIT is
	/// included.
	/// </summary>
	[Flags]
	public enum ToneType
	{
		eToneDtmf = 1,
		eToneBaudot = 2,
		eToneSIT = 4,
		eToneMF = 8,
		eToneEnergy = 16
	}

	public delegate void _IAbtoPhoneEvents_OnBaudotFinishedEventHandler([MarshalAs(UnmanagedType.BStr)] string Msg, int LineId);

	public delegate void _IAbtoPhoneEvents_OnBaudotToneReceivedEventHandler(int Tone, int ConnectionId, int LineId);

	public delegate void _IAbtoPhoneEvents_OnClearedCallEventHandler([MarshalAs(UnmanagedType.BStr)] string Msg, int status, int lineId);

	public delegate void _IAbtoPhoneEvents_OnClearedConnectionEventHandler(int connectionId, int lineId);

	public delegate void _IAbtoPhoneEvents_OnDetectedAnswerTimeEventHandler(int TimeSpanMs, int ConnectionId);

	/// <summary>
	/// Same parameter shape, address then line id, as SoftphoneEngine's OnEstablishedCall and
	/// OnIncomingCall overrides.
	/// </summary>
	public delegate void _IAbtoPhoneEvents_OnEstablishedCallEventHandler([MarshalAs(UnmanagedType.BStr)] string adress, int lineId);

	public delegate void _IAbtoPhoneEvents_OnEstablishedConnectionEventHandler([MarshalAs(UnmanagedType.BStr)] string addrFrom, [MarshalAs(UnmanagedType.BStr)] string addrTo, int connectionId, int lineId);

	/// <summary>
	/// The held state arrives as an int, not a bool.
	/// </summary>
	public delegate void _IAbtoPhoneEvents_OnHoldCallEventHandler(int LineId, int isHeld);

	public delegate void _IAbtoPhoneEvents_OnIncomingCallEventHandler([MarshalAs(UnmanagedType.BStr)] string adress, int lineId);

	public delegate void _IAbtoPhoneEvents_OnInitializedEventHandler([MarshalAs(UnmanagedType.BStr)] string Msg);

	public delegate void _IAbtoPhoneEvents_OnLineSwichedEventHandler(int lineId);

	public delegate void _IAbtoPhoneEvents_OnPhoneNotifyEventHandler([MarshalAs(UnmanagedType.BStr)] string message);

	/// <summary>
	/// Like OnPlayFinished, but also carries the line id of the playback that finished.
	/// </summary>
	public delegate void _IAbtoPhoneEvents_OnPlayFinished2EventHandler([MarshalAs(UnmanagedType.BStr)] string Msg, int LineId);

	public delegate void _IAbtoPhoneEvents_OnPlayFinishedEventHandler([MarshalAs(UnmanagedType.BStr)] string Msg);

	public delegate void _IAbtoPhoneEvents_OnReceivedRequestInfoEventHandler(int ConnectionId, int LineId, [MarshalAs(UnmanagedType.BStr)] string contentType, [MarshalAs(UnmanagedType.BStr)] string body);

	public delegate void _IAbtoPhoneEvents_OnReceivedSipNotifyMsgEventHandler([MarshalAs(UnmanagedType.BStr)] string SipNotifyMsgStr);

	public delegate void _IAbtoPhoneEvents_OnRecordFinishedEventHandler([MarshalAs(UnmanagedType.BStr)] string message);

	public delegate void _IAbtoPhoneEvents_OnRegisteredEventHandler([MarshalAs(UnmanagedType.BStr)] string Msg);

	/// <summary>
	/// Like OnRemoteAlerting, with the line id added after the connection id.
	/// </summary>
	public delegate void _IAbtoPhoneEvents_OnRemoteAlerting2EventHandler(int ConnectionId, int LineId, int responseCode, [MarshalAs(UnmanagedType.BStr)] string reasonMsg);

	public delegate void _IAbtoPhoneEvents_OnRemoteAlertingEventHandler(int connectionId, int responseCode, [MarshalAs(UnmanagedType.BStr)] string reasonMsg);

	public delegate void _IAbtoPhoneEvents_OnSubscribeStatusEventHandler(int subscriptionId, int statusCode, [MarshalAs(UnmanagedType.BStr)] string statusMsg);

	public delegate void _IAbtoPhoneEvents_OnSubscriptionNotifyEventHandler(int subscriptionId, [MarshalAs(UnmanagedType.BStr)] string StateStr, [MarshalAs(UnmanagedType.BStr)] string NotifyStr);

	public delegate void _IAbtoPhoneEvents_OnSubscriptionRequestEventHandler([MarshalAs(UnmanagedType.BStr)] string fromUri, [MarshalAs(UnmanagedType.BStr)] string eventStr);

	public delegate void _IAbtoPhoneEvents_OnSubscriptionTerminatedEventHandler([MarshalAs(UnmanagedType.BStr)] string fromUri);

	public delegate void _IAbtoPhoneEvents_OnTextMessageReceivedEventHandler([MarshalAs(UnmanagedType.BStr)] string from, [MarshalAs(UnmanagedType.BStr)] string message);
}
