#region Using Directives

using DevExpress.XtraEditors;

#endregion

namespace AgentClient.App.Controls
{
    partial class GuidelineControl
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
            if(disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GuidelineControl));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.labelPageTitle = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
            this.panelOverview = new System.Windows.Forms.Panel();
            this.listViewPages = new System.Windows.Forms.ListView();
            this.tableLayoutPanelPage = new System.Windows.Forms.TableLayoutPanel();
            this.panelPage = new System.Windows.Forms.Panel();
            this.pictureBoxBorderLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxBorderCorner = new System.Windows.Forms.PictureBox();
            this.pictureBoxBorderTop = new System.Windows.Forms.PictureBox();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.toolStripExGuideline = new AgentClient.App.ToolStrips.ToolStripEx();
            this.buttonForeward = new System.Windows.Forms.ToolStripButton();
            this.buttonPageBackward = new System.Windows.Forms.ToolStripButton();
            this.buttonSave = new System.Windows.Forms.ToolStripButton();
            this.buttonDelete = new System.Windows.Forms.ToolStripButton();
            this.statusStripForResize = new System.Windows.Forms.StatusStrip();
            this.toolStrip = new AgentClient.App.ToolStrips.ToolStripEx();
            this.toolStripButtonOverview = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBoxTest = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButtonPageReload = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelContent.SuspendLayout();
            this.panelOverview.SuspendLayout();
            this.tableLayoutPanelPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBorderLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBorderCorner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBorderTop)).BeginInit();
            this.toolStripExGuideline.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "PageGreenCheckMark.png");
            this.imageList.Images.SetKeyName(1, "PageYellowCheckMark.png");
            this.imageList.Images.SetKeyName(2, "ClipboardAndPen.png");
            this.imageList.Images.SetKeyName(3, "Clipboard.png");
            this.imageList.Images.SetKeyName(4, "ClipboardInaktiv.png");
            this.imageList.Images.SetKeyName(5, "GoalFlag.png");
            this.imageList.Images.SetKeyName(6, "Page.png");
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.BackColor = System.Drawing.Color.Ivory;
            resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.Controls.Add(this.labelPageTitle, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelContent, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.toolStripExGuideline, 0, 3);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // labelPageTitle
            // 
            this.labelPageTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelPageTitle.Appearance.Font")));
            resources.ApplyResources(this.labelPageTitle, "labelPageTitle");
            this.labelPageTitle.Name = "labelPageTitle";
            // 
            // tableLayoutPanelContent
            // 
            this.tableLayoutPanelContent.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tableLayoutPanelContent, "tableLayoutPanelContent");
            this.tableLayoutPanelContent.Controls.Add(this.panelOverview, 0, 0);
            this.tableLayoutPanelContent.Controls.Add(this.tableLayoutPanelPage, 1, 0);
            this.tableLayoutPanelContent.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            // 
            // panelOverview
            // 
            this.panelOverview.Controls.Add(this.listViewPages);
            resources.ApplyResources(this.panelOverview, "panelOverview");
            this.panelOverview.Name = "panelOverview";
            // 
            // listViewPages
            // 
            this.listViewPages.BackColor = System.Drawing.Color.Ivory;
            this.listViewPages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.listViewPages, "listViewPages");
            this.listViewPages.ForeColor = System.Drawing.Color.Black;
            this.listViewPages.LargeImageList = this.imageList;
            this.listViewPages.MultiSelect = false;
            this.listViewPages.Name = "listViewPages";
            this.listViewPages.ShowGroups = false;
            this.listViewPages.UseCompatibleStateImageBehavior = false;
            this.listViewPages.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ListViewPages_MouseClick);
            // 
            // tableLayoutPanelPage
            // 
            this.tableLayoutPanelPage.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tableLayoutPanelPage, "tableLayoutPanelPage");
            this.tableLayoutPanelPage.Controls.Add(this.panelPage, 1, 1);
            this.tableLayoutPanelPage.Controls.Add(this.pictureBoxBorderLeft, 0, 1);
            this.tableLayoutPanelPage.Controls.Add(this.pictureBoxBorderCorner, 0, 0);
            this.tableLayoutPanelPage.Controls.Add(this.pictureBoxBorderTop, 1, 0);
            this.tableLayoutPanelPage.Name = "tableLayoutPanelPage";
            // 
            // panelPage
            // 
            resources.ApplyResources(this.panelPage, "panelPage");
            this.panelPage.BackColor = System.Drawing.Color.White;
            this.panelPage.Name = "panelPage";
            // 
            // pictureBoxBorderLeft
            // 
            this.pictureBoxBorderLeft.BackgroundImage = global::AgentClient.App.Properties.Resources.ShadeVertical;
            resources.ApplyResources(this.pictureBoxBorderLeft, "pictureBoxBorderLeft");
            this.pictureBoxBorderLeft.Name = "pictureBoxBorderLeft";
            this.pictureBoxBorderLeft.TabStop = false;
            // 
            // pictureBoxBorderCorner
            // 
            this.pictureBoxBorderCorner.BackgroundImage = global::AgentClient.App.Properties.Resources.ShadeCorner;
            resources.ApplyResources(this.pictureBoxBorderCorner, "pictureBoxBorderCorner");
            this.pictureBoxBorderCorner.Name = "pictureBoxBorderCorner";
            this.pictureBoxBorderCorner.TabStop = false;
            // 
            // pictureBoxBorderTop
            // 
            this.pictureBoxBorderTop.BackgroundImage = global::AgentClient.App.Properties.Resources.ShadeHorizontal;
            resources.ApplyResources(this.pictureBoxBorderTop, "pictureBoxBorderTop");
            this.pictureBoxBorderTop.Name = "pictureBoxBorderTop";
            this.pictureBoxBorderTop.TabStop = false;
            // 
            // label1
            // 
            this.label1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("label1.Appearance.BackColor")));
            this.tableLayoutPanelContent.SetColumnSpan(this.label1, 2);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // toolStripExGuideline
            // 
            this.toolStripExGuideline.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(217)))), ((int)(((byte)(222)))));
            resources.ApplyResources(this.toolStripExGuideline, "toolStripExGuideline");
            this.toolStripExGuideline.ClickThrough = true;
            this.toolStripExGuideline.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripExGuideline.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonForeward,
            this.buttonPageBackward,
            this.buttonSave,
            this.buttonDelete});
            this.toolStripExGuideline.Name = "toolStripExGuideline";
            // 
            // buttonForeward
            // 
            this.buttonForeward.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonForeward.BackColor = System.Drawing.Color.Transparent;
            this.buttonForeward.ForeColor = System.Drawing.Color.Black;
            this.buttonForeward.Image = global::AgentClient.App.Properties.Resources.ArrowRightGreen_Size16;
            resources.ApplyResources(this.buttonForeward, "buttonForeward");
            this.buttonForeward.Margin = new System.Windows.Forms.Padding(0);
            this.buttonForeward.Name = "buttonForeward";
            this.buttonForeward.Padding = new System.Windows.Forms.Padding(14, 0, 14, 0);
            this.buttonForeward.Click += new System.EventHandler(this.HandlePageForeward_Click);
            // 
            // buttonPageBackward
            // 
            this.buttonPageBackward.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonPageBackward.BackColor = System.Drawing.Color.Transparent;
            this.buttonPageBackward.ForeColor = System.Drawing.Color.Black;
            this.buttonPageBackward.Image = global::AgentClient.App.Properties.Resources.ArrowLeftGreen_Size16;
            resources.ApplyResources(this.buttonPageBackward, "buttonPageBackward");
            this.buttonPageBackward.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPageBackward.Name = "buttonPageBackward";
            this.buttonPageBackward.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.buttonPageBackward.Click += new System.EventHandler(this.HandlePageBackward_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonSave.ForeColor = System.Drawing.Color.Black;
            this.buttonSave.Image = global::AgentClient.App.Properties.Resources.check_green_24x24;
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.buttonSave.Click += new System.EventHandler(this.HandleButtonSave_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonDelete.BackColor = System.Drawing.Color.Transparent;
            this.buttonDelete.ForeColor = System.Drawing.Color.Black;
            this.buttonDelete.Image = global::AgentClient.App.Properties.Resources.delete_16x16;
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(0);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.buttonDelete.Click += new System.EventHandler(this.HandleButtonDelete_Click);
            // 
            // statusStripForResize
            // 
            resources.ApplyResources(this.statusStripForResize, "statusStripForResize");
            this.statusStripForResize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(217)))), ((int)(((byte)(222)))));
            this.statusStripForResize.Name = "statusStripForResize";
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip.BackgroundImage = global::AgentClient.App.Properties.Resources.ToolStripBackground;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.ClickThrough = true;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOverview,
            this.toolStripComboBoxTest,
            this.toolStripButtonPageReload});
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolStripButtonOverview
            // 
            resources.ApplyResources(this.toolStripButtonOverview, "toolStripButtonOverview");
            this.toolStripButtonOverview.ForeColor = System.Drawing.Color.Black;
            this.toolStripButtonOverview.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.toolStripButtonOverview.Name = "toolStripButtonOverview";
            this.toolStripButtonOverview.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripButtonOverview.Click += new System.EventHandler(this.HandleToolStripButtonOverview_Click);
            // 
            // toolStripComboBoxTest
            // 
            resources.ApplyResources(this.toolStripComboBoxTest, "toolStripComboBoxTest");
            this.toolStripComboBoxTest.BackColor = System.Drawing.Color.White;
            this.toolStripComboBoxTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxTest.DropDownWidth = 150;
            this.toolStripComboBoxTest.ForeColor = System.Drawing.Color.Black;
            this.toolStripComboBoxTest.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripComboBoxTest.Name = "toolStripComboBoxTest";
            this.toolStripComboBoxTest.DropDownClosed += new System.EventHandler(this.ToolStripComboBoxTest_DropDownClosed);
            // 
            // toolStripButtonPageReload
            // 
            this.toolStripButtonPageReload.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripButtonPageReload, "toolStripButtonPageReload");
            this.toolStripButtonPageReload.ForeColor = System.Drawing.Color.Black;
            this.toolStripButtonPageReload.Image = global::AgentClient.App.Properties.Resources.refresh_24x24;
            this.toolStripButtonPageReload.Margin = new System.Windows.Forms.Padding(5, 0, 0, 3);
            this.toolStripButtonPageReload.Name = "toolStripButtonPageReload";
            this.toolStripButtonPageReload.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripButtonPageReload.Click += new System.EventHandler(this.HandleButtonPageReload_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Controls.Add(this.statusStripForResize);
            this.Controls.Add(this.toolStrip);
            this.Name = "GuidelineControl";
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.tableLayoutPanelContent.PerformLayout();
            this.panelOverview.ResumeLayout(false);
            this.tableLayoutPanelPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBorderLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBorderCorner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBorderTop)).EndInit();
            this.toolStripExGuideline.ResumeLayout(false);
            this.toolStripExGuideline.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private DevExpress.XtraEditors.LabelControl labelPageTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
        private System.Windows.Forms.Panel panelOverview;
        private System.Windows.Forms.ListView listViewPages;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPage;
        private System.Windows.Forms.Panel panelPage;
        private System.Windows.Forms.PictureBox pictureBoxBorderLeft;
        private System.Windows.Forms.PictureBox pictureBoxBorderCorner;
        private System.Windows.Forms.PictureBox pictureBoxBorderTop;
        private AgentClient.App.ToolStrips.ToolStripEx toolStripExGuideline;
        private System.Windows.Forms.ToolStripButton buttonForeward;
        private System.Windows.Forms.ToolStripButton buttonPageBackward;
        private System.Windows.Forms.ToolStripButton buttonSave;
        private System.Windows.Forms.ToolStripButton buttonDelete;
        private AgentClient.App.ToolStrips.ToolStripEx toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonOverview;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxTest;
        private System.Windows.Forms.ToolStripButton toolStripButtonPageReload;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.StatusStrip statusStripForResize;
        private DevExpress.XtraEditors.LabelControl label1;
    }
}
