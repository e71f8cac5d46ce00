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
  /// <summary>
  /// Fills "[{Name}]"-style placeholders in a template from standing data, agent/mailbox info and
  /// send time, then strips any placeholder left unfilled.
  /// </summary>
  public class AcdPlaceHolderSubstitution: IPlaceholderSubstitution
  {
    private readonly AgentClient.Core.Acd.StandingData.StandingDataEntry standingData;

    private readonly string agentName;

    private readonly EmsInfo emsInfo;

    /// <summary>
    /// Leaves both standing data and emsInfo at their defaults, so Replace substitutes from an
    /// empty standing-data entry and skips the mailbox values.
    /// </summary>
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
      this.agentName = emsInfo.Name;
    }


    #region IPlaceholderSubstitution implementation

    /// <summary>
    /// Order matters: specific placeholders are filled first, because the final pass deletes every
    /// remaining "[{...}]" token.
    /// </summary>
    public string Replace(string affectedText)
    {
      if (standingData != null)
        affectedText = ReplaceStandingData(affectedText, standingData);
      else
        affectedText = ReplaceStandingData(affectedText, new AgentClient.Core.Acd.StandingData.StandingDataEntry());
      // HasValue is only true when EmsInfo was built through its constructor; a default struct
      // leaves it false and skips these keys.
      if (emsInfo.HasValue)
        affectedText = ReplaceInterEmsValues(affectedText);

      affectedText = ReplaceInterValues(affectedText);
      affectedText = DeleteUnnecessaryPlaceHolders(affectedText);

      return affectedText;
    }
    #endregion

    #region private stuff

    private static string ReplaceStandingData(string afflictedText, AgentClient.Core.Acd.StandingData.StandingDataEntry standingData)
    {
      afflictedText = ReplacePhoneNumbers(afflictedText, standingData.PhoneNumbers);
      afflictedText = ReplaceEMails(afflictedText, standingData.MailAddresses);
      afflictedText = afflictedText.Replace(@"[{KundenNr}]", standingData.CustomerNumber);
      afflictedText = ReplaceAddress(afflictedText, standingData.Address);
      // The differing-address and account placeholders are filled only in the older data mode;
      // otherwise the cleanup pass removes them.
      if (GlobalConstantValues.IsAsSupportingNewStammdata == false)
      {
        afflictedText = ReplaceDifferingAddress(afflictedText, standingData.DifferingAddress);
        afflictedText = ReplaceAccountRelationship(afflictedText, standingData.AccountRelationship);
      }

      return afflictedText;
    }

    private static string ReplaceEMails(string afflictedText, MailAddresses mailAddresses)
    {
      afflictedText = afflictedText.Replace(@"[{EMail1}]", mailAddresses[1]);
      afflictedText = afflictedText.Replace(@"[{EMail2}]", mailAddresses[2]);
      afflictedText = afflictedText.Replace(@"[{EMail3}]", mailAddresses[3]);
      afflictedText = afflictedText.Replace(@"[{EMail4}]", mailAddresses[4]);
      return afflictedText;
    }

    private static string ReplacePhoneNumbers(string afflictedText, PhoneNumbers phoneNumbers)
    {
      afflictedText = afflictedText.Replace(@"[{TelefonNr1}]", phoneNumbers[1]);
      afflictedText = afflictedText.Replace(@"[{TelefonNr2}]", phoneNumbers[2]);
      afflictedText = afflictedText.Replace(@"[{TelefonNr3}]", phoneNumbers[3]);
      afflictedText = afflictedText.Replace(@"[{TelefonNr4}]", phoneNumbers[4]);
      return afflictedText;
    }

    private static string ReplaceAddress(string afflictedText, MailingAddress address)
    {
      afflictedText = afflictedText.Replace(@"[{Firma}]", address.CompanyName);
      afflictedText = afflictedText.Replace(@"[{Standort}]", address.CompanyLocation);
      afflictedText = afflictedText.Replace(@"[{Abteilung}]", address.Department);
      // The salutation is always blanked, never filled from the address.
      afflictedText = afflictedText.Replace(@"[{Anrede}]", string.Empty);
      afflictedText = afflictedText.Replace(@"[{Vorname}]", address.FirstName);
      afflictedText = afflictedText.Replace(@"[{Nachname}]", address.LastName);
      afflictedText = afflictedText.Replace(@"[{Strasse}]", address.Street);
      afflictedText = afflictedText.Replace(@"[{Hausnummer}]", address.Number);
      afflictedText = afflictedText.Replace(@"[{PLZ}]", address.ZipCode);
      afflictedText = afflictedText.Replace(@"[{Ort}]", address.CityName);
      return afflictedText;
    }

    private static string ReplaceDifferingAddress(string afflictedText, MailingAddress differingAddress)
    {
      afflictedText = afflictedText.Replace(@"[{abw_Firma}]", string.Empty);
      afflictedText = afflictedText.Replace(@"[{abw_Anrede}]", string.Empty);
      afflictedText = afflictedText.Replace(@"[{abw_Vorname}]", differingAddress.FirstName);
      afflictedText = afflictedText.Replace(@"[{abw_Nachname}]", differingAddress.LastName);
      afflictedText = afflictedText.Replace(@"[{abw_Strasse}]", differingAddress.Street);
      afflictedText = afflictedText.Replace(@"[{abw_Hausnummer}]", differingAddress.Number);
      afflictedText = afflictedText.Replace(@"[{abw_PLZ}]", differingAddress.ZipCode);
      afflictedText = afflictedText.Replace(@"[{abw_Ort}]", differingAddress.CityName);
      return afflictedText;
    }

    private static string ReplaceAccountRelationship(string afflictedText, AccountRelationship accountRelationship)
    {
      afflictedText = afflictedText.Replace(@"[{abw_Kontoinhaber}]", accountRelationship.AccountHolder);
      afflictedText = afflictedText.Replace(@"[{Bank}]", accountRelationship.BankName);
      afflictedText = afflictedText.Replace(@"[{Konto}]", accountRelationship.Account);
      afflictedText = afflictedText.Replace(@"[{BLZ}]", accountRelationship.BankCode);
      return afflictedText;
    }

    private string ReplaceInterValues(string afflictedText)
    {
      afflictedText = afflictedText.Replace(@"[{Intern_Ergebnis-Kommentar}]", string.Empty);
      afflictedText = afflictedText.Replace(@"[{Intern_Kampagnenname}]", string.Empty);
      afflictedText = afflictedText.Replace(@"[{Intern_Agentenname}]", agentName);
      // Both time and date are taken from separate DateTime.Now reads, so around midnight they can
      // fall on different sides of the date change.
      afflictedText = afflictedText.Replace(@"[{Intern_SendTime}]", AcdSession.GetUserTimeFromLocalTime(DateTime.Now).ToString("T", new CultureInfo(Captions.SpecificCulture)));
      afflictedText = afflictedText.Replace(@"[{Intern_SendDate}]", AcdSession.GetUserTimeFromLocalTime(DateTime.Now).ToString("D", new CultureInfo(Captions.SpecificCulture)));
      return afflictedText;
    }

    private string ReplaceInterEmsValues(string afflictedText)
    {
      afflictedText = afflictedText.Replace(@"[{Name}]", emsInfo.Name);
      afflictedText = afflictedText.Replace(@"[{ExternalKey}]", emsInfo.ExternalKey);
      afflictedText = afflictedText.Replace(@"[{ExternalKey2}]", emsInfo.ExternalKey2);
      afflictedText = afflictedText.Replace(@"[{Rufnummer}]", emsInfo.Rufnummer);
      afflictedText = afflictedText.Replace(@"[{Mailaddress}]", emsInfo.Mailaddress);
      afflictedText = afflictedText.Replace(@"[{GroupName}]", emsInfo.GroupName);
      afflictedText = afflictedText.Replace(@"[{OutboundNumber}]", emsInfo.OutboundNumber);
      afflictedText = afflictedText.Replace(@"[{UmsInputName}]", emsInfo.UmsInputName);
      afflictedText = afflictedText.Replace(@"[{SourceIdentifierName}]", emsInfo.SourceIdentifierName);
      return afflictedText;
    }

    /// <summary>
    /// Lazy ".*?" stops at the first "}]", so "[{A}] text [{B}]" drops only the two tokens and
    /// keeps " text ".
    /// </summary>
    private static string DeleteUnnecessaryPlaceHolders(string afflictedText)
    {
      Regex regex1 = new Regex(@"\[\{.*?\}\]");
      afflictedText = regex1.Replace(afflictedText, string.Empty);

      return afflictedText;
    }

    #endregion
  }

  #region helper structs
  /// <summary>
  /// Agent and mailbox values for the mailbox-related placeholders; UmsInputName and
  /// SourceIdentifierName stay writable so they can be set after construction.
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
      GroupName = configController.CurrentGroup.Name;
      OutboundNumber = configController.OutboundNumber;
      UmsInputName = "";
      SourceIdentifierName = "";
      // Marks the struct as filled; default(EmsInfo) has this false.
      HasValue = true;
    }
  }
  #endregion
}
