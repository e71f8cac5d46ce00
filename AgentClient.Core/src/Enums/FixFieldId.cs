/*
 * Internal indexes 0 to 25 of fixed customer fields: a base address block, an Abw block, then
 * account and phone fields.
 */
namespace AgentClient.Core.Enums;

internal enum FixFieldId
{
    Anrede = 0,
    Titel = 1,
    Nachname = 2,
    Vorname = 3,
    Firma = 4,
    Strasse = 5,
    Nummer = 6,
    Ort = 7,
    Plz = 8,
    /// <summary>
    /// The Abw members repeat the nine fields 0 to 8 in the same order at 9 to 17, so each one
    /// equals its base field plus 9.
    /// </summary>
    AbwAnrede = 9,
    AbwTitel = 10,
    AbwNachname = 11,
    AbwVorname = 12,
    AbwFirma = 13,
    AbwStrasse = 14,
    AbwNummer = 15,
    AbwOrt = 16,
    AbwPlz = 17,
    AltInhaber = 18,
    Bank = 19,
    Blz = 20,
    Konto = 21,
    Telefonnummer1 = 22,
    Telefonnummer2 = 23,
    Telefonnummer3 = 24,
    Kundennummer = 25
}
