/*
 * Maps dialer results to localized captions from the Captions resources: one method labels a
 * ToGoState, the other translates the server's internal result strings. The string translator has
 * two forms; the one-argument form calls the out form and returns an empty string for an unknown
 * code, while the out form hands back the raw input in that case so callers can still show it.
 */
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;

namespace AgentClient.Core.Dialer
{
    /// <summary>
    /// Gibt einen lokalisierten Status zurück
    /// </summary>
    public static class DialerResultView
    {
        /// <summary>
        /// Gibt einen Lokalisierten Status zurück
        /// </summary>
        /// <param name="state">Ein <see cref="ToGoState"/> das den Status beschreibt</param>
        /// <returns>Eine lokalisierte Statusbezeichnung</returns>
        public static string GetToGoStateDescription(ToGoState state)
        {
            switch (state)
            {
                case ToGoState.InUse:
                    return Captions.Aktuell_in_Bearbeitung;

                case ToGoState.FollowUp:
                    return Captions.Wiedervorlage_Termin;

                case ToGoState.ConnectFax:
                    return Captions.Faxgerät_erkannt;

                case ToGoState.ConnectVoiceBox:
                    return Captions.Anrufbeantworter_erkannt;

                case ToGoState.NoConnectBusy:
                    return Captions.LineBusy;

                case ToGoState.NoConnectNoAnswer:
                    return Captions.Keine_Antwort;

                case ToGoState.NoConnectOther:
                    return Captions.ISDN_Anderer_Grund;

                case ToGoState.NoConnectDropped:
                    return Captions.Lost;

                case ToGoState.NoConnectInvalidNumber:
                    return Captions.Ungültige_Nummer;

                case ToGoState.DisplayedOnly:
                    return Captions.Datensatz_angezeigt;

                case ToGoState.New:
                    return Captions.Neuer_Datensatz;

                // Any state without a case here yields an empty string rather than an exception,
                // so callers must treat empty as no label.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Ruft die Übersetzung für ein internes POC-Ergebnis ab
        /// </summary>
        /// <param name="result">Poc-Ergebnis</param>
        /// <returns>Ein <see cref="string"/> mit dem übersetzten Wert oder eine leere Zeichenfolge, wenn keine Übersetzung existiert.</returns>
        public static string TranslateInternResult(string result)
        {
            // Discards the raw fallback, so an unknown code gives string.Empty; known codes such
            // as telviTix_Connect also give empty because their caption is empty.
            string translationResult;
            return TranslateInternResult(result, out translationResult) ? translationResult : string.Empty;
        }

        /// <summary>
        /// Ruft die Ergebnis-Nummer für interne POC-Ergebnis
        /// </summary>
        /// <param name="result">Poc-Ergebnis</param>
        /// <param name="translated">Ausgabe mit den übersetzten Wert</param>
        /// <returns>Flag ob der Wert mit übersetzung aufgetreten ist</returns>
        public static bool TranslateInternResult(string result, out string translated)
        {
            // Trimmed before matching so padded codes still hit a case; string switch matching is
            // ordinal and case-sensitive, so "telviTix_connect_fax" falls through to default. A
            // null result throws here.
            switch (result.Trim())
            {
                // A plain connect counts as known but has no caption, so it returns true with
                // empty text; in the one-argument overload this looks the same as an unknown code.
                case "telviTix_Connect":
                    translated = string.Empty;
                    return true;
                case "telviTix_Connect_Fax":
                    translated = Captions.Faxgerät_erkannt;
                    return true;
                case "telviTix_Connect_VoiceBox":
                    translated = Captions.Anrufbeantworter_erkannt;
                    return true;
                case "telviTix_Connect_WrongNumber":
                    translated = Captions.Falsche_Nummer;
                    return true;
                // The Max variants share the caption of their base result, e.g.
                // telviTix_NoConnect_MaxBusy and telviTix_NoConnect_Busy both give LineBusy.
                case "telviTix_NoConnect_Busy":
                case "telviTix_NoConnect_MaxBusy":
                    translated = Captions.LineBusy;
                    return true;
                case "telviTix_NoConnect_NoAnswer":
                case "telviTix_NoConnect_MaxNoAnswer":
                    translated = Captions.Keine_Antwort;
                    return true;
                case "telviTix_NoConnect_Other":
                case "telviTix_NoConnect_MaxOther":
                    translated = Captions.ISDN_Anderer_Grund;
                    return true;
                case "telviTix_Connect_dropped":
                    translated = Captions.Lost;
                    return true;
                case "telviTix_NoConnect_InvalidNumber":
                    translated = Captions.Ungültige_Nummer;
                    return true;
                case "telviTix_NoConnect_BlackList":
                    translated = Captions.Rufnummer_auf_Blacklist;
                    return true;
                case "telviTix_Connect_Interrupt":
                    translated = Captions.Nachbearbeitung_abgelaufen;
                    return true;
                case "telviTix_MaxTime":
                    translated = Captions.Maximale_Zeit_für_Datensatz_erreicht;
                    return true;
                case "telviTix_DisplayedOnly":
                    translated = Captions.Datensatz_angezeigt;
                    return true;
                // Unknown codes return false and echo the original, untrimmed input, e.g. " foo "
                // comes back with its spaces.
                default:
                    translated = result;
                    return false;
            }
        }
    }

}
