namespace AgentClient.App.Forms
{
    partial class FormStandingDataDetails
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
            this.SuspendLayout();
            // 
            // FormStandingDataDetails
            // 
            this.ClientSize = new System.Drawing.Size(620, 560);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Name = "FormStandingDataDetails";
            this.ResumeLayout(false);
        }

        #endregion

        private AgentClient.App.Controls.StandingDataDetailsControl detailsControl;
    }
}
