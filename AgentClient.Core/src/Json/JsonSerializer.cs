/*
 * Thin wrapper over JavaScriptSerializer: Serialize uses its default settings, Deserialize returns
 * the top-level JSON object as a dictionary, and Deserialize<T> copies that dictionary's entries
 * into matching public fields of a new T.
 */
namespace AgentClient.Core.Json
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Web.Script.Serialization;

    /// <summary>
    /// Json Serializer
    /// </summary>
    public static class JsonSerializer
    {
        /// <summary>
        /// Deserialize
        /// </summary>
        public static T Deserialize<T>(string jsonString)
        {
            // T needs a public parameterless constructor; only public instance fields whose name
            // matches a key exactly are set, so {"Name":"a","Size":2} sets field Name and skips
            // Size if T has no such field, and a value of the wrong type makes SetValue throw.
            var result = Activator.CreateInstance<T>();
            var dict = Deserialize(jsonString);

            if (dict != null)
            {
                foreach (var pair in dict)
                {
                    var fieldInfo = result.GetType().GetField(
                        pair.Key, 
                        BindingFlags.Public | BindingFlags.Instance);

                    if (fieldInfo != null)
                    {
                        fieldInfo.SetValue(result, pair.Value);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public static string Serialize(object obj)
        {
            return new JavaScriptSerializer().Serialize(obj);
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public static Dictionary<string, object> Deserialize(string content)
        {
            // A JSON array or plain value is not a dictionary, so the result is null and
            // Deserialize<T> returns T with all fields at their defaults.
            return new JavaScriptSerializer().DeserializeObject(content) as Dictionary<string, object>;
        }
    }
}
