namespace AgentClient.Core.Resources {
    public partial class Captions {
        
        public static string No_Entrys_Found_For_0 {
            get {
                return ResourceManager.GetString("No_Entrys_Found_For_0", resourceCulture);
            }
        }
        
        public static string no_minimum_requirement {
            get {
                return ResourceManager.GetString("no_minimum_requirement", resourceCulture);
            }
        }
        
        public static string no_preview_by_whitelist_exclusion {
            get {
                return ResourceManager.GetString("no_preview_by_whitelist_exclusion", resourceCulture);
            }
        }
        
        public static string NoCall {
            get {
                return ResourceManager.GetString("NoCall", resourceCulture);
            }
        }
        
        public static string noch {
            get {
                return ResourceManager.GetString("noch", resourceCulture);
            }
        }
        
        public static string NoMessage {
            get {
                return ResourceManager.GetString("NoMessage", resourceCulture);
            }
        }
        
        public static string Non_Voice {
            get {
                return ResourceManager.GetString("Non_Voice", resourceCulture);
            }
        }
        
        public static string Non_Voice_0_Bearbeitung {
            get {
                return ResourceManager.GetString("Non_Voice_0_Bearbeitung", resourceCulture);
            }
        }
        
        public static string Non_Voice_Bearbeitung {
            get {
                return ResourceManager.GetString("Non_Voice_Bearbeitung", resourceCulture);
            }
        }
        
        public static string Non_Voice_Signalisierung {
            get {
                return ResourceManager.GetString("Non-Voice_Signalisierung", resourceCulture);
            }
        }
        
        public static string NonVoice_Anmerkungen {
            get {
                return ResourceManager.GetString("NonVoice_Anmerkungen", resourceCulture);
            }
        }
        
        public static string NonVoice_Lautstärke {
            get {
                return ResourceManager.GetString("NonVoice_Lautstärke", resourceCulture);
            }
        }
        
        public static string NonVoice_Verlauf {
            get {
                return ResourceManager.GetString("NonVoice_Verlauf", resourceCulture);
            }
        }
        
        public static string NonVoiceSignalisierung {
            get {
                return ResourceManager.GetString("NonVoiceSignalisierung", resourceCulture);
            }
        }
        
        public static string NoPermission {
            get {
                return ResourceManager.GetString("NoPermission", resourceCulture);
            }
        }
        
        public static string NoPhoneNumberSent {
            get {
                return ResourceManager.GetString("NoPhoneNumberSent", resourceCulture);
            }
        }
        
        public static string NOTIFICATON_BAR_DISCONNECT_TITLE {
            get {
                return ResourceManager.GetString("NOTIFICATON_BAR_DISCONNECT_TITLE", resourceCulture);
            }
        }
        
        public static string Notizen {
            get {
                return ResourceManager.GetString("Notizen", resourceCulture);
            }
        }
        
        public static string NotLoggedIn {
            get {
                return ResourceManager.GetString("NotLoggedIn", resourceCulture);
            }
        }
        
        public static string Notruf {
            get {
                return ResourceManager.GetString("Notruf", resourceCulture);
            }
        }
        
        public static string Notruf_0_112 {
            get {
                return ResourceManager.GetString("Notruf_0_112", resourceCulture);
            }
        }
        
        public static string Notruf_112 {
            get {
                return ResourceManager.GetString("Notruf_112", resourceCulture);
            }
        }
        
        public static string Nr {
            get {
                return ResourceManager.GetString("Nr", resourceCulture);
            }
        }
        
        public static string Nummer {
            get {
                return ResourceManager.GetString("Nummer", resourceCulture);
            }
        }
        
        public static string NummerWählen {
            get {
                return ResourceManager.GetString("NummerWählen", resourceCulture);
            }
        }
        
        public static string Nur_Icons_anzeigen {
            get {
                return ResourceManager.GetString("Nur_Icons_anzeigen", resourceCulture);
            }
        }
        
        public static string Nur_Termine {
            get {
                return ResourceManager.GetString("Nur_Termine", resourceCulture);
            }
        }
        
        public static string Ø_Gesprächszeit {
            get {
                return ResourceManager.GetString("Ø_Gesprächszeit", resourceCulture);
            }
        }
        
