namespace AgentClient.Core.Snom.SnomPhone
{
    /// <summary>
    /// Enumeration, die fuer Events benoetigt werden.
    /// </summary>
    /// <remarks>
    /// Die einzelnen Parameter helfen ein bestimmtes Event zu caracterisieren.
    /// </remarks>
    public enum SnomEventType
    {
        /// <summary>
        /// Members are implicitly numbered; add new ones only at the end so stored or compared
        /// values keep their meaning.
        /// </summary>
        DndOn,
        DndOff,
        CallForwardingOn,
        CallForwardingOff,
        IncomingCall,
        OutgoingCall,
        SetupFinished,
        Offhook,
        Onhook,
        MissedCall,
        RegistrationFailed,
        Connected,
        Disconnected,
        Logon,
        LogOff,
        HoldCall,
        UnholdCall,
        TransferCall,
        BlindTransfer,
        AttendedTransfer,
        ReceivedAttendedTransfer
    }
}
