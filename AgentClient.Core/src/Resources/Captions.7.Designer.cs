namespace AgentClient.Core.Resources {
    public partial class Captions {

        public static string SoftphoneEngine_TryAnotherIpAdress_Die_verwendete_IP_Adresse_ {
            get {
                return ResourceManager.GetString("SoftphoneEngine_TryAnotherIpAdress_Die_verwendete_IP_Adresse_", resourceCulture);
            }
        }
        
        public static string Soll_der_Kontakt_gelöscht_werden_ {
            get {
                return ResourceManager.GetString("Soll_der_Kontakt_gelöscht_werden?", resourceCulture);
            }
        }
        
        public static string Soll_der_Kontaktgrund_gelöscht_werden {
            get {
                return ResourceManager.GetString("Soll_der_Kontaktgrund_gelöscht_werden", resourceCulture);
            }
        }
        
        public static string Soll_die_Aufnahme_gelöscht_werden {
            get {
                return ResourceManager.GetString("Soll_die_Aufnahme_gelöscht_werden", resourceCulture);
            }
        }
        
        public static string Soll_dieses_Panel_gelöscht_werden {
            get {
                return ResourceManager.GetString("Soll_dieses_Panel_gelöscht_werden", resourceCulture);
            }
        }
        
        public static string Sollen_alle_Aufnahmen_gelöscht_werden {
            get {
                return ResourceManager.GetString("Sollen_alle_Aufnahmen_gelöscht_werden", resourceCulture);
            }
        }
        
        public static string Sollen_die_Stammdaten_gelöscht_werden {
            get {
                return ResourceManager.GetString("Sollen_die_Stammdaten_gelöscht_werden", resourceCulture);
            }
        }
        
        public static string Sonstige_Pausen {
            get {
                return ResourceManager.GetString("Sonstige_Pausen", resourceCulture);
            }
        }
        
        public static string Sortieren_ab {
            get {
                return ResourceManager.GetString("Sortieren_ab", resourceCulture);
            }
        }
        
        public static string Sortieren_auf {
            get {
                return ResourceManager.GetString("Sortieren_auf", resourceCulture);
            }
        }
        
        public static string Spalte {
            get {
                return ResourceManager.GetString("Spalte", resourceCulture);
            }
        }
        
        public static string Spalte_entfernen {
            get {
                return ResourceManager.GetString("Spalte_entfernen", resourceCulture);
            }
        }
        
        public static string Spalte_Name {
            get {
                return ResourceManager.GetString("Spalte_Name", resourceCulture);
            }
        }
        
        public static string Spalte_Status {
            get {
                return ResourceManager.GetString("Spalte_Status", resourceCulture);
            }
        }
        
        public static string Spalte_Statusdauer {
            get {
                return ResourceManager.GetString("Spalte_Statusdauer", resourceCulture);
            }
        }
        
        public static string Spalte_Telefonnummer {
            get {
                return ResourceManager.GetString("Spalte_Telefonnummer", resourceCulture);
            }
        }
        
        public static string Spaltenauswahl {
            get {
                return ResourceManager.GetString("Spaltenauswahl", resourceCulture);
            }
        }
        
        public static string SpecificCulture {
            get {
                return ResourceManager.GetString("SpecificCulture", resourceCulture);
            }
        }
        
        public static string Speichern {
            get {
                return ResourceManager.GetString("Speichern", resourceCulture);
            }
        }
        
        public static string Sperre_anlegen {
            get {
                return ResourceManager.GetString("Sperre_anlegen", resourceCulture);
            }
        }
        
        public static string Sperren {
            get {
                return ResourceManager.GetString("Sperren", resourceCulture);
            }
        }
        
        public static string Sprache {
            get {
                return ResourceManager.GetString("Sprache", resourceCulture);
            }
        }
        
        public static string Sprachnachricht {
            get {
                return ResourceManager.GetString("Sprachnachricht", resourceCulture);
            }
        }
        
        public static string Sprachqualität {
            get {
                return ResourceManager.GetString("Sprachqualität", resourceCulture);
            }
        }
        
        public static string SpringBankHoliday {
            get {
                return ResourceManager.GetString("SpringBankHoliday", resourceCulture);
            }
        }
        
        public static string SRN {
            get {
                return ResourceManager.GetString("SRN", resourceCulture);
            }
        }
        
        public static string Stamm_0_Daten {
            get {
                return ResourceManager.GetString("Stamm_0_Daten", resourceCulture);
            }
        }
        
        public static string Stammdaten {
            get {
                return ResourceManager.GetString("Stammdaten", resourceCulture);
            }
        }
        
        public static string Stammdaten_ausblenden {
            get {
                return ResourceManager.GetString("Stammdaten_ausblenden", resourceCulture);
            }
        }
        
        public static string Stammdaten_hinzufügen {
            get {
                return ResourceManager.GetString("Stammdaten_hinzufügen", resourceCulture);
            }
        }
        
        public static string Stammdaten_löschen {
            get {
                return ResourceManager.GetString("Stammdaten_löschen", resourceCulture);
            }
        }
        
        public static string Standard_Ansicht {
            get {
                return ResourceManager.GetString("Standard_Ansicht", resourceCulture);
            }
        }
        
        public static string Standardverfahren_verwenden {
            get {
                return ResourceManager.GetString("Standardverfahren_verwenden", resourceCulture);
            }
        }
        
        public static string Standort {
            get {
                return ResourceManager.GetString("Standort", resourceCulture);
            }
        }
        
        public static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        public static string Start_Audio {
            get {
                return ResourceManager.GetString("Start_Audio", resourceCulture);
            }
        }
        
        public static string Start_nicht_möglich {
            get {
                return ResourceManager.GetString("Start_nicht_möglich", resourceCulture);
            }
        }
        
        public static string StartAgentTalk {
            get {
                return ResourceManager.GetString("StartAgentTalk", resourceCulture);
            }
        }
        
        public static string Starte_Chat {
            get {
                return ResourceManager.GetString("Starte_Chat", resourceCulture);
            }
        }
        
        public static string Starten {
            get {
                return ResourceManager.GetString("Starten", resourceCulture);
            }
        }
        
        public static string StartMonitoring {
            get {
                return ResourceManager.GetString("StartMonitoring", resourceCulture);
            }
        }
        
        public static string StartShareScreen {
            get {
                return ResourceManager.GetString("StartShareScreen", resourceCulture);
            }
        }
        
        public static string StateController_StopVoiceRecording_Löschbestätigung {
            get {
                return ResourceManager.GetString("StateController_StopVoiceRecording_Löschbestätigung", resourceCulture);
            }
        }
        
        public static string StateController_StopVoiceRecording_Soll_die_Aufzeichung_gelöscht_werden_ {
            get {
                return ResourceManager.GetString("StateController_StopVoiceRecording_Soll_die_Aufzeichung_gelöscht_werden_", resourceCulture);
            }
        }
        
        public static string Statistik {
            get {
                return ResourceManager.GetString("Statistik", resourceCulture);
            }
        }
        
        public static string Statistik_deaktiviert {
            get {
                return ResourceManager.GetString("Statistik_deaktiviert", resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string Status_der_Anrufe {
            get {
                return ResourceManager.GetString("Status_der_Anrufe", resourceCulture);
            }
        }
        
        public static string Status_der_Kontakte {
            get {
                return ResourceManager.GetString("Status_der_Kontakte", resourceCulture);
            }
        }
        
        public static string Status_Symbol {
            get {
                return ResourceManager.GetString("Status_Symbol", resourceCulture);
            }
        }
        
        public static string Statusansagen {
            get {
                return ResourceManager.GetString("Statusansagen", resourceCulture);
            }
        }
        
        public static string Statusdauer {
            get {
                return ResourceManager.GetString("Statusdauer", resourceCulture);
            }
        }
        
        public static string Statussymbol_anzeigen {
            get {
                return ResourceManager.GetString("Statussymbol_anzeigen", resourceCulture);
            }
        }
        
        public static string Statuszeiten {
            get {
                return ResourceManager.GetString("Statuszeiten", resourceCulture);
            }
        }
        
        public static string stereo_microphone_detected {
            get {
                return ResourceManager.GetString("stereo_microphone_detected", resourceCulture);
            }
        }
        
        public static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        public static string StopAgentTalk {
            get {
                return ResourceManager.GetString("StopAgentTalk", resourceCulture);
            }
        }
        
        public static string StopMonitoring {
            get {
                return ResourceManager.GetString("StopMonitoring", resourceCulture);
            }
        }
        
        public static string Stopp {
            get {
                return ResourceManager.GetString("Stopp", resourceCulture);
            }
        }
        
        public static string Stoppen {
            get {
                return ResourceManager.GetString("Stoppen", resourceCulture);
            }
        }
        
        public static string StopShareScreen {
            get {
                return ResourceManager.GetString("StopShareScreen", resourceCulture);
            }
        }
        
        public static string Straße {
            get {
                return ResourceManager.GetString("Straße", resourceCulture);
            }
        }
        
        public static string Strg_Plus {
            get {
                return ResourceManager.GetString("Strg_Plus", resourceCulture);
            }
        }
        
        public static string StrichStrich {
            get {
                return ResourceManager.GetString("StrichStrich", resourceCulture);
            }
        }
        
        public static string Stumm_0_Aus {
            get {
                return ResourceManager.GetString("Stumm_0_Aus", resourceCulture);
            }
        }
        
        public static string Stumm_0_Schalten {
            get {
                return ResourceManager.GetString("Stumm_0_Schalten", resourceCulture);
            }
        }
        
        public static string Stumm_an {
            get {
                return ResourceManager.GetString("Stumm_an", resourceCulture);
            }
        }
        
        public static string Stumm_an_aus {
            get {
                return ResourceManager.GetString("Stumm_an_aus", resourceCulture);
            }
        }
        
        public static string Stumm_aus {
            get {
                return ResourceManager.GetString("Stumm_aus", resourceCulture);
            }
        }
        
        public static string Stumm_ein_aus {
            get {
                return ResourceManager.GetString("Stumm_ein_aus", resourceCulture);
            }
        }
        
        public static string Stumm_schalten {
            get {
                return ResourceManager.GetString("Stumm_schalten", resourceCulture);
            }
        }
        
        public static string Stunde_n {
            get {
                return ResourceManager.GetString("Stunde_n", resourceCulture);
            }
        }
        
        public static string Stunden {
            get {
                return ResourceManager.GetString("Stunden", resourceCulture);
            }
        }
        
        public static string Subject {
            get {
                return ResourceManager.GetString("Subject", resourceCulture);
            }
        }
        
        public static string Subject_0 {
            get {
                return ResourceManager.GetString("Subject_0", resourceCulture);
            }
        }
        
        public static string Suche_leeren {
            get {
                return ResourceManager.GetString("Suche_leeren", resourceCulture);
            }
        }
        
        public static string SucheImGesamtBestand {
            get {
                return ResourceManager.GetString("SucheImGesamtBestand", resourceCulture);
            }
        }
        
        public static string Suchen {
            get {
                return ResourceManager.GetString("Suchen", resourceCulture);
            }
        }
        
        public static string Suchergebnisse {
            get {
                return ResourceManager.GetString("Suchergebnisse", resourceCulture);
            }
        }
        
        public static string Suchtext_eingeben {
            get {
                return ResourceManager.GetString("Suchtext_eingeben", resourceCulture);
            }
        }
        
        public static string Suggestions {
            get {
                return ResourceManager.GetString("Suggestions", resourceCulture);
            }
        }
        
        public static string Supervisor_Infomeldung {
            get {
                return ResourceManager.GetString("Supervisor_Infomeldung", resourceCulture);
            }
        }
        
        public static string Support {
            get {
                return ResourceManager.GetString("Support", resourceCulture);
            }
        }
        
        public static string Support_Email_Template_Body {
            get {
                return ResourceManager.GetString("Support_Email_Template_Body", resourceCulture);
            }
        }
        
        public static string Support_Email_Template_Subject {
            get {
                return ResourceManager.GetString("Support_Email_Template_Subject", resourceCulture);
            }
        }
        
        public static string Supportmail_erstellen {
            get {
                return ResourceManager.GetString("Supportmail_erstellen", resourceCulture);
            }
        }
        
        public static string Systembetreuer {
            get {
                return ResourceManager.GetString("Systembetreuer", resourceCulture);
            }
        }
        
        public static string TabView {
            get {
                return ResourceManager.GetString("TabView", resourceCulture);
            }
        }
        
        public static string TabViewCreate {
            get {
                return ResourceManager.GetString("TabViewCreate", resourceCulture);
            }
        }
        
        public static string TabViewSingelCreate {
            get {
                return ResourceManager.GetString("TabViewSingelCreate", resourceCulture);
            }
        }
        
        public static string Tacho_Erreichbarkeit {
            get {
                return ResourceManager.GetString("Tacho_Erreichbarkeit", resourceCulture);
            }
        }
        
        public static string Tag_der_Arbeit {
            get {
                return ResourceManager.GetString("Tag_der_Arbeit", resourceCulture);
            }
        }
        
        public static string Tag_der_deutschen_Einheit {
            get {
                return ResourceManager.GetString("Tag_der_deutschen_Einheit", resourceCulture);
            }
        }
        
        public static string Tag_e {
            get {
                return ResourceManager.GetString("Tag_e", resourceCulture);
            }
        }
        
        public static string Tageswerte {
            get {
                return ResourceManager.GetString("Tageswerte", resourceCulture);
            }
        }
        
        public static string Tan {
            get {
                return ResourceManager.GetString("Tan", resourceCulture);
            }
        }
        
        public static string TAPI {
            get {
                return ResourceManager.GetString("TAPI", resourceCulture);
            }
        }
        
        public static string Tapi_Controller {
            get {
                return ResourceManager.GetString("Tapi_Controller", resourceCulture);
            }
        }
        
        public static string Taste_für_Anrufannahme_beendigung {
            get {
                return ResourceManager.GetString("Taste_für_Anrufannahme_beendigung", resourceCulture);
            }
        }
        
        public static string Taste_für_Stummschalten {
            get {
                return ResourceManager.GetString("Taste_für_Stummschalten", resourceCulture);
            }
        }
        
        public static string Tasten_für_Lautstärke {
            get {
                return ResourceManager.GetString("Tasten_für_Lautstärke", resourceCulture);
            }
        }
        
        public static string Tastenbelegung {
            get {
                return ResourceManager.GetString("Tastenbelegung", resourceCulture);
            }
        }
        
        public static string Tastenbelgung_anzeigen {
            get {
                return ResourceManager.GetString("Tastenbelgung_anzeigen", resourceCulture);
            }
        }
        
        public static string Tastenkombination {
            get {
                return ResourceManager.GetString("Tastenkombination", resourceCulture);
            }
        }
        
        public static string Tcp {
            get {
                return ResourceManager.GetString("Tcp", resourceCulture);
            }
        }
        
        public static string Teile_ausblenden {
            get {
                return ResourceManager.GetString("Teile_ausblenden", resourceCulture);
            }
        }
        
        public static string Tel_Nr_1 {
            get {
                return ResourceManager.GetString("Tel_Nr_1", resourceCulture);
            }
        }
        
        public static string Tel_Nr_2 {
            get {
                return ResourceManager.GetString("Tel_Nr_2", resourceCulture);
            }
        }
        
        public static string Tel_Nr_3 {
            get {
                return ResourceManager.GetString("Tel_Nr_3", resourceCulture);
            }
        }
        
        public static string Telefon_0_Buch {
            get {
                return ResourceManager.GetString("Telefon_0_Buch", resourceCulture);
            }
        }
        
        public static string Telefon_Kunden_Nr_Bereich_nicht_vollständig_ausgefüllt {
            get {
                return ResourceManager.GetString("Telefon_Kunden_Nr_Bereich_nicht_vollständig_ausgefüllt", resourceCulture);
            }
        }
        
        public static string Telefonbuch {
            get {
                return ResourceManager.GetString("Telefonbuch", resourceCulture);
            }
        }
        
        public static string Telefonbuch_ausblenden {
            get {
                return ResourceManager.GetString("Telefonbuch_ausblenden", resourceCulture);
            }
        }
        
        public static string Telefoniebereich {
            get {
                return ResourceManager.GetString("Telefoniebereich", resourceCulture);
            }
        }
        
        public static string Telefonisch_angemeldet {
            get {
                return ResourceManager.GetString("Telefonisch_angemeldet", resourceCulture);
            }
        }
        
        public static string Telefonnummer {
            get {
                return ResourceManager.GetString("Telefonnummer", resourceCulture);
            }
        }
        
        public static string Telefonnummer_Prüfung {
            get {
                return ResourceManager.GetString("Telefonnummer_Prüfung", resourceCulture);
            }
        }
        
        public static string Telefonnummern_Kundennummern {
            get {
                return ResourceManager.GetString("Telefonnummern_Kundennummern", resourceCulture);
            }
        }
        
        public static string Telefonzeit {
            get {
                return ResourceManager.GetString("Telefonzeit", resourceCulture);
            }
        }
        
        public static string Termin {
            get {
                return ResourceManager.GetString("Termin", resourceCulture);
            }
        }
        
        public static string Termin_anlegen {
            get {
                return ResourceManager.GetString("Termin_anlegen", resourceCulture);
            }
        }
        
        public static string Termin_bearbeiten {
            get {
                return ResourceManager.GetString("Termin_bearbeiten", resourceCulture);
            }
        }
        
        public static string Termin_Loeschen_NewLine {
            get {
                return ResourceManager.GetString("Termin_Loeschen_NewLine", resourceCulture);
            }
        }
        
        public static string Termin_löschen {
            get {
                return ResourceManager.GetString("Termin_löschen", resourceCulture);
            }
        }
        
        public static string Termin_Wiedervorlagenübersicht {
            get {
                return ResourceManager.GetString("Termin_Wiedervorlagenübersicht", resourceCulture);
            }
        }
        
        public static string Termin_WV {
            get {
                return ResourceManager.GetString("Termin_WV", resourceCulture);
            }
        }
        
        public static string Terminerinnerung {
            get {
                return ResourceManager.GetString("Terminerinnerung", resourceCulture);
            }
        }
        
        public static string Terminvereinbarung_fuer_diese_Rufnummer {
            get {
                return ResourceManager.GetString("Terminvereinbarung_fuer_diese_Rufnummer", resourceCulture);
            }
        }
        
        public static string Testanruf {
            get {
                return ResourceManager.GetString("Testanruf", resourceCulture);
            }
        }
        
        public static string Textbaustein_kopieren {
            get {
                return ResourceManager.GetString("Textbaustein_kopieren", resourceCulture);
            }
        }
        
        public static string Textbausteine {
            get {
                return ResourceManager.GetString("Textbausteine", resourceCulture);
            }
        }
        
        public static string Textbausteine_durchsuchen {
            get {
                return ResourceManager.GetString("Textbausteine_durchsuchen", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_Datum__tt_mm_jjjj_ {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_Datum__tt_mm_jjjj_", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_Datum__tt_mm_jjjj_hh_mm_ss_ {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_Datum__tt_mm_jjjj_hh_mm_ss_", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_Datum__yyyy_mm_dd_ {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_Datum__yyyy_mm_dd_", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_Datum__yyyy_mm_dd_hh_mm_ss_ {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_Datum__yyyy_mm_dd_hh_mm_ss_", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_E_Mail_Adresse__RFC_2822_ {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_E_Mail_Adresse__RFC_2822_", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_Euro__Tausendertrennzeichen_ {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_Euro__Tausendertrennzeichen_", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_Freitext__max___0__Zeichen_ {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_Freitext__max___0__Zeichen_", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_Regulärer_Ausdruck {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_Regulärer_Ausdruck", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_Zahl {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_Zahl", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_Zahl__1_Nachkommerstelle_ {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_Zahl__1_Nachkommerstelle_", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_Zahl__2_Nachkommerstelle_ {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_Zahl__2_Nachkommerstelle_", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_Zahl__3_Nachkommerstelle_ {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_Zahl__3_Nachkommerstelle_", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_Zeit__hh_mm_ {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_Zeit__hh_mm_", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_Zeit__hh_mm_ss_ {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_Zeit__hh_mm_ss_", resourceCulture);
            }
        }
        
        public static string TextBoxElement_CreateFormatDescription_Ziffern {
            get {
                return ResourceManager.GetString("TextBoxElement_CreateFormatDescription_Ziffern", resourceCulture);
            }
        }
        
        public static string Textmodule_zuweisen {
            get {
                return ResourceManager.GetString("Textmodule_zuweisen", resourceCulture);
            }
        }
        
        public static string ThanksgivingDay {
            get {
                return ResourceManager.GetString("ThanksgivingDay", resourceCulture);
            }
        }
        
        public static string The_VoIP_self_check_will_validate_your_system_and_permission_to_check_for_any_possible_problems_ {
            get {
                return ResourceManager.GetString("The_VoIP_self_check_will_validate_your_system_and_permission_to_check_for_any_possible" +
                        "_problems.", resourceCulture);
            }
        }
        
        public static string TheseEmailsAreAlreadyQualified {
            get {
                return ResourceManager.GetString("TheseEmailsAreAlreadyQualified", resourceCulture);
            }
        }
        
        public static string TheseEmailsCanNotQualificated {
            get {
                return ResourceManager.GetString("TheseEmailsCanNotQualificated", resourceCulture);
            }
        }
        
        public static string TimeLeft {
            get {
                return ResourceManager.GetString("TimeLeft", resourceCulture);
            }
        }
        
        public static string TimeLeft_0 {
            get {
                return ResourceManager.GetString("TimeLeft_0", resourceCulture);
            }
        }
        
        public static string Titel {
            get {
                return ResourceManager.GetString("Titel", resourceCulture);
            }
        }
        
        public static string to_the_login {
            get {
                return ResourceManager.GetString("to_the_login", resourceCulture);
            }
        }
        
        public static string ToGo_Datensätze {
            get {
                return ResourceManager.GetString("ToGo_Datensätze", resourceCulture);
            }
        }
        
        public static string Tooltip_CoachingNotAllowedInCurrentGroup {
            get {
                return ResourceManager.GetString("Tooltip_CoachingNotAllowedInCurrentGroup", resourceCulture);
            }
        }
        
        public static string Tragesensor {
            get {
                return ResourceManager.GetString("Tragesensor", resourceCulture);
            }
        }
        
        public static string Treffer {
            get {
                return ResourceManager.GetString("Treffer", resourceCulture);
            }
        }
        
        public static string Twitter {
            get {
                return ResourceManager.GetString("Twitter", resourceCulture);
            }
        }
        
        public static string Twitter_Account {
            get {
                return ResourceManager.GetString("Twitter_Account", resourceCulture);
            }
        }
        
        public static string Typ {
            get {
                return ResourceManager.GetString("Typ", resourceCulture);
            }
        }
        
        public static string Übernehmen {
            get {
                return ResourceManager.GetString("Übernehmen", resourceCulture);
            }
        }
        
        public static string Überprüfen_Sie_Ihre_Gruppenauswahl {
            get {
                return ResourceManager.GetString("Überprüfen_Sie_Ihre_Gruppenauswahl", resourceCulture);
            }
        }
        
        public static string Überprüfen_Sie_Ihre_TAPI_Konfiguration_Sie_können_sich_nur_dann_Bereit_schalten_ {
            get {
                return ResourceManager.GetString("Überprüfen_Sie_Ihre_TAPI_Konfiguration_Sie_können_sich_nur_dann_Bereit_schalten_", resourceCulture);
            }
        }
        
        public static string Übersicht_Ein_Ausblenden {
            get {
                return ResourceManager.GetString("Übersicht_Ein_Ausblenden", resourceCulture);
            }
        }
        
        public static string Udp {
            get {
                return ResourceManager.GetString("Udp", resourceCulture);
            }
        }
        
        public static string UDP_connection_is_available {
            get {
                return ResourceManager.GetString("UDP_connection_is_available", resourceCulture);
            }
        }
        
        public static string Uhrzeit {
            get {
                return ResourceManager.GetString("Uhrzeit", resourceCulture);
            }
        }
        
        public static string um_ {
            get {
                return ResourceManager.GetString("um_", resourceCulture);
            }
        }
        
        public static string Umbenennen {
            get {
                return ResourceManager.GetString("Umbenennen", resourceCulture);
            }
        }
        
        public static string Umschalt_Plus {
            get {
                return ResourceManager.GetString("Umschalt_Plus", resourceCulture);
            }
        }
        
        public static string Unbegrenzt {
            get {
                return ResourceManager.GetString("Unbegrenzt", resourceCulture);
            }
        }
        
        public static string Unbekannte_Komponente {
            get {
                return ResourceManager.GetString("Unbekannte_Komponente", resourceCulture);
            }
        }
        
        public static string Unbekannter_Status {
            get {
                return ResourceManager.GetString("Unbekannter_Status", resourceCulture);
            }
        }
        
        public static string Ungültige_Nummer {
            get {
                return ResourceManager.GetString("Ungültige_Nummer", resourceCulture);
            }
        }
        
        public static string unknown {
            get {
                return ResourceManager.GetString("unknown", resourceCulture);
            }
        }
        
        public static string Unten {
            get {
                return ResourceManager.GetString("Unten", resourceCulture);
            }
        }
        
        public static string unterdrückte_rufnummer {
            get {
                return ResourceManager.GetString("unterdrückte_rufnummer", resourceCulture);
            }
        }
        
        public static string Unvollständig {
            get {
                return ResourceManager.GetString("Unvollständig", resourceCulture);
            }
        }
        
        public static string Updates_suchen {
            get {
                return ResourceManager.GetString("Updates_suchen", resourceCulture);
            }
        }
        
        public static string URL_des_Plugins {
            get {
                return ResourceManager.GetString("URL_des_Plugins", resourceCulture);
            }
        }
        
        public static string Ursp_Termin {
            get {
                return ResourceManager.GetString("Ursp_Termin", resourceCulture);
            }
        }
        
        public static string Ursprungsrouting {
            get {
                return ResourceManager.GetString("Ursprungsrouting", resourceCulture);
            }
        }
        
        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        public static string User_0_Monitor {
            get {
                return ResourceManager.GetString("User_0_Monitor", resourceCulture);
            }
        }
        
        public static string User_angem_Anz {
            get {
                return ResourceManager.GetString("User_angem_Anz", resourceCulture);
            }
        }
        
        public static string User_anordnen_nach {
            get {
                return ResourceManager.GetString("User_anordnen_nach", resourceCulture);
            }
        }
        
        public static string User_ausblenden {
            get {
                return ResourceManager.GetString("User_ausblenden", resourceCulture);
            }
        }
        
        public static string User_belegt {
            get {
                return ResourceManager.GetString("User_belegt", resourceCulture);
            }
        }
        
        public static string User_belegt_Anz {
            get {
                return ResourceManager.GetString("User_belegt_Anz", resourceCulture);
            }
        }
        
        public static string User_durchsuchen {
            get {
                return ResourceManager.GetString("User_durchsuchen", resourceCulture);
            }
        }
        
        public static string User_einblenden {
            get {
                return ResourceManager.GetString("User_einblenden", resourceCulture);
            }
        }
        
        public static string User_Eingeloggt {
            get {
                return ResourceManager.GetString("User_Eingeloggt", resourceCulture);
            }
        }
        
        public static string User_frei_Anz {
            get {
                return ResourceManager.GetString("User_frei_Anz", resourceCulture);
            }
        }
        
        public static string User_In_Nacharbeit {
            get {
                return ResourceManager.GetString("User_In_Nacharbeit", resourceCulture);
            }
        }
        
        public static string User_In_Pause {
            get {
                return ResourceManager.GetString("User_In_Pause", resourceCulture);
            }
        }
        
        public static string User_Monitor_Einstellungen {
            get {
                return ResourceManager.GetString("User_Monitor_Einstellungen", resourceCulture);
            }
        }
        
        public static string User_Nachbearb_Anz {
            get {
                return ResourceManager.GetString("User_Nachbearb_Anz", resourceCulture);
            }
        }
        
        public static string User_Pause_Anz {
            get {
                return ResourceManager.GetString("User_Pause_Anz", resourceCulture);
            }
        }
        
        public static string User_reserviert_Anz {
            get {
                return ResourceManager.GetString("User_reserviert_Anz", resourceCulture);
            }
        }
        
        public static string Usergespräch {
            get {
                return ResourceManager.GetString("Usergespräch", resourceCulture);
            }
        }
        
        public static string Usermitteilung {
            get {
                return ResourceManager.GetString("Usermitteilung", resourceCulture);
            }
        }
        
        public static string VB_Script {
            get {
                return ResourceManager.GetString("VB_Script", resourceCulture);
            }
        }
        
        public static string Verbinden {
            get {
                return ResourceManager.GetString("Verbinden", resourceCulture);
            }
        }
        
        public static string Verbindung {
            get {
                return ResourceManager.GetString("Verbindung", resourceCulture);
            }
        }
        
        public static string Verbindung_abgebrochen {
            get {
                return ResourceManager.GetString("Verbindung_abgebrochen", resourceCulture);
            }
        }
        
        public static string Verbindung_zum_Server {
            get {
                return ResourceManager.GetString("Verbindung_zum_Server", resourceCulture);
            }
        }
        
        public static string Verbindung_zum_Server_unterbrochen_ {
            get {
                return ResourceManager.GetString("Verbindung_zum_Server_unterbrochen.", resourceCulture);
            }
        }
        
        public static string Verbindung_zur_Plattform_verloren__verbinde_erneut___ {
            get {
                return ResourceManager.GetString("Verbindung_zur_Plattform_verloren,_verbinde_erneut...", resourceCulture);
            }
        }
        
        public static string Verbindungsabbruch {
            get {
                return ResourceManager.GetString("Verbindungsabbruch", resourceCulture);
            }
        }
        
        public static string Verbindungsaufbau {
            get {
                return ResourceManager.GetString("Verbindungsaufbau", resourceCulture);
            }
        }
        
        public static string Verbindungsausfbau_und_Reaktionszeit {
            get {
                return ResourceManager.GetString("Verbindungsausfbau_und_Reaktionszeit", resourceCulture);
            }
        }
        
        public static string Verbindungsdaten {
            get {
                return ResourceManager.GetString("Verbindungsdaten", resourceCulture);
            }
        }
        
        public static string Verbindungsverlust {
            get {
                return ResourceManager.GetString("Verbindungsverlust", resourceCulture);
            }
        }
    }
}
