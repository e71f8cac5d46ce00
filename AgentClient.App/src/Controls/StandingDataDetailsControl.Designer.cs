namespace AgentClient.App.Controls
{
    partial class StandingDataDetailsControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandingDataDetailsControl));
            this.EditFormUserControlConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.textEditMailAddress4 = new DevExpress.XtraEditors.TextEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.checkBoxPersonal = new DevExpress.XtraBars.BarCheckItem();
            this.buttonHistory = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonDeleteEntry = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemCancel = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonClose = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.textEditMailAddress3 = new DevExpress.XtraEditors.TextEdit();
            this.textEditMailAddress2 = new DevExpress.XtraEditors.TextEdit();
            this.textEditMailAddress1 = new DevExpress.XtraEditors.TextEdit();
            this.textBoxLastName = new DevExpress.XtraEditors.TextEdit();
            this.textBoxFirstName = new DevExpress.XtraEditors.TextEdit();
            this.textBoxCustomerNumber = new DevExpress.XtraEditors.TextEdit();
            this.textBoxCityName = new DevExpress.XtraEditors.TextEdit();
            this.textBoxNumber = new DevExpress.XtraEditors.TextEdit();
            this.textBoxZipCode = new DevExpress.XtraEditors.TextEdit();
            this.textBoxStreet = new DevExpress.XtraEditors.TextEdit();
            this.textBoxCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.textBoxCompanyLocation = new DevExpress.XtraEditors.TextEdit();
            this.textBoxCompanyDepartment = new DevExpress.XtraEditors.TextEdit();
            this.textBoxPhoneNumber2 = new DevExpress.XtraEditors.TextEdit();
            this.buttonDialNumber4 = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDialNumber3 = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDialNumber2 = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDialNumber1 = new DevExpress.XtraEditors.SimpleButton();
            this.textBoxPhoneNumber4 = new DevExpress.XtraEditors.TextEdit();
            this.textBoxPhoneNumber1 = new DevExpress.XtraEditors.TextEdit();
            this.textBoxPhoneNumber3 = new DevExpress.XtraEditors.TextEdit();
            this.textBoxComment = new DevExpress.XtraRichEdit.RichEditControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroup9 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupBox4item = new DevExpress.XtraLayout.LayoutControlGroup();
            this.textBoxCommentitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.EditFormUserControlConvertedLayout)).BeginInit();
            this.EditFormUserControlConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailAddress4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailAddress3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailAddress2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailAddress1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCustomerNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCityName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxZipCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxStreet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCompanyLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCompanyDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPhoneNumber2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPhoneNumber4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPhoneNumber1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPhoneNumber3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox4item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCommentitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            this.SuspendLayout();
            // 
            // EditFormUserControlConvertedLayout
            // 
            this.EditFormUserControlConvertedLayout.AllowCustomization = false;
            this.SetBoundPropertyName(this.EditFormUserControlConvertedLayout, "");
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textEditMailAddress4);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textEditMailAddress3);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textEditMailAddress2);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textEditMailAddress1);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxLastName);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxFirstName);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxCustomerNumber);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxCityName);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxNumber);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxZipCode);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxStreet);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxCompanyName);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxCompanyLocation);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxCompanyDepartment);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxPhoneNumber2);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.buttonDialNumber4);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.buttonDialNumber3);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.buttonDialNumber2);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.buttonDialNumber1);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxPhoneNumber4);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxPhoneNumber1);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxPhoneNumber3);
            this.EditFormUserControlConvertedLayout.Controls.Add(this.textBoxComment);
            resources.ApplyResources(this.EditFormUserControlConvertedLayout, "EditFormUserControlConvertedLayout");
            this.EditFormUserControlConvertedLayout.Name = "EditFormUserControlConvertedLayout";
            this.EditFormUserControlConvertedLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(23, 399, 1125, 575);
            this.EditFormUserControlConvertedLayout.Root = this.layoutControlGroup1;
            // 
            // textEditMailAddress4
            // 
            this.SetBoundPropertyName(this.textEditMailAddress4, "");
            resources.ApplyResources(this.textEditMailAddress4, "textEditMailAddress4");
            this.textEditMailAddress4.MenuManager = this.barManager1;
            this.textEditMailAddress4.Name = "textEditMailAddress4";
            this.textEditMailAddress4.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonClose,
            this.buttonDeleteEntry,
            this.checkBoxPersonal,
            this.barLargeButtonItemCancel,
            this.buttonHistory});
            this.barManager1.MaxItemId = 5;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Statusleiste";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.checkBoxPersonal),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonHistory, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonDeleteEntry, DevExpress.XtraBars.BarItemPaintStyle.Caption),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemCancel),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.buttonClose, DevExpress.XtraBars.BarItemPaintStyle.Caption)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar3, "bar3");
            // 
            // checkBoxPersonal
            // 
            this.checkBoxPersonal.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.checkBoxPersonal, "checkBoxPersonal");
            this.checkBoxPersonal.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.checkBoxPersonal.Id = 2;
            this.checkBoxPersonal.Name = "checkBoxPersonal";
            // 
            // buttonHistory
            // 
            this.buttonHistory.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.buttonHistory, "buttonHistory");
            this.buttonHistory.Id = 4;
            this.buttonHistory.MinSize = new System.Drawing.Size(0, 30);
            this.buttonHistory.Name = "buttonHistory";
            this.buttonHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleButtonHistoryClick);
            this.buttonHistory.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // buttonDeleteEntry
            // 
            this.buttonDeleteEntry.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.buttonDeleteEntry, "buttonDeleteEntry");
            this.buttonDeleteEntry.Id = 1;
            this.buttonDeleteEntry.MinSize = new System.Drawing.Size(0, 30);
            this.buttonDeleteEntry.Name = "buttonDeleteEntry";
            this.buttonDeleteEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleButtonDeleteEntryClick);
            // 
            // barLargeButtonItemCancel
            // 
            this.barLargeButtonItemCancel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barLargeButtonItemCancel, "barLargeButtonItemCancel");
            this.barLargeButtonItemCancel.Id = 3;
            this.barLargeButtonItemCancel.MinSize = new System.Drawing.Size(0, 30);
            this.barLargeButtonItemCancel.Name = "barLargeButtonItemCancel";
            this.barLargeButtonItemCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemCancelItemClick);
            // 
            // buttonClose
            // 
            this.buttonClose.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Id = 0;
            this.buttonClose.MinSize = new System.Drawing.Size(0, 30);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleButtonCloseClick);
            // 
            // barDockControlTop
            // 
            this.SetBoundPropertyName(this.barDockControlTop, "");
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.SetBoundPropertyName(this.barDockControlBottom, "");
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.SetBoundPropertyName(this.barDockControlLeft, "");
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.SetBoundPropertyName(this.barDockControlRight, "");
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // textEditMailAddress3
            // 
            this.SetBoundPropertyName(this.textEditMailAddress3, "");
            resources.ApplyResources(this.textEditMailAddress3, "textEditMailAddress3");
            this.textEditMailAddress3.MenuManager = this.barManager1;
            this.textEditMailAddress3.Name = "textEditMailAddress3";
            this.textEditMailAddress3.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textEditMailAddress2
            // 
            this.SetBoundPropertyName(this.textEditMailAddress2, "");
            resources.ApplyResources(this.textEditMailAddress2, "textEditMailAddress2");
            this.textEditMailAddress2.MenuManager = this.barManager1;
            this.textEditMailAddress2.Name = "textEditMailAddress2";
            this.textEditMailAddress2.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textEditMailAddress1
            // 
            this.SetBoundPropertyName(this.textEditMailAddress1, "");
            resources.ApplyResources(this.textEditMailAddress1, "textEditMailAddress1");
            this.textEditMailAddress1.MenuManager = this.barManager1;
            this.textEditMailAddress1.Name = "textEditMailAddress1";
            this.textEditMailAddress1.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textBoxLastName
            // 
            this.SetBoundPropertyName(this.textBoxLastName, "");
            resources.ApplyResources(this.textBoxLastName, "textBoxLastName");
            this.textBoxLastName.Name = "textBoxLastName";
            this.textBoxLastName.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textBoxLastName.Properties.Appearance.BackColor")));
            this.textBoxLastName.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textBoxLastName.Properties.Appearance.ForeColor")));
            this.textBoxLastName.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxLastName.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxLastName.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textBoxFirstName
            // 
            this.SetBoundPropertyName(this.textBoxFirstName, "");
            resources.ApplyResources(this.textBoxFirstName, "textBoxFirstName");
            this.textBoxFirstName.Name = "textBoxFirstName";
            this.textBoxFirstName.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textBoxFirstName.Properties.Appearance.BackColor")));
            this.textBoxFirstName.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textBoxFirstName.Properties.Appearance.ForeColor")));
            this.textBoxFirstName.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxFirstName.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxFirstName.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textBoxCustomerNumber
            // 
            this.SetBoundPropertyName(this.textBoxCustomerNumber, "");
            resources.ApplyResources(this.textBoxCustomerNumber, "textBoxCustomerNumber");
            this.textBoxCustomerNumber.Name = "textBoxCustomerNumber";
            this.textBoxCustomerNumber.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textBoxCustomerNumber.Properties.Appearance.BackColor")));
            this.textBoxCustomerNumber.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textBoxCustomerNumber.Properties.Appearance.ForeColor")));
            this.textBoxCustomerNumber.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxCustomerNumber.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxCustomerNumber.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textBoxCityName
            // 
            this.SetBoundPropertyName(this.textBoxCityName, "");
            resources.ApplyResources(this.textBoxCityName, "textBoxCityName");
            this.textBoxCityName.Name = "textBoxCityName";
            this.textBoxCityName.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textBoxCityName.Properties.Appearance.BackColor")));
            this.textBoxCityName.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textBoxCityName.Properties.Appearance.ForeColor")));
            this.textBoxCityName.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxCityName.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxCityName.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textBoxNumber
            // 
            this.SetBoundPropertyName(this.textBoxNumber, "");
            resources.ApplyResources(this.textBoxNumber, "textBoxNumber");
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textBoxNumber.Properties.Appearance.BackColor")));
            this.textBoxNumber.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textBoxNumber.Properties.Appearance.ForeColor")));
            this.textBoxNumber.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxNumber.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxNumber.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textBoxZipCode
            // 
            this.SetBoundPropertyName(this.textBoxZipCode, "");
            resources.ApplyResources(this.textBoxZipCode, "textBoxZipCode");
            this.textBoxZipCode.Name = "textBoxZipCode";
            this.textBoxZipCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textBoxZipCode.Properties.Appearance.BackColor")));
            this.textBoxZipCode.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textBoxZipCode.Properties.Appearance.ForeColor")));
            this.textBoxZipCode.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxZipCode.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxZipCode.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textBoxStreet
            // 
            this.SetBoundPropertyName(this.textBoxStreet, "");
            resources.ApplyResources(this.textBoxStreet, "textBoxStreet");
            this.textBoxStreet.Name = "textBoxStreet";
            this.textBoxStreet.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textBoxStreet.Properties.Appearance.BackColor")));
            this.textBoxStreet.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textBoxStreet.Properties.Appearance.ForeColor")));
            this.textBoxStreet.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxStreet.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxStreet.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textBoxCompanyName
            // 
            this.SetBoundPropertyName(this.textBoxCompanyName, "");
            resources.ApplyResources(this.textBoxCompanyName, "textBoxCompanyName");
            this.textBoxCompanyName.Name = "textBoxCompanyName";
            this.textBoxCompanyName.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textBoxCompanyName.Properties.Appearance.BackColor")));
            this.textBoxCompanyName.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textBoxCompanyName.Properties.Appearance.ForeColor")));
            this.textBoxCompanyName.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxCompanyName.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxCompanyName.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textBoxCompanyLocation
            // 
            this.SetBoundPropertyName(this.textBoxCompanyLocation, "");
            resources.ApplyResources(this.textBoxCompanyLocation, "textBoxCompanyLocation");
            this.textBoxCompanyLocation.Name = "textBoxCompanyLocation";
            this.textBoxCompanyLocation.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textBoxCompanyLocation.Properties.Appearance.BackColor")));
            this.textBoxCompanyLocation.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textBoxCompanyLocation.Properties.Appearance.ForeColor")));
            this.textBoxCompanyLocation.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxCompanyLocation.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxCompanyLocation.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textBoxCompanyDepartment
            // 
            this.SetBoundPropertyName(this.textBoxCompanyDepartment, "");
            resources.ApplyResources(this.textBoxCompanyDepartment, "textBoxCompanyDepartment");
            this.textBoxCompanyDepartment.Name = "textBoxCompanyDepartment";
            this.textBoxCompanyDepartment.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textBoxCompanyDepartment.Properties.Appearance.BackColor")));
            this.textBoxCompanyDepartment.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textBoxCompanyDepartment.Properties.Appearance.ForeColor")));
            this.textBoxCompanyDepartment.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxCompanyDepartment.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxCompanyDepartment.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textBoxPhoneNumber2
            // 
            this.SetBoundPropertyName(this.textBoxPhoneNumber2, "");
            resources.ApplyResources(this.textBoxPhoneNumber2, "textBoxPhoneNumber2");
            this.textBoxPhoneNumber2.Name = "textBoxPhoneNumber2";
            this.textBoxPhoneNumber2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textBoxPhoneNumber2.Properties.Appearance.BackColor")));
            this.textBoxPhoneNumber2.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textBoxPhoneNumber2.Properties.Appearance.ForeColor")));
            this.textBoxPhoneNumber2.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxPhoneNumber2.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxPhoneNumber2.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // buttonDialNumber4
            // 
            this.SetBoundPropertyName(this.buttonDialNumber4, "");
            resources.ApplyResources(this.buttonDialNumber4, "buttonDialNumber4");
            this.buttonDialNumber4.Image = global::AgentClient.App.Properties.Resources.anrufen_Size18;
            this.buttonDialNumber4.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonDialNumber4.Name = "buttonDialNumber4";
            this.buttonDialNumber4.StyleController = this.EditFormUserControlConvertedLayout;
            this.buttonDialNumber4.Tag = "4";
            this.buttonDialNumber4.Click += new System.EventHandler(this.HandleButtonDialNumberClick);
            // 
            // buttonDialNumber3
            // 
            this.SetBoundPropertyName(this.buttonDialNumber3, "");
            resources.ApplyResources(this.buttonDialNumber3, "buttonDialNumber3");
            this.buttonDialNumber3.Image = global::AgentClient.App.Properties.Resources.anrufen_Size18;
            this.buttonDialNumber3.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonDialNumber3.Name = "buttonDialNumber3";
            this.buttonDialNumber3.StyleController = this.EditFormUserControlConvertedLayout;
            this.buttonDialNumber3.Tag = "3";
            this.buttonDialNumber3.Click += new System.EventHandler(this.HandleButtonDialNumberClick);
            // 
            // buttonDialNumber2
            // 
            this.SetBoundPropertyName(this.buttonDialNumber2, "");
            resources.ApplyResources(this.buttonDialNumber2, "buttonDialNumber2");
            this.buttonDialNumber2.Image = global::AgentClient.App.Properties.Resources.anrufen_Size18;
            this.buttonDialNumber2.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonDialNumber2.Name = "buttonDialNumber2";
            this.buttonDialNumber2.StyleController = this.EditFormUserControlConvertedLayout;
            this.buttonDialNumber2.Tag = "2";
            this.buttonDialNumber2.Click += new System.EventHandler(this.HandleButtonDialNumberClick);
            // 
            // buttonDialNumber1
            // 
            this.SetBoundPropertyName(this.buttonDialNumber1, "");
            resources.ApplyResources(this.buttonDialNumber1, "buttonDialNumber1");
            this.buttonDialNumber1.Image = global::AgentClient.App.Properties.Resources.anrufen_Size18;
            this.buttonDialNumber1.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonDialNumber1.Name = "buttonDialNumber1";
            this.buttonDialNumber1.StyleController = this.EditFormUserControlConvertedLayout;
            this.buttonDialNumber1.Tag = "1";
            this.buttonDialNumber1.Click += new System.EventHandler(this.HandleButtonDialNumberClick);
            // 
            // textBoxPhoneNumber4
            // 
            this.SetBoundPropertyName(this.textBoxPhoneNumber4, "");
            resources.ApplyResources(this.textBoxPhoneNumber4, "textBoxPhoneNumber4");
            this.textBoxPhoneNumber4.Name = "textBoxPhoneNumber4";
            this.textBoxPhoneNumber4.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textBoxPhoneNumber4.Properties.Appearance.BackColor")));
            this.textBoxPhoneNumber4.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textBoxPhoneNumber4.Properties.Appearance.ForeColor")));
            this.textBoxPhoneNumber4.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxPhoneNumber4.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxPhoneNumber4.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textBoxPhoneNumber1
            // 
            this.SetBoundPropertyName(this.textBoxPhoneNumber1, "");
            resources.ApplyResources(this.textBoxPhoneNumber1, "textBoxPhoneNumber1");
            this.textBoxPhoneNumber1.Name = "textBoxPhoneNumber1";
            this.textBoxPhoneNumber1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textBoxPhoneNumber1.Properties.Appearance.BackColor")));
            this.textBoxPhoneNumber1.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textBoxPhoneNumber1.Properties.Appearance.ForeColor")));
            this.textBoxPhoneNumber1.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxPhoneNumber1.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxPhoneNumber1.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textBoxPhoneNumber3
            // 
            this.SetBoundPropertyName(this.textBoxPhoneNumber3, "");
            resources.ApplyResources(this.textBoxPhoneNumber3, "textBoxPhoneNumber3");
            this.textBoxPhoneNumber3.Name = "textBoxPhoneNumber3";
            this.textBoxPhoneNumber3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textBoxPhoneNumber3.Properties.Appearance.BackColor")));
            this.textBoxPhoneNumber3.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("textBoxPhoneNumber3.Properties.Appearance.ForeColor")));
            this.textBoxPhoneNumber3.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxPhoneNumber3.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxPhoneNumber3.StyleController = this.EditFormUserControlConvertedLayout;
            // 
            // textBoxComment
            // 
            this.textBoxComment.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.SetBoundPropertyName(this.textBoxComment, "");
            this.textBoxComment.EnableToolTips = true;
            resources.ApplyResources(this.textBoxComment, "textBoxComment");
            this.textBoxComment.MenuManager = this.barManager1;
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Options.CopyPaste.MaintainDocumentSectionSettings = false;
            this.textBoxComment.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.textBoxComment.Options.MailMerge.KeepLastParagraph = false;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlGroup1.Size = new System.Drawing.Size(431, 154);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            resources.ApplyResources(this.tabbedControlGroup1, "tabbedControlGroup1");
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup1.Name = "xtraTabControl1item";
            this.tabbedControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroup9;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(429, 152);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup9,
            this.layoutControlGroup3,
            this.layoutControlGroup5,
            this.layoutControlGroup7,
            this.layoutControlGroup2,
            this.groupBox4item});
            // 
            // layoutControlGroup9
            // 
            resources.ApplyResources(this.layoutControlGroup9, "layoutControlGroup9");
            this.layoutControlGroup9.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem2,
            this.layoutControlItem8});
            this.layoutControlGroup9.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup9.Name = "layoutControlGroup9";
            this.layoutControlGroup9.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup9.Size = new System.Drawing.Size(413, 114);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.textBoxCustomerNumber;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(413, 66);
            this.layoutControlItem3.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.textBoxFirstName;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(413, 24);
            this.layoutControlItem2.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.textBoxLastName;
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(413, 24);
            this.layoutControlItem8.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlGroup3
            // 
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7,
            this.layoutControlItem6,
            this.layoutControlItem5,
            this.layoutControlItem4});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(413, 114);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.textBoxStreet;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "textBoxStreetitem";
            this.layoutControlItem7.Size = new System.Drawing.Size(207, 24);
            this.layoutControlItem7.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.textBoxZipCode;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem6.Name = "textBoxZipCodeitem";
            this.layoutControlItem6.Size = new System.Drawing.Size(207, 90);
            this.layoutControlItem6.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.textBoxNumber;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(207, 0);
            this.layoutControlItem5.Name = "textBoxNumberitem";
            this.layoutControlItem5.Size = new System.Drawing.Size(206, 24);
            this.layoutControlItem5.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.textBoxCityName;
            this.layoutControlItem4.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(207, 24);
            this.layoutControlItem4.Name = "textBoxCityNameitem";
            this.layoutControlItem4.Size = new System.Drawing.Size(206, 90);
            this.layoutControlItem4.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlGroup5
            // 
            resources.ApplyResources(this.layoutControlGroup5, "layoutControlGroup5");
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.layoutControlItem14});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new System.Drawing.Size(413, 114);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.textBoxCompanyName;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem11.Name = "textBoxCompanyNameitem";
            this.layoutControlItem11.Size = new System.Drawing.Size(413, 24);
            this.layoutControlItem11.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.textBoxCompanyLocation;
            resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem12.Name = "textBoxCompanyLocationitem";
            this.layoutControlItem12.Size = new System.Drawing.Size(413, 66);
            this.layoutControlItem12.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.textBoxCompanyDepartment;
            resources.ApplyResources(this.layoutControlItem14, "layoutControlItem14");
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem14.Name = "textBoxCompanyDepartmentitem";
            this.layoutControlItem14.Size = new System.Drawing.Size(413, 24);
            this.layoutControlItem14.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem14.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlGroup7
            // 
            resources.ApplyResources(this.layoutControlGroup7, "layoutControlGroup7");
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem15,
            this.layoutControlItem21,
            this.layoutControlItem19,
            this.layoutControlItem22,
            this.layoutControlItem17,
            this.layoutControlItem20,
            this.layoutControlItem18,
            this.layoutControlItem16});
            this.layoutControlGroup7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup7.Name = "layoutControlGroup7";
            this.layoutControlGroup7.Size = new System.Drawing.Size(413, 114);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.textBoxPhoneNumber2;
            resources.ApplyResources(this.layoutControlItem15, "layoutControlItem15");
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 27);
            this.layoutControlItem15.Name = "textBoxPhoneNumber2item";
            this.layoutControlItem15.Size = new System.Drawing.Size(361, 27);
            this.layoutControlItem15.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem15.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.textBoxPhoneNumber1;
            resources.ApplyResources(this.layoutControlItem21, "layoutControlItem21");
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem21.Name = "textBoxPhoneNumber1item";
            this.layoutControlItem21.Size = new System.Drawing.Size(361, 27);
            this.layoutControlItem21.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem21.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.buttonDialNumber1;
            resources.ApplyResources(this.layoutControlItem19, "layoutControlItem19");
            this.layoutControlItem19.FillControlToClientArea = false;
            this.layoutControlItem19.Location = new System.Drawing.Point(361, 0);
            this.layoutControlItem19.Name = "buttonDialNumber1item";
            this.layoutControlItem19.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlItem19.Size = new System.Drawing.Size(52, 27);
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextToControlDistance = 0;
            this.layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.textBoxPhoneNumber3;
            resources.ApplyResources(this.layoutControlItem22, "layoutControlItem22");
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 54);
            this.layoutControlItem22.Name = "textBoxPhoneNumber3item";
            this.layoutControlItem22.Size = new System.Drawing.Size(361, 27);
            this.layoutControlItem22.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem22.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.buttonDialNumber3;
            resources.ApplyResources(this.layoutControlItem17, "layoutControlItem17");
            this.layoutControlItem17.Location = new System.Drawing.Point(361, 54);
            this.layoutControlItem17.Name = "buttonDialNumber3item";
            this.layoutControlItem17.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlItem17.Size = new System.Drawing.Size(52, 27);
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextToControlDistance = 0;
            this.layoutControlItem17.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.textBoxPhoneNumber4;
            resources.ApplyResources(this.layoutControlItem20, "layoutControlItem20");
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 81);
            this.layoutControlItem20.Name = "textBoxPhoneNumber4item";
            this.layoutControlItem20.Size = new System.Drawing.Size(361, 33);
            this.layoutControlItem20.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem20.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.buttonDialNumber2;
            resources.ApplyResources(this.layoutControlItem18, "layoutControlItem18");
            this.layoutControlItem18.Location = new System.Drawing.Point(361, 27);
            this.layoutControlItem18.Name = "buttonDialNumber2item";
            this.layoutControlItem18.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlItem18.Size = new System.Drawing.Size(52, 27);
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextToControlDistance = 0;
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.buttonDialNumber4;
            resources.ApplyResources(this.layoutControlItem16, "layoutControlItem16");
            this.layoutControlItem16.FillControlToClientArea = false;
            this.layoutControlItem16.Location = new System.Drawing.Point(361, 81);
            this.layoutControlItem16.Name = "buttonDialNumber4item";
            this.layoutControlItem16.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutControlItem16.Size = new System.Drawing.Size(52, 33);
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextToControlDistance = 0;
            this.layoutControlItem16.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem13,
            this.layoutControlItem23});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(413, 114);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.textEditMailAddress1;
            resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(413, 24);
            this.layoutControlItem9.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.textEditMailAddress2;
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(413, 24);
            this.layoutControlItem10.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.textEditMailAddress3;
            resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(413, 24);
            this.layoutControlItem13.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.textEditMailAddress4;
            resources.ApplyResources(this.layoutControlItem23, "layoutControlItem23");
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(413, 42);
            this.layoutControlItem23.Spacing = new DevExpress.XtraLayout.Utils.Padding(5, 0, 0, 0);
            this.layoutControlItem23.TextSize = new System.Drawing.Size(55, 13);
            // 
            // groupBox4item
            // 
            resources.ApplyResources(this.groupBox4item, "groupBox4item");
            this.groupBox4item.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.textBoxCommentitem});
            this.groupBox4item.Location = new System.Drawing.Point(0, 0);
            this.groupBox4item.Name = "groupBox4item";
            this.groupBox4item.Size = new System.Drawing.Size(413, 114);
            // 
            // textBoxCommentitem
            // 
            this.textBoxCommentitem.Control = this.textBoxComment;
            resources.ApplyResources(this.textBoxCommentitem, "textBoxCommentitem");
            this.textBoxCommentitem.Location = new System.Drawing.Point(0, 0);
            this.textBoxCommentitem.Name = "textBoxCommentitem";
            this.textBoxCommentitem.Size = new System.Drawing.Size(413, 114);
            this.textBoxCommentitem.TextSize = new System.Drawing.Size(0, 0);
            this.textBoxCommentitem.TextToControlDistance = 0;
            this.textBoxCommentitem.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(50, 20);
            this.layoutControlItem1.TextToControlDistance = 5;
            // 
            // layoutControlGroup4
            // 
            resources.ApplyResources(this.layoutControlGroup4, "layoutControlGroup4");
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup9";
            this.layoutControlGroup4.Size = new System.Drawing.Size(745, 115);
            // 
            // StandingDataDetailsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.EditFormUserControlConvertedLayout);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "StandingDataDetailsControl";
            ((System.ComponentModel.ISupportInitialize)(this.EditFormUserControlConvertedLayout)).EndInit();
            this.EditFormUserControlConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailAddress4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailAddress3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailAddress2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMailAddress1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCustomerNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCityName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxZipCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCompanyLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCompanyDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPhoneNumber2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPhoneNumber4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPhoneNumber1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPhoneNumber3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox4item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCommentitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.TextEdit textBoxCityName;
        private DevExpress.XtraEditors.TextEdit textBoxNumber;
        private DevExpress.XtraEditors.TextEdit textBoxZipCode;
        private DevExpress.XtraEditors.TextEdit textBoxStreet;
        private DevExpress.XtraEditors.TextEdit textBoxLastName;
        private DevExpress.XtraEditors.TextEdit textBoxFirstName;
        private DevExpress.XtraEditors.TextEdit textBoxCompanyName;
        private DevExpress.XtraEditors.TextEdit textBoxCompanyLocation;
        private DevExpress.XtraEditors.TextEdit textBoxCompanyDepartment;
        private DevExpress.XtraEditors.TextEdit textBoxCustomerNumber;
        private DevExpress.XtraRichEdit.RichEditControl textBoxComment;
        private DevExpress.XtraEditors.TextEdit textBoxPhoneNumber1;
        private DevExpress.XtraEditors.TextEdit textBoxPhoneNumber2;
        private DevExpress.XtraEditors.TextEdit textBoxPhoneNumber3;
        private DevExpress.XtraEditors.TextEdit textBoxPhoneNumber4;
        private DevExpress.XtraEditors.SimpleButton buttonDialNumber4;
        private DevExpress.XtraEditors.SimpleButton buttonDialNumber3;
        private DevExpress.XtraEditors.SimpleButton buttonDialNumber2;
        private DevExpress.XtraEditors.SimpleButton buttonDialNumber1;
        private DevExpress.XtraLayout.LayoutControl EditFormUserControlConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarCheckItem checkBoxPersonal;
        private DevExpress.XtraBars.BarLargeButtonItem buttonDeleteEntry;
        private DevExpress.XtraBars.BarLargeButtonItem buttonClose;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup9;
        private DevExpress.XtraLayout.LayoutControlGroup groupBox4item;
        private DevExpress.XtraLayout.LayoutControlItem textBoxCommentitem;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemCancel;
        private DevExpress.XtraEditors.TextEdit textEditMailAddress4;
        private DevExpress.XtraEditors.TextEdit textEditMailAddress3;
        private DevExpress.XtraEditors.TextEdit textEditMailAddress2;
        private DevExpress.XtraEditors.TextEdit textEditMailAddress1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraBars.BarLargeButtonItem buttonHistory;
    }
}
