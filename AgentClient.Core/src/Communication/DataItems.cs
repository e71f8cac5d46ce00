/*
 * Parses a delimited message text into a tree of DataItems nodes and reads typed values from it.
 * The constructor splits the text on separator[level + 1] and builds one child per part at the
 * next level, recursing until a part has no such separator. A part that cannot be split becomes a
 * leaf whose only child is itself, so indexing a leaf with [0] returns the same node. The indexer
 * returns an empty node for indexes past the end, so callers can chain indexes such as [2][14][0]
 * on missing data and get defaults from the Get... methods instead of exceptions. Editable trees
 * can have children replaced and their text rebuilt with RebuildLayerValue.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Enums;
using System.Drawing;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Common;

namespace AgentClient.Core.Communication
{
    /// <summary>
    /// Container for power strcured data that allows to get them structured in any type
    /// of the .Net runtime library.
    /// </summary>
    public class DataItems : IEnumerable<DataItems>
    {
        #region Attributes, Properties

        /// <summary>
        /// Caches unstructured data.
        /// </summary>
        private string layerValue;

        /// <summary>
        /// All unstructured data are stored here (not in a second array that
        /// synchronizes with this array
        /// </summary>
        private readonly List<string> layerValues = new List<string>();

        /// <summary>
        /// All structured data were linked here.
        /// </summary>
        private readonly List<DataItems> childs = new List<DataItems>();

        /// <summary>
        /// The hierarchy level of the relational power message data.
        /// </summary>
        private readonly int level;

        /// <summary>
        /// If this element is marked as editable, it is possible to change the sub-values
        /// and rebuild the current message
        /// </summary>
        private readonly bool editable;

        /// <summary>
        /// Indexed by nesting depth: a node at level n splits and joins on separator[n + 1], so
        /// level + 1 must stay below separator.Length.
        /// </summary>
        private static readonly char[] separator = GlobalConstantValues.MessageSeparator;

        /// <summary>
        /// Is the hierarchy level of the relational power message data.
        /// </summary>
        public int Level
        {
            get { return level; }
        }

        /// <summary>
        /// Gets or sets the position tag, which may be used to get the position
        /// of the current recordset
        /// </summary>
        public int PositionTag { get; set; }

        /// <summary>
        /// The text this node was built from, or the rebuilt text after RebuildLayerValue; for
        /// parsed nodes it keeps the text as passed in, without the trailing separator the
        /// constructor may append.
        /// </summary>
        public string LayerValue
        {
            get { return layerValue; }
        }

        /// <summary>
        /// Rebuilds only this node's text from its children's current LayerValue, so nested edits
        /// must be rebuilt from the innermost node outward. Trailing separators are trimmed, so
        /// empty trailing parts are dropped: children a, empty, c, empty join to a S S c S (S being
        /// this level's separator) and the final S is removed. Nothing happens unless the node was
        /// created editable.
        /// </summary>
        public void RebuildLayerValue()
        {
            if (editable)
            {
                for (int i = 0; i < childs.Count; i++)
                {
                    // For a leaf, childs[0] is the node itself, so this copies its own text back
                    // unchanged.
                    layerValues[i] = childs[i].layerValue;
                }
                layerValue = string.Join(separator[level + 1].ToString(), layerValues);
                layerValue = layerValue.TrimEnd(separator[level + 1]);
            }
        }

        /// <summary>
        /// Checks if this entry is empty
        /// </summary>
        public bool IsEmpty
        {
            get { return layerValue.Trim().Length == 0; }
        }

        /// <summary>
        /// Gets a subrecordset (if existend)
        /// </summary>
        public DataItems this[int index]
        {
            get
            {
                // Indexes at or past Count give a fresh empty node (Count 0, empty text), so
                // chains on missing data don't throw; a negative index throws inside the try and
                // is logged before an empty node is returned.
                try { return index < childs.Count ? childs[index] : new DataItems(); }
                catch
                {
                    Logger.Warn("DataItems.this return new DataItems");
                    return new DataItems();
                }
            }
            set
            {
                try
                {
                    // Writes are ignored silently on non-editable nodes and for indexes at or past
                    // Count; on success this node's text is rebuilt at once, but its ancestors are
                    // not.
                    if (editable && index < childs.Count)
                    {
                        childs[index] = value;
                        RebuildLayerValue();
                    }
                }
                catch (Exception exc) { Logger.ErrorException(exc); }
            }
        }

        /// <summary>
        /// Gets the number of sub-entries of the power message relation data.
        /// </summary>
        public int Count
        {
            get { return childs.Count; }
        }

        /// <summary>
        /// Gets the (0-based) upper bound index of the sub-entries of the power message
        /// relation data.
        /// </summary>
        public int Ubound
        {
            get { return childs.Count - 1; }
        }

        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// Creates a new instance. If joinedData is a conjoined relation, so this
        /// constructor parses this data for further getting in a structured linked list.
        /// </summary>
        /// <param name="joinedData">The un- or conjoined data that holds the data.</param>
        /// <param name="level">Is the level of the relation data message.</param>
        public DataItems(string joinedData, int level = 0, bool editable = false)
        {
            this.editable = editable;
            this.level = level;

            // Cached before the trailing separator below is appended, so LayerValue keeps the
            // caller's text.
            layerValue = joinedData;
            //Workaround für a9|a10 ohne zus. |
            if (!joinedData.EndsWith(separator[level + 1].ToString()))
            {
                // A value with no separator of this level but one of a deeper level would
                // otherwise parse as a single leaf. Appending one separator forces a split into
                // the value and an empty last part, so the deeper structure is parsed by the first
                // child. Example at level 0: a text with separator[2] but no separator[1] becomes
                // two children, and child 0 splits on separator[2].
                if (ExistentDeeperSeparator(joinedData, level + 1))
                {
                    joinedData += separator[level + 1].ToString();
                }
            }

            string[] splitted = joinedData.Split(new[] { separator[level + 1] });
            // Children inherit the editable flag and record their position in PositionTag.
            if (splitted.Length > 1)
            {
                for (int i = 0; i < splitted.Length; i++)
                {
                    layerValues.Add(splitted[i]);
                    var newItem = new DataItems(splitted[i], level + 1, editable) { PositionTag = i };
                    childs.Add(newItem);
                }
            }
            else
            {
                // Leaf case: the node lists itself as its only child, so Count is 1 and this[0]
                // returns this node, while the getters read layerValues[0], which is the whole
                // text.
                childs.Add(this);
                layerValues.Add(joinedData);
            }
        }

        /// <summary>
        /// Builds a flat list in which each string is parsed as its own level-0 node; this node's
        /// LayerValue is left null and its level is 0.
        /// </summary>
        public DataItems(IEnumerable<string> values)
        {
            int pos = 0;
            foreach (string value in values)
            {
                layerValues.Add(value);
                var newItem = new DataItems(value) { PositionTag = pos++ };
                childs.Add(newItem);
            }
        }

        /// <summary>
        /// Empty node returned by the indexer for missing entries: with no children, the Get...
        /// methods taking a default return that default, and GetString(), GetInt(), GetBool(),
        /// GetLong() and GetDateTime() return empty, 0, false or MinValue.
        /// </summary>
        protected DataItems()
        {
            level = 0;
            layerValue = string.Empty;
        }

        /// <summary>
        /// Looks only at separators strictly deeper than relationLevel, from index relationLevel +
        /// 1 to the end of the array.
        /// </summary>
        private static bool ExistentDeeperSeparator(string joinedData, int relationLevel)
        {
            for (int i = relationLevel + 1; i < separator.Length; i++)
            {
                if (joinedData.IndexOf(separator[i]) > -1) return true;
            }

            return false;
        }

        #endregion

        #region public methodes

        /// <summary>
        /// Removes the items by position and rebuilds the text from the remaining parts. The parts
        /// before and after the gap are joined with this level's separator.
        /// </summary>
        public DataItems Remove(int index, int count)
        {
            // RemoveRange throws if index and count don't lie within the lists, before the cached
            // text is touched.
            layerValues.RemoveRange(index, count);
            childs.RemoveRange(index, count);

            // The text is re-split rather than joined from layerValues. Example with parts a, b,
            // c, d and Remove(1, 2): the head is a, the tail is d, and the result is a and d
            // joined by this level's separator. With index 0 the head is empty and no leading
            // separator is added.
            string[] splitted = layerValue.Split(new[] { separator[level + 1] });
            layerValue = index > 0 ? string.Join(separator[level + 1].ToString(), splitted, 0, index) : string.Empty;
            if (splitted.Length > index + count)
            {
                layerValue += (index > 0 ? separator[level + 1].ToString() : string.Empty) + string.Join(separator[level + 1].ToString(), splitted, index + count, splitted.Length - (index + count));
            }
            return this;
        }

        /// <summary>
        /// The out overloads give the same results as the no-default getters or the named factories
        /// and allow assigning readonly fields from inside a constructor.
        /// </summary>
        public void GetValue(out CostCenterCustody target)
        {
            target = new CostCenterCustody(CostCenterFactory.CreateList(this));
        }

        public void GetValue(out IList<ShortCutInfo> target)
        {
            target = ShortCutFactory.CreateShortCuts(this);
        }

        public void GetValue(out Dictionary<int, QuickDial> target)
        {
            target = QuickDialFactory.CreateDictionary(this);
        }

        public void GetValue(out DateTime target)
        {
            target = GetDateTime();
        }

        public void GetValue(out int target)
        {
            target = GetInt();
        }

        public void GetValue(out bool target)
        {
            target = GetBool();
        }

        #endregion

        #region Type support

        /// <summary>
        /// defaultIfEmpty also maps a present but empty value to defaultValue; without it only a
        /// missing value (Count 0) does.
        /// </summary>
        public string GetString(string defaultValue, bool defaultIfEmpty)
        {
            string value = GetString(defaultValue);
            if (defaultIfEmpty && string.IsNullOrEmpty(value)) return defaultValue;

            return value;
        }

        public string GetString(string defaultValue)
        {
            try { return Count > 0 ? GetString() : defaultValue; }
            catch
            {
                Logger.Warn("DataItems.GetString return defaultValue='{0}'", defaultValue);
                return defaultValue;
            }
        }

        public string GetString()
        {
            // On a composite node this is only the first part, not the whole text.
            return layerValues.Count > 0 ? layerValues[0] : string.Empty;
        }

        public Color GetColor(Color defaultValue)
        {
            // Any failure, including text that doesn't match the hex pattern, is logged and yields
            // defaultValue.
            try { return Count > 0 ? GetColor() : defaultValue; }
            catch
            {
                Logger.Warn("DataItems.GetColor return defaultValue='{0}'", defaultValue);
                return defaultValue;
            }
        }

        public Color GetColor()
        {
            // Requires six hex digits somewhere, followed by a word boundary, or throws
            // ArgumentException; the channels are then read from the first six characters as
            // RRGGBB, so FF8000 gives 255, 128, 0.
            if (!Regex.IsMatch(layerValues[0], "([0-9]|[a-f]|[A-F]){6}\\b")) throw new ArgumentException();
            

            var data = layerValues[0];
            if (string.IsNullOrEmpty(data))
                return Color.FromArgb(0, 0, 0);
            else
            {
                int red = int.Parse(data.Substring(0, 2), NumberStyles.HexNumber);
                int green = int.Parse(data.Substring(2, 2), NumberStyles.HexNumber);
                int blue = int.Parse(data.Substring(4, 2), NumberStyles.HexNumber);
                return Color.FromArgb(red, green, blue);
            }

        }

        public int GetInt(int defaultValue)
        {
            try
            {
                if (Count == 0 ) { return defaultValue; }
                int result;
                // Unparsable or out-of-range text also yields defaultValue; parsing uses the
                // current culture.
                if (int.TryParse(layerValues[0], out result)) return result;
                return defaultValue;
            }
            catch
            {
                Logger.Warn("DataItems.GetInt return defaultValue='{0}'", defaultValue);
                return defaultValue;
            }
        }

        public int GetInt()
        {
            if (layerValues.Count == 0) return 0;

            int value;
            // TryParse leaves 0 on failure, so text like abc reads as 0, the same as a real zero.
            int.TryParse(layerValues[0], out value);
            return value;
        }

        public uint GetUInt(uint defaultValue)
        {
            try
            {
                if (Count == 0 ) { return defaultValue; }
                uint result;
                if (uint.TryParse(layerValues[0], out result)) return result;
                return defaultValue;
            }
            catch
            {
                Logger.Warn("DataItems.GetInt return defaultValue='{0}'", defaultValue);
                return defaultValue;
            }
        }

        public uint GetUInt()
        {
            if (layerValues.Count == 0) return 0;

            uint value;
            uint.TryParse(layerValues[0], out value);
            return value;
        }

        public float GetFloat(float defaultValue)
        {
            try
            {
                if (Count == 0 ) { return defaultValue; }
                float result;
                // A fixed en-US culture makes '.' the decimal point on every machine, so 1.5 reads
                // as 1.5; NumberStyles.Float allows a sign and an exponent but no thousands
                // separators.
                var CI = new CultureInfo("en-US", false);
                if (float.TryParse(layerValues[0], NumberStyles.Float, CI, out result)) return result;
                return defaultValue;
            }
            catch
            {
                Logger.Warn("DataItems.GetFloat return defaultValue='{0}'", defaultValue);
                return defaultValue;
            }
        }

        public short GetShort(short defaultValue)
        {
            try
            {
                if(Count == 0 ) {return defaultValue;}
                short result;
                // Values outside the short range, such as 40000, fail and return defaultValue.
                if (short.TryParse(layerValues[0], out result)) return result;
                return defaultValue;
            }
            catch
            {
                Logger.Warn("DataItems.GetShort return defaultValue='{0}'", defaultValue);
                return defaultValue;
            }
        }

        public bool GetBool(bool defaultValue)
        {
            bool value = defaultValue;
            try
            {
                // Missing or empty text keeps defaultValue.
                if (Count == 0 ) { }
                else if (!string.IsNullOrEmpty(layerValues[0]))
                {
                    // Accepts true or false in any letter case first; any other text must be an
                    // integer.
                    bool success = bool.TryParse(layerValues[0], out value);
                    if (!success)
                    {
                        // Non-numeric text makes int.Parse throw, and the catch turns that into
                        // defaultValue. For numeric text, 48 gives false, 49 gives true, and
                        // anything else is true only when positive, so 2 is true and 0 or -1 is
                        // false.
                        int valueAsInt = int.Parse(layerValues[0]);
                        if (valueAsInt == 48)
                        {
                            Logger.DebugM("Parse value '48' of {0} to false", PositionTag);
                            value = false;
                        }
                        else if (valueAsInt == 49)
                        {
                            Logger.DebugM("Parse value '49' of {0} to true", PositionTag);
                            value = true;
                        }
                        else
                        {
                            value = valueAsInt > 0;
                        }
                    }
                }
            }
            catch
            {
                value = defaultValue;
                Logger.Warn("DataItems.GetBool return defaultValue='{0}'", defaultValue);
            }
            return value;
        }

        public bool GetBool()
        {
            // Unlike GetBool(bool), only integers are read: true as text fails to parse and gives
            // false, and any positive number is true.
            if (layerValues.Count == 0) return false;

            int b;
            int.TryParse(layerValues[0], out b);
            return b > 0;
        }

        public DateTime GetDateTime(DateTime defaultValue)
        {
            try
            {
                // Text that fails to parse still gives DateTime.MinValue from GetDateTime(), not
                // defaultValue; only a missing value returns defaultValue.
                if (Count != 0) return GetDateTime();
                return defaultValue;
            }
            catch
            {
                Logger.Warn("DataItems.GetDateTime return defaultValue='{0}'", defaultValue);
                return defaultValue;
            }
        }

        public DateTime GetDateTime()
        {
            if (layerValues.Count == 0) return DateTime.MinValue;

            DateTime result;
            // Uses the current culture's date formats; a failed parse leaves DateTime.MinValue.
            DateTime.TryParse(layerValues[0], out result);
            return result;
        }

        public DateTime GetTimeStamp()
        {
            // The epoch is built with unspecified kind, which ToLocalTime treats as UTC and shifts
            // to local time; the value is whole seconds after it, so 3600 is one hour after the
            // local epoch.
            DateTime unixBasis = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
            return unixBasis.AddSeconds(GetLong());
        }

		public long GetLong()
		{
			// Missing or unparsable text gives 0 for both long getters.
			if (layerValues.Count == 0) return 0L;

			long result;
			long.TryParse(layerValues[0], out result);
			return result;
		}

		public ulong GetULong()
		{
			if (layerValues.Count == 0) return 0u; ;

			ulong result;
			ulong.TryParse(layerValues[0], out result);
			return result;
		}

        #endregion

        /// <summary>
        /// Returns a typed value as Integer list
        /// </summary>
        public IList<int> GetIntList()
        {
            IList<int> values = new List<int>();
            // One entry per child, with 0 where a child isn't an integer; on a leaf the only child
            // is the node itself, so a single value yields a one-element list.
            foreach (DataItems dataItems in childs) values.Add(dataItems.GetInt());

            return values;
        }

        /// <summary>
        /// Returns the non-empty values as string list
        /// </summary>
        public IEnumerable<string> GetStringList()
        {
            IList<string> values = new List<string>();
            foreach (DataItems dataItems in childs)
            {
                // Empty parts are skipped, so list positions need not match child positions.
                string item = dataItems.GetString(string.Empty);
                if (item != string.Empty)
                    values.Add(item);
            }

            return values;
        }

        #region IEnumerator<DataItems> Members

        /// <summary>
        /// Support method for IEnumerable interface.
        /// </summary>
        public IEnumerator<DataItems> GetEnumerator()
        {
            // A leaf yields itself once, because it is its own only child.
            foreach (DataItems childItems in childs)
            {
                yield return childItems;
            }
        }

        /// <summary>
        /// Support method for IEnumerable interface.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        public override string ToString()
        {
            return string.Format("Level={0}, value={1}", level, layerValue);
        }
    }
}
