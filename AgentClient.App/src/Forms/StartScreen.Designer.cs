using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace AgentClient.App.Forms
{
    public class StartScreen : SplashScreen
    {
        private MarqueeProgressBarControl marqueeProgressBarControl1;

        private LabelControl labelControl1;

        private LabelControl labelControl2;

        private PictureEdit pictureEdit2;


        private System.ComponentModel.IContainer components = null;
        public StartScreen()
        {
            InitializeComponent();
        }

        public AcdFormManager AcdFormManager { get; private set; }
        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        private void InitializeComponent()
        {
            marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(marqueeProgressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit2.Properties)).BeginInit();
            SuspendLayout();
            // 
            // marqueeProgressBarControl1
            // 
            marqueeProgressBarControl1.EditValue = 0;
            marqueeProgressBarControl1.Location = new Point(12, 254);
            marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            marqueeProgressBarControl1.Properties.EndColor = Color.Silver;
            marqueeProgressBarControl1.Properties.LookAndFeel.SkinName = "Office 2010 Silver";
            marqueeProgressBarControl1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            marqueeProgressBarControl1.Properties.StartColor = Color.Silver;
            marqueeProgressBarControl1.Size = new Size(404, 12);
            marqueeProgressBarControl1.TabIndex = 5;
            // 
            // labelControl1
            // 
            labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            labelControl1.Location = new Point(193, 272);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(50, 13);
            labelControl1.TabIndex = 6;
            labelControl1.Text = "Starting...";
            labelControl1.Visible = false;
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Font = new Font("Tahoma", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelControl2.Location = new Point(96, 215);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(253, 33);
            labelControl2.TabIndex = 7;
            labelControl2.Text = "Professional Client";
            // 
            // pictureEdit2
            // 
            pictureEdit2.EditValue = Properties.Resources.preloading;
            pictureEdit2.Location = new Point(1, 1);
            pictureEdit2.Name = "pictureEdit2";
            pictureEdit2.Properties.AllowFocused = false;
            pictureEdit2.Properties.Appearance.BackColor = Color.Transparent;
            pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictureEdit2.Properties.ShowMenu = false;
            pictureEdit2.Size = new Size(426, 180);
            pictureEdit2.TabIndex = 9;
            // 
            // StartScreen
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(428, 320);
            Controls.Add(pictureEdit2);
            Controls.Add(labelControl2);
            Controls.Add(labelControl1);
            Controls.Add(marqueeProgressBarControl1);
            Name = "StartScreen";
            Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(marqueeProgressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit2.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
