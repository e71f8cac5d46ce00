/*
 * Serializes an object to JSON text with every empty or default-valued member left out.
 * SerializeToMinimalJson turns the object into a JToken and passes it to RemoveEmptyChildren.
 * RemoveEmptyChildren rebuilds objects and arrays recursively and keeps only the children that
 * IsEmptyOrDefault does not flag.
 */
using System;
using Newtonsoft.Json.Linq;

namespace AgentClient.Core.Communication
{
    public static class JsonHelper
    {
        public static string SerializeToMinimalJson(object obj)
        {
            return JToken.FromObject(obj).RemoveEmptyChildren().ToString();
        }

        /// <summary>
        /// Builds a new JObject or JArray and leaves the input as it was; scalar tokens come back
        /// unchanged. Children are pruned first and tested afterwards, so {"a":{"b":0}} becomes {}:
        /// the recursive call empties "a", and "a" is then dropped. The top-level token is returned
        /// even when it ends up empty.
        /// </summary>
        public static JToken RemoveEmptyChildren(this JToken token)
        {
            if (token.Type == JTokenType.Object)
            {
                var copy = new JObject();
                foreach (JProperty prop in token.Children<JProperty>())
                {
                    JToken child = prop.Value;
                    // HasValues is false for scalars and for empty containers, so recursion only
                    // goes into containers that have content.
                    if (child.HasValues)
                    {
                        child = child.RemoveEmptyChildren();
                    }
                    if (!child.IsEmptyOrDefault())
                    {
                        copy.Add(prop.Name, child);
                    }
                }
                return copy;
            }
            else if (token.Type == JTokenType.Array)
            {
                var copy = new JArray();
                foreach (JToken item in token.Children())
                {
                    JToken child = item;
                    if (child.HasValues)
                    {
                        child = child.RemoveEmptyChildren();
                    }
                    if (!child.IsEmptyOrDefault())
                    {
                        copy.Add(child);
                    }
                }
                return copy;
            }
            return token;
        }

        /// <summary>
        /// Zero, false, the empty string, null and empty containers all count as empty, so
        /// {"n":0,"s":"","f":false,"x":0.0} serializes to {}. A string of spaces is kept.
        /// </summary>
        public static bool IsEmptyOrDefault(this JToken token)
        {
            return (token.Type == JTokenType.Array && !token.HasValues)
                || (token.Type == JTokenType.Object && !token.HasValues)
                || (token.Type == JTokenType.String && token.ToString() == string.Empty)
                || (token.Type == JTokenType.Boolean && token.Value<bool>() == default(Boolean))
                || (token.Type == JTokenType.Integer && token.Value<long>() == default(Int64))
                || (token.Type == JTokenType.Float && token.Value<double>() == default(Double))
                || token.Type == JTokenType.Null;
        }
    }
}
