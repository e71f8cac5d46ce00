/*
 * Fills text templates for a dialed call from the NewCallContext in three passes. Fixed "[{Name}]"
 * tokens go first, then optional-field tokens named "[ImportColumnName]" or "[Caption]", then
 * "[{IF}a=b;then;else]" conditions, so a condition compares values that are already substituted.
 * Replace runs all three passes. ReplaceWithInternValue first swaps option-field tokens for their
 * internal values, then runs the same passes without captions. Each step is a plain string.Replace
 * over the whole text, so every occurrence of a token changes and unknown tokens stay as they are.
 * An error in one optional field or one condition is caught, so the rest of the text is still
 * processed.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Ums;
using System.Text.RegularExpressions;
using AgentClient.Core.Common;
using AgentClient.Core.Enums;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Dialer.ToGo
{
    public class DialerPlaceHolderSubstitution : IPlaceholderSubstitution
    {
        /// <summary>
        /// Source of every substituted value; it is queried on each call, so results follow the
        /// call's current data.
        /// </summary>
        private readonly NewCallContext context;

        public DialerPlaceHolderSubstitution(NewCallContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Public entry point: optional fields are matched by caption as well as by import column
        /// name.
        /// </summary>
        public string Replace(string affectedText)
        {
            return Replace(affectedText, true);
        }


        /// <summary>
        /// affectedText must not be null, because string.Replace is called on it before any check.
        /// </summary>
        private string Replace(string affectedText, bool withCaption)
        {
            // Unchanged copy of the input, compared at the end to detect that nothing matched.
            var tmp = affectedText;

            //Platzhalter für die angerufene Rufnummer
            affectedText = affectedText.Replace("[{AngerufeneNr}]",
                context.CurrentSelectedPhoneNumber);

            //----> Festdatenfeld-Platzhalter
            affectedText = affectedText.Replace("[{TelefonNr1}]",
                context.GetValue(FixFieldDataBaseId.Telefonnummer1));
            affectedText = affectedText.Replace("[{TelefonNr2}]",
                context.GetValue(FixFieldDataBaseId.Telefonnummer2));
            affectedText = affectedText.Replace("[{TelefonNr3}]",
                context.GetValue(FixFieldDataBaseId.Telefonnummer3));
            affectedText = affectedText.Replace("[{KundenNr}]",
                context.GetValue(FixFieldDataBaseId.Kundennummer));
            affectedText = affectedText.Replace("[{Anrede}]",
                context.GetValue(FixFieldDataBaseId.Anrede));
            affectedText = affectedText.Replace("[{Titel}]",
                context.GetValue(FixFieldDataBaseId.Titel));
            affectedText = affectedText.Replace("[{Vorname}]",
                context.GetValue(FixFieldDataBaseId.Vorname));
            affectedText = affectedText.Replace("[{Nachname}]",
                context.GetValue(FixFieldDataBaseId.Nachname));
            affectedText = affectedText.Replace("[{Strasse}]",
                context.GetValue(FixFieldDataBaseId.Strasse));
            // The spelling with ß is accepted too and maps to the same field as Strasse.
            affectedText = affectedText.Replace("[{Straße}]",
                context.GetValue(FixFieldDataBaseId.Strasse));
            affectedText = affectedText.Replace("[{Hausnummer}]",
                context.GetValue(FixFieldDataBaseId.Nummer));
            affectedText = affectedText.Replace("[{PLZ}]",
                context.GetValue(FixFieldDataBaseId.Plz));
            affectedText = affectedText.Replace("[{Ort}]",
                context.GetValue(FixFieldDataBaseId.Ort));
            affectedText = affectedText.Replace("[{Firma}]",
                context.GetValue(FixFieldDataBaseId.Firma));
            affectedText = affectedText.Replace("[{abw_Anrede}]",
                context.GetValue(FixFieldDataBaseId.LAnrede));
            affectedText = affectedText.Replace("[{abw_Vorname}]",
                context.GetValue(FixFieldDataBaseId.LVorname));
            affectedText = affectedText.Replace("[{abw_Nachname}]",
                context.GetValue(FixFieldDataBaseId.LNachname));
            affectedText = affectedText.Replace("[{abw_Strasse}]",
                context.GetValue(FixFieldDataBaseId.LStrasse));
            // Same double spelling for the alternative street.
            affectedText = affectedText.Replace("[{abw_Straße}]",
                context.GetValue(FixFieldDataBaseId.LStrasse));
            affectedText = affectedText.Replace("[{abw_Hausnummer}]",
                context.GetValue(FixFieldDataBaseId.LNummer));
            affectedText = affectedText.Replace("[{abw_PLZ}]",
                context.GetValue(FixFieldDataBaseId.LPlz));
            affectedText = affectedText.Replace("[{abw_Ort}]",
                context.GetValue(FixFieldDataBaseId.LOrt));
            affectedText = affectedText.Replace("[{abw_Firma}]",
                context.GetValue(FixFieldDataBaseId.LFirma));
            affectedText = affectedText.Replace("[{abw_Kontoinhaber}]",
                context.GetValue(FixFieldDataBaseId.AltInhaber));
            affectedText = affectedText.Replace("[{Bank}]",
                context.GetValue(FixFieldDataBaseId.Bank));
            affectedText = affectedText.Replace("[{Konto}]",
                context.GetValue(FixFieldDataBaseId.Kto));
            affectedText = affectedText.Replace("[{BLZ}]",
                context.GetValue(FixFieldDataBaseId.Blz));

            //----> Interne Platzhalter
            affectedText = affectedText.Replace("[{Intern_Agentenname}]",
                context.GetValue(FixFieldDataBaseId.Agentenname));
            affectedText = affectedText.Replace("[{Intern_Kampagnenname}]",
                context.GetValue(FixFieldDataBaseId.MinValue));
            // Each send token reads DateTime.Now on its own; HH:mm:ss gives a 24-hour time such as
            // 14:05:09.
            affectedText = affectedText.Replace("[{Intern_SendTime}]",
                DateTime.Now.ToString("HH:mm:ss"));
            affectedText = affectedText.Replace("[{Intern_SendDate}]",
                DateTime.Now.ToString("dd.MM.yyyy"));
            affectedText = affectedText.Replace("[{Intern_SendDate2}]",
                DateTime.Now.ToString("yyyyMMdd"));
            affectedText = affectedText.Replace("[{Intern_Ergebnis}]",
                context.GetValue(FixFieldDataBaseId.ResultKürzel));
            affectedText = affectedText.Replace("[{Intern_Ergebnis_Beschreibung}]",
                context.GetValue(FixFieldDataBaseId.ResultText));
            affectedText = affectedText.Replace("[{Intern_Ergebnis-Kommentar}]",
                context.GetValue(FixFieldDataBaseId.Resultkommentar));
            affectedText = affectedText.Replace("[{Intern_Agenten_Benutzername}]",
                context.GetValue(FixFieldDataBaseId.AgentenBenutzername));
            affectedText = affectedText.Replace("[{Windows_Benutzername}]",
                context.GetValue(FixFieldDataBaseId.WindowsBenutzername));
            affectedText = affectedText.Replace("[{Windows_Computername}]",
                context.GetValue(FixFieldDataBaseId.WindowsComputername));
            affectedText = affectedText.Replace("[{Intern_TerminTime1}]",
                context.GetValue(FixFieldDataBaseId.TerminZeitKurz));
            affectedText = affectedText.Replace("[{Intern_TerminTime2}]",
                context.GetValue(FixFieldDataBaseId.TerminZeit));
            affectedText = affectedText.Replace("[{Intern_TerminDate1}]",
                context.GetValue(FixFieldDataBaseId.TerminDatumDeutsch));
            affectedText = affectedText.Replace("[{Intern_TerminDate2}]",
                context.GetValue(FixFieldDataBaseId.TerminDatum));


            //----> OptionsDatenfelder
            affectedText = ReplaceOptionalPlaceHolders(affectedText, withCaption);
            // Conditions go last so the tokens inside them are already filled.
            // "[{IF}[{Anrede}]=Herr;Lieber;Liebe]" with Anrede "Herr" becomes
            // "[{IF}Herr=Herr;Lieber;Liebe]" and then "Lieber".
            affectedText = ReplaceConditionPlaceHolder(affectedText);
            // A text with no tokens at all also ends up here and is logged, since the output
            // equals the input.
            if (affectedText.Equals(tmp))
            {
                Logger.WarnM("Placeholder '{0}' could not be replaced", tmp);
            }
            return affectedText;
        }

        /// <summary>
        /// Replace all optional placeholders
        /// </summary>
        /// <param name="affectedText">text, containing optional placeholders</param>
        /// <param name="withCaption">if true the caption of the attribute is also replaced</param>
        /// <returns>replaced text</returns>
        private string ReplaceOptionalPlaceHolders(string affectedText, bool withCaption)
        {
            // Null or empty text is returned as is, before any field is read.
            if(string.IsNullOrEmpty(affectedText))
                return affectedText;
            // Each configured optional field is tried in turn, and its value is fetched by the
            // field's position.
            foreach (var p in context.CampaignConfig.AllOptDataFieldConfigs.Values)
            {
                try
                {
                    affectedText = affectedText.Replace(string.Format("[{0}]", p.ImportColumnName),
                        context.GetOptionalValue(p.Position, true));
                    // ReplaceWithInternValue passes false here, so on that path only
                    // "[ImportColumnName]" tokens are filled.
                    if (withCaption)
                        affectedText = affectedText.Replace(string.Format("[{0}]", p.Caption),
                            context.GetOptionalValue(p.Position, true));
                }
                catch (Exception ex)
                {
                    // A failing field is logged and skipped, so later fields are still replaced.
                    Logger.ErrorException(ex);
                }
            }

            return affectedText;
        }

        /// <summary>
        /// The regex is greedy and '.' stops at line ends. One match therefore runs from the first
        /// "[{IF}" on a line to the last ']' after an '=' on that line, and it can include later
        /// text. CutStringForExpression finds where the first condition ends, and the remainder
        /// goes through a recursive call.
        /// </summary>
        public static string ReplaceConditionPlaceHolder(string affectedText)
        {
            var regex = new Regex(@"\[\{IF\}.*=.*\]");
            var matches = regex.Matches(affectedText);
            foreach (var match in matches)
            {
                try
                {
                    string tmp = match.ToString();

                    // For the match "[{IF}a=a;yes;no] and [x]" the index is 16, so rest is " and
                    // [x]" and tmp becomes "[{IF}a=a;yes;no]".
                    int index = CutStringForExpression(tmp);

                    string rest = String.Empty;
                    if (tmp.Length > index)
                    {
                        rest = tmp.Substring(index);
                    }

                    tmp = tmp.Substring(0,index);
                    // Drops the five characters of "[{IF}" and the closing ']', leaving
                    // "a=a;yes;no".
                    tmp = tmp.Substring(5, tmp.Length - (5+1));
                    //  [{IF}cond1=cond2;iftext;elsetext]
                    string[] elements = tmp.Split(new string[] {";"}, StringSplitOptions.None);
                    // Only the first two parts around '=' are compared, as exact strings; any
                    // further '=' parts are ignored.
                    string[] condition = elements[0].Split(new string[] {"="}, StringSplitOptions.None);
                    if (condition.Length > 1)
                    {
                        // Equal sides pick elements[1], otherwise elements[2]. If the chosen part
                        // is missing, the exception is swallowed below and this match stays in the
                        // text.
                        string value = (condition[0] == condition[1]) ? elements[1] : elements[2];
                        // The processed rest is appended because the match covered it too, so
                        // later conditions on the line are evaluated, giving "yes and [x]" above.
                        // Every identical occurrence of the match text is replaced at once.
                        affectedText = affectedText.Replace(match.ToString(), value+ReplaceConditionPlaceHolder(rest));
                    }
                    else
                    {
                        // Reached when the first part has no '=', as in "[{IF}abc;x=y;z]", where
                        // the '=' the regex found lies after the first ';'; the text is left
                        // unchanged.
                        Logger.WarnM("condition.Length > 1. Wert: "+condition.Length+". Es wird nichts ersetzt! Wert von elements[0]:"+elements[0]);
                    }
                }
                catch (Exception)
                {
                }
            }
            return affectedText;
        }

        /// <summary>
        /// Option-field tokens are swapped for internal values before Replace runs; otherwise
        /// Replace would fill them with display values. Afterwards those tokens are gone, so only
        /// the remaining tokens get display values, and captions are not matched.
        /// </summary>
        public string ReplaceWithInternValue(string affectedText)
        {
            foreach (var p in context.CampaignConfig.AllOptDataFieldConfigs.Values)
            {
                try
                {
                    // Fields with option items use the item's InternalValue, and drop-down fields
                    // use the option's Key. If both apply, the first replacement has already
                    // consumed the token, so the second finds nothing.
                    if (p.OptionItemValues.Count > 0)
                    {
                            affectedText = affectedText.Replace(string.Format("[{0}]", p.ImportColumnName),
                            ConvertValueToInternalValue(context.GetOptionalValue(p.Position, true), p.OptionItemValues));
                    }
                    if (p.ControlType == ControlType.DropDownList)
                    {
                        affectedText = affectedText.Replace(string.Format("[{0}]", p.ImportColumnName),
                        ConvertValueToInternalValue(context.GetOptionalValue(p.Position, true), p.OptionValues));
                    }
                }
                catch (Exception ex)
                {
                    // The failing field's token is left for the display-value pass in Replace.
                    Logger.ErrorException(ex);
                }
            }

            return Replace(affectedText, false);
        }

        /// <summary>
        /// Uses the first item whose Value equals the display value: "Ja" with an item {Value "Ja",
        /// InternalValue "1"} yields "1". When that item's InternalValue is empty or no item
        /// matches, the display value is returned unchanged.
        /// </summary>
        private static string ConvertValueToInternalValue(string value, IEnumerable<OptionItemValue> optionItemValues)
        {
            string result = value;

            foreach (var optionItemValue in optionItemValues)
            {
                if (optionItemValue.Value != value) continue;
                if (!string.IsNullOrEmpty(optionItemValue.InternalValue))
                    result = optionItemValue.InternalValue;
                // Stops at the first match, so later items with the same Value are never used.
                break;
            }
            return result;
        }

        /// <summary>
        /// Same lookup for drop-down options, returning the matching option's Key instead.
        /// </summary>
        private static string ConvertValueToInternalValue(string value, IEnumerable<OptionValue> optionValues)
        {
            string result = value;

            foreach (var optionItemValue in optionValues)
            {
                if (optionItemValue.Value != value) continue;
                if (!string.IsNullOrEmpty(optionItemValue.Key))
                    result = optionItemValue.Key;
                break;
            }
            return result;
        }


        /// <summary>
        /// Compute the end of the condition: [{IF}...]
        /// </summary>
        /// <param name="tmp">match string</param>
        /// <returns>length of the match up to and including the closing ] of the condition</returns>
        private static int CutStringForExpression(string tmp)
        {
            try
            {
                int i = 0;
                int countBeginCutSign = 0;
                int countEndCutSign = 0;

                // Counts every '[' and ']' and stops just after the character where the counts
                // first balance. "[{IF}[a]=b;c;d]x" gives 15, the position of the closing ']'.
                foreach (char sign in tmp)
                {
                    i += 1;
                    if (sign == '[')
                        countBeginCutSign += 1;
                    else if (sign == ']')
                        countEndCutSign += 1;
                    if (countBeginCutSign == countEndCutSign && countBeginCutSign>0)
                    {
                        break;
                    }
                }
                // If the brackets never balance, i equals tmp.Length and the whole match is used.
                return i;
            }
            catch
            {
                return tmp.Length;
            }
        }
    }
}
