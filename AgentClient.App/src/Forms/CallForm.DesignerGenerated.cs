namespace AgentClient.App.Forms
{
    public sealed partial class FormCall : Form4Com, System.ComponentModel.INotifyPropertyChanged
    {
        #region [Methods] Windows Forms Designer generated code

        //Required by the Windows Forms Designer
        /// <summary>
        /// Initializes the designer. Do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCall));

            this.phoneNumberDomain = new AgentClient.App.Controls.PhoneNumberDomain();
            this.labelNextFollowUpDateTimeValue = new DevExpress.XtraEditors.LabelControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.labelPreWorkTime = new DevExpress.XtraEditors.LabelControl();
            this.labelWaitforNewCallTransformation = new DevExpress.XtraEditors.LabelControl();
            this.labelDeleteNextFollowUp = new System.Windows.Forms.LinkLabel();
            this.comboBoxResult = new DevExpress.XtraEditors.LookUpEdit();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.bankDataDomain = new AgentClient.App.Controls.BankDataDomain();
            this.alternateFixDataDomain = new AgentClient.App.Controls.FixDataDomain();
            this.addressFixDataDomain = new AgentClient.App.Controls.FixDataDomain();
            this.historyWithContactStatistic = new AgentClient.App.Controls.HistoryWithContactStatistic();
            this.labelContextState = new DevExpress.XtraEditors.LabelControl();
            this.labelWrapUpDuration = new DevExpress.XtraEditors.LabelControl();
            this.percentBarWrapUpHard = new DevExpress.XtraEditors.ProgressBarControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.buttonStartRecording = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonStartMultiRecording = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonStopRecording = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonVoiceBox = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonFax = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonWrongNumber = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonTermin = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonMessenger = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonAltCalendar = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonGuide = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonDialNow = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonAbort = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonNetAnnounceTerminate = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonNetAnnounceFollowUp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonTapiBusy = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonPause = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonHangUp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonInquiry = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonWrapUp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.ledStatus = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barEditItemIndividuelInput = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEditIndividuellInput = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.percentBarWrapUpSoft = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelCallDuration = new DevExpress.XtraEditors.LabelControl();
            this.labelRingingDuration = new DevExpress.XtraEditors.LabelControl();
            this.pictureBoxLogo = new DevExpress.XtraEditors.PictureEdit();
            this.labelCampaign = new DevExpress.XtraEditors.LabelControl();
            this.labelDataSetState = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupBoxRecordSet = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemRecordSet = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupBoxCampaign = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemCampaign = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupBoxRingingDuration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemRingingDuration = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupBoxAgentState = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemAgentState = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupLower = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupBoxPhone = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.groupBoxFixDataAddress = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupBoxFixDataAlternateAddress = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupBoxFixDataBank = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupBoxOptionalData = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.optionalDataDomain = new AgentClient.App.Controls.OptionalDataDomain();
            this.layoutControlGroupResult = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupTransformation = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemLogo = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupBoxWrapUpTime = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemWrapUpTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupBoxTalkTime = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemTalkTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupAppointment = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.groupBoxPreWork = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlPreWorkTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.timerStateTimeRefresher = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStopRec = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.recordingStopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newCallHistoryItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentBarWrapUpHard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIndividuellInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentBarWrapUpSoft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxRecordSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRecordSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxCampaign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCampaign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxRingingDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRingingDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxAgentState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAgentState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupLower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFixDataAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFixDataAlternateAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFixDataBank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOptionalData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTransformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxWrapUpTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWrapUpTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxTalkTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTalkTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAppointment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPreWork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlPreWorkTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).BeginInit();
            this.contextMenuStopRec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newCallHistoryItemBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // phoneNumberDomain
            // 
            this.phoneNumberDomain.AbleToChangePhoneNumberData = false;
            this.phoneNumberDomain.AbleToDialNowChangedPhoneNumber = false;
            resources.ApplyResources(this.phoneNumberDomain, "phoneNumberDomain");
            this.phoneNumberDomain.Name = "phoneNumberDomain";
            // 
            // labelNextFollowUpDateTimeValue
            // 
            this.labelNextFollowUpDateTimeValue.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelNextFollowUpDateTimeValue.Appearance.ForeColor")));
            this.labelNextFollowUpDateTimeValue.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.labelNextFollowUpDateTimeValue, "labelNextFollowUpDateTimeValue");
            this.labelNextFollowUpDateTimeValue.Name = "labelNextFollowUpDateTimeValue";
            this.labelNextFollowUpDateTimeValue.StyleController = this.layoutControl;
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.labelPreWorkTime);
            this.layoutControl.Controls.Add(this.labelWaitforNewCallTransformation);
            this.layoutControl.Controls.Add(this.labelDeleteNextFollowUp);
            this.layoutControl.Controls.Add(this.comboBoxResult);
            this.layoutControl.Controls.Add(this.labelNextFollowUpDateTimeValue);
            this.layoutControl.Controls.Add(this.textBoxComment);
            this.layoutControl.Controls.Add(this.bankDataDomain);
            this.layoutControl.Controls.Add(this.alternateFixDataDomain);
            this.layoutControl.Controls.Add(this.addressFixDataDomain);
            this.layoutControl.Controls.Add(this.historyWithContactStatistic);
            this.layoutControl.Controls.Add(this.labelContextState);
            this.layoutControl.Controls.Add(this.labelWrapUpDuration);
            this.layoutControl.Controls.Add(this.percentBarWrapUpHard);
            this.layoutControl.Controls.Add(this.percentBarWrapUpSoft);
            this.layoutControl.Controls.Add(this.labelCallDuration);
            this.layoutControl.Controls.Add(this.labelRingingDuration);
            this.layoutControl.Controls.Add(this.pictureBoxLogo);
            this.layoutControl.Controls.Add(this.labelCampaign);
            this.layoutControl.Controls.Add(this.labelDataSetState);
            this.layoutControl.Controls.Add(this.phoneNumberDomain);
            this.layoutControl.Controls.Add(this.optionalDataDomain);
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(339, 252, 768, 767);
            this.layoutControl.Root = this.layoutControlGroup1;
            // 
            // labelPreWorkTime
            // 
            this.labelPreWorkTime.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelPreWorkTime.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelPreWorkTime, "labelPreWorkTime");
            this.labelPreWorkTime.Name = "labelPreWorkTime";
            this.labelPreWorkTime.StyleController = this.layoutControl;
            // 
            // labelWaitforNewCallTransformation
            // 
            this.labelWaitforNewCallTransformation.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelWaitforNewCallTransformation.Appearance.BackColor")));
            this.labelWaitforNewCallTransformation.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelWaitforNewCallTransformation.Appearance.Font")));
            this.labelWaitforNewCallTransformation.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelWaitforNewCallTransformation.Appearance.ForeColor")));
            this.labelWaitforNewCallTransformation.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.labelWaitforNewCallTransformation, "labelWaitforNewCallTransformation");
            this.labelWaitforNewCallTransformation.Name = "labelWaitforNewCallTransformation";
            this.labelWaitforNewCallTransformation.StyleController = this.layoutControl;
            // 
            // labelDeleteNextFollowUp
            // 
            this.labelDeleteNextFollowUp.BackColor = System.Drawing.Color.Transparent;
            this.labelDeleteNextFollowUp.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelDeleteNextFollowUp, "labelDeleteNextFollowUp");
            this.labelDeleteNextFollowUp.LinkColor = System.Drawing.Color.White;
            this.labelDeleteNextFollowUp.Name = "labelDeleteNextFollowUp";
            this.labelDeleteNextFollowUp.TabStop = true;
            this.labelDeleteNextFollowUp.VisitedLinkColor = System.Drawing.Color.White;
            this.labelDeleteNextFollowUp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLabelDeleteNextFollowUpLinkClicked);
            // 
            // comboBoxResult
            // 
            resources.ApplyResources(this.comboBoxResult, "comboBoxResult");
            this.comboBoxResult.Name = "comboBoxResult";
            this.comboBoxResult.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxResult.Properties.Buttons"))))});
            this.comboBoxResult.Properties.NullText = resources.GetString("comboBoxResult.Properties.NullText");
            this.comboBoxResult.StyleController = this.layoutControl;
            // 
            // textBoxComment
            // 
            resources.ApplyResources(this.textBoxComment, "textBoxComment");
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.DoubleClick += new System.EventHandler(this.TextBoxCommentDoubleClick);
            this.textBoxComment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxCommentKeyDown);
            // 
            // bankDataDomain
            // 
            resources.ApplyResources(this.bankDataDomain, "bankDataDomain");
            this.bankDataDomain.Name = "bankDataDomain";
            // 
            // alternateFixDataDomain
            // 
            resources.ApplyResources(this.alternateFixDataDomain, "alternateFixDataDomain");
            this.alternateFixDataDomain.Name = "alternateFixDataDomain";
            // 
            // addressFixDataDomain
            // 
            resources.ApplyResources(this.addressFixDataDomain, "addressFixDataDomain");
            this.addressFixDataDomain.Name = "addressFixDataDomain";
            // 
            // historyWithContactStatistic
            // 
            resources.ApplyResources(this.historyWithContactStatistic, "historyWithContactStatistic");
            this.historyWithContactStatistic.Name = "historyWithContactStatistic";
            // 
            // labelContextState
            // 
            this.labelContextState.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.labelContextState, "labelContextState");
            this.labelContextState.Name = "labelContextState";
            this.labelContextState.StyleController = this.layoutControl;
            // 
            // labelWrapUpDuration
            // 
            resources.ApplyResources(this.labelWrapUpDuration, "labelWrapUpDuration");
            this.labelWrapUpDuration.Name = "labelWrapUpDuration";
            this.labelWrapUpDuration.StyleController = this.layoutControl;
            // 
            // percentBarWrapUpHard
            // 
            resources.ApplyResources(this.percentBarWrapUpHard, "percentBarWrapUpHard");
            this.percentBarWrapUpHard.MenuManager = this.barManager;
            this.percentBarWrapUpHard.Name = "percentBarWrapUpHard";
            this.percentBarWrapUpHard.StyleController = this.layoutControl;
            // 
            // barManager
            // 
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonTermin,
            this.buttonMessenger,
            this.buttonAltCalendar,
            this.buttonGuide,
            this.buttonDialNow,
            this.buttonAbort,
            this.buttonWrongNumber,
            this.buttonFax,
            this.buttonVoiceBox,
            this.buttonNetAnnounceTerminate,
            this.buttonNetAnnounceFollowUp,
            this.buttonTapiBusy,
            this.buttonPause,
            this.buttonHangUp,
            this.buttonInquiry,
            this.buttonWrapUp,
            this.ledStatus,
            this.buttonStopRecording,
            this.buttonStartRecording,
            this.buttonStartMultiRecording,
            this.barStaticItem1,
            this.barEditItemIndividuelInput});
            this.barManager.MaxItemId = 28;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEditIndividuellInput});
            this.barManager.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Statusleiste";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonStartRecording, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonStartMultiRecording, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonStopRecording, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonVoiceBox, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonFax, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonWrongNumber, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonTermin, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonMessenger, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonAltCalendar, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonGuide, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonDialNow, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonAbort, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonNetAnnounceTerminate, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonNetAnnounceFollowUp, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonTapiBusy, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonPause, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonHangUp, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonInquiry, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonWrapUp, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.ledStatus, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DisableCustomization = true;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.MultiLine = true;
            this.bar3.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar3, "bar3");
            // 
            // buttonStartRecording
            // 
            this.buttonStartRecording.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.buttonStartRecording, "buttonStartRecording");
            this.buttonStartRecording.Glyph = global::AgentClient.App.Properties.Resources.aufnahme_bereit;
            this.buttonStartRecording.Id = 21;
            this.buttonStartRecording.Name = "buttonStartRecording";
            this.buttonStartRecording.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonStartRecording_Click);
            // 
            // buttonStartMultiRecording
            // 
            this.buttonStartMultiRecording.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.buttonStartMultiRecording.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.buttonStartMultiRecording, "buttonStartMultiRecording");
            this.buttonStartMultiRecording.Glyph = global::AgentClient.App.Properties.Resources.aufnahme_bereit;
            this.buttonStartMultiRecording.Id = 22;
            this.buttonStartMultiRecording.Name = "buttonStartMultiRecording";
            // 
            // buttonStopRecording
            // 
            this.buttonStopRecording.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.buttonStopRecording, "buttonStopRecording");
            this.buttonStopRecording.Glyph = global::AgentClient.App.Properties.Resources.aufnahme_an;
            this.buttonStopRecording.Id = 20;
            this.buttonStopRecording.Name = "buttonStopRecording";
            // 
            // buttonVoiceBox
            // 
            this.buttonVoiceBox.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.buttonVoiceBox, "buttonVoiceBox");
            this.buttonVoiceBox.Glyph = global::AgentClient.App.Properties.Resources.aufnahme;
            this.buttonVoiceBox.Id = 9;
            this.buttonVoiceBox.Name = "buttonVoiceBox";
            this.buttonVoiceBox.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonVoiceBox_Click);
            // 
            // buttonFax
            // 
            this.buttonFax.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.buttonFax, "buttonFax");
            this.buttonFax.Glyph = global::AgentClient.App.Properties.Resources.fax_24x24;
            this.buttonFax.Id = 8;
            this.buttonFax.Name = "buttonFax";
            this.buttonFax.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonFax_Click);
            // 
            // buttonWrongNumber
            // 
            this.buttonWrongNumber.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.buttonWrongNumber, "buttonWrongNumber");
            this.buttonWrongNumber.Glyph = global::AgentClient.App.Properties.Resources.falsche_rufnummer_24x24;
            this.buttonWrongNumber.Id = 7;
            this.buttonWrongNumber.Name = "buttonWrongNumber";
            this.buttonWrongNumber.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonWrongNumber_Click);
            // 
            // buttonTermin
            // 
            this.buttonTermin.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.buttonTermin, "buttonTermin");
            this.buttonTermin.Glyph = global::AgentClient.App.Properties.Resources.termin_wiedervorlage_25x25;
            this.buttonTermin.Id = 0;
            this.buttonTermin.Name = "buttonTermin";
            this.buttonTermin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonTermin_Click);
            // 
            // buttonMessenger
            // 
            this.buttonMessenger.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.buttonMessenger, "buttonMessenger");
            this.buttonMessenger.Glyph = global::AgentClient.App.Properties.Resources.messenger1;
            this.buttonMessenger.Id = 1;
            this.buttonMessenger.Name = "buttonMessenger";
            this.buttonMessenger.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonMessenger_Click);
            // 
            // buttonAltCalendar
            // 
            this.buttonAltCalendar.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.buttonAltCalendar, "buttonAltCalendar");
            this.buttonAltCalendar.Glyph = global::AgentClient.App.Properties.Resources.kalender_25x25;
            this.buttonAltCalendar.Id = 2;
            this.buttonAltCalendar.Name = "buttonAltCalendar";
            this.buttonAltCalendar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonAltCalendar_Click);
            // 
            // buttonGuide
            // 
            this.buttonGuide.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.buttonGuide, "buttonGuide");
            this.buttonGuide.Glyph = global::AgentClient.App.Properties.Resources.leitfaden;
            this.buttonGuide.Id = 4;
            this.buttonGuide.Name = "buttonGuide";
            this.buttonGuide.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonGuide_Click);
            // 
            // buttonDialNow
            // 
            this.buttonDialNow.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.buttonDialNow, "buttonDialNow");
            this.buttonDialNow.Glyph = global::AgentClient.App.Properties.Resources.anrufen;
            this.buttonDialNow.Id = 5;
            this.buttonDialNow.Name = "buttonDialNow";
            this.buttonDialNow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonDialNow_Click);
            // 
            // buttonAbort
            // 
            this.buttonAbort.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.buttonAbort, "buttonAbort");
            this.buttonAbort.Glyph = global::AgentClient.App.Properties.Resources.delete_16x16;
            this.buttonAbort.Id = 6;
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonAbort_Click);
            // 
            // buttonNetAnnounceTerminate
            // 
            this.buttonNetAnnounceTerminate.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.buttonNetAnnounceTerminate, "buttonNetAnnounceTerminate");
            this.buttonNetAnnounceTerminate.Glyph = global::AgentClient.App.Properties.Resources.messenger1;
            this.buttonNetAnnounceTerminate.Id = 10;
            this.buttonNetAnnounceTerminate.Name = "buttonNetAnnounceTerminate";
            this.buttonNetAnnounceTerminate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonNetAnnounceTerminate_Click);
            // 
            // buttonNetAnnounceFollowUp
            // 
            this.buttonNetAnnounceFollowUp.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.buttonNetAnnounceFollowUp, "buttonNetAnnounceFollowUp");
            this.buttonNetAnnounceFollowUp.Glyph = global::AgentClient.App.Properties.Resources.messenger1;
            this.buttonNetAnnounceFollowUp.Id = 11;
            this.buttonNetAnnounceFollowUp.Name = "buttonNetAnnounceFollowUp";
            this.buttonNetAnnounceFollowUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonNetAnnounceFollowUpClick);
            // 
            // buttonTapiBusy
            // 
            this.buttonTapiBusy.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.buttonTapiBusy, "buttonTapiBusy");
            this.buttonTapiBusy.Glyph = global::AgentClient.App.Properties.Resources.lautsprecher_aus_24x24;
            this.buttonTapiBusy.Id = 12;
            this.buttonTapiBusy.Name = "buttonTapiBusy";
            this.buttonTapiBusy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonTapiBusy_Click);
            // 
            // buttonPause
            // 
            this.buttonPause.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.buttonPause.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.buttonPause, "buttonPause");
            this.buttonPause.Glyph = global::AgentClient.App.Properties.Resources.pause;
            this.buttonPause.Id = 26;
            this.buttonPause.Name = "buttonPause";
            // 
            // buttonHangUp
            // 
            this.buttonHangUp.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.buttonHangUp.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.buttonHangUp, "buttonHangUp");
            this.buttonHangUp.Glyph = global::AgentClient.App.Properties.Resources.auflegen;
            this.buttonHangUp.Id = 27;
            this.buttonHangUp.Name = "buttonHangUp";
            // 
            // buttonInquiry
            // 
            this.buttonInquiry.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.buttonInquiry, "buttonInquiry");
            this.buttonInquiry.Glyph = global::AgentClient.App.Properties.Resources.Rückfrage_Size241;
            this.buttonInquiry.Id = 16;
            this.buttonInquiry.Name = "buttonInquiry";
            this.buttonInquiry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonInquiry_Click);
            // 
            // buttonWrapUp
            // 
            this.buttonWrapUp.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.buttonWrapUp, "buttonWrapUp");
            this.buttonWrapUp.Glyph = global::AgentClient.App.Properties.Resources.check_green_24x24;
            this.buttonWrapUp.Id = 17;
            this.buttonWrapUp.Name = "buttonWrapUp";
            this.buttonWrapUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnButtonWrapUp_Click);
            // 
            // ledStatus
            // 
            this.ledStatus.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.ledStatus, "ledStatus");
            this.ledStatus.Glyph = global::AgentClient.App.Properties.Resources.Led_Green_Embedded_17;
            this.ledStatus.Id = 18;
            this.ledStatus.Name = "ledStatus";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barStaticItem1
            // 
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 24;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barEditItemIndividuelInput
            // 
            resources.ApplyResources(this.barEditItemIndividuelInput, "barEditItemIndividuelInput");
            this.barEditItemIndividuelInput.Edit = this.repositoryItemTextEditIndividuellInput;
            this.barEditItemIndividuelInput.Glyph = global::AgentClient.App.Properties.Resources.shortcuts_24x24;
            this.barEditItemIndividuelInput.Id = 25;
            this.barEditItemIndividuelInput.Name = "barEditItemIndividuelInput";
            // 
            // repositoryItemTextEditIndividuellInput
            // 
            resources.ApplyResources(this.repositoryItemTextEditIndividuellInput, "repositoryItemTextEditIndividuellInput");
            this.repositoryItemTextEditIndividuellInput.Name = "repositoryItemTextEditIndividuellInput";
            // 
            // percentBarWrapUpSoft
            // 
            resources.ApplyResources(this.percentBarWrapUpSoft, "percentBarWrapUpSoft");
            this.percentBarWrapUpSoft.MenuManager = this.barManager;
            this.percentBarWrapUpSoft.Name = "percentBarWrapUpSoft";
            this.percentBarWrapUpSoft.StyleController = this.layoutControl;
            // 
            // labelCallDuration
            // 
            this.labelCallDuration.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.labelCallDuration, "labelCallDuration");
            this.labelCallDuration.Name = "labelCallDuration";
            this.labelCallDuration.StyleController = this.layoutControl;
            // 
            // labelRingingDuration
            // 
            this.labelRingingDuration.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.labelRingingDuration, "labelRingingDuration");
            this.labelRingingDuration.Name = "labelRingingDuration";
            this.labelRingingDuration.StyleController = this.layoutControl;
            // 
            // pictureBoxLogo
            // 
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.MenuManager = this.barManager;
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureBoxLogo.Properties.ShowMenu = false;
            this.pictureBoxLogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureBoxLogo.StyleController = this.layoutControl;
            // 
            // labelCampaign
            // 
            this.labelCampaign.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.labelCampaign, "labelCampaign");
            this.labelCampaign.Name = "labelCampaign";
            this.labelCampaign.StyleController = this.layoutControl;
            this.labelCampaign.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LabelInformationMouseDown);
            // 
            // labelDataSetState
            // 
            this.labelDataSetState.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.labelDataSetState, "labelDataSetState");
            this.labelDataSetState.Name = "labelDataSetState";
            this.labelDataSetState.StyleController = this.layoutControl;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupBoxRecordSet,
            this.groupBoxCampaign,
            this.groupBoxRingingDuration,
            this.groupBoxAgentState,
            this.layoutControlItem10,
            this.layoutControlGroupLower,
            this.layoutControlGroupResult,
            this.layoutControlGroupTransformation,
            this.layoutControlGroup2,
            this.groupBoxWrapUpTime,
            this.groupBoxTalkTime,
            this.layoutControlGroupAppointment,
            this.groupBoxPreWork,
            this.splitterItem});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1113, 628);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // groupBoxRecordSet
            // 
            this.groupBoxRecordSet.AppearanceGroup.Options.UseTextOptions = true;
            this.groupBoxRecordSet.AppearanceGroup.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupBoxRecordSet.BackgroundImageVisible = true;
            this.groupBoxRecordSet.BestFitWeight = 200;
            resources.ApplyResources(this.groupBoxRecordSet, "groupBoxRecordSet");
            this.groupBoxRecordSet.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemRecordSet});
            this.groupBoxRecordSet.Location = new System.Drawing.Point(0, 172);
            this.groupBoxRecordSet.Name = "groupBoxRecordSet";
            this.groupBoxRecordSet.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupBoxRecordSet.Size = new System.Drawing.Size(128, 40);
            this.groupBoxRecordSet.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 0, 2, 0);
            // 
            // layoutControlItemRecordSet
            // 
            this.layoutControlItemRecordSet.BestFitWeight = 200;
            this.layoutControlItemRecordSet.Control = this.labelDataSetState;
            resources.ApplyResources(this.layoutControlItemRecordSet, "layoutControlItemRecordSet");
            this.layoutControlItemRecordSet.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemRecordSet.Name = "layoutControlItemRecordSet";
            this.layoutControlItemRecordSet.Size = new System.Drawing.Size(124, 17);
            this.layoutControlItemRecordSet.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRecordSet.TextVisible = false;
            // 
            // groupBoxCampaign
            // 
            this.groupBoxCampaign.AppearanceGroup.Options.UseTextOptions = true;
            this.groupBoxCampaign.AppearanceGroup.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupBoxCampaign.BackgroundImageVisible = true;
            this.groupBoxCampaign.BestFitWeight = 200;
            resources.ApplyResources(this.groupBoxCampaign, "groupBoxCampaign");
            this.groupBoxCampaign.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemCampaign});
            this.groupBoxCampaign.Location = new System.Drawing.Point(128, 0);
            this.groupBoxCampaign.Name = "groupBoxCampaign";
            this.groupBoxCampaign.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupBoxCampaign.Size = new System.Drawing.Size(114, 212);
            this.groupBoxCampaign.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            // 
            // layoutControlItemCampaign
            // 
            this.layoutControlItemCampaign.BestFitWeight = 200;
            this.layoutControlItemCampaign.Control = this.labelCampaign;
            resources.ApplyResources(this.layoutControlItemCampaign, "layoutControlItemCampaign");
            this.layoutControlItemCampaign.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemCampaign.Name = "layoutControlItemCampaign";
            this.layoutControlItemCampaign.Size = new System.Drawing.Size(112, 189);
            this.layoutControlItemCampaign.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCampaign.TextVisible = false;
            // 
            // groupBoxRingingDuration
            // 
            this.groupBoxRingingDuration.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.groupBoxRingingDuration.AppearanceGroup.Options.UseTextOptions = true;
            this.groupBoxRingingDuration.AppearanceGroup.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupBoxRingingDuration.AppearanceGroup.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.groupBoxRingingDuration.BackgroundImageVisible = true;
            resources.ApplyResources(this.groupBoxRingingDuration, "groupBoxRingingDuration");
            this.groupBoxRingingDuration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemRingingDuration});
            this.groupBoxRingingDuration.Location = new System.Drawing.Point(498, 0);
            this.groupBoxRingingDuration.Name = "groupBoxRingingDuration";
            this.groupBoxRingingDuration.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupBoxRingingDuration.Size = new System.Drawing.Size(97, 212);
            this.groupBoxRingingDuration.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            // 
            // layoutControlItemRingingDuration
            // 
            this.layoutControlItemRingingDuration.Control = this.labelRingingDuration;
            resources.ApplyResources(this.layoutControlItemRingingDuration, "layoutControlItemRingingDuration");
            this.layoutControlItemRingingDuration.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemRingingDuration.Name = "layoutControlItemRingingDuration";
            this.layoutControlItemRingingDuration.Size = new System.Drawing.Size(95, 189);
            this.layoutControlItemRingingDuration.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRingingDuration.TextVisible = false;
            // 
            // groupBoxAgentState
            // 
            this.groupBoxAgentState.AppearanceGroup.Options.UseTextOptions = true;
            this.groupBoxAgentState.AppearanceGroup.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupBoxAgentState.BackgroundImageVisible = true;
            resources.ApplyResources(this.groupBoxAgentState, "groupBoxAgentState");
            this.groupBoxAgentState.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAgentState});
            this.groupBoxAgentState.Location = new System.Drawing.Point(914, 0);
            this.groupBoxAgentState.Name = "groupBoxAgentState";
            this.groupBoxAgentState.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupBoxAgentState.Size = new System.Drawing.Size(199, 212);
            this.groupBoxAgentState.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 0);
            // 
            // layoutControlItemAgentState
            // 
            this.layoutControlItemAgentState.Control = this.labelContextState;
            resources.ApplyResources(this.layoutControlItemAgentState, "layoutControlItemAgentState");
            this.layoutControlItemAgentState.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAgentState.Name = "layoutControlItemAgentState";
            this.layoutControlItemAgentState.Size = new System.Drawing.Size(195, 189);
            this.layoutControlItemAgentState.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAgentState.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.historyWithContactStatistic;
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 237);
            this.layoutControlItem10.MinSize = new System.Drawing.Size(1113, 104);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutControlItem10.Size = new System.Drawing.Size(1113, 338);
            this.layoutControlItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlGroupLower
            // 
            this.layoutControlGroupLower.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupBoxPhone,
            this.tabbedControlGroup1,
            this.groupBoxOptionalData});
            this.layoutControlGroupLower.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupLower.Name = "layoutControlGroupLower";
            this.layoutControlGroupLower.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupLower.Size = new System.Drawing.Size(128, 172);
            this.layoutControlGroupLower.TextVisible = false;
            // 
            // groupBoxPhone
            // 
            resources.ApplyResources(this.groupBoxPhone, "groupBoxPhone");
            this.groupBoxPhone.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem11});
            this.groupBoxPhone.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPhone.Name = "groupBoxPhone";
            this.groupBoxPhone.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupBoxPhone.Size = new System.Drawing.Size(122, 59);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.phoneNumberDomain;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(116, 34);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            resources.ApplyResources(this.tabbedControlGroup1, "tabbedControlGroup1");
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 59);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.tabbedControlGroup1.SelectedTabPage = this.groupBoxFixDataAddress;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(122, 82);
            this.tabbedControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, -2, 0, -2);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupBoxFixDataAddress,
            this.groupBoxFixDataAlternateAddress,
            this.groupBoxFixDataBank});
            // 
            // groupBoxFixDataAddress
            // 
            resources.ApplyResources(this.groupBoxFixDataAddress, "groupBoxFixDataAddress");
            this.groupBoxFixDataAddress.GroupBordersVisible = false;
            this.groupBoxFixDataAddress.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem12});
            this.groupBoxFixDataAddress.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFixDataAddress.Name = "groupBoxFixDataAddress";
            this.groupBoxFixDataAddress.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupBoxFixDataAddress.Size = new System.Drawing.Size(116, 56);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.addressFixDataDomain;
            resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(116, 56);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // groupBoxFixDataAlternateAddress
            // 
            resources.ApplyResources(this.groupBoxFixDataAlternateAddress, "groupBoxFixDataAlternateAddress");
            this.groupBoxFixDataAlternateAddress.GroupBordersVisible = false;
            this.groupBoxFixDataAlternateAddress.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem13});
            this.groupBoxFixDataAlternateAddress.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFixDataAlternateAddress.Name = "groupBoxFixDataAlternateAddress";
            this.groupBoxFixDataAlternateAddress.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupBoxFixDataAlternateAddress.Size = new System.Drawing.Size(116, 56);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.alternateFixDataDomain;
            resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(116, 56);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // groupBoxFixDataBank
            // 
            resources.ApplyResources(this.groupBoxFixDataBank, "groupBoxFixDataBank");
            this.groupBoxFixDataBank.GroupBordersVisible = false;
            this.groupBoxFixDataBank.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem14});
            this.groupBoxFixDataBank.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFixDataBank.Name = "groupBoxFixDataBank";
            this.groupBoxFixDataBank.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupBoxFixDataBank.Size = new System.Drawing.Size(116, 56);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.bankDataDomain;
            resources.ApplyResources(this.layoutControlItem14, "layoutControlItem14");
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(116, 56);
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // groupBoxOptionalData
            // 
            resources.ApplyResources(this.groupBoxOptionalData, "groupBoxOptionalData");
            this.groupBoxOptionalData.GroupBordersVisible = false;
            this.groupBoxOptionalData.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem15});
            this.groupBoxOptionalData.Location = new System.Drawing.Point(0, 141);
            this.groupBoxOptionalData.Name = "groupBoxOptionalData";
            this.groupBoxOptionalData.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupBoxOptionalData.Size = new System.Drawing.Size(122, 25);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.optionalDataDomain;
            resources.ApplyResources(this.layoutControlItem15, "layoutControlItem15");
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem15.MinSize = new System.Drawing.Size(50, 25);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(122, 25);
            this.layoutControlItem15.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            // 
            // optionalDataDomain
            // 
            resources.ApplyResources(this.optionalDataDomain, "optionalDataDomain");
            this.optionalDataDomain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(243)))), ((int)(((byte)(240)))));
            this.optionalDataDomain.Name = "optionalDataDomain";
            // 
            // layoutControlGroupResult
            // 
            resources.ApplyResources(this.layoutControlGroupResult, "layoutControlGroupResult");
            this.layoutControlGroupResult.GroupBordersVisible = false;
            this.layoutControlGroupResult.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem20,
            this.layoutControlItem19});
            this.layoutControlGroupResult.Location = new System.Drawing.Point(0, 599);
            this.layoutControlGroupResult.Name = "layoutControlGroupResult";
            this.layoutControlGroupResult.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupResult.Size = new System.Drawing.Size(1113, 24);
            this.layoutControlGroupResult.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.comboBoxResult;
            resources.ApplyResources(this.layoutControlItem20, "layoutControlItem20");
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(269, 24);
            this.layoutControlItem20.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem20.TextSize = new System.Drawing.Size(53, 13);
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.textBoxComment;
            resources.ApplyResources(this.layoutControlItem19, "layoutControlItem19");
            this.layoutControlItem19.Location = new System.Drawing.Point(269, 0);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(844, 24);
            this.layoutControlItem19.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem19.TextSize = new System.Drawing.Size(53, 13);
            // 
            // layoutControlGroupTransformation
            // 
            this.layoutControlGroupTransformation.BackgroundImage = global::AgentClient.App.Properties.Resources.GradientGlassRed;
            this.layoutControlGroupTransformation.BackgroundImageVisible = true;
            resources.ApplyResources(this.layoutControlGroupTransformation, "layoutControlGroupTransformation");
            this.layoutControlGroupTransformation.GroupBordersVisible = false;
            this.layoutControlGroupTransformation.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem18});
            this.layoutControlGroupTransformation.Location = new System.Drawing.Point(0, 212);
            this.layoutControlGroupTransformation.Name = "layoutControlGroupTransformation";
            this.layoutControlGroupTransformation.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupTransformation.Size = new System.Drawing.Size(1113, 25);
            this.layoutControlGroupTransformation.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupTransformation.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.labelWaitforNewCallTransformation;
            resources.ApplyResources(this.layoutControlItem18, "layoutControlItem18");
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(1113, 25);
            this.layoutControlItem18.TextLocation = DevExpress.Utils.Locations.Default;
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.BestFitWeight = 50;
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemLogo});
            this.layoutControlGroup2.Location = new System.Drawing.Point(242, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(256, 212);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItemLogo
            // 
            this.layoutControlItemLogo.Control = this.pictureBoxLogo;
            resources.ApplyResources(this.layoutControlItemLogo, "layoutControlItemLogo");
            this.layoutControlItemLogo.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemLogo.MaxSize = new System.Drawing.Size(0, 51);
            this.layoutControlItemLogo.MinSize = new System.Drawing.Size(24, 24);
            this.layoutControlItemLogo.Name = "layoutControlItemLogo";
            this.layoutControlItemLogo.Size = new System.Drawing.Size(256, 212);
            this.layoutControlItemLogo.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemLogo.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemLogo.TextVisible = false;
            // 
            // groupBoxWrapUpTime
            // 
            this.groupBoxWrapUpTime.AppearanceGroup.Options.UseTextOptions = true;
            this.groupBoxWrapUpTime.AppearanceGroup.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupBoxWrapUpTime.BackgroundImageVisible = true;
            resources.ApplyResources(this.groupBoxWrapUpTime, "groupBoxWrapUpTime");
            this.groupBoxWrapUpTime.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItemWrapUpTime});
            this.groupBoxWrapUpTime.Location = new System.Drawing.Point(692, 0);
            this.groupBoxWrapUpTime.Name = "groupBoxWrapUpTime";
            this.groupBoxWrapUpTime.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupBoxWrapUpTime.Size = new System.Drawing.Size(111, 212);
            this.groupBoxWrapUpTime.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.percentBarWrapUpSoft;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(60, 0);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(50, 14);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.layoutControlItem6.Size = new System.Drawing.Size(59, 102);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.percentBarWrapUpHard;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 102);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(60, 0);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(50, 12);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem7.Size = new System.Drawing.Size(59, 87);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItemWrapUpTime
            // 
            this.layoutControlItemWrapUpTime.Control = this.labelWrapUpDuration;
            resources.ApplyResources(this.layoutControlItemWrapUpTime, "layoutControlItemWrapUpTime");
            this.layoutControlItemWrapUpTime.Location = new System.Drawing.Point(59, 0);
            this.layoutControlItemWrapUpTime.MaxSize = new System.Drawing.Size(50, 0);
            this.layoutControlItemWrapUpTime.MinSize = new System.Drawing.Size(33, 17);
            this.layoutControlItemWrapUpTime.Name = "layoutControlItemWrapUpTime";
            this.layoutControlItemWrapUpTime.Size = new System.Drawing.Size(50, 189);
            this.layoutControlItemWrapUpTime.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemWrapUpTime.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemWrapUpTime.TextVisible = false;
            // 
            // groupBoxTalkTime
            // 
            this.groupBoxTalkTime.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.groupBoxTalkTime.AppearanceGroup.Options.UseTextOptions = true;
            this.groupBoxTalkTime.AppearanceGroup.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupBoxTalkTime.BackgroundImageVisible = true;
            resources.ApplyResources(this.groupBoxTalkTime, "groupBoxTalkTime");
            this.groupBoxTalkTime.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemTalkTime});
            this.groupBoxTalkTime.Location = new System.Drawing.Point(595, 0);
            this.groupBoxTalkTime.Name = "groupBoxTalkTime";
            this.groupBoxTalkTime.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupBoxTalkTime.Size = new System.Drawing.Size(97, 212);
            this.groupBoxTalkTime.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            // 
            // layoutControlItemTalkTime
            // 
            this.layoutControlItemTalkTime.Control = this.labelCallDuration;
            resources.ApplyResources(this.layoutControlItemTalkTime, "layoutControlItemTalkTime");
            this.layoutControlItemTalkTime.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemTalkTime.MaxSize = new System.Drawing.Size(95, 0);
            this.layoutControlItemTalkTime.MinSize = new System.Drawing.Size(33, 17);
            this.layoutControlItemTalkTime.Name = "layoutControlItemTalkTime";
            this.layoutControlItemTalkTime.Size = new System.Drawing.Size(95, 189);
            this.layoutControlItemTalkTime.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemTalkTime.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemTalkTime.TextVisible = false;
            // 
            // layoutControlGroupAppointment
            // 
            this.layoutControlGroupAppointment.BackgroundImage = global::AgentClient.App.Properties.Resources.GradientGlassBlue;
            this.layoutControlGroupAppointment.BackgroundImageVisible = true;
            resources.ApplyResources(this.layoutControlGroupAppointment, "layoutControlGroupAppointment");
            this.layoutControlGroupAppointment.GroupBordersVisible = false;
            this.layoutControlGroupAppointment.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem16,
            this.layoutControlItem17,
            this.emptySpaceItem1,
            this.emptySpaceItem2});
            this.layoutControlGroupAppointment.Location = new System.Drawing.Point(0, 575);
            this.layoutControlGroupAppointment.Name = "layoutControlGroupAppointment";
            this.layoutControlGroupAppointment.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupAppointment.Size = new System.Drawing.Size(1113, 24);
            this.layoutControlGroupAppointment.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.labelNextFollowUpDateTimeValue;
            resources.ApplyResources(this.layoutControlItem16, "layoutControlItem16");
            this.layoutControlItem16.Location = new System.Drawing.Point(520, 0);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(8, 24);
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.labelDeleteNextFollowUp;
            resources.ApplyResources(this.layoutControlItem17, "layoutControlItem17");
            this.layoutControlItem17.Location = new System.Drawing.Point(528, 0);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 0, 2, 2);
            this.layoutControlItem17.Size = new System.Drawing.Size(65, 24);
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(520, 24);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(593, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(520, 24);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // groupBoxPreWork
            // 
            this.groupBoxPreWork.AppearanceGroup.Options.UseTextOptions = true;
            this.groupBoxPreWork.AppearanceGroup.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupBoxPreWork.AppearanceGroup.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.groupBoxPreWork.BackgroundImageVisible = true;
            resources.ApplyResources(this.groupBoxPreWork, "groupBoxPreWork");
            this.groupBoxPreWork.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlPreWorkTime});
            this.groupBoxPreWork.Location = new System.Drawing.Point(803, 0);
            this.groupBoxPreWork.Name = "groupBoxPreWork";
            this.groupBoxPreWork.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupBoxPreWork.Size = new System.Drawing.Size(111, 212);
            this.groupBoxPreWork.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            // 
            // layoutControlPreWorkTime
            // 
            this.layoutControlPreWorkTime.Control = this.labelPreWorkTime;
            this.layoutControlPreWorkTime.Location = new System.Drawing.Point(0, 0);
            this.layoutControlPreWorkTime.MinSize = new System.Drawing.Size(109, 17);
            this.layoutControlPreWorkTime.Name = "layoutControlPreWorkTime";
            this.layoutControlPreWorkTime.Size = new System.Drawing.Size(109, 189);
            this.layoutControlPreWorkTime.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlPreWorkTime.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlPreWorkTime.TextVisible = false;
            // 
            // splitterItem
            // 
            this.splitterItem.AllowHotTrack = true;
            this.splitterItem.Location = new System.Drawing.Point(0, 623);
            this.splitterItem.Name = "splitterItem";
            this.splitterItem.Size = new System.Drawing.Size(1113, 5);
            // 
            // timerStateTimeRefresher
            // 
            this.timerStateTimeRefresher.Interval = 500;
            this.timerStateTimeRefresher.Tick += new System.EventHandler(this.HandleTimerStateTimeRefresher_Tick);
            // 
            // contextMenuStopRec
            // 
            this.contextMenuStopRec.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.recordingStopMenuItem});
            this.contextMenuStopRec.Name = "contextMenuStopRec";
            resources.ApplyResources(this.contextMenuStopRec, "contextMenuStopRec");
            // 
            // recordingStopMenuItem
            // 
            this.recordingStopMenuItem.Name = "recordingStopMenuItem";
            resources.ApplyResources(this.recordingStopMenuItem, "recordingStopMenuItem");
            this.recordingStopMenuItem.Click += new System.EventHandler(this.RecordingStopMenuItemClick);
            // 
            // newCallHistoryItemBindingSource
            // 
            this.newCallHistoryItemBindingSource.DataSource = typeof(AgentClient.Core.Dialer.ToGo.NewCallHistoryItem);
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "AgentClient-Skin";
            this.layoutControlGroupLower.AddItem(this.groupBoxPhone);
            this.layoutControlGroupLower.AddItem(this.tabbedControlGroup1);
            this.layoutControlGroupLower.AddItem(this.groupBoxOptionalData);
            this.layoutControlGroupLower.TextVisible = false;
            this.layoutControlGroupLower.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupLower.AllowDrawBackground = true;
            this.layoutControlGroupLower.Move(this.layoutControlItem10, DevExpress.XtraLayout.Utils.InsertType.Bottom);
            this.layoutControl.Root.Add(this.splitterItem);
            this.splitterItem.AllowHotTrack = true;
            this.splitterItem.FixedStyle = DevExpress.XtraLayout.SplitterItemFixedStyles.None;
            this.splitterItem.Move(this.layoutControlItem10, DevExpress.XtraLayout.Utils.InsertType.Bottom);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.Name = "FormCall";
            this.ResizeBegin += new System.EventHandler(this.FormCallResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.FormCallResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentBarWrapUpHard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIndividuellInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentBarWrapUpSoft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxRecordSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRecordSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxCampaign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCampaign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxRingingDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRingingDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxAgentState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAgentState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupLower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFixDataAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFixDataAlternateAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFixDataBank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOptionalData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTransformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxWrapUpTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWrapUpTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxTalkTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTalkTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAppointment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPreWork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlPreWorkTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).EndInit();
            this.contextMenuStopRec.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.newCallHistoryItemBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
