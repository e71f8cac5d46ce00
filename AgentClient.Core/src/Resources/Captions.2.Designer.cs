namespace AgentClient.Core.Resources {
    public partial class Captions {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgehende Anr ähnelt.
        /// </summary>
        public static string Ausgehende_Anr {
            get {
                return ResourceManager.GetString("Ausgehende_Anr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgehende Anrufe ähnelt.
        /// </summary>
        public static string Ausgehende_Anrufe {
            get {
                return ResourceManager.GetString("Ausgehende_Anrufe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgehende Anrufe nicht über TAPI aufbauen ähnelt.
        /// </summary>
        public static string Ausgehende_Anrufe_nicht_über_TAPI_aufbauen {
            get {
                return ResourceManager.GetString("Ausgehende_Anrufe_nicht_über_TAPI_aufbauen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgehender Anruf ähnelt.
        /// </summary>
        public static string Ausgehender_Anruf {
            get {
                return ResourceManager.GetString("Ausgehender_Anruf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählt ähnelt.
        /// </summary>
        public static string Ausgewählt {
            get {
                return ResourceManager.GetString("Ausgewählt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählte Gruppen ähnelt.
        /// </summary>
        public static string Ausgewählte_Gruppen {
            get {
                return ResourceManager.GetString("Ausgewählte_Gruppen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählter Zeitpunkt liegt außerhalb des gültigen Bereichs ähnelt.
        /// </summary>
        public static string Ausgewählter_Zeitpunkt_liegt_außerhalb_des_gültigen_Bereichs {
            get {
                return ResourceManager.GetString("Ausgewählter_Zeitpunkt_liegt_außerhalb_des_gültigen_Bereichs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausklappen ähnelt.
        /// </summary>
        public static string Ausklappen {
            get {
                return ResourceManager.GetString("Ausklappen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausschneiden ähnelt.
        /// </summary>
        public static string Ausschneiden {
            get {
                return ResourceManager.GetString("Ausschneiden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausser Reichweite ähnelt.
        /// </summary>
        public static string Ausser_Reichweite {
            get {
                return ResourceManager.GetString("Ausser_Reichweite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausser samstags ähnelt.
        /// </summary>
        public static string Ausser_samstags {
            get {
                return ResourceManager.GetString("Ausser_samstags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auswahl ähnelt.
        /// </summary>
        public static string Auswahl {
            get {
                return ResourceManager.GetString("Auswahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auswahl übernehmen ähnelt.
        /// </summary>
        public static string Auswahl_übernehmen {
            get {
                return ResourceManager.GetString("Auswahl_übernehmen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie wurden von der Telefonanlage automatisch abgemeldet ähnelt.
        /// </summary>
        public static string AutoLoggedOff {
            get {
                return ResourceManager.GetString("AutoLoggedOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatische Aktualisierung ähnelt.
        /// </summary>
        public static string autom__Aktualisierung {
            get {
                return ResourceManager.GetString("autom__Aktualisierung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Autom. Aufzeichnung ähnelt.
        /// </summary>
        public static string Autom__Aufzeichnung {
            get {
                return ResourceManager.GetString("Autom__Aufzeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Autom.-Aufzeichnung ähnelt.
        /// </summary>
        public static string Autom_0_Aufzeichnung {
            get {
                return ResourceManager.GetString("Autom_0_Aufzeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die automatisch ähnelt.
        /// </summary>
        public static string automatisch {
            get {
                return ResourceManager.GetString("automatisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatische Anrufannahme ähnelt.
        /// </summary>
        public static string Automatische_Anrufannahme {
            get {
                return ResourceManager.GetString("Automatische_Anrufannahme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatische Erkennung ähnelt.
        /// </summary>
        public static string Automatische_Erkennung {
            get {
                return ResourceManager.GetString("Automatische_Erkennung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatische Lautstärkeregelung ähnelt.
        /// </summary>
        public static string Automatische_Lautstärkeregelung {
            get {
                return ResourceManager.GetString("Automatische_Lautstärkeregelung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatische Leitungswahl ähnelt.
        /// </summary>
        public static string Automatische_Leitungswahl {
            get {
                return ResourceManager.GetString("Automatische_Leitungswahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatischer Messenger-Versand ähnelt.
        /// </summary>
        public static string Automatischer_Messenger_Versand {
            get {
                return ResourceManager.GetString("Automatischer_Messenger_Versand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Autoreplies anzeigen ähnelt.
        /// </summary>
        public static string Autoreplies_anzeigen {
            get {
                return ResourceManager.GetString("Autoreplies_anzeigen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Autoreply ähnelt.
        /// </summary>
        public static string Autoreply {
            get {
                return ResourceManager.GetString("Autoreply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Besetzt bei letztem Anruf ähnelt.
        /// </summary>
        public static string AvailableBusyLastCall {
            get {
                return ResourceManager.GetString("AvailableBusyLastCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Besetzt an anderer Leitung bei bestimmtem ISDN Cause ähnelt.
        /// </summary>
        public static string AvailableBusyLastCall_ISDN_Code {
            get {
                return ResourceManager.GetString("AvailableBusyLastCall_ISDN_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zurück ähnelt.
        /// </summary>
        public static string Backward {
            get {
                return ResourceManager.GetString("Backward", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bank ähnelt.
        /// </summary>
        public static string Bank {
            get {
                return ResourceManager.GetString("Bank", resourceCulture);
            }
        }
        
        public static string BastilleDay {
            get {
                return ResourceManager.GetString("BastilleDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bcc ähnelt.
        /// </summary>
        public static string Bcc {
            get {
                return ResourceManager.GetString("Bcc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beachten Sie, dass die Einstellungen ähnelt.
        /// </summary>
        public static string Beachten_Sie_dass_die_Einstellungen {
            get {
                return ResourceManager.GetString("Beachten_Sie_dass_die_Einstellungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        public static string Bearbeiten {
            get {
                return ResourceManager.GetString("Bearbeiten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeitete Datensätze ähnelt.
        /// </summary>
        public static string Bearbeitete_Datensätze {
            get {
                return ResourceManager.GetString("Bearbeitete_Datensätze", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeitete Datensätze [Anz] ähnelt.
        /// </summary>
        public static string Bearbeitete_Datensätze_Anz {
            get {
                return ResourceManager.GetString("Bearbeitete_Datensätze_Anz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeitung abgeschlossen ähnelt.
        /// </summary>
        public static string Bearbeitung_abgeschlossen {
            get {
                return ResourceManager.GetString("Bearbeitung_abgeschlossen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeitung durch User ähnelt.
        /// </summary>
        public static string Bearbeitung_durch_User {
            get {
                return ResourceManager.GetString("Bearbeitung_durch_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeitung fehlgeschlagen ähnelt.
        /// </summary>
        public static string Bearbeitung_fehlgeschlagen {
            get {
                return ResourceManager.GetString("Bearbeitung_fehlgeschlagen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeitung im System abgeschlossen ähnelt.
        /// </summary>
        public static string Bearbeitung_im_System_abgeschlossen {
            get {
                return ResourceManager.GetString("Bearbeitung_im_System_abgeschlossen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeitungszeit ähnelt.
        /// </summary>
        public static string Bearbeitungszeit {
            get {
                return ResourceManager.GetString("Bearbeitungszeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeitungszeit abgelaufen ähnelt.
        /// </summary>
        public static string Bearbeitungszeit_abgelaufen {
            get {
                return ResourceManager.GetString("Bearbeitungszeit_abgelaufen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beenden ähnelt.
        /// </summary>
        public static string Beenden {
            get {
                return ResourceManager.GetString("Beenden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beendet ähnelt.
        /// </summary>
        public static string Beendet {
            get {
                return ResourceManager.GetString("Beendet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Befragung verschicken ähnelt.
        /// </summary>
        public static string Befragung_verschicken {
            get {
                return ResourceManager.GetString("Befragung_verschicken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Begrenzt sperren ähnelt.
        /// </summary>
        public static string Begrenzt_sperren {
            get {
                return ResourceManager.GetString("Begrenzt_sperren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei Anruf in Vordergrund ähnelt.
        /// </summary>
        public static string Bei_Anruf_in_Vordergrund {
            get {
                return ResourceManager.GetString("Bei_Anruf_in_Vordergrund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei UMS in Vordergrund ähnelt.
        /// </summary>
        public static string Bei_UMS_in_Vordergrund {
            get {
                return ResourceManager.GetString("Bei_UMS_in_Vordergrund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beide ähnelt.
        /// </summary>
        public static string Beide {
            get {
                return ResourceManager.GetString("Beide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Abnehmen des Headsets ähnelt.
        /// </summary>
        public static string Beim_Abnehmen_des_Headsets {
            get {
                return ResourceManager.GetString("Beim_Abnehmen_des_Headsets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Aufsetzen des Headsets ähnelt.
        /// </summary>
        public static string Beim_Aufsetzen_des_Headsets {
            get {
                return ResourceManager.GetString("Beim_Aufsetzen_des_Headsets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Speichern der Stammdaten ist ein Fehler aufgetreten ähnelt.
        /// </summary>
        public static string Beim_Speichern_der_Stammdaten_ist_ein_Fehler_aufgetreten {
            get {
                return ResourceManager.GetString("Beim_Speichern_der_Stammdaten_ist_ein_Fehler_aufgetreten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Speichern des letzten Datensatzes ist ein unerwarteter Fehler aufgetreten: ähnelt.
        /// </summary>
        public static string Beim_Speichern_des_letzten_Datensatzes_ist_ein_unerwarteter_Fehler_aufgetreten_ {
            get {
                return ResourceManager.GetString("Beim_Speichern_des_letzten_Datensatzes_ist_ein_unerwarteter_Fehler_aufgetreten_" +
                        "", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bemerkung ähnelt.
        /// </summary>
        public static string Bemerkung {
            get {
                return ResourceManager.GetString("Bemerkung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bemerkung / Betreff ähnelt.
        /// </summary>
        public static string Bemerkung_Betreff {
            get {
                return ResourceManager.GetString("Bemerkung_Betreff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzer ähnelt.
        /// </summary>
        public static string Benutzer {
            get {
                return ResourceManager.GetString("Benutzer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzername ähnelt.
        /// </summary>
        public static string Benutzername {
            get {
                return ResourceManager.GetString("Benutzername", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der eingegebene Benutzername ist nicht vorhanden oder das Passwort stimmt nicht überein ähnelt.
        /// </summary>
        public static string Benutzername_oder_Passwort_falsch {
            get {
                return ResourceManager.GetString("Benutzername_oder_Passwort_falsch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bereich ausblenden ähnelt.
        /// </summary>
        public static string Bereich_ausblenden {
            get {
                return ResourceManager.GetString("Bereich_ausblenden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bereit ähnelt.
        /// </summary>
        public static string Bereit {
            get {
                return ResourceManager.GetString("Bereit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bereit zur Anwahl ähnelt.
        /// </summary>
        public static string Bereit_zur_Anwahl {
            get {
                return ResourceManager.GetString("Bereit_zur_Anwahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berufsbezeichnung ähnelt.
        /// </summary>
        public static string Berufsbezeichnung {
            get {
                return ResourceManager.GetString("Berufsbezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        public static string Beschreibung {
            get {
                return ResourceManager.GetString("Beschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschwerde ähnelt.
        /// </summary>
        public static string Beschwerde {
            get {
                return ResourceManager.GetString("Beschwerde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Besetzt ähnelt.
        /// </summary>
        public static string Besetzt {
            get {
                return ResourceManager.GetString("Besetzt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Besetzt: ähnelt.
        /// </summary>
        public static string Besetzt_Doppelpunkt {
            get {
                return ResourceManager.GetString("Besetzt_Doppelpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betreff ähnelt.
        /// </summary>
        public static string Betreff {
            get {
                return ResourceManager.GetString("Betreff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betreff: ähnelt.
        /// </summary>
        public static string Betreff_Doppelpunkt {
            get {
                return ResourceManager.GetString("Betreff_Doppelpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichner ähnelt.
        /// </summary>
        public static string Bezeichner {
            get {
                return ResourceManager.GetString("Bezeichner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BIC/BLZ ähnelt.
        /// </summary>
        public static string BIC_BLZ {
            get {
                return ResourceManager.GetString("BIC_BLZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bildaktualisierungsrate ähnelt.
        /// </summary>
        public static string Bildaktualisierungsrate {
            get {
                return ResourceManager.GetString("Bildaktualisierungsrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bindestrich mit Leerzeichen ähnelt.
        /// </summary>
        public static string Bindestrich_mit_Leerzeichen {
            get {
                return ResourceManager.GetString("Bindestrich_mit_Leerzeichen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bis ähnelt.
        /// </summary>
        public static string bis {
            get {
                return ResourceManager.GetString("bis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bis 0 : ähnelt.
        /// </summary>
        public static string Bis_0_ {
            get {
                return ResourceManager.GetString("Bis_0_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte beachten Sie, dass laut dem Telekommunikationsgesetz die Telefonate nur vom jeweiligen Beginn an ähnelt.
        /// </summary>
        public static string Bitte_beachten_Sie_dass_laut_dem_Telekommunikationsgesetz_die_Telefonate_nur_vom_jeweiligen_Beginn_an {
            get {
                return ResourceManager.GetString("Bitte_beachten_Sie_dass_laut_dem_Telekommunikationsgesetz_die_Telefonate_nur_vom_j" +
                        "eweiligen_Beginn_an", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte ergänzen Sie zunächst Ihre Einwahlnummer ähnelt.
        /// </summary>
        public static string Bitte_ergänzen_Sie_zunächst_Ihre_Einwahlnummer {
            get {
                return ResourceManager.GetString("Bitte_ergänzen_Sie_zunächst_Ihre_Einwahlnummer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte geben Sie einen Wert an ähnelt.
        /// </summary>
        public static string Bitte_geben_Sie_einen_Wert_an {
            get {
                return ResourceManager.GetString("Bitte_geben_Sie_einen_Wert_an", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte verwenden Sie für die Anwahl von Notfallrufnummern das lokale Telefonnetz. ähnelt.
        /// </summary>
        public static string Bitte_verwenden_Sie_für_die_Anwahl_von_Notfallrufnummern_das_lokale_Telefonnetz_ {
            get {
                return ResourceManager.GetString("Bitte_verwenden_Sie_für_die_Anwahl_von_Notfallrufnummern_das_lokale_Telefonnetz." +
                        "", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte wählen Sie sich zuerst in das System ein ähnelt.
        /// </summary>
        public static string Bitte_wählen_Sie_sich_zuerst_in_das_System_ein {
            get {
                return ResourceManager.GetString("Bitte_wählen_Sie_sich_zuerst_in_das_System_ein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bitte wenden Sie sich an Ihren Ansprechpartner. Die variablen Felder im Importformat für die Kampagne ähnelt.
        /// </summary>
        public static string bitte_wenden_Sie_sich_an_Ihren_Ansprechpartner_Die_variablen_Felder_im_Importformat_für_die_Kampagne {
            get {
                return ResourceManager.GetString("bitte_wenden_Sie_sich_an_Ihren_Ansprechpartner_Die_variablen_Felder_im_Importform" +
                        "at_für_die_Kampagne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Blending ähnelt.
        /// </summary>
        public static string Blending {
            get {
                return ResourceManager.GetString("Blending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Blending zur ACD: Sie sind keiner Gruppe zugeordnet. ähnelt.
        /// </summary>
        public static string BlendingToAcd_Sie_sind_keiner_Gruppe_zugeordnet {
            get {
                return ResourceManager.GetString("BlendingToAcd_Sie_sind_keiner_Gruppe_zugeordnet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Blending zur OBM: Sie sind entweder keiner Gruppe zugeordnet, 
        ///oder Ihre Gruppe ist keiner Kampagne zugeordnet. ähnelt.
        /// </summary>
        public static string BlendingToObm_Sie_sind_entweder_keiner_Gruppe_zugeordnet__oder_Ihre_Gruppe_ist_keiner_Kampagne_zugeordnet_ {
            get {
                return ResourceManager.GetString("BlendingToObm_Sie_sind_entweder_keiner_Gruppe_zugeordnet__oder_Ihre_Gruppe_ist_ke" +
                        "iner_Kampagne_zugeordnet_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Blind ähnelt.
        /// </summary>
        public static string Blind {
            get {
                return ResourceManager.GetString("Blind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Blind-Weiterleiten ähnelt.
        /// </summary>
        public static string Blind_0_Weiterleiten {
            get {
                return ResourceManager.GetString("Blind_0_Weiterleiten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Blind weiterleiten ähnelt.
        /// </summary>
        public static string Blind_weiterleiten {
            get {
                return ResourceManager.GetString("Blind_weiterleiten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Brief ähnelt.
        /// </summary>
        public static string Brief {
            get {
                return ResourceManager.GetString("Brief", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Browser ähnelt.
        /// </summary>
        public static string Browser {
            get {
                return ResourceManager.GetString("Browser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Browser-Aufruf ähnelt.
        /// </summary>
        public static string Browser_0_Aufruf {
            get {
                return ResourceManager.GetString("Browser_0_Aufruf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Browser ausblenden ähnelt.
        /// </summary>
        public static string Browser_ausblenden {
            get {
                return ResourceManager.GetString("Browser_ausblenden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Browseraufruf ähnelt.
        /// </summary>
        public static string Browseraufruf {
            get {
                return ResourceManager.GetString("Browseraufruf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Besetzt ähnelt.
        /// </summary>
        public static string Busy {
            get {
                return ResourceManager.GetString("Busy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Busy/External ähnelt.
        /// </summary>
        public static string BUSY_EXTERNAL {
            get {
                return ResourceManager.GetString("BUSY_EXTERNAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Busy/Dialer ähnelt.
        /// </summary>
        public static string BusyDialer {
            get {
                return ResourceManager.GetString("BusyDialer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Busy/Local Tapi ähnelt.
        /// </summary>
        public static string BusyLocalTapi {
            get {
                return ResourceManager.GetString("BusyLocalTapi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Busy/Other Group ähnelt.
        /// </summary>
        public static string BusyOtherGroup {
            get {
                return ResourceManager.GetString("BusyOtherGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Busy/UMS ähnelt.
        /// </summary>
        public static string BusyUms {
            get {
                return ResourceManager.GetString("BusyUms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Busy/UMS Other Group ähnelt.
        /// </summary>
        public static string BusyUmsOtherGroup {
            get {
                return ResourceManager.GetString("BusyUmsOtherGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ca%_ ähnelt.
        /// </summary>
        public static string Ca_ {
            get {
                return ResourceManager.GetString("Ca_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Anfang der Kalenderansicht darf nicht in der Vergangenheit liegen. ähnelt.
        /// </summary>
        public static string Calendar_SetViewRange_PastError {
            get {
                return ResourceManager.GetString("Calendar_SetViewRange_PastError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anrufhistorie für  ähnelt.
        /// </summary>
        public static string Call_History_For_0 {
            get {
                return ResourceManager.GetString("Call_History_For_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anruf nicht möglich ähnelt.
        /// </summary>
        public static string CallAbort {
            get {
                return ResourceManager.GetString("CallAbort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie sind auf der Callback-Rufnummern-Sperrliste des Agenten ähnelt.
        /// </summary>
        public static string CallAbortAgentBlacklist {
            get {
                return ResourceManager.GetString("CallAbortAgentBlacklist", resourceCulture);
            }
        }
        
        public static string CallAbortNoAgentLoggedIn {
            get {
                return ResourceManager.GetString("CallAbortNoAgentLoggedIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie sind nicht am aktuellen Telefon angemeldet ähnelt.
        /// </summary>
        public static string CallAbortNoFreeUser {
            get {
                return ResourceManager.GetString("CallAbortNoFreeUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Registrierung am SIP-Server verfügbar ähnelt.
        /// </summary>
        public static string CallAbortNoSipRegistration {
            get {
                return ResourceManager.GetString("CallAbortNoSipRegistration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie sind mit keinem Benutzer eingeloggt ähnelt.
        /// </summary>
        public static string CallAbortNoUserLoggedIn {
            get {
                return ResourceManager.GetString("CallAbortNoUserLoggedIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diese Rufnummer befindet sich auf der Sperrliste und kann nicht angewählt werden ähnelt.
        /// </summary>
        public static string CallAbortTargetBlacklist {
            get {
                return ResourceManager.GetString("CallAbortTargetBlacklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihre Callback-Rufnummer ist auf der Sperrliste eines Administrators ähnelt.
        /// </summary>
        public static string CallAbortUserBlacklist {
            get {
                return ResourceManager.GetString("CallAbortUserBlacklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesprächsaufbau ähnelt.
        /// </summary>
        public static string CallAgentState {
            get {
                return ResourceManager.GetString("CallAgentState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesprächspartner trennt ähnelt.
        /// </summary>
        public static string CallerHangUp {
            get {
                return ResourceManager.GetString("CallerHangUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anrufer-Nr. ähnelt.
        /// </summary>
        public static string CallerNumber {
            get {
                return ResourceManager.GetString("CallerNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anruf aus ACD ähnelt.
        /// </summary>
        public static string CallFromACD {
            get {
                return ResourceManager.GetString("CallFromACD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anruf-Historie ähnelt.
        /// </summary>
        public static string CallHistory {
            get {
                return ResourceManager.GetString("CallHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anruf-Info ähnelt.
        /// </summary>
        public static string CallInformation {
            get {
                return ResourceManager.GetString("CallInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sende Anruf... ähnelt.
        /// </summary>
        public static string Calling {
            get {
                return ResourceManager.GetString("Calling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dies ist der Anruf, der in der Telefonanlage Informationen über die Kampagne erzeugt ähnelt.
        /// </summary>
        public static string CallReasonInput_CreateHelpTooltip_ {
            get {
                return ResourceManager.GetString("CallReasonInput_CreateHelpTooltip_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anrufe ähnelt.
        /// </summary>
        public static string Calls {
            get {
                return ResourceManager.GetString("Calls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesprächsaufbau ähnelt.
        /// </summary>
        public static string CallUserState {
            get {
                return ResourceManager.GetString("CallUserState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cc ähnelt.
        /// </summary>
        public static string Cc {
            get {
                return ResourceManager.GetString("Cc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cc: ähnelt.
        /// </summary>
        public static string Cc_Doppelpunkt {
            get {
                return ResourceManager.GetString("Cc_Doppelpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kopieren ähnelt.
        /// </summary>
        public static string CellMouseClickKopieren {
            get {
                return ResourceManager.GetString("CellMouseClickKopieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ändern ähnelt.
        /// </summary>
        public static string Change {
            get {
                return ResourceManager.GetString("Change", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Chat ähnelt.
        /// </summary>
        public static string Chat {
            get {
                return ResourceManager.GetString("Chat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Chat starten ähnelt.
        /// </summary>
        public static string Chat_starten {
            get {
                return ResourceManager.GetString("Chat_starten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eine Chat-Url ist nicht eingetragen. ähnelt.
        /// </summary>
        public static string ChatUrl_ist_nicht_eingetragen {
            get {
                return ResourceManager.GetString("ChatUrl_ist_nicht_eingetragen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überprüft Gültigkeit der Postadresse ähnelt.
        /// </summary>
        public static string CheckAddressValidility {
            get {
                return ResourceManager.GetString("CheckAddressValidility", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überprüft Gültigkeit der Bankdaten ähnelt.
        /// </summary>
        public static string CheckBankDataValidility {
            get {
                return ResourceManager.GetString("CheckBankDataValidility", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überprüft Gültigkeit der Rufnummer ähnelt.
        /// </summary>
        public static string CheckPhoneNumberValidility {
            get {
                return ResourceManager.GetString("CheckPhoneNumberValidility", resourceCulture);
            }
        }
        
        public static string Christi_Himmelfahrt {
            get {
                return ResourceManager.GetString("Christi_Himmelfahrt", resourceCulture);
            }
        }
        
        public static string Client_in_den_Vordergrund {
            get {
                return ResourceManager.GetString("Client_in_den_Vordergrund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Clipping detected. Microphone input level is high. Decrease input volume or move away from the microphone ähnelt.
        /// </summary>
        public static string Clipping_detected_Microphone_input_level_is_high_Decrease_input_volume_or_move_away_from_the_microphone {
            get {
                return ResourceManager.GetString("Clipping_detected_Microphone_input_level_is_high_Decrease_input_volume_or_move_aw" +
                        "ay_from_the_microphone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mithörfunktion ähnelt.
        /// </summary>
        public static string Coach {
            get {
                return ResourceManager.GetString("Coach", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Agent mithören lassen ähnelt.
        /// </summary>
        public static string Coach_mithören_lassen {
            get {
                return ResourceManager.GetString("Coach_mithören_lassen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Agent mitsehen lassen ähnelt.
        /// </summary>
        public static string Coach_zusehen_lassen {
            get {
                return ResourceManager.GetString("Coach_zusehen_lassen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Mithören wird derzeit verweigert. Dies ist möglicherweise durch den Administrator konfiguriert ähnelt.
        /// </summary>
        public static string Coaching_blocked {
            get {
                return ResourceManager.GetString("Coaching_blocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Code - Eingabe - Trennung mit ähnelt.
        /// </summary>
        public static string Code_Eingabe_Trennung_mit {
            get {
                return ResourceManager.GetString("Code_Eingabe_Trennung_mit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Codierung ähnelt.
        /// </summary>
        public static string Codierung {
            get {
                return ResourceManager.GetString("Codierung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Codierung / Nachbearbeitung ähnelt.
        /// </summary>
        public static string Codierung___Nachbearbeitung {
            get {
                return ResourceManager.GetString("Codierung_/_Nachbearbeitung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sammel... ähnelt.
        /// </summary>
        public static string Collective {
            get {
                return ResourceManager.GetString("Collective", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kolumbus Tag ähnelt.
        /// </summary>
        public static string ColumbusDay {
            get {
                return ResourceManager.GetString("ColumbusDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kommentar ähnelt.
        /// </summary>
        public static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firma ähnelt.
        /// </summary>
        public static string Company {
            get {
                return ResourceManager.GetString("Company", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konferenz ähnelt.
        /// </summary>
        public static string Conference {
            get {
                return ResourceManager.GetString("Conference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Controller-Einstellung verwenden ähnelt.
        /// </summary>
        public static string Controller_Einstellung_verwenden {
            get {
                return ResourceManager.GetString("Controller_Einstellung_verwenden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kostenstelle ähnelt.
        /// </summary>
        public static string CostCenter {
            get {
                return ResourceManager.GetString("CostCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neues Bild alle 0 sec. erstellen ähnelt.
        /// </summary>
        public static string Create_new_image_every_0_sec {
            get {
                return ResourceManager.GetString("Create_new_image_every_0_sec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kunden-Nr. ähnelt.
        /// </summary>
        public static string CustomerNumber {
            get {
                return ResourceManager.GetString("CustomerNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Darstellung ähnelt.
        /// </summary>
        public static string Darstellung {
            get {
                return ResourceManager.GetString("Darstellung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das eingegebene Passwort ist nicht korrekt. ähnelt.
        /// </summary>
        public static string Das_eingegebene_Passwort_ist_nicht_korrekt_ {
            get {
                return ResourceManager.GetString("Das_eingegebene_Passwort_ist_nicht_korrekt.", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Hätte nicht passieren dürfen. ähnelt.
        /// </summary>
        public static string Das_hätte_nicht_passieren_dürfen_ {
            get {
                return ResourceManager.GetString("Das_hätte_nicht_passieren_dürfen!", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Passwort ist abgelaufen ähnelt.
        /// </summary>
        public static string Das_Passwort_ist_abgelaufen {
            get {
                return ResourceManager.GetString("Das_Passwort_ist_abgelaufen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Passwort ist gesperrt. ähnelt.
        /// </summary>
        public static string Das_Passwort_ist_gesperrt {
            get {
                return ResourceManager.GetString("Das_Passwort_ist_gesperrt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Adressdatensatz in der Adressliste nicht gefunden, führend zu mehreren Treffern. Stadt identifiziert und korrigiert. ähnelt.
        /// </summary>
        public static string DataCheckResult_AddressDataErrorIdentifiedCityCorrected {
            get {
                return ResourceManager.GetString("DataCheckResult_AddressDataErrorIdentifiedCityCorrected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Adressdatensatz in der Adressliste nicht gefunden, führend zu mehreren Treffern. Hausnummer identifiziert und korrigiert. ähnelt.
        /// </summary>
        public static string DataCheckResult_AddressDataErrorIdentifiedHouseNumberCorrected {
            get {
                return ResourceManager.GetString("DataCheckResult_AddressDataErrorIdentifiedHouseNumberCorrected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Adressdatensatz in der Adressliste nicht gefunden, führend zu mehreren Treffern. Straße identifiziert und korrigiert. ähnelt.
        /// </summary>
        public static string DataCheckResult_AddressDataErrorIdentifiedStreetCorrected {
            get {
                return ResourceManager.GetString("DataCheckResult_AddressDataErrorIdentifiedStreetCorrected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Adressdatensatz in der Adressliste nicht gefunden, führend zu mehreren Treffern. PLZ identifiziert und korrigiert. ähnelt.
        /// </summary>
        public static string DataCheckResult_AddressDataErrorIdentifiedZipCodeCorrected {
            get {
                return ResourceManager.GetString("DataCheckResult_AddressDataErrorIdentifiedZipCodeCorrected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Postadresse nicht identifiziert, Widerspruch in Adressdaten enthalten ähnelt.
        /// </summary>
        public static string DataCheckResult_AddressDataErrorNotIdentified {
            get {
                return ResourceManager.GetString("DataCheckResult_AddressDataErrorNotIdentified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datensatz in der Adressliste gefunden, die Adresse nicht in allen Einzelheiten exakt im Detailverzeichnis geprüft. ähnelt.
        /// </summary>
        public static string DataCheckResult_AddressDataOkAffirmed {
            get {
                return ResourceManager.GetString("DataCheckResult_AddressDataOkAffirmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datensatz in der Adressliste gefunden, die Adresse exakt im Detailverzeichnis geprüft. ähnelt.
        /// </summary>
        public static string DataCheckResult_AddressDataOkIdentified {
            get {
                return ResourceManager.GetString("DataCheckResult_AddressDataOkIdentified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontoinhaberdaten korrekt, Bezeichnung durch neu abgebildeten Bankname ersetzt. ähnelt.
        /// </summary>
        public static string DataCheckResult_BankDataAdviceInvalidNameReplaced {
            get {
                return ResourceManager.GetString("DataCheckResult_BankDataAdviceInvalidNameReplaced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontoinhaberdaten sind korrekt ein neu abgebildeter Bankleitzahl verfügbar ist. ähnelt.
        /// </summary>
        public static string DataCheckResult_BankDataAdviceNewCodeAvailable {
            get {
                return ResourceManager.GetString("DataCheckResult_BankDataAdviceNewCodeAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bankleitzahl ungültig entfällt ... ähnelt.
        /// </summary>
        public static string DataCheckResult_BankDataErrorCodeWillBeDeleted {
            get {
                return ResourceManager.GetString("DataCheckResult_BankDataErrorCodeWillBeDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontonummer ist falsch; Formatprüfroutine steht nicht für das Kreditinstitut zur Verfügung prüfen. ähnelt.
        /// </summary>
        public static string DataCheckResult_BankDataErrorInvalidAccount {
            get {
                return ResourceManager.GetString("DataCheckResult_BankDataErrorInvalidAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SWIFT-BIC ungültig ähnelt.
        /// </summary>
        public static string DataCheckResult_BankDataErrorInvalidBic {
            get {
                return ResourceManager.GetString("DataCheckResult_BankDataErrorInvalidBic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bankleitzahl ungültig, Bankname unvollständig oder erkennbar falsch (falsche Institut), leerer erste 6 Zeichen ähnelt.
        /// </summary>
        public static string DataCheckResult_BankDataErrorInvalidCode {
            get {
                return ResourceManager.GetString("DataCheckResult_BankDataErrorInvalidCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IBAN falsch (8. und 9. Zeichen sind zwischen 30 und 99 bei Sonderfällen [halten Sie sich an die Kundenspezifikationen]) ähnelt.
        /// </summary>
        public static string DataCheckResult_BankDataErrorInvalidIban {
            get {
                return ResourceManager.GetString("DataCheckResult_BankDataErrorInvalidIban", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontonummer okay ähnelt.
        /// </summary>
        public static string DataCheckResult_BankDataOkDataCorrect {
            get {
                return ResourceManager.GetString("DataCheckResult_BankDataOkDataCorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Treffer nicht im Gebäude GVZ gefunden ähnelt.
        /// </summary>
        public static string DataCheckResult_BuildingDataErrorNotIdentified {
            get {
                return ResourceManager.GetString("DataCheckResult_BuildingDataErrorNotIdentified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Strasse und Hausnummer eindeutig einem Gebäude bzw. Gebäudeteil zugeordnet ähnelt.
        /// </summary>
        public static string DataCheckResult_BuildingDataOkIdentified {
            get {
                return ResourceManager.GetString("DataCheckResult_BuildingDataOkIdentified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Privatperson nicht identifiziert, wahrscheinlich ist die Strasse falsch, in MELDEW nach privaten Namen mit einer vom Eigentümer geprüft scheinen. ähnelt.
        /// </summary>
        public static string DataCheckResult_HouseholdDataErrorIdentifiedNameCorrected {
            get {
                return ResourceManager.GetString("DataCheckResult_HouseholdDataErrorIdentifiedNameCorrected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Geschäftsperson wird nicht identifiziert, im GVZ Dienstleistungen Mieter nach dem Namen des Eigentümers in einem nicht-Postadresse-Feld ersucht. ähnelt.
        /// </summary>
        public static string DataCheckResult_HouseholdDataErrorIdentifiedNameCorrectOtherDiction {
            get {
                return ResourceManager.GetString("DataCheckResult_HouseholdDataErrorIdentifiedNameCorrectOtherDiction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Haushalt nicht identifiziert, einschließlich der beinhalten ähnelt.
        /// </summary>
        public static string DataCheckResult_HouseholdDataErrorNotIdentified {
            get {
                return ResourceManager.GetString("DataCheckResult_HouseholdDataErrorNotIdentified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Haushalt identifiziert ähnelt.
        /// </summary>
        public static string DataCheckResult_HouseholdDataOkIdentified {
            get {
                return ResourceManager.GetString("DataCheckResult_HouseholdDataOkIdentified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Live-Eintrag in der MELDEW, einschließlich Privatperson gefunden ähnelt.
        /// </summary>
        public static string DataCheckResult_HouseholdDataOkIdentifiedNameCorrect {
            get {
                return ResourceManager.GetString("DataCheckResult_HouseholdDataOkIdentifiedNameCorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Detailsuche Fehler: Die persönlichen Angaben verweigert ähnelt.
        /// </summary>
        public static string DataCheckResult_HouseholdDetailDataErrorNotAffirmed {
            get {
                return ResourceManager.GetString("DataCheckResult_HouseholdDetailDataErrorNotAffirmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Detailsuche Fehler: Die Daten nicht bestätigt und die berechtigte Person verweigert. Adresse vermerkt umgezogen ähnelt.
        /// </summary>
        public static string DataCheckResult_HouseholdDetailDataErrorNotAffirmedMoved {
            get {
                return ResourceManager.GetString("DataCheckResult_HouseholdDetailDataErrorNotAffirmedMoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Detailsuche Fehler: die Daten nicht bestätigt und als verweigert von dieser Person. Adresse und einen Vermerk in der neuen Adresse hinzugefügt umgezogen. ähnelt.
        /// </summary>
        public static string DataCheckResult_HouseholdDetailDataErrorNotAffirmedMovedNewAddress {
            get {
                return ResourceManager.GetString("DataCheckResult_HouseholdDetailDataErrorNotAffirmedMovedNewAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Privatperson ohne Privatperson Suchergebnisse hat es: Eine Nachricht, die der Benutzer die absolut gleichen Informationen verlangt, oder der Benutzer ablehnen mag, bestätigt, dass es der richtige Haushalt in der Detail-Suche. ähnelt.
        /// </summary>
        public static string DataCheckResult_HouseholdDetailDataOkIdentifiedLevel0 {
            get {
                return ResourceManager.GetString("DataCheckResult_HouseholdDetailDataOkIdentifiedLevel0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sicherheitsabfrage verweigert fortzufahren, die Daten nicht bestätigt. Standard-Input angenommen ähnelt.
        /// </summary>
        public static string DataCheckResult_HouseholdDetailDataOkIdentifiedLevel1 {
            get {
                return ResourceManager.GetString("DataCheckResult_HouseholdDetailDataOkIdentifiedLevel1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sicher Suchanfrage Verträge mit den persönlichen Angaben, die vor mehr als drei Monaten seitdem überprüft wurden ähnelt.
        /// </summary>
        public static string DataCheckResult_HouseholdDetailDataOkIdentifiedLevel2 {
            get {
                return ResourceManager.GetString("DataCheckResult_HouseholdDetailDataOkIdentifiedLevel2", resourceCulture);
            }
        }
        
        public static string DataCheckResult_HouseholdDetailDataOkIdentifiedLevel3 {
            get {
                return ResourceManager.GetString("DataCheckResult_HouseholdDetailDataOkIdentifiedLevel3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Detail-Suchanfrage wurde akzeptiert ähnelt.
        /// </summary>
        public static string DataCheckResult_HouseholdDetailDataOkIdentifiedLevel4 {
            get {
                return ResourceManager.GetString("DataCheckResult_HouseholdDetailDataOkIdentifiedLevel4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Detail-Abfrage war erfolgreich. ähnelt.
        /// </summary>
        public static string DataCheckResult_HouseholdDetailDataOkIdentifiedLevel5 {
            get {
                return ResourceManager.GetString("DataCheckResult_HouseholdDetailDataOkIdentifiedLevel5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungültigen unbekannten Antwortcode ähnelt.
        /// </summary>
        public static string DataCheckResult_InvalidResponseCode {
            get {
                return ResourceManager.GetString("DataCheckResult_InvalidResponseCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Persönliche ofack.rec. Name in GVZ (Ermittlungsverfahren) up, akzeptiert, dass der Vorname erheblich verkürzt oder Titel fehlen korrigiert. ähnelt.
        /// </summary>
        public static string DataCheckResult_PersonDataErrorIdentifiedFirstNameCorrected {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDataErrorIdentifiedFirstNameCorrected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Personenbezogene Angaben nicht identifiziert - der Vorname scheint neu zugeordnet werden. Widerspruch in den Stammdaten des Datensatzes enthalten ähnelt.
        /// </summary>
        public static string DataCheckResult_PersonDataErrorIdentifiedFirstNameInitialIdentified {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDataErrorIdentifiedFirstNameInitialIdentified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Personenbezogene Angaben verschiedener Aladin- Diktion ähnelt.
        /// </summary>
        public static string DataCheckResult_PersonDataErrorIdentifiedOtherDiction {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDataErrorIdentifiedOtherDiction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Personenbezogene Angaben nicht identifiziert - mögliche falsche Strasse, den Vornamen, Widerspruch in den Stammdaten des Datensatzes. ähnelt.
        /// </summary>
        public static string DataCheckResult_PersonDataErrorNotIdentified {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDataErrorNotIdentified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Personenbezogene Daten (Vorname und Familienname) ähnelt.
        /// </summary>
        public static string DataCheckResult_PersonDataOkIdentified {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDataOkIdentified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Vorname in der MELDEW wurde bestätigt ähnelt.
        /// </summary>
        public static string DataCheckResult_PersonDataOkIdentifiedFirstNameCorrect {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDataOkIdentifiedFirstNameCorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Detailsuche Fehler: Der Name abgelehnt ähnelt.
        /// </summary>
        public static string DataCheckResult_PersonDetailDataErrorNotAffirmed {
            get {
                return ResourceManager.GetString("DataCheckResult_PersonDetailDataErrorNotAffirmed", resourceCulture);
            }
        }
    }
}
