/*
 * Configuration of one optional data field of a campaign, read from a nested DataItems tree. The
 * constructor picks every value by fixed index, so the order of entries in the tree must match
 * these indexes. IsAllowedCharacter and CheckValue delegate to the inherited Validator and accept
 * everything when none is set. CheckValue adds a future-only rule for date and time fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.Result;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ToGo
{
  public class OptDataFieldConfig : DataFieldConfig
  {
    private readonly int optFieldId;
    private readonly int textModuleCollectionId;
    private readonly int position;
    private readonly FieldAligment aligment;
    private readonly string caption;
    private readonly string importColumnName;
    private readonly int regionId;

    /// <summary>
    /// Top-level layout: 0 is the position, 1 the caption, 2 the display and validation block, 3
    /// the import column, 4 the region, 5 the opt field id and 6 the text module collection id.
    /// resultCodePool supplies the result codes named in the mandatory and visibility lists.
    /// </summary>
    public OptDataFieldConfig(DataItems dataItems, IDictionary<string, CustomResultCode> resultCodePool)
    {
      position = dataItems[0].GetInt(0);
      caption = dataItems[1].GetString(string.Empty);
      aligment = (FieldAligment)dataItems[2][0].GetInt(1);
      AlwaysMandatory = dataItems[2][1][0].GetBool(false);
      MandatoryResultCodes = CreateResultCodeDictionary(dataItems[2][1][1], resultCodePool);
      ControlType = (ControlType)dataItems[2][2][0].GetInt(0);
      // A dependent drop-down reads a source list id from the slot where other control types keep
      // their option values, so only one of OptionSourceListId and OptionValues is filled.
      if (ControlType == ControlType.DependantDropDownList)
      {
        OptionSourceListId = dataItems[2][2][1].GetInt(0);
      }
      else
      {
        OptionValues = CreateValueList(dataItems[2][2][1], dataItems[2][2][2]);
      }
      Permission = (EditPermission)dataItems[2][3].GetInt(0);
      TextFormat = (TextStringFormat)dataItems[2][4].GetInt(0);
      MaxLength = dataItems[2][5].GetInt(0);
      Bold = dataItems[2][6][0].GetBool(false);
      Italic = dataItems[2][6][1].GetBool(false);
      Underline = dataItems[2][6][2].GetBool(false);
      // FromWin32 reads the int as a Win32 color value, with red in the low byte.
      FontColor = ColorTranslator.FromWin32(dataItems[2][6][3].GetInt(0));
      AlwaysVisble = dataItems[2][7][0].GetBool(true);
      VisibleResultCodes = CreateResultCodeDictionary(dataItems[2][7][1], resultCodePool);
      DataItems dataItem = dataItems[2][7][2][0];
      DependantPosition = dataItem[0][0].GetInt(-1);
      // The dependency value and operator are read only when a dependant position is configured;
      // -1 means none.
      if (DependantPosition != -1)
      {
        DependantValue = dataItem[0][1].GetString(string.Empty);
        ComparisonOperator = dataItem[0][2].GetString(string.Empty);
      }
      // Any positive number in this slot turns the future-only rule on.
      DateTimeValuesOnlyInFuture = dataItems[2][8][0].GetInt(0) > 0;
      importColumnName = dataItems[3][0].GetString(string.Empty);
      regionId = dataItems[4].GetInt(0);
      optFieldId = dataItems[5].GetInt(0);
      textModuleCollectionId = dataItems[6].GetInt(0);
      OptionItemValues = new List<OptionItemValue>();
    }

    public int Position
    {
      get { return position; }
    }

    public int OptFieldId
    {
      get { return optFieldId; }
    }

    public FieldAligment Aligment
    {
      get { return aligment; }
    }

    public string Caption
    {
      get { return caption; }
    }

    public string ImportColumnName
    {
      get { return importColumnName; }
    }

    public int TextModuleCollectionId
    {
      get { return textModuleCollectionId; }
    }

    public int RegionId
    {
      get { return regionId; }
    }

    public bool IsAllowedCharacter(char keyChar)
    {
      if (Validator == null)
        return true;
      return Validator.IsAllowedCharacter(keyChar);
    }

    public bool CheckValue(string value)
    {
      if (Validator == null)
        return true;
      // For date or time fields limited to the future, the future check replaces the validator's
      // own CheckValue.
      if (IsDateTimeFormat && DateTimeValuesOnlyInFuture)
        return IsValueInFuture(value);
      return Validator.CheckValue(value);
    }

    private bool IsValueInFuture(string value)
    {
      DateTime result;
      if (!DateTime.TryParse(value, out result))
        return false;
      // Date-only fields compare against today at midnight, so today's date still passes. When
      // IsTimeFormat holds, the current moment is the bound, so an earlier time today fails. A
      // value that cannot be parsed returns false.
      DateTime now = IsTimeFormat ? DateTime.Now : new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
      return result >= now;
    }

    public string GuessCorrectValue(string value)
    {
      return Validator.GuessCorrectValue(value);
    }

    public override string ToString()
    {
      return string.Format("OptDataFieldConfig {0} (Position={1})", importColumnName, position);
    }
  }
}