        public static string Ø_Nachbearbeitungsdauer {
            get {
                return ResourceManager.GetString("Ø_Nachbearbeitungsdauer", resourceCulture);
            }
        }
        
        public static string Ø_Zeit_Bearbeitung {
            get {
                return ResourceManager.GetString("Ø-Zeit_Bearbeitung", resourceCulture);
            }
        }
        
        public static string Oben {
            get {
                return ResourceManager.GetString("Oben", resourceCulture);
            }
        }
        
        public static string Objekt_öffnen {
            get {
                return ResourceManager.GetString("Objekt_öffnen", resourceCulture);
            }
        }
        
        public static string ØHT {
            get {
                return ResourceManager.GetString("ØHT", resourceCulture);
            }
        }
        
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        public static string Ok_Beenden {
            get {
                return ResourceManager.GetString("Ok_Beenden", resourceCulture);
            }
        }
        
        public static string Optimale_Breite_Alle {
            get {
                return ResourceManager.GetString("Optimale_Breite_Alle", resourceCulture);
            }
        }
        
        public static string Optimale_Spaltenbreite {
            get {
                return ResourceManager.GetString("Optimale_Spaltenbreite", resourceCulture);
            }
        }
        
        public static string Option_wählen {
            get {
                return ResourceManager.GetString("Option_wählen", resourceCulture);
            }
        }
        
        public static string Optionale_Daten {
            get {
                return ResourceManager.GetString("Optionale_Daten", resourceCulture);
            }
        }
        
        public static string Optionale_Daten_nicht_vollständig_ausgefüllt {
            get {
                return ResourceManager.GetString("Optionale_Daten_nicht_vollständig_ausgefüllt", resourceCulture);
            }
        }
        
        public static string Organisatorisches {
            get {
                return ResourceManager.GetString("Organisatorisches", resourceCulture);
            }
        }
        
        public static string Ort {
            get {
                return ResourceManager.GetString("Ort", resourceCulture);
            }
        }
        
        public static string Ostermontag {
            get {
                return ResourceManager.GetString("Ostermontag", resourceCulture);
            }
        }
        
        public static string Ostersonntag {
            get {
                return ResourceManager.GetString("Ostersonntag", resourceCulture);
            }
        }
        
        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        public static string OutboundCall {
            get {
                return ResourceManager.GetString("OutboundCall", resourceCulture);
            }
        }
        
        public static string PAGE_RELOAD {
            get {
                return ResourceManager.GetString("PAGE_RELOAD", resourceCulture);
            }
        }
        
        public static string Panel_löschen {
            get {
                return ResourceManager.GetString("Panel_löschen", resourceCulture);
            }
        }
        
        public static string Passwort_ausblenden {
            get {
                return ResourceManager.GetString("Passwort_ausblenden", resourceCulture);
            }
        }
        
        public static string Passwort_einblenden {
            get {
                return ResourceManager.GetString("Passwort_einblenden", resourceCulture);
            }
        }
        
        public static string Passwort_setzen {
            get {
                return ResourceManager.GetString("Passwort_setzen", resourceCulture);
            }
        }
        
        public static string Passwort_Sichtbarkeit_umschalten {
            get {
                return ResourceManager.GetString("Passwort_Sichtbarkeit_umschalten", resourceCulture);
            }
        }
        
        public static string PasswortManager {
            get {
                return ResourceManager.GetString("PasswortManager", resourceCulture);
            }
        }
        
        public static string PasswortVergessen {
            get {
                return ResourceManager.GetString("PasswortVergessen", resourceCulture);
            }
        }
        
