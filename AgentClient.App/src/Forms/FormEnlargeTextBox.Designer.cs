using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.Properties;
using AgentClient.App.ToolStrips;

namespace AgentClient.App.Forms
{
    using Resources = AgentClient.App.Properties.Resources;

    partial class FormEnlargeTextBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEnlargeTextBox));
            this.largeTextBox = new RichTextBox();
            this.toolStripEx1 = new ToolStripEx();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStripEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // largeTextBox
            // 
            resources.ApplyResources(this.largeTextBox, "largeTextBox");
            this.largeTextBox.Name = "largeTextBox";
            this.largeTextBox.KeyDown += new KeyEventHandler(this.LargeTextBoxKeyDown);
            // 
            // toolStripEx1
            // 
            resources.ApplyResources(this.toolStripEx1, "toolStripEx1");
            this.toolStripEx1.BackgroundImage = Resources.ToolStripGlas01Back;
            this.toolStripEx1.ClickThrough = true;
            this.toolStripEx1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripEx1.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripButton1});
            this.toolStripEx1.Name = "toolStripEx1";
            // 
            // toolStripButton2
            // 
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Alignment = ToolStripItemAlignment.Right;
            this.toolStripButton2.Image = Resources.check_green_24x24;
            this.toolStripButton2.Margin = new Padding(0, 0, 0, 0);
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new EventHandler(this.ToolStripButtonOkClick);
            // 
            // toolStripButton1
            // 
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Alignment = ToolStripItemAlignment.Right;
            this.toolStripButton1.Image = Resources.delete_16x16;
            this.toolStripButton1.Margin = new Padding(0, 0, 0, 0);
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new EventHandler(this.ToolStripButtonCancelClick);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Settings.Default.FormBackColor;
            this.ControlBox = false;
            this.Controls.Add(this.largeTextBox);
            this.Controls.Add(this.toolStripEx1);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "FormEnlargeTextBox";
            this.ShowInTaskbar = false;
            this.toolStripEx1.ResumeLayout(false);
            this.toolStripEx1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private ToolStripEx toolStripEx1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton1;
        private RichTextBox largeTextBox;

    }
}
