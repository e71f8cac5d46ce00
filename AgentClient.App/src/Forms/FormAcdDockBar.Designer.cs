namespace AgentClient.App.Forms
{
    partial class FormAcdDockBar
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
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.acdDockToolbarTelephony = new AgentClient.App.ToolStrips.AcdDockToolbarTelephony();
            this.acdDockToolbarFeatures = new AgentClient.App.ToolStrips.AcdDockToolbarFeatures();
            this.acdCallDisplayDock = new AgentClient.App.Controls.AcdCallDisplayDock();
            this.callDataDisplayDock = new AgentClient.App.Controls.CallDataDisplayDock();
            this.acdUmsDisplayDock = new AgentClient.App.Controls.AcdUmsDisplayDock();
            this.callsWaitingDisplayDock = new AgentClient.App.Controls.CallsWaitingDisplayDock();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.Controls.Add(this.acdDockToolbarTelephony);
            this.flowLayoutPanel.Controls.Add(this.acdDockToolbarFeatures);
            this.flowLayoutPanel.Controls.Add(this.acdCallDisplayDock);
            this.flowLayoutPanel.Controls.Add(this.callDataDisplayDock);
            this.flowLayoutPanel.Controls.Add(this.acdUmsDisplayDock);
            this.flowLayoutPanel.Controls.Add(this.callsWaitingDisplayDock);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // acdDockToolbarTelephony
            // 
            this.acdDockToolbarTelephony.Dock = System.Windows.Forms.DockStyle.None;
            this.acdDockToolbarTelephony.Name = "acdDockToolbarTelephony";
            // 
            // acdDockToolbarFeatures
            // 
            this.acdDockToolbarFeatures.Dock = System.Windows.Forms.DockStyle.None;
            this.acdDockToolbarFeatures.Name = "acdDockToolbarFeatures";
            // 
            // acdCallDisplayDock
            // 
            this.acdCallDisplayDock.Name = "acdCallDisplayDock";
            // 
            // callDataDisplayDock
            // 
            this.callDataDisplayDock.Name = "callDataDisplayDock";
            // 
            // acdUmsDisplayDock
            // 
            this.acdUmsDisplayDock.Name = "acdUmsDisplayDock";
            // 
            // callsWaitingDisplayDock
            // 
            this.callsWaitingDisplayDock.Name = "callsWaitingDisplayDock";
            // 
            // FormAcdDockBar
            // 
            this.ClientSize = new System.Drawing.Size(800, 40);
            this.Controls.Add(this.flowLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FormAcdDockBar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private AgentClient.App.ToolStrips.AcdDockToolbarTelephony acdDockToolbarTelephony;
        private AgentClient.App.ToolStrips.AcdDockToolbarFeatures acdDockToolbarFeatures;
        private AgentClient.App.Controls.AcdCallDisplayDock acdCallDisplayDock;
        private AgentClient.App.Controls.CallDataDisplayDock callDataDisplayDock;
        private AgentClient.App.Controls.AcdUmsDisplayDock acdUmsDisplayDock;
        private AgentClient.App.Controls.CallsWaitingDisplayDock callsWaitingDisplayDock;
    }
}
