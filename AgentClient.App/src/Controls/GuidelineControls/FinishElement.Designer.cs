using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace AgentClient.App.Controls.GuidelineControls
{
    partial class FinishElement
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private static readonly Color warningColor = Color.FromArgb ( 255, 192, 192 );

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose ( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose ();
            }
            base.Dispose ( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            ComponentResourceManager resources = new ComponentResourceManager ( typeof ( FinishElement ) );
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel ();
            this.tableLayoutPanelFlag = new System.Windows.Forms.TableLayoutPanel ();
            this.labelState = new DevExpress.XtraEditors.LabelControl ();
            this.labelWarning = new DevExpress.XtraEditors.LabelControl ();
            this.tableLayoutPanelMain.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add ( new System.Windows.Forms.ColumnStyle ( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutPanelMain.Controls.Add ( this.tableLayoutPanelFlag, 0, 1 );
            this.tableLayoutPanelMain.Controls.Add ( this.labelState, 0, 2 );
            this.tableLayoutPanelMain.Controls.Add ( this.labelWarning, 0, 3 );
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Font = new System.Drawing.Font ( "Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.tableLayoutPanelMain.Location = new System.Drawing.Point ( 10, 10 );
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 5;
            this.tableLayoutPanelMain.RowStyles.Add ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Percent, 5F ) );
            this.tableLayoutPanelMain.RowStyles.Add ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Percent, 55F ) );
            this.tableLayoutPanelMain.RowStyles.Add ( new System.Windows.Forms.RowStyle () );
            this.tableLayoutPanelMain.RowStyles.Add ( new System.Windows.Forms.RowStyle () );
            this.tableLayoutPanelMain.RowStyles.Add ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Percent, 40F ) );
            this.tableLayoutPanelMain.Size = new System.Drawing.Size ( 246, 258 );
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // tableLayoutPanelFlag
            // 
            this.tableLayoutPanelFlag.BackgroundImage = ( (System.Drawing.Image) ( resources.GetObject ( "tableLayoutPanelFlag.BackgroundImage" ) ) );
            this.tableLayoutPanelFlag.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tableLayoutPanelFlag.ColumnCount = 3;
            this.tableLayoutPanelFlag.ColumnStyles.Add ( new System.Windows.Forms.ColumnStyle ( System.Windows.Forms.SizeType.Percent, 25F ) );
            this.tableLayoutPanelFlag.ColumnStyles.Add ( new System.Windows.Forms.ColumnStyle ( System.Windows.Forms.SizeType.Percent, 50F ) );
            this.tableLayoutPanelFlag.ColumnStyles.Add ( new System.Windows.Forms.ColumnStyle ( System.Windows.Forms.SizeType.Percent, 25F ) );
            this.tableLayoutPanelFlag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelFlag.Location = new System.Drawing.Point ( 3, 13 );
            this.tableLayoutPanelFlag.Name = "tableLayoutPanelFlag";
            this.tableLayoutPanelFlag.RowCount = 1;
            this.tableLayoutPanelFlag.RowStyles.Add ( new System.Windows.Forms.RowStyle () );
            this.tableLayoutPanelFlag.Size = new System.Drawing.Size ( 240, 109 );
            this.tableLayoutPanelFlag.TabIndex = 2;
            // 
            // labelState
            // 
            this.labelState.BackColor = System.Drawing.Color.Transparent;
            this.labelState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelState.Location = new System.Drawing.Point ( 3, 125 );
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size ( 240, 35 );
            this.labelState.TabIndex = 3;
            this.labelState.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            // 
            // labelWarning
            // 
            this.labelWarning.AutoSize = true;
            this.labelWarning.BackColor = System.Drawing.Color.Transparent;
            this.labelWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelWarning.Font = new System.Drawing.Font ( "Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.labelWarning.Location = new System.Drawing.Point ( 3, 160 );
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size ( 240, 13 );
            this.labelWarning.TabIndex = 4;
            this.labelWarning.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            // 
            // FinishElement
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add ( this.tableLayoutPanelMain );
            this.Name = "FinishElement";
            this.Padding = new System.Windows.Forms.Padding ( 10 );
            this.Size = new System.Drawing.Size ( 266, 278 );
            this.tableLayoutPanelMain.ResumeLayout ( false );
            this.tableLayoutPanelMain.PerformLayout ();
            this.ResumeLayout ( false );

        }

        #endregion

        private TableLayoutPanel tableLayoutPanelMain;
        private LabelControl labelState;
        private LabelControl labelWarning;
        private TableLayoutPanel tableLayoutPanelFlag;
    }
}
