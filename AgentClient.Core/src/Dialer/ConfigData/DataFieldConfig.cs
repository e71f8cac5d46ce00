/*
 * Describes how one data field is shown, edited and validated: mandatory and visibility rules tied
 * to result codes, the control type with its option list, edit permission, text format, maximum
 * length and font styling. Two protected constructors read the same positional DataItems layout;
 * one resolves result codes against a pool and the other leaves both result-code dictionaries
 * empty. Derived properties turn the stored text format into category checks and a date/time
 * format string, and turn the style flags into a FontStyle. OptionValue is the key/value pair used
 * for selectable options and displays its value.
 */
using System.Collections.Generic;
using System.Drawing;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Dialer.Result;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Dialer.ConfigData
{
    public abstract class DataFieldConfig
    {
        private bool alwaysMandatory;
        private EditPermission permission;
        private TextStringFormat textFormat;
        private bool bold;
        private bool italic;
        private bool underline;

        private Validator validator;
        private int dependantPosition;

        /// <summary>
        /// Only SystemVisible is set here; all other members keep their type defaults until a
        /// subclass assigns them through the protected setters.
        /// </summary>
        protected DataFieldConfig()
        {
            SystemVisible = true;
        }
        /// <summary>
        /// Layout: 0 = always-mandatory flag and mandatory codes, 1 = control type with option
        /// values and keys, 2 = permission, 3 = text format, 4 = max length, 5 = bold, italic,
        /// underline and color, 6 = always-visible flag and visible codes.
        /// </summary>
        protected DataFieldConfig(DataItems dataItems, IDictionary<string, CustomResultCode> resultCodePool)
        {
            alwaysMandatory = dataItems[0][0].GetBool();
            MandatoryResultCodes = CreateResultCodeDictionary(dataItems[0][1], resultCodePool);

            // Enum values are cast directly from integers, so an unknown number becomes an unnamed
            // enum value rather than an error.
            ControlType = (ControlType) dataItems[1][0].GetInt(0);
            OptionValues = CreateValueList(dataItems[1][1], dataItems[1][2]);

            permission = (EditPermission) dataItems[2].GetInt(0);
            textFormat = (TextStringFormat) dataItems[3].GetInt(0);
            MaxLength = dataItems[4].GetInt(0);

            bold = dataItems[5][0].GetBool();
            italic = dataItems[5][1].GetBool();
            underline = dataItems[5][2].GetBool();
            // FromWin32 reads the integer as a Win32 COLORREF in 0x00BBGGRR order, e.g. 255 gives
            // red and 0 gives black.
            FontColor = ColorTranslator.FromWin32(dataItems[5][3].GetInt(0));

            // Fields are visible by default when the flag is missing.
            AlwaysVisble = dataItems[6][0].GetBool(true);
            VisibleResultCodes = CreateResultCodeDictionary(dataItems[6][1], resultCodePool);
            SystemVisible = dependantPosition < 600;
        }
        /// <summary>
        /// Used where no result-code pool is available: both result-code dictionaries start empty
        /// instead of being resolved.
        /// </summary>
        protected DataFieldConfig(DataItems dataItems)
        {
            alwaysMandatory = dataItems[0][0].GetBool();
            MandatoryResultCodes = new Dictionary<string, CustomResultCode>();

            ControlType = (ControlType)dataItems[1][0].GetInt(0);
            OptionValues = CreateValueList(dataItems[1][1], dataItems[1][2]);

            permission = (EditPermission)dataItems[2].GetInt(0);
            textFormat = (TextStringFormat)dataItems[3].GetInt(0);
            MaxLength = dataItems[4].GetInt(0);
            
            bold = dataItems[5][0].GetBool(false);
            italic = dataItems[5][1].GetBool(false);
            underline = dataItems[5][2].GetBool(false);
            FontColor = ColorTranslator.FromWin32(dataItems[5][3].GetInt(0));

            AlwaysVisble = dataItems[6][0].GetBool(true);
            VisibleResultCodes = new Dictionary<string, CustomResultCode>();
            SystemVisible = dependantPosition < 600;
        }

        /// <summary>
        /// Resolves each non-empty code string through the pool. An exception from the pool lookup
        /// or from Add on a repeated code is logged, only that entry is skipped, and the rest are
        /// still processed.
        /// </summary>
        public static Dictionary<string, CustomResultCode> CreateResultCodeDictionary(IEnumerable<DataItems> dataItems, IDictionary<string, CustomResultCode> resultCodePool)
        {
            Dictionary<string, CustomResultCode> resultCodes = new Dictionary<string, CustomResultCode>();
            foreach (DataItems dataItem in dataItems)
            {
                try
                {
                    string code = dataItem.GetString(string.Empty);
                    if (code.Length > 0)
                        resultCodes.Add(code, resultCodePool[code]);
                }
                catch (System.Exception exception)
                {
                    CrossCutting.Logger.Logger.ErrorException(exception);
                }
            }
            return resultCodes;
        }

        /// <summary>
        /// Values and keys are parallel lists matched by index, e.g. values [A, B] with keys [1, 2]
        /// give options 1→A and 2→B; the number of options follows valueItems.
        /// </summary>
        protected static List<OptionValue> CreateValueList(DataItems valueItems, DataItems keyItems)
        {
            List<OptionValue> optionValues = new List<OptionValue>();
            for (int i = 0; i < valueItems.Count; i++)
            {
                string value = valueItems[i].GetString(string.Empty);
                string key = keyItems[i].GetString(string.Empty);
                optionValues.Add(new OptionValue(key, value));
            }
            return optionValues;
        }

        public bool AlwaysMandatory { get => alwaysMandatory; protected set => alwaysMandatory = value; }
        public Dictionary<string, CustomResultCode> MandatoryResultCodes { get; protected set; }

        public EditPermission Permission
        {
            get => permission;
            protected set => permission = value;
        }

        /// <summary>
        /// Any permission other than Invisible counts as visible, yet only Editable allows editing.
        /// </summary>
        public bool Visible => Permission != EditPermission.Invisible;


        public bool Editable => Permission == EditPermission.Editable;

        public bool Underline { get => underline; protected set => underline = value; }
        public bool Italic { get => italic; protected set => italic = value; }
        public bool Bold { get => bold; protected set => bold = value; }
        public Color FontColor { get; protected set; }
        public int DependantPosition { get => dependantPosition; protected set => dependantPosition = value; }
        public string DependantValue { get; protected set; }
        public string ComparisonOperator { get; protected set; }
        public List<OptionValue> OptionValues { get; protected set; }
        public List<OptionItemValue> OptionItemValues { get; set; }
        public int OptionSourceListId { get; protected set; }
        public int MaxLength { get; protected set; }

        public TextStringFormat TextFormat
        {
            get => textFormat;
            // Setting the format rebuilds the validator to match it, so Validator always follows
            // formats set through this setter.
            protected set
            {
                textFormat = value;
                validator = TextStringFormatValidator.Create(textFormat, ".*");
            }
        }

        /// <summary>
        /// DateTime and DateTimeUs count as both date and time formats, so they satisfy
        /// IsDateFormat, IsTimeFormat and IsDateAndTimeFormat.
        /// </summary>
        public bool IsDateTimeFormat => IsDateFormat || IsTimeFormat;

        public bool IsDateFormat => textFormat == TextStringFormat.Date ||
                                    textFormat == TextStringFormat.DateTime ||
                                    textFormat == TextStringFormat.DateUs ||
                                    textFormat == TextStringFormat.DateTimeUs;

        public bool IsDateAndTimeFormat => textFormat == TextStringFormat.DateTime ||
                                           textFormat == TextStringFormat.DateTimeUs;

        public bool IsTimeFormat => textFormat == TextStringFormat.Time ||
                                    textFormat == TextStringFormat.TimeSec ||
                                    textFormat == TextStringFormat.DateTime ||
                                    textFormat == TextStringFormat.DateTimeUs;

        public bool IsNumberFormat => textFormat == TextStringFormat.Number ||
                                      textFormat == TextStringFormat.NumberGreaterZero ||
                                      textFormat == TextStringFormat.NumberGreaterThanZero ||
                                      textFormat == TextStringFormat.NumberForNegotiable;

        public bool IsNumberOrNumericFormat => IsNumberFormat || textFormat == TextStringFormat.Numeric;
        public bool IsEuroFormat => textFormat == TextStringFormat.Euro ||
                                    textFormat == TextStringFormat.EuroForNegotiable;

        public bool IsPhoneNumberFormat => textFormat == TextStringFormat.PhoneNumber;

        public bool IsFreeTextFormat => textFormat == TextStringFormat.FreeText;

        public bool IsZipCodeFormat => textFormat == TextStringFormat.ZipCode;

        public bool IsEmailFormat => textFormat == TextStringFormat.EMail;

        /// <summary>
        /// Gives the .NET date/time pattern for the format, e.g. DateUs gives "yyyy-MM-dd"; every
        /// non-date/time format gives an empty string.
        /// </summary>
        public string FormatString
        {
            get
            {
                switch (textFormat)
                {
                    case TextStringFormat.Time:
                        return "HH:mm";
                    case TextStringFormat.TimeSec:
                        return "HH:mm:ss";
                    case TextStringFormat.Date:
                        return "dd.MM.yyyy";
                    case TextStringFormat.DateTime:
                        return "dd.MM.yyyy HH:mm:ss";
                    case TextStringFormat.DateUs:
                        return "yyyy-MM-dd";
                    case TextStringFormat.DateTimeUs:
                        return "yyyy-MM-dd HH:mm:ss";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Combines the flags bitwise, e.g. bold and italic give Bold | Italic, and no flags give
        /// Regular.
        /// </summary>
        public FontStyle FontStyle
        {
            get
            {
                FontStyle fontStyle = FontStyle.Regular;
                if (bold)
                    fontStyle |= FontStyle.Bold;
                if (underline)
                    fontStyle |= FontStyle.Underline;
                if (italic)
                    fontStyle |= FontStyle.Italic;
                return fontStyle;
            }
        }

        public bool IsMandatory(CustomResultCode resultCode)
        {
            // Without a result code only the always flag counts. With one, the field is mandatory
            // if the always flag is set, if no mandatory dictionary exists, or if that code is
            // listed.
            return resultCode == null
                       ? alwaysMandatory
                       : alwaysMandatory || MandatoryResultCodes == null || MandatoryResultCodes.ContainsKey(resultCode.Code);
        }

        public ControlType ControlType { get; protected set; }
        public bool AlwaysVisble { get; protected set; }
        public Dictionary<string, CustomResultCode> VisibleResultCodes { get; protected set; }
        protected Validator Validator { get => validator; set => validator = value; }
        public bool DateTimeValuesOnlyInFuture { get; protected set; }
        public bool SystemVisible { get; set; }
    }

    /// <summary>
    /// ToString returns the value, so lists that display the object show its value rather than its
    /// key.
    /// </summary>
    public class OptionValue : IOptionValue
    {
        private readonly string key;
        private readonly string value;

        public OptionValue(string key, string value)
        {
            this.key = key;
            this.value = value;
        }

        public string Key => key;

        public string Value => value;

        public override string ToString()
        {
            return Value;
        }
    }
}
