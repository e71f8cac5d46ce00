namespace AgentClient.Core.Resources {
    public partial class Captions {

        public static string Verbindungszeit {
            get {
                return ResourceManager.GetString("Verbindungszeit", resourceCulture);
            }
        }
        
        public static string Verbleibende_Zeit {
            get {
                return ResourceManager.GetString("Verbleibende_Zeit", resourceCulture);
            }
        }
        
        public static string Verbunden {
            get {
                return ResourceManager.GetString("Verbunden", resourceCulture);
            }
        }
        
        public static string Verbunden_Doppelpunkt {
            get {
                return ResourceManager.GetString("Verbunden_Doppelpunkt", resourceCulture);
            }
        }
        
        public static string Verhältnis {
            get {
                return ResourceManager.GetString("Verhältnis", resourceCulture);
            }
        }
        
        public static string Verknüpfte_Funktion {
            get {
                return ResourceManager.GetString("Verknüpfte_Funktion", resourceCulture);
            }
        }
        
        public static string Verlängern {
            get {
                return ResourceManager.GetString("Verlängern", resourceCulture);
            }
        }
        
        public static string Verlauf {
            get {
                return ResourceManager.GetString("Verlauf", resourceCulture);
            }
        }
        
        public static string Verlauf_ausblenden {
            get {
                return ResourceManager.GetString("Verlauf_ausblenden", resourceCulture);
            }
        }
        
        public static string Verlauf_einblenden {
            get {
                return ResourceManager.GetString("Verlauf_einblenden", resourceCulture);
            }
        }
        
        public static string Vermitteln {
            get {
                return ResourceManager.GetString("Vermitteln", resourceCulture);
            }
        }
        
        public static string Vermittlungsvers_Anz {
            get {
                return ResourceManager.GetString("Vermittlungsvers_Anz", resourceCulture);
            }
        }
        
        public static string Versendet {
            get {
                return ResourceManager.GetString("Versendet", resourceCulture);
            }
        }
        
        public static string Versuch_fehlgeschlagen {
            get {
                return ResourceManager.GetString("Versuch_fehlgeschlagen", resourceCulture);
            }
        }
        
        public static string VeteransDay {
            get {
                return ResourceManager.GetString("VeteransDay", resourceCulture);
            }
        }
        
        public static string VictoryInEuropeDay {
            get {
                return ResourceManager.GetString("VictoryInEuropeDay", resourceCulture);
            }
        }
        
        public static string VIP {
            get {
                return ResourceManager.GetString("VIP", resourceCulture);
            }
        }
        
        public static string Voice_Eingang {
            get {
                return ResourceManager.GetString("Voice_Eingang", resourceCulture);
            }
        }
        
        public static string Voice_ID {
            get {
                return ResourceManager.GetString("Voice_ID", resourceCulture);
            }
        }
        
        public static string Voip_connection_is_established {
            get {
                return ResourceManager.GetString("Voip_connection_is_established", resourceCulture);
            }
        }
        
        public static string Voip_Connectivity {
            get {
                return ResourceManager.GetString("Voip_Connectivity", resourceCulture);
            }
        }
        
        public static string VoIP_Einstellungen_werden_überprüft___ {
            get {
                return ResourceManager.GetString("VoIP_Einstellungen_werden_überprüft...", resourceCulture);
            }
        }
        
        public static string VOIP_RECONNECT_BODY {
            get {
                return ResourceManager.GetString("VOIP_RECONNECT_BODY", resourceCulture);
            }
        }
        
        public static string VOIP_RECONNECT_BUTTON {
            get {
                return ResourceManager.GetString("VOIP_RECONNECT_BUTTON", resourceCulture);
            }
        }
        
        public static string VOIP_RECONNECT_FAILED_BODY {
            get {
                return ResourceManager.GetString("VOIP_RECONNECT_FAILED_BODY", resourceCulture);
            }
        }
        
        public static string VOIP_RECONNECT_FAILED_OPTIONS_FOUR {
            get {
                return ResourceManager.GetString("VOIP_RECONNECT_FAILED_OPTIONS_FOUR", resourceCulture);
            }
        }
        
        public static string VOIP_RECONNECT_FAILED_OPTIONS_ONE {
            get {
                return ResourceManager.GetString("VOIP_RECONNECT_FAILED_OPTIONS_ONE", resourceCulture);
            }
        }
        
        public static string VOIP_RECONNECT_FAILED_OPTIONS_THREE {
            get {
                return ResourceManager.GetString("VOIP_RECONNECT_FAILED_OPTIONS_THREE", resourceCulture);
            }
        }
        
        public static string VOIP_RECONNECT_FAILED_OPTIONS_TITLE {
            get {
                return ResourceManager.GetString("VOIP_RECONNECT_FAILED_OPTIONS_TITLE", resourceCulture);
            }
        }
        
        public static string VOIP_RECONNECT_FAILED_OPTIONS_TWO {
            get {
                return ResourceManager.GetString("VOIP_RECONNECT_FAILED_OPTIONS_TWO", resourceCulture);
            }
        }
        
        public static string VOIP_RECONNECT_FAILED_TITLE {
            get {
                return ResourceManager.GetString("VOIP_RECONNECT_FAILED_TITLE", resourceCulture);
            }
        }
        
        public static string VOIP_RECONNECT_TITLE {
            get {
                return ResourceManager.GetString("VOIP_RECONNECT_TITLE", resourceCulture);
            }
        }
        
        public static string VoIP_Self_Check {
            get {
                return ResourceManager.GetString("VoIP_Self_Check", resourceCulture);
            }
        }
        
        public static string VOIP_SELFCHECK_TESTCALL_ERROR {
            get {
                return ResourceManager.GetString("VOIP_SELFCHECK_TESTCALL_ERROR", resourceCulture);
            }
        }
        
        public static string VOIP_SELFCHECK_TESTCALL_HANGUP {
            get {
                return ResourceManager.GetString("VOIP_SELFCHECK_TESTCALL_HANGUP", resourceCulture);
            }
        }
        
        public static string VOIP_SELFCHECK_TESTCALL_SHORT_IS_RUNNING {
            get {
                return ResourceManager.GetString("VOIP_SELFCHECK_TESTCALL_SHORT_IS_RUNNING", resourceCulture);
            }
        }
        
        public static string VOIP_SELFCHECK_TESTCALL_START {
            get {
                return ResourceManager.GetString("VOIP_SELFCHECK_TESTCALL_START", resourceCulture);
            }
        }
        
        public static string VOIP_SELFCHECK_TESTCALL_VOICE_FEEDBACK {
            get {
                return ResourceManager.GetString("VOIP_SELFCHECK_TESTCALL_VOICE_FEEDBACK", resourceCulture);
            }
        }
        
        public static string VOIP_SELFCHECK_TESTCALL_VOICE_REQUEST {
            get {
                return ResourceManager.GetString("VOIP_SELFCHECK_TESTCALL_VOICE_REQUEST", resourceCulture);
            }
        }
        
        public static string VoIP_Verbindung_getrennt {
            get {
                return ResourceManager.GetString("VoIP-Verbindung_getrennt", resourceCulture);
            }
        }
        
        public static string VoIP_Verbindung_wird_hergestellt {
            get {
                return ResourceManager.GetString("VoIP-Verbindung_wird_hergestellt", resourceCulture);
            }
        }
        
        public static string Vollständig {
            get {
                return ResourceManager.GetString("Vollständig", resourceCulture);
            }
        }
        
        public static string Von {
            get {
                return ResourceManager.GetString("Von", resourceCulture);
            }
        }
        
        public static string Vor {
            get {
                return ResourceManager.GetString("Vor", resourceCulture);
            }
        }
        
        public static string vorbereitet {
            get {
                return ResourceManager.GetString("vorbereitet", resourceCulture);
            }
        }
        
        public static string vordefinierte_Werte {
            get {
                return ResourceManager.GetString("vordefinierte_Werte", resourceCulture);
            }
        }
        
        public static string Vorgang {
            get {
                return ResourceManager.GetString("Vorgang", resourceCulture);
            }
        }
        
        public static string Vorgang_nicht_möglich {
            get {
                return ResourceManager.GetString("Vorgang_nicht_möglich", resourceCulture);
            }
        }
        
        public static string Vorgang_wird_verarbeitet {
            get {
                return ResourceManager.GetString("Vorgang_wird_verarbeitet", resourceCulture);
            }
        }
        
        public static string Vorgangsbearbeitung {
            get {
                return ResourceManager.GetString("Vorgangsbearbeitung", resourceCulture);
            }
        }
        
        public static string Vorgangsbearbeitung_anfordern {
            get {
                return ResourceManager.GetString("Vorgangsbearbeitung_anfordern", resourceCulture);
            }
        }
        
        public static string Vorgangsnr_ {
            get {
                return ResourceManager.GetString("Vorgangsnr_", resourceCulture);
            }
        }
        
        public static string Vorlage {
            get {
                return ResourceManager.GetString("Vorlage", resourceCulture);
            }
        }
        
        public static string Vorlage_geladen_um_0_ {
            get {
                return ResourceManager.GetString("Vorlage_geladen_um_0_", resourceCulture);
            }
        }
        
        public static string Vorlage_neu_laden {
            get {
                return ResourceManager.GetString("Vorlage_neu_laden", resourceCulture);
            }
        }
        
        public static string Vorschau {
            get {
                return ResourceManager.GetString("Vorschau", resourceCulture);
            }
        }
        
        public static string Wählen {
            get {
                return ResourceManager.GetString("Wählen", resourceCulture);
            }
        }
        
        public static string Wählen_Sie_eine_Non_Voice_Gruppe_zum_Erstellen_einer_neuen_E_Mail_aus {
            get {
                return ResourceManager.GetString("Wählen_Sie_eine_Non_Voice_Gruppe_zum_Erstellen_einer_neuen_E_Mail_aus", resourceCulture);
            }
        }
        
        public static string Wählen_Sie_maximal_0_Gruppen_aus {
            get {
                return ResourceManager.GetString("Wählen_Sie_maximal_0_Gruppen_aus", resourceCulture);
            }
        }
        
        public static string Wählen_Sie_mindestens_0_Gruppen__aus {
            get {
                return ResourceManager.GetString("Wählen_Sie_mindestens_0_Gruppen__aus", resourceCulture);
            }
        }
        
        public static string Wählen_Sie_mindestens_0_Gruppen_und_maximal_1_Gruppen_aus {
            get {
                return ResourceManager.GetString("Wählen_Sie_mindestens_0_Gruppen_und_maximal_1_Gruppen_aus", resourceCulture);
            }
        }
        
        public static string Wählverfahren {
            get {
                return ResourceManager.GetString("Wählverfahren", resourceCulture);
            }
        }
        
        public static string Wahlwiederholungsliste {
            get {
                return ResourceManager.GetString("Wahlwiederholungsliste", resourceCulture);
            }
        }
        
        public static string WaitingForData_0 {
            get {
                return ResourceManager.GetString("WaitingForData_0", resourceCulture);
            }
        }
        
        public static string wart_ {
            get {
                return ResourceManager.GetString("wart.", resourceCulture);
            }
        }
        
        public static string Wartefeld__0__1__Anrufer_in__2__Gruppen {
            get {
                return ResourceManager.GetString("Wartefeld__0__1__Anrufer_in__2__Gruppen", resourceCulture);
            }
        }
        
        public static string Wartefeld__0__1__Anrufer_in_1_Gruppe {
            get {
                return ResourceManager.GetString("Wartefeld__0__1__Anrufer_in_1_Gruppe", resourceCulture);
            }
        }
        
        public static string Wartefeld__0_1_Anrufer {
            get {
                return ResourceManager.GetString("Wartefeld__0_1_Anrufer", resourceCulture);
            }
        }
        
        public static string Wartefeld__0_leer {
            get {
                return ResourceManager.GetString("Wartefeld__0_leer", resourceCulture);
            }
        }
        
        public static string Wartefeld_anzeigen {
            get {
                return ResourceManager.GetString("Wartefeld_anzeigen", resourceCulture);
            }
        }
        
        public static string Wartende_Kontakte {
            get {
                return ResourceManager.GetString("Wartende_Kontakte", resourceCulture);
            }
        }
        
        public static string Warteplätze_Anz {
            get {
                return ResourceManager.GetString("Warteplätze_Anz", resourceCulture);
            }
        }
        
        public static string Wartet_auf_Konferenz {
            get {
                return ResourceManager.GetString("Wartet_auf_Konferenz", resourceCulture);
            }
        }
        
        public static string Wartezeit {
            get {
                return ResourceManager.GetString("Wartezeit", resourceCulture);
            }
        }
        
        public static string WashingtonBirthday {
            get {
                return ResourceManager.GetString("WashingtonBirthday", resourceCulture);
            }
        }
        
        public static string we_failed_to_send_packages_via_udp_or_cant_reach_the_stun_service {
            get {
                return ResourceManager.GetString("we_failed_to_send_packages_via_udp_or_cant_reach_the_stun_service", resourceCulture);
            }
        }
        
        public static string webaudio_run_failure {
            get {
                return ResourceManager.GetString("webaudio_run_failure", resourceCulture);
            }
        }
        
        public static string Webkalender {
            get {
                return ResourceManager.GetString("Webkalender", resourceCulture);
            }
        }
        
        public static string WebseiteAufrufen {
            get {
                return ResourceManager.GetString("WebseiteAufrufen", resourceCulture);
            }
        }
        
        public static string Webseitenaufruf {
            get {
                return ResourceManager.GetString("Webseitenaufruf", resourceCulture);
            }
        }
        
        public static string Wechsel_zw_Miniansicht_Maxiansicht {
            get {
                return ResourceManager.GetString("Wechsel_zw_Miniansicht_Maxiansicht", resourceCulture);
            }
        }
        
        public static string Wechseln {
            get {
                return ResourceManager.GetString("Wechseln", resourceCulture);
            }
        }
        
        public static string Weiterleiten {
            get {
                return ResourceManager.GetString("Weiterleiten", resourceCulture);
            }
        }
        
        public static string Weiterleiten_an {
            get {
                return ResourceManager.GetString("Weiterleiten_an", resourceCulture);
            }
        }
        
        public static string Weiterleitung {
            get {
                return ResourceManager.GetString("Weiterleitung", resourceCulture);
            }
        }
        
        public static string Weitervermittlung {
            get {
                return ResourceManager.GetString("Weitervermittlung", resourceCulture);
            }
        }
        
        public static string Wenn_Sie_den_Client_jetzt_beenden_können_keine_Einstellungen_gespeichert_werden {
            get {
                return ResourceManager.GetString("Wenn_Sie_den_Client_jetzt_beenden_können_keine_Einstellungen_gespeichert_werden", resourceCulture);
            }
        }
        
        public static string Wenn_Sie_diese_Seite_verlassen__wird_der_Anruf_beendet__Sind_Sie_sicher_ {
            get {
                return ResourceManager.GetString("Wenn_Sie_diese_Seite_verlassen,_wird_der_Anruf_beendet!_Sind_Sie_sicher?", resourceCulture);
            }
        }
        
        public static string WhatsApp {
            get {
                return ResourceManager.GetString("WhatsApp", resourceCulture);
            }
        }
        
        public static string Whispering_Ansage {
            get {
                return ResourceManager.GetString("Whispering-Ansage", resourceCulture);
            }
        }
        
        public static string WhisperingAnnounce {
            get {
                return ResourceManager.GetString("WhisperingAnnounce", resourceCulture);
            }
        }
        
        public static string Wiedervorlage {
            get {
                return ResourceManager.GetString("Wiedervorlage", resourceCulture);
            }
        }
        
        public static string Wiedervorlage_bzw__der_Termin_darf_nur_in_Kombination_mit_einem_Ergebniscode_gespeichert_werden {
            get {
                return ResourceManager.GetString("Wiedervorlage_bzw__der_Termin_darf_nur_in_Kombination_mit_einem_Ergebniscode_gespeichert_werden", resourceCulture);
            }
        }
        
        public static string Wiedervorlage_konnte_nicht_gesetzt_werden {
            get {
                return ResourceManager.GetString("Wiedervorlage_konnte_nicht_gesetzt_werden", resourceCulture);
            }
        }
        
        public static string Wiedervorlage_löschen {
            get {
                return ResourceManager.GetString("Wiedervorlage_löschen", resourceCulture);
            }
        }
        
        public static string Wiedervorlage_Termin {
            get {
                return ResourceManager.GetString("Wiedervorlage_Termin", resourceCulture);
            }
        }
        
        public static string Willkommen_zurück {
            get {
                return ResourceManager.GetString("Willkommen_zurück", resourceCulture);
            }
        }
        
        public static string Wochenübersicht {
            get {
                return ResourceManager.GetString("Wochenübersicht", resourceCulture);
            }
        }
        
        public static string WV_Datum {
            get {
                return ResourceManager.GetString("WV_Datum", resourceCulture);
            }
        }
        
        public static string WV_Termin_vereinbart {
            get {
                return ResourceManager.GetString("WV_Termin_vereinbart", resourceCulture);
            }
        }
        
        public static string WV_User {
            get {
                return ResourceManager.GetString("WV_User", resourceCulture);
            }
        }
        
        public static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
        
        public static string Z_Gruppen {
            get {
                return ResourceManager.GetString("Z_Gruppen", resourceCulture);
            }
        }
        
        public static string Zeit_Bearbeitung_s {
            get {
                return ResourceManager.GetString("Zeit_Bearbeitung_s", resourceCulture);
            }
        }
        
        public static string Zeitpunkt {
            get {
                return ResourceManager.GetString("Zeitpunkt", resourceCulture);
            }
        }
        
        public static string Zeitraum {
            get {
                return ResourceManager.GetString("Zeitraum", resourceCulture);
            }
        }
        
        public static string Zeitsteuerung {
            get {
                return ResourceManager.GetString("Zeitsteuerung", resourceCulture);
            }
        }
        
        public static string Ziel {
            get {
                return ResourceManager.GetString("Ziel", resourceCulture);
            }
        }
        
        public static string Ziel_anrufen {
            get {
                return ResourceManager.GetString("Ziel_anrufen", resourceCulture);
            }
        }
        
        public static string Zip_Datei_mit_Screenshot {
            get {
                return ResourceManager.GetString("Zip_Datei_mit_Screenshot", resourceCulture);
            }
        }
        
        public static string Zip_Datei_ohne_Screenshot {
            get {
                return ResourceManager.GetString("Zip_Datei_ohne_Screenshot", resourceCulture);
            }
        }
        
        public static string ZoomIn {
            get {
                return ResourceManager.GetString("ZoomIn", resourceCulture);
            }
        }
        
        public static string ZoomOut {
            get {
                return ResourceManager.GetString("ZoomOut", resourceCulture);
            }
        }
        
        public static string Zuhören_nicht_möglich {
            get {
                return ResourceManager.GetString("Zuhören_nicht_möglich", resourceCulture);
            }
        }
        
        public static string Zurück {
            get {
                return ResourceManager.GetString("Zurück", resourceCulture);
            }
        }
        
        public static string Zurücksetzen {
            get {
                return ResourceManager.GetString("Zurücksetzen", resourceCulture);
            }
        }
        
        public static string Zurückstellen {
            get {
                return ResourceManager.GetString("Zurückstellen", resourceCulture);
            }
        }
        
        public static string Zusammenfassung {
            get {
                return ResourceManager.GetString("Zusammenfassung", resourceCulture);
            }
        }
        
        public static string Zusammenfassung_der_Prüfergebnisse {
            get {
                return ResourceManager.GetString("Zusammenfassung_der_Prüfergebnisse", resourceCulture);
            }
        }
        
        public static string zusätzliche_Funktion_bei_Tastendruck {
            get {
                return ResourceManager.GetString("zusätzliche_Funktion_bei_Tastendruck", resourceCulture);
            }
        }
        
        public static string Zusätzliche_Gruppen {
            get {
                return ResourceManager.GetString("Zusätzliche_Gruppen", resourceCulture);
            }
        }
        
        public static string Zustellung_zum_User {
            get {
                return ResourceManager.GetString("Zustellung_zum_User", resourceCulture);
            }
        }
        
        public static string Zwischenablage {
            get {
                return ResourceManager.GetString("Zwischenablage", resourceCulture);
            }
        }
        
        public static string Zwischenablage_nicht_füllen {
            get {
                return ResourceManager.GetString("Zwischenablage_nicht_füllen", resourceCulture);
            }
        }
        
        public static string Zwischenbescheid {
            get {
                return ResourceManager.GetString("Zwischenbescheid", resourceCulture);
            }
        }
    }
}
