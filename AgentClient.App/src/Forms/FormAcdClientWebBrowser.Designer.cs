namespace AgentClient.App.Forms
{
    partial class FormAcdClientWebBrowser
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
            this.clientWebBrowserControl = new AgentClient.App.Controls.ClientWebBrowserControl();
            this.SuspendLayout();
            // 
            // clientWebBrowserControl
            // 
            this.clientWebBrowserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientWebBrowserControl.Name = "clientWebBrowserControl";
            this.clientWebBrowserControl.TabIndex = 0;
            // 
            // FormAcdClientWebBrowser
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.clientWebBrowserControl);
            this.DoubleBuffered = true;
            this.Name = "FormAcdClientWebBrowser";
            this.ResumeLayout(false);
        }

        #endregion

        private AgentClient.App.Controls.ClientWebBrowserControl clientWebBrowserControl;
    }
}
