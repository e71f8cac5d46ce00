namespace AgentClient.App.Controls
{
    partial class AcdCallInformation
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelTime = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelCallNumber = new DevExpress.XtraEditors.LabelControl();
            this.labelInquiryDuration = new DevExpress.XtraEditors.LabelControl();
            this.percentBarExtStatus = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelExtState = new DevExpress.XtraEditors.LabelControl();
            this.labelAht = new DevExpress.XtraEditors.LabelControl();
            this.labelDigit = new DevExpress.XtraEditors.LabelControl();
            this.labelXPath = new DevExpress.XtraEditors.LabelControl();
            this.labelInquiryNumber = new DevExpress.XtraEditors.LabelControl();
            this.labelSrn = new DevExpress.XtraEditors.LabelControl();
            this.labelGroup = new DevExpress.XtraEditors.LabelControl();
            this.labelCallDuration = new DevExpress.XtraEditors.LabelControl();
            this.labelControlInquiry = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCall = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupColor = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutItemPercentBarExtStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupCall = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemDtmf = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDuration = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemXPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemPictureBoxVip = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSrn = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemInquiry = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.callDisplayContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyNumberMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuXPath = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem2 = new DevExpress.XtraBars.BarLargeButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentBarExtStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPercentBarExtStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupCall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDtmf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemXPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPictureBoxVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSrn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInquiry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            this.callDisplayContextMenu.SuspendLayout();
            this.ContextMenuXPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.BackColor = System.Drawing.Color.Transparent;
            this.layoutControl1.Controls.Add(this.labelTime);
            this.layoutControl1.Controls.Add(this.pictureEdit1);
            this.layoutControl1.Controls.Add(this.labelCallNumber);
            this.layoutControl1.Controls.Add(this.labelInquiryDuration);
            this.layoutControl1.Controls.Add(this.percentBarExtStatus);
            this.layoutControl1.Controls.Add(this.labelExtState);
            this.layoutControl1.Controls.Add(this.labelAht);
            this.layoutControl1.Controls.Add(this.labelDigit);
            this.layoutControl1.Controls.Add(this.labelXPath);
            this.layoutControl1.Controls.Add(this.labelInquiryNumber);
            this.layoutControl1.Controls.Add(this.labelSrn);
            this.layoutControl1.Controls.Add(this.labelGroup);
            this.layoutControl1.Controls.Add(this.labelCallDuration);
            this.layoutControl1.Controls.Add(this.labelControlInquiry);
            this.layoutControl1.Controls.Add(this.labelControlCall);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(588, 373, 668, 531);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(527, 143);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // labelTime
            // 
            this.labelTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTime.Location = new System.Drawing.Point(403, -2);
            this.labelTime.Margin = new System.Windows.Forms.Padding(1);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(95, 13);
            this.labelTime.StyleController = this.layoutControl1;
            this.labelTime.TabIndex = 21;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::AgentClient.App.Properties.Resources.vip16;
            this.pictureEdit1.Location = new System.Drawing.Point(12, 21);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(26, 72);
            this.pictureEdit1.StyleController = this.layoutControl1;
            this.pictureEdit1.TabIndex = 20;
            // 
            // labelCallNumber
            // 
            this.labelCallNumber.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCallNumber.Appearance.Image = global::AgentClient.App.Properties.Resources.icon_call;
            this.labelCallNumber.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelCallNumber.Location = new System.Drawing.Point(40, 19);
            this.labelCallNumber.Name = "labelCallNumber";
            this.labelCallNumber.Size = new System.Drawing.Size(86, 19);
            this.labelCallNumber.StyleController = this.layoutControl1;
            this.labelCallNumber.TabIndex = 19;
            this.labelCallNumber.Text = "callNumber";
            this.labelCallNumber.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LabelCallNumberMouseClick);
            this.labelCallNumber.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HandleMouseMoveCall);
            // 
            // labelInquiryDuration
            // 
            this.labelInquiryDuration.Appearance.Image = global::AgentClient.App.Properties.Resources.icon_duration;
            this.labelInquiryDuration.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftBottom;
            this.labelInquiryDuration.Location = new System.Drawing.Point(213, 32);
            this.labelInquiryDuration.Name = "labelInquiryDuration";
            this.labelInquiryDuration.Size = new System.Drawing.Size(49, 19);
            this.labelInquiryDuration.StyleController = this.layoutControl1;
            this.labelInquiryDuration.TabIndex = 18;
            this.labelInquiryDuration.Text = "Dauer";
            // 
            // percentBarExtStatus
            // 
            this.percentBarExtStatus.Location = new System.Drawing.Point(32, 120);
            this.percentBarExtStatus.Margin = new System.Windows.Forms.Padding(0);
            this.percentBarExtStatus.MaximumSize = new System.Drawing.Size(0, 10);
            this.percentBarExtStatus.Name = "percentBarExtStatus";
            this.percentBarExtStatus.Size = new System.Drawing.Size(423, 10);
            this.percentBarExtStatus.StyleController = this.layoutControl1;
            this.percentBarExtStatus.TabIndex = 17;
            // 
            // labelExtState
            // 
            this.labelExtState.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExtState.Location = new System.Drawing.Point(459, 115);
            this.labelExtState.Margin = new System.Windows.Forms.Padding(0);
            this.labelExtState.Name = "labelExtState";
            this.labelExtState.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.labelExtState.Size = new System.Drawing.Size(36, 26);
            this.labelExtState.StyleController = this.layoutControl1;
            this.labelExtState.TabIndex = 16;
            this.labelExtState.Text = "State";
            // 
            // labelAht
            // 
            this.labelAht.Location = new System.Drawing.Point(12, 115);
            this.labelAht.Name = "labelAht";
            this.labelAht.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.labelAht.Size = new System.Drawing.Size(16, 23);
            this.labelAht.StyleController = this.layoutControl1;
            this.labelAht.TabIndex = 14;
            this.labelAht.Text = "aht";
            // 
            // labelDigit
            // 
            this.labelDigit.Appearance.Font = new System.Drawing.Font("Tahoma", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDigit.Location = new System.Drawing.Point(403, 15);
            this.labelDigit.Name = "labelDigit";
            this.labelDigit.Size = new System.Drawing.Size(95, 45);
            this.labelDigit.StyleController = this.layoutControl1;
            this.labelDigit.TabIndex = 13;
            this.labelDigit.Text = "DTMF";
            // 
            // labelXPath
            // 
            this.labelXPath.Location = new System.Drawing.Point(12, 97);
            this.labelXPath.Name = "labelXPath";
            this.labelXPath.Size = new System.Drawing.Size(28, 13);
            this.labelXPath.StyleController = this.layoutControl1;
            this.labelXPath.TabIndex = 12;
            this.labelXPath.Text = "XPath";
            this.labelXPath.MouseClick += new System.Windows.Forms.MouseEventHandler(this.HandleLabelXPathClick);
            // 
            // labelInquiryNumber
            // 
            this.labelInquiryNumber.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInquiryNumber.Appearance.Image = global::AgentClient.App.Properties.Resources.icon_inquiry;
            this.labelInquiryNumber.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelInquiryNumber.Location = new System.Drawing.Point(213, 13);
            this.labelInquiryNumber.Name = "labelInquiryNumber";
            this.labelInquiryNumber.Size = new System.Drawing.Size(109, 19);
            this.labelInquiryNumber.StyleController = this.layoutControl1;
            this.labelInquiryNumber.TabIndex = 11;
            this.labelInquiryNumber.Text = "inquiryNumber";
            // 
            // labelSrn
            // 
            this.labelSrn.Appearance.Image = global::AgentClient.App.Properties.Resources.icon_entrance;
            this.labelSrn.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftBottom;
            this.labelSrn.Location = new System.Drawing.Point(40, 57);
            this.labelSrn.Name = "labelSrn";
            this.labelSrn.Size = new System.Drawing.Size(36, 19);
            this.labelSrn.StyleController = this.layoutControl1;
            this.labelSrn.TabIndex = 10;
            this.labelSrn.Text = "Srn";
            // 
            // labelGroup
            // 
            this.labelGroup.Appearance.Image = global::AgentClient.App.Properties.Resources.icon_group;
            this.labelGroup.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftBottom;
            this.labelGroup.Location = new System.Drawing.Point(40, 76);
            this.labelGroup.Name = "labelGroup";
            this.labelGroup.Size = new System.Drawing.Size(55, 19);
            this.labelGroup.StyleController = this.layoutControl1;
            this.labelGroup.TabIndex = 9;
            this.labelGroup.Text = "Gruppe";
            // 
            // labelCallDuration
            // 
            this.labelCallDuration.Appearance.Image = global::AgentClient.App.Properties.Resources.icon_duration;
            this.labelCallDuration.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelCallDuration.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftBottom;
            this.labelCallDuration.Location = new System.Drawing.Point(40, 38);
            this.labelCallDuration.Name = "labelCallDuration";
            this.labelCallDuration.Size = new System.Drawing.Size(86, 19);
            this.labelCallDuration.StyleController = this.layoutControl1;
            this.labelCallDuration.TabIndex = 8;
            this.labelCallDuration.Text = "Dauer";
            // 
            // labelControlInquiry
            // 
            this.labelControlInquiry.Location = new System.Drawing.Point(215, -2);
            this.labelControlInquiry.Name = "labelControlInquiry";
            this.labelControlInquiry.Size = new System.Drawing.Size(53, 13);
            this.labelControlInquiry.StyleController = this.layoutControl1;
            this.labelControlInquiry.TabIndex = 7;
            this.labelControlInquiry.Text = "Rückfrage:";
            // 
            // labelControlCall
            // 
            this.labelControlCall.Appearance.Image = global::AgentClient.App.Properties.Resources.icon_user;
            this.labelControlCall.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftBottom;
            this.labelControlCall.Location = new System.Drawing.Point(12, -2);
            this.labelControlCall.Name = "labelControlCall";
            this.labelControlCall.Size = new System.Drawing.Size(114, 19);
            this.labelControlCall.StyleController = this.layoutControl1;
            this.labelControlCall.TabIndex = 6;
            this.labelControlCall.Text = "Eingehender Anruf:";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupColor,
            this.layoutControlGroupCall});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, -8);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(510, 151);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroupColor
            // 
            this.layoutControlGroupColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
            this.layoutControlGroupColor.BackgroundImageVisible = true;
            this.layoutControlGroupColor.CustomizationFormText = "layoutControlGroupColor";
            this.layoutControlGroupColor.GroupBordersVisible = false;
            this.layoutControlGroupColor.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem13,
            this.layoutControlItem11,
            this.emptySpaceItem9,
            this.layoutItemPercentBarExtStatus,
            this.emptySpaceItem3,
            this.emptySpaceItem1});
            this.layoutControlGroupColor.Location = new System.Drawing.Point(0, 121);
            this.layoutControlGroupColor.Name = "layoutControlGroupColor";
            this.layoutControlGroupColor.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupColor.Size = new System.Drawing.Size(510, 30);
            this.layoutControlGroupColor.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupColor.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.labelExtState;
            this.layoutControlItem13.CustomizationFormText = "layoutControlItem13";
            this.layoutControlItem13.Location = new System.Drawing.Point(457, 0);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(40, 30);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.labelAht;
            this.layoutControlItem11.CustomizationFormText = "layoutControlItem11";
            this.layoutControlItem11.Location = new System.Drawing.Point(10, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(20, 30);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.AllowHotTrack = false;
            this.emptySpaceItem9.CustomizationFormText = "emptySpaceItem9";
            this.emptySpaceItem9.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem9.MaxSize = new System.Drawing.Size(0, 30);
            this.emptySpaceItem9.MinSize = new System.Drawing.Size(10, 30);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(10, 30);
            this.emptySpaceItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutItemPercentBarExtStatus
            // 
            this.layoutItemPercentBarExtStatus.Control = this.percentBarExtStatus;
            this.layoutItemPercentBarExtStatus.ControlAlignment = System.Drawing.ContentAlignment.BottomLeft;
            this.layoutItemPercentBarExtStatus.CustomizationFormText = "layoutItemPercentBarExtStatus";
            this.layoutItemPercentBarExtStatus.Location = new System.Drawing.Point(30, 5);
            this.layoutItemPercentBarExtStatus.MaxSize = new System.Drawing.Size(0, 18);
            this.layoutItemPercentBarExtStatus.MinSize = new System.Drawing.Size(54, 18);
            this.layoutItemPercentBarExtStatus.Name = "layoutItemPercentBarExtStatus";
            this.layoutItemPercentBarExtStatus.Size = new System.Drawing.Size(427, 25);
            this.layoutItemPercentBarExtStatus.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemPercentBarExtStatus.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemPercentBarExtStatus.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(30, 0);
            this.emptySpaceItem3.MaxSize = new System.Drawing.Size(0, 5);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(10, 5);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem3.Size = new System.Drawing.Size(427, 5);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(497, 0);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 30);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 30);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(13, 30);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupCall
            // 
            this.layoutControlGroupCall.CaptionImageVisible = false;
            this.layoutControlGroupCall.CustomizationFormText = "layoutControlGroupCall";
            this.layoutControlGroupCall.GroupBordersVisible = false;
            this.layoutControlGroupCall.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem16,
            this.emptySpaceItem4,
            this.layoutControlItemNumber,
            this.emptySpaceItem6,
            this.layoutControlItemDtmf,
            this.layoutControlItemDuration,
            this.layoutControlItemXPath,
            this.emptySpaceItem5,
            this.emptySpaceItem2,
            this.emptySpaceItem7,
            this.layoutControlItem3,
            this.layoutItemPictureBoxVip,
            this.layoutControlItemSrn,
            this.layoutControlItem6,
            this.layoutControlItemInquiry,
            this.layoutControlItem5,
            this.emptySpaceItem10,
            this.layoutControlItem1,
            this.emptySpaceItem8});
            this.layoutControlGroupCall.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupCall.Name = "layoutControlGroupCall";
            this.layoutControlGroupCall.Size = new System.Drawing.Size(510, 121);
            this.layoutControlGroupCall.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupCall.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.labelCallNumber;
            this.layoutControlItem16.CustomizationFormText = "layoutControlItem16";
            this.layoutControlItem16.Location = new System.Drawing.Point(40, 27);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
            this.layoutControlItem16.Size = new System.Drawing.Size(88, 19);
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(128, 4);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(85, 99);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemNumber
            // 
            this.layoutControlItemNumber.Control = this.labelInquiryNumber;
            this.layoutControlItemNumber.CustomizationFormText = "layoutControlItemNumber";
            this.layoutControlItemNumber.Location = new System.Drawing.Point(213, 21);
            this.layoutControlItemNumber.Name = "layoutControlItemNumber";
            this.layoutControlItemNumber.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
            this.layoutControlItemNumber.Size = new System.Drawing.Size(111, 19);
            this.layoutControlItemNumber.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNumber.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(324, 4);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(77, 99);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemDtmf
            // 
            this.layoutControlItemDtmf.Control = this.labelDigit;
            this.layoutControlItemDtmf.CustomizationFormText = "layoutControlItemDtmf";
            this.layoutControlItemDtmf.Location = new System.Drawing.Point(401, 21);
            this.layoutControlItemDtmf.Name = "layoutControlItemDtmf";
            this.layoutControlItemDtmf.Size = new System.Drawing.Size(99, 82);
            this.layoutControlItemDtmf.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDtmf.TextVisible = false;
            // 
            // layoutControlItemDuration
            // 
            this.layoutControlItemDuration.Control = this.labelInquiryDuration;
            this.layoutControlItemDuration.CustomizationFormText = "layoutControlItemDuration";
            this.layoutControlItemDuration.Location = new System.Drawing.Point(213, 40);
            this.layoutControlItemDuration.Name = "layoutControlItemDuration";
            this.layoutControlItemDuration.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
            this.layoutControlItemDuration.Size = new System.Drawing.Size(111, 63);
            this.layoutControlItemDuration.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDuration.TextVisible = false;
            // 
            // layoutControlItemXPath
            // 
            this.layoutControlItemXPath.Control = this.labelXPath;
            this.layoutControlItemXPath.CustomizationFormText = "layoutControlItemXPath";
            this.layoutControlItemXPath.Location = new System.Drawing.Point(10, 103);
            this.layoutControlItemXPath.Name = "layoutControlItemXPath";
            this.layoutControlItemXPath.Size = new System.Drawing.Size(32, 17);
            this.layoutControlItemXPath.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemXPath.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(42, 103);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(468, 17);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 4);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(10, 116);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem7.MaxSize = new System.Drawing.Size(0, 4);
            this.emptySpaceItem7.MinSize = new System.Drawing.Size(10, 4);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(510, 4);
            this.emptySpaceItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.labelControlCall;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(10, 4);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(118, 23);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutItemPictureBoxVip
            // 
            this.layoutItemPictureBoxVip.Control = this.pictureEdit1;
            this.layoutItemPictureBoxVip.CustomizationFormText = "layoutItemPictureBoxVip";
            this.layoutItemPictureBoxVip.Location = new System.Drawing.Point(10, 27);
            this.layoutItemPictureBoxVip.Name = "layoutItemPictureBoxVip";
            this.layoutItemPictureBoxVip.Size = new System.Drawing.Size(30, 76);
            this.layoutItemPictureBoxVip.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemPictureBoxVip.TextVisible = false;
            // 
            // layoutControlItemSrn
            // 
            this.layoutControlItemSrn.Control = this.labelSrn;
            this.layoutControlItemSrn.CustomizationFormText = "layoutControlItemSrn";
            this.layoutControlItemSrn.Location = new System.Drawing.Point(40, 65);
            this.layoutControlItemSrn.Name = "layoutControlItemSrn";
            this.layoutControlItemSrn.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
            this.layoutControlItemSrn.Size = new System.Drawing.Size(88, 19);
            this.layoutControlItemSrn.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSrn.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.labelGroup;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(40, 84);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
            this.layoutControlItem6.Size = new System.Drawing.Size(88, 19);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItemInquiry
            // 
            this.layoutControlItemInquiry.Control = this.labelControlInquiry;
            this.layoutControlItemInquiry.CustomizationFormText = "layoutControlItemInquiry";
            this.layoutControlItemInquiry.Location = new System.Drawing.Point(213, 4);
            this.layoutControlItemInquiry.Name = "layoutControlItemInquiry";
            this.layoutControlItemInquiry.Size = new System.Drawing.Size(111, 17);
            this.layoutControlItemInquiry.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemInquiry.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.labelCallDuration;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(40, 46);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
            this.layoutControlItem5.Size = new System.Drawing.Size(88, 19);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.AllowHotTrack = false;
            this.emptySpaceItem10.CustomizationFormText = "emptySpaceItem10";
            this.emptySpaceItem10.Location = new System.Drawing.Point(500, 4);
            this.emptySpaceItem10.MaxSize = new System.Drawing.Size(10, 0);
            this.emptySpaceItem10.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(10, 99);
            this.emptySpaceItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelTime;
            this.layoutControlItem1.Location = new System.Drawing.Point(401, 4);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(99, 17);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.AllowHotTrack = false;
            this.emptySpaceItem8.Location = new System.Drawing.Point(0, 120);
            this.emptySpaceItem8.MinSize = new System.Drawing.Size(104, 1);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(510, 1);
            this.emptySpaceItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // callDisplayContextMenu
            // 
            this.callDisplayContextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.callDisplayContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyNumberMenuItem});
            this.callDisplayContextMenu.Name = "callDisplayContextMenu";
            this.callDisplayContextMenu.Size = new System.Drawing.Size(192, 30);
            // 
            // copyNumberMenuItem
            // 
            this.copyNumberMenuItem.Image = global::AgentClient.App.Properties.Resources.CopyToClipboard;
            this.copyNumberMenuItem.Name = "copyNumberMenuItem";
            this.copyNumberMenuItem.Size = new System.Drawing.Size(191, 26);
            this.copyNumberMenuItem.Text = "Rufnummer kopieren";
            this.copyNumberMenuItem.Click += new System.EventHandler(this.CopyNumberMenuItemClick);
            // 
            // ContextMenuXPath
            // 
            this.ContextMenuXPath.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ContextMenuXPath.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.ContextMenuXPath.Name = "callDisplayContextMenu";
            this.ContextMenuXPath.Size = new System.Drawing.Size(305, 56);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Image = global::AgentClient.App.Properties.Resources.CopyToClipboard;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(304, 26);
            this.toolStripMenuItem2.Text = "XPath-Ausdruck kopieren";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.CopyXPathMenuItemClick);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Image = global::AgentClient.App.Properties.Resources.CopyToClipboard;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(304, 26);
            this.toolStripMenuItem3.Text = "Rufnummer und XPath-Ausdruck kopieren";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.CopyXPathNumberMenuItemClick);
            // 
            // barManager1
            // 
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barLargeButtonItem1,
            this.barLargeButtonItem2});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(527, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 143);
            this.barDockControlBottom.Size = new System.Drawing.Size(527, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 143);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(527, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 143);
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Caption = "barLargeButtonItem1";
            this.barLargeButtonItem1.Id = 0;
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            // 
            // barLargeButtonItem2
            // 
            this.barLargeButtonItem2.Caption = "barLargeButtonItem2";
            this.barLargeButtonItem2.Id = 1;
            this.barLargeButtonItem2.Name = "barLargeButtonItem2";
            // 
            // AcdCallInformation
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "AcdCallInformation";
            this.Size = new System.Drawing.Size(527, 143);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentBarExtStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPercentBarExtStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupCall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDtmf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemXPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPictureBoxVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSrn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInquiry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            this.callDisplayContextMenu.ResumeLayout(false);
            this.ContextMenuXPath.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ProgressBarControl percentBarExtStatus;
        private DevExpress.XtraEditors.LabelControl labelExtState;
        private DevExpress.XtraEditors.LabelControl labelAht;
        private DevExpress.XtraEditors.LabelControl labelDigit;
        private DevExpress.XtraEditors.LabelControl labelXPath;
        private DevExpress.XtraEditors.LabelControl labelInquiryNumber;
        private DevExpress.XtraEditors.LabelControl labelSrn;
        private DevExpress.XtraEditors.LabelControl labelGroup;
        private DevExpress.XtraEditors.LabelControl labelCallDuration;
        private DevExpress.XtraEditors.LabelControl labelControlInquiry;
        private DevExpress.XtraEditors.LabelControl labelControlCall;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemInquiry;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSrn;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemXPath;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDtmf;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemPercentBarExtStatus;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraEditors.LabelControl labelInquiryDuration;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDuration;
        private DevExpress.XtraEditors.LabelControl labelCallNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemPictureBoxVip;
        private System.Windows.Forms.ContextMenuStrip callDisplayContextMenu;
        private System.Windows.Forms.ToolStripMenuItem copyNumberMenuItem;
        private System.Windows.Forms.ContextMenuStrip ContextMenuXPath;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupColor;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupCall;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraEditors.LabelControl labelTime;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
    }
}
