/*
 * Turns a grid text cell into a tree-based drop-down. A click or the Return key opens a borderless
 * form just below the cell, filled with clones of the owning DataGridViewTreeDropDownColumn's
 * nodes. Double-clicking a leaf builds a TreeCallReason from the CallReason tags of the leaf and
 * its parent, stores it as the current cell's value and hides the form. The value is shown as
 * "KnotName/LeafName", and a combo button is painted unless the cell is read-only. Losing focus
 * hides the form unless the cursor is within ContentBounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Annotations;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;

namespace AgentClient.App.DataGridViewExtensions
{
    internal class DataGridViewTreeViewCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Each cell instance owns its own popup form, which is released in Dispose.
        /// </summary>
        private readonly XtraForm frmTreeView;
        private readonly System.Windows.Forms.Panel pnlTree;
        private readonly TreeView tvTreeView;
        private TreeCallReason treeCallreason;
        /// <summary>
        /// Set to true in the constructor and never changed afterwards, so only nodes without
        /// children can be picked.
        /// </summary>
        private readonly bool absoluteChildrenSelectableOnly;

        public override bool ReadOnly
        {
            get
            {
                // While the cell belongs to a grid row, the row's ReadOnly flag wins and the value
                // written by the setter is ignored.
                if (DataGridView != null && DataGridView.Rows != null && RowIndex >= 0)
                    return DataGridView.Rows[RowIndex].ReadOnly;
                return base.ReadOnly;
                
            }

            set
            {
                base.ReadOnly = value;
            }
        }


        [UsedImplicitly]
        public DataGridViewTreeViewCell()
        {
            absoluteChildrenSelectableOnly = true;
            frmTreeView = new XtraForm();
            frmTreeView.FormBorderStyle = FormBorderStyle.None;
            frmTreeView.StartPosition = FormStartPosition.Manual;
            frmTreeView.ShowInTaskbar = false;
           
            frmTreeView.BackColor = SystemColors.Control;
            pnlTree = new System.Windows.Forms.Panel
            {
                BorderStyle = BorderStyle.FixedSingle,
                BackColor = Color.White
            };

            tvTreeView = new TreeView {BorderStyle = BorderStyle.None};
            tvTreeView.DoubleClick += TreeViewNodeSelect;
            tvTreeView.Location = new Point(0, 0);
            tvTreeView.LostFocus += TreeViewLostFocus;

            pnlTree.Controls.Add(tvTreeView);
            frmTreeView.Controls.Add(pnlTree);

            tvTreeView.Dock = DockStyle.Fill;
            pnlTree.Dock = DockStyle.Fill;
            // AutoSize lets the form grow to fit its contents beyond the sizes set in
            // ToggleTreeView.
            frmTreeView.AutoSize = true;
           
        }

        protected override void Dispose(bool disposing)
        {
            // The form is a managed resource, so it is disposed only on the disposing path.
            if (disposing)
                frmTreeView.Dispose();
            base.Dispose(disposing);
        }

        private void TreeViewLostFocus(object sender, EventArgs args)
        {

            try
            {
                if (!ContentBounds.Contains(Cursor.Position))
                {
                    frmTreeView.Hide();
                }
            }
            catch (Exception e)
            {
                // Failures here are logged and not rethrown to the event source.
                Logger.ErrorException(e);
            }
        }

        private void TreeViewNodeSelect(object sender, EventArgs args)
        {
            try
            {
                if (absoluteChildrenSelectableOnly)
                {
                    // Double-clicking a node that has children does nothing, and the popup stays
                    // open.
                    if (tvTreeView.SelectedNode.Nodes.Count == 0)
                    {
                        // Both the node and its parent must carry CallReason tags. A top-level
                        // leaf has a null Parent, so the exception is caught and logged, and the
                        // cell value stays unchanged.
                        treeCallreason = new TreeCallReason((CallReason)tvTreeView.SelectedNode.Parent.Tag,
                            (CallReason)tvTreeView.SelectedNode.Tag);
                        // This writes to the grid's current cell, which is the cell whose click or
                        // Return key opened the popup.
                        DataGridView.CurrentCell.Value = treeCallreason;
                        ToggleTreeView();
                    }
                }
                else
                {
                    treeCallreason = new TreeCallReason((CallReason)tvTreeView.SelectedNode.Parent.Tag,
                        (CallReason)tvTreeView.SelectedNode.Tag);
                    DataGridView.CurrentCell.Value = treeCallreason;
                    ToggleTreeView();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex,
            ref DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter valueTypeConverter,
            System.ComponentModel.TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            // A non-null value must be a TreeCallReason, or the cast throws. For example, KnotName
            // "Sales" and LeafName "Refund" display as "Sales/Refund". A null value displays as
            // null.
            if (value != null) 
                 return ((TreeCallReason)value).KnotName + "/" + ((TreeCallReason)value).LeafName;
            return null;
        }

        private void ToggleTreeView()
        {
            // The popup opens only when it is hidden and the cell is editable. In every other
            // case, including a click on a read-only cell, the call hides it.
            if (!frmTreeView.Visible && !ReadOnly)
            {
                Rectangle rect = DataGridView.GetCellDisplayRectangle(
                    DataGridView.CurrentCell.ColumnIndex,
                    DataGridView.CurrentCell.RowIndex, false);

                
                // The cell's top-left corner is converted to screen coordinates and shifted down
                // by the cell height. For example, a cell at screen (100,200) with height 22 puts
                // the popup at (100,222).
                Point pt = new Point(rect.X, rect.Y);
                pt = DataGridView.PointToScreen(pt);
                frmTreeView.Location =
                    new Point(pt.X, pt.Y + DataGridView.CurrentCell.Size.Height);

                frmTreeView.Width = DataGridView.CurrentCell.Size.Width;
                frmTreeView.Height = tvTreeView.Height;

                tvTreeView.Width = DataGridView.CurrentCell.Size.Width;
                pnlTree.Width = DataGridView.CurrentCell.Size.Width;
                pnlTree.Height = tvTreeView.Height;

                // Clones are added because a TreeNode can belong to only one TreeView, and the
                // column's list is shared by all its cells.
                List<TreeNode> temp = new List<TreeNode>();
                DataGridViewTreeDropDownColumn x = (DataGridViewTreeDropDownColumn)OwningColumn;

                foreach (TreeNode node in x.TreeNodeCollection)
                {
                    temp.Add((TreeNode)node.Clone());
                }
                tvTreeView.Nodes.Clear();
                tvTreeView.Nodes.AddRange(temp.ToArray());
                
                // These handlers keep the form and panel heights in step with the tree view as
                // nodes expand or collapse.
                tvTreeView.AfterExpand += SizeChanged;
                tvTreeView.AfterCollapse += SizeChanged;

                // TopMost keeps the popup above the grid's own window.
                frmTreeView.TopMost = true;
                frmTreeView.Show();
                frmTreeView.BringToFront();
            }
            else
            {
                frmTreeView.Hide();
            }
        }

        private void SizeChanged(object sender, TreeViewEventArgs e)
        {
            frmTreeView.Height = tvTreeView.Height;
            pnlTree.Height = tvTreeView.Height;
        }

        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            ToggleTreeView();
        }

        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            // Only Return toggles the popup. Other keys return without reaching the base handler.
            if (e.KeyCode != Keys.Return) return;
            e.Handled = true;
            ToggleTreeView();
        }

        //this method adds the drop down arrow in the cell so the user knows he must use that

        protected override void Paint(System.Drawing.Graphics g,
            System.Drawing.Rectangle clipBounds, Rectangle cellBounds,
            int rowIndex, DataGridViewElementStates cellState,
            Object value, Object formattedValue,
            String errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {

            try
            {
                base.Paint(g, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle,
                    advancedBorderStyle, paintParts);
                // The 16-pixel combo button sits against the right edge. For example, a cell with
                // X=50 and Width=120 gets a button spanning x=154 to 170.
                if (!ReadOnly)
                    ControlPaint.DrawComboButton(g, (cellBounds.X + cellBounds.Width) - 16, cellBounds.Y, 16,
                        cellBounds.Height, ButtonState.Normal);

            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }


        }
    }
}
