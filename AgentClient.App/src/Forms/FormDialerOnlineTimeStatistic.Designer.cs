namespace AgentClient.App.Forms
{
    partial class FormDialerOnlineTimeStatistic
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.checkEditSinceLogin = new DevExpress.XtraEditors.CheckEdit();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.components = new System.ComponentModel.Container();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Name = "gridControl";
            this.gridControl.TabIndex = 0;
            this.gridControl.MainView = this.gridView;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
            // 
            // checkEditSinceLogin
            // 
            this.checkEditSinceLogin.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkEditSinceLogin.Name = "checkEditSinceLogin";
            this.checkEditSinceLogin.TabIndex = 1;
            this.checkEditSinceLogin.CheckedChanged += new System.EventHandler(this.HandleSinceLoginChanged);
            // 
            // gridView
            // 
            this.gridView.Name = "gridView";
            this.gridView.GridControl = this.gridControl;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.columnState, this.columnTime, this.columnPercent });
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // columnState
            // 
            this.columnState.Name = "columnState";
            this.columnState.FieldName = "DisplayStateValue";
            this.columnState.Visible = true;
            this.columnState.VisibleIndex = 0;
            // 
            // columnTime
            // 
            this.columnTime.Name = "columnTime";
            this.columnTime.FieldName = "Time";
            this.columnTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.columnTime.DisplayFormat.FormatString = "HH:mm:ss";
            this.columnTime.Visible = true;
            this.columnTime.VisibleIndex = 1;
            // 
            // columnPercent
            // 
            this.columnPercent.Name = "columnPercent";
            this.columnPercent.FieldName = "PercentValue";
            this.columnPercent.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.columnPercent.DisplayFormat.FormatString = "0.0";
            this.columnPercent.Visible = true;
            this.columnPercent.VisibleIndex = 2;
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 1000;
            this.timerRefresh.Tick += new System.EventHandler(this.HandleTimerTick);
            // 
            // FormDialerOnlineTimeStatistic
            // 
            this.ClientSize = new System.Drawing.Size(400, 260);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.checkEditSinceLogin);
            this.DoubleBuffered = true;
            this.Name = "FormDialerOnlineTimeStatistic";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraEditors.CheckEdit checkEditSinceLogin;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn columnState;
        private DevExpress.XtraGrid.Columns.GridColumn columnTime;
        private DevExpress.XtraGrid.Columns.GridColumn columnPercent;
        private System.Windows.Forms.Timer timerRefresh;
    }
}
