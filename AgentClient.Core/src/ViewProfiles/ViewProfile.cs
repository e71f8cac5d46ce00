/*
 * Holds one named view layout as an XML string and, when that string's root is DockPanels, splits
 * it into per-tab sub-profiles, tab events and dock-bar settings. Setting Data runs that
 * detection; reading Data on a tabbed profile reassembles the same DockPanels format from the
 * parts, so the two directions round-trip. ActiveTabUuid picks the tab that the Data setter,
 * CurrentProfile and AddNewTab act on. The tab methods edit the lists in place, and Clone yields
 * an independent deep copy through binary serialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using AgentClient.CrossCutting.Logger;
using System.Drawing;
using AgentClient.Core.Properties;

namespace AgentClient.Core.ViewProfiles
{
    using Resources = AgentClient.Core.Properties.Resources;

    [Serializable]
    public class ViewProfile
    {
        private string name;
        private ProfileTypes profileType;
        private string data;

        /// <summary>
        /// Uuid of the tab that Data writes, CurrentProfile and AddNewTab target. Parsing sets it
        /// from a startup event or the first tab; RemoveTab and RenameTab leave it untouched.
        /// </summary>
        public string ActiveTabUuid;

        /// <summary>
        /// Creates an unnamed profile with empty data, so tab detection finds nothing to parse.
        /// </summary>
        public ViewProfile(ProfileTypes profileType) : this(string.Empty, profileType, string.Empty)
        {
        }

        public ViewProfile(string name, ProfileTypes profileType, string data)  
        {
            // DockBarSettings must exist before Data is assigned, because the setter's tab
            // detection calls DockBarSettings.Create. TabViewList is still null here, so the
            // assignment takes the plain-data branch.
            DockBarSettings = new DockBarSetting();
            this.name = name;
            Data = data;
            this.profileType = profileType;
        }

        public string Data
        {
            get
            {
                // Once tabs exist the data field is ignored and the XML is rebuilt on every read,
                // so edits to tabs, events or the dock bar show up immediately.
                if (IsTabView)
                {
                    return GetTabViewData();
                }

                return data;
            }
            set
            {
                if (IsTabView)
                {
                    // Writes to a tabbed profile go into the active tab only; if no tab has the
                    // ActiveTabUuid the value is discarded.
                    var tmpProfile = TabViewList.FirstOrDefault(x => x.Uuid == ActiveTabUuid);
                    if (tmpProfile != null)
                    {
                        tmpProfile.Data = value;
                    }
                }
                else
                {
                    data = value;
                    // Detection replaces the tab lists only when the new XML has a DockPanels
                    // root; any other value leaves the profile plain.
                    CheckForTabView();
                }
            }
        }

        /// <summary>
        /// Builds a DockPanels root with Events and DockBar first, then one Content element per tab
        /// carrying ID, Name and Cache attributes with the tab's own layout root imported as a
        /// child. Each tab's event types become ViewEvent elements under Events. Errors are logged
        /// and whatever was built so far is returned.
        /// </summary>
        private string GetTabViewData()
        {
            //create document

            var tabViewXml = new XmlDocument();

            try
            {
                var mainElement = tabViewXml.CreateElement("DockPanels");
                tabViewXml.AppendChild(mainElement);

                var events = tabViewXml.CreateElement("Events");
                var dockBar = tabViewXml.CreateElement("DockBar");
                mainElement.AppendChild(events);
                mainElement.AppendChild(dockBar);

                int step = 1;
                foreach (TabViewProfile profile in TabViewList)
                {
                    try
                    {
                        var profileElement = tabViewXml.CreateElement("Content");
                        XmlAttribute uuidAttribute = tabViewXml.CreateAttribute("ID");
                        uuidAttribute.Value = profile.Uuid;
                        profileElement.Attributes.Append(uuidAttribute);

                        XmlAttribute nameAttribute = tabViewXml.CreateAttribute("Name");
                        nameAttribute.Value = profile.Name;
                        profileElement.Attributes.Append(nameAttribute);

                        XmlAttribute cache = tabViewXml.CreateAttribute("Cache");
                        cache.Value = profile.SaveCache();
                        profileElement.Attributes.Append(cache);

                        var contentDoc = new XmlDocument();
                        // Tab data must be well-formed XML; LoadXml throws otherwise before the
                        // Content element is attached, so that tab is left out while the other
                        // tabs still appear.
                        contentDoc.LoadXml(profile.Data);
                        if (contentDoc.DocumentElement != null)
                            profileElement.AppendChild(tabViewXml.ImportNode(contentDoc.DocumentElement, true));
                        mainElement.AppendChild(profileElement);

                        var uuid = profile.Uuid;
                        // Each event recorded for this tab yields an element such as ViewEvent
                        // ID="uuid" Event="call", the form CreateTabviewEvents parses back.
                        foreach (ViewEventTypes eventType in TabEventList.Where(x => x.Uuid == uuid).Select(x => x.EventType))
                        {
                            var eventElement = tabViewXml.CreateElement("ViewEvent");
                            XmlAttribute idAttr = tabViewXml.CreateAttribute("ID");
                            XmlAttribute eventAttr = tabViewXml.CreateAttribute("Event");
                            idAttr.Value = uuid;
                            eventAttr.Value = eventType.ToString();
                            eventElement.Attributes.Append(idAttr);
                            eventElement.Attributes.Append(eventAttr);
                            events.AppendChild(eventElement);
                        }
                        step++;
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorException(ex);
                    }
                }

                try
                {
                    var dockBarDoc = new XmlDocument();
                    // An empty dock-bar value leaves the DockBar element empty; otherwise its root
                    // element is nested inside, which CheckForTabView later recovers as the node's
                    // InnerXml.
                    if (!string.IsNullOrEmpty(DockBarSettings.Data))
                    {
                        dockBarDoc.LoadXml(DockBarSettings.Data);
                        if (dockBarDoc.DocumentElement != null)
                            dockBar.AppendChild(tabViewXml.ImportNode(dockBarDoc.DocumentElement, true));
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorException(ex);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }

            return tabViewXml.OuterXml;
        }

        /// <summary>
        /// For a tabbed profile this is a separate profile built by the active tab's
        /// GetTempProfile; otherwise, or when no tab matches ActiveTabUuid, the profile itself.
        /// </summary>
        public ViewProfile CurrentProfile
        {
            get
            {
                if (IsTabView)
                {
                    var profile = TabViewList.FirstOrDefault(x => x.Uuid == ActiveTabUuid);
                    if (profile != null)
                        return profile.GetTempProfile();
                }

                return this;
            }
        }

        /// <summary>
        /// Parses the raw data and, only for a DockPanels root, rebuilds TabViewList and
        /// TabEventList and loads the dock bar. Events are parsed after the tabs, so a startup
        /// event sets ActiveTabUuid first and the first-tab fallback only fills it when still
        /// empty. Malformed XML is logged and the profile stays untabbed.
        /// </summary>
        private void CheckForTabView()
        {
            try
            {
                if (!string.IsNullOrEmpty(data))
                {
                    try
                    {
                        var newDoc = new XmlDocument();
                        newDoc.LoadXml(data);
                        if (newDoc.DocumentElement != null)
                        {
                            if (newDoc.DocumentElement.Name == "DockPanels")
                            {
                                //must be tabView
                                TabViewList = CreateTabviewProfiles(newDoc);
                                TabEventList = CreateTabviewEvents(newDoc);
                                try
                                {
                                    var node = newDoc.DocumentElement.SelectSingleNode("/DockPanels/DockBar");
                                    if (node != null)
                                    {
                                        DockBarSettings.Create(node.InnerXml);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.ErrorException(ex);
                                }

                                // Example: tabs A and B with no startup event and no prior value
                                // make A active; an ActiveTabUuid already set before parsing is
                                // kept even if it names no parsed tab.
                                if (string.IsNullOrEmpty(ActiveTabUuid) && TabViewList.Count > 0)
                                {
                                    ActiveTabUuid = TabViewList[0].Uuid;
                                }
                                return;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorException(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Each /DockPanels/Content element becomes one tab: its inner XML is the tab layout,
        /// missing Cache, Name or ID attributes become empty strings, and step passes the 1-based
        /// position, so the first Content gets 1.
        /// </summary>
        private List<TabViewProfile> CreateTabviewProfiles(XmlDocument layoutXml)
        {
            var createdNewProfiles = new List<TabViewProfile>();
            int step = 1;
            var xmlNodeList = layoutXml.DocumentElement.SelectNodes("/DockPanels/Content");

            if (xmlNodeList != null)
            {
                foreach (XmlElement element in xmlNodeList)
                {
                    var cache = element.Attributes["Cache"]?.Value ?? string.Empty;
                    var name = element.Attributes["Name"]?.Value ?? string.Empty;
                    var uuid = element.Attributes["ID"]?.Value ?? string.Empty;
                    createdNewProfiles.Add(new TabViewProfile(name, element.InnerXml, uuid, cache, step));
                    step++;
                }
            }

            return createdNewProfiles;
        }

        /// <summary>
        /// Each ViewEvent needs ID and Event attributes. The Event name is parsed
        /// case-insensitively; an unknown name leaves the enum's default value, which is still
        /// added. When several events are startup, the last one decides ActiveTabUuid.
        /// </summary>
        private List<ViewEventObject> CreateTabviewEvents(XmlDocument layoutXml)
        {
            var createdNewEvents = new List<ViewEventObject>();
            var xmlNodeList = layoutXml.DocumentElement.SelectNodes("/DockPanels/Events/ViewEvent");
            if (xmlNodeList != null)
            {
                foreach (XmlElement element in xmlNodeList)
                {
                    var uuid = element.Attributes["ID"].Value;
                    Enum.TryParse(element.Attributes["Event"].Value, true, out ViewEventTypes viewEvent);
                    createdNewEvents.Add(new ViewEventObject(uuid, viewEvent));
                    if (viewEvent == ViewEventTypes.startup)
                    {
                        ActiveTabUuid = uuid;
                    }
                }
            }
            return createdNewEvents;
        }

        /// <summary>
        /// Appends a copy of the active tab, or of the first tab when none matches, with "(2)"
        /// appended to the name and an empty uuid string; a tab named Sales gives Sales(2).
        /// ActiveTabUuid is unchanged and an empty list adds nothing.
        /// </summary>
        public void AddNewTab()
        {
            try
            {
                var tmpProfile = TabViewList.FirstOrDefault(x => x.Uuid == ActiveTabUuid);
                if (tmpProfile != null)
                    TabViewList.Add(new TabViewProfile(tmpProfile.Name + "(2)", tmpProfile.Data, string.Empty, tmpProfile.SaveCache()));
                else
                {
                    tmpProfile = TabViewList.FirstOrDefault();
                    if (tmpProfile != null)
                        TabViewList.Add(new TabViewProfile(tmpProfile.Name + "(2)", tmpProfile.Data, string.Empty, tmpProfile.SaveCache()));
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// An unknown uuid makes First throw; the exception is logged and the list is unchanged.
        /// Removing the last tab makes IsTabView false, so Data falls back to the stored plain
        /// string.
        /// </summary>
        public void RemoveTab(string uuid)
        {
            try
            {
                var tmpProfile = TabViewList.First(x => x.Uuid == uuid);
                TabViewList.Remove(tmpProfile);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Same lookup as RemoveTab; an unknown uuid changes nothing beyond a logged error.
        /// </summary>
        public void RenameTab(string uuid, string newName)
        {
            try
            {
                var tabViewProfile = TabViewList.First(x => x.Uuid == uuid);
                tabViewProfile.Name = newName;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Picks the tab icon from the events bound to the uuid: more than one gives multiTab, one
        /// maps by its type, and none, dataset or an unlisted type give the generic TabView image.
        /// </summary>
        public Image GetImageForTab(string uuid)
        {
            var tabEventCount = TabEventList.Where(x => x.Uuid == uuid).ToList();

            if (tabEventCount.Count > 1)
                return Resources.multiTab;

            if (tabEventCount.Count == 1)
            {
                switch (tabEventCount[0].EventType)
                {
                    case ViewEventTypes.call:
                        return Resources.phoneTab;
                    case ViewEventTypes.chat:
                        return Resources.chatTab;
                    case ViewEventTypes.dataset:
                        return Resources.TabView;
                    case ViewEventTypes.mail:
                        return Resources.emailTab;
                    case ViewEventTypes.whatsapp:
                        return Resources.whatsappTab;
                }
            }
            return Resources.TabView;
        }

        public List<TabViewProfile> TabViewList { get; set; }

        public List<ViewEventObject> TabEventList { get; set; }

        /// <summary>
        /// True only for a non-null list holding at least one tab; this switch controls both Data
        /// accessors and CurrentProfile.
        /// </summary>
        public bool IsTabView
        {
            get
            {
                if (TabViewList?.Count > 0)
                    return true;

                return false;
            }
        }

        public bool IsTempTab { get; set; }

        public DockBarSetting DockBarSettings { get; set; }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public ProfileTypes ProfileType
        {
            get
            {
                return profileType;
            }
            set
            {
                profileType = value;
            }
        }

        /// <summary>
        /// Deep copy through BinaryFormatter: the whole object graph, tabs and dock-bar settings
        /// included, is serialized and read back, so every referenced type must be serializable.
        /// Fields are restored directly, so the Data setter and tab detection do not run on the
        /// copy.
        /// </summary>
        public ViewProfile Clone()
        {
            var  memoryStream = new MemoryStream();
            var formatter = new BinaryFormatter();
            formatter.Serialize(memoryStream, this);
            memoryStream.Position = 0;
            var viewProfileCopy = formatter.Deserialize(memoryStream);
            memoryStream.Close();
            return viewProfileCopy as ViewProfile;
        }


        public override string ToString()
        {
            return string.Format("ViewProfile {0} ({1})", name, profileType);
        }

        /// <summary>
        /// Wraps each given profile's Data as one tab of a new Agent profile; a tabbed source
        /// contributes its reassembled DockPanels XML as a single tab. profiles must not be empty,
        /// since First throws, and the first tab becomes active.
        /// </summary>
        public static ViewProfile CreateTabView(string name, IEnumerable<ViewProfile> profiles)
        {
            var returnedProfile = CreateNewProfile(name);

            foreach (ViewProfile profile in profiles)
            {
                returnedProfile.TabViewList.Add(new TabViewProfile(profile.Name, profile.Data, string.Empty, string.Empty));
            }

            returnedProfile.ActiveTabUuid = returnedProfile.TabViewList.First().Uuid;

            return returnedProfile;
        }


        /// <summary>
        /// The object initializer runs after the constructor, which already handled the empty data,
        /// so the empty lists set here just make the profile ready to receive tabs.
        /// </summary>
        private static ViewProfile CreateNewProfile(string name)
        {
            var returnedNewProfile = new ViewProfile(ProfileTypes.Agent)
            {
                Name = name,
                TabViewList = new List<TabViewProfile>(),
                TabEventList = new List<ViewEventObject>()
            };
            return returnedNewProfile;
        }

        /// <summary>
        /// Data is read before the lists are replaced, so a plain profile keeps its own layout as
        /// the single tab and an already tabbed one is nested as its combined XML. Previous tab
        /// events are dropped.
        /// </summary>
        internal void ConvertToTab()
        {
            string orgData = Data;
            TabViewList = new List<TabViewProfile>();
            TabEventList = new List<ViewEventObject>();
            TabViewList.Add(new TabViewProfile(Name, orgData, string.Empty, string.Empty));
            ActiveTabUuid = TabViewList.First().Uuid;
        }
    }
}
