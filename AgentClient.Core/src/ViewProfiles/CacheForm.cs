/*
 * Keeps one form's cached values as a DynamicXml tree rooted at a "CacheForm" element. The tree
 * moves between objects in three ways: as an encoded string through the string constructor and
 * GetCache, through .NET serialization, or read and changed through Values.
 */
using System;
using System.Runtime.Serialization;
using AgentClient.Core.Ums.XSD;
using AgentClient.CrossCutting.Helper;

namespace AgentClient.Core.ViewProfiles
{
    [Serializable]
    public class CacheForm : ISerializable
    {
        private DynamicXml xml;
        public CacheForm()
        {
            xml = new DynamicXml("CacheForm");
        }

        /// <summary>
        /// Chains to the default constructor first, then replaces the empty tree with the one
        /// stored under "xml" by GetObjectData.
        /// </summary>
        public CacheForm(SerializationInfo info, StreamingContext context) : this()
        {
            xml = DynamicXml.Parse(info.GetString("xml"));
        }

        public CacheForm(string cache)
        {
            // Reverses GetCache: the text is decoded with StringHelper.DecodeBase64 and then
            // parsed, so a string from GetCache round-trips into an equal tree.
            xml=DynamicXml.Parse(StringHelper.DecodeBase64(cache));
        }

        public string GetCache()
        {
            return StringHelper.EncodeBase64(xml.ToString());
        }

        /// <summary>
        /// Returned as dynamic so callers can read and set the tree's nodes by name, and those
        /// changes show up in the next GetCache call.
        /// </summary>
        public dynamic Values
        {
            get { return xml; }
        }

        /// <summary>
        /// TryParse leaves false when the text is null or not a boolean, so "abc" gives false and
        /// "True" gives true.
        /// </summary>
        public static bool GetBool(string value)
        {
            bool returnValue; bool.TryParse(value, out returnValue);

            return returnValue;
        }

        /// <summary>
        /// Falls back to 0 for null, non-numeric or out-of-range text, e.g. "12" gives 12 and "x"
        /// gives 0.
        /// </summary>
        public static int GetInt32(string value)
        {
            int returnValue; int.TryParse(value, out returnValue);

            return returnValue;
        }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("xml", xml.ToXML());
        }
    }
}
