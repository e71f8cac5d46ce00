/*
 * Holds the break settings parsed for a service: enabled and required flags, a set of break
 * reasons, an alternative break-button caption and an only-configured-codes flag. The set also
 * carries two special reasons, blending and preparation. The factory reads these from positional
 * DataItems whose layout depends on the service. ACD and AcdDemo carry the caption at index 3 and
 * the flag at index 4, while other services carry only the flag at index 3. Break reasons come
 * from the nested entries at index 2.
 */
using System;
using System.Collections.Generic;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.Common
{
    public class BreakConfiguration
    {
        private BreakReasonCustody custody;
        private string altButtonCaption = string.Empty;

        /// <summary>
        /// Defaults: an empty reason set, no caption, and Enabled, Required and OnlyConfiguredCodes
        /// all false.
        /// </summary>
        public BreakConfiguration()
        {
            custody = new BreakReasonCustody();
            altButtonCaption = string.Empty;
            OnlyConfiguredCodes = false;
        }

        /// <summary>
        /// The custody is stored as given and must not be null, because BlendingBreakReason and
        /// PreparationBreakReason dereference it.
        /// </summary>
        public BreakConfiguration(bool enabled, bool required, BreakReasonCustody custody, string altButtonCaption, bool onlyConfiguredCodes)
        {
            Enabled = enabled;
            Required = required;
            this.custody = custody;
            this.altButtonCaption = altButtonCaption;
            OnlyConfiguredCodes = onlyConfiguredCodes;
        }

        public BreakReasonCustody BreakReasons
        {
            get { return custody; }
            protected set { custody = value; }
        }

        public BreakReason BlendingBreakReason
        {
            get { return custody.Blending; }
        }

        public BreakReason PreparationBreakReason
        {
            get { return custody.Preparation; }
        }
        
        public bool Enabled { get; protected set; }

        public bool Required { get; protected set; }

        public string AltBreakButtonCaption
        {
            get { return altButtonCaption; }
            protected set { altButtonCaption = value; }
        }

        /// <summary>
        /// Prefers the configured caption whenever it is non-empty. For example, caption "" and
        /// suggestion "Pause" give "Pause", while caption "Away" gives "Away" whatever the
        /// suggestion.
        /// </summary>
        public string ValidateBreakCaption(string suggestion)
        {
            return AltBreakButtonCaption.Length > 0 ? altButtonCaption : suggestion;
        }

        public bool OnlyConfiguredCodes { get; protected set; }

        /// <summary>
        /// Walks the reasons in the custody's enumeration order and returns the first productive
        /// one, or null if none is productive.
        /// </summary>
        internal BreakReason GetFirstProductiveBreakReason()
        {
            foreach (BreakReason br in BreakReasons)
                if (br.Productive) return br;
            return null;
        }
    }

    public static class BreakConfigurationFactory
    {
        public static BreakConfiguration Create(Communication.DataItems detailItems, Enums.Service serivce)
        {
            bool enabled = detailItems[0].GetBool(false);
            bool required = detailItems[1].GetBool(false);
            // Entry 2 is itself a sequence of DataItems, with one entry per break reason.
            BreakReasonCustody custody = CreateBreakReasonCustody(detailItems[2]);

            string altButtonCaption;
            bool onlyConfiguredCodes;
            // The non-short-circuit | evaluates both comparisons, but it gives the same result as
            // || here.
            if (serivce == Enums.Service.ACD | serivce == Enums.Service.AcdDemo)
            {
                altButtonCaption = detailItems[3].GetString(string.Empty);
                onlyConfiguredCodes = detailItems[4].GetBool(false);
            }
            else
            {
                onlyConfiguredCodes = detailItems[3].GetBool(false);
                altButtonCaption = string.Empty;
            }

            return new BreakConfiguration(enabled, required, custody, altButtonCaption, onlyConfiguredCodes);
        }

        /// <summary>
        /// Empty entries and entries that CreateBreakReason cannot parse are skipped silently.
        /// Entries whose handling throws are logged and skipped.
        /// </summary>
        private static BreakReasonCustody CreateBreakReasonCustody(IEnumerable<Communication.DataItems> detailItems)
        {
            BreakReason blendingBreakReason = null;
            BreakReason preparationBreakReason = null;

            List<BreakReason> brs = new List<BreakReason>();
            foreach (Communication.DataItems detailItem in detailItems)
            {
                try
                {
                    if (detailItem.IsEmpty)
                    {
                        continue;
                    }

                    BreakReason br = CreateBreakReason(detailItem);
                    if (br == null)
                        continue;

                    // A reason described as "Blending" is only remembered as the blending reason
                    // and is never listed, whatever its id. A later Blending entry replaces an
                    // earlier one.
                    if (br.Description == "Blending")
                    {
                        blendingBreakReason = br;
                    }
                    else
                    {
                        // Only positive ids go into the list. A reason with id 0 or lower can
                        // still become the preparation reason below.
                        if (br.ItemId > 0) brs.Add(br);

                        // This reason can be both listed and remembered as Preparation. Description
                        // gives the raw "Rüstzeit" as its localized caption.
                        if (br.Description == Resources.Captions.Rüstzeit)
                        {
                            // If several entries match, the last one becomes the preparation
                            // reason.
                            preparationBreakReason = br;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
            }
            return new BreakReasonCustody(brs, blendingBreakReason, preparationBreakReason);
        }

        /// <summary>
        /// Reads positional fields: 0 is the id, 1 the code, 2 the description, 3 the productive
        /// flag and 4 the blendable flag. Productive is false whenever Ubound is below 3. Any
        /// exception while reading returns null, which CreateBreakReasonCustody skips.
        /// </summary>
        public static BreakReason CreateBreakReason(Communication.DataItems detailItems)
        {
            try
            {
                int id = detailItems[0].GetInt(0);
                string code = detailItems[1].GetString(string.Empty);
                string description = detailItems[2].GetString(string.Empty);
                bool productive = detailItems.Ubound >= 3 && detailItems[3].GetBool(false);
                bool blendable = detailItems[4].GetBool(false);

                return new BreakReason(id, code, description, productive, blendable);
            }
            catch
            {
                return null;
            }
        }
    }
}
