namespace AgentClient.App.Forms
{
    partial class FormCallPreview
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCallPreview));

            this.hoverDataGridView = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnDialingState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnDialing = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnCompleteName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnCampaignName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.toolStripLabelPositionCaption = new DevExpress.XtraBars.BarStaticItem();
            this.toolStripLabelPosition = new DevExpress.XtraBars.BarStaticItem();
            this.toolStripLabel1 = new DevExpress.XtraBars.BarStaticItem();
            this.toolStripLabelToGo1Min = new DevExpress.XtraBars.BarStaticItem();
            this.toolStripLabelToGo5Min = new DevExpress.XtraBars.BarStaticItem();
            this.toolStripLabelToGo15Min = new DevExpress.XtraBars.BarStaticItem();
            this.toolStripLabelToGo30Min = new DevExpress.XtraBars.BarStaticItem();
            this.toolStripLabelToGo60Min = new DevExpress.XtraBars.BarStaticItem();
            this.toolStripLabelToGoSum = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();

            ((System.ComponentModel.ISupportInitialize)(this.hoverDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();

            // hoverDataGridView
            this.hoverDataGridView.Cursor = System.Windows.Forms.Cursors.Default;
            this.hoverDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hoverDataGridView.Location = new System.Drawing.Point(0, 26);
            this.hoverDataGridView.MainView = this.gridView;
            this.hoverDataGridView.Name = "hoverDataGridView";
            this.hoverDataGridView.Size = new System.Drawing.Size(776, 293);
            this.hoverDataGridView.TabIndex = 1;
            this.hoverDataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });

            // gridView
            gridView.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(120)))));
            gridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            gridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
            gridView.Appearance.EvenRow.Options.UseBackColor = true;
            gridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            gridView.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            gridView.Appearance.GroupRow.Options.UseBackColor = true;
            gridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            gridView.Appearance.OddRow.Options.UseBackColor = true;
            gridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.columnDialingState, this.columnDialing, this.columnCompleteName, this.columnCampaignName });
            this.gridView.GridControl = this.hoverDataGridView;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;

            // columnDialingState
            this.columnDialingState.Caption = "DisplayState";
            this.columnDialingState.FieldName = "DisplayState";
            this.columnDialingState.Name = "columnDialingState";
            this.columnDialingState.Visible = true;
            this.columnDialingState.VisibleIndex = 0;

            // columnDialing
            this.columnDialing.Caption = "DisplayTime";
            this.columnDialing.FieldName = "DisplayTime";
            this.columnDialing.Name = "columnDialing";
            this.columnDialing.Visible = true;
            this.columnDialing.VisibleIndex = 1;

            // columnCompleteName
            this.columnCompleteName.Caption = "CompleteName";
            this.columnCompleteName.FieldName = "CompleteName";
            this.columnCompleteName.Name = "columnCompleteName";
            this.columnCompleteName.Visible = true;
            this.columnCompleteName.VisibleIndex = 2;

            // columnCampaignName
            this.columnCampaignName.Caption = "campaignName";
            this.columnCampaignName.Name = "columnCampaignName";
            this.columnCampaignName.Visible = true;
            this.columnCampaignName.VisibleIndex = 3;

            // barManager
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar2 });
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.toolStripLabelPositionCaption,
                this.toolStripLabelPosition,
                this.toolStripLabel1,
                this.toolStripLabelToGo1Min,
                this.toolStripLabelToGo5Min,
                this.toolStripLabelToGo15Min,
                this.toolStripLabelToGo30Min,
                this.toolStripLabelToGo60Min,
                this.toolStripLabelToGoSum});
            this.barManager.MainMenu = this.bar2;
            this.barManager.MaxItemId = 9;

            // bar2
            this.bar2.BarName = "Hauptmenü";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.FloatLocation = new System.Drawing.Point(144, 147);
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.toolStripLabelPositionCaption),
                new DevExpress.XtraBars.LinkPersistInfo(this.toolStripLabelPosition),
                new DevExpress.XtraBars.LinkPersistInfo(this.toolStripLabel1, true),
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripLabelToGo1Min, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripLabelToGo5Min, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripLabelToGo15Min, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripLabelToGo30Min, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripLabelToGo60Min, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripLabelToGoSum, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Hauptmenü";

            // toolStripLabelPositionCaption
            this.toolStripLabelPositionCaption.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.toolStripLabelPositionCaption.Caption = "Position";
            this.toolStripLabelPositionCaption.Id = 0;
            this.toolStripLabelPositionCaption.LeftIndent = 5;
            this.toolStripLabelPositionCaption.Name = "toolStripLabelPositionCaption";
            this.toolStripLabelPositionCaption.RightIndent = 2;
            this.toolStripLabelPositionCaption.TextAlignment = System.Drawing.StringAlignment.Near;

            // toolStripLabelPosition
            this.toolStripLabelPosition.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.toolStripLabelPosition.Caption = " - ";
            this.toolStripLabelPosition.Id = 1;
            this.toolStripLabelPosition.LeftIndent = 2;
            this.toolStripLabelPosition.Name = "toolStripLabelPosition";
            this.toolStripLabelPosition.RightIndent = 2;
            this.toolStripLabelPosition.TextAlignment = System.Drawing.StringAlignment.Near;

            // toolStripLabel1
            this.toolStripLabel1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripLabel1.Caption = "ToGo-Datensätze";
            this.toolStripLabel1.Id = 2;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.RightIndent = 3;
            this.toolStripLabel1.TextAlignment = System.Drawing.StringAlignment.Near;

            // toolStripLabelToGo1Min
            this.toolStripLabelToGo1Min.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripLabelToGo1Min.Caption = " - ";
            this.toolStripLabelToGo1Min.Glyph = global::AgentClient.App.Properties.Resources.toGo_1Min_24x32;
            this.toolStripLabelToGo1Min.Id = 3;
            this.toolStripLabelToGo1Min.LargeGlyph = global::AgentClient.App.Properties.Resources.toGo_1Min_24x32;
            this.toolStripLabelToGo1Min.LeftIndent = 3;
            this.toolStripLabelToGo1Min.Name = "toolStripLabelToGo1Min";
            this.toolStripLabelToGo1Min.RightIndent = 3;
            this.toolStripLabelToGo1Min.TextAlignment = System.Drawing.StringAlignment.Near;

            // toolStripLabelToGo5Min
            this.toolStripLabelToGo5Min.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripLabelToGo5Min.Caption = " - ";
            this.toolStripLabelToGo5Min.Glyph = global::AgentClient.App.Properties.Resources.ToGo_5Min_24x32;
            this.toolStripLabelToGo5Min.Id = 4;
            this.toolStripLabelToGo5Min.LargeGlyph = global::AgentClient.App.Properties.Resources.ToGo_5Min_24x32;
            this.toolStripLabelToGo5Min.LeftIndent = 3;
            this.toolStripLabelToGo5Min.Name = "toolStripLabelToGo5Min";
            this.toolStripLabelToGo5Min.RightIndent = 3;
            this.toolStripLabelToGo5Min.TextAlignment = System.Drawing.StringAlignment.Near;

            // toolStripLabelToGo15Min
            this.toolStripLabelToGo15Min.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripLabelToGo15Min.Caption = " - ";
            this.toolStripLabelToGo15Min.Glyph = global::AgentClient.App.Properties.Resources.ToGo_15Min_24x32;
            this.toolStripLabelToGo15Min.Id = 5;
            this.toolStripLabelToGo15Min.LargeGlyph = global::AgentClient.App.Properties.Resources.ToGo_15Min_24x32;
            this.toolStripLabelToGo15Min.LeftIndent = 3;
            this.toolStripLabelToGo15Min.Name = "toolStripLabelToGo15Min";
            this.toolStripLabelToGo15Min.RightIndent = 3;
            this.toolStripLabelToGo15Min.TextAlignment = System.Drawing.StringAlignment.Near;

            // toolStripLabelToGo30Min
            this.toolStripLabelToGo30Min.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripLabelToGo30Min.Caption = " - ";
            this.toolStripLabelToGo30Min.Glyph = global::AgentClient.App.Properties.Resources.toGo_30Min_24x32;
            this.toolStripLabelToGo30Min.Id = 6;
            this.toolStripLabelToGo30Min.LargeGlyph = global::AgentClient.App.Properties.Resources.toGo_30Min_24x32;
            this.toolStripLabelToGo30Min.LeftIndent = 3;
            this.toolStripLabelToGo30Min.Name = "toolStripLabelToGo30Min";
            this.toolStripLabelToGo30Min.RightIndent = 3;
            this.toolStripLabelToGo30Min.TextAlignment = System.Drawing.StringAlignment.Near;

            // toolStripLabelToGo60Min
            this.toolStripLabelToGo60Min.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripLabelToGo60Min.Caption = " - ";
            this.toolStripLabelToGo60Min.Glyph = global::AgentClient.App.Properties.Resources.toGo_60Min_24x32;
            this.toolStripLabelToGo60Min.Id = 7;
            this.toolStripLabelToGo60Min.LargeGlyph = global::AgentClient.App.Properties.Resources.toGo_60Min_24x32;
            this.toolStripLabelToGo60Min.LeftIndent = 3;
            this.toolStripLabelToGo60Min.Name = "toolStripLabelToGo60Min";
            this.toolStripLabelToGo60Min.RightIndent = 3;
            this.toolStripLabelToGo60Min.TextAlignment = System.Drawing.StringAlignment.Near;

            // toolStripLabelToGoSum
            this.toolStripLabelToGoSum.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripLabelToGoSum.Caption = " - ";
            this.toolStripLabelToGoSum.Glyph = global::AgentClient.App.Properties.Resources.ToGo_All_24x16;
            this.toolStripLabelToGoSum.Id = 8;
            this.toolStripLabelToGoSum.LargeGlyph = global::AgentClient.App.Properties.Resources.ToGo_All_24x16;
            this.toolStripLabelToGoSum.LeftIndent = 3;
            this.toolStripLabelToGoSum.Name = "toolStripLabelToGoSum";
            this.toolStripLabelToGoSum.RightIndent = 5;
            this.toolStripLabelToGoSum.TextAlignment = System.Drawing.StringAlignment.Near;

            // barDockControlTop
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(776, 26);

            // barDockControlBottom
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 319);
            this.barDockControlBottom.Size = new System.Drawing.Size(776, 0);

            // barDockControlLeft
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 26);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 293);

            // barDockControlRight
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(776, 26);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 293);

            // FormCallPreview
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(350, 40);
            this.ClientSize = new System.Drawing.Size(776, 319);
            this.Controls.Add(this.hoverDataGridView);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormCallPreview";
            this.Text = "Anwahlvorschau";

            ((System.ComponentModel.ISupportInitialize)(this.hoverDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
        }

        // XtraGrid 
        private DevExpress.XtraGrid.GridControl hoverDataGridView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn columnDialingState;
        private DevExpress.XtraGrid.Columns.GridColumn columnDialing;
        private DevExpress.XtraGrid.Columns.GridColumn columnCompleteName;
        private DevExpress.XtraGrid.Columns.GridColumn columnCampaignName;

        // XtraBars
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarStaticItem toolStripLabelPositionCaption;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarStaticItem toolStripLabelPosition;
        private DevExpress.XtraBars.BarStaticItem toolStripLabel1;
        private DevExpress.XtraBars.BarStaticItem toolStripLabelToGo1Min;
        private DevExpress.XtraBars.BarStaticItem toolStripLabelToGo5Min;
        private DevExpress.XtraBars.BarStaticItem toolStripLabelToGo15Min;
        private DevExpress.XtraBars.BarStaticItem toolStripLabelToGo30Min;
        private DevExpress.XtraBars.BarStaticItem toolStripLabelToGo60Min;
        private DevExpress.XtraBars.BarStaticItem toolStripLabelToGoSum;

        #endregion
    }
}
