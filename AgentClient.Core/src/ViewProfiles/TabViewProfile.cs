/*
 * Describes one tab of a view profile: its name, layout data, a unique id and a per-form cache
 * keyed by form type. The cache string is decoded into one CacheForm per Type element and written
 * back in the same format by SaveCache, so a string from SaveCache can be passed to the
 * constructor again. Errors while reading or writing the cache are logged and never reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.ViewProfiles
{
    [Serializable]
    public class TabViewProfile
    {
        /// <summary>
        /// Chains to the four-argument constructor, then replaces an empty name with a generated
        /// one, e.g. index 3 gives "Tab 3".
        /// </summary>
        public TabViewProfile(string name, string data, string uuid, string cache, int index)
            : this(name, data, uuid, cache)
        {
            Name = string.IsNullOrEmpty(name) ? "Tab " + index : name;
        }

        public TabViewProfile(string name, string data, string uuid, string cache)
        {
            Name = name;
            Data = data;
            // A missing uuid is replaced by a new GUID, so every tab ends up with a non-empty
            // Uuid.
            Uuid = string.IsNullOrEmpty(uuid) ? Guid.NewGuid().ToString() : uuid;
            CreateCacheFormList(cache);
        }

        public ViewProfile GetTempProfile()
        {
            // The temporary profile is built from this tab's name and data with the Agent profile
            // type and flagged IsTempTab.
            ViewProfile tempProfile = new ViewProfile(Name, ProfileTypes.Agent, Data);
            tempProfile.IsTempTab = true;
            return tempProfile;
        }

        /// <summary>
        /// The dictionary is created before the try block so CacheFormList is never null after
        /// construction, even when decoding fails.
        /// </summary>
        private void CreateCacheFormList(string cacheValue)
        {
            CacheFormList = new Dictionary<Type, CacheForm>();
            try
            {
                if (!string.IsNullOrEmpty(cacheValue))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(StringHelper.DecodeBase64(cacheValue));
                    XmlElement root = doc.DocumentElement;
                    if (root != null && root.HasChildNodes)
                    {
                        // Only Item children carrying both a Type and a Cache attribute are used;
                        // other children are skipped.
                        foreach (XmlNode xmlNode in root.ChildNodes)
                        {
                            if (xmlNode.Attributes != null && xmlNode.Attributes["Type"] != null &&
                                xmlNode.Attributes["Cache"] != null)
                            {
                                // SaveCache writes the type's FullName, so the assembly name is
                                // appended here to make Type.GetType search that assembly.
                                string type = xmlNode.Attributes["Type"].Value + ",AgentClient.App";

                                // Type.GetType returns null for a type it cannot find, and such
                                // items are dropped instead of raising an error.
                                Type ut = Type.GetType(type);
                                if (ut != null)
                                {
                                    // Add throws on a second item with the same type; the catch
                                    // below logs it and later items are lost, while entries
                                    // already added stay.
                                    CacheFormList.Add(ut, new CacheForm(xmlNode.Attributes["Cache"].Value));
                                }
                            }
                        }
                    }
                }
              
            }
            catch (Exception exc)
            {
                // Bad encoding or malformed XML ends here, leaving whatever entries were added
                // before the failure.
                Logger.ErrorException(exc);
            }
        }
        /// <summary>
        /// Writes each cache entry as an Item element with Type and Cache attributes under a Root
        /// element, then encodes the whole document with StringHelper.EncodeBase64.
        /// </summary>
        public string SaveCache()
        {
            string value = string.Empty;
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("Root");
                doc.AppendChild(root);
                foreach (var cacheItem in CacheFormList)
                {

                    XmlElement item = doc.CreateElement("Item");
                    root.AppendChild(item);
                    XmlAttribute type = doc.CreateAttribute("Type");
                    item.Attributes.Append(type);
                    XmlAttribute cache = doc.CreateAttribute("Cache");
                    item.Attributes.Append(cache);

                    type.Value = cacheItem.Key.FullName;
                    cache.Value = cacheItem.Value.GetCache();

                }
                value = StringHelper.EncodeBase64(doc.OuterXml);
            }
            catch(Exception exc)
            {
                Logger.ErrorException(exc);
            }
            // Stays empty when building the document fails, for example when CacheFormList has
            // been set to null.
            return value;

        }
        public string Name { get; set; }

        public string Data { get; set; }

        public string Uuid { get; set; }

        public Dictionary<Type, CacheForm>  CacheFormList { get; set; }
    }
}
