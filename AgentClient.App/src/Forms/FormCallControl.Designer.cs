using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Web;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection.Emit;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraBars;
using WeifenLuo.WinFormsUI.Docking;
using AgentClient.Core;
using AgentClient.App.Controls;
using AgentClient.App.Properties;
using AgentClient.Core.Acd;

namespace AgentClient.App.Forms
{
    partial class FormCallControl
    {
        /// <summary>
        /// Sets up every bar item and layout item between BeginInit and EndInit. MaxItemId is 68
        /// because it must stay above the highest item Id (67), so new items start at 68.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCallControl));
            this.comboBoxTarget = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.textBoxOperation = new DevExpress.XtraEditors.TextEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barCallSimple = new DevExpress.XtraBars.Bar();
            this.toolStripButtonMakeCall = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonAnswer = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonStartMute = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonStopMute = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonHold = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonBack = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonHangUp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonAddWrapUpTime = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonStartRecording = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonStopRecording = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonStartMultiRecording = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripSplitButtonHttpRequest = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonStopAutoRecording = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonJunk = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonEmergency = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonStopRecEval = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonBlindTransfer = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonTransfer = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonConsult = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonConference = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonInquiry = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barMail = new DevExpress.XtraBars.Bar();
            this.toolStripButtonStartDataSetProcessing = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonUmsInboundAbort = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonEmailTransfer = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonMultiEmailTransfer = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonFollowUp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonDeferChat = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonInterimReplies = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonUmsInboundTimeAdd = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonStopDataSetProcessing = new DevExpress.XtraBars.BarLargeButtonItem();
            this.toolStripButtonEmsSent = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barButtonsTop = new DevExpress.XtraBars.Bar();
            this.toolStripButtonMiniView = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripButtonMessager = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripLabelAgentNumberPreFix = new DevExpress.XtraBars.BarStaticItem();
            this.toolStripTextBoxAgentNumber = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.toolStripLabelAgentNumberPostFix = new DevExpress.XtraBars.BarStaticItem();
            this.toolStripButtonChangeNumber = new DevExpress.XtraBars.BarButtonItem();
            this.toolStripButtonAcdLogin = new DevExpress.XtraBars.BarButtonItem();
            this.buttonMeetMe = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuMeetMe = new DevExpress.XtraBars.PopupMenu(this.components);
            this.toolStripButtonAcdLogout = new DevExpress.XtraBars.BarButtonItem();
            this.buttonPause = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barEditItemIndividuelInput = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEditIndividuellInput = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.toolStripButtonReady = new DevExpress.XtraBars.BarButtonItem();
            this.buttonEmsStopp = new DevExpress.XtraBars.BarSubItem();
            this.buttonOM = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barStaticItemTitle = new DevExpress.XtraBars.BarStaticItem();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.comboBoxCostCenter = new DevExpress.XtraEditors.LookUpEdit();
            this.comboBoxGroup = new DevExpress.XtraEditors.LookUpEdit();
            this.textBoxConsultReason = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutConsultReason = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTarget = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCostCenter = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlOperation = new DevExpress.XtraLayout.LayoutControlItem();
            this.combinedDisplay = new AgentClient.App.Controls.AcdCombinedDisplay();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTarget.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxOperation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuMeetMe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIndividuellInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCostCenter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxConsultReason.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutConsultReason)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCostCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlOperation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxTarget
            // 
            resources.ApplyResources(this.comboBoxTarget, "comboBoxTarget");
            this.comboBoxTarget.Name = "comboBoxTarget";
            this.comboBoxTarget.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxTarget.Properties.Appearance.Font")));
            this.comboBoxTarget.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.comboBoxTarget.Properties.Appearance.Options.UseFont = true;
            this.comboBoxTarget.Properties.Appearance.Options.UseForeColor = true;
            this.comboBoxTarget.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxTarget.Properties.Buttons"))))});
            this.comboBoxTarget.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.comboBoxTarget.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.comboBoxTarget.StyleController = this.layoutControl;
            this.comboBoxTarget.EditValueChanged += new System.EventHandler(this.HandleComboBoxTargetSelectedIndexChanged);
            this.comboBoxTarget.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
            this.comboBoxTarget.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.HandleComboBoxTargetPreviewKeyDown);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.Controls.Add(this.textBoxOperation);
            this.layoutControl.Controls.Add(this.comboBoxCostCenter);
            this.layoutControl.Controls.Add(this.comboBoxGroup);
            this.layoutControl.Controls.Add(this.textBoxConsultReason);
            this.layoutControl.Controls.Add(this.comboBoxTarget);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-1040, 130, 772, 491);
            this.layoutControl.Root = this.layoutControlGroup1;
            // 
            // textBoxOperation
            // 
            resources.ApplyResources(this.textBoxOperation, "textBoxOperation");
            this.textBoxOperation.MenuManager = this.barManager;
            this.textBoxOperation.Name = "textBoxOperation";
            this.textBoxOperation.StyleController = this.layoutControl;
            this.textBoxOperation.TextChanged += new System.EventHandler(this.HandleOperationChanged);
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barCallSimple,
            this.barMail,
            this.barButtonsTop});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.toolStripButtonStartDataSetProcessing,
            this.toolStripButtonUmsInboundAbort,
            this.barSubItem2,
            this.toolStripButtonStopDataSetProcessing,
            this.toolStripButtonUmsInboundTimeAdd,
            this.toolStripButtonMakeCall,
            this.toolStripButtonAnswer,
            this.toolStripButtonHangUp,
            this.toolStripButtonHold,
            this.toolStripButtonBack,
            this.toolStripButtonReady,
            this.toolStripButtonBlindTransfer,
            this.toolStripButtonTransfer,
            this.toolStripButtonConsult,
            this.toolStripButtonConference,
            this.toolStripButtonInquiry,
            this.toolStripButtonStartMute,
            this.toolStripButtonStopMute,
            this.toolStripButtonAcdLogout,
            this.toolStripLabelAgentNumberPreFix,
            this.toolStripTextBoxAgentNumber,
            this.toolStripLabelAgentNumberPostFix,
            this.toolStripButtonAcdLogin,
            this.toolStripButtonChangeNumber,
            this.buttonPause,
            this.toolStripButtonEmergency,
            this.toolStripButtonStopRecEval,
            this.toolStripButtonJunk,
            this.toolStripButtonStopAutoRecording,
            this.toolStripButtonAddWrapUpTime,
            this.toolStripSplitButtonHttpRequest,
            this.buttonMeetMe,
            this.toolStripButtonStartRecording,
            this.toolStripButtonStopRecording,
            this.toolStripButtonStartMultiRecording,
            this.barStaticItemTitle,
            this.toolStripButtonMessager,
            this.barEditItemIndividuelInput,
            this.buttonEmsStopp,
            this.buttonOM,
            this.toolStripButtonMiniView,
            this.toolStripButtonFollowUp,
            this.toolStripButtonDeferChat,
            this.toolStripButtonEmailTransfer,
            this.toolStripButtonEmsSent,
            this.barLargeButtonInterimReplies,
            this.toolStripButtonMultiEmailTransfer});
            this.barManager.MainMenu = this.barButtonsTop;
            this.barManager.MaxItemId = 68;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPopupContainerEdit1,
            this.repositoryItemTextEdit,
            this.repositoryItemComboBox1,
            this.repositoryItemTextEditIndividuellInput});
            this.barManager.ToolTipController = this.toolTipController;
            // 
            // barCallSimple
            // 
            this.barCallSimple.BarName = "Benutzerdefiniert 3";
            this.barCallSimple.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barCallSimple.DockCol = 0;
            this.barCallSimple.DockRow = 1;
            this.barCallSimple.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barCallSimple.HideWhenMerging = DevExpress.Utils.DefaultBoolean.False;
            this.barCallSimple.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonMakeCall, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonAnswer, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonStartMute, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonStopMute, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonHold, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonBack, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonHangUp, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonAddWrapUpTime, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonStartRecording, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonStopRecording, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonStartMultiRecording, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripSplitButtonHttpRequest, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonStopAutoRecording, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonJunk, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonEmergency, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonStopRecEval, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonBlindTransfer, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonTransfer, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonConsult, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonConference, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonInquiry, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.barCallSimple.OptionsBar.AllowQuickCustomization = false;
            this.barCallSimple.OptionsBar.DisableClose = true;
            this.barCallSimple.OptionsBar.DisableCustomization = true;
            this.barCallSimple.OptionsBar.DrawDragBorder = false;
            this.barCallSimple.OptionsBar.MultiLine = true;
            this.barCallSimple.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.barCallSimple, "barCallSimple");
            // 
            // toolStripButtonMakeCall
            // 
            this.toolStripButtonMakeCall.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonMakeCall, "toolStripButtonMakeCall");
            this.toolStripButtonMakeCall.Id = 16;
            this.toolStripButtonMakeCall.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMakeCall.ImageOptions.Image")));
            this.toolStripButtonMakeCall.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMakeCall.ImageOptions.LargeImage")));
            this.toolStripButtonMakeCall.MinSize = new System.Drawing.Size(60, 0);
            this.toolStripButtonMakeCall.Name = "toolStripButtonMakeCall";
            // 
            // toolStripButtonAnswer
            // 
            this.toolStripButtonAnswer.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonAnswer, "toolStripButtonAnswer");
            this.toolStripButtonAnswer.Id = 17;
            this.toolStripButtonAnswer.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAnswer.ImageOptions.Image")));
            this.toolStripButtonAnswer.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAnswer.ImageOptions.LargeImage")));
            this.toolStripButtonAnswer.MinSize = new System.Drawing.Size(60, 0);
            this.toolStripButtonAnswer.Name = "toolStripButtonAnswer";
            // 
            // toolStripButtonStartMute
            // 
            this.toolStripButtonStartMute.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonStartMute, "toolStripButtonStartMute");
            this.toolStripButtonStartMute.Id = 27;
            this.toolStripButtonStartMute.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStartMute.ImageOptions.Image")));
            this.toolStripButtonStartMute.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStartMute.ImageOptions.LargeImage")));
            this.toolStripButtonStartMute.MinSize = new System.Drawing.Size(60, 0);
            this.toolStripButtonStartMute.Name = "toolStripButtonStartMute";
            // 
            // toolStripButtonStopMute
            // 
            this.toolStripButtonStopMute.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonStopMute, "toolStripButtonStopMute");
            this.toolStripButtonStopMute.Id = 28;
            this.toolStripButtonStopMute.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStopMute.ImageOptions.Image")));
            this.toolStripButtonStopMute.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStopMute.ImageOptions.LargeImage")));
            this.toolStripButtonStopMute.MinSize = new System.Drawing.Size(60, 0);
            this.toolStripButtonStopMute.Name = "toolStripButtonStopMute";
            // 
            // toolStripButtonHold
            // 
            this.toolStripButtonHold.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonHold, "toolStripButtonHold");
            this.toolStripButtonHold.Id = 19;
            this.toolStripButtonHold.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHold.ImageOptions.Image")));
            this.toolStripButtonHold.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHold.ImageOptions.LargeImage")));
            this.toolStripButtonHold.MinSize = new System.Drawing.Size(60, 0);
            this.toolStripButtonHold.Name = "toolStripButtonHold";
            // 
            // toolStripButtonBack
            // 
            this.toolStripButtonBack.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonBack, "toolStripButtonBack");
            this.toolStripButtonBack.Id = 20;
            this.toolStripButtonBack.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBack.ImageOptions.Image")));
            this.toolStripButtonBack.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBack.ImageOptions.LargeImage")));
            this.toolStripButtonBack.MinSize = new System.Drawing.Size(60, 0);
            this.toolStripButtonBack.Name = "toolStripButtonBack";
            // 
            // toolStripButtonHangUp
            // 
            this.toolStripButtonHangUp.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonHangUp, "toolStripButtonHangUp");
            this.toolStripButtonHangUp.Id = 18;
            this.toolStripButtonHangUp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHangUp.ImageOptions.Image")));
            this.toolStripButtonHangUp.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHangUp.ImageOptions.LargeImage")));
            this.toolStripButtonHangUp.MinSize = new System.Drawing.Size(60, 0);
            this.toolStripButtonHangUp.Name = "toolStripButtonHangUp";
            // 
            // toolStripButtonAddWrapUpTime
            // 
            this.toolStripButtonAddWrapUpTime.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonAddWrapUpTime, "toolStripButtonAddWrapUpTime");
            this.toolStripButtonAddWrapUpTime.Id = 43;
            this.toolStripButtonAddWrapUpTime.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAddWrapUpTime.ImageOptions.Image")));
            this.toolStripButtonAddWrapUpTime.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAddWrapUpTime.ImageOptions.LargeImage")));
            this.toolStripButtonAddWrapUpTime.Name = "toolStripButtonAddWrapUpTime";
            // 
            // toolStripButtonStartRecording
            // 
            this.toolStripButtonStartRecording.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonStartRecording, "toolStripButtonStartRecording");
            this.toolStripButtonStartRecording.Id = 45;
            this.toolStripButtonStartRecording.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStartRecording.ImageOptions.Image")));
            this.toolStripButtonStartRecording.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStartRecording.ImageOptions.LargeImage")));
            this.toolStripButtonStartRecording.Name = "toolStripButtonStartRecording";
            // 
            // toolStripButtonStopRecording
            // 
            this.toolStripButtonStopRecording.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonStopRecording, "toolStripButtonStopRecording");
            this.toolStripButtonStopRecording.Id = 46;
            this.toolStripButtonStopRecording.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStopRecording.ImageOptions.Image")));
            this.toolStripButtonStopRecording.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStopRecording.ImageOptions.LargeImage")));
            this.toolStripButtonStopRecording.Name = "toolStripButtonStopRecording";
            // 
            // toolStripButtonStartMultiRecording
            // 
            this.toolStripButtonStartMultiRecording.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripButtonStartMultiRecording.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.toolStripButtonStartMultiRecording, "toolStripButtonStartMultiRecording");
            this.toolStripButtonStartMultiRecording.Id = 47;
            this.toolStripButtonStartMultiRecording.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStartMultiRecording.ImageOptions.Image")));
            this.toolStripButtonStartMultiRecording.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStartMultiRecording.ImageOptions.LargeImage")));
            this.toolStripButtonStartMultiRecording.Name = "toolStripButtonStartMultiRecording";
            // 
            // toolStripSplitButtonHttpRequest
            // 
            this.toolStripSplitButtonHttpRequest.ActAsDropDown = true;
            this.toolStripSplitButtonHttpRequest.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripSplitButtonHttpRequest.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.toolStripSplitButtonHttpRequest, "toolStripSplitButtonHttpRequest");
            this.toolStripSplitButtonHttpRequest.Id = 44;
            this.toolStripSplitButtonHttpRequest.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButtonHttpRequest.ImageOptions.Image")));
            this.toolStripSplitButtonHttpRequest.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButtonHttpRequest.ImageOptions.LargeImage")));
            this.toolStripSplitButtonHttpRequest.Name = "toolStripSplitButtonHttpRequest";
            // 
            // toolStripButtonStopAutoRecording
            // 
            this.toolStripButtonStopAutoRecording.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonStopAutoRecording, "toolStripButtonStopAutoRecording");
            this.toolStripButtonStopAutoRecording.Id = 42;
            this.toolStripButtonStopAutoRecording.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStopAutoRecording.ImageOptions.Image")));
            this.toolStripButtonStopAutoRecording.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStopAutoRecording.ImageOptions.LargeImage")));
            this.toolStripButtonStopAutoRecording.Name = "toolStripButtonStopAutoRecording";
            // 
            // toolStripButtonJunk
            // 
            this.toolStripButtonJunk.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonJunk, "toolStripButtonJunk");
            this.toolStripButtonJunk.Id = 41;
            this.toolStripButtonJunk.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonJunk.ImageOptions.Image")));
            this.toolStripButtonJunk.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonJunk.ImageOptions.LargeImage")));
            this.toolStripButtonJunk.Name = "toolStripButtonJunk";
            // 
            // toolStripButtonEmergency
            // 
            this.toolStripButtonEmergency.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonEmergency, "toolStripButtonEmergency");
            this.toolStripButtonEmergency.Id = 39;
            this.toolStripButtonEmergency.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEmergency.ImageOptions.Image")));
            this.toolStripButtonEmergency.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEmergency.ImageOptions.LargeImage")));
            this.toolStripButtonEmergency.Name = "toolStripButtonEmergency";
            // 
            // toolStripButtonStopRecEval
            // 
            this.toolStripButtonStopRecEval.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonStopRecEval, "toolStripButtonStopRecEval");
            this.toolStripButtonStopRecEval.Id = 40;
            this.toolStripButtonStopRecEval.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStopRecEval.ImageOptions.Image")));
            this.toolStripButtonStopRecEval.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStopRecEval.ImageOptions.LargeImage")));
            this.toolStripButtonStopRecEval.Name = "toolStripButtonStopRecEval";
            // 
            // toolStripButtonBlindTransfer
            // 
            this.toolStripButtonBlindTransfer.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonBlindTransfer, "toolStripButtonBlindTransfer");
            this.toolStripButtonBlindTransfer.Id = 22;
            this.toolStripButtonBlindTransfer.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBlindTransfer.ImageOptions.Image")));
            this.toolStripButtonBlindTransfer.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBlindTransfer.ImageOptions.LargeImage")));
            this.toolStripButtonBlindTransfer.MinSize = new System.Drawing.Size(60, 0);
            this.toolStripButtonBlindTransfer.Name = "toolStripButtonBlindTransfer";
            // 
            // toolStripButtonTransfer
            // 
            this.toolStripButtonTransfer.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonTransfer, "toolStripButtonTransfer");
            this.toolStripButtonTransfer.Id = 23;
            this.toolStripButtonTransfer.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTransfer.ImageOptions.Image")));
            this.toolStripButtonTransfer.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTransfer.ImageOptions.LargeImage")));
            this.toolStripButtonTransfer.MinSize = new System.Drawing.Size(60, 0);
            this.toolStripButtonTransfer.Name = "toolStripButtonTransfer";
            // 
            // toolStripButtonConsult
            // 
            this.toolStripButtonConsult.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonConsult, "toolStripButtonConsult");
            this.toolStripButtonConsult.Id = 24;
            this.toolStripButtonConsult.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConsult.ImageOptions.Image")));
            this.toolStripButtonConsult.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConsult.ImageOptions.LargeImage")));
            this.toolStripButtonConsult.MinSize = new System.Drawing.Size(60, 0);
            this.toolStripButtonConsult.Name = "toolStripButtonConsult";
            // 
            // toolStripButtonConference
            // 
            this.toolStripButtonConference.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonConference, "toolStripButtonConference");
            this.toolStripButtonConference.Id = 25;
            this.toolStripButtonConference.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConference.ImageOptions.Image")));
            this.toolStripButtonConference.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConference.ImageOptions.LargeImage")));
            this.toolStripButtonConference.MinSize = new System.Drawing.Size(60, 0);
            this.toolStripButtonConference.Name = "toolStripButtonConference";
            // 
            // toolStripButtonInquiry
            // 
            this.toolStripButtonInquiry.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonInquiry, "toolStripButtonInquiry");
            this.toolStripButtonInquiry.Id = 26;
            this.toolStripButtonInquiry.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInquiry.ImageOptions.Image")));
            this.toolStripButtonInquiry.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInquiry.ImageOptions.LargeImage")));
            this.toolStripButtonInquiry.MinSize = new System.Drawing.Size(60, 0);
            this.toolStripButtonInquiry.Name = "toolStripButtonInquiry";
            // 
            // barMail
            // 
            this.barMail.BarName = "Benutzerdefiniert 5";
            this.barMail.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barMail.DockCol = 0;
            this.barMail.DockRow = 0;
            this.barMail.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barMail.HideWhenMerging = DevExpress.Utils.DefaultBoolean.False;
            this.barMail.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonStartDataSetProcessing, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonUmsInboundAbort, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonEmailTransfer, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonMultiEmailTransfer, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonFollowUp, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonDeferChat, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barLargeButtonInterimReplies, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonUmsInboundTimeAdd, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonStopDataSetProcessing, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonEmsSent, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.barMail.OptionsBar.AllowQuickCustomization = false;
            this.barMail.OptionsBar.DisableClose = true;
            this.barMail.OptionsBar.DisableCustomization = true;
            this.barMail.OptionsBar.DrawDragBorder = false;
            this.barMail.OptionsBar.MinHeight = 50;
            this.barMail.OptionsBar.MultiLine = true;
            this.barMail.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.barMail, "barMail");
            // 
            // toolStripButtonStartDataSetProcessing
            // 
            this.toolStripButtonStartDataSetProcessing.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonStartDataSetProcessing, "toolStripButtonStartDataSetProcessing");
            this.toolStripButtonStartDataSetProcessing.Id = 1;
            this.toolStripButtonStartDataSetProcessing.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStartDataSetProcessing.ImageOptions.Image")));
            this.toolStripButtonStartDataSetProcessing.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStartDataSetProcessing.ImageOptions.LargeImage")));
            this.toolStripButtonStartDataSetProcessing.MinSize = new System.Drawing.Size(70, 0);
            this.toolStripButtonStartDataSetProcessing.Name = "toolStripButtonStartDataSetProcessing";
            // 
            // toolStripButtonUmsInboundAbort
            // 
            this.toolStripButtonUmsInboundAbort.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonUmsInboundAbort, "toolStripButtonUmsInboundAbort");
            this.toolStripButtonUmsInboundAbort.Id = 5;
            this.toolStripButtonUmsInboundAbort.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUmsInboundAbort.ImageOptions.Image")));
            this.toolStripButtonUmsInboundAbort.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUmsInboundAbort.ImageOptions.LargeImage")));
            this.toolStripButtonUmsInboundAbort.MinSize = new System.Drawing.Size(70, 0);
            this.toolStripButtonUmsInboundAbort.Name = "toolStripButtonUmsInboundAbort";
            // 
            // toolStripButtonEmailTransfer
            // 
            resources.ApplyResources(this.toolStripButtonEmailTransfer, "toolStripButtonEmailTransfer");
            this.toolStripButtonEmailTransfer.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripButtonEmailTransfer.Id = 64;
            this.toolStripButtonEmailTransfer.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEmailTransfer.ImageOptions.Image")));
            this.toolStripButtonEmailTransfer.Name = "toolStripButtonEmailTransfer";
            // 
            // toolStripButtonMultiEmailTransfer
            // 
            this.toolStripButtonMultiEmailTransfer.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.toolStripButtonMultiEmailTransfer, "toolStripButtonMultiEmailTransfer");
            this.toolStripButtonMultiEmailTransfer.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripButtonMultiEmailTransfer.Id = 67;
            this.toolStripButtonMultiEmailTransfer.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMultiEmailTransfer.ImageOptions.Image")));
            this.toolStripButtonMultiEmailTransfer.Name = "toolStripButtonMultiEmailTransfer";
            this.toolStripButtonMultiEmailTransfer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(HandlePopupButtonClicked);

            // 
            // toolStripButtonFollowUp
            // 
            this.toolStripButtonFollowUp.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonFollowUp, "toolStripButtonFollowUp");
            this.toolStripButtonFollowUp.Id = 61;
            this.toolStripButtonFollowUp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFollowUp.ImageOptions.Image")));
            this.toolStripButtonFollowUp.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFollowUp.ImageOptions.LargeImage")));
            this.toolStripButtonFollowUp.MinSize = new System.Drawing.Size(60, 0);
            this.toolStripButtonFollowUp.Name = "toolStripButtonFollowUp";
            // 
            // toolStripButtonDeferChat
            // 
            this.toolStripButtonDeferChat.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripButtonDeferChat.Id = 62;
            this.toolStripButtonDeferChat.ImageOptions.Image = global::AgentClient.App.Properties.Resources.zurueckstellen_24x24;
            this.toolStripButtonDeferChat.ImageOptions.LargeImage = global::AgentClient.App.Properties.Resources.zurueckstellen_24x24;
            this.toolStripButtonDeferChat.MinSize = new System.Drawing.Size(60, 0);
            this.toolStripButtonDeferChat.Name = "toolStripButtonDeferChat";
            // 
            // barLargeButtonInterimReplies
            // 
            resources.ApplyResources(this.barLargeButtonInterimReplies, "barLargeButtonInterimReplies");
            this.barLargeButtonInterimReplies.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barLargeButtonInterimReplies.Id = 66;
            this.barLargeButtonInterimReplies.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barLargeButtonInterimReplies.ImageOptions.Image")));
            this.barLargeButtonInterimReplies.Name = "barLargeButtonInterimReplies";
            // 
            // toolStripButtonUmsInboundTimeAdd
            // 
            this.toolStripButtonUmsInboundTimeAdd.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonUmsInboundTimeAdd, "toolStripButtonUmsInboundTimeAdd");
            this.toolStripButtonUmsInboundTimeAdd.Id = 10;
            this.toolStripButtonUmsInboundTimeAdd.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUmsInboundTimeAdd.ImageOptions.Image")));
            this.toolStripButtonUmsInboundTimeAdd.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUmsInboundTimeAdd.ImageOptions.LargeImage")));
            this.toolStripButtonUmsInboundTimeAdd.MinSize = new System.Drawing.Size(70, 0);
            this.toolStripButtonUmsInboundTimeAdd.Name = "toolStripButtonUmsInboundTimeAdd";
            // 
            // toolStripButtonStopDataSetProcessing
            // 
            this.toolStripButtonStopDataSetProcessing.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripButtonStopDataSetProcessing.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.toolStripButtonStopDataSetProcessing, "toolStripButtonStopDataSetProcessing");
            this.toolStripButtonStopDataSetProcessing.Id = 9;
            this.toolStripButtonStopDataSetProcessing.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStopDataSetProcessing.ImageOptions.Image")));
            this.toolStripButtonStopDataSetProcessing.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStopDataSetProcessing.ImageOptions.LargeImage")));
            this.toolStripButtonStopDataSetProcessing.Name = "toolStripButtonStopDataSetProcessing";
            this.toolStripButtonStopDataSetProcessing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleStopDataSetProcessingButtonClick);
            // 
            // toolStripButtonEmsSent
            // 
            resources.ApplyResources(this.toolStripButtonEmsSent, "toolStripButtonEmsSent");
            this.toolStripButtonEmsSent.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripButtonEmsSent.Id = 65;
            this.toolStripButtonEmsSent.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEmsSent.ImageOptions.Image")));
            this.toolStripButtonEmsSent.Name = "toolStripButtonEmsSent";
            // 
            // barButtonsTop
            // 
            this.barButtonsTop.BarName = "Benutzerdefiniert 6";
            this.barButtonsTop.DockCol = 0;
            this.barButtonsTop.DockRow = 0;
            this.barButtonsTop.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barButtonsTop.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonMiniView, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonMessager, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolStripLabelAgentNumberPreFix),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolStripTextBoxAgentNumber),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolStripLabelAgentNumberPostFix),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonChangeNumber, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonAcdLogin, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonMeetMe, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonAcdLogout, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonPause, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.toolStripButtonReady, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonEmsStopp, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonOM, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.barButtonsTop.OptionsBar.AllowQuickCustomization = false;
            this.barButtonsTop.OptionsBar.DisableClose = true;
            this.barButtonsTop.OptionsBar.DisableCustomization = true;
            this.barButtonsTop.OptionsBar.DrawDragBorder = false;
            this.barButtonsTop.OptionsBar.MultiLine = true;
            this.barButtonsTop.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.barButtonsTop, "barButtonsTop");
            // 
            // toolStripButtonMiniView
            // 
            resources.ApplyResources(this.toolStripButtonMiniView, "toolStripButtonMiniView");
            this.toolStripButtonMiniView.Id = 60;
            this.toolStripButtonMiniView.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMiniView.ImageOptions.Image")));
            this.toolStripButtonMiniView.Name = "toolStripButtonMiniView";
            // 
            // toolStripButtonMessager
            // 
            this.toolStripButtonMessager.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonMessager, "toolStripButtonMessager");
            this.toolStripButtonMessager.Id = 55;
            this.toolStripButtonMessager.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMessager.ImageOptions.Image")));
            this.toolStripButtonMessager.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMessager.ImageOptions.LargeImage")));
            this.toolStripButtonMessager.Name = "toolStripButtonMessager";
            // 
            // toolStripLabelAgentNumberPreFix
            // 
            this.toolStripLabelAgentNumberPreFix.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripLabelAgentNumberPreFix.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.toolStripLabelAgentNumberPreFix, "toolStripLabelAgentNumberPreFix");
            this.toolStripLabelAgentNumberPreFix.Id = 30;
            this.toolStripLabelAgentNumberPreFix.Name = "toolStripLabelAgentNumberPreFix";
            // 
            // toolStripTextBoxAgentNumber
            // 
            this.toolStripTextBoxAgentNumber.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.toolStripTextBoxAgentNumber.Edit = this.repositoryItemTextEdit;
            resources.ApplyResources(this.toolStripTextBoxAgentNumber, "toolStripTextBoxAgentNumber");
            this.toolStripTextBoxAgentNumber.Id = 31;
            this.toolStripTextBoxAgentNumber.Name = "toolStripTextBoxAgentNumber";
            // 
            // repositoryItemTextEdit
            // 
            this.repositoryItemTextEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemTextEdit, "repositoryItemTextEdit");
            this.repositoryItemTextEdit.Name = "repositoryItemTextEdit";
            // 
            // toolStripLabelAgentNumberPostFix
            // 
            this.toolStripLabelAgentNumberPostFix.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripLabelAgentNumberPostFix, "toolStripLabelAgentNumberPostFix");
            this.toolStripLabelAgentNumberPostFix.Id = 32;
            this.toolStripLabelAgentNumberPostFix.Name = "toolStripLabelAgentNumberPostFix";
            // 
            // toolStripButtonChangeNumber
            // 
            this.toolStripButtonChangeNumber.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonChangeNumber, "toolStripButtonChangeNumber");
            this.toolStripButtonChangeNumber.Id = 34;
            this.toolStripButtonChangeNumber.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonChangeNumber.ImageOptions.Image")));
            this.toolStripButtonChangeNumber.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonChangeNumber.ImageOptions.LargeImage")));
            this.toolStripButtonChangeNumber.Name = "toolStripButtonChangeNumber";
            // 
            // toolStripButtonAcdLogin
            // 
            this.toolStripButtonAcdLogin.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonAcdLogin, "toolStripButtonAcdLogin");
            this.toolStripButtonAcdLogin.Id = 33;
            this.toolStripButtonAcdLogin.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAcdLogin.ImageOptions.Image")));
            this.toolStripButtonAcdLogin.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAcdLogin.ImageOptions.LargeImage")));
            this.toolStripButtonAcdLogin.Name = "toolStripButtonAcdLogin";
            // 
            // buttonMeetMe
            // 
            this.buttonMeetMe.ActAsDropDown = true;
            this.buttonMeetMe.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.buttonMeetMe.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.buttonMeetMe, "buttonMeetMe");
            this.buttonMeetMe.DropDownControl = this.popupMenuMeetMe;
            this.buttonMeetMe.Id = 58;
            this.buttonMeetMe.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("buttonMeetMe.ImageOptions.Image")));
            this.buttonMeetMe.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("buttonMeetMe.ImageOptions.LargeImage")));
            this.buttonMeetMe.Name = "buttonMeetMe";
            // 
            // popupMenuMeetMe
            // 
            this.popupMenuMeetMe.Manager = this.barManager;
            this.popupMenuMeetMe.Name = "popupMenuMeetMe";
            // 
            // toolStripButtonAcdLogout
            // 
            this.toolStripButtonAcdLogout.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonAcdLogout, "toolStripButtonAcdLogout");
            this.toolStripButtonAcdLogout.Id = 29;
            this.toolStripButtonAcdLogout.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAcdLogout.ImageOptions.Image")));
            this.toolStripButtonAcdLogout.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAcdLogout.ImageOptions.LargeImage")));
            this.toolStripButtonAcdLogout.Name = "toolStripButtonAcdLogout";
            // 
            // buttonPause
            // 
            this.buttonPause.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.buttonPause.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.buttonPause, "buttonPause");
            this.buttonPause.DropDownControl = this.popupMenu1;
            this.buttonPause.Id = 38;
            this.buttonPause.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("buttonPause.ImageOptions.Image")));
            this.buttonPause.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("buttonPause.ImageOptions.LargeImage")));
            this.buttonPause.ItemClickFireMode = DevExpress.XtraBars.BarItemEventFireMode.Immediate;
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonPause_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItemIndividuelInput)});
            this.popupMenu1.Manager = this.barManager;
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(this.ButtonPausePopup);
            // 
            // barEditItemIndividuelInput
            // 
            resources.ApplyResources(this.barEditItemIndividuelInput, "barEditItemIndividuelInput");
            this.barEditItemIndividuelInput.Edit = this.repositoryItemTextEditIndividuellInput;
            this.barEditItemIndividuelInput.Id = 56;
            this.barEditItemIndividuelInput.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barEditItemIndividuelInput.ImageOptions.Image")));
            this.barEditItemIndividuelInput.Name = "barEditItemIndividuelInput";
            // 
            // repositoryItemTextEditIndividuellInput
            // 
            resources.ApplyResources(this.repositoryItemTextEditIndividuellInput, "repositoryItemTextEditIndividuellInput");
            this.repositoryItemTextEditIndividuellInput.Name = "repositoryItemTextEditIndividuellInput";
            // 
            // toolStripButtonReady
            // 
            this.toolStripButtonReady.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.toolStripButtonReady, "toolStripButtonReady");
            this.toolStripButtonReady.Id = 21;
            this.toolStripButtonReady.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonReady.ImageOptions.Image")));
            this.toolStripButtonReady.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("toolStripButtonReady.ImageOptions.LargeImage")));
            this.toolStripButtonReady.Name = "toolStripButtonReady";
            // 
            // buttonEmsStopp
            // 
            this.buttonEmsStopp.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.buttonEmsStopp, "buttonEmsStopp");
            this.buttonEmsStopp.Id = 57;
            this.buttonEmsStopp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("buttonEmsStopp.ImageOptions.Image")));
            this.buttonEmsStopp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barEditItemIndividuelInput, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.buttonEmsStopp.Name = "buttonEmsStopp";
            this.buttonEmsStopp.Popup += new System.EventHandler(this.ButtonEmsStoppPopup);
            // 
            // buttonOM
            // 
            this.buttonOM.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.buttonOM, "buttonOM");
            this.buttonOM.Id = 59;
            this.buttonOM.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("buttonOM.ImageOptions.Image")));
            this.buttonOM.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("buttonOM.ImageOptions.LargeImage")));
            this.buttonOM.Name = "buttonOM";
            this.buttonOM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleSwitchToOMClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManager;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManager;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManager;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManager;
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.Image")));
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 7;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barStaticItemTitle
            // 
            this.barStaticItemTitle.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.barStaticItemTitle, "barStaticItemTitle");
            this.barStaticItemTitle.Id = 49;
            this.barStaticItemTitle.Name = "barStaticItemTitle";
            // 
            // repositoryItemPopupContainerEdit1
            // 
            resources.ApplyResources(this.repositoryItemPopupContainerEdit1, "repositoryItemPopupContainerEdit1");
            this.repositoryItemPopupContainerEdit1.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            this.repositoryItemPopupContainerEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // toolTipController
            // 
            this.toolTipController.InitialDelay = 2000;
            this.toolTipController.ReshowDelay = FormCallControl.ThrottleDelay;
            this.toolTipController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.BottomCenter;
            // 
            // comboBoxCostCenter
            // 
            resources.ApplyResources(this.comboBoxCostCenter, "comboBoxCostCenter");
            this.comboBoxCostCenter.MenuManager = this.barManager;
            this.comboBoxCostCenter.Name = "comboBoxCostCenter";
            this.comboBoxCostCenter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxCostCenter.Properties.Buttons"))))});
            this.comboBoxCostCenter.StyleController = this.layoutControl;
            // 
            // comboBoxGroup
            // 
            resources.ApplyResources(this.comboBoxGroup, "comboBoxGroup");
            this.comboBoxGroup.MenuManager = this.barManager;
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxGroup.Properties.Buttons"))))});
            this.comboBoxGroup.StyleController = this.layoutControl;
            // 
            // textBoxConsultReason
            // 
            resources.ApplyResources(this.textBoxConsultReason, "textBoxConsultReason");
            this.textBoxConsultReason.MenuManager = this.barManager;
            this.textBoxConsultReason.Name = "textBoxConsultReason";
            this.textBoxConsultReason.StyleController = this.layoutControl;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutConsultReason,
            this.layoutControlItemGroup,
            this.layoutControlItemTarget,
            this.layoutControlItemCostCenter,
            this.layoutControlOperation});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1089, 288);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutConsultReason
            // 
            resources.ApplyResources(this.layoutConsultReason, "layoutConsultReason");
            this.layoutConsultReason.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutConsultReason.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutConsultReason.BestFitWeight = 0;
            this.layoutConsultReason.Control = this.textBoxConsultReason;
            this.layoutConsultReason.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.layoutConsultReason.Location = new System.Drawing.Point(464, 26);
            this.layoutConsultReason.Name = "layoutConsultReason";
            this.layoutConsultReason.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 2, 2);
            this.layoutConsultReason.Size = new System.Drawing.Size(625, 26);
            this.layoutConsultReason.TextSize = new System.Drawing.Size(90, 16);
            // 
            // layoutControlItemGroup
            // 
            resources.ApplyResources(this.layoutControlItemGroup, "layoutControlItemGroup");
            this.layoutControlItemGroup.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemGroup.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItemGroup.Control = this.comboBoxGroup;
            this.layoutControlItemGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemGroup.Name = "layoutControlItemGroup";
            this.layoutControlItemGroup.Size = new System.Drawing.Size(464, 26);
            this.layoutControlItemGroup.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemGroup.TextSize = new System.Drawing.Size(93, 16);
            this.layoutControlItemGroup.TextToControlDistance = 5;
            // 
            // layoutControlItemTarget
            // 
            resources.ApplyResources(this.layoutControlItemTarget, "layoutControlItemTarget");
            this.layoutControlItemTarget.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemTarget.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItemTarget.Control = this.comboBoxTarget;
            this.layoutControlItemTarget.Location = new System.Drawing.Point(464, 0);
            this.layoutControlItemTarget.Name = "layoutControlItemTarget";
            this.layoutControlItemTarget.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 2, 2);
            this.layoutControlItemTarget.Size = new System.Drawing.Size(625, 26);
            this.layoutControlItemTarget.TextSize = new System.Drawing.Size(90, 16);
            // 
            // layoutControlItemCostCenter
            // 
            resources.ApplyResources(this.layoutControlItemCostCenter, "layoutControlItemCostCenter");
            this.layoutControlItemCostCenter.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemCostCenter.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItemCostCenter.BestFitWeight = 0;
            this.layoutControlItemCostCenter.Control = this.comboBoxCostCenter;
            this.layoutControlItemCostCenter.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlItemCostCenter.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItemCostCenter.Name = "layoutControlItemCostCenter";
            this.layoutControlItemCostCenter.Size = new System.Drawing.Size(464, 262);
            this.layoutControlItemCostCenter.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemCostCenter.TextSize = new System.Drawing.Size(93, 16);
            this.layoutControlItemCostCenter.TextToControlDistance = 5;
            // 
            // layoutControlOperation
            // 
            resources.ApplyResources(this.layoutControlOperation, "layoutControlOperation");
            this.layoutControlOperation.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlOperation.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlOperation.Control = this.textBoxOperation;
            this.layoutControlOperation.Location = new System.Drawing.Point(464, 52);
            this.layoutControlOperation.Name = "layoutControlOperation";
            this.layoutControlOperation.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 2, 2);
            this.layoutControlOperation.Size = new System.Drawing.Size(625, 236);
            this.layoutControlOperation.TextSize = new System.Drawing.Size(90, 16);
            // 
            // combinedDisplay
            // 
            resources.ApplyResources(this.combinedDisplay, "combinedDisplay");
            this.combinedDisplay.Name = "combinedDisplay";
            this.combinedDisplay.VolumeControlVisible = false;
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.LookAndFeel.SkinName = "AgentClient-Skin";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.combinedDisplay, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.layoutControl, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // FormCallControl
            // 
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FormCallControl.IconOptions.Icon")));
            this.KeyPreview = true;
            this.Name = "FormCallControl";
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTarget.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxOperation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuMeetMe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditIndividuellInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCostCenter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxConsultReason.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutConsultReason)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCostCenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlOperation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
