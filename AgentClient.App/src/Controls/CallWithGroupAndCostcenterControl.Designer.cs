namespace AgentClient.App.Controls
{
    using CrossCutting;
    using AgentClient.Core.Acd.ConfigData;
    using AgentClient.App.ExtendedControls;
    using WeifenLuo.WinFormsUI.Docking;

    partial class CallWithGroupAndCostcenterControl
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                DeregisterEventHandler();
                if (quickDialView != null)
                {
                    quickDialView.Dispose();
                    quickDialView = null;
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallWithGroupAndCostcenterControl));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            labelGroup = new System.Windows.Forms.Label();
            labelKostenstelle = new System.Windows.Forms.Label();
            comboBoxGroup = new System.Windows.Forms.ComboBox();
            comboBoxCostCenter = new System.Windows.Forms.ComboBox();
            labelKurzwahlen = new System.Windows.Forms.Label();
            comboBoxTarget = new System.Windows.Forms.ComboBox();
            labelTrenner = new System.Windows.Forms.Label();
            buttonExCall = new AgentClient.App.ExtendedControls.ButtonEx();
            labelOperation = new System.Windows.Forms.Label();
            textBoxOperation = new System.Windows.Forms.TextBox();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(labelGroup, 0, 3);
            tableLayoutPanel1.Controls.Add(labelKostenstelle, 0, 4);
            tableLayoutPanel1.Controls.Add(comboBoxGroup, 1, 3);
            tableLayoutPanel1.Controls.Add(comboBoxCostCenter, 1, 4);
            tableLayoutPanel1.Controls.Add(labelKurzwahlen, 0, 1);
            tableLayoutPanel1.Controls.Add(comboBoxTarget, 1, 1);
            tableLayoutPanel1.Controls.Add(labelTrenner, 0, 2);
            tableLayoutPanel1.Controls.Add(buttonExCall, 1, 7);
            tableLayoutPanel1.Controls.Add(labelOperation, 0, 6);
            tableLayoutPanel1.Controls.Add(textBoxOperation, 1, 6);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelGroup
            // 
            resources.ApplyResources(labelGroup, "labelGroup");
            labelGroup.Name = "labelGroup";
            // 
            // labelKostenstelle
            // 
            resources.ApplyResources(labelKostenstelle, "labelKostenstelle");
            labelKostenstelle.Name = "labelKostenstelle";
            // 
            // comboBoxGroup
            // 
            resources.ApplyResources(comboBoxGroup, "comboBoxGroup");
            comboBoxGroup.FormattingEnabled = true;
            comboBoxGroup.Name = "comboBoxGroup";
            comboBoxGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // comboBoxCostCenter
            // 
            resources.ApplyResources(comboBoxCostCenter, "comboBoxCostCenter");
            comboBoxCostCenter.FormattingEnabled = true;
            comboBoxCostCenter.Name = "comboBoxCostCenter";
            comboBoxCostCenter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // labelKurzwahlen
            // 
            resources.ApplyResources(labelKurzwahlen, "labelKurzwahlen");
            labelKurzwahlen.Name = "labelKurzwahlen";
            // 
            // comboBoxTarget
            // 
            resources.ApplyResources(comboBoxTarget, "comboBoxTarget");
            comboBoxTarget.FormattingEnabled = true;
            comboBoxTarget.Name = "comboBoxTarget";
            comboBoxTarget.SelectedIndexChanged += new System.EventHandler(this.HandleComboBoxTargetSelectedIndexChanged);
            comboBoxTarget.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
            comboBoxTarget.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.HandleComboBoxTargetPreviewKeyDown);
            // 
            // labelTrenner
            // 
            resources.ApplyResources(labelTrenner, "labelTrenner");
            labelTrenner.BackColor = System.Drawing.Color.DimGray;
            tableLayoutPanel1.SetColumnSpan(labelTrenner, 2);
            labelTrenner.Name = "labelTrenner";
            // 
            // buttonExCall
            // 
            resources.ApplyResources(buttonExCall, "buttonExCall");
            buttonExCall.Name = "buttonExCall";
            buttonExCall.UseVisualStyleBackColor = false;
            buttonExCall.Click += new System.EventHandler(this.HandleButtonExCallClick);
            // 
            // labelOperation
            // 
            resources.ApplyResources(labelOperation, "labelOperation");
            labelOperation.Name = "labelOperation";
            // 
            // textBoxOperation
            // 
            resources.ApplyResources(textBoxOperation, "textBoxOperation");
            textBoxOperation.Name = "textBoxOperation";
            textBoxOperation.TextChanged += new System.EventHandler(this.HandleOperationTextChanged);
            // 
            // CallWithGroupAndCostcenterControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "CallWithGroupAndCostcenterControl";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelGroup;
        private System.Windows.Forms.Label labelKostenstelle;
        private System.Windows.Forms.ComboBox comboBoxGroup;
        private System.Windows.Forms.ComboBox comboBoxCostCenter;
        private System.Windows.Forms.Label labelKurzwahlen;
        private System.Windows.Forms.ComboBox comboBoxTarget;
        private System.Windows.Forms.Label labelTrenner;
        private ButtonEx buttonExCall;
        private System.Windows.Forms.Label labelOperation;
        private System.Windows.Forms.TextBox textBoxOperation;
    }
}
