namespace AgentClient.Core.Enums;

/// <summary>
/// Alle Funktionen des Arbeitsplatzes, die per Shortcut 
/// aufgerufen werden können müssen hier stehen.
/// </summary>
/// <remarks>
/// newDialer und integration_reserved wurden von der Benutzeroberfläche gestrichen,
/// behalten aber die Nummer
/// </remarks>
public enum ShortCutFunction
{
    /// <summary>
    /// for functionless buttons
    /// </summary>
    ShowFunctions = 0,
    /// <summary>
    /// Numbers are stored as shortcut keys; 9 is left unused and must not be reused.
    /// </summary>
    AcdReady = 1,
    AcdBreak = 2,
    AcdAddRework = 3,
    AcdPutOnhold = 4,
    AcdBack = 5,
    AcdMute = 6,
    AcdHangup = 7,
    AcdDial = 8,
    AcdPhonebook = 10,
    AcdRedialList = 11,
    AcdCallList = 12,
    AcdCallMarkedText = 13,
    AcdPopUpClient = 14,
    AcdPickCall = 15,
    AcceptCallTapi = 16,
    MiniMaxiView = 17,
    /// <summary>
    /// Add new functions below 100 without renumbering, since saved shortcuts point to these
    /// numbers.
    /// </summary>
    SetCallReason = 18, 

    // Für den Administrator, gehört in die Datei AgentAdmin.DataObjects, wegen allgemeiner Nutzung hier und 
    // da der Übersichtlichkeit div. Spezielle Benutzertaste hier Verwaltet wird...
 
    AcdLogOut = 100
}
