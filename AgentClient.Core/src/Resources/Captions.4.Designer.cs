namespace AgentClient.Core.Resources {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde automatisch von der StronglyTypedResourceBuilder-Klasse
    // über ein Tool wie ResGen oder Visual Studio generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Captions {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fax ähnelt.
        /// </summary>
        public static string Fax {
            get {
                return ResourceManager.GetString("Fax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fax erkannt ähnelt.
        /// </summary>
        public static string Fax_erkannt {
            get {
                return ResourceManager.GetString("Fax_erkannt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Faxgerät erkannt ähnelt.
        /// </summary>
        public static string Faxgerät_erkannt {
            get {
                return ResourceManager.GetString("Faxgerät_erkannt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler ähnelt.
        /// </summary>
        public static string Fehler {
            get {
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler 500 ähnelt.
        /// </summary>
        public static string Fehler_500 {
            get {
                return ResourceManager.GetString("Fehler_500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler bei der Rückfrage ähnelt.
        /// </summary>
        public static string Fehler_bei_der_Rückfrage {
            get {
                return ResourceManager.GetString("Fehler_bei_der_Rückfrage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler bei der Rückrufanfrage ähnelt.
        /// </summary>
        public static string Fehler_bei_der_Rückrufanfrage {
            get {
                return ResourceManager.GetString("Fehler_bei_der_Rückrufanfrage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler bei der Weiterleitung ähnelt.
        /// </summary>
        public static string Fehler_bei_der_Weiterleitung {
            get {
                return ResourceManager.GetString("Fehler_bei_der_Weiterleitung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler bei Login ähnelt.
        /// </summary>
        public static string Fehler_bei_Login {
            get {
                return ResourceManager.GetString("Fehler_bei_Login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler bei Login.  Fehlercode ähnelt.
        /// </summary>
        public static string Fehler_bei_Login_Fehlercode {
            get {
                return ResourceManager.GetString("Fehler_bei_Login_Fehlercode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Laden der Komponente ähnelt.
        /// </summary>
        public static string Fehler_beim_Laden_der_Komponente {
            get {
                return ResourceManager.GetString("Fehler_beim_Laden_der_Komponente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler in der Datenmaske ähnelt.
        /// </summary>
        public static string Fehler_in_der_Datenmaske {
            get {
                return ResourceManager.GetString("Fehler_in_der_Datenmaske", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler: Keine Email Adresse ähnelt.
        /// </summary>
        public static string Fehler_Keine_Email_Adresse {
            get {
                return ResourceManager.GetString("Fehler_Keine_Email_Adresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler: Ungültige Email -Adressen ähnelt.
        /// </summary>
        public static string Fehler_Ungültige_Email_Adressen {
            get {
                return ResourceManager.GetString("Fehler_Ungültige_Email_Adressen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehlgeschlagen ähnelt.
        /// </summary>
        public static string Fehlgeschlagen {
            get {
                return ResourceManager.GetString("Fehlgeschlagen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fertig ähnelt.
        /// </summary>
        public static string Fertig {
            get {
                return ResourceManager.GetString("Fertig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Feststelltaste ist aktiviert ähnelt.
        /// </summary>
        public static string Feststelltaste_ist_aktiviert {
            get {
                return ResourceManager.GetString("Feststelltaste_ist_aktiviert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filter ähnelt.
        /// </summary>
        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        public static string Filter_für_Monitor_ACD_User {
            get {
                return ResourceManager.GetString("Filter_für_Monitor_ACD_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filtern ähnelt.
        /// </summary>
        public static string Filtern {
            get {
                return ResourceManager.GetString("Filtern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Finden ähnelt.
        /// </summary>
        public static string Finden {
            get {
                return ResourceManager.GetString("Finden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firmenstandort ähnelt.
        /// </summary>
        public static string Firmenstandort {
            get {
                return ResourceManager.GetString("Firmenstandort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die First and Lastname ähnelt.
        /// </summary>
        public static string First_and_Lastname {
            get {
                return ResourceManager.GetString("First_and_Lastname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FirstName ähnelt.
        /// </summary>
        public static string FirstName {
            get {
                return ResourceManager.GetString("FirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Folgende Controller sind bereits auf diesem Computer konfiguriert: ähnelt.
        /// </summary>
        public static string Folgende_Controller_sind_bereits_auf_diesem_Computer_konfiguriert_ {
            get {
                return ResourceManager.GetString("Folgende_Controller_sind_bereits_auf_diesem_Computer_konfiguriert_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Foreward ähnelt.
        /// </summary>
        public static string Foreward {
            get {
                return ResourceManager.GetString("Foreward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verbindung ähnelt.
        /// </summary>
        public static string Form4Com_MessageBox_Connection_Text {
            get {
                return ResourceManager.GetString("Form4Com_MessageBox_Connection_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler bei dem Erstellen eines Screenshot ähnelt.
        /// </summary>
        public static string Form4Com_MessageBox_Message_SreenShot {
            get {
                return ResourceManager.GetString("Form4Com_MessageBox_Message_SreenShot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mehr ähnelt.
        /// </summary>
        public static string FormAcdTableStatistic_changeSize_Mehr {
            get {
                return ResourceManager.GetString("FormAcdTableStatistic_changeSize_Mehr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Weniger ähnelt.
        /// </summary>
        public static string FormAcdTableStatistic_changeSize_Weniger {
            get {
                return ResourceManager.GetString("FormAcdTableStatistic_changeSize_Weniger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Termin kann nicht übernommen werden, da es zu einer Überschneidung mit einem anderen Termin kommt. ähnelt.
        /// </summary>
        public static string FormCalendarEntry_BtSaveClick_Der_Termin_kann_nicht_übernommen_werden__da_es_zu_einer_Überschneidung_mit_einem_anderen_Termin_kommt_ {
            get {
                return ResourceManager.GetString("FormCalendarEntry_BtSaveClick_Der_Termin_kann_nicht_übernommen_werden__da_es_zu_einer_Üb" +
                        "erschneidung_mit_einem_anderen_Termin_kommt_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  ähnelt.
        /// </summary>
        public static string FormCampaignList_HandleCellValueChanged_ {
            get {
                return ResourceManager.GetString("FormCampaignList_HandleCellValueChanged_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie eine gültige Konfigurationszeichenfolge ein:
        ///
        ///{0}
        ///
        ///Diese erhalten Sie bei Ihrem Ansprechpartner. ähnelt.
        /// </summary>
        public static string FormConnectionConfiguration_FormConnectionConfiguration_Geben_Sie_eine_gültige_Konfigurationszeichenfolge_ein__0_Diese_erhalten_Sie_bei_Ihrem_Ansprechpartner_ {
            get {
                return ResourceManager.GetString("FormConnectionConfiguration_FormConnectionConfiguration_Geben_Sie_eine_gültige_Konfigurat" +
                        "ionszeichenfolge_ein__0_Diese_erhalten_Sie_bei_Ihrem_Ansprechpartner_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl der letzten Kontakte ähnelt.
        /// </summary>
        public static string FormContactHistorySettings_Anzahl_der_letzten_Kontakte {
            get {
                return ResourceManager.GetString("FormContactHistorySettings_Anzahl_der_letzten_Kontakte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppen in der Detailansicht anzeigen ähnelt.
        /// </summary>
        public static string FormContactHistorySettings_Gruppen_in_der_Detailansicht_anzeigen {
            get {
                return ResourceManager.GetString("FormContactHistorySettings_Gruppen_in_der_Detailansicht_anzeigen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppierung in Zeiträume (Heute, Gestern, letzte Woche, etc.) ähnelt.
        /// </summary>
        public static string FormContactHistorySettings_Gruppierung_in_Zeiträume__Heute__Gestern__letzte_Woche__etc__ {
            get {
                return ResourceManager.GetString("FormContactHistorySettings_Gruppierung_in_Zeiträume__Heute__Gestern__letzte_Woche__etc" +
                        "__", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzte Kontakte in der Detailansicht anzeigen ähnelt.
        /// </summary>
        public static string FormContactHistorySettings_Letzte_Kontakte_in_der_Detailansicht_anzeigen {
            get {
                return ResourceManager.GetString("FormContactHistorySettings_Letzte_Kontakte_in_der_Detailansicht_anzeigen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leitfaden löschen ähnelt.
        /// </summary>
        public static string FormGuideline_OnButtonDelete_Click_Leitfaden_löschen {
            get {
                return ResourceManager.GetString("FormGuideline_OnButtonDelete_Click_Leitfaden_löschen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sind Sie wirklich sicher, dass Sie alle Eingaben löschen möchten? ähnelt.
        /// </summary>
        public static string FormGuideline_OnButtonDelete_Click_Sind_Sie_wirklich_sicher__dass_Sie_alle_Eingaben_löschen_möchten_ {
            get {
                return ResourceManager.GetString("FormGuideline_OnButtonDelete_Click_Sind_Sie_wirklich_sicher__dass_Sie_alle_Eingaben_lösc" +
                        "hen_möchten_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie haben den Gesprächsleitfaden noch nicht vollständig ausgefüllt. ähnelt.
        /// </summary>
        public static string FormGuideline_OnButtonSave_Click_Sie_haben_den_Gesprächsleitfaden_noch_nicht_vollständig_ausgefüllt_ {
            get {
                return ResourceManager.GetString("FormGuideline_OnButtonSave_Click_Sie_haben_den_Gesprächsleitfaden_noch_nicht_vollständig" +
                        "_ausgefüllt_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &quot;{0}&quot; wurde um &quot;{1}&quot; gespeichert. ähnelt.
        /// </summary>
        public static string FormGuideline_ShowFinishPage__0__wurde_um__1__gespeichert_ {
            get {
                return ResourceManager.GetString("FormGuideline_ShowFinishPage__0__wurde_um__1__gespeichert_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Logging sollte nur zu Test- und Wartungszwecken aktiviert werden. Für jede Änderung der Einstellung , muss der TAPI-Dienst einmal neu gestartet werden. ähnelt.
        /// </summary>
        public static string FormOverview_FormOverview_Das_Logging_sollte_nur_zu_Test_und_Wartungszwecken_aktiviert_werden__Für_jede_Änderung_der_Einstellung__muss_der_TAPI_Dienst_einmal_neu_gestartet_werden_ {
            get {
                return ResourceManager.GetString("FormOverview_FormOverview_Das_Logging_sollte_nur_zu_Test_und_Wartungszwecken_aktiviert_w" +
                        "erden__Für_jede_Änderung_der_Einstellung__muss_der_TAPI_Dienst_einmal_neu_gesta" +
                        "rtet_werden_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie haben einen Ergebniscode - {0} - ausgewählt und gleichzeitig eine Wiedervorlage - &quot;{1}&quot; - gesetzt. ähnelt.
        /// </summary>
        public static string FormResultCodeWithAppointmentInfo_FormResultCodeWithAppointmentInfo_Sie_haben_einen_Ergebniscode___0___ausgewählt_und_gleichzeitig_eine_Wiedervorlage___1___gesetzt_ {
            get {
                return ResourceManager.GetString("FormResultCodeWithAppointmentInfo_FormResultCodeWithAppointmentInfo_Sie_haben_einen_Ergeb" +
                        "niscode___0___ausgewählt_und_gleichzeitig_eine_Wiedervorlage___1___gesetzt_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Visitenkarte ähnelt.
        /// </summary>
        public static string FormStandingDataDetails {
            get {
                return ResourceManager.GetString("FormStandingDataDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fortschritt Download ähnelt.
        /// </summary>
        public static string Fortschritt_Download {
            get {
                return ResourceManager.GetString("Fortschritt_Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Forward Call ähnelt.
        /// </summary>
        public static string ForwardCall {
            get {
                return ResourceManager.GetString("ForwardCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ? ähnelt.
        /// </summary>
        public static string Fragezeichen {
            get {
                return ResourceManager.GetString("Fragezeichen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Frei ähnelt.
        /// </summary>
        public static string Free {
            get {
                return ResourceManager.GetString("Free", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Frei für eingehende Kontakte ähnelt.
        /// </summary>
        public static string Frei_für_eingehende_Kontakte {
            get {
                return ResourceManager.GetString("Frei_für_eingehende_Kontakte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Frei (letzter Anwahlversuch lokal besetzt, ISDN Code: ähnelt.
        /// </summary>
        public static string Frei_letzter_Anwahlversuch_lokal_besetzt_ISDN_Code_ {
            get {
                return ResourceManager.GetString("Frei_letzter_Anwahlversuch_lokal_besetzt_ISDN_Code_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die freie Texteingabe ähnelt.
        /// </summary>
        public static string freie_Texteingabe {
            get {
                return ResourceManager.GetString("freie_Texteingabe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Freie User ähnelt.
        /// </summary>
        public static string Freie_User {
            get {
                return ResourceManager.GetString("Freie_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Von ähnelt.
        /// </summary>
        public static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Von {0} bis {1} ähnelt.
        /// </summary>
        public static string From_0_To_1 {
            get {
                return ResourceManager.GetString("From_0_To_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Früher (diesen Monat) ähnelt.
        /// </summary>
        public static string Frueher_diesen_Monat {
            get {
                return ResourceManager.GetString("Frueher_diesen_Monat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FTP ähnelt.
        /// </summary>
        public static string FTP {
            get {
                return ResourceManager.GetString("FTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Führen sie den Self Check durch um Probleme zu ermitteln ähnelt.
        /// </summary>
        public static string Führen_Sie_den_Self_Check_aus_um_Probleme_zu_ermitteln {
            get {
                return ResourceManager.GetString("Führen_Sie_den_Self-Check_aus_um_Probleme_zu_ermitteln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Führen sie den Self Check durch um Probleme zu ermitteln ähnelt.
        /// </summary>
        public static string Führen_sie_den_Self_Check_durch_um_Probleme_zu_ermitteln {
            get {
                return ResourceManager.GetString("Führen_sie_den_Self_Check_durch_um_Probleme_zu_ermitteln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte füllen Sie das Freitextfeld zur Benennung der Gesprächsaufzeichnung aus. ähnelt.
        /// </summary>
        public static string Füllen_Sie_das_Freitextfeld_zur_Benennung_der_Gesprächsaufzeichnung_aus {
            get {
                return ResourceManager.GetString("Füllen_Sie_das_Freitextfeld_zur_Benennung_der_Gesprächsaufzeichnung_aus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Füllen Sie die beiden Freitextfelder zur Benennung der Gesprächsaufzeichnung aus ähnelt.
        /// </summary>
        public static string Füllen_Sie_die_beiden_Freitextfelder_zur_Benennung_der_Gesprächsaufzeichnung_aus {
            get {
                return ResourceManager.GetString("Füllen_Sie_die_beiden_Freitextfelder_zur_Benennung_der_Gesprächsaufzeichnung_aus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Funktionsbereich ähnelt.
        /// </summary>
        public static string Funktionsbereich {
            get {
                return ResourceManager.GetString("Funktionsbereich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Funktionsfeld auswählen ähnelt.
        /// </summary>
        public static string Funktionsfeld_auswählen {
            get {
                return ResourceManager.GetString("Funktionsfeld_auswählen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Für Ihre aktuelle Pause haben Sie noch keinen Pausengrund gespeichert. ähnelt.
        /// </summary>
        public static string Für_Ihre_aktuelle_Pause_haben_Sie_noch_keinen_Pausengrund_gespeichert_ {
            get {
                return ResourceManager.GetString("Für_Ihre_aktuelle_Pause_haben_Sie_noch_keinen_Pausengrund_gespeichert_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie das Passwort ein ähnelt.
        /// </summary>
        public static string Geben_Sie_das_Passwort_ein {
            get {
                return ResourceManager.GetString("Geben_Sie_das_Passwort_ein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie dem Client Zugriff auf Ihr Mikrofon um VoIP Funktionalitäten zu nutzen ähnelt.
        /// </summary>
        public static string Geben_Sie_dem_Client_Zugriff_auf_Ihr_Mikrofon_um_VoIP_Funktionalitäten_zu_nutzen {
            get {
                return ResourceManager.GetString("Geben_Sie_dem_Client_Zugriff_auf_Ihr_Mikrofon_um_VoIP_Funktionalitäten_zu_nutzen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie eine gültige E-Mailadresse ein ähnelt.
        /// </summary>
        public static string Geben_Sie_eine_gültige_E_Mailadresse_ein {
            get {
                return ResourceManager.GetString("Geben_Sie_eine_gültige_E_Mailadresse_ein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die geholt ähnelt.
        /// </summary>
        public static string geholt {
            get {
                return ResourceManager.GetString("geholt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geprüfte Kontodaten ähnelt.
        /// </summary>
        public static string Geprüfte_Kontodaten {
            get {
                return ResourceManager.GetString("Geprüfte_Kontodaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geringe Entfernung ähnelt.
        /// </summary>
        public static string Geringe_Entfernung {
            get {
                return ResourceManager.GetString("Geringe_Entfernung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die gesamt ähnelt.
        /// </summary>
        public static string Gesamt {
            get {
                return ResourceManager.GetString("Gesamt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesendet ähnelt.
        /// </summary>
        public static string Gesendet {
            get {
                return ResourceManager.GetString("Gesendet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gespräch ähnelt.
        /// </summary>
        public static string Gespräch {
            get {
                return ResourceManager.GetString("Gespräch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesprächs #{0} Bewertung ähnelt.
        /// </summary>
        public static string Gesprächs_0_Bewertung {
            get {
                return ResourceManager.GetString("Gesprächs_0_Bewertung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesprächsbewertung ähnelt.
        /// </summary>
        public static string Gesprächsbewertung {
            get {
                return ResourceManager.GetString("Gesprächsbewertung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesprächsleitfaden ähnelt.
        /// </summary>
        public static string Gesprächsleitfaden {
            get {
                return ResourceManager.GetString("Gesprächsleitfaden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesprächszeit ähnelt.
        /// </summary>
        public static string Gesprächszeit {
            get {
                return ResourceManager.GetString("Gesprächszeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesprächszeit ausgehende Anrufe ähnelt.
        /// </summary>
        public static string Gesprächszeit_ausgehende_Anrufe {
            get {
                return ResourceManager.GetString("Gesprächszeit_ausgehende_Anrufe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesprächszeit eingehende Anrufe ähnelt.
        /// </summary>
        public static string Gesprächszeit_eingehende_Anrufe {
            get {
                return ResourceManager.GetString("Gesprächszeit_eingehende_Anrufe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gestern ähnelt.
        /// </summary>
        public static string Gestern {
            get {
                return ResourceManager.GetString("Gestern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die getUserMedia failed with exception ähnelt.
        /// </summary>
        public static string getUserMedia_failed_with_exception {
            get {
                return ResourceManager.GetString("getUserMedia_failed_with_exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gleich weiter ähnelt.
        /// </summary>
        public static string Gleich_weiter {
            get {
                return ResourceManager.GetString("Gleich_weiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gleiches Ausgabegerät ähnelt.
        /// </summary>
        public static string Gleiches_Ausgabegerät {
            get {
                return ResourceManager.GetString("Gleiches_Ausgabegerät", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Glob. ähnelt.
        /// </summary>
        public static string Glob_ {
            get {
                return ResourceManager.GetString("Glob_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Global ähnelt.
        /// </summary>
        public static string Global {
            get {
                return ResourceManager.GetString("Global", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Globale Termine ähnelt.
        /// </summary>
        public static string Globale_Termine {
            get {
                return ResourceManager.GetString("Globale_Termine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Globale Wiedervorlage ähnelt.
        /// </summary>
        public static string Globale_Wiedervorlage {
            get {
                return ResourceManager.GetString("Globale_Wiedervorlage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Globale Wiedervorlagen ähnelt.
        /// </summary>
        public static string Globale_Wiedervorlagen {
            get {
                return ResourceManager.GetString("Globale_Wiedervorlagen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Globaler Termin ähnelt.
        /// </summary>
        public static string Globaler_Termin {
            get {
                return ResourceManager.GetString("Globaler_Termin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Größeneinstellungen ähnelt.
        /// </summary>
        public static string Größeneinstellungen {
            get {
                return ResourceManager.GetString("Größeneinstellungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grund / Detailgrund ähnelt.
        /// </summary>
        public static string Grund_Detailgrund {
            get {
                return ResourceManager.GetString("Grund_Detailgrund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grund hinzufügen ähnelt.
        /// </summary>
        public static string Grund_hinzufügen {
            get {
                return ResourceManager.GetString("Grund_hinzufügen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppe ähnelt.
        /// </summary>
        public static string Gruppe {
            get {
                return ResourceManager.GetString("Gruppe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppe geblockt ähnelt.
        /// </summary>
        public static string Gruppe_geblockt {
            get {
                return ResourceManager.GetString("Gruppe_geblockt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppe ähnelt.
        /// </summary>
        public static string Gruppe_Kontaktinfo_Voice_Screenreader {
            get {
                return ResourceManager.GetString("Gruppe_Kontaktinfo_Voice_Screenreader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppe wählen ähnelt.
        /// </summary>
        public static string Gruppe_wählen {
            get {
                return ResourceManager.GetString("Gruppe_wählen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppen ähnelt.
        /// </summary>
        public static string Gruppen {
            get {
                return ResourceManager.GetString("Gruppen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppen 0 Monitor ähnelt.
        /// </summary>
        public static string Gruppen_0_Monitor {
            get {
                return ResourceManager.GetString("Gruppen_0_Monitor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppen entfernen ähnelt.
        /// </summary>
        public static string Gruppen_entfernen {
            get {
                return ResourceManager.GetString("Gruppen_entfernen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppen Filter ähnelt.
        /// </summary>
        public static string Gruppen_Filter {
            get {
                return ResourceManager.GetString("Gruppen_Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppen hinzufügen ähnelt.
        /// </summary>
        public static string Gruppen_hinzufügen {
            get {
                return ResourceManager.GetString("Gruppen_hinzufügen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppen Monitor ähnelt.
        /// </summary>
        public static string Gruppen_Monitor {
            get {
                return ResourceManager.GetString("Gruppen_Monitor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppenansicht ähnelt.
        /// </summary>
        public static string Gruppenansicht {
            get {
                return ResourceManager.GetString("Gruppenansicht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppenauswahl ähnelt.
        /// </summary>
        public static string Gruppenauswahl {
            get {
                return ResourceManager.GetString("Gruppenauswahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppenfilter aktivieren ähnelt.
        /// </summary>
        public static string Gruppenfilter_aktivieren {
            get {
                return ResourceManager.GetString("Gruppenfilter_aktivieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppenmonitor Filter ähnelt.
        /// </summary>
        public static string GruppenMonitorFilter_Header {
            get {
                return ResourceManager.GetString("GruppenMonitorFilter_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppieren und Filtern ähnelt.
        /// </summary>
        public static string Gruppieren_und_Filtern {
            get {
                return ResourceManager.GetString("Gruppieren_und_Filtern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Guten Abend ähnelt.
        /// </summary>
        public static string Guten_Abend {
            get {
                return ResourceManager.GetString("Guten_Abend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Guten Morgen ähnelt.
        /// </summary>
        public static string Guten_Morgen {
            get {
                return ResourceManager.GetString("Guten_Morgen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Guten Tag ähnelt.
        /// </summary>
        public static string Guten_Tag {
            get {
                return ResourceManager.GetString("Guten_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Halten ähnelt.
        /// </summary>
        public static string Halten {
            get {
                return ResourceManager.GetString("Halten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Handling Time ähnelt.
        /// </summary>
        public static string Handling_Time {
            get {
                return ResourceManager.GetString("Handling_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hauptmenü ähnelt.
        /// </summary>
        public static string Hauptmenü {
            get {
                return ResourceManager.GetString("Hauptmenü", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hausnummer ähnelt.
        /// </summary>
        public static string Hausnummer {
            get {
                return ResourceManager.GetString("Hausnummer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Codierung ähnelt.
        /// </summary>
        public static string Help_Codierung {
            get {
                return ResourceManager.GetString("Help_Codierung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppenauswahl ähnelt.
        /// </summary>
        public static string Help_Gruppenauswahl {
            get {
                return ResourceManager.GetString("Help_Gruppenauswahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Strg-Klick für eine stimmliche Ausgabe  ähnelt.
        /// </summary>
        public static string Help_Hint_Gruppenauswahl {
            get {
                return ResourceManager.GetString("Help_Hint_Gruppenauswahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Strg-Klick für eine stimmliche Ausgabe  ähnelt.
        /// </summary>
        public static string Help_Hint_Kurzwahl {
            get {
                return ResourceManager.GetString("Help_Hint_Kurzwahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Strg-Klick für eine stimmliche Ausgabe ähnelt.
        /// </summary>
        public static string Help_Hint_Statistic {
            get {
                return ResourceManager.GetString("Help_Hint_Statistic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kurzwahl ähnelt.
        /// </summary>
        public static string Help_Kurzwahl {
            get {
                return ResourceManager.GetString("Help_Kurzwahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Statistik ähnelt.
        /// </summary>
        public static string Help_Statistic {
            get {
                return ResourceManager.GetString("Help_Statistic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herunterladen ähnelt.
        /// </summary>
        public static string Herunterladen {
            get {
                return ResourceManager.GetString("Herunterladen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Heute ähnelt.
        /// </summary>
        public static string Heute {
            get {
                return ResourceManager.GetString("Heute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinweis ähnelt.
        /// </summary>
        public static string Hinweis {
            get {
                return ResourceManager.GetString("Hinweis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leerer Betreff ähnelt.
        /// </summary>
        public static string Hinweis_Leerer_Betreff {
            get {
                return ResourceManager.GetString("Hinweis_Leerer_Betreff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinzufügen ähnelt.
        /// </summary>
        public static string Hinzufügen {
            get {
                return ResourceManager.GetString("Hinzufügen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HT aktuell ähnelt.
        /// </summary>
        public static string HT_aktuell_0_ {
            get {
                return ResourceManager.GetString("HT_aktuell_0_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die h(t) ausgehende Anrufe ähnelt.
        /// </summary>
        public static string HT_ausgehende_Anrufe {
            get {
                return ResourceManager.GetString("HT_ausgehende_Anrufe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die h(t) eingehende Anrufe ähnelt.
        /// </summary>
        public static string HT_eingehende_Anrufe {
            get {
                return ResourceManager.GetString("HT_eingehende_Anrufe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HTTP Request ähnelt.
        /// </summary>
        public static string HTTP_Request {
            get {
                return ResourceManager.GetString("HTTP_Request", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HTTP Requests ähnelt.
        /// </summary>
        public static string HTTP_Requests {
            get {
                return ResourceManager.GetString("HTTP_Requests", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die - Anruf beendet ähnelt.
        /// </summary>
        public static string Hyphen_Anruf_beendet {
            get {
                return ResourceManager.GetString("Hyphen_Anruf_beendet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IBAN Konto ähnelt.
        /// </summary>
        public static string IBAN_Konto {
            get {
                return ResourceManager.GetString("IBAN_Konto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Icons ähnelt.
        /// </summary>
        public static string Icons {
            get {
                return ResourceManager.GetString("Icons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Id und Passwort werden für den Login benötigt ähnelt.
        /// </summary>
        public static string Id_und_Passwort_werden_für_den_Login_benötigt {
            get {
                return ResourceManager.GetString("Id_und_Passwort_werden_für_den_Login_benötigt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Id und Pin werden für den Login benötigt ähnelt.
        /// </summary>
        public static string Id_und_Pin_werden_für_den_Login_benötigt {
            get {
                return ResourceManager.GetString("Id_und_Pin_werden_für_den_Login_benötigt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Identifikation ähnelt.
        /// </summary>
        public static string Identifikation {
            get {
                return ResourceManager.GetString("Identifikation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihr Coach ähnelt.
        /// </summary>
        public static string Ihr_Coach {
            get {
                return ResourceManager.GetString("Ihr_Coach", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihr Login-Vorgang wurde vom Server mit einem unbekannten Fehlercode abgelehnt. Bitte melden Sie dies Ihrem Ansprechpartner. ähnelt.
        /// </summary>
        public static string Ihr_Login_Vorgang_wurde_vom_Server_mit_einem_unbekannten_Fehlercode_abgelehnt {
            get {
                return ResourceManager.GetString("Ihr_Login_Vorgang_wurde_vom_Server_mit_einem_unbekannten_Fehlercode_abgelehnt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihre Datenmaske enthält keinen Wert für die Position ähnelt.
        /// </summary>
        public static string Ihre_Datenmaske_enthält_keinen_Wert_für_die_Position {
            get {
                return ResourceManager.GetString("Ihre_Datenmaske_enthält_keinen_Wert_für_die_Position", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihre Kundenkonfiguration ist fehlerhaft. Kontaktieren Sie Ihren Ansprechpartner. ähnelt.
        /// </summary>
        public static string Ihre_Kundenkonfiguration_ist_fehlerhaft_Kontaktieren_Sie_Ihren_Ansprechpartner {
            get {
                return ResourceManager.GetString("Ihre_Kundenkonfiguration_ist_fehlerhaft_Kontaktieren_Sie_Ihren_Ansprechpartner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihre Nachricht ähnelt.
        /// </summary>
        public static string Ihre_Nachricht {
            get {
                return ResourceManager.GetString("Ihre_Nachricht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Gespräch ähnelt.
        /// </summary>
        public static string Im_Gespräch {
            get {
                return ResourceManager.GetString("Im_Gespräch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Immer erst ab dieser Uhrzeit ähnelt.
        /// </summary>
        public static string Immer_erst_ab_dieser_Uhrzeit {
            get {
                return ResourceManager.GetString("Immer_erst_ab_dieser_Uhrzeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die in {0} s ähnelt.
        /// </summary>
        public static string In_0_s {
            get {
                return ResourceManager.GetString("In_0_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die in allen Ruf.-Nr. suchen ähnelt.
        /// </summary>
        public static string In_allen_Ruf__Nr__suchen {
            get {
                return ResourceManager.GetString("In_allen_Ruf.-Nr._suchen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die in allen Ruf_Nr_ suchen ähnelt.
        /// </summary>
        public static string in_allen_Ruf_Nr__suchen {
            get {
                return ResourceManager.GetString("in_allen_Ruf_Nr__suchen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In Anwahl ähnelt.
        /// </summary>
        public static string In_Anwahl {
            get {
                return ResourceManager.GetString("In_Anwahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In Arbeit ähnelt.
        /// </summary>
        public static string In_Arbeit {
            get {
                return ResourceManager.GetString("In_Arbeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In Bearbeitung {0} ähnelt.
        /// </summary>
        public static string In_Bearbeitung_Anz {
            get {
                return ResourceManager.GetString("In_Bearbeitung_Anz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In Konferenz ähnelt.
        /// </summary>
        public static string In_Konferenz {
            get {
                return ResourceManager.GetString("In_Konferenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In Pause wechseln ähnelt.
        /// </summary>
        public static string In_Pause_wechseln {
            get {
                return ResourceManager.GetString("In_Pause_wechseln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In Warteschleife ähnelt.
        /// </summary>
        public static string In_Warteschleife {
            get {
                return ResourceManager.GetString("In_Warteschleife", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In welcher Form möchten Sie das Logfile erzeugen ähnelt.
        /// </summary>
        public static string In_welcher_Form_möchten_Sie_das_Logfile_erzeugen {
            get {
                return ResourceManager.GetString("In_welcher_Form_möchten_Sie_das_Logfile_erzeugen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inaktiv ähnelt.
        /// </summary>
        public static string Inaktiv {
            get {
                return ResourceManager.GetString("Inaktiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inaktive Gruppen ähnelt.
        /// </summary>
        public static string Inaktive_Gruppen {
            get {
                return ResourceManager.GetString("Inaktive_Gruppen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IncomingCall ähnelt.
        /// </summary>
        public static string IncomingCall {
            get {
                return ResourceManager.GetString("IncomingCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IncomingInquiry ähnelt.
        /// </summary>
        public static string IncomingInquiry {
            get {
                return ResourceManager.GetString("IncomingInquiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IndependenceDay ähnelt.
        /// </summary>
        public static string IndependenceDay {
            get {
                return ResourceManager.GetString("IndependenceDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Individuelle Eingabe ähnelt.
        /// </summary>
        public static string Individuelle_Eingabe {
            get {
                return ResourceManager.GetString("Individuelle_Eingabe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Individuelle Zusammenstellung ähnelt.
        /// </summary>
        public static string Individuelle_Zusammenstellung {
            get {
                return ResourceManager.GetString("Individuelle_Zusammenstellung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Info ähnelt.
        /// </summary>
        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inhalt ähnelt.
        /// </summary>
        public static string Inhalt {
            get {
                return ResourceManager.GetString("Inhalt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Innerhalb ähnelt.
        /// </summary>
        public static string Innerhalb {
            get {
                return ResourceManager.GetString("Innerhalb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Input devices are available ähnelt.
        /// </summary>
        public static string Input_devices_are_available {
            get {
                return ResourceManager.GetString("Input_devices_are_available", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inquiry Forwarding ähnelt.
        /// </summary>
        public static string Inquiry_Forwarding {
            get {
                return ResourceManager.GetString("Inquiry_Forwarding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abbruch ähnelt.
        /// </summary>
        public static string InquiryAbort {
            get {
                return ResourceManager.GetString("InquiryAbort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anwahlabbruch, Abbruch InquiryAbortNoFreeUser ähnelt.
        /// </summary>
        public static string InquiryAbortNoFreeUser {
            get {
                return ResourceManager.GetString("InquiryAbortNoFreeUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anwahlabbruch, Agent nicht angemeldet ähnelt.
        /// </summary>
        public static string InquiryAbortNoUserLoggedIn {
            get {
                return ResourceManager.GetString("InquiryAbortNoUserLoggedIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anwahlabbruch, Warteschlange ist voll ähnelt.
        /// </summary>
        public static string InquiryAbortQueueIsFull {
            get {
                return ResourceManager.GetString("InquiryAbortQueueIsFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anwahlabbruch, Zielblacklist ähnelt.
        /// </summary>
        public static string InquiryAbortTargetBlacklist {
            get {
                return ResourceManager.GetString("InquiryAbortTargetBlacklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anwahlabbruch, Agentenblacklist ähnelt.
        /// </summary>
        public static string InquiryAbortUserBlacklist {
            get {
                return ResourceManager.GetString("InquiryAbortUserBlacklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die InquiryUserState ähnelt.
        /// </summary>
        public static string InquiryUserState {
            get {
                return ResourceManager.GetString("InquiryUserState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Install PWA ähnelt.
        /// </summary>
        public static string Install_PWA {
            get {
                return ResourceManager.GetString("Install_PWA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Installieren ähnelt.
        /// </summary>
        public static string Installieren {
            get {
                return ResourceManager.GetString("Installieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Intern ähnelt.
        /// </summary>
        public static string Intern {
            get {
                return ResourceManager.GetString("Intern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungültige Nummer ähnelt.
        /// </summary>
        public static string InvalidNumber {
            get {
                return ResourceManager.GetString("InvalidNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ip Adresse ähnelt.
        /// </summary>
        public static string Ip_Adresse {
            get {
                return ResourceManager.GetString("Ip_Adresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anderer Grund ähnelt.
        /// </summary>
        public static string ISDN_Anderer_Grund {
            get {
                return ResourceManager.GetString("ISDN_Anderer_Grund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ISDN Fehler ähnelt.
        /// </summary>
        public static string ISDN_Fehler {
            get {
                return ResourceManager.GetString("ISDN_Fehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anderer Grund ähnelt.
        /// </summary>
        public static string IsdnOtherReason {
            get {
                return ResourceManager.GetString("IsdnOtherReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ja ähnelt.
        /// </summary>
        public static string Ja {
            get {
                return ResourceManager.GetString("Ja", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ja ähnelt.
        /// </summary>
        public static string Ja_zulassen {
            get {
                return ResourceManager.GetString("Ja_zulassen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kacheln ähnelt.
        /// </summary>
        public static string Kacheln {
            get {
                return ResourceManager.GetString("Kacheln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kalender ähnelt.
        /// </summary>
        public static string Kalender {
            get {
                return ResourceManager.GetString("Kalender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kalenderwoche ähnelt.
        /// </summary>
        public static string Kalenderwoche {
            get {
                return ResourceManager.GetString("Kalenderwoche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kampagne ähnelt.
        /// </summary>
        public static string Kampagne {
            get {
                return ResourceManager.GetString("Kampagne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kampagne aktiv ähnelt.
        /// </summary>
        public static string Kampagne_aktiv {
            get {
                return ResourceManager.GetString("Kampagne_aktiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kampagne endet am ähnelt.
        /// </summary>
        public static string Kampagne_endet_am {
            get {
                return ResourceManager.GetString("Kampagne_endet_am", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kampagne inaktiv ähnelt.
        /// </summary>
        public static string Kampagne_inaktiv {
            get {
                return ResourceManager.GetString("Kampagne_inaktiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kampagnenauswahl ähnelt.
        /// </summary>
        public static string Kampagnenauswahl {
            get {
                return ResourceManager.GetString("Kampagnenauswahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kanal ähnelt.
        /// </summary>
        public static string Kanal {
            get {
                return ResourceManager.GetString("Kanal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kanalauswahl ähnelt.
        /// </summary>
        public static string Kanalauswahl {
            get {
                return ResourceManager.GetString("Kanalauswahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Karfreitag ähnelt.
        /// </summary>
        public static string Karfreitag {
            get {
                return ResourceManager.GetString("Karfreitag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Chat aktiv ähnelt.
        /// </summary>
        public static string Kein_Chat_aktiv {
            get {
                return ResourceManager.GetString("Kein_Chat_aktiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die kein Eintrag ähnelt.
        /// </summary>
        public static string kein_Eintrag {
            get {
                return ResourceManager.GetString("kein_Eintrag", resourceCulture);
            }
        }
    }
}
