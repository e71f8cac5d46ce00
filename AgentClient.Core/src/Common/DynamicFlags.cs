/*
 * Parses text of key/value pairs into a dictionary. Subclasses read the values as string, int or
 * bool, and each getter gives a caller-supplied default for a missing, empty or unconvertible
 * value.
 */
using System;
using System.Collections.Generic;

namespace AgentClient.Core.Common
{
    public class DynamicFlags
    {
        private readonly Dictionary<string, object> settings;

        protected DynamicFlags(string data, string pairSeparator, string itemSeparator)
        {
            settings = new Dictionary<string, object>();

            // Example with "=" and ";": "a=1;b=;a=2;c" stores a="1" and b="". The second a is
            // ignored because the first key wins, and "c" is skipped because it lacks exactly two
            // parts.
            var flags = data.Split(new[] { itemSeparator }, StringSplitOptions.None);

            foreach (var s in flags)
            {
                var pair = s.Split(new[] { pairSeparator }, StringSplitOptions.None);
                if (pair.Length != 2)
                {
                    continue;
                }
                
                if (!settings.ContainsKey(pair[0]))
                    settings.Add(pair[0], pair[1]);
            }
        }

        protected string GetParameter(string name, string defaultValue)
        {
            try
            {
                return GetParameterObject(name, defaultValue).ToString();
            }
            catch
            {
                return defaultValue;
            }
        }

        protected int GetParameter(string name, int defaultValue)
        {
            try
            {
                return Convert.ToInt32(GetParameterObject(name, defaultValue));
            }
            catch
            {
                return defaultValue;
            }
        }

        protected bool GetParameter(string name, bool defaultValue)
        {
            try
            {
                // Any integer above 0 gives true, and "0" or a negative gives false. Text such as
                // "true" fails conversion and returns the default.
                return Convert.ToInt32(GetParameterObject(name, defaultValue)) > 0;
            }
            catch
            {
                return defaultValue;
            }
        }

        private object GetParameterObject(string name, object defaultValue)
        {
            if (settings.ContainsKey(name))
            {
                var value = settings[name];

                // An empty stored value counts as missing, so "b=" above yields the caller's
                // default.
                if (value == null || value.ToString() == string.Empty)
                    return defaultValue;

                return value;
            }

            return defaultValue;
        }
    }
}
