/*
 * Hosts a DevExpress grid view as dockable content and adds user-settings handling around it.
 * Assigning GridView moves the menu and group-row event handlers to the new view. The grid's
 * layout is turned into a string and read back from one, starting at the first '<'. Expanded and
 * collapsed group rows are recorded by row handle, and ResetGroupRows re-applies them. While
 * UpdateInProgress is true, nothing is recorded. GridView must be assigned before
 * ColumnSelectionPermitted, because that setter uses the view directly.
 */
using AgentClient.App.Resources;
using AgentClient.CrossCutting;
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CLogger = AgentClient.CrossCutting.Logger.Logger;

namespace AgentClient.App.Forms
{
    public class FormSettings : DockingDockContent
    {
        /// <summary>
        /// Null until the GridView setter runs, so members that read it depend on that assignment.
        /// </summary>
        private GridView gridView;
        private bool updateInProgress;
        /// <summary>
        /// Maps a group row handle to whether it was last expanded (true) or collapsed (false). A
        /// later event for the same handle overwrites the earlier one.
        /// </summary>
        private readonly Dictionary<int, bool> groupRows = new Dictionary<int, bool>();
        /// <summary>
        /// Read by HandlePopupMenuShowing to show or hide the column-chooser menu items.
        /// </summary>
        private bool columnSelectionPermitted = true;

        public FormSettings()
        {
            // Both Active localizers are static, so they take effect for every DevExpress control
            // in the process, not just this form.
            GridLocalizer.Active = new DevExpressGridLocalizer();
            Localizer.Active = new DevExpressLocalizer();
        }

        public GridView GridView
        {
            get
            {
                return gridView;
            }
            set
            {
                // Detaches from the previous view so its events no longer update this form's
                // state. A null value passes this check but then throws on the subscription below.
                if (gridView != null)
                {
                    gridView.PopupMenuShowing -= HandlePopupMenuShowing;
                    gridView.GroupRowExpanded -= HandleGroupRowExpanded;
                    gridView.GroupRowCollapsed -= HandleGroupRowCollapsed;
                }

                gridView = value;
                gridView.PopupMenuShowing += HandlePopupMenuShowing;
                gridView.GroupRowExpanded += HandleGroupRowExpanded;
                gridView.GroupRowCollapsed += HandleGroupRowCollapsed;
            }
        }

        public bool ColumnSelectionPermitted
        {
            set
            {
                columnSelectionPermitted = value;
                // Quick-hide follows the same flag that hides the column-chooser items in the
                // header menu, so users lose both ways of changing visible columns.
                gridView.OptionsCustomization.AllowQuickHideColumns = value;
                if (!value)
                {
                    CLogger.Info("User is not allowed to change visible columns in {0}", gridView.Name);
                }
            }
        }

        public override string DataGridViewUserSettings
        {
            get
            {
                if (gridView == null) return string.Empty;
                try
                {
                    var memStream = new MemoryStream();
                    gridView.SaveLayoutToStream(memStream);
                    memStream.Position = 0;
                    var bytes = new byte[memStream.Length];
                    memStream.Read(bytes, 0, (int)memStream.Length);
                    var initString = GlobalConstantValues.Encoding.GetString(bytes);
                    // Drops any leading characters before the first '<', so the stored string
                    // begins at the XML markup. If there is no '<', the whole text is returned.
                    var index = initString.IndexOf("<", StringComparison.Ordinal);
                    return index >= 0 ? initString.Substring(index) : initString;
                }
                catch (Exception exception)
                {
                    CLogger.ErrorException(exception);
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    // Applies the same trimming as the getter. A null value, or an unassigned
                    // grid, throws here; the catch logs the error and leaves the layout unchanged.
                    var index = value.IndexOf("<", StringComparison.Ordinal);
                    var memStream = new MemoryStream(
                        GlobalConstantValues.Encoding.GetBytes(index >= 0 ? value.Substring(index) : value));
                    gridView.RestoreLayoutFromStream(memStream);
                }
                catch (Exception exception)
                {
                    CLogger.ErrorException(exception);
                }
            }
        }

        public bool UpdateInProgress
        {
            get
            {
                return updateInProgress;
            }
            set
            {
                updateInProgress = value;
            }
        }

        private void HandleGroupRowCollapsed(object sender, RowEventArgs e)
        {
            try
            {
                // Suppresses recording during programmatic updates, so expand and collapse calls
                // made while reloading don't overwrite the user's saved state.
                if (UpdateInProgress) return;
                // int.MinValue is DevExpress's invalid row handle and is not stored.
                if (e.RowHandle != int.MinValue) groupRows[e.RowHandle] = false;
            }
            catch (Exception exception)
            {
                CLogger.ErrorException(exception);
            }
        }

        private void HandleGroupRowExpanded(object sender, RowEventArgs e)
        {
            try
            {
                if (UpdateInProgress) return;
                if (e.RowHandle != int.MinValue) groupRows[e.RowHandle] = true;
            }
            catch (Exception exception)
            {
                CLogger.ErrorException(exception);
            }
        }

        public void ResetGroupRows()
        {
            // When called off the UI thread, it re-runs itself on the UI thread through the
            // blocking Invoke.
            if (InvokeRequired)
            {
                CLogger.Debug("{0}.{1} InvokeRequired", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                Invoke(new Action(ResetGroupRows));
            }
            else
            {
                foreach (var group in groupRows)
                {
                    // Each recorded handle gets its last recorded state. If UpdateInProgress is
                    // false, the resulting events rewrite the same values into groupRows.
                    if (group.Value) GridView.ExpandGroupRow(group.Key);
                    else GridView.CollapseGroupRow(group.Key);
                }
            }
        }

        private void HandlePopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            try
            {
                // Only column header menus are filtered; other grid menus appear unchanged.
                if (!(e.Menu is GridViewColumnMenu gridViewColumnMenu)) return;
                foreach (var gridColumnMenuItem in gridViewColumnMenu.Items)
                {
                    if (!(gridColumnMenuItem is DevExpress.Utils.Menu.DXMenuItem menuItem))
                    {
                        continue;
                    }

                    // The Tag is unboxed as GridStringId. A null or differently typed tag throws,
                    // which is logged and skips the remaining items.
                    switch ((GridStringId)menuItem.Tag)
                    {
                        case GridStringId.MenuColumnSortAscending:
                        case GridStringId.MenuColumnSortDescending:
                        case GridStringId.MenuColumnClearSorting:
                        case GridStringId.MenuColumnFilterEditor:
                        case GridStringId.MenuColumnShowFilterEditor:
                            menuItem.Visible = true;
                            break;
                        case GridStringId.MenuColumnChooseColumns:
                        case GridStringId.MenuColumnColumnCustomization:
                            menuItem.Visible = columnSelectionPermitted;
                            break;
                        // Every other column menu item, such as grouping or best-fit entries, is
                        // hidden.
                        default:
                            menuItem.Visible = false;
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                CLogger.ErrorException(exception);
            }
        }
    }
}
