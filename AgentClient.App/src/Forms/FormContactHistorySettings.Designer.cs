namespace AgentClient.App.Forms
{
    partial class FormContactHistorySettings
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
            this.checkEditGroupInTimeline = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditGroupInTimelineExpand = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditLastContactExpand = new DevExpress.XtraEditors.CheckEdit();
            this.labelLastContactCount = new DevExpress.XtraEditors.LabelControl();
            this.spinEditLastContactCount = new DevExpress.XtraEditors.SpinEdit();
            this.popupControlContainer = new DevExpress.XtraBars.PopupControlContainer();
            this.SuspendLayout();
            // 
            // checkEditGroupInTimeline
            // 
            this.checkEditGroupInTimeline.Location = new System.Drawing.Point(6, 6);
            this.checkEditGroupInTimeline.Size = new System.Drawing.Size(328, 20);
            this.checkEditGroupInTimeline.Name = "checkEditGroupInTimeline";
            this.checkEditGroupInTimeline.TabIndex = 0;
            this.checkEditGroupInTimeline.CheckedChanged += new System.EventHandler(this.HandleGroupInTimelineChanged);
            // 
            // checkEditGroupInTimelineExpand
            // 
            this.checkEditGroupInTimelineExpand.Location = new System.Drawing.Point(6, 30);
            this.checkEditGroupInTimelineExpand.Size = new System.Drawing.Size(328, 20);
            this.checkEditGroupInTimelineExpand.Name = "checkEditGroupInTimelineExpand";
            this.checkEditGroupInTimelineExpand.TabIndex = 1;
            this.checkEditGroupInTimelineExpand.Enabled = false;
            this.checkEditGroupInTimelineExpand.CheckedChanged += new System.EventHandler(this.HandleGroupInTimelineExpandChanged);
            // 
            // checkEditLastContactExpand
            // 
            this.checkEditLastContactExpand.Location = new System.Drawing.Point(6, 54);
            this.checkEditLastContactExpand.Size = new System.Drawing.Size(328, 20);
            this.checkEditLastContactExpand.Name = "checkEditLastContactExpand";
            this.checkEditLastContactExpand.TabIndex = 2;
            this.checkEditLastContactExpand.CheckedChanged += new System.EventHandler(this.HandleLastContactExpandChanged);
            // 
            // labelLastContactCount
            // 
            this.labelLastContactCount.Location = new System.Drawing.Point(6, 82);
            this.labelLastContactCount.Size = new System.Drawing.Size(240, 16);
            this.labelLastContactCount.Name = "labelLastContactCount";
            // 
            // spinEditLastContactCount
            // 
            this.spinEditLastContactCount.Location = new System.Drawing.Point(252, 78);
            this.spinEditLastContactCount.Size = new System.Drawing.Size(82, 20);
            this.spinEditLastContactCount.Name = "spinEditLastContactCount";
            this.spinEditLastContactCount.TabIndex = 3;
            this.spinEditLastContactCount.Enabled = false;
            this.spinEditLastContactCount.Properties.MinValue = 0;
            this.spinEditLastContactCount.Properties.MaxValue = 100;
            this.spinEditLastContactCount.EditValueChanged += new System.EventHandler(this.HandleLastContactCountChanged);
            // 
            // popupControlContainer
            // 
            this.popupControlContainer.Location = new System.Drawing.Point(0, 0);
            this.popupControlContainer.Name = "popupControlContainer";
            this.popupControlContainer.TabIndex = 4;
            this.popupControlContainer.Controls.AddRange(new System.Windows.Forms.Control[] { this.checkEditGroupInTimeline, this.checkEditGroupInTimelineExpand, this.checkEditLastContactExpand, this.labelLastContactCount, this.spinEditLastContactCount });
            this.popupControlContainer.FormMinimumSize = new System.Drawing.Size(340, 110);
            this.popupControlContainer.Size = new System.Drawing.Size(340, 110);
            // 
            // FormContactHistorySettings
            // 
            this.ClientSize = new System.Drawing.Size(340, 110);
            this.Name = "FormContactHistorySettings";
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit checkEditGroupInTimeline;
        private DevExpress.XtraEditors.CheckEdit checkEditGroupInTimelineExpand;
        private DevExpress.XtraEditors.CheckEdit checkEditLastContactExpand;
        private DevExpress.XtraEditors.LabelControl labelLastContactCount;
        private DevExpress.XtraEditors.SpinEdit spinEditLastContactCount;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer;
    }
}
