using System;
using System.Windows.Forms;
using AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.Controls
{
    /// <summary>
    /// A one-column list of groups showing DataPropertyName of each item of DataSource; a click on
    /// a row reports the group bound to it.
    /// </summary>
    internal class GroupSelection : DataGridView
    {
        private readonly DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();

        internal new event EventHandler<GroupSelectionMouseEventArgs> CellMouseClick;

        internal GroupSelection()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            ReadOnly = true;
            RowHeadersVisible = false;
            ColumnHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            BorderStyle = BorderStyle.None;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Columns.Add(column);
        }

        internal string DataPropertyName
        {
            get { return column.DataPropertyName; }
            set { column.DataPropertyName = value; }
        }

        internal int Count => Rows.Count;

        internal int RowHeight => RowTemplate.Height;

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            if (e.RowIndex < 0) return;
            CellMouseClick?.Invoke(this, new GroupSelectionMouseEventArgs(Rows[e.RowIndex].DataBoundItem));
        }
    }
}
