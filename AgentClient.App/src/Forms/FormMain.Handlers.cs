using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Session;
using AgentClient.Core.TapiCore;
using AgentClient.Core.ViewProfiles;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.SoftphoneInterface;
using DevExpress.XtraBars;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// FormMain's service switch, tab buttons of tab views and the small handlers its designer and
    /// sessions wire.
    /// </summary>
    internal partial class FormMain
    {
        private readonly List<BarItemLink> tabButtons = new List<BarItemLink>();
        private string contextTabUuid;

        private ITapiLine CurrentTapiLine
        {
            get { return currentSession != null ? currentSession.AgentsTapiLine : null; }
        }

        /// <summary>
        /// The dialer (OM) service uses the dialer's form manager and view profiles; any other
        /// service the ACD ones, and each its own session.
        /// </summary>
        private void SetService(Service service)
        {
            currentService = service;
            if (service == Service.OM && dialerFormManager != null)
            {
                currentFormManager = dialerFormManager;
                currentSession = dialerSession;
                AssumeDialerFormManagerPermissions(dialerFormManager);
                if (dialerViewProfileController != null) UseViewProfileController(dialerViewProfileController);
            }
            else if (acdFormManager != null)
            {
                currentFormManager = acdFormManager;
                currentSession = AcdSession;
                AssumeAcdFormManagerPermissions(acdFormManager);
                if (acdViewProfileController != null) UseViewProfileController(acdViewProfileController);
            }
        }

        private void HandleClientExitReady(object sender, EventArgs args)
        {
            try
            {
                this.Close();
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception);
            }
        }

        private void HandleTransactionReceived(object sender, EmsTransactionEventArgs args)
        {
            ChangeTabTo(ViewEventTypes.mail);
        }

        private void HandleChangeViewtab(object sender, EmsTransactionEventArgs args)
        {
            ChangeTabTo(ViewEventTypes.mail);
        }

        private void HandleInboundMessage(object sender, UmsInboundHandlerEventArgs args)
        {
            if (ActivateOnUms) PopUp();
        }

        /// <summary>
        /// In a tab view, shows the tab bound to the event type; otherwise nothing changes.
        /// </summary>
        private void ChangeTabTo(ViewEventTypes eventType)
        {
            if (currentViewProfileController == null || !currentViewProfileController.Current.IsTabView) return;
            TabViewProfile tab = currentViewProfileController.GetTabForEvent(eventType);
            if (tab != null) ShowTab(tab.Uuid);
        }

        private void ShowTab(string uuid)
        {
            ViewProfile tabView = currentViewProfileController.Current;
            if (tabView.ActiveTabUuid == uuid) return;
            SaveCurrentViewProfile();
            tabView.ActiveTabUuid = uuid;
            RealizeViewProfile(tabView, false);
            SetTabButtons(null);
        }

        /// <summary>
        /// One status bar button per tab of a tab view; none for a plain view. A click shows the
        /// tab, a click on the shown tab opens its context menu.
        /// </summary>
        internal void SetTabButtons(string activeTabUuid)
        {
            foreach (BarItemLink button in tabButtons)
            {
                bar3.ItemLinks.Remove(button);
            }
            tabButtons.Clear();

            ViewProfile tabView = currentViewProfileController != null ? currentViewProfileController.Current : null;
            if (tabView == null || !tabView.IsTabView) return;
            if (activeTabUuid != null) tabView.ActiveTabUuid = activeTabUuid;

            foreach (TabViewProfile tab in tabView.TabViewList)
            {
                var button = new BarButtonItem(barManager, tab.Name) { Tag = tab.Uuid, Glyph = tabView.GetImageForTab(tab.Uuid) };
                button.ItemClick += HandleTabButtonClick;
                tabButtons.Add(bar3.ItemLinks.Add(button));
            }
        }

        private void HandleTabButtonClick(object sender, ItemClickEventArgs args)
        {
            var uuid = (string)args.Item.Tag;
            if (uuid != currentViewProfileController.Current.ActiveTabUuid)
            {
                ShowTab(uuid);
                return;
            }

            contextTabUuid = uuid;
            var events = currentViewProfileController.GetListOfEventsForTab(uuid).ToList();
            foreach (MenuItem item in eventMenuItem.MenuItems)
            {
                item.Checked = events.Contains((ViewEventTypes)item.Tag);
            }
            tabContextButtonMenu.Show(this, PointToClient(Cursor.Position));
        }

        /// <summary>
        /// Binds the event type to the tab, or frees it when the tab already holds it.
        /// </summary>
        private void HandleTabButtonContextClick(object sender, EventArgs args)
        {
            var item = (MenuItem)sender;
            var eventType = (ViewEventTypes)item.Tag;
            if (item.Checked)
                currentViewProfileController.RemoveEventForTab(contextTabUuid, eventType);
            else
                currentViewProfileController.AddEventForTab(contextTabUuid, eventType);
            SetTabButtons(null);
        }

        private void HandleTabRename(object sender, EventArgs args)
        {
            TabViewProfile tab = currentViewProfileController.Current.TabViewList.First(x => x.Uuid == contextTabUuid);
            string newName = Microsoft.VisualBasic.Interaction.InputBox(Captions.Umbenennen, Captions.Umbenennen, tab.Name);
            if (string.IsNullOrEmpty(newName)) return;
            currentViewProfileController.Current.RenameTab(contextTabUuid, newName);
            SetTabButtons(null);
        }

        private void HandleTabDelete(object sender, EventArgs args)
        {
            ViewProfile tabView = currentViewProfileController.Current;
            tabView.RemoveTab(contextTabUuid);
            RealizeViewProfile(tabView, false);
            SetTabButtons(null);
        }

        private void HandleTabViewMerge(object sender, EventArgs args)
        {
            MergeTabView(currentViewProfileController.AddAllNonTabProfiles);
        }

        private void HandleMergeSingleTabView(object sender, EventArgs args)
        {
            MergeTabView(currentViewProfileController.AddCurrentNonTabProfiles);
        }

        private void MergeTabView(Action merge)
        {
            SaveCurrentViewProfile();
            merge();
            RealizeViewProfile(currentViewProfileController.Current, false);
            RefreshViewMenu();
            SetTabButtons(null);
        }

        private void HandleActivateOnCallItemClick(object sender, EventArgs args)
        {
            ActivateOnCall = !ActivateOnCall;
        }

        private void RefreshStatusStrip(ITapiLine tapiLine)
        {
            tapiLineAcdStatusLabel.Caption = tapiLine != null ? tapiLine.Name : string.Empty;
        }

        /// <summary>
        /// The dialer tool strip shows only for the dialer service with the toolbar switched on.
        /// </summary>
        private void EnsureToolStripVisibility()
        {
            dialerCommonToolStrip.Visible = toolbarVisible && currentService == Service.OM;
        }

        private SoftphoneUserData CollectUserDataForAcdSoftphone(AcdSession acdSession)
        {
            var sipUri = new SipUriParser(acdSession.CurrentAgentNumber.CompleteNumber);
            return new SoftphoneUserData(sipUri.User, acdSession.AgentPin, sipUri.Host, true, acdSession.ConfigController.SoftphoneSecurtiySetting);
        }

        private void HandleStatusLedSipPhone_Click(object sender, ItemClickEventArgs args)
        {
            HandleAudioSettingsToolStripMenuItem_Click(sender, args);
        }

        private void FormMainResizeBegin(object sender, EventArgs args)
        {
            SuspendLayout();
        }

        private void FormMainResizeEnd(object sender, EventArgs args)
        {
            ResumeLayout(true);
        }

        private void FormMainResize(object sender, EventArgs args)
        {
            if (WindowState != FormWindowState.Minimized) dockPanel.PerformLayout();
        }

        /// <summary>
        /// Windows keeps the MdiClient behind its siblings. Mono stacks each child window under the
        /// sibling before it, and an empty (zero-sized) bar dock, which it never restacks, was made
        /// above the table: the MdiClient ends up over the menu and the dock panel. Raising the table
        /// (and the browser back before it, as the designer orders them) restores the stacking.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            tableLayoutPanelMain.BringToFront();
            webBrowser.BringToFront();
        }

        private void HandleUpdateViewProfilesAcdHandshaked(IAsyncResult result)
        {
            AcdSession.ViewProfileBeforeLogoutSetted = true;
            AcdSession.StartClientExitProcedure();
        }

        private void HandleUpdateViewProfilesDialerHandshaked(IAsyncResult result)
        {
            dialerSession.ViewProfileBeforeLogoutSetted = true;
            dialerSession.StartClientExitProcedure();
        }
    }
}
