/*
 * Hosts a GroupSelection grid in a tool strip item and re-raises its cell clicks with the host as
 * sender. Setting DataSource resizes the item so it shows at most MaxDisplayRows rows.
 * DataPropertyName and the size pass straight through to the inner control.
 */
using System;
using System.Drawing;
using System.Windows.Forms.Design;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.Controls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    internal class ToolStripGroupSelection : ToolStripControlHostEx
    {
        private readonly GroupSelection groupSelection;
        /// <summary>
        /// Cap on visible rows used by AdjustHeight; longer lists keep the height of eight rows.
        /// </summary>
        private const int MaxDisplayRows = 8;
        public event EventHandler<GroupSelectionMouseEventArgs>
            CellMouseClick;

        internal ToolStripGroupSelection()
            : base(new GroupSelection())
        {
            groupSelection = (GroupSelection) Control;
            groupSelection.CellMouseClick +=
                HandleDataGridViewCellMouseClick;
        }

        private void HandleDataGridViewCellMouseClick(object sender,
            GroupSelectionMouseEventArgs args)
        {
            if (CellMouseClick != null)
                CellMouseClick(this, args);
        }

        internal object DataSource
        {
            get { return groupSelection.DataSource; }
            set
            {
                groupSelection.DataSource = value;
                AdjustHeight();
            }
        }

        private void AdjustHeight()
        {
            // Height is the row count times the row height plus 2, and width is unchanged. For
            // example, 12 items with RowHeight 20 are capped at 8 rows, giving 8*20+2=162, while 3
            // items give 62.
            var displayRows = groupSelection.Count > MaxDisplayRows
                ? MaxDisplayRows
                : groupSelection.Count;

            GroupSelectionInputSize = new Size(GroupSelectionInputSize.Width,
                displayRows * groupSelection.RowHeight + 2);
        }

        [System.ComponentModel.Browsable(true)]
        internal Size GroupSelectionInputSize
        {
            get { return groupSelection.MinimumSize; }
            set { groupSelection.MinimumSize = value; }
        }

        [System.ComponentModel.Browsable(true)]
        internal string DataPropertyName
        {
            get { return groupSelection.DataPropertyName; }
            set { groupSelection.DataPropertyName = value; }
        }

        /// <summary>
        /// Detaches the click handler, then calls the base disposal, which proceeds only when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (groupSelection != null)
                groupSelection.CellMouseClick -=
                    HandleDataGridViewCellMouseClick;
            base.Dispose(disposing);
        }
    }
}
