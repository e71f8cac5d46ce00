/*
 * Keeps named settings in memory, each stored as a string with a timestamp. The typed Save
 * overloads overwrite by name: ints as decimal text, bools as "1"/"0", lists joined with ';',
 * state durations one per line, and objects through Serialization. The typed getters parse the
 * value back and return the caller's fallback when the entry is missing or unreadable. Get<T>
 * instead builds a new T. SetClientCacheItems replaces the whole store, marks it initialized and
 * raises Changed. ClientCacheItems hands out a copy for sending.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using AgentClient.Core.Enums;
using AgentClient.Core.XmlSerialization;
using AgentClient.CrossCutting.Logger;


namespace AgentClient.Core.Common.ClientCache
{
    [Serializable]
    public sealed class ClientCache
    {
        #region Fields

        /// <summary>
        /// SetClientCacheItems may replace this with the caller's own dictionary instance, so both
        /// sides then share it.
        /// </summary>
        [ExtendFieldLog]
        // Name .Value
        private Dictionary<string, ClientCacheItem> clientCacheItems;

        private bool isInitialized;

        #endregion

        #region Constructor

        internal ClientCache()
        {
            clientCacheItems = new Dictionary<string, ClientCacheItem>();
        }

        #endregion

        #region Internals

        /// <summary>
        /// The flag is set before Changed is raised so that handlers already see IsInitialized as
        /// true.
        /// </summary>
        internal void SetClientCacheItems(Dictionary<string, ClientCacheItem> clientCacheItems)
        {
            this.clientCacheItems = clientCacheItems;
            isInitialized = true;
            InvokeChanged();
        }

        internal IDictionary<string, ClientCacheItem> ClientCacheItems
        {
            // This shallow copy lets callers enumerate while Save adds or replaces entries; the
            // items themselves are shared.
            get { return new Dictionary<string, ClientCacheItem>(clientCacheItems); }
        }

        internal void InvokeClosing()
        {
            // Raising Closing Event
            if (Closing == null)
            {
                return;
            }

            try
            {
                Logger.Debug("ClientCache.FireClosing");
                // An exception escaping the handler invocation is logged and not passed to the
                // caller.
                ThreadSafe.Invoke(Closing, this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        #endregion

        #region Privates

        private void InvokeChanged()
        {
            // Raising Changed Event
            if (Changed == null)
            {
                return;
            }

            try
            {
                Logger.Debug("ClientCache.FireChanged");
                ThreadSafe.Invoke(Changed, this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        #endregion

        public void Save(string name, int value)
        {
            // The "d" format writes plain decimal digits, so -42 is stored as "-42".
            var sw = new ClientCacheItem(name, DateTime.Now, value.ToString("d"));
            clientCacheItems[name] = sw;
        }

        public int GetInt(string name, int failedReturn)
        {
            try
            {
                var item = GetClientCacheItem(name);
                // Unparsable text throws in int.Parse and ends up in the catch, which returns
                // failedReturn.
                return item != null ? int.Parse(item.SerializedSetting) : failedReturn;
            }
            catch
            {
                return failedReturn;
            }
        }


        public void Save(string name, string value)
        {
            var sw = new ClientCacheItem(name, DateTime.Now, value);
            clientCacheItems[name] = sw;
        }

        public string GetString(string name, string failedReturn)
        {
            try
            {
                var item = GetClientCacheItem(name);
                return item != null ? item.SerializedSetting : failedReturn;
            }
            catch
            {
                return failedReturn;
            }
        }

        public void Save(string name, bool value)
        {
            var sw = new ClientCacheItem(name, DateTime.Now, value ? "1" : "0");
            clientCacheItems[name] = sw;
        }

        public bool GetBool(string name, bool failedReturn)
        {
            try
            {
                var item = GetClientCacheItem(name);
                // Only "1" after trimming reads as true; any other stored text, such as "true",
                // gives false rather than the fallback.
                return item != null ? item.SerializedSetting.Trim() == "1" : failedReturn;
            }
            catch
            {
                return failedReturn;
            }
        }

        public void Save(string name, IEnumerable<int> values)
        {
            var sb = new StringBuilder();
            foreach (var val in values)
            {
                sb.Append(val.ToString("d") + ";");
            }
            // An empty sequence saves nothing and keeps any earlier value under the name.
            // Otherwise the trailing ';' is cut, so [1,2] becomes "1;2".
            if (sb.Length <= 0) return;
            var sw = new ClientCacheItem(name, DateTime.Now, sb.ToString(0, sb.Length - 1));
            clientCacheItems[name] = sw;
        }

        public void Save(string name, IEnumerable<string> values)
        {
            var sb = new StringBuilder();
            foreach (var val in values)
            {
                // GetStringList splits on ';', so a value containing ';' comes back as several
                // entries.
                sb.Append(val + ";");
            }
            if (sb.Length <= 0) return;
            var sw = new ClientCacheItem(name, DateTime.Now, sb.ToString(0, sb.Length - 1));
            clientCacheItems[name] = sw;
        }

        public IList<int> GetIntList(string name, IList<int> failedReturn)
        {
            try
            {
                var item = GetClientCacheItem(name);
                if (item == null) return failedReturn;

                var separatedValues = item.SerializedSetting.Split(';');
                var intList = new List<int>();

                foreach (var separatedValue in separatedValues)
                {
                    int currValue;
                    // Pieces that don't parse are skipped silently: "1;x;3" yields [1,3].
                    if (int.TryParse(separatedValue, out currValue))
                        intList.Add(currValue);
                }
                return intList;
            }
            catch
            {
                return failedReturn;
            }
        }

        public List<string> GetStringList(string name, List<string> failedReturn)
        {
            try
            {
                var item = GetClientCacheItem(name);
                if (item == null) return failedReturn;

                var separatedValues = item.SerializedSetting.Split(';');
                var intList = new List<string>();

                foreach (var separatedValue in separatedValues)
                {
                    // Empty pieces are kept, so "a;;b" yields ["a","","b"].
                    intList.Add(separatedValue);
                }
                return intList;
            }
            catch
            {
                return failedReturn;
            }
        }

        public void Save(string name, Dictionary<AgentStateValue, TimeSpan> values)
        {
            var sb = new StringBuilder();
            foreach (var val in values)
            {
                // Each entry becomes "stateInt;TimeSpan" plus a newline, e.g. "3;01:30:00".
                // Cutting only the last char can leave a lone '\r' with a two-char NewLine. The
                // reader tolerates this, because it splits on each newline char and skips empty
                // pieces.
                sb.Append((int)val.Key + ";" + val.Value + Environment.NewLine);
            }
            if (sb.Length <= 0) return;
            var sw = new ClientCacheItem(name, DateTime.Now, sb.ToString(0, sb.Length - 1));
            clientCacheItems[name] = sw;
        }


        public Dictionary<AgentStateValue, TimeSpan> GetAgentOnlineTimeDictionary(string name, Dictionary<AgentStateValue, TimeSpan> failedReturn)
        {
            try
            {
                var item = GetClientCacheItem(name);
                if (item == null)
                    return failedReturn;

                // Values stamped on an earlier day return the fallback, so these per-state
                // durations only carry over within the same day.
                if (item.TimeStamp.Date != DateTime.Now.Date)
                    return failedReturn;

                var separatedValues = item.SerializedSetting.Split(Environment.NewLine.ToCharArray());
                var retVal = new Dictionary<AgentStateValue, TimeSpan>();

                foreach (var separatedValue in separatedValues)
                {
                    if (string.IsNullOrEmpty(separatedValue))
                    {
                        continue;
                    }

                    var separatedValues2 = separatedValue.Split(';');
                    // A malformed line or a repeated state throws here and turns the whole result
                    // into failedReturn.
                    retVal.Add((AgentStateValue)Convert.ToInt32(separatedValues2[0]), TimeSpan.Parse(separatedValues2[1]));
                }
                return retVal;
            }
            catch
            {
                return failedReturn;
            }
        }

        public void Save(string name, object item)
        {
            var sw = new ClientCacheItem(name, DateTime.Now, SerializeObject(item));
            clientCacheItems[name] = sw;
        }

        private ClientCacheItem GetClientCacheItem(string name)
        {
            ClientCacheItem item;
            return clientCacheItems.TryGetValue(name, out item) ? item : null;
        }

        /// <summary>
        /// A missing key or a failed deserialization yields a new T; any other exception reaches
        /// the caller.
        /// </summary>
        public T Get<T>(string name)
        {
            try
            {
                Logger.Debug(typeof(T).FullName);
                var item = clientCacheItems[name];
                Logger.Debug("ClientCache Get {0} from {1}", name, item.TimeStamp);
                return DeserializeObject<T>(item.SerializedSetting);
            }
            catch (KeyNotFoundException)
            {
                Logger.WarnM("key not found '{0}' -> generate new {1} object", name, typeof(T));
                return CreateNewObject<T>();
            }
            catch (FormatException)
            {
                Logger.WarnM("invalid value for key '{0}' -> generate new {1} object", name, typeof(T));
                return CreateNewObject<T>();
            }
        }

        private T CreateNewObject<T>()
        {
            var resultType = typeof(T);
            // Only a public parameterless constructor is found; without one, default(T) is
            // returned, which is null for reference types.
            var parameterLessConstructor = resultType.GetConstructor(new Type[0]);
            if (parameterLessConstructor != null)
            {
                return (T)parameterLessConstructor.Invoke(new object[0]);
            }
            return default(T);
        }

        #region Events

        public event EventHandler Closing;
        public event EventHandler Changed;

        #endregion

        #region Internals

        internal bool IsInitialized
        {
            get { return isInitialized; }
        }

        internal string SerializeObject(object item)
        {
            return Serialization.SerializeObject(item) ;
        }

        internal T DeserializeObject<T>(string base64String)
        {
            SerializationResult<T> serializationResult = Serialization.DeserializeObject<T>(base64String);
            // A null or invalid result becomes a FormatException, which Get<T> turns into a
            // freshly created object.
            if (serializationResult?.Valid ?? false)
            {
                return serializationResult.Value;
            }
            else
            {
                throw new FormatException("Deserialize failed.");
            }
        }

        #endregion
    }
}
