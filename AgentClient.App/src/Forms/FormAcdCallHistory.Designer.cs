namespace AgentClient.App.Forms
{
    partial class FormAcdCallHistory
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
            this.acdCallHistoryControl = new AgentClient.App.Controls.AcdCallHistoryControl();
            this.SuspendLayout();
            // 
            // acdCallHistoryControl
            // 
            this.acdCallHistoryControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.acdCallHistoryControl.Name = "acdCallHistoryControl";
            this.acdCallHistoryControl.TabIndex = 0;
            // 
            // FormAcdCallHistory
            // 
            this.ClientSize = new System.Drawing.Size(800, 400);
            this.Controls.Add(this.acdCallHistoryControl);
            this.DoubleBuffered = true;
            this.Name = "FormAcdCallHistory";
            this.ResumeLayout(false);
        }

        #endregion

        private AgentClient.App.Controls.AcdCallHistoryControl acdCallHistoryControl;
    }
}
