using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AgentClient.App.Forms
{
    sealed partial class FormResultCodeWithAppointmentInfo
    {
        private DevExpress.XtraEditors.LabelControl labelImage;
        private RichTextBox textboxInfo;
        private AgentClient.App.ToolStrips.ToolStripEx toolStripEx;
        private System.Windows.Forms.ToolStripButton buttonOkAppointment;
        private System.Windows.Forms.ToolStripButton buttonDeleteAppointment;
        private System.Windows.Forms.ToolStripButton deleteResultCode;
        private System.Windows.Forms.ToolStripButton backToFormCall;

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

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResultCodeWithAppointmentInfo));
            this.labelImage = new DevExpress.XtraEditors.LabelControl();
            this.textboxInfo = new RichTextBox();
            this.toolStripEx = new AgentClient.App.ToolStrips.ToolStripEx();
            this.buttonOkAppointment = new System.Windows.Forms.ToolStripButton();
            this.buttonDeleteAppointment = new System.Windows.Forms.ToolStripButton();
            this.deleteResultCode = new System.Windows.Forms.ToolStripButton();
            this.backToFormCall = new System.Windows.Forms.ToolStripButton();
            this.toolStripEx.SuspendLayout();
            this.SuspendLayout();
            //
            // labelImage
            //
            this.labelImage.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelImage.Appearance.BackColor")));
            resources.ApplyResources(this.labelImage, "labelImage");
            this.labelImage.Name = "labelImage";
            //
            // textboxInfo
            //
            this.textboxInfo.BackColor = AgentClient.App.Properties.Settings.Default.FormBackColor;
            this.textboxInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textboxInfo, "textboxInfo");
            this.textboxInfo.ForeColor = System.Drawing.Color.Black;
            this.textboxInfo.Name = "textboxInfo";
            this.textboxInfo.TabStop = false;
            //
            // toolStripEx
            // 
            resources.ApplyResources(this.toolStripEx, "toolStripEx");
            this.toolStripEx.BackColor = System.Drawing.Color.Transparent;
            this.toolStripEx.BackgroundImage = global::AgentClient.App.Properties.Resources.ToolStripGlas01Back;
            this.toolStripEx.ClickThrough = true;
            this.toolStripEx.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonOkAppointment,
            this.buttonDeleteAppointment,
            this.deleteResultCode,
            this.backToFormCall});
            this.toolStripEx.Name = "toolStripEx";
            //
            // buttonOkAppointment
            //
            this.buttonOkAppointment.Alignment = ToolStripItemAlignment.Right;
            this.buttonOkAppointment.Image = global::AgentClient.App.Properties.Resources.check_green_24x24;
            resources.ApplyResources(this.buttonOkAppointment, "buttonOkAppointment");
            this.buttonOkAppointment.Margin = new System.Windows.Forms.Padding(0);
            this.buttonOkAppointment.Name = "buttonOkAppointment";
            this.buttonOkAppointment.Click += new System.EventHandler(this.ButtonOkAppointmentClick);
            //
            // buttonDeleteAppointment
            //
            this.buttonDeleteAppointment.Alignment = ToolStripItemAlignment.Right;
            this.buttonDeleteAppointment.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.buttonDeleteAppointment, "buttonDeleteAppointment");
            this.buttonDeleteAppointment.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonDeleteAppointment.Name = "buttonDeleteAppointment";
            this.buttonDeleteAppointment.Click += new System.EventHandler(this.ButtonDeleteAppointmentClick);
            //
            // deleteResultCode
            //
            this.deleteResultCode.Alignment = ToolStripItemAlignment.Right;
            this.deleteResultCode.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.deleteResultCode, "deleteResultCode");
            this.deleteResultCode.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.deleteResultCode.Name = "deleteResultCode";
            this.deleteResultCode.Click += new System.EventHandler(this.DeleteResultCodeClick);
            //
            // backToFormCall
            //
            this.backToFormCall.Alignment = ToolStripItemAlignment.Right;
            resources.ApplyResources(this.backToFormCall, "backToFormCall");
            this.backToFormCall.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.backToFormCall.Name = "backToFormCall";
            this.backToFormCall.Click += new System.EventHandler(this.BackToFormCallClick);
            //
            // FormResultCodeWithAppointmentInfo
            //
            this.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("FormResultCodeWithAppointmentInfo.Appearance.ForeColor")));
            this.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textboxInfo);
            this.Controls.Add(this.labelImage);
            this.Controls.Add(this.toolStripEx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormResultCodeWithAppointmentInfo";
            this.TopMost = true;
            this.toolStripEx.ResumeLayout(false);
            this.toolStripEx.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
