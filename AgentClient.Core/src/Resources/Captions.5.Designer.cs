namespace AgentClient.Core.Resources {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Captions {

                /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein gültiger Wert! Maximal {0} Zeichen zugelassen ähnelt.
        /// </summary>
        public static string Kein_gültiger_Wert_Maximal_0_Zeichen_zugelassen {
            get {
                return ResourceManager.GetString("Kein_gültiger_Wert_Maximal_0_Zeichen_zugelassen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein gültiger Wert! Mindestens {0} Zeichen erforderlich ähnelt.
        /// </summary>
        public static string Kein_gültiger_Wert_Mindestens_0_Zeichen_erforderlich {
            get {
                return ResourceManager.GetString("Kein_gültiger_Wert_Mindestens_0_Zeichen_erforderlich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein gültiges Format ähnelt.
        /// </summary>
        public static string Kein_gültiges_Format {
            get {
                return ResourceManager.GetString("Kein_gültiges_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Kontakt gefunden ähnelt.
        /// </summary>
        public static string Kein_Kontakt_gefunden {
            get {
                return ResourceManager.GetString("Kein_Kontakt_gefunden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Kontaktgrund ähnelt.
        /// </summary>
        public static string kein_Kontaktgrund {
            get {
                return ResourceManager.GetString("kein_Kontaktgrund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Lautsprecher gefunden ähnelt.
        /// </summary>
        public static string Kein_Lautsprecher_gefunden {
            get {
                return ResourceManager.GetString("Kein_Lautsprecher_gefunden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kein Mikrofon gefunden ähnelt.
        /// </summary>
        public static string Kein_Mikrofon_gefunden {
            get {
                return ResourceManager.GetString("Kein_Mikrofon_gefunden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Antwort ähnelt.
        /// </summary>
        public static string Keine_Antwort {
            get {
                return ResourceManager.GetString("Keine_Antwort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Antwort: ähnelt.
        /// </summary>
        public static string Keine_Antwort_Doppelpunkt {
            get {
                return ResourceManager.GetString("Keine_Antwort_Doppelpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Aufzeichnungsthemen verfügbar ähnelt.
        /// </summary>
        public static string Keine_Aufzeichnungsthemen_verfügbar {
            get {
                return ResourceManager.GetString("Keine_Aufzeichnungsthemen_verfügbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine gültige Adresse ähnelt.
        /// </summary>
        public static string Keine_gültige_Adresse {
            get {
                return ResourceManager.GetString("Keine_gültige_Adresse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Informationen eingegeben ähnelt.
        /// </summary>
        public static string Keine_Informationen_eingegeben {
            get {
                return ResourceManager.GetString("Keine_Informationen_eingegeben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Internetverbindung ähnelt.
        /// </summary>
        public static string Keine_Internetverbindung {
            get {
                return ResourceManager.GetString("Keine_Internetverbindung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Kontakthistorie ähnelt.
        /// </summary>
        public static string Keine_Kontakthistorie {
            get {
                return ResourceManager.GetString("Keine_Kontakthistorie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Kostenstelle ähnelt.
        /// </summary>
        public static string Keine_Kostenstelle {
            get {
                return ResourceManager.GetString("Keine_Kostenstelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Laufzettel gefunden ähnelt.
        /// </summary>
        public static string Keine_Laufzettel_gefunden {
            get {
                return ResourceManager.GetString("Keine_Laufzettel_gefunden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine NonVoice Bearbeitung verfügbar ähnelt.
        /// </summary>
        public static string Keine_NonVoice_Bearbeitung_verfügbar {
            get {
                return ResourceManager.GetString("Keine_NonVoice_Bearbeitung_verfügbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Objekte gefunden ähnelt.
        /// </summary>
        public static string Keine_Objekte_gefunden {
            get {
                return ResourceManager.GetString("Keine_Objekte_gefunden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Produkte gefunden ähnelt.
        /// </summary>
        public static string Keine_Produkte_gefunden {
            get {
                return ResourceManager.GetString("Keine_Produkte_gefunden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Textbausteine ähnelt.
        /// </summary>
        public static string Keine_Textbausteine {
            get {
                return ResourceManager.GetString("Keine_Textbausteine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Tickets gefunden ähnelt.
        /// </summary>
        public static string Keine_Tickets_gefunden {
            get {
                return ResourceManager.GetString("Keine_Tickets_gefunden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine User gefunden ähnelt.
        /// </summary>
        public static string Keine_User_gefunden {
            get {
                return ResourceManager.GetString("Keine_User_gefunden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Verbindung ähnelt.
        /// </summary>
        public static string Keine_Verbindung {
            get {
                return ResourceManager.GetString("Keine_Verbindung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Verbindung zum Server ähnelt.
        /// </summary>
        public static string Keine_Verbindung_zum_Server {
            get {
                return ResourceManager.GetString("Keine_Verbindung_zum_Server", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Verbindung zur MultichannelPlattform ähnelt.
        /// </summary>
        public static string Keine_Verbindung_zur_Multichannel_Plattform {
            get {
                return ResourceManager.GetString("Keine_Verbindung_zur_Multichannel_Plattform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine VoIP Verbindung ähnelt.
        /// </summary>
        public static string Keine_VoIP_Verbindung {
            get {
                return ResourceManager.GetString("Keine_VoIP_Verbindung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kennwort ähnelt.
        /// </summary>
        public static string Kennwort {
            get {
                return ResourceManager.GetString("Kennwort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kennzeichnung der Datei ähnelt.
        /// </summary>
        public static string Kennzeichnung_der_Datei {
            get {
                return ResourceManager.GetString("Kennzeichnung_der_Datei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kilometer ähnelt.
        /// </summary>
        public static string Kilometer {
            get {
                return ResourceManager.GetString("Kilometer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klassifikator ähnelt.
        /// </summary>
        public static string Klassifikator {
            get {
                return ResourceManager.GetString("Klassifikator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klassifikator Ergebnis ähnelt.
        /// </summary>
        public static string Klassifikator_Ergebnis {
            get {
                return ResourceManager.GetString("Klassifikator_Ergebnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klassifikator Start ähnelt.
        /// </summary>
        public static string Klassifikator_Start {
            get {
                return ResourceManager.GetString("Klassifikator_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kleine Icons anzeigen ähnelt.
        /// </summary>
        public static string Kleine_Icons_anzeigen {
            get {
                return ResourceManager.GetString("Kleine_Icons_anzeigen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klingelt ähnelt.
        /// </summary>
        public static string Klingelt {
            get {
                return ResourceManager.GetString("Klingelt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klingeltonlautstärke ähnelt.
        /// </summary>
        public static string Klingeltonlautstärke {
            get {
                return ResourceManager.GetString("Klingeltonlautstärke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klingelzeit ähnelt.
        /// </summary>
        public static string Klingelzeit {
            get {
                return ResourceManager.GetString("Klingelzeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kommentar ähnelt.
        /// </summary>
        public static string Kommentar {
            get {
                return ResourceManager.GetString("Kommentar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kommunikation durch HTTP ähnelt.
        /// </summary>
        public static string Kommunikation_durch_HTTP {
            get {
                return ResourceManager.GetString("Kommunikation_durch_HTTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Komponente wird geladen ähnelt.
        /// </summary>
        public static string Komponente_wird_geladen {
            get {
                return ResourceManager.GetString("Komponente_wird_geladen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konferenz ähnelt.
        /// </summary>
        public static string Konferenz {
            get {
                return ResourceManager.GetString("Konferenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konfidenz ähnelt.
        /// </summary>
        public static string Konfidenz {
            get {
                return ResourceManager.GetString("Konfidenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konfiguration ähnelt.
        /// </summary>
        public static string Konfiguration {
            get {
                return ResourceManager.GetString("Konfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konfiguration ersetzen ähnelt.
        /// </summary>
        public static string Konfiguration_ersetzen {
            get {
                return ResourceManager.GetString("Konfiguration_ersetzen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konfiguration in Datei schreiben ähnelt.
        /// </summary>
        public static string Konfiguration_in_Datei_schreiben {
            get {
                return ResourceManager.GetString("Konfiguration_in_Datei_schreiben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konfigurieren ähnelt.
        /// </summary>
        public static string Konfigurieren {
            get {
                return ResourceManager.GetString("Konfigurieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Können Sie diesen Rückruf ausführen ähnelt.
        /// </summary>
        public static string Können_Sie_diesen_Rückruf_ausführen {
            get {
                return ResourceManager.GetString("Können_Sie_diesen_Rückruf_ausführen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konnte Konfiguration nicht laden ähnelt.
        /// </summary>
        public static string Konnte_Konfiguration_nicht_laden {
            get {
                return ResourceManager.GetString("Konnte_Konfiguration_nicht_laden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konsultieren ähnelt.
        /// </summary>
        public static string Konsultieren {
            get {
                return ResourceManager.GetString("Konsultieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontakt ähnelt.
        /// </summary>
        public static string Kontakt {
            get {
                return ResourceManager.GetString("Kontakt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontakt bereits geholt ähnelt.
        /// </summary>
        public static string Kontakt_bereits_geholt {
            get {
                return ResourceManager.GetString("Kontakt_bereits_geholt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontakt &lt;&gt; holen ähnelt.
        /// </summary>
        public static string Kontakt_holen_ausblenden {
            get {
                return ResourceManager.GetString("Kontakt_holen_ausblenden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontaktinfo ein- und ausblenden ähnelt.
        /// </summary>
        public static string Kontakt_info_ein_und_ausblenden {
            get {
                return ResourceManager.GetString("Kontakt_info_ein_und_ausblenden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontakt Informationen ähnelt.
        /// </summary>
        public static string Kontakt_Informationen {
            get {
                return ResourceManager.GetString("Kontakt_Informationen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontakt löschen ähnelt.
        /// </summary>
        public static string Kontakt_löschen {
            get {
                return ResourceManager.GetString("Kontakt_löschen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontaktbuch Platzhalter ähnelt.
        /// </summary>
        public static string Kontaktbuch_Platzhalter {
            get {
                return ResourceManager.GetString("Kontaktbuch_Platzhalter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontakte angenommen seit 0Uhr ähnelt.
        /// </summary>
        public static string Kontakte_angenommen_seit_0Uhr {
            get {
                return ResourceManager.GetString("Kontakte_angenommen_seit_0Uhr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontakte durchsuchen ähnelt.
        /// </summary>
        public static string Kontakte_durchsuchen {
            get {
                return ResourceManager.GetString("Kontakte_durchsuchen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontakte seit 0Uhr ähnelt.
        /// </summary>
        public static string Kontakte_seit_0Uhr {
            get {
                return ResourceManager.GetString("Kontakte_seit_0Uhr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontakte zurzeit: &lt;Anz ähnelt.
        /// </summary>
        public static string Kontakte_zurzeit_Anz {
            get {
                return ResourceManager.GetString("Kontakte_zurzeit_Anz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontaktgrund ähnelt.
        /// </summary>
        public static string Kontaktgrund {
            get {
                return ResourceManager.GetString("Kontaktgrund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontaktgrund löschen ähnelt.
        /// </summary>
        public static string Kontaktgrund_löschen {
            get {
                return ResourceManager.GetString("Kontaktgrund_löschen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontakthistorie ähnelt.
        /// </summary>
        public static string Kontakthistorie {
            get {
                return ResourceManager.GetString("Kontakthistorie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontakthistorie &lt;&gt; öffnen ähnelt.
        /// </summary>
        public static string Kontakthistorie_öffnen {
            get {
                return ResourceManager.GetString("Kontakthistorie_öffnen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontaktinfo Voice;Screenreader ähnelt.
        /// </summary>
        public static string Kontaktinfo_Voice_Screenreader {
            get {
                return ResourceManager.GetString("Kontaktinfo_Voice_Screenreader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontaktinformationen Platzhalter ähnelt.
        /// </summary>
        public static string Kontaktinformationen_Platzhalter {
            get {
                return ResourceManager.GetString("Kontaktinformationen_Platzhalter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontaktsteuerung ähnelt.
        /// </summary>
        public static string Kontaktsteuerung {
            get {
                return ResourceManager.GetString("Kontaktsteuerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontodaten ähnelt.
        /// </summary>
        public static string Kontodaten {
            get {
                return ResourceManager.GetString("Kontodaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontodaten nicht vollständig ausgefüllt ähnelt.
        /// </summary>
        public static string Kontodaten_nicht_vollständig_ausgefüllt {
            get {
                return ResourceManager.GetString("Kontodaten_nicht_vollständig_ausgefüllt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontodaten Prüfung ähnelt.
        /// </summary>
        public static string Kontodaten_Prüfung {
            get {
                return ResourceManager.GetString("Kontodaten_Prüfung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontodaten ungültig oder noch nicht geprüft! ähnelt.
        /// </summary>
        public static string Kontodaten_ungültig_oder_noch_nicht_geprüft {
            get {
                return ResourceManager.GetString("Kontodaten_ungültig_oder_noch_nicht_geprüft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kopieren ähnelt.
        /// </summary>
        public static string Kopieren {
            get {
                return ResourceManager.GetString("Kopieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kunde ähnelt.
        /// </summary>
        public static string Kunde {
            get {
                return ResourceManager.GetString("Kunde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kunden_Id ähnelt.
        /// </summary>
        public static string Kunden_Id {
            get {
                return ResourceManager.GetString("Kunden_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kunden_Nr ähnelt.
        /// </summary>
        public static string Kunden_Nr {
            get {
                return ResourceManager.GetString("Kunden_Nr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kürzel ähnelt.
        /// </summary>
        public static string Kürzel {
            get {
                return ResourceManager.GetString("Kürzel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kurzwahl auswählen ähnelt.
        /// </summary>
        public static string Kurzwahl_auswählen {
            get {
                return ResourceManager.GetString("Kurzwahl_auswählen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kurzwahl Register ähnelt.
        /// </summary>
        public static string Kurzwahl_Register {
            get {
                return ResourceManager.GetString("Kurzwahl_Register", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kurzwahlen ähnelt.
        /// </summary>
        public static string Kurzwahlen {
            get {
                return ResourceManager.GetString("Kurzwahlen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kurzwahlregister durchsuchen ähnelt.
        /// </summary>
        public static string Kurzwahlregister_durchsuchen {
            get {
                return ResourceManager.GetString("Kurzwahlregister_durchsuchen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lädt ähnelt.
        /// </summary>
        public static string Lädt {
            get {
                return ResourceManager.GetString("Lädt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Land ähnelt.
        /// </summary>
        public static string Land {
            get {
                return ResourceManager.GetString("Land", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Länge interne Durchwahl ähnelt.
        /// </summary>
        public static string Länge_interne_Durchwahl {
            get {
                return ResourceManager.GetString("Länge_interne_Durchwahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Längste Wartezeit[hh:mm:ss] ähnelt.
        /// </summary>
        public static string Längste_Wartezeit_hh_mm_ss {
            get {
                return ResourceManager.GetString("Längste_Wartezeit_hh_mm_ss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Last Group Routing ähnelt.
        /// </summary>
        public static string Last_Group_Routing {
            get {
                return ResourceManager.GetString("Last_Group_Routing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LastName ähnelt.
        /// </summary>
        public static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laufzeit ähnelt.
        /// </summary>
        public static string Laufzeit {
            get {
                return ResourceManager.GetString("Laufzeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lautschalten ähnelt.
        /// </summary>
        public static string Lautschalten {
            get {
                return ResourceManager.GetString("Lautschalten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lautstärke ähnelt.
        /// </summary>
        public static string Lautstärke {
            get {
                return ResourceManager.GetString("Lautstärke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lautstärke erhöhen/verringern ähnelt.
        /// </summary>
        public static string Lautstärke_erhöhen_verringern {
            get {
                return ResourceManager.GetString("Lautstärke_erhöhen_verringern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lautstärke testen ähnelt.
        /// </summary>
        public static string Lautstärke_testen {
            get {
                return ResourceManager.GetString("Lautstärke_testen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lautstärkeregelung des Clients verwenden ähnelt.
        /// </summary>
        public static string Lautstärkeregelung_des_Clients_verwenden {
            get {
                return ResourceManager.GetString("Lautstärkeregelung_des_Clients_verwenden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Layout ähnelt.
        /// </summary>
        public static string Layout {
            get {
                return ResourceManager.GetString("Layout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leeren ähnelt.
        /// </summary>
        public static string Leeren {
            get {
                return ResourceManager.GetString("Leeren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leerlauf ähnelt.
        /// </summary>
        public static string Leerlauf {
            get {
                return ResourceManager.GetString("Leerlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leerzeichen ähnelt.
        /// </summary>
        public static string Leerzeichen {
            get {
                return ResourceManager.GetString("Leerzeichen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leerzeichen = User Belegt ähnelt.
        /// </summary>
        public static string Leerzeichen_User_Belegt {
            get {
                return ResourceManager.GetString("Leerzeichen_User_Belegt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leerzeichen = User Eingeloggt ähnelt.
        /// </summary>
        public static string Leerzeichen_User_Eingeloggt {
            get {
                return ResourceManager.GetString("Leerzeichen_User_Eingeloggt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leerzeichen = User In Nacharbeit ähnelt.
        /// </summary>
        public static string Leerzeichen_User_In_Nacharbeit {
            get {
                return ResourceManager.GetString("Leerzeichen_User_In_Nacharbeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leerzeichen = User In Pause ähnelt.
        /// </summary>
        public static string Leerzeichen_User_In_Pause {
            get {
                return ResourceManager.GetString("Leerzeichen_User_In_Pause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leit;0faden ähnelt.
        /// </summary>
        public static string Leit_0_faden {
            get {
                return ResourceManager.GetString("Leit_0_faden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leitfaden ähnelt.
        /// </summary>
        public static string Leitfaden {
            get {
                return ResourceManager.GetString("Leitfaden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leitfaden ausblenden ähnelt.
        /// </summary>
        public static string Leitfaden_ausblenden {
            get {
                return ResourceManager.GetString("Leitfaden_ausblenden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leitung ähnelt.
        /// </summary>
        public static string Leitung {
            get {
                return ResourceManager.GetString("Leitung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leitung zurücksetzen ähnelt.
        /// </summary>
        public static string Leitung_zurücksetzen {
            get {
                return ResourceManager.GetString("Leitung_zurücksetzen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzte Aktualisierung ähnelt.
        /// </summary>
        public static string Letzte_Aktualisierung {
            get {
                return ResourceManager.GetString("Letzte_Aktualisierung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzte Anwahl ähnelt.
        /// </summary>
        public static string Letzte_Anwahl {
            get {
                return ResourceManager.GetString("Letzte_Anwahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzte Woche ähnelt.
        /// </summary>
        public static string Letzte_Woche {
            get {
                return ResourceManager.GetString("Letzte_Woche", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzten Monat ähnelt.
        /// </summary>
        public static string Letzten_Monat {
            get {
                return ResourceManager.GetString("Letzten_Monat", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzter Anwahlversuch fehlgeschlagen ähnelt.
        /// </summary>
        public static string Letzter_Anwahlversuch_fehlgeschlagen {
            get {
                return ResourceManager.GetString("Letzter_Anwahlversuch_fehlgeschlagen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzter Anwahlversuch fehlgeschlagen, Cause Code: ähnelt.
        /// </summary>
        public static string Letzter_Anwahlversuch_fehlgeschlagen_ISDN_Code {
            get {
                return ResourceManager.GetString("Letzter_Anwahlversuch_fehlgeschlagen_ISDN_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzter Status: ähnelt.
        /// </summary>
        public static string Letzter_Status {
            get {
                return ResourceManager.GetString("Letzter_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Line busy ähnelt.
        /// </summary>
        public static string LineBusy {
            get {
                return ResourceManager.GetString("LineBusy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Links ähnelt.
        /// </summary>
        public static string Links {
            get {
                return ResourceManager.GetString("Links", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Liste ähnelt.
        /// </summary>
        public static string Liste {
            get {
                return ResourceManager.GetString("Liste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LiveSupport ähnelt.
        /// </summary>
        public static string LiveSupport {
            get {
                return ResourceManager.GetString("LiveSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Logfile erstellen ähnelt.
        /// </summary>
        public static string Logfile_erstellen {
            get {
                return ResourceManager.GetString("Logfile_erstellen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Logfile herunterladen ähnelt.
        /// </summary>
        public static string Logfile_herunterladen {
            get {
                return ResourceManager.GetString("Logfile_herunterladen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Login ähnelt.
        /// </summary>
        public static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Login: ähnelt.
        /// </summary>
        public static string Login_ {
            get {
                return ResourceManager.GetString("Login_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Multiple logins with the same nickname are not allowed ähnelt.
        /// </summary>
        public static string Login_Error_Multi_Tab {
            get {
                return ResourceManager.GetString("Login_Error_Multi_Tab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Login nicht möglich ähnelt.
        /// </summary>
        public static string Login_nicht_möglich {
            get {
                return ResourceManager.GetString("Login_nicht_möglich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Login oder Pin falsch! ähnelt.
        /// </summary>
        public static string Login_oder_Pin_falsch {
            get {
                return ResourceManager.GetString("Login_oder_Pin_falsch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Logout ähnelt.
        /// </summary>
        public static string Logout {
            get {
                return ResourceManager.GetString("Logout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löschen ähnelt.
        /// </summary>
        public static string Löschen {
            get {
                return ResourceManager.GetString("Löschen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lost ähnelt.
        /// </summary>
        public static string Lost {
            get {
                return ResourceManager.GetString("Lost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manuelles Update... ähnelt.
        /// </summary>
        public static string Manuelles_Update {
            get {
                return ResourceManager.GetString("Manuelles_Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mariä Himmelfahrt ähnelt.
        /// </summary>
        public static string Maria_Himmelfahrt {
            get {
                return ResourceManager.GetString("Maria_Himmelfahrt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markierte Telefonnummer anrufen ähnelt.
        /// </summary>
        public static string Markierte_Telefonnummer_anrufen {
            get {
                return ResourceManager.GetString("Markierte_Telefonnummer_anrufen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markierung aufheben ähnelt.
        /// </summary>
        public static string Markierung_aufheben {
            get {
                return ResourceManager.GetString("Markierung_aufheben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markierungen anzeigen ähnelt.
        /// </summary>
        public static string Markierungen_anzeigen {
            get {
                return ResourceManager.GetString("Markierungen_anzeigen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markierungen ausblenden ähnelt.
        /// </summary>
        public static string Markierungen_ausblenden {
            get {
                return ResourceManager.GetString("Markierungen_ausblenden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Martin-Luther-King-Day ähnelt.
        /// </summary>
        public static string MartinLutherKingDay {
            get {
                return ResourceManager.GetString("MartinLutherKingDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max.Auswahl: 0 Gruppe ähnelt.
        /// </summary>
        public static string Max_Auswahl_0_Gruppe {
            get {
                return ResourceManager.GetString("Max_Auswahl_0_Gruppe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max.Auswahl: 0 Gruppen ähnelt.
        /// </summary>
        public static string Max_Auswahl_0_Gruppen {
            get {
                return ResourceManager.GetString("Max_Auswahl_0_Gruppen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max.Auswahl: unbegrenzt ähnelt.
        /// </summary>
        public static string Max_Auswahl_unbegrenzt {
            get {
                return ResourceManager.GetString("Max_Auswahl_unbegrenzt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximale Zeit für Datensatz erreicht ähnelt.
        /// </summary>
        public static string Maximale_Zeit_für_Datensatz_erreicht {
            get {
                return ResourceManager.GetString("Maximale_Zeit_für_Datensatz_erreicht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MaxLeft ähnelt.
        /// </summary>
        public static string MaxLeft {
            get {
                return ResourceManager.GetString("MaxLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Memorial-Day ähnelt.
        /// </summary>
        public static string MemorialDay {
            get {
                return ResourceManager.GetString("MemorialDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Logged in as 0 ähnelt.
        /// </summary>
        public static string Message_Successful_LoggedIn {
            get {
                return ResourceManager.GetString("Message_Successful_LoggedIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MessageSent ähnelt.
        /// </summary>
        public static string MessageSent {
            get {
                return ResourceManager.GetString("MessageSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messenger ähnelt.
        /// </summary>
        public static string Messenger {
            get {
                return ResourceManager.GetString("Messenger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messenger ausblenden ähnelt.
        /// </summary>
        public static string Messenger_ausblenden {
            get {
                return ResourceManager.GetString("Messenger_ausblenden", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Microphone input level is low. Increase input volume or move closer to the microphone. ähnelt.
        /// </summary>
        public static string Microphone_input_level_is_low_increase_input_volume_or_move_closer_to_the_microphone {
            get {
                return ResourceManager.GetString("Microphone_input_level_is_low_increase_input_volume_or_move_closer_to_the_microphone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mikrofonzugriff ähnelt.
        /// </summary>
        public static string Mikrofonzugriff {
            get {
                return ResourceManager.GetString("Mikrofonzugriff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mikrofonzugriff aktivieren ähnelt.
        /// </summary>
        public static string Mikrofonzugriff_aktivieren {
            get {
                return ResourceManager.GetString("Mikrofonzugriff_aktivieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Min.Auswahl: 0 Gruppe ähnelt.
        /// </summary>
        public static string Min_Auswahl_0_Gruppe {
            get {
                return ResourceManager.GetString("Min_Auswahl_0_Gruppe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Min.Auswahl: 0 Gruppen ähnelt.
        /// </summary>
        public static string Min_Auswahl_0_Gruppen {
            get {
                return ResourceManager.GetString("Min_Auswahl_0_Gruppen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Min.Auswahl: unbegrenzt ähnelt.
        /// </summary>
        public static string Min_Auswahl_unbegrenzt {
            get {
                return ResourceManager.GetString("Min_Auswahl_unbegrenzt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Miniansicht ähnelt.
        /// </summary>
        public static string Miniansicht {
            get {
                return ResourceManager.GetString("Miniansicht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minute(n) ähnelt.
        /// </summary>
        public static string Minute_n {
            get {
                return ResourceManager.GetString("Minute_n", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minuten und Sekunden ähnelt.
        /// </summary>
        public static string Minuten_und_Sekunden {
            get {
                return ResourceManager.GetString("Minuten_und_Sekunden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mitarbeiter 0 reagiert nicht ähnelt.
        /// </summary>
        public static string Mitarbeiter_0_reagiert_nicht {
            get {
                return ResourceManager.GetString("Mitarbeiter_0_reagiert_nicht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mittlere Entfernung ähnelt.
        /// </summary>
        public static string Mittlere_Entfernung {
            get {
                return ResourceManager.GetString("Mittlere_Entfernung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die möchte Ihre Datenmasken sehen ähnelt.
        /// </summary>
        public static string möchte_Ihre_Datenmasken_sehen {
            get {
                return ResourceManager.GetString("möchte_Ihre_Datenmasken_sehen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die möchte mithören ähnelt.
        /// </summary>
        public static string möchte_mithören {
            get {
                return ResourceManager.GetString("möchte_mithören", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie an der Virtual ACD angemeldet bleiben? ähnelt.
        /// </summary>
        public static string Möchten_Sie_an_der_Virtual_ACD_angemeldet_bleiben {
            get {
                return ResourceManager.GetString("Möchten_Sie_an_der_Virtual_ACD_angemeldet_bleiben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie die PWA installieren? ähnelt.
        /// </summary>
        public static string Möchten_Sie_die_PWA_installieren {
            get {
                return ResourceManager.GetString("Möchten_Sie_die_PWA_installieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie Ihn mithören lassen ähnelt.
        /// </summary>
        public static string Möchten_Sie_Ihn_mithören_lassen {
            get {
                return ResourceManager.GetString("Möchten_Sie_Ihn_mithören_lassen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie Ihn zusehen lassen ähnelt.
        /// </summary>
        public static string Möchten_Sie_Ihn_zusehen_lassen {
            get {
                return ResourceManager.GetString("Möchten_Sie_Ihn_zusehen_lassen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Momentan ist kein Chat aktiv ähnelt.
        /// </summary>
        public static string Momentan_ist_kein_Chat_aktiv {
            get {
                return ResourceManager.GetString("Momentan_ist_kein_Chat_aktiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Momentan werden alle Lizenzen in Anspruch genommen! ähnelt.
        /// </summary>
        public static string Momentan_werden_alle_Lizenzen_in_Anspruch_genommen_ {
            get {
                return ResourceManager.GetString("Momentan_werden_alle_Lizenzen_in_Anspruch_genommen_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monitor ACD User ähnelt.
        /// </summary>
        public static string Monitor_ACD_User {
            get {
                return ResourceManager.GetString("Monitor_ACD_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Monitor ACD User ausblenden ähnelt.
        /// </summary>
        public static string Monitor_ACD_User_ausblenden {
            get {
                return ResourceManager.GetString("Monitor_ACD_User_ausblenden", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mono microphone detected. Your microphone does not support stereo recording. Laufzettel voice recording will be captured as mono. ähnelt.
        /// </summary>
        public static string mono_microphone_detected {
            get {
                return ResourceManager.GetString("mono_microphone_detected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Multichannel-Plattform antwortet nicht ähnelt.
        /// </summary>
        public static string Multichannel_Plattform_antwortet_nicht {
            get {
                return ResourceManager.GetString("Multichannel_Plattform_antwortet_nicht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Multichannel-Plattform kontaktieren ähnelt.
        /// </summary>
        public static string Multichannel_Plattform_kontaktieren_ {
            get {
                return ResourceManager.GetString("Multichannel_Plattform_kontaktieren_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Müssen überprüft werden ähnelt.
        /// </summary>
        public static string müssen_überprüft_werden {
            get {
                return ResourceManager.GetString("müssen_überprüft_werden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MuteOff ähnelt.
        /// </summary>
        public static string MuteOff {
            get {
                return ResourceManager.GetString("MuteOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MuteOn ähnelt.
        /// </summary>
        public static string MuteOn {
            get {
                return ResourceManager.GetString("MuteOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nacharbeit ähnelt.
        /// </summary>
        public static string Nacharbeit {
            get {
                return ResourceManager.GetString("Nacharbeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nacharbeit: 0 Verlängern ähnelt.
        /// </summary>
        public static string Nacharbeit_0_Verlängern {
            get {
                return ResourceManager.GetString("Nacharbeit_0_Verlängern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nacharbeit verlängern ähnelt.
        /// </summary>
        public static string Nacharbeit_verlängern {
            get {
                return ResourceManager.GetString("Nacharbeit_verlängern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nacharbeitszeit ähnelt.
        /// </summary>
        public static string Nacharbeitszeit {
            get {
                return ResourceManager.GetString("Nacharbeitszeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nacharbeitszeit für ausgehende Anrufe ähnelt.
        /// </summary>
        public static string Nacharbeitszeit_ausgehende_Anrufe {
            get {
                return ResourceManager.GetString("Nacharbeitszeit_ausgehende_Anrufe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nacharbeitszeit für eingehende Anrufe ähnelt.
        /// </summary>
        public static string Nacharbeitszeit_eingehende_Anrufe {
            get {
                return ResourceManager.GetString("Nacharbeitszeit_eingehende_Anrufe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachbearbeitung ähnelt.
        /// </summary>
        public static string Nachbearbeitung {
            get {
                return ResourceManager.GetString("Nachbearbeitung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachbearbeitung abgelaufen ähnelt.
        /// </summary>
        public static string Nachbearbeitung_abgelaufen {
            get {
                return ResourceManager.GetString("Nachbearbeitung_abgelaufen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachbearbeitungszeit ähnelt.
        /// </summary>
        public static string Nachbearbeitungszeit {
            get {
                return ResourceManager.GetString("Nachbearbeitungszeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachbereitung ähnelt.
        /// </summary>
        public static string Nachbereitung {
            get {
                return ResourceManager.GetString("Nachbereitung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachname,Vorname ähnelt.
        /// </summary>
        public static string Nachname_Vorname {
            get {
                return ResourceManager.GetString("Nachname_Vorname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachricht ähnelt.
        /// </summary>
        public static string Nachricht {
            get {
                return ResourceManager.GetString("Nachricht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachricht ohne Betreff senden ähnelt.
        /// </summary>
        public static string Nachricht_ohne_Betreff_senden {
            get {
                return ResourceManager.GetString("Nachricht_ohne_Betreff_senden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name des Anrufers ähnelt.
        /// </summary>
        public static string Name_des_Anrufers {
            get {
                return ResourceManager.GetString("Name_des_Anrufers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name des Plugins ähnelt.
        /// </summary>
        public static string Name_des_Plugins {
            get {
                return ResourceManager.GetString("Name_des_Plugins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name Ihrer Ansicht ähnelt.
        /// </summary>
        public static string NameDerNeuenAnsicht {
            get {
                return ResourceManager.GetString("NameDerNeuenAnsicht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Negativ ähnelt.
        /// </summary>
        public static string Negativ {
            get {
                return ResourceManager.GetString("Negativ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein ähnelt.
        /// </summary>
        public static string Nein {
            get {
                return ResourceManager.GetString("Nein", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein &amp;abweisen ähnelt.
        /// </summary>
        public static string Nein_abweisen {
            get {
                return ResourceManager.GetString("Nein_abweisen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Netzansage Abschluß ähnelt.
        /// </summary>
        public static string Netzansage_Abschluß {
            get {
                return ResourceManager.GetString("Netzansage_Abschluß", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Netzansage WV ähnelt.
        /// </summary>
        public static string Netzansage_WV {
            get {
                return ResourceManager.GetString("Netzansage_WV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Netzwerk ähnelt.
        /// </summary>
        public static string Netzwerk {
            get {
                return ResourceManager.GetString("Netzwerk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu ähnelt.
        /// </summary>
        public static string Neu {
            get {
                return ResourceManager.GetString("Neu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu Laden ähnelt.
        /// </summary>
        public static string Neu_Laden {
            get {
                return ResourceManager.GetString("Neu_Laden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue E-Mail ähnelt.
        /// </summary>
        public static string Neue_E_Mail {
            get {
                return ResourceManager.GetString("Neue_E_Mail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Email verfassen... ähnelt.
        /// </summary>
        public static string Neue_Email_verfassen {
            get {
                return ResourceManager.GetString("Neue_Email_verfassen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Nachricht ähnelt.
        /// </summary>
        public static string Neue_Nachricht {
            get {
                return ResourceManager.GetString("Neue_Nachricht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Telefonnummer ähnelt.
        /// </summary>
        public static string Neue_Telefonnummer {
            get {
                return ResourceManager.GetString("Neue_Telefonnummer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Version: ähnelt.
        /// </summary>
        public static string Neue_Version {
            get {
                return ResourceManager.GetString("Neue_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laufzettel jetzt neu starten? ähnelt.
        /// </summary>
        public static string Neue_Version_Restart {
            get {
                return ResourceManager.GetString("Neue_Version_Restart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Ansicht ähnelt.
        /// </summary>
        public static string NeueAnsicht {
            get {
                return ResourceManager.GetString("NeueAnsicht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuer Datensatz ähnelt.
        /// </summary>
        public static string Neuer_Datensatz {
            get {
                return ResourceManager.GetString("Neuer_Datensatz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuer Eintrag ähnelt.
        /// </summary>
        public static string Neuer_Eintrag {
            get {
                return ResourceManager.GetString("Neuer_Eintrag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuer Vorgang ähnelt.
        /// </summary>
        public static string Neuer_Vorgang {
            get {
                return ResourceManager.GetString("Neuer_Vorgang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neues Update suchen... ähnelt.
        /// </summary>
        public static string Neues_Update_suchen {
            get {
                return ResourceManager.GetString("Neues_Update_suchen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neujahr ähnelt.
        /// </summary>
        public static string Neujahr {
            get {
                return ResourceManager.GetString("Neujahr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuladen ähnelt.
        /// </summary>
        public static string Neuladen {
            get {
                return ResourceManager.GetString("Neuladen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht dieser User ähnelt.
        /// </summary>
        public static string Nicht_dieser_User {
            get {
                return ResourceManager.GetString("Nicht_dieser_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht verbunden ähnelt.
        /// </summary>
        public static string Nicht_verbunden {
            get {
                return ResourceManager.GetString("Nicht_verbunden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nichts unternehmen ähnelt.
        /// </summary>
        public static string Nichts_unternehmen {
            get {
                return ResourceManager.GetString("Nichts_unternehmen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &lt;&gt; ähnelt.
        /// </summary>
        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No active input channels detected. Microphone is most likely muted or broken, please check if muted in the sound settings or physically on the device. Then re-run the test. ähnelt.
        /// </summary>
        public static string No_active_input_channels_detected_Microphone_is_most_likely_muted_or_broken_please_check_if_muted_in_the_sound_settings_or_physically_on_the_device_Then_rerun_the_test {
            get {
                return ResourceManager.GetString("No_active_input_channels_detected_Microphone_is_most_likely_muted_or_broken_please_check_if_muted_in_the_sound_settings_or_physically_on_the_device_Then_rerun_the_test", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die no audio track in returned stream. Could not start recording. ähnelt.
        /// </summary>
        public static string no_audio_track_in_returned_stream {
            get {
                return ResourceManager.GetString("no_audio_track_in_returned_stream", resourceCulture);
            }
        }
    }
}
