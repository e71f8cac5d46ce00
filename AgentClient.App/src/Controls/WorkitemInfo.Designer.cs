using System.Windows.Forms;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls
{
    public class WorkitemInfo : UserControl
    {
        private DevExpress.XtraTab.XtraTabPage tabPageInterim;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewHistory;
        private DevExpress.XtraGrid.GridControl gridControlHistory;
        private Core.Ums.EmsController emsController;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlExtraInfo;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageComments;
        private DevExpress.XtraGrid.GridControl gridControlNotice;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewNotice;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnText;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
        private DevExpress.XtraRichEdit.RichEditControl richEditNote;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageAuditTrail;
        private DevExpress.XtraGrid.GridControl gridControlAuditTrail;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAuditTrail;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTimestamp;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAction;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnInfo;


        public event System.EventHandler<Core.CustomEventArgs.BoolEventArgs> ToogleSize;

        private System.ComponentModel.IContainer components = null;


        public WorkitemInfo()
        {
            InitializeComponent();

            this.xtraTabPageComments.Text = Captions.Notizen;
            this.xtraTabPageAuditTrail.Text = Captions.Verlauf;

            this.gridColumnText.Caption = Captions.Nachricht;
            this.gridColumnDate.Caption = Captions.Date;

            this.gridColumnTimestamp.Caption = Captions.Date;
            this.gridColumnTimestamp.SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
            this.gridColumnAction.Caption = Captions.Vorgang;
            this.gridColumnInfo.Caption = Captions.Beschreibung;
            
            this.gridViewAuditTrail.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewAuditTrail.OptionsSelection.EnableAppearanceFocusedRow = true;
            this.gridViewAuditTrail.OptionsSelection.MultiSelect = true;
            this.gridViewAuditTrail.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewAuditTrail.OptionsBehavior.Editable = false;
            this.gridViewAuditTrail.OptionsView.ShowIndicator = false;
            this.gridViewAuditTrail.OptionsView.ShowGroupPanel = false;
            this.gridViewAuditTrail.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewAuditTrail.OptionsMenu.EnableFooterMenu = false;
            this.gridViewAuditTrail.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewAuditTrail.OptionsView.EnableAppearanceOddRow = true;

            RegisterEventHandler();
        }

        private void RegisterEventHandler()
        {
            try
            {
                DeregisterEventHandler();
                gridViewAuditTrail.PopupMenuShowing += HandlePopupMenuShowing;
               
            }
            catch (System.Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void DeregisterEventHandler()
        {
            try
            {
                gridViewAuditTrail.PopupMenuShowing -= HandlePopupMenuShowing;
            }
            catch (System.Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private static void HandlePopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs args)
        {
            try
            {
                Logger.Debug("#{0} {1}", 404,Logger.GetMyFullName());
                if (args.Menu is DevExpress.XtraGrid.Menu.GridViewColumnMenu menu)
                {
                    foreach (DevExpress.Utils.Menu.DXMenuItem submenuItem in menu.Items)
                    {
                        if (submenuItem == null) continue;
                        switch ((DevExpress.XtraGrid.Localization.GridStringId)submenuItem.Tag)
                        {
                            case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFit:
                            case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFitAllColumns:
                            case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnColumnCustomization:
                            case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnFilterEditor:
                            case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnSortAscending:
                            case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnSortDescending:
                                submenuItem.Visible = true;
                                break;
                            default:
                                submenuItem.Visible = false;
                                break;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        private void GridViewHistoryOnDoubleClick(object sender, System.EventArgs eventArgs)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view != null)
            {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(gridControlHistory.PointToClient(Control.MousePosition));
                try
                {
                    if (info.InDataRow)
                    {
                        HistoryRowClickCore(info.RowHandle);
                    }
                }
                catch (System.Exception e)
                {
                    Logger.ErrorException(e);
                }
            }
        }

        public void SetData(Core.Ums.EmsTransaction emsTransaction)
        {
            if (emsTransaction != null)
            {
                gridControlAuditTrail.DataSource = null;
                gridControlAuditTrail.DataSource = emsTransaction.AuditTrail;
                gridControlNotice.DataSource = emsTransaction.AllNotes;
            }
            else
            {
                gridControlNotice.DataSource = null;
                gridControlAuditTrail.DataSource = null;
            }
            gridViewAuditTrail.BestFitColumns();
            gridViewNotice.BestFitColumns();
            gridViewHistory?.BestFitColumns();
        }


        internal void HistoryAnzeige(System.Collections.Generic.List<Core.Acd.CallHistory.CallHistoryEntry> entries)
        {
            this.tabPageInterim = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlHistory = new DevExpress.XtraGrid.GridControl();
            this.gridViewHistory = new DevExpress.XtraGrid.Views.Grid.GridView(this.gridControlHistory);
            this.tabPageInterim.Controls.Add(this.gridControlHistory);
            this.xtraTabControlExtraInfo.TabPages.Add(this.tabPageInterim);
            this.tabPageInterim.Text = Captions.Zwischenbescheid;
            this.tabPageInterim.Dock = DockStyle.Fill;
            this.tabPageInterim.Focus();
            this.gridControlHistory.Dock = DockStyle.Fill;

            this.gridViewHistory.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewHistory.OptionsBehavior.Editable = false;
            this.gridViewHistory.OptionsView.RowAutoHeight = true;
            this.gridViewHistory.OptionsView.ShowIndicator = false;
            this.gridViewHistory.OptionsView.ShowGroupPanel = false;
            this.gridViewHistory.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewHistory.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewHistory.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewHistory.OptionsMenu.EnableFooterMenu = false;
            this.gridViewHistory.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewHistory.OptionsFilter.AllowFilterEditor = false;
            this.gridViewHistory.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewHistory.OptionsSelection.EnableAppearanceFocusedRow = true;
            this.gridViewHistory.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewHistory.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewHistory.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gridViewHistory.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewHistory.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 210);
            this.gridViewHistory.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 120);
            this.gridViewHistory.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(255, 255, 120);
            this.gridViewHistory.Appearance.SelectedRow.Options.UseBackColor = true;

            this.gridViewHistory.Columns.Clear();

            var gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                Caption = Captions.Date,
                FieldName = "StatusTime",
                MinWidth = 115,
                MaxWidth = 115,
                VisibleIndex = 1,
                SortOrder = DevExpress.Data.ColumnSortOrder.Ascending
            };

            gridColumn1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;

            var gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                Caption = Captions.Betreff,
                FieldName = "CallComment",
                VisibleIndex = 0
            };
            var gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                Caption = Captions.Leerzeichen,
                FieldName = "CallStatusImageInOut",
                MinWidth = 28,
                MaxWidth = 28,
                VisibleIndex = 2
            };
            var gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                Caption = Captions.Typ,
                FieldName = "CallStatusImage",
                MinWidth = 28,
                MaxWidth = 28,
                VisibleIndex = 3
            };


            this.gridViewHistory.Columns.Add(gridColumn1);
            this.gridViewHistory.Columns.Add(gridColumn2);
            this.gridViewHistory.Columns.Add(gridColumn11);
            this.gridViewHistory.Columns.Add(gridColumn12);
            this.gridViewHistory.DoubleClick += GridViewHistoryOnDoubleClick;
            this.gridViewHistory.PopupMenuShowing += GridViewOnPopupMenuShowing;
            this.gridControlHistory.MainView = gridViewHistory;

            this.gridControlHistory.DataSource = entries;
        }

        internal void Init(Core.Ums.EmsController emsController)
        {
            this.emsController = emsController;
        }

        internal void ResetNote()
        {
            this.richEditNote.Text = string.Empty;
        }

        internal void ClearInterim()
        {
            this.xtraTabControlExtraInfo.TabPages.Remove(tabPageInterim);
        }


        internal string GetNoteText()
        {
            return this.richEditNote.Text;
        }

        private void HistoryRowClickCore(int rowHandle)
        {
            var entry = this.gridViewHistory.GetRow(rowHandle) as Core.Acd.CallHistory.CallHistoryEntry;

            if (entry != null)
            {
                if (entry.CallStatus == Core.Enums.AcdCallStatus.Transfered || 
                    entry.CallStatus == Core.Enums.AcdCallStatus.BlindTransfer || 
                    entry.CallStatus == Core.Enums.AcdCallStatus.AssistedTransfer ||
                    entry.CallStatus == Core.Enums.AcdCallStatus.ConferencingTransfer ||
                    entry.CallStatus == Core.Enums.AcdCallStatus.Parked)
                {
                    emsController.ShowWorkitemFromHistoryEntry(entry);
                }
            }
        }

        private void GridViewOnPopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            if (e.Menu is DevExpress.XtraGrid.Menu.GridViewColumnMenu menu)
            {
                foreach (DevExpress.Utils.Menu.DXMenuItem submenuItem in menu.Items)
                {
                    if (submenuItem == null) continue;
                    switch ((DevExpress.XtraGrid.Localization.GridStringId)submenuItem.Tag)
                    {
                        case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFit:
                        case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFitAllColumns:
                        case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnColumnCustomization:
                        case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnClearSorting:
                        case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnFilterEditor:
                        case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnSortAscending:
                        case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnSortDescending:
                            submenuItem.Visible = true;
                            break;
                        default:
                            submenuItem.Visible = false;
                            break;
                    }
                }
            }
        }

        private void HandleExtraInfoClick(object sender, System.EventArgs e)
        {
            if (sender is DevExpress.XtraTab.XtraTabControl tabControl)
            {
                DevExpress.XtraTab.ViewInfo.XtraTabHitInfo hitInfo = tabControl.CalcHitInfo(tabControl.PointToClient(Cursor.Position));
                if (hitInfo.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader)
                {
                    if (hitInfo.Page == this.xtraTabPageAuditTrail || hitInfo.Page == this.tabPageInterim)
                    {
                        ToogleSize?.Invoke(this, new Core.CustomEventArgs.BoolEventArgs(true));
                    }
                }
            }
        }

        private void HandleExtraInfoDoubleClick(object sender, System.EventArgs e)
        {
            if (sender is DevExpress.XtraTab.XtraTabControl tabControl)
            {
                DevExpress.XtraTab.ViewInfo.XtraTabHitInfo hitInfo = tabControl.CalcHitInfo(tabControl.PointToClient(Cursor.Position));
                if (hitInfo.HitTest == DevExpress.XtraTab.ViewInfo.XtraTabHitTest.PageHeader)
                {
                    bool showTextareas = (this.Width > 20);
                    ToogleSize?.Invoke(this, new Core.CustomEventArgs.BoolEventArgs(!showTextareas));
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControlExtraInfo = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageComments = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlNotice = new DevExpress.XtraGrid.GridControl();
            this.gridViewNotice = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnText = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.richEditNote = new DevExpress.XtraRichEdit.RichEditControl();
            this.xtraTabPageAuditTrail = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlAuditTrail = new DevExpress.XtraGrid.GridControl();
            this.gridViewAuditTrail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnTimestamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlExtraInfo)).BeginInit();
            this.xtraTabControlExtraInfo.SuspendLayout();
            this.xtraTabPageComments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlNotice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewNotice)).BeginInit();
            this.xtraTabPageAuditTrail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAuditTrail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAuditTrail)).BeginInit();
            this.SuspendLayout();
            
            this.xtraTabControlExtraInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControlExtraInfo.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControlExtraInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControlExtraInfo.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.xtraTabControlExtraInfo.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControlExtraInfo.Name = "xtraTabControlExtraInfo";
            this.xtraTabControlExtraInfo.SelectedTabPage = this.xtraTabPageComments;
            this.xtraTabControlExtraInfo.Size = new System.Drawing.Size(150, 150);
            this.xtraTabControlExtraInfo.TabIndex = 6;
            this.xtraTabControlExtraInfo.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageComments,
            this.xtraTabPageAuditTrail});
            this.xtraTabControlExtraInfo.Click += new System.EventHandler(HandleExtraInfoClick);
            this.xtraTabControlExtraInfo.DoubleClick += new System.EventHandler(HandleExtraInfoDoubleClick);
            
            this.xtraTabPageComments.Controls.Add(this.gridControlNotice);
            this.xtraTabPageComments.Controls.Add(this.richEditNote);
            this.xtraTabPageComments.Name = "xtraTabPageComments";
            this.xtraTabPageComments.Size = new System.Drawing.Size(121, 144);
            this.xtraTabPageComments.Text = "Anmerkung";
            
            this.gridControlNotice.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControlNotice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlNotice.Location = new System.Drawing.Point(0, 0);
            this.gridControlNotice.MainView = this.gridViewNotice;
            this.gridControlNotice.Name = "gridControlNotice";
            this.gridControlNotice.Margin = new Padding(3, 3, 3, 0);
            this.gridControlNotice.Size = new System.Drawing.Size(121, 16);
            this.gridControlNotice.TabIndex = 2;
            this.gridControlNotice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewNotice});
            
            this.gridViewNotice.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(120)))));
            this.gridViewNotice.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewNotice.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
            this.gridViewNotice.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewNotice.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            this.gridViewNotice.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewNotice.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            this.gridViewNotice.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewNotice.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            this.gridViewNotice.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewNotice.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.gridViewNotice.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewNotice.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            this.gridViewNotice.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewNotice.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnText,
            this.gridColumnDate});
            this.gridViewNotice.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewNotice.GridControl = this.gridControlNotice;
            this.gridViewNotice.Name = "gridViewNotice";
            this.gridViewNotice.OptionsBehavior.Editable = false;
            this.gridViewNotice.OptionsMenu.EnableFooterMenu = false;
            this.gridViewNotice.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewNotice.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewNotice.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewNotice.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewNotice.OptionsView.ShowGroupPanel = false;
            this.gridViewNotice.OptionsView.ShowIndicator = false;
            
            this.gridColumnText.Caption = "Nachricht";
            this.gridColumnText.FieldName = "Text";
            this.gridColumnText.Name = "gridColumnText";
            this.gridColumnText.Visible = true;
            this.gridColumnText.VisibleIndex = 0;
            
            this.gridColumnDate.Caption = "Datum";
            this.gridColumnDate.FieldName = "CreateTime";
            this.gridColumnDate.Name = "gridColumnDate";
            this.gridColumnDate.Visible = true;
            this.gridColumnDate.VisibleIndex = 1;
            
            this.richEditNote.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.richEditNote.EnableToolTips = true;
            this.richEditNote.Location = new System.Drawing.Point(0, 16);
            this.richEditNote.Margin = new Padding(3, 0, 3, 3);
            this.richEditNote.Name = "richEditNote";
            this.richEditNote.Size = new System.Drawing.Size(121, 128);
            this.richEditNote.TabIndex = 1;
            
            this.xtraTabPageAuditTrail.Controls.Add(this.gridControlAuditTrail);
            this.xtraTabPageAuditTrail.Name = "xtraTabPageAuditTrail";
            this.xtraTabPageAuditTrail.Size = new System.Drawing.Size(121, 144);
            this.xtraTabPageAuditTrail.Text = "Verlauf";
            
            this.gridControlAuditTrail.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControlAuditTrail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlAuditTrail.Location = new System.Drawing.Point(0, 0);
            this.gridControlAuditTrail.MainView = this.gridViewAuditTrail;
            this.gridControlAuditTrail.Name = "gridControlAuditTrail";
            this.gridControlAuditTrail.Size = new System.Drawing.Size(121, 144);
            this.gridControlAuditTrail.TabIndex = 0;
            this.gridControlAuditTrail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAuditTrail});
            
            this.gridViewAuditTrail.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(120)))));
            this.gridViewAuditTrail.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewAuditTrail.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
            this.gridViewAuditTrail.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewAuditTrail.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            this.gridViewAuditTrail.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewAuditTrail.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            this.gridViewAuditTrail.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewAuditTrail.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            this.gridViewAuditTrail.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewAuditTrail.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.gridViewAuditTrail.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewAuditTrail.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(130)))));
            this.gridViewAuditTrail.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewAuditTrail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnTimestamp,
            this.gridColumnAction,
            this.gridColumnInfo});
            this.gridViewAuditTrail.GridControl = this.gridControlAuditTrail;
            this.gridViewAuditTrail.Name = "gridViewAuditTrail";
            this.gridViewAuditTrail.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewAuditTrail.OptionsView.EnableAppearanceOddRow = true;
            
            this.gridColumnTimestamp.Caption = "StartTime";
            this.gridColumnTimestamp.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            this.gridColumnTimestamp.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnTimestamp.FieldName = "StartTime";
            this.gridColumnTimestamp.Name = "gridColumnTimestamp";
            this.gridColumnTimestamp.Visible = true;
            this.gridColumnTimestamp.VisibleIndex = 0;
            
            this.gridColumnAction.Caption = "DisplayName";
            this.gridColumnAction.FieldName = "DisplayName";
            this.gridColumnAction.Name = "gridColumnAction";
            this.gridColumnAction.Visible = true;
            this.gridColumnAction.VisibleIndex = 1;
            
            this.gridColumnInfo.Caption = "Info";
            this.gridColumnInfo.FieldName = "Info";
            this.gridColumnInfo.Name = "gridColumnInfo";
            this.gridColumnInfo.Visible = true;
            this.gridColumnInfo.VisibleIndex = 2;
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Controls.Add(this.xtraTabControlExtraInfo);
            
            this.Name = "WorkitemInfo";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlExtraInfo)).EndInit();
            this.xtraTabControlExtraInfo.ResumeLayout(false);
            this.xtraTabPageComments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlNotice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewNotice)).EndInit();
            this.xtraTabPageAuditTrail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAuditTrail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAuditTrail)).EndInit();
            this.ResumeLayout(false);
        }       
        #endregion
    }
}
