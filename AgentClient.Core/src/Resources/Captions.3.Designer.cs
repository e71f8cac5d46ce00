namespace AgentClient.Core.Resources {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Captions
    {
        public static string DataCheckResult_PersonDetailDataErrorNotAffirmedDead {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDetailDataErrorNotAffirmedDead", resourceCulture);
            }
        }

        public static string DataCheckResult_PersonDetailDataErrorNotAffirmedMoved {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDetailDataErrorNotAffirmedMoved", resourceCulture);
            }
        }

        public static string DataCheckResult_PersonDetailDataErrorNotAffirmedMovedNewAddress {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDetailDataErrorNotAffirmedMovedNewAddress", resourceCulture);
            }
        }

        public static string DataCheckResult_PersonDetailDataOkLevel0 {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDetailDataOkLevel0", resourceCulture);
            }
        }

        public static string DataCheckResult_PersonDetailDataOkLevel1 {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDetailDataOkLevel1", resourceCulture);
            }
        }

        public static string DataCheckResult_PersonDetailDataOkLevel2 {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDetailDataOkLevel2", resourceCulture);
            }
        }

        public static string DataCheckResult_PersonDetailDataOkLevel3 {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDetailDataOkLevel3", resourceCulture);
            }
        }

        public static string DataCheckResult_PersonDetailDataOkLevel4 {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDetailDataOkLevel4", resourceCulture);
            }
        }

        public static string DataCheckResult_PersonDetailDataOkLevel5 {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDetailDataOkLevel5", resourceCulture);
            }
        }

        public static string DataCheckResult_PersonDetailDataOkPhoneNumberDetermined {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDetailDataOkPhoneNumberDetermined", resourceCulture);
            }
        }

        public static string DataCheckResult_PersonDetailDataOkRobinson {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDetailDataOkRobinson", resourceCulture);
            }
        }

        public static string DataCheckResult_SystemErrorProcedureNotAvailable {
            get {
                return ResourceManager.GetString("DataCheckResult_SystemErrorProcedureNotAvailable", resourceCulture);
            }
        }

        public static string DataCheckResult_SystemErrorTimeOut {
            get {
                return ResourceManager.GetString("DataCheckResult_SystemErrorTimeOut", resourceCulture);
            }
        }

        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }

        public static string Datei {
            get {
                return ResourceManager.GetString("Datei", resourceCulture);
            }
        }

        public static string Datei_anhängen {
            get {
                return ResourceManager.GetString("Datei_anhängen", resourceCulture);
            }
        }

        public static string Datei_auswählen {
            get {
                return ResourceManager.GetString("Datei_auswählen", resourceCulture);
            }
        }

        public static string Dateiname {
            get {
                return ResourceManager.GetString("Dateiname", resourceCulture);
            }
        }

        public static string Dateinamen_speichern {
            get {
                return ResourceManager.GetString("Dateinamen_speichern", resourceCulture);
            }
        }

        public static string DatenfeldinhalteInZwischenablage {
            get {
                return ResourceManager.GetString("DatenfeldinhalteInZwischenablage", resourceCulture);
            }
        }

        public static string Datenmaske {
            get {
                return ResourceManager.GetString("Datenmaske", resourceCulture);
            }
        }

        public static string Datensatz_angezeigt {
            get {
                return ResourceManager.GetString("Datensatz_angezeigt", resourceCulture);
            }
        }

        public static string Datensatz_anzeigen {
            get {
                return ResourceManager.GetString("Datensatz_anzeigen", resourceCulture);
            }
        }

        public static string Datensatz_bearbeiten {
            get {
                return ResourceManager.GetString("Datensatz_bearbeiten", resourceCulture);
            }
        }

        public static string Datensatz_beendet {
            get {
                return ResourceManager.GetString("Datensatz_beendet", resourceCulture);
            }
        }

        public static string Datensatz_Historie {
            get {
                return ResourceManager.GetString("Datensatz_Historie", resourceCulture);
            }
        }

        public static string Datensatzstatus {
            get {
                return ResourceManager.GetString("Datensatzstatus", resourceCulture);
            }
        }

        public static string Datensatzsuche {
            get {
                return ResourceManager.GetString("Datensatzsuche", resourceCulture);
            }
        }

        public static string Datensatzsuche_abgebrochen {
            get {
                return ResourceManager.GetString("Datensatzsuche_abgebrochen", resourceCulture);
            }
        }

        public static string DateTimeFormatString {
            get {
                return ResourceManager.GetString("DateTimeFormatString", resourceCulture);
            }
        }

        public static string Datum {
            get {
                return ResourceManager.GetString("Datum", resourceCulture);
            }
        }

        public static string Datum_Doppelpunkt {
            get {
                return ResourceManager.GetString("Datum_Doppelpunkt", resourceCulture);
            }
        }

        public static string Dauer_Nachbearb_s {
            get {
                return ResourceManager.GetString("Dauer_Nachbearb_s", resourceCulture);
            }
        }

        public static string Dauerhaft_Sperren {
            get {
                return ResourceManager.GetString("Dauerhaft_Sperren", resourceCulture);
            }
        }

        public static string Deaktivieren {
            get {
                return ResourceManager.GetString("Deaktivieren", resourceCulture);
            }
        }

        public static string Default_Pausengrund {
            get {
                return ResourceManager.GetString("Default_Pausengrund", resourceCulture);
            }
        }

        public static string DefaultCommentTimeFormatString {
            get {
                return ResourceManager.GetString("DefaultCommentTimeFormatString", resourceCulture);
            }
        }

        public static string Delete_result_code {
            get {
                return ResourceManager.GetString("Delete_result_code", resourceCulture);
            }
        }

        public static string DELETED {
            get {
                return ResourceManager.GetString("DELETED", resourceCulture);
            }
        }

        public static string Demo_anzeigen {
            get {
                return ResourceManager.GetString("Demo_anzeigen", resourceCulture);
            }
        }

        public static string Der_Agent_hat_keinen_Anruf {
            get {
                return ResourceManager.GetString("Der_Agent_hat_keinen_Anruf", resourceCulture);
            }
        }

        public static string Der_aktuell_ausgewählte_Ergebniscode_darf_nur_in_Kombination_mit_einer_Wiedervorlage_gespeichert_werden {
            get {
                return ResourceManager.GetString("Der_aktuell_ausgewählte_Ergebniscode_darf_nur_in_Kombination_mit_einer_Wiedervorlage_gespeichert_werden", resourceCulture);
            }
        }

        public static string Der_Anruf_wurde_von {
            get {
                return ResourceManager.GetString("Der_Anruf_wurde_von", resourceCulture);
            }
        }

        public static string Der_Anrufer_wünscht_einen_Rückruf {
            get {
                return ResourceManager.GetString("Der_Anrufer_wünscht_einen_Rückruf", resourceCulture);
            }
        }

        public static string Der_Authentifizierungservice_konnte_nicht_erreicht_werden {
            get {
                return ResourceManager.GetString("Der_Authentifizierungservice_konnte_nicht_erreicht_werden", resourceCulture);
            }
        }

        public static string Der_automatische_Versand_0_konnte_nicht_durchgeführt_werden_ {
            get {
                return ResourceManager.GetString("Der_automatische_Versand_0_konnte_nicht_durchgeführt_werden_", resourceCulture);
            }
        }

        public static string Der_Chat_konnte_nicht_zurückgestellt_werden {
            get {
                return ResourceManager.GetString("Der_Chat_konnte_nicht_zurückgestellt_werden", resourceCulture);
            }
        }

        public static string Der_Chatpartner_hat_sich_ausgeloggt {
            get {
                return ResourceManager.GetString("Der_Chatpartner_hat_sich_ausgeloggt", resourceCulture);
            }
        }

        public static string Der_Datensatz_wird_bereits_von_einem_anderen_User_bearbeitet {
            get {
                return ResourceManager.GetString("Der_Datensatz_wird_bereits_von_einem_anderen_User_bearbeitet", resourceCulture);
            }
        }

        public static string Der_Datensatz_wurde_nicht_gefunden {
            get {
                return ResourceManager.GetString("Der_Datensatz_wurde_nicht_gefunden", resourceCulture);
            }
        }

        public static string Der_Gesprächsleitfaden_ist_nicht_vollständig_ausgefüllt {
            get {
                return ResourceManager.GetString("Der_Gesprächsleitfaden_ist_nicht_vollständig_ausgefüllt", resourceCulture);
            }
        }

        public static string Der_Kontakt_konnte_nicht_herangeholt_werden {
            get {
                return ResourceManager.GetString("Der_Kontakt_konnte_nicht_herangeholt_werden", resourceCulture);
            }
        }

        public static string Der_Nutzer_ist_bereits_eingelogt_ {
            get {
                return ResourceManager.GetString("Der_Nutzer_ist_bereits_eingelogt.", resourceCulture);
            }
        }

        public static string Der_User_hat_keinen_Anruf {
            get {
                return ResourceManager.GetString("Der_User_hat_keinen_Anruf", resourceCulture);
            }
        }

        public static string Der_verwendete_HttpProxy_verlangt_eine_Authentifizierung {
            get {
                return ResourceManager.GetString("Der_verwendete_HttpProxy_verlangt_eine_Authentifizierung", resourceCulture);
            }
        }

        public static string Der_von_Ihnen_eingegebenene_Wert_entspricht_nicht_dem_geforderten_Format_0_ {
            get {
                return ResourceManager.GetString("Der_von_Ihnen_eingegebenene_Wert_entspricht_nicht_dem_geforderten_Format_0_", resourceCulture);
            }
        }

        public static string Der_Zeitpunkt_liegt_in_der_Vergangenheit {
            get {
                return ResourceManager.GetString("Der_Zeitpunkt_liegt_in_der_Vergangenheit", resourceCulture);
            }
        }

        public static string Der_Zeitpunkt_muss_vor_dem_0_liegen {
            get {
                return ResourceManager.GetString("Der_Zeitpunkt_muss_vor_dem_0_liegen", resourceCulture);
            }
        }

        public static string Der_Zwischenbescheid_konnte_nicht_gesendet_werden {
            get {
                return ResourceManager.GetString("Der_Zwischenbescheid_konnte_nicht_gesendet_werden", resourceCulture);
            }
        }

        public static string Deregistrieren {
            get {
                return ResourceManager.GetString("Deregistrieren", resourceCulture);
            }
        }

        public static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }

        public static string Dialer {
            get {
                return ResourceManager.GetString("Dialer", resourceCulture);
            }
        }

        public static string Dialer_hat_Anruf_gedropped {
            get {
                return ResourceManager.GetString("Dialer_hat_Anruf_gedropped", resourceCulture);
            }
        }

        public static string Dialer_konnte_Sie_nicht_erreichen {
            get {
                return ResourceManager.GetString("Dialer_konnte_Sie_nicht_erreichen", resourceCulture);
            }
        }

        public static string Dialer_Verbindung {
            get {
                return ResourceManager.GetString("Dialer_Verbindung", resourceCulture);
            }
        }

        public static string Die_ACD_ist_nicht_erreichbar {
            get {
                return ResourceManager.GetString("Die_ACD_ist_nicht_erreichbar", resourceCulture);
            }
        }

        public static string Die_ACD_ist_zurzeit_nicht_erreichbar__Bitte_wenden_Sie_sich_an_Ihren_Serviceprovider {
            get {
                return ResourceManager.GetString("Die_ACD_ist_zurzeit_nicht_erreichbar__Bitte_wenden_Sie_sich_an_Ihren_Serviceprovider", resourceCulture);
            }
        }

        public static string Die_ACD_konnte_Sie_nicht_erreichen_prüfen_Sie_Ihre_Telefonverbindung {
            get {
                return ResourceManager.GetString("Die_ACD_konnte_Sie_nicht_erreichen_prüfen_Sie_Ihre_Telefonverbindung", resourceCulture);
            }
        }

        public static string Die_Audiogeräte_wurden_neu_eingelesen {
            get {
                return ResourceManager.GetString("Die_Audiogeräte_wurden_neu_eingelesen", resourceCulture);
            }
        }

        public static string Die_Bearbeitungszeit_ist_abgelaufen__Die_Non_Voice_Bearbeitung_wird_einem_anderen_User_zugewiesen_ {
            get {
                return ResourceManager.GetString("Die_Bearbeitungszeit_ist_abgelaufen__Die_Non_Voice_Bearbeitung_wird_einem_anderen_User_zugewiesen_", resourceCulture);
            }
        }

        public static string Die_Blendingkonfiguration_ist_fehlerhaft__bitte_wenden_Sie_sich_an_Ihren_Ansprechpartner {
            get {
                return ResourceManager.GetString("Die_Blendingkonfiguration_ist_fehlerhaft__bitte_wenden_Sie_sich_an_Ihren_Ansprechpartner", resourceCulture);
            }
        }

        public static string Die_Coach_Funktion_ist_eine_Zusatzfunktion {
            get {
                return ResourceManager.GetString("Die_Coach_Funktion_ist_eine_Zusatzfunktion", resourceCulture);
            }
        }

        public static string Die_Coach_Funktion_ist_eine_Zusatzfunktion_ {
            get {
                return ResourceManager.GetString("Die_Coach_Funktion_ist_eine_Zusatzfunktion_", resourceCulture);
            }
        }

        public static string Die_Datensatzsuche_dauert_zu_lange_grenzen_Sie_Ihre_Suchkriterien_weiter_ein {
            get {
                return ResourceManager.GetString("Die_Datensatzsuche_dauert_zu_lange_grenzen_Sie_Ihre_Suchkriterien_weiter_ein", resourceCulture);
            }
        }

        public static string Die_Eingabe_ist_ungültig {
            get {
                return ResourceManager.GetString("Die_Eingabe_ist_ungültig", resourceCulture);
            }
        }

        public static string Die_max_Anzahl_pers_Termine_Wiedervorlagen_ist_in_diesem_Zeitraum_erreicht {
            get {
                return ResourceManager.GetString("Die_max_Anzahl_pers_Termine_Wiedervorlagen_ist_in_diesem_Zeitraum_erreicht", resourceCulture);
            }
        }

        public static string Die_Programmversion_dieses_Clients_ist_nicht_mehr_aktuell {
            get {
                return ResourceManager.GetString("Die_Programmversion_dieses_Clients_ist_nicht_mehr_aktuell", resourceCulture);
            }
        }

        public static string Die_Programmversion_dieses_Professional_Clients_ist_nicht_mehr_aktuell_ {
            get {
                return ResourceManager.GetString("Die_Programmversion_dieses_Professional_Clients_ist_nicht_mehr_aktuell_", resourceCulture);
            }
        }

        public static string Die_Rückrufanfrage_für_0_konnte_nicht_angelegt_werden {
            get {
                return ResourceManager.GetString("Die_Rückrufanfrage_für_0_konnte_nicht_angelegt_werden", resourceCulture);
            }
        }

        public static string Die_Rückrufanfrage_kann_nicht_übermittelt_werden {
            get {
                return ResourceManager.GetString("Die_Rückrufanfrage_kann_nicht_übermittelt_werden", resourceCulture);
            }
        }

        public static string Die_Rufnummer_wird_bereits_benutzt {
            get {
                return ResourceManager.GetString("Die_Rufnummer_wird_bereits_benutzt", resourceCulture);
            }
        }

        public static string Die_von_Ihnen_eingegebene_Benutzerkennung_ist_ungültig {
            get {
                return ResourceManager.GetString("Die_von_Ihnen_eingegebene_Benutzerkennung_ist_ungültig", resourceCulture);
            }
        }

        public static string Die_von_Ihnen_eingegebenen_Anmeldedaten_sind_ungültig_ {
            get {
                return ResourceManager.GetString("Die_von_Ihnen_eingegebenen_Anmeldedaten_sind_ungültig_", resourceCulture);
            }
        }

        public static string Dienst {
            get {
                return ResourceManager.GetString("Dienst", resourceCulture);
            }
        }

        public static string Diese_User_ausblenden {
            get {
                return ResourceManager.GetString("Diese_User_ausblenden", resourceCulture);
            }
        }

        public static string DieseEmailKonnteNichtVersendetWerden {
            get {
                return ResourceManager.GetString("DieseEmailKonnteNichtVersendetWerden", resourceCulture);
            }
        }

        public static string Do_you_really_want_to_delete_this_entry_query {
            get {
                return ResourceManager.GetString("Do_you_really_want_to_delete_this_entry_query", resourceCulture);
            }
        }

        public static string Dockingstation {
            get {
                return ResourceManager.GetString("Dockingstation", resourceCulture);
            }
        }

        public static string Dokument {
            get {
                return ResourceManager.GetString("Dokument", resourceCulture);
            }
        }

        public static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }

        public static string Drehen {
            get {
                return ResourceManager.GetString("Drehen", resourceCulture);
            }
        }

        public static string Dropdown_Filter {
            get {
                return ResourceManager.GetString("Dropdown_Filter", resourceCulture);
            }
        }

        public static string Dropped_Doppelpunkt {
            get {
                return ResourceManager.GetString("Dropped_Doppelpunkt", resourceCulture);
            }
        }

        public static string Drucken {
            get {
                return ResourceManager.GetString("Drucken", resourceCulture);
            }
        }

        public static string DruckenButton {
            get {
                return ResourceManager.GetString("DruckenButton", resourceCulture);
            }
        }

        public static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }

        public static string Durchschnitt {
            get {
                return ResourceManager.GetString("Durchschnitt", resourceCulture);
            }
        }

        public static string Durchwahl {
            get {
                return ResourceManager.GetString("Durchwahl", resourceCulture);
            }
        }

        public static string Durchwahl_erforderlich {
            get {
                return ResourceManager.GetString("Durchwahl_erforderlich", resourceCulture);
            }
        }

        public static string Durchwahllänge {
            get {
                return ResourceManager.GetString("Durchwahllänge", resourceCulture);
            }
        }

        public static string E_Mail {
            get {
                return ResourceManager.GetString("E_Mail", resourceCulture);
            }
        }

        public static string E_Mail_Adresse {
            get {
                return ResourceManager.GetString("E_Mail_Adresse", resourceCulture);
            }
        }

        public static string E_Mail_Adressen {
            get {
                return ResourceManager.GetString("E_Mail_Adressen", resourceCulture);
            }
        }

        public static string E_Mail_Anhang_als_PDF_Dokument {
            get {
                return ResourceManager.GetString("E_Mail_Anhang_als_PDF-Dokument", resourceCulture);
            }
        }

        public static string E_Mail_Bearbeitung {
            get {
                return ResourceManager.GetString("E_Mail_Bearbeitung", resourceCulture);
            }
        }

        public static string E_Mail_mit_Screenshot {
            get {
                return ResourceManager.GetString("E_Mail_mit_Screenshot", resourceCulture);
            }
        }

        public static string E_Mail_ohne_Screenshot {
            get {
                return ResourceManager.GetString("E_Mail_ohne_Screenshot", resourceCulture);
            }
        }

        public static string E_Mail_senden {
            get {
                return ResourceManager.GetString("E-Mail_senden", resourceCulture);
            }
        }

        public static string E_Mail_Verlauf_anhängen {
            get {
                return ResourceManager.GetString("E-Mail-Verlauf_anhängen", resourceCulture);
            }
        }

        public static string E_Mails {
            get {
                return ResourceManager.GetString("E_Mails", resourceCulture);
            }
        }

        public static string EarlyMayBankHoliday {
            get {
                return ResourceManager.GetString("EarlyMayBankHoliday", resourceCulture);
            }
        }

        public static string Echo_Unterdrückung {
            get {
                return ResourceManager.GetString("Echo_Unterdrückung", resourceCulture);
            }
        }

        public static string Eigene_Nachricht {
            get {
                return ResourceManager.GetString("Eigene_Nachricht", resourceCulture);
            }
        }

        public static string Ein_anderer_User_ist_bereits_mit_dieser_PIN_angemeldet {
            get {
                return ResourceManager.GetString("Ein_anderer_User_ist_bereits_mit_dieser_PIN_angemeldet", resourceCulture);
            }
        }

        public static string Ein_Ergebniscode_konnte_nicht_automatisch_zugewiesen_werden {
            get {
                return ResourceManager.GetString("Ein_Ergebniscode_konnte_nicht_automatisch_zugewiesen_werden", resourceCulture);
            }
        }

        public static string Ein_Testanruf_kann_nurgetätigt_werden {
            get {
                return ResourceManager.GetString("Ein_Testanruf_kann_nurgetätigt_werden", resourceCulture);
            }
        }

        public static string Einbuchen {
            get {
                return ResourceManager.GetString("Einbuchen", resourceCulture);
            }
        }

        public static string Einbuchen_Abmelden_ACD {
            get {
                return ResourceManager.GetString("Einbuchen_Abmelden_ACD", resourceCulture);
            }
        }

        public static string Einbuchen_in_die_ACD {
            get {
                return ResourceManager.GetString("Einbuchen_in_die_ACD", resourceCulture);
            }
        }

        public static string Einbuchen_ist_fehlgeschlagen {
            get {
                return ResourceManager.GetString("Einbuchen_ist_fehlgeschlagen", resourceCulture);
            }
        }

        public static string Einen_Moment_Geduld {
            get {
                return ResourceManager.GetString("Einen_Moment_Geduld", resourceCulture);
            }
        }

        public static string Einfügen {
            get {
                return ResourceManager.GetString("Einfügen", resourceCulture);
            }
        }

        public static string Eingabegerät {
            get {
                return ResourceManager.GetString("Eingabegerät", resourceCulture);
            }
        }

        public static string Eingang {
            get {
                return ResourceManager.GetString("Eingang", resourceCulture);
            }
        }

        public static string Eingangszeit {
            get {
                return ResourceManager.GetString("Eingangszeit", resourceCulture);
            }
        }

        public static string Eingehende_Anr {
            get {
                return ResourceManager.GetString("Eingehende_Anr", resourceCulture);
            }
        }

        public static string Eingehende_Anrufe {
            get {
                return ResourceManager.GetString("Eingehende_Anrufe", resourceCulture);
            }
        }

        public static string Einklappen {
            get {
                return ResourceManager.GetString("Einklappen", resourceCulture);
            }
        }

        public static string Einstellungen {
            get {
                return ResourceManager.GetString("Einstellungen", resourceCulture);
            }
        }

        public static string Einstellungen_TAPI_Leitung {
            get {
                return ResourceManager.GetString("Einstellungen_TAPI_Leitung", resourceCulture);
            }
        }

        public static string Eintrag_löschen {
            get {
                return ResourceManager.GetString("Eintrag_löschen", resourceCulture);
            }
        }

        public static string Eintritt_in_Wartefeld {
            get {
                return ResourceManager.GetString("Eintritt_in_Wartefeld", resourceCulture);
            }
        }

        public static string Einzelansicht {
            get {
                return ResourceManager.GetString("Einzelansicht", resourceCulture);
            }
        }

        public static string Email_Fenster_AlwaysOnTop {
            get {
                return ResourceManager.GetString("Email_Fenster_AlwaysOnTop", resourceCulture);
            }
        }

        public static string Email_Preview {
            get {
                return ResourceManager.GetString("Email_Preview", resourceCulture);
            }
        }

        public static string EMailQualifying {
            get {
                return ResourceManager.GetString("EMailQualifying", resourceCulture);
            }
        }

        public static string EMailReason {
            get {
                return ResourceManager.GetString("EMailReason", resourceCulture);
            }
        }

        public static string EmailWeiterleiten {
            get {
                return ResourceManager.GetString("EmailWeiterleiten", resourceCulture);
            }
        }

        public static string Empfangene_Emails {
            get {
                return ResourceManager.GetString("Empfangene_Emails", resourceCulture);
            }
        }

        public static string EMS_Stopp {
            get {
                return ResourceManager.GetString("EMS_Stopp", resourceCulture);
            }
        }

        public static string Ende {
            get {
                return ResourceManager.GetString("Ende", resourceCulture);
            }
        }

        public static string Enter_contact_reason {
            get {
                return ResourceManager.GetString("Enter_contact_reason", resourceCulture);
            }
        }

        public static string Entfernen {
            get {
                return ResourceManager.GetString("Entfernen", resourceCulture);
            }
        }

        public static string Entfernung {
            get {
                return ResourceManager.GetString("Entfernung", resourceCulture);
            }
        }

        public static string Entfernung_vom_Mitarbeiter_berechnen {
            get {
                return ResourceManager.GetString("Entfernung_vom_Mitarbeiter_berechnen", resourceCulture);
            }
        }

        public static string Entfernung_vom_Termin_berechnen {
            get {
                return ResourceManager.GetString("Entfernung_vom_Termin_berechnen", resourceCulture);
            }
        }

        public static string Entfernungsmessung {
            get {
                return ResourceManager.GetString("Entfernungsmessung", resourceCulture);
            }
        }

        public static string entgangen {
            get {
                return ResourceManager.GetString("entgangen", resourceCulture);
            }
        }

        public static string Entgangene_Anr {
            get {
                return ResourceManager.GetString("Entgangene_Anr", resourceCulture);
            }
        }

        public static string Entgangene_Anrufe {
            get {
                return ResourceManager.GetString("Entgangene_Anrufe", resourceCulture);
            }
        }

        public static string Entgangener_Anruf {
            get {
                return ResourceManager.GetString("Entgangener_Anruf", resourceCulture);
            }
        }

        public static string Entscheiderkontakte {
            get {
                return ResourceManager.GetString("Entscheiderkontakte", resourceCulture);
            }
        }

        public static string Entwicklungsmodus {
            get {
                return ResourceManager.GetString("Entwicklungsmodus", resourceCulture);
            }
        }

        public static string Entwicklungswerkzeuge {
            get {
                return ResourceManager.GetString("Entwicklungswerkzeuge", resourceCulture);
            }
        }

        public static string Erfolgreich {
            get {
                return ResourceManager.GetString("Erfolgreich", resourceCulture);
            }
        }

        public static string Ergebnis {
            get {
                return ResourceManager.GetString("Ergebnis", resourceCulture);
            }
        }

        public static string Ergebnis_Code {
            get {
                return ResourceManager.GetString("Ergebnis_Code", resourceCulture);
            }
        }

        public static string Ergebnismenge_zu_hoch {
            get {
                return ResourceManager.GetString("Ergebnismenge_zu_hoch", resourceCulture);
            }
        }

        public static string Erneut_suchen {
            get {
                return ResourceManager.GetString("Erneut_suchen", resourceCulture);
            }
        }

        public static string Erneut_versuchen {
            get {
                return ResourceManager.GetString("Erneut_versuchen", resourceCulture);
            }
        }

        public static string Erreichb_00_00 {
            get {
                return ResourceManager.GetString("Erreichb_00_00", resourceCulture);
            }
        }

        public static string Erreichbarkeit {
            get {
                return ResourceManager.GetString("Erreichbarkeit", resourceCulture);
            }
        }

        public static string Erreichbarkeit__zzt {
            get {
                return ResourceManager.GetString("Erreichbarkeit__zzt", resourceCulture);
            }
        }

        public static string Erreichbarkeit_0_Prozent {
            get {
                return ResourceManager.GetString("Erreichbarkeit_0_Prozent", resourceCulture);
            }
        }

        public static string Erreichbarkeit_anrufen {
            get {
                return ResourceManager.GetString("Erreichbarkeit_anrufen", resourceCulture);
            }
        }

        public static string Erstkontakt {
            get {
                return ResourceManager.GetString("Erstkontakt", resourceCulture);
            }
        }

        public static string Erweiterte_Suche {
            get {
                return ResourceManager.GetString("Erweiterte_Suche", resourceCulture);
            }
        }

        public static string Erweitertes_Verfahren_verwenden {
            get {
                return ResourceManager.GetString("Erweitertes_Verfahren_verwenden", resourceCulture);
            }
        }

        public static string Es_gab_einen_Fehler_beim_Abrufen_der_Transaktion__0_Entweder_ist_der_Webservice_nicht_erreichbar_oder_die_UUID_existiert_nicht_ {
            get {
                return ResourceManager.GetString("Es_gab_einen_Fehler_beim_Abrufen_der_Transaktion__0_Entweder_ist_der_Webservice_nicht_erreichbar_oder_die_UUID_existiert_nicht_", resourceCulture);
            }
        }

        public static string Es_ist_ein_Fehler_beim_Bearbeiten_der_Nachricht_aufgetreten {
            get {
                return ResourceManager.GetString("Es_ist_ein_Fehler_beim_Bearbeiten_der_Nachricht_aufgetreten", resourceCulture);
            }
        }

        public static string Es_ist_ein_Systemfehler_aufgetreten_ {
            get {
                return ResourceManager.GetString("Es_ist_ein_Systemfehler_aufgetreten_", resourceCulture);
            }
        }

        public static string Es_kam_zu_einem_Technischen_Fehler_bei_der_Authentifizierung {
            get {
                return ResourceManager.GetString("Es_kam_zu_einem_Technischen_Fehler_bei_der_Authentifizierung", resourceCulture);
            }
        }

        public static string Es_konnte_keine_Kommunikation_zum_Server_aufgebaut_werden_ {
            get {
                return ResourceManager.GetString("Es_konnte_keine_Kommunikation_zum_Server_aufgebaut_werden_", resourceCulture);
            }
        }

        public static string Es_muss_ein_Ergebniscode_oder_eine_Wiedervorlage_gesetzt_sein {
            get {
                return ResourceManager.GetString("Es_muss_ein_Ergebniscode_oder_eine_Wiedervorlage_gesetzt_sein", resourceCulture);
            }
        }

        public static string Es_scheint_Probleme_bei_der_Anrufannahme_zu_geben {
            get {
                return ResourceManager.GetString("Es_scheint_Probleme_bei_der_Anrufannahme_zu_geben", resourceCulture);
            }
        }

        public static string Euro {
            get {
                return ResourceManager.GetString("Euro", resourceCulture);
            }
        }

        public static string ExtensionIsAlreadyInUse {
            get {
                return ResourceManager.GetString("ExtensionIsAlreadyInUse", resourceCulture);
            }
        }

        public static string Extern {
            get {
                return ResourceManager.GetString("Extern", resourceCulture);
            }
        }

        public static string Extern_Weiterleiten {
            get {
                return ResourceManager.GetString("Extern_Weiterleiten", resourceCulture);
            }
        }

        public static string Extras {
            get {
                return ResourceManager.GetString("Extras", resourceCulture);
            }
        }

        public static string Facebook {
            get {
                return ResourceManager.GetString("Facebook", resourceCulture);
            }
        }

        public static string Facebook_Account {
            get {
                return ResourceManager.GetString("Facebook_Account", resourceCulture);
            }
        }

        public static string Failed_to_get_access_to_local_media_due_to_error {
            get {
                return ResourceManager.GetString("Failed_to_get_access_to_local_media_due_to_error", resourceCulture);
            }
        }

        public static string Falsche_Nr {
            get {
                return ResourceManager.GetString("Falsche_Nr", resourceCulture);
            }
        }

        public static string Falsche_Nummer {
            get {
                return ResourceManager.GetString("Falsche_Nummer", resourceCulture);
            }
        }
    }
}
