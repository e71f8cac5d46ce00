namespace AgentClient.App.ToolStrips
{
    partial class TimePickerToolstrip
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimePickerToolstrip));
            toolStripEx = new ToolStripEx();
            refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            toolStripDateRadioButtonToday = new Controls.ToolStripRadioButton();
            toolStripDateRadioButtonCurrentWeek = new Controls.ToolStripRadioButton();
            toolStripDateRadioButtonCurrentMonth = new Controls.ToolStripRadioButton();
            toolStripRadioButtonAll = new Controls.ToolStripRadioButton();
            toolStripDateRadioButtonTimeSpan = new Controls.ToolStripRadioButton();
            toolStripDateTimePickerStart = new Controls.ToolStripDateTimePicker();
            toolStripLabelUntil = new System.Windows.Forms.ToolStripLabel();
            toolStripDateTimePickerEnd = new Controls.ToolStripDateTimePicker();
            statusLabel = new System.Windows.Forms.ToolStripLabel();
            toolStripEx.SuspendLayout();
            SuspendLayout();
            // 
            // toolStripEx
            // 
            toolStripEx.BackgroundImage = Properties.Resources.ToolStripGlas01Back;
            resources.ApplyResources(toolStripEx, "toolStripEx");
            toolStripEx.ClickThrough = true;
            toolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { refreshToolStripButton, toolStripSeparator, toolStripDateRadioButtonToday, toolStripDateRadioButtonCurrentWeek, toolStripDateRadioButtonCurrentMonth, toolStripRadioButtonAll, toolStripDateRadioButtonTimeSpan, toolStripDateTimePickerStart, toolStripLabelUntil, toolStripDateTimePickerEnd, statusLabel });
            toolStripEx.Name = "toolStripEx";
            toolStripEx.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // refreshToolStripButton
            // 
            refreshToolStripButton.Image = Properties.Resources.refresh_24x24;
            resources.ApplyResources(refreshToolStripButton, "refreshToolStripButton");
            refreshToolStripButton.Name = "refreshToolStripButton";
            refreshToolStripButton.Click += RefreshToolStripButtonClick;
            // 
            // toolStripSeparator
            // 
            toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(toolStripSeparator, "toolStripSeparator");
            // 
            // toolStripDateRadioButtonToday
            // 
            toolStripDateRadioButtonToday.BackColor = System.Drawing.Color.Transparent;
            toolStripDateRadioButtonToday.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            toolStripDateRadioButtonToday.Checked = false;
            resources.ApplyResources(toolStripDateRadioButtonToday, "toolStripDateRadioButtonToday");
            toolStripDateRadioButtonToday.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            toolStripDateRadioButtonToday.Name = "toolStripDateRadioButtonToday";
            toolStripDateRadioButtonToday.RadioTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            toolStripDateRadioButtonToday.CheckedChanged += HandleRadioButtonCheckedChanged;
            // 
            // toolStripDateRadioButtonCurrentWeek
            // 
            toolStripDateRadioButtonCurrentWeek.BackColor = System.Drawing.Color.Transparent;
            toolStripDateRadioButtonCurrentWeek.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            toolStripDateRadioButtonCurrentWeek.Checked = false;
            resources.ApplyResources(toolStripDateRadioButtonCurrentWeek, "toolStripDateRadioButtonCurrentWeek");
            toolStripDateRadioButtonCurrentWeek.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            toolStripDateRadioButtonCurrentWeek.Name = "toolStripDateRadioButtonCurrentWeek";
            toolStripDateRadioButtonCurrentWeek.RadioTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            toolStripDateRadioButtonCurrentWeek.CheckedChanged += HandleRadioButtonCheckedChanged;
            // 
            // toolStripDateRadioButtonCurrentMonth
            // 
            toolStripDateRadioButtonCurrentMonth.BackColor = System.Drawing.Color.Transparent;
            toolStripDateRadioButtonCurrentMonth.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            toolStripDateRadioButtonCurrentMonth.Checked = false;
            resources.ApplyResources(toolStripDateRadioButtonCurrentMonth, "toolStripDateRadioButtonCurrentMonth");
            toolStripDateRadioButtonCurrentMonth.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            toolStripDateRadioButtonCurrentMonth.Name = "toolStripDateRadioButtonCurrentMonth";
            toolStripDateRadioButtonCurrentMonth.RadioTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            toolStripDateRadioButtonCurrentMonth.CheckedChanged += HandleRadioButtonCheckedChanged;
            // 
            // toolStripRadioButtonAll
            // 
            toolStripRadioButtonAll.BackColor = System.Drawing.Color.Transparent;
            toolStripRadioButtonAll.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            toolStripRadioButtonAll.Checked = false;
            resources.ApplyResources(toolStripRadioButtonAll, "toolStripRadioButtonAll");
            toolStripRadioButtonAll.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            toolStripRadioButtonAll.Name = "toolStripRadioButtonAll";
            toolStripRadioButtonAll.RadioTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            toolStripRadioButtonAll.CheckedChanged += HandleRadioButtonCheckedChanged;
            // 
            // toolStripDateRadioButtonTimeSpan
            // 
            toolStripDateRadioButtonTimeSpan.BackColor = System.Drawing.Color.Transparent;
            toolStripDateRadioButtonTimeSpan.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            toolStripDateRadioButtonTimeSpan.Checked = false;
            resources.ApplyResources(toolStripDateRadioButtonTimeSpan, "toolStripDateRadioButtonTimeSpan");
            toolStripDateRadioButtonTimeSpan.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            toolStripDateRadioButtonTimeSpan.Name = "toolStripDateRadioButtonTimeSpan";
            toolStripDateRadioButtonTimeSpan.RadioTextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            toolStripDateRadioButtonTimeSpan.CheckedChanged += HandleRadioButtonCheckedChanged;
            // 
            // toolStripDateTimePickerStart
            // 
            toolStripDateTimePickerStart.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(toolStripDateTimePickerStart, "toolStripDateTimePickerStart");
            toolStripDateTimePickerStart.Name = "toolStripDateTimePickerStart";
            toolStripDateTimePickerStart.Value = new System.DateTime(2011, 9, 26, 10, 30, 59, 399);
            toolStripDateTimePickerStart.ValueChanged += ToolStripDateTimePickerStartValueChanged;
            // 
            // toolStripLabelUntil
            // 
            toolStripLabelUntil.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(toolStripLabelUntil, "toolStripLabelUntil");
            toolStripLabelUntil.Name = "toolStripLabelUntil";
            // 
            // toolStripDateTimePickerEnd
            // 
            toolStripDateTimePickerEnd.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(toolStripDateTimePickerEnd, "toolStripDateTimePickerEnd");
            toolStripDateTimePickerEnd.Name = "toolStripDateTimePickerEnd";
            toolStripDateTimePickerEnd.Value = new System.DateTime(2011, 9, 26, 10, 33, 47, 724);
            toolStripDateTimePickerEnd.ValueChanged += ToolStripDateTimePickerEndValueChanged;
            // 
            // statusLabel
            // 
            statusLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            statusLabel.BackColor = System.Drawing.Color.Transparent;
            statusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(statusLabel, "statusLabel");
            statusLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            statusLabel.Name = "statusLabel";
            // 
            // TimePickerToolstrip
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(toolStripEx);
            Name = "TimePickerToolstrip";
            toolStripEx.ResumeLayout(false);
            toolStripEx.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private ToolStripEx toolStripEx;
        private System.Windows.Forms.ToolStripButton refreshToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private Controls.ToolStripRadioButton toolStripDateRadioButtonToday;
        private Controls.ToolStripRadioButton toolStripDateRadioButtonCurrentWeek;
        private Controls.ToolStripRadioButton toolStripDateRadioButtonCurrentMonth;
        private Controls.ToolStripRadioButton toolStripDateRadioButtonTimeSpan;
        private Controls.ToolStripDateTimePicker toolStripDateTimePickerStart;
        private System.Windows.Forms.ToolStripLabel toolStripLabelUntil;
        private Controls.ToolStripDateTimePicker toolStripDateTimePickerEnd;
        private Controls.ToolStripRadioButton toolStripRadioButtonAll;
        private System.Windows.Forms.ToolStripLabel statusLabel;
    }
}
