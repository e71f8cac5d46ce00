/*
 * Represents one fixed-field value of a call and translates between two numberings of fixed
 * fields: the database enum stored on the item and the integer id from FixFieldId. GetFixFieldId
 * maps the item's own database id outward, and the static GetFixFieldDataBaseId maps an integer id
 * back. The two switches form a pair, so a field added to one needs a matching case in the other.
 */
using AgentClient.Core.Enums;
namespace AgentClient.Core.Dialer.ToGo
{
  public class NewCallFixDataItem : NewCallDataItem
  {
    public NewCallFixDataItem(FixFieldDataBaseId fixFieldDataBaseId, string value)
      : base(value)
    {
      this.FixFieldDataBaseId = fixFieldDataBaseId;
    }

    /// <summary>
    /// Set only in the constructor; it selects the branch taken by GetFixFieldId.
    /// </summary>
    public FixFieldDataBaseId FixFieldDataBaseId { get; private set; }

    /// <summary>
    /// Returns this item's FixFieldId as an int. Most names match one to one, but the L-prefixed
    /// database fields map to the Abw fields and Kto maps to Konto.
    /// </summary>
    public int GetFixFieldId()
    {
      switch (FixFieldDataBaseId)
      {
        case FixFieldDataBaseId.Anrede:
          return (int)FixFieldId.Anrede;
        case FixFieldDataBaseId.Titel:
          return (int)FixFieldId.Titel;
        case FixFieldDataBaseId.Nachname:
          return (int)FixFieldId.Nachname;
        case FixFieldDataBaseId.Vorname:
          return (int)FixFieldId.Vorname;
        case FixFieldDataBaseId.Firma:
          return (int)FixFieldId.Firma;
        case FixFieldDataBaseId.Strasse:
          return (int)FixFieldId.Strasse;
        case FixFieldDataBaseId.Nummer:
          return (int)FixFieldId.Nummer;
        case FixFieldDataBaseId.Ort:
          return (int)FixFieldId.Ort;
        case FixFieldDataBaseId.Plz:
          return (int)FixFieldId.Plz;
        case FixFieldDataBaseId.LAnrede:
          return (int)FixFieldId.AbwAnrede;
        case FixFieldDataBaseId.LTitel:
          return (int)FixFieldId.AbwTitel;
        case FixFieldDataBaseId.LNachname:
          return (int)FixFieldId.AbwNachname;
        case FixFieldDataBaseId.LVorname:
          return (int)FixFieldId.AbwVorname;
        case FixFieldDataBaseId.LFirma:
          return (int)FixFieldId.AbwFirma;
        case FixFieldDataBaseId.LStrasse:
          return (int)FixFieldId.AbwStrasse;
        case FixFieldDataBaseId.LNummer:
          return (int)FixFieldId.AbwNummer;
        case FixFieldDataBaseId.LOrt:
          return (int)FixFieldId.AbwOrt;
        case FixFieldDataBaseId.LPlz:
          return (int)FixFieldId.AbwPlz;
        case FixFieldDataBaseId.AltInhaber:
          return (int)FixFieldId.AltInhaber;
        case FixFieldDataBaseId.Bank:
          return (int)FixFieldId.Bank;
        case FixFieldDataBaseId.Blz:
          return (int)FixFieldId.Blz;
        case FixFieldDataBaseId.Kto:
          return (int)FixFieldId.Konto;
        case FixFieldDataBaseId.Telefonnummer1:
          return (int)FixFieldId.Telefonnummer1;
        case FixFieldDataBaseId.Telefonnummer2:
          return (int)FixFieldId.Telefonnummer2;
        case FixFieldDataBaseId.Telefonnummer3:
          return (int)FixFieldId.Telefonnummer3;
        case FixFieldDataBaseId.Kundennummer:
          return (int)FixFieldId.Kundennummer;
      }
      // A database id with no case, including any value outside the enum, yields 0 and throws no
      // exception.
      return 0;
    }

    /// <summary>
    /// Inverse of GetFixFieldId: casts the incoming int to FixFieldId and returns the matching
    /// database enum. For example, the int value of FixFieldId.AbwOrt gives
    /// FixFieldDataBaseId.LOrt.
    /// </summary>
    public static FixFieldDataBaseId GetFixFieldDataBaseId(int fixFieldId)
    {
      // The cast does not validate, so an int with no named FixFieldId reaches the default branch
      // rather than failing.
      switch ((FixFieldId)fixFieldId)
      {
        case FixFieldId.Anrede:
          return FixFieldDataBaseId.Anrede;
        case FixFieldId.Titel:
          return FixFieldDataBaseId.Titel;
        case FixFieldId.Nachname:
          return FixFieldDataBaseId.Nachname;
        case FixFieldId.Vorname:
          return FixFieldDataBaseId.Vorname;
        case FixFieldId.Firma:
          return FixFieldDataBaseId.Firma;
        case FixFieldId.Strasse:
          return FixFieldDataBaseId.Strasse;
        case FixFieldId.Nummer:
          return FixFieldDataBaseId.Nummer;
        case FixFieldId.Ort:
          return FixFieldDataBaseId.Ort;
        case FixFieldId.Plz:
          return FixFieldDataBaseId.Plz;
        case FixFieldId.AbwAnrede:
          return FixFieldDataBaseId.LAnrede;
        case FixFieldId.AbwTitel:
          return FixFieldDataBaseId.LTitel;
        case FixFieldId.AbwNachname:
          return FixFieldDataBaseId.LNachname;
        case FixFieldId.AbwVorname:
          return FixFieldDataBaseId.LVorname;
        case FixFieldId.AbwFirma:
          return FixFieldDataBaseId.LFirma;
        case FixFieldId.AbwStrasse:
          return FixFieldDataBaseId.LStrasse;
        case FixFieldId.AbwNummer:
          return FixFieldDataBaseId.LNummer;
        case FixFieldId.AbwOrt:
          return FixFieldDataBaseId.LOrt;
        case FixFieldId.AbwPlz:
          return FixFieldDataBaseId.LPlz;
        case FixFieldId.AltInhaber:
          return FixFieldDataBaseId.AltInhaber;
        case FixFieldId.Bank:
          return FixFieldDataBaseId.Bank;
        case FixFieldId.Blz:
          return FixFieldDataBaseId.Blz;
        case FixFieldId.Konto:
          return FixFieldDataBaseId.Kto;
        case FixFieldId.Telefonnummer1:
          return FixFieldDataBaseId.Telefonnummer1;
        case FixFieldId.Telefonnummer2:
          return FixFieldDataBaseId.Telefonnummer2;
        case FixFieldId.Telefonnummer3:
          return FixFieldDataBaseId.Telefonnummer3;
        case FixFieldId.Kundennummer:
          return FixFieldDataBaseId.Kundennummer;
        // Unknown ids yield the database enum value 0, mirroring the 0 returned by GetFixFieldId.
        default:
          return (FixFieldDataBaseId)0;
      }
    }
  }
}
