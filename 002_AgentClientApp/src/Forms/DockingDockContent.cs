using DevExpress.Utils.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using AgentClient.Core.Annotations;
using AgentClient.App.Resources;
using AgentClient.CrossCutting.Logger;
using WeifenLuo.WinFormsUI.Docking;

namespace AgentClient.App.Forms
{
    public partial class DockingDockContent : DockContent
    {
        private bool frozen;
        
        public DockingDockContent()
        {
            // Every construction replaces the DevExpress localizers for the whole process, not
            // only for this window.
            GridLocalizer.Active = new DevExpressGridLocalizer();
            Localizer.Active = new DevExpressLocalizer();
        }

        [UsedImplicitly]
        public bool Frozen
        {
            get { return frozen; }
            // Frozen turns off drag-and-drop and the close button, so the user cannot rearrange or
            // close the window.
            set
            {
                frozen = value;
                AllowDrop = !frozen;
                AllowDrop = !frozen;
                CloseButton = !frozen;
                CloseButtonVisible = !frozen;
            }
        }

        internal void HandleColumnSelectionChanged(string columnSelection)
        {
            DataGridViewUserSettings = columnSelection;
        }
    }
}
