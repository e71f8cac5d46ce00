namespace AgentClient.App.Controls
{
    partial class AcdMailInformation
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ProgressBarControl percentBarExtStatus;
        private DevExpress.XtraEditors.LabelControl labelUmsState;
        private DevExpress.XtraEditors.LabelControl labelSubject;
        private DevExpress.XtraEditors.LabelControl labelGroup;
        private DevExpress.XtraEditors.LabelControl labelDuration;
        private DevExpress.XtraEditors.LabelControl labelSourceAddress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAddress;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDuration;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSubject;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUmsState;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemPercentBarExtStatus;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupColor;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMailInformation;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.LabelControl labelTime;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraEditors.LabelControl labelEntrance;
        private DevExpress.XtraEditors.LabelControl labelDisplayDuration;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlDuration;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlEntrance;

        protected override void Dispose(bool disposing)
        {
            DeregisterEventHandler();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelEntrance = new DevExpress.XtraEditors.LabelControl();
            this.labelDisplayDuration = new DevExpress.XtraEditors.LabelControl();
            this.labelTime = new DevExpress.XtraEditors.LabelControl();
            this.percentBarExtStatus = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelUmsState = new DevExpress.XtraEditors.LabelControl();
            this.labelSubject = new DevExpress.XtraEditors.LabelControl();
            this.labelGroup = new DevExpress.XtraEditors.LabelControl();
            this.labelDuration = new DevExpress.XtraEditors.LabelControl();
            this.labelSourceAddress = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupColor = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemUmsState = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDuration = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutItemPercentBarExtStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupMailInformation = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemAddress = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSubject = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlEntrance = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlDuration = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGroup = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.percentBarExtStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUmsState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPercentBarExtStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMailInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSubject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlEntrance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.BackColor = System.Drawing.Color.Transparent;
            this.layoutControl1.Controls.Add(this.labelEntrance);
            this.layoutControl1.Controls.Add(this.labelDisplayDuration);
            this.layoutControl1.Controls.Add(this.labelTime);
            this.layoutControl1.Controls.Add(this.percentBarExtStatus);
            this.layoutControl1.Controls.Add(this.labelUmsState);
            this.layoutControl1.Controls.Add(this.labelSubject);
            this.layoutControl1.Controls.Add(this.labelGroup);
            this.layoutControl1.Controls.Add(this.labelDuration);
            this.layoutControl1.Controls.Add(this.labelSourceAddress);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-678, 307, 486, 562);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(389, 140);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // labelEntrance
            // 
            this.labelEntrance.Appearance.Image = global::AgentClient.App.Properties.Resources.icon_entrance;
            this.labelEntrance.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftBottom;
            this.labelEntrance.Location = new System.Drawing.Point(10, 63);
            this.labelEntrance.Name = "labelEntrance";
            this.labelEntrance.Size = new System.Drawing.Size(81, 17);
            this.labelEntrance.StyleController = this.layoutControl1;
            this.labelEntrance.TabIndex = 14;
            this.labelEntrance.Text = "labelControl2";
            // 
            // labelDisplayDuration
            // 
            this.labelDisplayDuration.Appearance.Image = global::AgentClient.App.Properties.Resources.icon_duration;
            this.labelDisplayDuration.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftBottom;
            this.labelDisplayDuration.Location = new System.Drawing.Point(10, 46);
            this.labelDisplayDuration.Name = "labelDisplayDuration";
            this.labelDisplayDuration.Size = new System.Drawing.Size(47, 17);
            this.labelDisplayDuration.StyleController = this.layoutControl1;
            this.labelDisplayDuration.TabIndex = 13;
            this.labelDisplayDuration.Text = "Dauer";
            // 
            // labelTime
            // 
            this.labelTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTime.Location = new System.Drawing.Point(317, 6);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(60, 13);
            this.labelTime.StyleController = this.layoutControl1;
            this.labelTime.TabIndex = 12;
            // 
            // percentBarExtStatus
            // 
            this.percentBarExtStatus.Location = new System.Drawing.Point(77, 122);
            this.percentBarExtStatus.Margin = new System.Windows.Forms.Padding(0);
            this.percentBarExtStatus.MaximumSize = new System.Drawing.Size(0, 10);
            this.percentBarExtStatus.Name = "percentBarExtStatus";
            this.percentBarExtStatus.Size = new System.Drawing.Size(205, 10);
            this.percentBarExtStatus.StyleController = this.layoutControl1;
            this.percentBarExtStatus.TabIndex = 11;
            // 
            // labelUmsState
            // 
            this.labelUmsState.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUmsState.Location = new System.Drawing.Point(284, 112);
            this.labelUmsState.Name = "labelUmsState";
            this.labelUmsState.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.labelUmsState.Size = new System.Drawing.Size(92, 26);
            this.labelUmsState.StyleController = this.layoutControl1;
            this.labelUmsState.TabIndex = 10;
            this.labelUmsState.Text = "labelUmsState";
            // 
            // labelSubject
            // 
            this.labelSubject.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubject.Appearance.Image = global::AgentClient.App.Properties.Resources.icon_subject;
            this.labelSubject.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelSubject.Location = new System.Drawing.Point(10, 26);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new System.Drawing.Size(100, 20);
            this.labelSubject.StyleController = this.layoutControl1;
            this.labelSubject.TabIndex = 9;
            this.labelSubject.Text = "labelSubject";
            // 
            // labelGroup
            // 
            this.labelGroup.Appearance.Image = global::AgentClient.App.Properties.Resources.icon_group;
            this.labelGroup.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftBottom;
            this.labelGroup.Location = new System.Drawing.Point(10, 80);
            this.labelGroup.Name = "labelGroup";
            this.labelGroup.Size = new System.Drawing.Size(69, 17);
            this.labelGroup.StyleController = this.layoutControl1;
            this.labelGroup.TabIndex = 8;
            this.labelGroup.Text = "labelGroup";
            // 
            // labelDuration
            // 
            this.labelDuration.Location = new System.Drawing.Point(12, 112);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.labelDuration.Size = new System.Drawing.Size(63, 23);
            this.labelDuration.StyleController = this.layoutControl1;
            this.labelDuration.TabIndex = 7;
            this.labelDuration.Text = "labelDuration";
            // 
            // labelSourceAddress
            // 
            this.labelSourceAddress.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSourceAddress.Appearance.Image = global::AgentClient.App.Properties.Resources.icon_email;
            this.labelSourceAddress.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelSourceAddress.Location = new System.Drawing.Point(10, 4);
            this.labelSourceAddress.Name = "labelSourceAddress";
            this.labelSourceAddress.Size = new System.Drawing.Size(147, 22);
            this.labelSourceAddress.StyleController = this.layoutControl1;
            this.labelSourceAddress.TabIndex = 6;
            this.labelSourceAddress.Text = "labelSourceAddress";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupColor,
            this.layoutControlGroupMailInformation});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(389, 140);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroupColor
            // 
            this.layoutControlGroupColor.CustomizationFormText = "layoutControlGroupColor";
            this.layoutControlGroupColor.GroupBordersVisible = false;
            this.layoutControlGroupColor.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemUmsState,
            this.layoutControlItemDuration,
            this.emptySpaceItem4,
            this.layoutItemPercentBarExtStatus,
            this.emptySpaceItem5,
            this.emptySpaceItem2});
            this.layoutControlGroupColor.Location = new System.Drawing.Point(0, 110);
            this.layoutControlGroupColor.Name = "layoutControlGroupColor";
            this.layoutControlGroupColor.Size = new System.Drawing.Size(389, 30);
            this.layoutControlGroupColor.TextVisible = false;
            // 
            // layoutControlItemUmsState
            // 
            this.layoutControlItemUmsState.Control = this.labelUmsState;
            this.layoutControlItemUmsState.CustomizationFormText = "layoutControlItemUmsState";
            this.layoutControlItemUmsState.Location = new System.Drawing.Point(282, 0);
            this.layoutControlItemUmsState.Name = "layoutControlItemUmsState";
            this.layoutControlItemUmsState.Size = new System.Drawing.Size(96, 30);
            this.layoutControlItemUmsState.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemUmsState.TextVisible = false;
            // 
            // layoutControlItemDuration
            // 
            this.layoutControlItemDuration.Control = this.labelDuration;
            this.layoutControlItemDuration.CustomizationFormText = "layoutControlItemDuration";
            this.layoutControlItemDuration.Location = new System.Drawing.Point(10, 0);
            this.layoutControlItemDuration.Name = "layoutControlItemDuration";
            this.layoutControlItemDuration.Size = new System.Drawing.Size(67, 30);
            this.layoutControlItemDuration.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDuration.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(10, 30);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutItemPercentBarExtStatus
            // 
            this.layoutItemPercentBarExtStatus.Control = this.percentBarExtStatus;
            this.layoutItemPercentBarExtStatus.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutItemPercentBarExtStatus.CustomizationFormText = "layoutItemPercentBarExtStatus";
            this.layoutItemPercentBarExtStatus.Location = new System.Drawing.Point(77, 12);
            this.layoutItemPercentBarExtStatus.Name = "layoutItemPercentBarExtStatus";
            this.layoutItemPercentBarExtStatus.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemPercentBarExtStatus.Size = new System.Drawing.Size(205, 18);
            this.layoutItemPercentBarExtStatus.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemPercentBarExtStatus.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(378, 0);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(11, 30);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(77, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(205, 12);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupMailInformation
            // 
            this.layoutControlGroupMailInformation.CustomizationFormText = "layoutControlGroupMailInformation";
            this.layoutControlGroupMailInformation.GroupBordersVisible = false;
            this.layoutControlGroupMailInformation.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.layoutControlItemAddress,
            this.layoutControlItemSubject,
            this.emptySpaceItem8,
            this.emptySpaceItem3,
            this.layoutControlItem1,
            this.emptySpaceItem6,
            this.emptySpaceItem7,
            this.layoutControlEntrance,
            this.layoutControlDuration,
            this.layoutControlItemGroup});
            this.layoutControlGroupMailInformation.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMailInformation.Name = "layoutControlGroupMailInformation";
            this.layoutControlGroupMailInformation.Size = new System.Drawing.Size(389, 110);
            this.layoutControlGroupMailInformation.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 4);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 4);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(389, 4);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemAddress
            // 
            this.layoutControlItemAddress.Control = this.labelSourceAddress;
            this.layoutControlItemAddress.CustomizationFormText = "Betreff:";
            this.layoutControlItemAddress.Location = new System.Drawing.Point(10, 4);
            this.layoutControlItemAddress.Name = "layoutControlItemAddress";
            this.layoutControlItemAddress.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
            this.layoutControlItemAddress.Size = new System.Drawing.Size(149, 22);
            this.layoutControlItemAddress.Text = "Betreff:";
            this.layoutControlItemAddress.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAddress.TextVisible = false;
            // 
            // layoutControlItemSubject
            // 
            this.layoutControlItemSubject.Control = this.labelSubject;
            this.layoutControlItemSubject.CustomizationFormText = "layoutControlItemSubject";
            this.layoutControlItemSubject.Location = new System.Drawing.Point(10, 26);
            this.layoutControlItemSubject.Name = "layoutControlItemSubject";
            this.layoutControlItemSubject.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
            this.layoutControlItemSubject.Size = new System.Drawing.Size(149, 20);
            this.layoutControlItemSubject.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSubject.TextVisible = false;
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.AllowHotTrack = false;
            this.emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItem8.Location = new System.Drawing.Point(159, 4);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(156, 93);
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 4);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(10, 93);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelTime;
            this.layoutControlItem1.Location = new System.Drawing.Point(315, 4);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(64, 93);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 97);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(389, 13);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(379, 4);
            this.emptySpaceItem7.MaxSize = new System.Drawing.Size(10, 0);
            this.emptySpaceItem7.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(10, 93);
            this.emptySpaceItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlEntrance
            // 
            this.layoutControlEntrance.Control = this.labelEntrance;
            this.layoutControlEntrance.Location = new System.Drawing.Point(10, 63);
            this.layoutControlEntrance.Name = "layoutControlEntrance";
            this.layoutControlEntrance.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
            this.layoutControlEntrance.Size = new System.Drawing.Size(149, 17);
            this.layoutControlEntrance.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlEntrance.TextVisible = false;
            // 
            // layoutControlDuration
            // 
            this.layoutControlDuration.Control = this.labelDisplayDuration;
            this.layoutControlDuration.Location = new System.Drawing.Point(10, 46);
            this.layoutControlDuration.Name = "layoutControlDuration";
            this.layoutControlDuration.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
            this.layoutControlDuration.Size = new System.Drawing.Size(149, 17);
            this.layoutControlDuration.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlDuration.TextVisible = false;
            // 
            // layoutControlItemGroup
            // 
            this.layoutControlItemGroup.Control = this.labelGroup;
            this.layoutControlItemGroup.CustomizationFormText = "layoutControlItemGroup";
            this.layoutControlItemGroup.Location = new System.Drawing.Point(10, 80);
            this.layoutControlItemGroup.Name = "layoutControlItemGroup";
            this.layoutControlItemGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
            this.layoutControlItemGroup.Size = new System.Drawing.Size(149, 17);
            this.layoutControlItemGroup.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGroup.TextVisible = false;
            // 
            // AcdMailInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.layoutControl1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "AcdMailInformation";
            this.Size = new System.Drawing.Size(389, 140);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.percentBarExtStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUmsState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemPercentBarExtStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMailInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSubject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlEntrance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroup)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
