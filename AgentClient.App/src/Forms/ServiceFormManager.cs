/*
 * Base for the per-service window managers. It holds the dock panel, the owner form and the layout
 * flags, and places a window either docked in the panel or, when frozen, as a floating form owned
 * by the main form. Derived managers supply per-type permissions, which SetViewProfile clears and
 * then grants from the window list in a profile XML. PropertyChanged is raised on the dock panel's
 * thread, DisposeForm marshals to the form's thread, and HandleClientCacheClosing stays attached
 * to whichever client cache is current.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using AgentClient.Core.Common.ClientCache;
using DevExpress.XtraEditors;
using WeifenLuo.WinFormsUI.Docking;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Forms
{
    public abstract class ServiceFormManager
    {
        private ClientCache clientCache;
        private readonly DockPanel dockPanel;
        protected readonly XtraForm ownerForm;
        private bool miniView;
        private bool dockBarView;
        private bool frozen;
        private bool isFixLayoutIndividual;
        private readonly ISynchronizeInvoke synchronizingObject;

        public event PropertyChangedEventHandler PropertyChanged;

        protected ServiceFormManager(DockPanel dockPanel, XtraForm ownerForm)
        {
            // The dock panel also serves as the UI-thread marshaller for change notifications.
            synchronizingObject = dockPanel;
            this.ownerForm = ownerForm;
            this.dockPanel = dockPanel;
        }

        protected void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged == null) return;
            var args = new PropertyChangedEventArgs(propertyName);
            // Invoke blocks until the listeners have run on the panel's thread.
            if (synchronizingObject != null && synchronizingObject.InvokeRequired)
                synchronizingObject.Invoke(PropertyChanged, new object[] { this, args });
            else PropertyChanged(this, args);
        }

        protected ClientCache ClientCache
        {
            get { return clientCache; }
            set
            {
                // Moves the Closing subscription so that only the current cache triggers
                // HandleClientCacheClosing.
                if (clientCache != null) clientCache.Closing -= HandleClientCacheClosing;
                clientCache = value;
                if (clientCache != null) clientCache.Closing += HandleClientCacheClosing;
            }
        }

        protected virtual void HandleClientCacheClosing(object sender, EventArgs args) { }

        protected static void DisposeForm(Form dispensableForm)
        {
            if (dispensableForm == null || dispensableForm.IsDisposed) return;
            // Re-enters on the thread that owns the form, then closes the form before disposing
            // it, so its close handling runs first.
            if (dispensableForm.InvokeRequired)
            {
                dispensableForm.Invoke(new Action<Form>(DisposeForm), new object[] { dispensableForm });
            }
            else
            {
                dispensableForm.Close();
                dispensableForm.Dispose();
            }
        }

        internal bool Frozen
        {
            get { return frozen; }
            set { frozen = value; }
        }

        internal bool IsFixLayoutIndividual
        {
            get { return isFixLayoutIndividual; }
            set { isFixLayoutIndividual = value; }
        }

        protected void Show(DockingDockContent dockContent)
        {
            try
            {
                if (dockContent.InvokeRequired)
                {
                    Logger.Debug("Ja");
                }

                // A window already placed in this panel is simply shown again. Otherwise a frozen
                // layout shows it floating and owned by the main form, and an unfrozen one docks
                // it into the panel.
                if (DockPanel.Contents.Contains(dockContent) && 
                    dockContent.DockState != DockState.Unknown) dockContent.Show();
                else if (Frozen)
                {
                    dockContent.Owner = ownerForm;
                    dockContent.Show();
                }
                else
                {
                    dockContent.Show(DockPanel);
                }
                    
                
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
                // A window that failed to show is closed.
                dockContent.Close();
            }
        }

        protected bool IsAlreadyOnScreen(DockingDockContent dockContent)
        {
            return DockPanel.Contents.Contains(dockContent) && dockContent.DockState != DockState.Unknown;
        }

        protected void Show(XtraForm form)
        {
            try
            {
                // A failed owner assignment is logged, and the form is shown anyway.
                form.Owner = ownerForm;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            form.Show();
        }

        private DockPanel DockPanel => dockPanel;

        internal bool MiniView
        {
            get { return miniView; }
            set { miniView = value; }
        }

        internal bool DockBarView
        {
            get { return dockBarView; }
            set { dockBarView = value; }
        }

        public XtraForm OwnerForm
        {
            get { return ownerForm; }
        }

        internal void SetViewProfile(string profile)
        {
            // Only a fixed individual layout takes its permissions from the profile.
            if (isFixLayoutIndividual == false)
                return;

            Logger.InfoM(profile);
            // Revokes everything first, so any window missing from the profile ends up forbidden.
            // Malformed XML then throws from LoadXml with the permissions already revoked.
            ResetPermission();

            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(profile);
            var nodelist = xmlDoc.SelectNodes("/DockPanel/Contents/Content");

            if (nodelist == null)
                return;

            foreach (XmlNode node in nodelist)
            {
                // Example: a Content node whose PersistString is the full name of FormCallPreview
                // grants that window. A name Type.GetType cannot resolve gives null and grants
                // nothing.
                SetPermission(Type.GetType(node.Attributes["PersistString"].Value));
            }
        }

        protected abstract void SetPermission(Type type);
        protected abstract void ResetPermission();
    }

}