        public static string Pause {
            get {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }
        
        public static string Pause_0 {
            get {
                return ResourceManager.GetString("Pause_0", resourceCulture);
            }
        }
        
        public static string Pause_Bereit {
            get {
                return ResourceManager.GetString("Pause_Bereit", resourceCulture);
            }
        }
        
        public static string Pause_ohne_Grund_nicht_möglich_ {
            get {
                return ResourceManager.GetString("Pause_ohne_Grund_nicht_möglich!", resourceCulture);
            }
        }
        
        public static string Pausebeginn {
            get {
                return ResourceManager.GetString("Pausebeginn", resourceCulture);
            }
        }
        
        public static string Pausenende {
            get {
                return ResourceManager.GetString("Pausenende", resourceCulture);
            }
        }
        
        public static string Pausenzeit {
            get {
                return ResourceManager.GetString("Pausenzeit", resourceCulture);
            }
        }
        
        public static string Pausenzeit_produktive_Pausen {
            get {
                return ResourceManager.GetString("Pausenzeit_produktive_Pausen", resourceCulture);
            }
        }
        
        public static string Pausenzeit_sonstige_Pausen {
            get {
                return ResourceManager.GetString("Pausenzeit_sonstige_Pausen", resourceCulture);
            }
        }
        
        public static string Pers_ {
            get {
                return ResourceManager.GetString("Pers_", resourceCulture);
            }
        }
        
        public static string Persönlich {
            get {
                return ResourceManager.GetString("Persönlich", resourceCulture);
            }
        }
        
        public static string Persönliche_Termine {
            get {
                return ResourceManager.GetString("Persönliche_Termine", resourceCulture);
            }
        }
        
        public static string Persönliche_Wiedervorlage {
            get {
                return ResourceManager.GetString("Persönliche_Wiedervorlage", resourceCulture);
            }
        }
        
        public static string Persönliche_Wiedervorlagen {
            get {
                return ResourceManager.GetString("Persönliche_Wiedervorlagen", resourceCulture);
            }
        }
        
        public static string Persönlicher_Termin {
            get {
                return ResourceManager.GetString("Persönlicher_Termin", resourceCulture);
            }
        }
        
        public static string Pfingstmontag {
            get {
                return ResourceManager.GetString("Pfingstmontag", resourceCulture);
            }
        }
        
        public static string Pfingstsonntag {
            get {
                return ResourceManager.GetString("Pfingstsonntag", resourceCulture);
            }
        }
        
        public static string PhoneNumberCompletion {
            get {
                return ResourceManager.GetString("PhoneNumberCompletion", resourceCulture);
            }
        }
        
        public static string PhoneNumberEnteredIsOnBlacklist {
            get {
                return ResourceManager.GetString("PhoneNumberEnteredIsOnBlacklist", resourceCulture);
            }
        }
        
        public static string PickContact {
            get {
                return ResourceManager.GetString("PickContact", resourceCulture);
            }
        }
        
        public static string PIN {
            get {
                return ResourceManager.GetString("PIN", resourceCulture);
            }
        }
        
        public static string Pin_wird_für_den_Login_benötigt {
            get {
                return ResourceManager.GetString("Pin_wird_für_den_Login_benötigt", resourceCulture);
            }
        }
        
        public static string Pixel {
            get {
                return ResourceManager.GetString("Pixel", resourceCulture);
            }
        }
        
        public static string Plantronicsanbindung {
            get {
                return ResourceManager.GetString("Plantronicsanbindung", resourceCulture);
            }
        }
        
        public static string please_contact_your_local_System_Administrator_or_check_your_Firewall_Settings {
            get {
                return ResourceManager.GetString("please_contact_your_local_System_Administrator_or_check_your_Firewall_Settings", resourceCulture);
            }
        }
        
        public static string Plugin_hinzufügen {
            get {
                return ResourceManager.GetString("Plugin_hinzufügen", resourceCulture);
            }
        }
        
        public static string PLZ {
            get {
                return ResourceManager.GetString("PLZ", resourceCulture);
            }
        }
        
        public static string Port {
            get {
                return ResourceManager.GetString("Port", resourceCulture);
            }
        }
        
        public static string Position {
            get {
                return ResourceManager.GetString("Position", resourceCulture);
            }
        }
        
        public static string Position_0_ca_1_s_Wartezeit {
            get {
                return ResourceManager.GetString("Position_0_ca_1_s_Wartezeit", resourceCulture);
            }
        }
        
        public static string Positiv {
            get {
                return ResourceManager.GetString("Positiv", resourceCulture);
            }
        }
        
        public static string Power_Dialing {
            get {
                return ResourceManager.GetString("Power_Dialing", resourceCulture);
            }
        }
        
        public static string Predictive_Dialing {
            get {
                return ResourceManager.GetString("Predictive_Dialing", resourceCulture);
            }
        }
        
        public static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        public static string Preview_Dialing_automatisch {
            get {
                return ResourceManager.GetString("Preview_Dialing_automatisch", resourceCulture);
            }
        }
        
        public static string Preview_Dialing_halbautomatisch {
            get {
                return ResourceManager.GetString("Preview_Dialing_halbautomatisch", resourceCulture);
            }
        }
        
        public static string Probleme_beim_Verbindungsaufbau {
            get {
                return ResourceManager.GetString("Probleme_beim_Verbindungsaufbau", resourceCulture);
            }
        }
        
        public static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        
        public static string ProcessingTime_0 {
            get {
                return ResourceManager.GetString("ProcessingTime_0", resourceCulture);
            }
        }
        
        public static string Produktinformationen {
            get {
                return ResourceManager.GetString("Produktinformationen", resourceCulture);
            }
        }
        
        public static string Produktive_Pause {
            get {
                return ResourceManager.GetString("Produktive_Pause", resourceCulture);
            }
        }
        
        public static string Professional_Client {
            get {
                return ResourceManager.GetString("Professional_Client", resourceCulture);
            }
        }
        
        public static string Professional_Client_andocken {
            get {
                return ResourceManager.GetString("Professional_Client_andocken", resourceCulture);
            }
        }
        
        public static string Professional_Client_has_permissions_to_access_the_microphone {
            get {
                return ResourceManager.GetString("Professional_Client_has_permissions_to_access_the_microphone", resourceCulture);
            }
        }
        
        public static string Professional_Client_schließen {
            get {
                return ResourceManager.GetString("Professional_Client_schließen", resourceCulture);
            }
        }
        
        public static string Professional_Client_VoIP {
            get {
                return ResourceManager.GetString("Professional_Client_VoIP", resourceCulture);
            }
        }
        
        public static string Provide_an_user_interaction_on_the_page_or_grant_it_manually {
            get {
                return ResourceManager.GetString("Provide_an_user_interaction_on_the_page_or_grant_it_manually", resourceCulture);
            }
        }
        
        public static string Proxy_Authentifizierung {
            get {
                return ResourceManager.GetString("Proxy_Authentifizierung", resourceCulture);
            }
        }
        
        public static string Proxyserver {
            get {
                return ResourceManager.GetString("Proxyserver", resourceCulture);
            }
        }
        
        public static string Proxyserver_verwenden {
            get {
                return ResourceManager.GetString("Proxyserver_verwenden", resourceCulture);
            }
        }
        
        public static string Prozent {
            get {
                return ResourceManager.GetString("Prozent", resourceCulture);
            }
        }
        
        public static string Prüfdaten {
            get {
                return ResourceManager.GetString("Prüfdaten", resourceCulture);
            }
        }
        
        public static string QualicationFailed {
            get {
                return ResourceManager.GetString("QualicationFailed", resourceCulture);
            }
        }
        
        public static string Quote {
            get {
                return ResourceManager.GetString("Quote", resourceCulture);
            }
        }
        
        public static string Rauschunterdrückung {
            get {
                return ResourceManager.GetString("Rauschunterdrückung", resourceCulture);
            }
        }
        
        public static string Received {
            get {
                return ResourceManager.GetString("Received", resourceCulture);
            }
        }
        
        public static string Rechts {
            get {
                return ResourceManager.GetString("Rechts", resourceCulture);
            }
        }
        
        public static string Recipient {
            get {
                return ResourceManager.GetString("Recipient", resourceCulture);
            }
        }
        
        public static string Record {
            get {
                return ResourceManager.GetString("Record", resourceCulture);
            }
        }
        
        public static string refinish {
            get {
                return ResourceManager.GetString("refinish", resourceCulture);
            }
        }
        
        public static string Registrieren {
            get {
                return ResourceManager.GetString("Registrieren", resourceCulture);
            }
        }
        
        public static string Registriert {
            get {
                return ResourceManager.GetString("Registriert", resourceCulture);
            }
        }
        
        public static string Registrierung_fehlgeschlagen {
            get {
                return ResourceManager.GetString("Registrierung_fehlgeschlagen", resourceCulture);
            }
        }
        
        public static string Reihenfolge {
            get {
                return ResourceManager.GetString("Reihenfolge", resourceCulture);
            }
        }
        
        public static string Reiter_Alle_ausblenden {
            get {
                return ResourceManager.GetString("Reiter_Alle_ausblenden", resourceCulture);
            }
        }
        
        public static string Reserviert {
            get {
                return ResourceManager.GetString("Reserviert", resourceCulture);
            }
        }
        
        public static string Reserviert__Non_Voice_ {
            get {
                return ResourceManager.GetString("Reserviert_(Non-Voice)", resourceCulture);
            }
        }
        
        public static string Reservierung_des_Users {
            get {
                return ResourceManager.GetString("Reservierung_des_Users", resourceCulture);
            }
        }
        
        public static string Result {
            get {
                return ResourceManager.GetString("Result", resourceCulture);
            }
        }
        
        public static string RingOnOtherOutputDevice {
            get {
                return ResourceManager.GetString("RingOnOtherOutputDevice", resourceCulture);
            }
        }
        
        public static string row_height {
            get {
                return ResourceManager.GetString("row_height", resourceCulture);
            }
        }
        
        public static string Rtp_Ports {
            get {
                return ResourceManager.GetString("Rtp_Ports", resourceCulture);
            }
        }
        
        public static string Rückfrage {
            get {
                return ResourceManager.GetString("Rückfrage", resourceCulture);
            }
        }
        
        public static string Rückfragen_sind_nur_auf_Gruppen_erlaubt {
            get {
                return ResourceManager.GetString("Rückfragen_sind_nur_auf_Gruppen_erlaubt", resourceCulture);
            }
        }
        
        public static string Rückgängig {
            get {
                return ResourceManager.GetString("Rückgängig", resourceCulture);
            }
        }
        
        public static string Rückruf_angefordert {
            get {
                return ResourceManager.GetString("Rückruf_angefordert", resourceCulture);
            }
        }
        
        public static string Rückruf_ist_nicht_möglich {
            get {
                return ResourceManager.GetString("Rückruf_ist_nicht_möglich", resourceCulture);
            }
        }
        
        public static string Rückruf_wird_ausgeführt {
            get {
                return ResourceManager.GetString("Rückruf_wird_ausgeführt", resourceCulture);
            }
        }
        
        public static string Rückruf_wurde_abgelehnt {
            get {
                return ResourceManager.GetString("Rückruf_wurde_abgelehnt", resourceCulture);
            }
        }
        
        public static string Rückruf_wurde_abgelehnt_weil_0_ {
            get {
                return ResourceManager.GetString("Rückruf_wurde_abgelehnt_weil_0_", resourceCulture);
            }
        }
        
        public static string Rückrufanfrage {
            get {
                return ResourceManager.GetString("Rückrufanfrage", resourceCulture);
            }
        }
        
        public static string Rückrufanfrage_von {
            get {
                return ResourceManager.GetString("Rückrufanfrage_von", resourceCulture);
            }
        }
        
        public static string Rückrufnummer {
            get {
                return ResourceManager.GetString("Rückrufnummer", resourceCulture);
            }
        }
        
        public static string Ruf_Nr {
            get {
                return ResourceManager.GetString("Ruf_Nr", resourceCulture);
            }
        }
        
        public static string Rufaufbau_abgebrochen {
            get {
                return ResourceManager.GetString("Rufaufbau_abgebrochen", resourceCulture);
            }
        }
        
        public static string Rufnr_ {
            get {
                return ResourceManager.GetString("Rufnr_", resourceCulture);
            }
        }
        
        public static string Rufnummer {
            get {
                return ResourceManager.GetString("Rufnummer", resourceCulture);
            }
        }
        
        public static string Rufnummer_ändern {
            get {
                return ResourceManager.GetString("Rufnummer_ändern", resourceCulture);
            }
        }
        
        public static string Rufnummer_anzeigen {
            get {
                return ResourceManager.GetString("Rufnummer_anzeigen", resourceCulture);
            }
        }
        
        public static string Rufnummer_auf_Blacklist {
            get {
                return ResourceManager.GetString("Rufnummer_auf_Blacklist", resourceCulture);
            }
        }
        
        public static string Rufnummer_eingeben {
            get {
                return ResourceManager.GetString("Rufnummer_eingeben", resourceCulture);
            }
        }
        
        public static string Rufnummer_ergänzen {
            get {
                return ResourceManager.GetString("Rufnummer_ergänzen", resourceCulture);
            }
        }
        
        public static string Rufnummern {
            get {
                return ResourceManager.GetString("Rufnummern", resourceCulture);
            }
        }
        
        public static string Rufnummern_Kundennummern {
            get {
                return ResourceManager.GetString("Rufnummern_Kundennummern", resourceCulture);
            }
        }
        
        public static string Rüstzeit {
            get {
                return ResourceManager.GetString("Rüstzeit", resourceCulture);
            }
        }
        
        public static string Schließen {
            get {
                return ResourceManager.GetString("Schließen", resourceCulture);
            }
        }
        
        public static string Schließen_Sie_für_die_Verwendung_von_VoIP_Funktionalitäten_ein_Ausgabemedium_an_ {
            get {
                return ResourceManager.GetString("Schließen_Sie_für_die_Verwendung_von_VoIP-Funktionalitäten_ein_Ausgabemedium_an.", resourceCulture);
            }
        }
        
        public static string Schließen_Sie_für_die_Verwendung_von_VoIP_Funktionalitäten_ein_Eingabemedium_an_ {
            get {
                return ResourceManager.GetString("Schließen_Sie_für_die_Verwendung_von_VoIP-Funktionalitäten_ein_Eingabemedium_an.", resourceCulture);
            }
        }
        
        public static string Schnelltasten_Übersicht {
            get {
                return ResourceManager.GetString("Schnelltasten_Übersicht", resourceCulture);
            }
        }
        
        public static string schrieb {
            get {
                return ResourceManager.GetString("schrieb", resourceCulture);
            }
        }
        
        public static string Screenmonitoring {
            get {
                return ResourceManager.GetString("Screenmonitoring", resourceCulture);
            }
        }
        
        public static string Screenshot {
            get {
                return ResourceManager.GetString("Screenshot", resourceCulture);
            }
        }
        
        public static string search_term {
            get {
                return ResourceManager.GetString("search_term", resourceCulture);
            }
        }
        
        public static string Seit___bis {
            get {
                return ResourceManager.GetString("Seit_/_bis", resourceCulture);
            }
        }
        
        public static string seit__0__s {
            get {
                return ResourceManager.GetString("seit__0__s", resourceCulture);
            }
        }
        
        public static string Sekunde_n {
            get {
                return ResourceManager.GetString("Sekunde_n", resourceCulture);
            }
        }
        
        public static string Self_Check_durchführen {
            get {
                return ResourceManager.GetString("Self-Check_durchführen", resourceCulture);
            }
        }
        
        public static string Self_Check_ist_abgeschlossen {
            get {
                return ResourceManager.GetString("Self_Check_ist_abgeschlossen", resourceCulture);
            }
        }
        
        public static string Self_Check_wird_ausgeführt {
            get {
                return ResourceManager.GetString("Self_Check_wird_ausgeführt", resourceCulture);
            }
        }
        
        public static string Self_Check_wurde_noch_nicht_ausgeführt {
            get {
                return ResourceManager.GetString("Self_Check_wurde_noch_nicht_ausgeführt", resourceCulture);
            }
        }
        
        public static string Sendemodul {
            get {
                return ResourceManager.GetString("Sendemodul", resourceCulture);
            }
        }
        
        public static string Senden {
            get {
                return ResourceManager.GetString("Senden", resourceCulture);
            }
        }
        
        public static string Senden_ohne_Verlauf {
            get {
                return ResourceManager.GetString("Senden_ohne_Verlauf", resourceCulture);
            }
        }
        
        public static string Service_Tan {
            get {
                return ResourceManager.GetString("Service_Tan", resourceCulture);
            }
        }
        
        public static string Servicel_00_00 {
            get {
                return ResourceManager.GetString("Servicel_00_00", resourceCulture);
            }
        }
        
        public static string Servicel_zzt {
            get {
                return ResourceManager.GetString("Servicel_zzt", resourceCulture);
            }
        }
        
        public static string Servicelevel {
            get {
                return ResourceManager.GetString("Servicelevel", resourceCulture);
            }
        }
        
        public static string ServiceNumber {
            get {
                return ResourceManager.GetString("ServiceNumber", resourceCulture);
            }
        }
        
        public static string Servicerufnummer {
            get {
                return ResourceManager.GetString("Servicerufnummer", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string ShowAgentMonitor {
            get {
                return ResourceManager.GetString("ShowAgentMonitor", resourceCulture);
            }
        }
        
        public static string ShowVideoMonitor {
            get {
                return ResourceManager.GetString("ShowVideoMonitor", resourceCulture);
            }
        }
        
        public static string Side_By_Side_Coaching {
            get {
                return ResourceManager.GetString("Side_By_Side_Coaching", resourceCulture);
            }
        }
        
        public static string Sie_besitzen_keine_Berechtigung_für_diese_Funktion {
            get {
                return ResourceManager.GetString("Sie_besitzen_keine_Berechtigung_für_diese_Funktion", resourceCulture);
            }
        }
        
        public static string Sie_haben_alle_aktiven_Kampagnen_geblockt {
            get {
                return ResourceManager.GetString("Sie_haben_alle_aktiven_Kampagnen_geblockt", resourceCulture);
            }
        }
        
        public static string Sie_haben_alle_aktiven_Kampagnen_geblockt__Möchten_Sie_die_Blockierungen_aufheben_ {
            get {
                return ResourceManager.GetString("Sie_haben_alle_aktiven_Kampagnen_geblockt__Möchten_Sie_die_Blockierungen_aufheben_", resourceCulture);
            }
        }
        
        public static string Sie_haben_einen_Ergebniscode_0_ausgewählt_und_gleichzeitig_einen_Termin_1_gesetzt {
            get {
                return ResourceManager.GetString("Sie_haben_einen_Ergebniscode_0_ausgewählt_und_gleichzeitig_einen_Termin_1_gesetzt", resourceCulture);
            }
        }
        
        public static string Sie_haben_keine_Coach_Berechtigung {
            get {
                return ResourceManager.GetString("Sie_haben_keine_Coach_Berechtigung", resourceCulture);
            }
        }
        
        public static string Sie_können_Anrufe_nicht_an_UMS_Gruppen_weiterleiten {
            get {
                return ResourceManager.GetString("Sie_können_Anrufe_nicht_an_UMS_Gruppen_weiterleiten", resourceCulture);
            }
        }
        
        public static string Sie_können_keine_Non_Voice_Gruppen_anrufen {
            get {
                return ResourceManager.GetString("Sie_können_keine_Non-Voice-Gruppen_anrufen", resourceCulture);
            }
        }
        
        public static string Sie_können_keine_Rückfrage_zu_einer_UMS_Gruppe_initiieren {
            get {
                return ResourceManager.GetString("Sie_können_keine_Rückfrage_zu_einer_UMS_Gruppe_initiieren", resourceCulture);
            }
        }
        
        public static string Sie_können_keine_Termine_außerhalb_der_Arbeitszeit_festlegen {
            get {
                return ResourceManager.GetString("Sie_können_keine_Termine_außerhalb_der_Arbeitszeit_festlegen", resourceCulture);
            }
        }
        
        public static string Sie_können_keine_UMS_Gruppen_anrufen {
            get {
                return ResourceManager.GetString("Sie_können_keine_UMS_Gruppen_anrufen", resourceCulture);
            }
        }
        
        public static string Sie_können_keinen_Termin_während_der_Fahrtzeit_anlegen {
            get {
                return ResourceManager.GetString("Sie_können_keinen_Termin_während_der_Fahrtzeit_anlegen", resourceCulture);
            }
        }
        
        public static string Sie_können_Nachrichten_nur_an_UMS_Gruppen_weiterleiten {
            get {
                return ResourceManager.GetString("Sie_können_Nachrichten_nur_an_UMS_Gruppen_weiterleiten", resourceCulture);
            }
        }
        
        public static string Sie_konnten_nicht_angemeldet_werden_ {
            get {
                return ResourceManager.GetString("Sie_konnten_nicht_angemeldet_werden_", resourceCulture);
            }
        }
        
        public static string Sie_sind_entweder_keiner_Gruppe_zugeordnet__oder_Ihre_Gruppe_ist_keiner_Kampagne_zugeordnet_ {
            get {
                return ResourceManager.GetString("Sie_sind_entweder_keiner_Gruppe_zugeordnet__oder_Ihre_Gruppe_ist_keiner_Kampagne_zugeord" +
                        "net_", resourceCulture);
            }
        }
        
        public static string Sie_sind_keiner_Gruppe_zugeordnet {
            get {
                return ResourceManager.GetString("Sie_sind_keiner_Gruppe_zugeordnet", resourceCulture);
            }
        }
        
        public static string Sie_sind_mit_keinem_Netzwerk_verbunden_ {
            get {
                return ResourceManager.GetString("Sie_sind_mit_keinem_Netzwerk_verbunden!", resourceCulture);
            }
        }
        
        public static string Sie_sind_nicht_mehr_zu_hören {
            get {
                return ResourceManager.GetString("Sie_sind_nicht_mehr_zu_hören", resourceCulture);
            }
        }
        
        public static string Sie_sind_wieder_zu_hören {
            get {
                return ResourceManager.GetString("Sie_sind_wieder_zu_hören", resourceCulture);
            }
        }
        
        public static string Sie_werden_in_0_s_wieder_auf_frei_gesetzt {
            get {
                return ResourceManager.GetString("Sie_werden_in_0_s_wieder_auf_frei_gesetzt", resourceCulture);
            }
        }
        
        public static string Signatur_bitte_hier_eintragen {
            get {
                return ResourceManager.GetString("Signatur_bitte_hier_eintragen", resourceCulture);
            }
        }
        
        public static string Since {
            get {
                return ResourceManager.GetString("Since", resourceCulture);
            }
        }
        
        public static string SIP_Nicht_registriert {
            get {
                return ResourceManager.GetString("SIP_Nicht_registriert", resourceCulture);
            }
        }
        
        public static string SIP_Signalisierung_über {
            get {
                return ResourceManager.GetString("SIP_Signalisierung_über", resourceCulture);
            }
        }
        
        public static string Skriptfehler_unterdrücken {
            get {
                return ResourceManager.GetString("Skriptfehler_unterdrücken", resourceCulture);
            }
        }
        
        public static string SL {
            get {
                return ResourceManager.GetString("SL", resourceCulture);
            }
        }
        
        public static string Smart_Assistant {
            get {
                return ResourceManager.GetString("Smart_Assistant", resourceCulture);
            }
        }
        
        public static string SMS {
            get {
                return ResourceManager.GetString("SMS", resourceCulture);
            }
        }
        
        public static string Softphone_Einstellungen {
            get {
                return ResourceManager.GetString("Softphone_Einstellungen", resourceCulture);
            }
        }
        
        public static string SoftphoneEngine_SetDevicesAndNetworkInterface_Sie_haben_kein_Mikrofon_angeschlossen {
            get {
                return ResourceManager.GetString("SoftphoneEngine_SetDevicesAndNetworkInterface_Sie_haben_kein_Mikrofon_angeschlossen", resourceCulture);
            }
        }
        
        public static string SoftphoneEngine_SetDevicesAndNetworkInterface_Sie_haben_keinen_Lautsprecher_angeschlossen {
            get {
                return ResourceManager.GetString("SoftphoneEngine_SetDevicesAndNetworkInterface_Sie_haben_keinen_Lautsprecher_angeschlossen", resourceCulture);
            }
        }
        
        public static string SoftphoneEngine_TryAnotherIpAdress__führte_zu_einem_DNS_Fehler__Wählen_Sie_im_Einstellungsfenster_eine_andere_IP_Adresse_aus_und_versuchen_Sie_es_noch_einmal_ {
            get {
                return ResourceManager.GetString("SoftphoneEngine_TryAnotherIpAdress__führte_zu_einem_DNS_Fehler__Wählen_Sie_im_Einstellu" +
                        "ngsfenster_eine_andere_IP_Adresse_aus_und_versuchen_Sie_es_noch_einmal_", resourceCulture);
            }
        }
    }
}
