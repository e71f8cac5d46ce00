namespace AgentClient.App.Controls
{
    partial class SupervisorToolstripStatusDisplay
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupervisorToolstripStatusDisplay));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.LabelInfoAudioConnection = new DevExpress.XtraEditors.LabelControl();
            this.LabelInfoAgentConnection = new DevExpress.XtraEditors.LabelControl();
            this.LabelInfoVideoConnection = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.signalLightInfoAudioConnection = new AgentClient.App.SignalLight();
            this.signalLightInfoAgentConnection = new AgentClient.App.SignalLight();
            this.signalLightInfoC2CConnection = new AgentClient.App.SignalLight();
            this.signalLightInfoVideoConnection = new AgentClient.App.SignalLight();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.label3, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.signalLightInfoAudioConnection, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.signalLightInfoAgentConnection, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.signalLightInfoC2CConnection, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.LabelInfoAudioConnection, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.LabelInfoAgentConnection, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.LabelInfoVideoConnection, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.signalLightInfoVideoConnection, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // LabelInfoAudioConnection
            // 
            resources.ApplyResources(this.LabelInfoAudioConnection, "LabelInfoAudioConnection");
            this.LabelInfoAudioConnection.Name = "LabelInfoAudioConnection";
            // 
            // LabelInfoAgentConnection
            // 
            resources.ApplyResources(this.LabelInfoAgentConnection, "LabelInfoAgentConnection");
            this.LabelInfoAgentConnection.Name = "LabelInfoAgentConnection";
            // 
            // LabelInfoVideoConnection
            // 
            resources.ApplyResources(this.LabelInfoVideoConnection, "LabelInfoVideoConnection");
            this.LabelInfoVideoConnection.Name = "LabelInfoVideoConnection";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Appearance.Image = global::AgentClient.App.Properties.Resources.user_25x25;
            this.label4.Name = "label4";
            this.tableLayoutPanel1.SetRowSpan(this.label4, 2);
            // 
            // signalLightInfoAudioConnection
            // 
            resources.ApplyResources(this.signalLightInfoAudioConnection, "signalLightInfoAudioConnection");
            this.signalLightInfoAudioConnection.BackColor = System.Drawing.Color.Transparent;
            this.signalLightInfoAudioConnection.Blinking = false;
            this.signalLightInfoAudioConnection.BlinkingInterval = 1000;
            this.signalLightInfoAudioConnection.LightColor = AgentClient.App.SignalLightColor.Grey;
            this.signalLightInfoAudioConnection.LightStyle = AgentClient.App.SignalLightStyle.Embedded14;
            this.signalLightInfoAudioConnection.Name = "signalLightInfoAudioConnection";
            this.signalLightInfoAudioConnection.ToolTipText = "Status des Gesprächsmonitorings zwischen User und Kunde";
            // 
            // signalLightInfoAgentConnection
            // 
            resources.ApplyResources(this.signalLightInfoAgentConnection, "signalLightInfoAgentConnection");
            this.signalLightInfoAgentConnection.BackColor = System.Drawing.Color.Transparent;
            this.signalLightInfoAgentConnection.Blinking = false;
            this.signalLightInfoAgentConnection.BlinkingInterval = 1000;
            this.signalLightInfoAgentConnection.LightColor = AgentClient.App.SignalLightColor.Grey;
            this.signalLightInfoAgentConnection.LightStyle = AgentClient.App.SignalLightStyle.Embedded14;
            this.signalLightInfoAgentConnection.Name = "signalLightInfoAgentConnection";
            this.signalLightInfoAgentConnection.ToolTipText = "Status des Gesprächs zwischen Coach und Agent";
            // 
            // signalLightInfoC2CConnection
            // 
            resources.ApplyResources(this.signalLightInfoC2CConnection, "signalLightInfoC2CConnection");
            this.signalLightInfoC2CConnection.BackColor = System.Drawing.Color.Transparent;
            this.signalLightInfoC2CConnection.Blinking = false;
            this.signalLightInfoC2CConnection.BlinkingInterval = 1000;
            this.signalLightInfoC2CConnection.LightColor = AgentClient.App.SignalLightColor.Grey;
            this.signalLightInfoC2CConnection.LightStyle = AgentClient.App.SignalLightStyle.Embedded14;
            this.signalLightInfoC2CConnection.Name = "signalLightInfoC2CConnection";
            this.signalLightInfoC2CConnection.ToolTipText = "Status des allgemeinen Verbindungsaufbaus zum User";
            // 
            // signalLightInfoVideoConnection
            // 
            resources.ApplyResources(this.signalLightInfoVideoConnection, "signalLightInfoVideoConnection");
            this.signalLightInfoVideoConnection.BackColor = System.Drawing.Color.Transparent;
            this.signalLightInfoVideoConnection.Blinking = false;
            this.signalLightInfoVideoConnection.BlinkingInterval = 1000;
            this.signalLightInfoVideoConnection.LightColor = AgentClient.App.SignalLightColor.Grey;
            this.signalLightInfoVideoConnection.LightStyle = AgentClient.App.SignalLightStyle.Embedded14;
            this.signalLightInfoVideoConnection.Name = "signalLightInfoVideoConnection";
            this.signalLightInfoVideoConnection.ToolTipText = "Status des Videomonitorings";
            // 
            // SupervisorToolstripStatusDisplay
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximumSize = new System.Drawing.Size(0, 50);
            this.MinimumSize = new System.Drawing.Size(220, 50);
            this.Name = "SupervisorToolstripStatusDisplay";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public DevExpress.XtraEditors.LabelControl LabelInfoAudioConnection;
        public DevExpress.XtraEditors.LabelControl LabelInfoAgentConnection;
        public SignalLight signalLightInfoAudioConnection;
        public SignalLight signalLightInfoVideoConnection;
        public SignalLight signalLightInfoAgentConnection;
        public SignalLight signalLightInfoC2CConnection;
        public DevExpress.XtraEditors.LabelControl LabelInfoVideoConnection;
        public DevExpress.XtraEditors.LabelControl label3;
        public DevExpress.XtraEditors.LabelControl label2;
        public DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label4;
    }
}
