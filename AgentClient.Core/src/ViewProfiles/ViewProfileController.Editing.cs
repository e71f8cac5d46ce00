/*
 * Gives the view profile controller its editing operations: reading templates and default layouts,
 * changing the local currentViewProfiles map, sending that map's differences to the server, and
 * managing the tab-view data of the Current profile. Delete, insert and rename change
 * currentViewProfiles, which is keyed by profile name, and raise Changed through InvokeChanged.
 * UpdateViewProfiles later compares that map with serverViewProfiles and sends only deletions and
 * new or changed profiles through the proxy. Tab events and cached forms are all kept on Current,
 * which falls back to DefaultViewProfile when read while unset. Dispose unhooks the two proxy
 * events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.Core.ViewProfiles
{
    public partial class ViewProfileController : ControllerBase, IDisposable
    {
        /// <summary>
        /// The ACD default layout the controller was created with.
        /// </summary>
        public ViewProfile DefaultACDServerViewProfile
        {
            get { return fallBackProfile; }
        }

        public ViewProfile DefaultDialerServerViewProfile
        {
            get
            {
                // Overwrites Data on the same fallBackProfile object that
                // DefaultACDServerViewProfile returns, so both properties hand out one instance,
                // which holds whichever layout was written last. The fixed dock layout holds six
                // forms split across two document panes.
                fallBackProfile.Data = @"<!--DockPanel configuration file. Author: Weifen Luo, all rights reserved.-->
                <!--!!! AUTOMATICALLY GENERATED FILE. DO NOT MODIFY !!!-->
                <DockPanel FormatVersion=""1.0"" DockLeftPortion=""0.25"" DockRightPortion=""0.25"" DockTopPortion=""0.25"" DockBottomPortion=""0.25"" ActiveDocumentPane=""0"" ActivePane=""0"">
                  <Contents Count=""6"">
                    <Content ID=""0"" PersistString=""AgentClient.App.Forms.FormAgentsAppointments"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" DataGridViewUserSettings="""" />
                    <Content ID=""1"" PersistString=""AgentClient.App.Forms.FormCampaignList"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" DataGridViewUserSettings="""" />
                    <Content ID=""2"" PersistString=""AgentClient.App.Forms.FormToGoSearch"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" DataGridViewUserSettings="""" />
                    <Content ID=""3"" PersistString=""AgentClient.App.Forms.FormDialerCalls"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" DataGridViewUserSettings="""" />
                    <Content ID=""4"" PersistString=""AgentClient.App.Forms.FormDialerStatistic"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" DataGridViewUserSettings="""" />
                    <Content ID=""5"" PersistString=""AgentClient.App.Forms.FormCallPreview"" AutoHidePortion=""0.25"" IsHidden=""False"" IsFloat=""False"" DataGridViewUserSettings="""" />
                  </Contents>
                  <Panes Count=""2"">
                    <Pane ID=""0"" DockState=""Document"" ActiveContent=""2"">
                      <Contents Count=""4"">
                        <Content ID=""0"" RefID=""2"" />
                        <Content ID=""1"" RefID=""0"" />
                        <Content ID=""2"" RefID=""3"" />
                        <Content ID=""3"" RefID=""4"" />
                      </Contents>
                    </Pane>
                    <Pane ID=""1"" DockState=""Document"" ActiveContent=""1"">
                      <Contents Count=""2"">
                        <Content ID=""0"" RefID=""1"" />
                        <Content ID=""1"" RefID=""5"" />
                      </Contents>
                    </Pane>
                  </Panes>
                  <DockWindows>
                    <DockWindow ID=""0"" DockState=""Document"" ZOrderIndex=""1"">
                      <NestedPanes Count=""2"">
                        <Pane ID=""0"" RefID=""0"" PrevPane=""-1"" Alignment=""Right"" Proportion=""0.5"" />
                        <Pane ID=""1"" RefID=""1"" PrevPane=""0"" Alignment=""Bottom"" Proportion=""0.469252938826975"" />
                      </NestedPanes>
                    </DockWindow>
                    <DockWindow ID=""1"" DockState=""DockLeft"" ZOrderIndex=""2"">
                      <NestedPanes Count=""0"" />
                    </DockWindow>
                    <DockWindow ID=""2"" DockState=""DockRight"" ZOrderIndex=""3"">
                      <NestedPanes Count=""0"" />
                    </DockWindow>
                    <DockWindow ID=""3"" DockState=""DockTop"" ZOrderIndex=""4"">
                      <NestedPanes Count=""0"" />
                    </DockWindow>
                    <DockWindow ID=""4"" DockState=""DockBottom"" ZOrderIndex=""5"">
                      <NestedPanes Count=""0"" />
                    </DockWindow>
                  </DockWindows>
                  <FloatWindows Count=""0"" />
                </DockPanel>";
                return fallBackProfile;
            }
        }
        
        public IEnumerable<ViewProfile> ViewProfilesTemplates
        {
            get
            {
                // A new list is returned on each read, so callers can add to or remove from it
                // without touching viewProfilesTemplates. The profile objects themselves are
                // shared.
                return new List<ViewProfile>(viewProfilesTemplates.Values);
            }
        }

        public IList<ViewProfile> GetViewProfiles(ProfileTypes type)
        {
            // A fresh list is built on each call and stays empty when no template has the
            // requested type.
            IList<ViewProfile> list = new List<ViewProfile>();

            foreach (ViewProfile profile in viewProfilesTemplates.Values)
            {
                if (profile.ProfileType == type)
                    list.Add(profile);
            }

            return list;
        }

        public void UpdateViewProfiles(ViewProfile currentProfile, AsyncCallback handleUpdateViewProfilesHandshaked)
        {
            string defaultProfileName;

            // A non-null current profile is first stored in, or replaces an entry of, the local
            // map under its name, so it is part of the comparison below and becomes the server's
            // default. A null one sends an empty default name.
            if (currentProfile != null)
            {
                currentViewProfiles[currentProfile.Name] = currentProfile;
                defaultProfileName = currentProfile.Name;
            }
            else
            {
                defaultProfileName = string.Empty;
            }

            List<string> deleteRequest = new List<string>();
            List<ViewProfile> viewProfileUpdates = new List<ViewProfile>();

            // Every name the server holds that is no longer in the local map is sent for deletion.
            foreach (ViewProfile viewProfile in serverViewProfiles.Values)
            {
                if (!currentViewProfiles.ContainsKey(viewProfile.Name))
                    deleteRequest.Add(viewProfile.Name);
            }

            // A local profile is sent when the server lacks its name or its Data text differs;
            // string != compares contents. For example, server {A, B} and local {B with new data,
            // C} give deletions [A] and updates [B, C].
            foreach (ViewProfile viewProfile in currentViewProfiles.Values)
            {
                string name = viewProfile.Name;
                if (!serverViewProfiles.ContainsKey(name))
                {
                    Logger.Debug("UpdateViewProfiles serverViewProfiles doesn't contains '{0}' --> add to update list.", name);
                    viewProfileUpdates.Add(viewProfile);
                }
                else if (viewProfile.Data != serverViewProfiles[name].Data)
                {
                    Logger.Debug("UpdateViewProfiles data changed from '{0}' --> add to update list.", name);
                    viewProfileUpdates.Add(viewProfile);
                }
            }
            
            // serverViewProfiles is left unchanged by this method; the result is reported through
            // the supplied callback.
            proxy.UpdateViewProfiles(deleteRequest, viewProfileUpdates, defaultProfileName, handleUpdateViewProfilesHandshaked);
        }

    
        public void InvokeChanged()
        {
            try
            {
                // Any exception raised while notifying Changed is logged and swallowed, so the
                // edit methods below never fail because of a subscriber.
                InvokeEventHandler(Changed, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #region View Items Manipulations

        public void DeleteViewProfile(ViewProfile viewProfile)
        {
            // Removal is by the profile's current Name, so the object passed only needs a matching
            // name.
            currentViewProfiles.Remove(viewProfile.Name);
            InvokeChanged();
        }

        public void InsertViewProfile(ViewProfile viewProfile)
        {
            // The indexer adds a new profile or replaces one with the same name. It never raises a
            // duplicate-key error.
            currentViewProfiles[viewProfile.Name] = viewProfile;
            InvokeChanged();
        }

        public void RenameViewItem(ViewProfile viewProfile, string newName)
        {
            // The old key must be removed before Name changes, because the map is keyed by name;
            // the stale entry would otherwise stay behind. If newName already belongs to another
            // profile, that profile is replaced.
            currentViewProfiles.Remove(viewProfile.Name);
            viewProfile.Name = newName;
            currentViewProfiles[newName] = viewProfile;
            InvokeChanged();
        }

        #endregion

        #region View Bundles Manipulations

        public void AddEventForTab(string tab, ViewEventTypes eventType)
        {
            // Every entry for this event type is removed, whatever its tab, so each event type is
            // bound to at most one tab afterwards. For example, event X on tab "a" followed by
            // AddEventForTab("b", X) leaves only the entry for "b". Entries are removed one at a
            // time through First, not inside a foreach over the list.
            while (Current.TabEventList.Any(x=>x.EventType == eventType))
            {
                ViewEventObject viewEventObject = Current.TabEventList.First(x => x.EventType == eventType);
                Current.TabEventList.Remove(viewEventObject);
            }
            Current.TabEventList.Add(new ViewEventObject(tab, eventType));
        }

        public void RemoveEventForTab(string uuid, ViewEventTypes eventType)
        {
            // Removes only the entries that match both the tab id and the event type. When none
            // match, nothing changes.
            while (Current.TabEventList.Any(x => x.EventType == eventType&&x.Uuid==uuid))
            {
                ViewEventObject viewEventObject = Current.TabEventList.First(x => x.EventType == eventType && x.Uuid == uuid);
                Current.TabEventList.Remove(viewEventObject);
            }
        }

        public TabViewProfile GetTabForEvent(ViewEventTypes eventType)
        {
            try
            {
                // Returns null when no entry exists for the event. If the entry's Uuid matches no
                // tab, First throws InvalidOperationException; the exception is logged and null is
                // returned as well.
                if (Current.TabEventList.Any(x => x.EventType == eventType))
                {
                    string uuid = Current.TabEventList.First(x => x.EventType == eventType).Uuid;
                    return Current.TabViewList.First(x => x.Uuid == uuid);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            return null;
        }

        
        public void AddCurrentNonTabProfiles()
        {
            try
            {
                // After the conversion, Current becomes whichever profile currentViewProfiles
                // lists last. If the map is empty, Last throws; the exception is logged and
                // Current stays as ConvertToTab left it.
                Current.ConvertToTab();
                Current = currentViewProfiles.Last().Value;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        public void AddAllNonTabProfiles()
        {
            try
            {
                // Combines every profile that is not already a tab view into one tab view named
                // Captions.TabView. Add, unlike the indexer, fails when a profile with that name
                // already exists; the exception is logged and Current is left unchanged.
                currentViewProfiles.Add(Captions.TabView, ViewProfile.CreateTabView(Captions.TabView, ViewProfiles.Where(x => !x.IsTabView)));
                Current = currentViewProfiles[Captions.TabView];
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }   
        }

        public IEnumerable<ViewEventTypes> GetListOfEventsForTab(string tab)
        {
            // The query is deferred, so it reads TabEventList when it is enumerated, not when this
            // method returns.
            return Current.TabEventList.Where(x => x.Uuid == tab).Select(x => x.EventType);
        }

        #endregion

        public ViewProfile Current
        {
            get
            {
                // The first read while current is null stores DefaultViewProfile. Setting null
                // makes the next read fall back to it again.
                return current ?? (current = DefaultViewProfile);
            }
            set
            {
                current = value;
            }
        }

        public override string ToString()
        {
            return string.Format("ViewProfileController Proxy={0}", proxy);
        }

        public ViewProfilesSettings ViewProfilesSettings
        {
            get { return viewProfilesSettings; }
        }

        public bool Frozen
        {
            // Reads false until settings have been received.
            get { return viewProfilesSettings != null && viewProfilesSettings.Frozen; }
        }

        #region Cached Forms

        public CacheForm GetCacheForm(Type type)
        {
            try
            {
                // Only tab views hold cached forms. Every other path, including a missing active
                // tab whose First call throws, ends with a new empty CacheForm, so callers never
                // get null.
                if (Current.IsTabView)
                {
                    TabViewProfile currentTab = Current.TabViewList.First(x => x.Uuid == Current.ActiveTabUuid);
                    if (currentTab.CacheFormList != null && currentTab.CacheFormList.ContainsKey(type))
                        return currentTab.CacheFormList[type];
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            return new CacheForm();
        }

        public void SetCacheForm(Type type, CacheForm cache)
        {
            try
            {
                // Writes to a profile that is not a tab view are dropped. If no tab matches
                // ActiveTabUuid, First throws; the exception is logged and nothing is stored.
                if (Current.IsTabView)
                {
                    // The cache is written to the active tab, the same tab GetCacheForm reads
                    // from.
                    TabViewProfile currentTab = Current.TabViewList.First(x => x.Uuid == Current.ActiveTabUuid);
                    if(currentTab.CacheFormList == null)
                    {
                        // The dictionary is created on first use, so tabs loaded without cached
                        // forms can still accept one.
                        currentTab.CacheFormList = new Dictionary<Type, CacheForm>();
                    }
                    // Adds the cache or replaces the existing one, so each tab keeps at most one
                    // cache per form type.
                    if (currentTab.CacheFormList.ContainsKey(type))
                    {
                        currentTab.CacheFormList[type] = cache;
                    }
                    else
                    {
                        currentTab.CacheFormList.Add(type, cache);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Removing a handler that is not attached does nothing, so a second call has no
            // further effect.
            if (proxy != null)
            {
                proxy.ViewProfileResponseReceived -= HandleViewProfileResponseReceived;
                proxy.ViewProfilesSettingsReceived -= HandleViewProfilesSettingsReceived;
            }
        }

        #endregion
    }
}
