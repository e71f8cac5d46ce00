/*
 * Reads one region's display and visibility settings from positional, nested data items. These are
 * the id and name, the font flags and colors, the always-visible flag, the result codes that show
 * the region, and an optional parent dependency. NewCallDataContext turns these settings into a
 * region holder.
 */
namespace AgentClient.Core.Dialer.ToGo
{
    using System.Collections.Generic;
    using System.Drawing;

    using AgentClient.Core.Communication;
    using AgentClient.Core.Dialer.ConfigData;
    using AgentClient.Core.Dialer.Result;
    using AgentClient.CrossCutting.Logger;

    public class OptRegionConfig
    {
        private readonly int regionId;

        private readonly Color backgroundColor;

        private readonly string name;

        private readonly Color foregroundColor;

        private readonly bool bold;

        private readonly bool italic;

        private readonly bool underline;

        public OptRegionConfig(DataItems dataItems, IDictionary<string, CustomResultCode> resultCodePool)
        {
            regionId = dataItems[0].GetInt(0);
            name = dataItems[1].GetString(string.Empty);
            // The third item is a group holding the bold, italic and underline flags, then the
            // foreground and background colors.
            bold = dataItems[2][0].GetBool(false);
            italic = dataItems[2][1].GetBool(false);
            underline = dataItems[2][2].GetBool(false);
            // Colors are Win32 integer values. A missing entry gives 0, which FromWin32 turns into
            // black.
            foregroundColor = ColorTranslator.FromWin32(dataItems[2][3].GetInt(0));
            backgroundColor = ColorTranslator.FromWin32(dataItems[2][4].GetInt(0));
            // Defaults to shown when the flag is missing.
            AlwaysVisble = dataItems[3][0].GetBool(true);
            // Codes listed in the fourth item's second group are resolved against the shared
            // result code pool.
            VisibleResultCodes = DataFieldConfig.CreateResultCodeDictionary(dataItems[3][1][0], resultCodePool);

            // The dependency sits in the first entry of the fourth item's third group, as parent
            // position, then value, then comparison operator.
            var dependancy = dataItems[3][2][0];
            DependantPosition = dependancy[0][0].GetInt(-1);
            // -1 means the region has no parent field, and DependantValue and ComparisonOperator stay null.
            if (DependantPosition == -1)
            {
                return;
            }

            DependantValue = dependancy[0][1].GetString(string.Empty);
            ComparisonOperator = dependancy[0][2].GetString(string.Empty);

            Logger.Debug("Group {0} has DependantPosition={1}, Complexor={2}, Value={3}", regionId, DependantPosition, ComparisonOperator, DependantValue);
        }

        public Dictionary<string, CustomResultCode> VisibleResultCodes { get; protected set; }

        public bool AlwaysVisble { get; protected set; }

        public int RegionId => regionId;

                public Color BackgroundColor => backgroundColor;

        public string Name => name;

                public Color ForegroundColor => foregroundColor;

        /// <summary>
        /// Combines the three flags: for example, bold and italic give Bold | Italic, and none
        /// gives Regular.
        /// </summary>
        public FontStyle FontStyle
        {
            get
            {
                var retVal = FontStyle.Regular;

                if (bold)
                {
                    retVal |= FontStyle.Bold;
                }

                if (underline)
                {
                    retVal |= FontStyle.Underline;
                }

                if (italic)
                {
                    retVal |= FontStyle.Italic;
                }

                return retVal;
            }
        }

        public int DependantPosition { get; protected set; }

        public string DependantValue { get; protected set; }

        public string ComparisonOperator { get; protected set; }
    }
}
