/*
 * Fills [{...}] placeholders in message text from customer standing data, agent values and
 * optional EMS values, then strips any placeholder still left. Replace runs in a fixed order:
 * standing data, EMS values when present, internal values, and finally a regex that deletes every
 * remaining [{...}] token. Because of that last step, a placeholder whose source is skipped
 * disappears instead of staying in the text. EmsInfo gathers agent and configuration values once
 * from a ConfigController.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

using AgentClient.Core.Ums;
using AgentClient.Core.Acd.StandingData;
using AgentClient.Core.Common;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.CrossCutting;

namespace AgentClient.Core.Acd.Ums
{
  public class AcdPlaceHolderSubstitution: IPlaceholderSubstitution
  {
    /// <summary>
    /// Null when built with only an agent name; Replace then substitutes from a freshly constructed
    /// empty entry.
    /// </summary>
    private readonly AgentClient.Core.Acd.StandingData.StandingDataEntry standingData;

    private readonly string agentName;

    /// <summary>
    /// Because this is a struct, constructors that don't assign it leave HasValue false, and
    /// Replace skips the EMS step.
    /// </summary>
    private readonly EmsInfo emsInfo;

    internal AcdPlaceHolderSubstitution(string agentName)
    {
      this.agentName = agentName;
    }

    public AcdPlaceHolderSubstitution(AgentClient.Core.Acd.StandingData.StandingDataEntry standingData, string agentName)
    {
      this.standingData = standingData;
      this.agentName = agentName;
    }

    public AcdPlaceHolderSubstitution(AgentClient.Core.Acd.StandingData.StandingDataEntry standingData, EmsInfo emsInfo)
    {
      this.standingData = standingData;
      this.emsInfo = emsInfo;
      // The EMS name also serves as the agent name for [{Intern_Agentenname}].
      this.agentName = emsInfo.Name;
    }


    #region IPlaceholderSubstitution implementation

    public string Replace(string affectedText)
    {
      if (standingData != null)
        affectedText = ReplaceStandingData(affectedText, standingData);
      else
        affectedText = ReplaceStandingData(affectedText, new AgentClient.Core.Acd.StandingData.StandingDataEntry());
      if (emsInfo.HasValue)
        affectedText = ReplaceInterEmsValues(affectedText);

      affectedText = ReplaceInterValues(affectedText);
      // Must run last, because it removes every placeholder the earlier steps skipped or don't
      // handle.
      affectedText = DeleteUnnecessaryPlaceHolders(affectedText);

      return affectedText;
    }
    #endregion

    #region private stuff

    /// <summary>
    /// String.Replace removes the token when the replacement is null, so a missing field leaves no
    /// placeholder behind.
    /// </summary>
    private static string ReplaceStandingData(string affectedText, AgentClient.Core.Acd.StandingData.StandingDataEntry standingData)
    {
      affectedText = ReplacePhoneNumbers(affectedText, standingData.PhoneNumbers);
      affectedText = ReplaceEMails(affectedText, standingData.MailAddresses);
      affectedText = affectedText.Replace(@"[{KundenNr}]", standingData.CustomerNumber);
      affectedText = ReplaceAddress(affectedText, standingData.Address);
      // When the flag is set, differing-address and account placeholders are not filled here and
      // are deleted by the final regex.
      if (GlobalConstantValues.IsAsSupportingNewStammdata == false)
      {
        affectedText = ReplaceDifferingAddress(affectedText, standingData.DifferingAddress);
        affectedText = ReplaceAccountRelationship(affectedText, standingData.AccountRelationship);
      }

      return affectedText;
    }

    private static string ReplaceEMails(string affectedText, MailAddresses mailAddresses)
    {
      // The collection is read at indexes 1 to 4, one index per numbered placeholder.
      affectedText = affectedText.Replace(@"[{EMail1}]", mailAddresses[1]);
      affectedText = affectedText.Replace(@"[{EMail2}]", mailAddresses[2]);
      affectedText = affectedText.Replace(@"[{EMail3}]", mailAddresses[3]);
      affectedText = affectedText.Replace(@"[{EMail4}]", mailAddresses[4]);
      return affectedText;
    }

    private static string ReplacePhoneNumbers(string affectedText, PhoneNumbers phoneNumbers)
    {
      affectedText = affectedText.Replace(@"[{TelefonNr1}]", phoneNumbers[1]);
      affectedText = affectedText.Replace(@"[{TelefonNr2}]", phoneNumbers[2]);
      affectedText = affectedText.Replace(@"[{TelefonNr3}]", phoneNumbers[3]);
      affectedText = affectedText.Replace(@"[{TelefonNr4}]", phoneNumbers[4]);
      return affectedText;
    }

    private static string ReplaceAddress(string affectedText, MailingAddress address)
    {
      affectedText = affectedText.Replace(@"[{Firma}]", address.CompanyName);
      affectedText = affectedText.Replace(@"[{Standort}]", address.CompanyLocation);
      affectedText = affectedText.Replace(@"[{Abteilung}]", address.Department);
      // This placeholder is always replaced by an empty string, whatever the address holds.
      affectedText = affectedText.Replace(@"[{Anrede}]", string.Empty);
      affectedText = affectedText.Replace(@"[{Vorname}]", address.FirstName);
      affectedText = affectedText.Replace(@"[{Nachname}]", address.LastName);
      affectedText = affectedText.Replace(@"[{Strasse}]", address.Street);
      affectedText = affectedText.Replace(@"[{Hausnummer}]", address.Number);
      affectedText = affectedText.Replace(@"[{PLZ}]", address.ZipCode);
      affectedText = affectedText.Replace(@"[{Ort}]", address.CityName);
      return affectedText;
    }

    private static string ReplaceDifferingAddress(string affectedText, MailingAddress differingAddress)
    {
      // The first two placeholders here are always emptied; the rest come from the differing
      // address.
      affectedText = affectedText.Replace(@"[{abw_Firma}]", string.Empty);
      affectedText = affectedText.Replace(@"[{abw_Anrede}]", string.Empty);
      affectedText = affectedText.Replace(@"[{abw_Vorname}]", differingAddress.FirstName);
      affectedText = affectedText.Replace(@"[{abw_Nachname}]", differingAddress.LastName);
      affectedText = affectedText.Replace(@"[{abw_Strasse}]", differingAddress.Street);
      affectedText = affectedText.Replace(@"[{abw_Hausnummer}]", differingAddress.Number);
      affectedText = affectedText.Replace(@"[{abw_PLZ}]", differingAddress.ZipCode);
      affectedText = affectedText.Replace(@"[{abw_Ort}]", differingAddress.CityName);
      return affectedText;
    }

    private static string ReplaceAccountRelationship(string affectedText, AccountRelationship accountRelationship)
    {
      affectedText = affectedText.Replace(@"[{abw_Kontoinhaber}]", accountRelationship.AccountHolder);
      affectedText = affectedText.Replace(@"[{Bank}]", accountRelationship.BankName);
      affectedText = affectedText.Replace(@"[{Konto}]", accountRelationship.Account);
      affectedText = affectedText.Replace(@"[{BLZ}]", accountRelationship.BankCode);
      return affectedText;
    }

    private string ReplaceInterValues(string affectedText)
    {
      // The first two internal placeholders are always emptied; send time and date use the user
      // time derived from the local clock.
      affectedText = affectedText.Replace(@"[{Intern_Ergebnis-Kommentar}]", string.Empty);
      affectedText = affectedText.Replace(@"[{Intern_Kampagnenname}]", string.Empty);
      affectedText = affectedText.Replace(@"[{Intern_Agentenname}]", agentName);
      // "T" and "D" are the long time and long date patterns of the culture named by
      // Captions.SpecificCulture; DateTime.Now is read separately for the time and for the date.
      affectedText = affectedText.Replace(@"[{Intern_SendTime}]", AcdSession.GetUserTimeFromLocalTime(DateTime.Now).ToString("T", new CultureInfo(Captions.SpecificCulture)));
      affectedText = affectedText.Replace(@"[{Intern_SendDate}]", AcdSession.GetUserTimeFromLocalTime(DateTime.Now).ToString("D", new CultureInfo(Captions.SpecificCulture)));
      return affectedText;
    }

    private string ReplaceInterEmsValues(string affectedText)
    {
      affectedText = affectedText.Replace(@"[{Name}]", emsInfo.Name);
      affectedText = affectedText.Replace(@"[{ExternalKey}]", emsInfo.ExternalKey);
      affectedText = affectedText.Replace(@"[{ExternalKey2}]", emsInfo.ExternalKey2);
      affectedText = affectedText.Replace(@"[{Rufnummer}]", emsInfo.Rufnummer);
      affectedText = affectedText.Replace(@"[{Mailaddress}]", emsInfo.Mailaddress);
      affectedText = affectedText.Replace(@"[{GroupName}]", emsInfo.GroupName);
      affectedText = affectedText.Replace(@"[{OutboundNumber}]", emsInfo.OutboundNumber);
      affectedText = affectedText.Replace(@"[{UmsInputName}]", emsInfo.UmsInputName);
      affectedText = affectedText.Replace(@"[{SourceIdentifierName}]", emsInfo.SourceIdentifierName);
      return affectedText;
    }

    private static string DeleteUnnecessaryPlaceHolders(string affectedText)
    {
      // The lazy .*? stops at the first "}]", so "a [{X}] b [{Y}]" becomes "a  b " and the text
      // between survives. Because . does not match newlines, a token broken across lines is kept.
      affectedText = new Regex(@"\[\{.*?\}\]").Replace(affectedText, string.Empty);

      return affectedText;
    }

    #endregion
  }

  #region helper structs
  /// <summary>
  /// Snapshot of agent values read from a ConfigController at construction; default(EmsInfo) has
  /// HasValue false and null strings.
  /// </summary>
  public struct EmsInfo
  {
    public readonly string Name;
    public readonly string ExternalKey;
    public readonly string ExternalKey2;
    public readonly string Rufnummer;
    public readonly string Mailaddress;
    public readonly string GroupName;
    public readonly string OutboundNumber;
    /// <summary>
    /// Unlike the other fields, these two are writable and start as empty strings, so they can be
    /// set after construction.
    /// </summary>
    public string UmsInputName;
    public string SourceIdentifierName;
    public readonly bool HasValue;

    public EmsInfo(ConfigData.ConfigController configController, string agentNumber)
    {
      Name = configController.AgentName;
      ExternalKey = configController.AgentConfig.ExternalKey;
      ExternalKey2 = configController.AgentConfig.ExternalKey2;
      Rufnummer = agentNumber;
      Mailaddress = configController.AgentEmailAddress;
      // Reads CurrentGroup.Name, so a current group must exist when this is built.
      GroupName = configController.CurrentGroup.Name;
      OutboundNumber = configController.OutboundNumber;
      UmsInputName = "";
      SourceIdentifierName = "";
      HasValue = true;
    }
  }
  #endregion
}
