/*
 * Shows a single group-selection control inside this menu item's drop-down. A cell click in that
 * control is raised again as this item's own CellMouseClick, and then the drop-down closes. The
 * data source, data property name and input size are passed straight through to the hosted
 * control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AgentClient.App.Controls;
using AgentClient.Core.Annotations;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.ToolStrips {

    [ToolStripItemDesignerAvailability( ToolStripItemDesignerAvailability.All )]
    public class GroupSelectionToolStripMenuItem : ToolStripMenuItem {

        readonly ToolStripGroupSelection groupSelection;

        public event EventHandler<GroupSelectionMouseEventArgs> CellMouseClick;

        public GroupSelectionToolStripMenuItem() {
            groupSelection = new ToolStripGroupSelection();
            // Replaces the default drop-down so that it holds only the hosted control.
            DropDown = new ToolStripDropDown();
            DropDown.Items.Clear();
            DropDown.Items.Add( groupSelection );
            groupSelection.CellMouseClick += HandleDataGridViewCellMouseClick;
            AutoSize = true;
        }

        /// <summary>
        /// Forwards the arguments unchanged but makes this menu item the sender.
        /// </summary>
        void HandleDataGridViewCellMouseClick( object sender, GroupSelectionMouseEventArgs args ) {
            if( CellMouseClick != null )
                CellMouseClick( this, args );
            // Runs on every click, even with no subscribers, so picking a cell always closes the
            // menu.
            HideDropDown();
        }

        protected override void OnDropDownOpened( EventArgs args ) {
            // When the drop-down is disabled, focus is not moved and the base DropDownOpened event
            // is not raised.
            if( !DropDown.Enabled )
                return;
            groupSelection.Focus();
            base.OnDropDownOpened( args );
        }

        [UsedImplicitly]
        public object DataSource {
            get { return groupSelection.DataSource; }
            set { groupSelection.DataSource = value; }
        }

        [Category( "Layout" )]
        [Description( "Größe des Gruppen-Auswahl-Controls" )]
        [UsedImplicitly]
        public Size CallReasonInputSize {
            // Reads and writes the hosted control's GroupSelectionInputSize.
            get { return groupSelection.GroupSelectionInputSize; }
            set { groupSelection.GroupSelectionInputSize = value; }
        }

        [UsedImplicitly]
        public string DataPropertyName {
            get { return groupSelection.DataPropertyName; }
            set { groupSelection.DataPropertyName = value; }
        }
    }
}
