namespace AgentClient.App.Controls
{
    using AgentClient.Core.Resources;
    partial class StandingDataControl
    {
        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandingDataControl));
            this.standingDataGridView = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnHistoryEntryColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnCustomerNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnPhoneNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnMailAddresses = new DevExpress.XtraGrid.Columns.GridColumn();
            this.statusStripForResize = new System.Windows.Forms.StatusStrip();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.newToolStripButton = new DevExpress.XtraBars.BarButtonItem();
            this.hitCountToolStripLabel = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.standingDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // standingDataGridView
            // 
            this.standingDataGridView.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.standingDataGridView, "standingDataGridView");
            this.standingDataGridView.MainView = this.gridView;
            this.standingDataGridView.Name = "standingDataGridView";
            this.standingDataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.ColumnFilterButton.BackColor")));
            this.gridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.EvenRow.BackColor")));
            this.gridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedRow.BackColor")));
            this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupRow.BackColor")));
            this.gridView.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HideSelectionRow.BackColor")));
            this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.OddRow.BackColor")));
            this.gridView.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.SelectedRow.BackColor")));
            this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnHistoryEntryColumn,
            this.columnCustomerNumber,
            this.columnName,
            this.columnCompany,
            this.columnAddress,
            this.columnPhoneNumber,
            this.columnMailAddresses});
            this.gridView.GridControl = this.standingDataGridView;
            this.gridView.Name = "gridView";
            this.gridView.OptionsEditForm.ShowUpdateCancelPanel = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            this.gridView.ShowingPopupEditForm += new DevExpress.XtraGrid.Views.Grid.ShowingPopupEditFormEventHandler(this.gridView_ShowingPopupEditForm);
            // 
            // columnHistoryEntryColumn
            // 
            resources.ApplyResources(this.columnHistoryEntryColumn, "columnHistoryEntryColumn");
            this.columnHistoryEntryColumn.FieldName = "PersonalRecordImage";
            this.columnHistoryEntryColumn.Name = "columnHistoryEntryColumn";
            // 
            // columnCustomerNumber
            // 
            resources.ApplyResources(this.columnCustomerNumber, "columnCustomerNumber");
            this.columnCustomerNumber.FieldName = "CustomerNumber";
            this.columnCustomerNumber.Name = "columnCustomerNumber";
            // 
            // columnName
            // 
            resources.ApplyResources(this.columnName, "columnName");
            this.columnName.FieldName = "NameString";
            this.columnName.Name = "columnName";
            // 
            // columnCompany
            // 
            resources.ApplyResources(this.columnCompany, "columnCompany");
            this.columnCompany.FieldName = "CompanyName";
            this.columnCompany.Name = "columnCompany";
            // 
            // columnAddress
            // 
            resources.ApplyResources(this.columnAddress, "columnAddress");
            this.columnAddress.FieldName = "AddressString";
            this.columnAddress.Name = "columnAddress";
            // 
            // columnPhoneNumber
            // 
            resources.ApplyResources(this.columnPhoneNumber, "columnPhoneNumber");
            this.columnPhoneNumber.FieldName = "JoinedPhoneNumbers";
            this.columnPhoneNumber.Name = "columnPhoneNumber";
            // 
            // columnMailAddresses
            // 
            resources.ApplyResources(this.columnMailAddresses, "columnMailAddresses");
            this.columnMailAddresses.FieldName = "JoinedMailAddresses";
            this.columnMailAddresses.Name = "columnMailAddresses";
            // 
            // statusStripForResize
            // 
            resources.ApplyResources(this.statusStripForResize, "statusStripForResize");
            this.statusStripForResize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(217)))), ((int)(((byte)(222)))));
            this.statusStripForResize.Name = "statusStripForResize";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.hitCountToolStripLabel,
            this.newToolStripButton});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 2;
            // 
            // bar2
            // 
            this.bar2.BarName = "Hauptmenü";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.newToolStripButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.hitCountToolStripLabel)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // newToolStripButton
            // 
            this.newToolStripButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.newToolStripButton, "newToolStripButton");
            this.newToolStripButton.Glyph = ((System.Drawing.Image)(resources.GetObject("newToolStripButton.Glyph")));
            this.newToolStripButton.Id = 1;
            this.newToolStripButton.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("newToolStripButton.LargeGlyph")));
            this.newToolStripButton.Name = "newToolStripButton";
            this.newToolStripButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleNewToolStripButtonClick);
            // 
            // hitCountToolStripLabel
            // 
            this.hitCountToolStripLabel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.hitCountToolStripLabel.Id = 0;
            this.hitCountToolStripLabel.Name = "hitCountToolStripLabel";
            this.hitCountToolStripLabel.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // StandingDataControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.standingDataGridView);
            this.Controls.Add(this.statusStripForResize);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "StandingDataControl";
            ((System.ComponentModel.ISupportInitialize)(this.standingDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl standingDataGridView;
        private System.Windows.Forms.StatusStrip statusStripForResize;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn columnHistoryEntryColumn;
        private DevExpress.XtraGrid.Columns.GridColumn columnCustomerNumber;
        private DevExpress.XtraGrid.Columns.GridColumn columnName;
        private DevExpress.XtraGrid.Columns.GridColumn columnCompany;
        private DevExpress.XtraGrid.Columns.GridColumn columnAddress;
        private DevExpress.XtraGrid.Columns.GridColumn columnPhoneNumber;
        private DevExpress.XtraGrid.Columns.GridColumn columnMailAddresses;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem newToolStripButton;
        private DevExpress.XtraBars.BarStaticItem hitCountToolStripLabel;
    }
}
