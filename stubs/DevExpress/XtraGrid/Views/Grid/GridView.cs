// Stands in for DevExpress: the grid view, which lists its data rows in a DataGridView and raises the grid's events.
namespace DevExpress.XtraGrid.Views.Grid
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.EditForm.Helpers.Controls;
    using DevExpress.XtraGrid.Localization;
    using DevExpress.XtraGrid.Menu;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public class GridView : BaseView
    {
        private const int InvalidRowHandle = int.MinValue;

        private readonly List<object> rows = new List<object>();
        private readonly List<int> sourceIndexes = new List<int>();
        private IList list;
        private PropertyDescriptorCollection properties;
        private DataGridView grid;
        private int focusedRowHandle = InvalidRowHandle;
        private string findFilterText = string.Empty;
        private bool rebuilding;
        private Form editForm;

        public GridView()
        {
            this.Columns = new GridColumnCollection(this);
            this.ActiveFilter.Changed += (sender, e) => this.RefreshData();
            this.OptionsView.Changed += (sender, e) => this.ApplyOptions();
            this.OptionsBehavior.Changed += (sender, e) => this.ApplyOptions();
            this.OptionsSelection.Changed += (sender, e) => this.ApplyOptions();
        }

        public GridView(GridControl ownerGrid)
            : this()
        {
            this.GridControl = ownerGrid;
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event RowCellClickEventHandler RowCellClick;

        public event RowCellStyleEventHandler RowCellStyle;

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        public event CellValueChangedEventHandler CellValueChanging;

        public event CellValueChangedEventHandler CellValueChanged;

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public event RowEventHandler GroupRowExpanded;

        public event RowEventHandler GroupRowCollapsed;

        public event MasterRowGetLevelDefaultViewEventHandler MasterRowGetLevelDefaultView;

        public event EventHandler ShowCustomizationForm;

        public event EventHandler HideCustomizationForm;

        public event EditFormShowingEventHandler EditFormShowing;

        public event ShowingPopupEditFormEventHandler ShowingPopupEditForm;

        public event EventHandler SelectionChanged;

        public event EventHandler DoubleClick;

        public event MouseEventHandler MouseDown;

        public GridColumnCollection Columns { get; }

        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();

        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();

        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();

        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();

        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();

        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();

        public GridOptionsEditForm OptionsEditForm { get; } = new GridOptionsEditForm();

        public ViewFilter ActiveFilter { get; } = new ViewFilter();

        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public BorderStyles BorderStyle { get; set; }

        public int RowHeight { get; set; }

        public int ViewCaptionHeight { get; set; }

        public int ColumnPanelRowHeight { get; set; }

        public int GroupRowHeight { get; set; }

        public Form CustomizationForm { get; private set; }

        public string ActiveFilterString
        {
            get => this.ActiveFilter.NonColumnFilter;
            set => this.ActiveFilter.NonColumnFilter = value;
        }

        public string FindFilterText
        {
            get => this.findFilterText;
            set
            {
                this.findFilterText = value ?? string.Empty;
                this.RefreshData();
            }
        }

        public int RowCount => this.rows.Count;

        public int GroupCount
        {
            get => this.Columns.Count(column => column.GroupIndex >= 0);
            set { this.SortInfo.GroupCount = value; this.SortInfo.ApplyGrouping(); }
        }

        public GridState State => this.grid != null && this.grid.IsCurrentCellInEditMode ? GridState.Editing : GridState.Normal;

        public int SelectedRowsCount => this.GetSelectedRows().Length;

        internal int VisibleColumnCount => this.Columns.Count(column => column.Visible);

        public int FocusedRowHandle
        {
            get => this.focusedRowHandle;
            set
            {
                if (!this.IsValidRowHandle(value)) return;
                if (this.grid != null && this.grid.ColumnCount > 0)
                {
                    int column = this.grid.CurrentCell?.ColumnIndex ?? this.grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible).Index;
                    this.grid.CurrentCell = this.grid[column, value];
                }
                this.SetFocusedRow(value);
            }
        }

        public int TopRowIndex
        {
            get => this.grid == null || this.grid.RowCount == 0 ? 0 : Math.Max(0, this.grid.FirstDisplayedScrollingRowIndex);
            set
            {
                if (this.grid != null && value >= 0 && value < this.grid.RowCount) this.grid.FirstDisplayedScrollingRowIndex = value;
            }
        }

        public bool IsEditFormVisible => this.editForm != null && this.editForm.Visible;

        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < this.rows.Count;

        /// <summary>Rows are listed flat; grouping orders them by the grouped columns without group rows.</summary>
        public bool IsGroupRow(int rowHandle) => false;

        public object GetRow(int rowHandle) => this.IsValidRowHandle(rowHandle) ? this.rows[rowHandle] : null;

        public int GetDataSourceRowIndex(int rowHandle) => this.IsValidRowHandle(rowHandle) ? this.sourceIndexes[rowHandle] : -1;

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return this.IsValidRowHandle(rowHandle) ? this.GetValue(rowHandle, column) : null;
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return FormatValue(column, this.GetRowCellValue(rowHandle, column));
        }

        private void PushValue(int rowHandle, GridColumn column, object value)
        {
            PropertyDescriptor property = this.PropertyOf(column);
            bool bound = property != null && column.UnboundType == UnboundColumnType.Bound;
            if (!this.IsValidRowHandle(rowHandle) || bound && property.IsReadOnly) return;
            var args = new CellValueChangedEventArgs(rowHandle, column, value);
            this.CellValueChanging?.Invoke(this, args);
            if (bound) property.SetValue(this.rows[rowHandle], value);
            else this.CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, this.sourceIndexes[rowHandle], this.rows[rowHandle], false) { Value = value });
            this.CellValueChanged?.Invoke(this, args);
            this.grid?.InvalidateRow(rowHandle);
        }

        public int LocateByValue(string fieldName, object value)
        {
            for (int i = 0; i < this.rows.Count; i++)
            {
                if (Equals(this.GetValue(i, this.Columns[fieldName], fieldName), value)) return i;
            }
            return InvalidRowHandle;
        }

        public int[] GetSelectedRows()
        {
            if (this.grid == null) return this.IsValidRowHandle(this.focusedRowHandle) ? new[] { this.focusedRowHandle } : new int[0];
            return this.grid.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index).OrderBy(index => index).ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            if (this.grid != null && this.IsValidRowHandle(rowHandle)) this.grid.Rows[rowHandle].Selected = true;
        }

        public void SelectRows(int startRowHandle, int endRowHandle)
        {
            for (int i = Math.Min(startRowHandle, endRowHandle); i <= Math.Max(startRowHandle, endRowHandle); i++) this.SelectRow(i);
        }

        public void ClearSelection()
        {
            this.grid?.ClearSelection();
        }

        public void MakeRowVisible(int rowHandle)
        {
            if (this.grid == null || !this.IsValidRowHandle(rowHandle) || this.grid.Rows[rowHandle].Displayed) return;
            this.grid.FirstDisplayedScrollingRowIndex = rowHandle;
        }

        public void BestFitColumns()
        {
            this.grid?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        internal void BestFitColumn(GridColumn column)
        {
            DataGridViewColumn shown = this.ShownColumn(column);
            if (shown != null) this.grid.AutoResizeColumn(shown.Index, DataGridViewAutoSizeColumnMode.DisplayedCells);
        }

        private DataGridViewColumn ShownColumn(GridColumn column) => this.grid?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);

        public void BestFitColumns(bool fast)
        {
            this.BestFitColumns();
        }

        public void ClearGrouping()
        {
            foreach (GridColumn column in this.Columns) column.GroupIndex = -1;
        }

        public void ExpandAllGroups()
        {
        }

        public void ExpandGroupRow(int rowHandle)
        {
        }

        public void CollapseGroupRow(int rowHandle)
        {
        }

        public void SetGroupLevelExpanded(int groupLevel, bool expanded, bool recursive)
        {
        }

        /// <summary>Detail views are not built, so a master row has none to expand.</summary>
        public BaseView GetDetailView(int rowHandle, int relationIndex) => null;

        public void ExpandMasterRow(int rowHandle)
        {
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            var info = new GridHitInfo { View = this };
            if (this.grid == null) return info;
            DataGridView.HitTestInfo hit = this.grid.HitTest(point.X, point.Y);
            info.RowHandle = hit.RowIndex >= 0 ? hit.RowIndex : InvalidRowHandle;
            info.Column = hit.ColumnIndex >= 0 ? (GridColumn)this.grid.Columns[hit.ColumnIndex].Tag : null;
            info.HitTest = hit.Type == DataGridViewHitTestType.Cell ? GridHitTest.RowCell
                : hit.Type == DataGridViewHitTestType.ColumnHeader ? GridHitTest.Column : GridHitTest.None;
            return info;
        }

        public override void RefreshData()
        {
            this.LoadRows();
            this.ShowRows();
        }

        internal void LayoutChanged()
        {
            if (this.rebuilding) return;
            this.ShowColumns();
            this.RefreshData();
        }

        public void SaveLayoutToStream(Stream stream)
        {
            var writer = new StreamWriter(stream);
            foreach (GridColumn column in this.Columns)
            {
                writer.WriteLine(string.Join("\t", column.Name ?? column.FieldName, column.VisibleIndex, this.ShownColumn(column)?.Width ?? column.Width, (int)column.SortOrder, column.GroupIndex));
            }
            writer.Flush();
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            var reader = new StreamReader(stream);
            this.rebuilding = true;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] parts = line.Split('\t');
                GridColumn column = parts.Length == 5 ? this.Columns.FirstOrDefault(c => (c.Name ?? c.FieldName) == parts[0]) : null;
                if (column == null) continue;
                column.VisibleIndex = int.Parse(parts[1], CultureInfo.InvariantCulture);
                column.Width = int.Parse(parts[2], CultureInfo.InvariantCulture);
                column.SortOrder = (ColumnSortOrder)int.Parse(parts[3], CultureInfo.InvariantCulture);
                column.GroupIndex = int.Parse(parts[4], CultureInfo.InvariantCulture);
            }
            this.rebuilding = false;
            this.LayoutChanged();
        }

        public void HideCustomization()
        {
            if (this.CustomizationForm == null) return;
            this.CustomizationForm.Close();
            this.CustomizationForm = null;
            this.HideCustomizationForm?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows the column chooser: every column with a check box that shows or hides it.</summary>
        public void CloseEditForm()
        {
            this.editForm?.Close();
        }

        public void HideEditForm()
        {
            this.CloseEditForm();
        }

        /// <summary>Opens the focused row in a form that holds OptionsEditForm.CustomEditFormLayout.</summary>
        private void ShowEditForm()
        {
            var args = new EditFormShowingEventArgs(this.focusedRowHandle);
            this.EditFormShowing?.Invoke(this, args);
            Control layout = this.OptionsEditForm.CustomEditFormLayout;
            if (args.Cancel || layout == null) return;
            this.CloseEditForm();
            var container = new EditFormContainer(layout, this.OptionsEditForm.ShowUpdateCancelPanel != DefaultBoolean.False);
            var form = new Form { ClientSize = container.Size, StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false, FormBorderStyle = FormBorderStyle.SizableToolWindow };
            form.Controls.Add(container);
            form.FormClosed += (sender, e) =>
            {
                container.Controls.Remove(layout);
                this.editForm = null;
                this.grid?.Invalidate();
            };
            this.editForm = form;
            this.ShowingPopupEditForm?.Invoke(this, new ShowingPopupEditFormEventArgs(form));
            form.Show(this.grid?.FindForm());
        }

        internal void ShowColumnChooser()
        {
            this.HideCustomization();
            var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (GridColumn column in this.Columns) list.Items.Add(new ColumnItem(column), column.Visible);
            list.ItemCheck += (sender, e) => ((ColumnItem)list.Items[e.Index]).Column.Visible = e.NewValue == CheckState.Checked;
            this.CustomizationForm = new Form { Text = GridLocalizer.Active.GetLocalizedString(GridStringId.CustomizationCaption), FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Location = Cursor.Position, Size = new Size(200, 250) };
            this.CustomizationForm.Controls.Add(list);
            this.CustomizationForm.Show(this.grid?.FindForm());
            this.ShowCustomizationForm?.Invoke(this, EventArgs.Empty);
        }

        internal override void Attach(GridControl control)
        {
            this.grid = control.DataGrid;
            this.grid.CellValueNeeded += this.HandleCellValueNeeded;
            this.grid.CellValuePushed += this.HandleCellValuePushed;
            this.grid.CellFormatting += this.HandleCellFormatting;
            this.grid.CellPainting += this.HandleCellPainting;
            this.grid.CellMouseClick += this.HandleCellMouseClick;
            this.grid.CellDoubleClick += this.HandleCellDoubleClick;
            this.grid.ColumnHeaderMouseClick += this.HandleColumnHeaderMouseClick;
            this.grid.CurrentCellChanged += this.HandleCurrentCellChanged;
            this.grid.CurrentCellDirtyStateChanged += this.HandleCurrentCellDirtyStateChanged;
            this.grid.CellBeginEdit += this.HandleCellBeginEdit;
            this.grid.SelectionChanged += this.HandleSelectionChanged;
            this.grid.MouseDown += this.HandleMouseDown;
            this.grid.DoubleClick += this.HandleDoubleClick;
            this.ShowColumns();
        }

        internal override void Detach(GridControl control)
        {
            this.grid.CellValueNeeded -= this.HandleCellValueNeeded;
            this.grid.CellValuePushed -= this.HandleCellValuePushed;
            this.grid.CellFormatting -= this.HandleCellFormatting;
            this.grid.CellPainting -= this.HandleCellPainting;
            this.grid.CellMouseClick -= this.HandleCellMouseClick;
            this.grid.CellDoubleClick -= this.HandleCellDoubleClick;
            this.grid.ColumnHeaderMouseClick -= this.HandleColumnHeaderMouseClick;
            this.grid.CurrentCellChanged -= this.HandleCurrentCellChanged;
            this.grid.CurrentCellDirtyStateChanged -= this.HandleCurrentCellDirtyStateChanged;
            this.grid.CellBeginEdit -= this.HandleCellBeginEdit;
            this.grid.SelectionChanged -= this.HandleSelectionChanged;
            this.grid.MouseDown -= this.HandleMouseDown;
            this.grid.DoubleClick -= this.HandleDoubleClick;
            this.grid = null;
        }

        private static string FormatValue(GridColumn column, object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            if (column?.ColumnEdit is RepositoryItemLookUpEdit lookUp) return lookUp.GetDisplayText(value);
            string format = column?.DisplayFormat.FormatString;
            if (string.IsNullOrEmpty(format) || column.DisplayFormat.FormatType == FormatType.None) return Convert.ToString(value, CultureInfo.CurrentCulture);
            if (format.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, format, value);
            return value is IFormattable formattable ? formattable.ToString(format, CultureInfo.CurrentCulture) : value.ToString();
        }

        private PropertyDescriptor PropertyOf(GridColumn column) => this.PropertyOf(column.FieldName);

        private PropertyDescriptor PropertyOf(string fieldName)
        {
            return string.IsNullOrEmpty(fieldName) ? null : PathProperty.Find(this.properties, fieldName);
        }

        private object GetValue(int rowHandle, GridColumn column) => this.GetValue(rowHandle, column, column.FieldName);

        /// <summary>The row's value of the field; a column that no property backs gets it from CustomUnboundColumnData.</summary>
        private object GetValue(int rowHandle, GridColumn column, string fieldName)
        {
            PropertyDescriptor property = this.PropertyOf(fieldName);
            if (property != null && (column == null || column.UnboundType == UnboundColumnType.Bound)) return property.GetValue(this.rows[rowHandle]);
            if (column == null) return null;
            var args = new CustomColumnDataEventArgs(column, this.sourceIndexes[rowHandle], this.rows[rowHandle], true);
            this.CustomUnboundColumnData?.Invoke(this, args);
            return args.Value;
        }

        private void LoadRows()
        {
            object source = this.GridControl?.DataSource;
            this.list = source == null ? null : ListBindingHelper.GetList(source) as IList;
            this.properties = this.list == null ? null : ListBindingHelper.GetListItemProperties(this.list);
            this.rows.Clear();
            this.sourceIndexes.Clear();
            if (this.list == null) return;
            for (int i = 0; i < this.list.Count; i++)
            {
                this.rows.Add(this.list[i]);
                this.sourceIndexes.Add(i);
            }
            this.ApplyFilter();
            this.ApplySort();
        }

        private void ApplyFilter()
        {
            string find = this.findFilterText.Trim();
            for (int i = this.rows.Count - 1; i >= 0; i--)
            {
                int row = i;
                bool keep = this.ActiveFilter.Matches(field => this.GetValue(row, this.Columns[field], field))
                    && (find.Length == 0 || this.Columns.Where(column => column.Visible).Any(column => this.GetRowCellDisplayText(row, column).IndexOf(find, StringComparison.CurrentCultureIgnoreCase) >= 0));
                if (keep) continue;
                this.rows.RemoveAt(i);
                this.sourceIndexes.RemoveAt(i);
            }
        }

        private void ApplySort()
        {
            List<GridColumn> keys = this.Columns.Where(column => column.GroupIndex >= 0).OrderBy(column => column.GroupIndex)
                .Concat(this.Columns.Where(column => column.GroupIndex < 0 && column.SortOrder != ColumnSortOrder.None)).ToList();
            if (keys.Count == 0) return;
            var order = Enumerable.Range(0, this.rows.Count).ToList();
            order.Sort((a, b) =>
            {
                foreach (GridColumn column in keys)
                {
                    string field = string.IsNullOrEmpty(column.FieldNameSortGroup) ? column.FieldName : column.FieldNameSortGroup;
                    int result = Comparer.Default.Compare(this.GetValue(a, column, field), this.GetValue(b, column, field));
                    if (result != 0) return column.SortOrder == ColumnSortOrder.Descending ? -result : result;
                }
                return a.CompareTo(b);
            });
            List<object> sortedRows = order.Select(i => this.rows[i]).ToList();
            List<int> sortedIndexes = order.Select(i => this.sourceIndexes[i]).ToList();
            this.rows.Clear();
            this.rows.AddRange(sortedRows);
            this.sourceIndexes.Clear();
            this.sourceIndexes.AddRange(sortedIndexes);
        }

        private void ShowColumns()
        {
            if (this.grid == null) return;
            this.rebuilding = true;
            this.grid.RowCount = 0;
            this.grid.Columns.Clear();
            foreach (GridColumn column in this.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                Type type = this.PropertyOf(column)?.PropertyType;
                DataGridViewColumn gridColumn = type == typeof(bool) ? new DataGridViewCheckBoxColumn()
                    : typeof(Image).IsAssignableFrom(type ?? typeof(object)) ? (DataGridViewColumn)new DataGridViewImageColumn() : new DataGridViewTextBoxColumn();
                gridColumn.Tag = column;
                gridColumn.Name = column.Name;
                gridColumn.HeaderText = column.Caption;
                gridColumn.Width = Math.Max(column.MaxWidth > 0 ? Math.Min(column.Width, column.MaxWidth) : column.Width, column.MinWidth);
                gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
                gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                if (column.MaxWidth > 0) gridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                this.grid.Columns.Add(gridColumn);
                gridColumn.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending
                    : column.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
            }
            this.ApplyOptions();
            this.rebuilding = false;
        }

        /// <summary>Applies the view's options to the shown grid, as they are set, also after its columns were built.</summary>
        private void ApplyOptions()
        {
            if (this.grid == null) return;
            foreach (DataGridViewColumn gridColumn in this.grid.Columns)
            {
                var column = (GridColumn)gridColumn.Tag;
                gridColumn.ReadOnly = !this.OptionsBehavior.Editable || this.OptionsBehavior.EditingMode == GridEditingMode.EditForm
                    || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly;
            }
            this.grid.RowHeadersVisible = this.OptionsView.ShowIndicator;
            this.grid.ColumnHeadersVisible = this.OptionsView.ShowColumnHeaders;
            this.grid.MultiSelect = this.OptionsSelection.MultiSelect;
            this.grid.AutoSizeColumnsMode = this.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (this.RowHeight > 0) this.grid.RowTemplate.Height = this.RowHeight;
            this.grid.AutoSizeRowsMode = this.OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.DisplayedCells : DataGridViewAutoSizeRowsMode.None;
        }

        private void ShowRows()
        {
            if (this.grid == null) return;
            this.rebuilding = true;
            this.grid.RowCount = this.grid.ColumnCount == 0 ? 0 : this.rows.Count;
            this.grid.Invalidate();
            this.rebuilding = false;
            this.SetFocusedRow(this.grid.CurrentCell?.RowIndex ?? (this.rows.Count > 0 ? 0 : InvalidRowHandle));
        }

        private void SetFocusedRow(int rowHandle)
        {
            if (rowHandle == this.focusedRowHandle) return;
            int previous = this.focusedRowHandle;
            this.focusedRowHandle = rowHandle;
            this.FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, rowHandle));
        }

        private GridColumn ColumnAt(int columnIndex) => columnIndex >= 0 ? (GridColumn)this.grid.Columns[columnIndex].Tag : null;

        private void HandleCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (this.IsValidRowHandle(e.RowIndex)) e.Value = this.GetValue(e.RowIndex, this.ColumnAt(e.ColumnIndex));
        }

        private void HandleCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            this.PushValue(e.RowIndex, this.ColumnAt(e.ColumnIndex), e.Value);
        }

        private void HandleCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.grid.CurrentCell is DataGridViewCheckBoxCell) this.grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void HandleCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = this.ColumnAt(e.ColumnIndex);
            if (!this.IsValidRowHandle(e.RowIndex) || column == null) return;
            if (this.RowCellStyle != null)
            {
                var appearance = new AppearanceObject();
                this.RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, column, appearance));
                if (!appearance.BackColor.IsEmpty) e.CellStyle.BackColor = appearance.BackColor;
                if (!appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = appearance.ForeColor;
                if (appearance.Font != null) e.CellStyle.Font = appearance.Font;
            }
            if (!(this.grid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)) return;
            e.Value = this.CustomDraw(e.RowIndex, column, e.Value, out _).DisplayText;
            e.FormattingApplied = true;
        }

        /// <summary>The cell's editor (the column's, or the one CustomRowCellEdit gives the row) and what CustomDrawCell makes of the cell.</summary>
        private RowCellCustomDrawEventArgs CustomDraw(int rowHandle, GridColumn column, object value, out RepositoryItemButtonEdit buttonEdit)
        {
            var edit = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            this.CustomRowCellEdit?.Invoke(this, edit);
            buttonEdit = edit.RepositoryItem as RepositoryItemButtonEdit;
            var cell = new GridCellInfo(column, rowHandle) { ViewInfo = buttonEdit == null ? null : new DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo(buttonEdit) };
            var args = new RowCellCustomDrawEventArgs(rowHandle, column, value, FormatValue(column, value), cell);
            this.CustomDrawCell?.Invoke(this, args);
            return args;
        }

        /// <summary>An image value is drawn as the image; a button editor's cell gets its right buttons drawn at its right (over all of it when the text editor is hidden).</summary>
        private void HandleCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            GridColumn column = this.ColumnAt(e.ColumnIndex);
            if (!this.IsValidRowHandle(e.RowIndex) || column == null || !(this.grid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)) return;
            var cell = (GridCellInfo)this.CustomDraw(e.RowIndex, column, e.Value, out RepositoryItemButtonEdit buttonEdit).Cell;
            if (e.Value is Image image)
            {
                e.PaintBackground(e.ClipBounds, true);
                var size = new Size(Math.Min(image.Width, e.CellBounds.Width), Math.Min(image.Height, e.CellBounds.Height));
                e.Graphics.DrawImage(image, new Rectangle(e.CellBounds.X + (e.CellBounds.Width - size.Width) / 2, e.CellBounds.Y + (e.CellBounds.Height - size.Height) / 2, size.Width, size.Height));
            }
            else if (cell.ViewInfo is DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo buttons)
            {
                bool textShown = buttonEdit.TextEditStyle != TextEditStyles.HideTextEditor;
                e.Paint(e.ClipBounds, textShown ? DataGridViewPaintParts.All : DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
                var bounds = Rectangle.Inflate(e.CellBounds, -1, -1);
                foreach (EditorButton button in buttons.RightButtons.Select(info => info.Button))
                {
                    int width = textShown ? (string.IsNullOrEmpty(button.Caption) ? bounds.Height : TextRenderer.MeasureText(button.Caption, e.CellStyle.Font).Width + 8) : bounds.Width / buttons.RightButtons.Count;
                    var face = new Rectangle(bounds.Right - width, bounds.Y, width, bounds.Height);
                    ButtonRenderer.DrawButton(e.Graphics, face, button.Caption, e.CellStyle.Font, false, buttonEdit.Enabled && button.Enabled ? PushButtonState.Normal : PushButtonState.Disabled);
                    bounds.Width -= width;
                }
            }
            else if (e.FormattedValue is string text)
            {
                // The cell's text as it is: Mono's own cell drawing would take "&" for a mnemonic prefix.
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                string alignment = e.CellStyle.Alignment.ToString();
                TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis | (e.CellStyle.WrapMode == DataGridViewTriState.True ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine)
                    | (alignment.EndsWith("Right") ? TextFormatFlags.Right : alignment.EndsWith("Center") ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left)
                    | (alignment.StartsWith("Top") ? TextFormatFlags.Top : alignment.StartsWith("Bottom") ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter);
                bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
                TextRenderer.DrawText(e.Graphics, text, e.CellStyle.Font, Rectangle.Inflate(e.CellBounds, -2, -1), selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, flags);
            }
            else
            {
                return;
            }

            e.Handled = true;
        }

        private void HandleCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            this.CustomRowCellEdit?.Invoke(this, new CustomRowCellEditEventArgs(e.RowIndex, this.ColumnAt(e.ColumnIndex), this.ColumnAt(e.ColumnIndex).ColumnEdit));
            if (!(this.ColumnAt(e.ColumnIndex).ColumnEdit is RepositoryItemLookUpEdit lookUp)) return;
            e.Cancel = true;
            this.ShowLookUp(e.RowIndex, e.ColumnIndex, lookUp);
        }

        /// <summary>A look-up editor's cell drops down the rows of its DataSource under the cell; the picked row's ValueMember becomes the cell's value.</summary>
        private void ShowLookUp(int rowHandle, int columnIndex, RepositoryItemLookUpEdit lookUp)
        {
            var menu = new ContextMenuStrip();
            foreach (object row in lookUp.Rows)
            {
                object value = lookUp.GetRowValue(row, lookUp.ValueMember);
                menu.Items.Add(Convert.ToString(lookUp.GetRowValue(row, lookUp.DisplayMember)), null, (s, e) => this.PushValue(rowHandle, this.ColumnAt(columnIndex), value));
            }
            Rectangle cell = this.grid.GetCellDisplayRectangle(columnIndex, rowHandle, false);
            menu.Show(this.grid, new Point(cell.Left, cell.Bottom));
        }

        private void HandleCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn column = this.ColumnAt(e.ColumnIndex);
            Rectangle cell = this.grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            var location = new Point(cell.X + e.X, cell.Y + e.Y);
            this.RowCellClick?.Invoke(this, new RowCellClickEventArgs(new MouseEventArgs(e.Button, e.Clicks, location.X, location.Y, e.Delta), e.RowIndex, column, this.GetValue(e.RowIndex, column)));
            if (e.Button == MouseButtons.Right) this.ShowMenu(new GridViewMenu(this), GridMenuType.Row, location, column, e.RowIndex);
        }

        private void HandleCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.IsValidRowHandle(e.RowIndex) && this.OptionsBehavior.EditingMode == GridEditingMode.EditForm && this.OptionsEditForm.ShowOnDoubleClick != DefaultBoolean.False)
            {
                this.ShowEditForm();
            }
        }

        private void HandleColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn column = this.ColumnAt(e.ColumnIndex);
            if (e.Button == MouseButtons.Left && column.OptionsColumn.AllowSort != DefaultBoolean.False)
            {
                ColumnSortOrder order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                this.rebuilding = true;
                foreach (GridColumn other in this.Columns.Where(c => c.GroupIndex < 0)) other.SortOrder = ColumnSortOrder.None;
                this.rebuilding = false;
                column.SortOrder = order;
            }
            else if (e.Button == MouseButtons.Right && this.OptionsMenu.EnableColumnMenu)
            {
                Rectangle cell = this.grid.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
                this.ShowMenu(new GridViewColumnMenu(this, column), GridMenuType.Column, new Point(cell.X + e.X, cell.Y + e.Y), column, InvalidRowHandle);
            }
        }

        private void ShowMenu(GridViewMenu menu, GridMenuType menuType, Point location, GridColumn column, int rowHandle)
        {
            var hitInfo = new GridHitInfo { View = this, Column = column, RowHandle = rowHandle, HitTest = column == null ? GridHitTest.None : rowHandle == InvalidRowHandle ? GridHitTest.Column : GridHitTest.RowCell };
            var args = new PopupMenuShowingEventArgs(menu, menuType, hitInfo, location);
            this.PopupMenuShowing?.Invoke(this, args);
            if (args.Allow && menu.Items.Count > 0) menu.Show(location);
        }

        private void HandleCurrentCellChanged(object sender, EventArgs e)
        {
            if (!this.rebuilding && this.grid.CurrentCell != null) this.SetFocusedRow(this.grid.CurrentCell.RowIndex);
        }

        private void HandleSelectionChanged(object sender, EventArgs e)
        {
            if (!this.rebuilding) this.SelectionChanged?.Invoke(this, e);
        }

        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            this.MouseDown?.Invoke(this, e);
        }

        private void HandleDoubleClick(object sender, EventArgs e)
        {
            this.DoubleClick?.Invoke(this, e);
        }

        /// <summary>A FieldName with dots ("QueueSlotsCount.DisplayValue") is a property path from the row through its nested objects.</summary>
        private sealed class PathProperty : PropertyDescriptor
        {
            private readonly PropertyDescriptor outer;
            private readonly PropertyDescriptor inner;

            private PathProperty(string path, PropertyDescriptor outer, PropertyDescriptor inner) : base(path, null)
            {
                this.outer = outer;
                this.inner = inner;
            }

            public override Type ComponentType => this.outer.ComponentType;

            public override bool IsReadOnly => this.inner.IsReadOnly;

            public override Type PropertyType => this.inner.PropertyType;

            public static PropertyDescriptor Find(PropertyDescriptorCollection properties, string path)
            {
                PropertyDescriptor property = properties?.Find(path, false);
                int dot = path.IndexOf('.');
                if (property != null || dot < 0) return property;
                PropertyDescriptor outer = properties?.Find(path.Substring(0, dot), false);
                PropertyDescriptor inner = outer == null ? null : Find(TypeDescriptor.GetProperties(outer.PropertyType), path.Substring(dot + 1));
                return inner == null ? null : new PathProperty(path, outer, inner);
            }

            public override object GetValue(object component)
            {
                object owner = this.outer.GetValue(component);
                return owner == null ? null : this.inner.GetValue(owner);
            }

            public override void SetValue(object component, object value)
            {
                object owner = this.outer.GetValue(component);
                if (owner != null) this.inner.SetValue(owner, value);
            }

            public override bool CanResetValue(object component) => false;

            public override void ResetValue(object component)
            {
            }

            public override bool ShouldSerializeValue(object component) => false;
        }

        private sealed class ColumnItem
        {
            public ColumnItem(GridColumn column)
            {
                this.Column = column;
            }

            public GridColumn Column { get; }

            public override string ToString() => this.Column.CustomizationCaption ?? this.Column.Caption;
        }
    }
}
