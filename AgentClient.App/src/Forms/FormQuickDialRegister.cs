/*
 * Shows a dockable panel of quick-dial entries on tabs, with one tab per configured group plus an
 * "all" tab, and places a call when an entry is clicked; a small dialog edits the panel's display
 * options live. A customer config change rebuilds every tab, while a group change only re-filters
 * the visible one. One shared QuickDialControl serves every tab: each tab's Tag holds its
 * unfiltered list, and on selection the list is filtered by the current group's selectable entries
 * before the control is moved onto that page. Clicks reach the dispatcher's MakeCall through the
 * control's event, and the display properties forward to the control so the dialog can bind to
 * them by name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.BindingListView;
using AgentClient.Core.CustomEventArgs;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using DevExpress.Utils;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using AgentClient.App.Controls;
using AgentClient.App.ExtendedControls;
using AgentClient.App.Properties;
using AgentClient.Core.Annotations;
using AgentClient.Core.Acd;
using AgentClient.App.Resources;
using System.ComponentModel;
using System.Drawing;

namespace AgentClient.App.Forms
{
  public class FormQuickDialRegister : DockingDockContent
  {
    /// <summary>
    /// Supplies the grouping, the selectable entries used for filtering and the change events; it
    /// is set only by the public constructor.
    /// </summary>
    private readonly ConfigController configController;
    /// <summary>
    /// Replaced on every rebuild and holds both the per-group lists and the list shown on the "all"
    /// tab.
    /// </summary>
    private QuickDialGrouping quickDialGrouping;
    /// <summary>
    /// Serves twice: as the binding source for whether a call is possible, and as the target of
    /// MakeCall on a click.
    /// </summary>
    private readonly StateController makeCallDispatcher;
    /// <summary>
    /// The single control shown on whichever tab is selected; it is never added to Controls here
    /// and only gains a parent through tab selection.
    /// </summary>
    private readonly QuickDialControl quickDialControl;

    private XtraTabControl tabControlQuickDialRegister;
    private XtraTabPage tabPageAll;
    private BarManager barManager;
    private Bar bar2;
    private BarButtonItem settingsButton;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private ToolTipController toolTipController;
    private BarStaticItem simpleButtonHelp;
    private IContainer components = null;

    /// <summary>
    /// Builds the controls and captions; the public constructor chains here, so quickDialControl
    /// exists before any handler is attached to it.
    /// </summary>
    private FormQuickDialRegister()
    {
      InitializeComponent();

      CreateHelpTooltip();

      // Resource captions replace the fixed captions that InitializeComponent sets, so these lines
      // must run after it.
      Text = Core.Resources.Captions.Kurzwahl_Register;
      settingsButton.Caption = Core.Resources.Captions.Settings;

      quickDialControl = new QuickDialControl();

      // Sets the active localizers for all DevExpress grids and editors, not only for this form.
      GridLocalizer.Active = new DevExpressGridLocalizer();
      DevExpress.XtraEditors.Controls.Localizer.Active = new DevExpressLocalizer();
    }

    /// <summary>
    /// Sealing the override means a derived class cannot replace the setter that the constructor
    /// calls.
    /// </summary>
    public sealed override string Text
    {
      get { return base.Text; }
      set { base.Text = value; }
    }

    /// <summary>
    /// The order matters: configController must be assigned before RegisterEventHandler, because
    /// that call builds the tabs from it at once.
    /// </summary>
    public FormQuickDialRegister(ConfigController configController, StateController makeCallDispatcher)
      : this()
    {
      this.makeCallDispatcher = makeCallDispatcher;

      // Binds MakeCallIsPossible to the dispatcher's AbleToMakeCall, so the quick-dial control
      // follows whether a call can be placed.
      DataBindings.Add("MakeCallIsPossible", makeCallDispatcher, "AbleToMakeCall");

      this.configController = configController;
      RegisterEventHandler();
    }

    /// <summary>
    /// Builds a four-part tooltip for the help icon: title, help text, separator and a hint shown
    /// as a second title.
    /// </summary>
    private void CreateHelpTooltip()
    {
      SuperToolTip superToolTip = new SuperToolTip();
      ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
      ToolTipItem toolTipItem1 = new ToolTipItem();
      ToolTipSeparatorItem toolTipSeparatorItem = new ToolTipSeparatorItem();
      ToolTipTitleItem toolTipTitleItem2 = new ToolTipTitleItem();

      toolTipTitleItem1.Text = Core.Resources.Captions.Kurzwahl_Register;

      // Indents the body lines under the title.
      toolTipItem1.LeftIndent = 6;
      // The resource texts use {0} as a line-break placeholder, filled with Environment.NewLine.
      toolTipItem1.Text = string.Format(Core.Resources.Captions.Help_Kurzwahl, Environment.NewLine);

      toolTipTitleItem2.LeftIndent = 6;
      toolTipTitleItem2.Text = string.Format(Core.Resources.Captions.Help_Hint_Kurzwahl, Environment.NewLine);

      superToolTip.Items.Add(toolTipTitleItem1);
      superToolTip.Items.Add(toolTipItem1);
      superToolTip.Items.Add(toolTipSeparatorItem);
      superToolTip.Items.Add(toolTipTitleItem2);

      simpleButtonHelp.SuperTip = superToolTip;
    }

    private void RegisterEventHandler()
    {
      try
      {
        // Removing the handlers first means calling this method again cannot attach each handler
        // twice.
        DeregisterEventHandler();

        // Logs the declaring type and method name through reflection.
        CrossCutting.Logger.Logger.Debug(@"{0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
        if (configController != null)
        {
          configController.CustomerConfigDataChanged += HandleConfigControllerChanged;
          configController.CurrentGroupChanged += HandleCurrentGroupChanged;
          // A group config change and a current-group change both only refresh the filter. Only a
          // customer config change rebuilds the tabs.
          configController.GroupConfigChanged += HandleCurrentGroupChanged;
        }

        tabControlQuickDialRegister.Selecting += HandleTabControlSelecting;
        quickDialControl.QuickDialItemClick += HandleQuickDialItemClick;

        // Builds the tabs once at start-up from the current configuration, without waiting for the
        // first change event.
        HandleConfigControllerChanged(this, EventArgs.Empty);
      }
      catch (Exception exception)
      {
        // Failures, including one from the initial tab build, are logged and not rethrown, so
        // construction continues.
        CrossCutting.Logger.Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Removing a handler that was never attached does nothing, so this can run before any
    /// registration and again in Dispose.
    /// </summary>
    private void DeregisterEventHandler()
    {
      try
      {
        CrossCutting.Logger.Logger.Debug(@"{0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
        if (configController != null)
        {
          configController.CustomerConfigDataChanged -= HandleConfigControllerChanged;
          configController.CurrentGroupChanged -= HandleCurrentGroupChanged;
          configController.GroupConfigChanged -= HandleCurrentGroupChanged;
        }

        tabControlQuickDialRegister.Selecting -= HandleTabControlSelecting;
        quickDialControl.QuickDialItemClick -= HandleQuickDialItemClick;
      }
      catch (Exception exception)
      {
        CrossCutting.Logger.Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Also called directly from InitRegister; Page is the page about to become selected.
    /// </summary>
    private void HandleTabControlSelecting(object sender, TabPageCancelEventArgs tabPageCancelEventArgs)
    {
      try
      {
        var tabPage = tabPageCancelEventArgs.Page;
        // Pages whose Tag is not a quick-dial list are ignored and keep whatever the control
        // showed before.
        var quickDials = tabPage.Tag as IList<AcdQuickDial>;

        if (quickDials == null)
          return;

        // There is one QuickDialControl for all tabs. Setting Parent moves it onto the selected
        // page, and the previous page is left empty.
        quickDialControl.Dock = DockStyle.Fill;
        // A new filtered list is made on each selection; the list in Tag stays unchanged.
        quickDialControl.QuickDials = FilterQuickDials(quickDials);
        quickDialControl.Parent = tabPage;
      }
      catch (Exception exception)
      {
        CrossCutting.Logger.Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// An entry stays if it is marked for all groups or appears in the current group's selectable
    /// register entries. An empty input gives an empty list.
    /// </summary>
    private IList<AcdQuickDial> FilterQuickDials(IEnumerable<AcdQuickDial> quickDials)
    {
      var list = new List<AcdQuickDial>();

      // The selectable list is read once per call. Example: A marked AllGroups, B in the
      // selectable list and C in neither give [A, B].
      BindingListEx<AcdQuickDial> selectAbleRegisterQuickDials = configController.SelectAbleRegisterQuickDials;
      foreach (var quickDial in quickDials)
      {
        if (quickDial.AllGroups || selectAbleRegisterQuickDials.Contains(quickDial))
          list.Add(quickDial);

      }

      return list;
    }

    protected override void Dispose(bool disposing)
    {
      CrossCutting.Logger.Logger.Debug(@"{0}.{1}", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
      // Handlers are removed so the controller's events do not keep this form alive or reach
      // disposed controls.
      DeregisterEventHandler();
      // components owns the tooltip controller and bar manager, which InitializeComponent created
      // with the container, so they are disposed here.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Rebuilds every tab. There is no try here, so an exception reaches the event's raiser, or
    /// RegisterEventHandler's catch at start-up.
    /// </summary>
    private void HandleConfigControllerChanged(object sender, EventArgs args)
    {
      InitRegister();
    }

    /// <summary>
    /// args.Item is the clicked entry; a failed call is only logged and nothing is shown to the
    /// user.
    /// </summary>
    private void HandleQuickDialItemClick(object sender, QuickDialGridViewCellEventArgs args)
    {
      try
      {
        // The second argument of CallSetupInformation is passed as an empty string.
        makeCallDispatcher.MakeCall(new CallSetupInformation(args.Item, ""), true);
      }
      catch (Exception exception)
      {
        CrossCutting.Logger.Logger.ErrorException(exception);
      }
    }

    /// <summary>
    /// Attached to both CurrentGroupChanged and GroupConfigChanged.
    /// </summary>
    private void HandleCurrentGroupChanged(object sender, EventArgs args)
    {
      RefreshCurrentTab();
    }

    private void RefreshCurrentTab()
    {
      try
      {
        CrossCutting.Logger.Logger.Debug("FormQuickDialRegister.RefreshCurrentTab");
        // Only the visible tab is filtered again; other tabs are filtered when they are selected.
        // A null Tag or SelectedTabPage raises here and the exception is logged.
        quickDialControl.QuickDials = FilterQuickDials(tabControlQuickDialRegister.SelectedTabPage.Tag as IList<AcdQuickDial>);
      }
      catch (Exception exception)
      {
        CrossCutting.Logger.Logger.ErrorException(exception);
      }
    }

    private void InitRegister()
    {
      // Layout is suspended while every page is removed and added again, so the tab control is not
      // laid out once per page.
      SuspendLayout();

      // The visibility of the "all" tab is read before Clear() removes every page, including
      // "all". Reading it afterwards would always report hidden.
      bool hideTabAll = HideTabAll;
      tabControlQuickDialRegister.TabPages.Clear();

      // Reads the grouping from the current customer config on each rebuild, replacing the
      // previous one.
      quickDialGrouping = configController.GetCustomerConfigData().QuickDialGrouping;

      // Group tabs follow the order of QuickDialGroups; when "all" is shown, it is put at index 0
      // ahead of them.
      foreach (var quickDialGroup in quickDialGrouping.QuickDialGroups)
      {
        // Each group's quick-dial list is kept in Tag. The shared QuickDialControl reads it from
        // there when the tab is selected.
        var tabPage = new XtraTabPage
        {
          Text = quickDialGroup.Name,
          Margin = new Padding(3),
          Padding = new Padding(3),
          Tag = quickDialGroup.QuickDials,
          BackColor = Color.White,
          Dock = DockStyle.Fill
        };

        // Enables the page's horizontal scroll bar.
        tabPage.HorizontalScroll.Visible = true;

        tabControlQuickDialRegister.TabPages.Add(tabPage);
      }

      // Restores the "all" tab only if it was visible before the rebuild, and puts it in front of
      // the group tabs just added.
      HideTabAll = hideTabAll;
      // The "all" tab's Tag is replaced on every rebuild. HandleTabControlSelecting reads Tag, so
      // a stale list would show entries from the old configuration.
      tabPageAll.Tag = quickDialGrouping.AllQuickDials;
      // The tab already shown raises no Selecting, so it is filled here.
      HandleTabControlSelecting(tabControlQuickDialRegister, new TabPageCancelEventArgs(tabControlQuickDialRegister.SelectedTabPage, false));

      // true lays out the rebuilt tabs at once.
      ResumeLayout(true);
    }

    /// <summary>
    /// Hidden from the designer and not serialized; its value comes from the dispatcher binding set
    /// in the public constructor.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [UsedImplicitly]
    public bool MakeCallIsPossible
    {
      get { return quickDialControl.MakeCallIsPossible; }
      set { quickDialControl.MakeCallIsPossible = value; }
    }

    /// <summary>
    /// Forwards to the shared control. The settings dialog binds to this property by its name as a
    /// string, so renaming it breaks that binding at run time; the same holds for RowHeight,
    /// PhoneNumberVisible and HideTabAll.
    /// </summary>
    [UsedImplicitly]
    public int ColumnCount
    {
      get { return quickDialControl.ColumnCount; }
      set { quickDialControl.ColumnCount = value; }
    }

    [UsedImplicitly]
    public int RowHeight
    {
      get { return quickDialControl.RowHeight; }
      set { quickDialControl.RowHeight = value; }
    }

    [UsedImplicitly]
    public bool PhoneNumberVisible
    {
      get { return quickDialControl.PhoneNumberVisible; }
      set { quickDialControl.PhoneNumberVisible = value; }
    }

    [UsedImplicitly]
    public bool HideTabAll
    {
      // The "all" tab counts as hidden exactly when it is not in the TabPages collection; no
      // separate flag is kept, so the check must stay a membership test.
      get { return !tabControlQuickDialRegister.TabPages.Contains(tabPageAll); }
      set
      {
        if (value)
        {
          // The selection moves off the "all" tab before it is removed. Index 1 is the first group
          // tab while "all" still sits at index 0; with no group tabs this index does not exist.
          if (tabControlQuickDialRegister.SelectedTabPage == tabPageAll)
            tabControlQuickDialRegister.SelectedTabPageIndex = 1;

          // The membership check makes a second "hide" do nothing.
          if (tabControlQuickDialRegister.TabPages.Contains(tabPageAll))
            tabControlQuickDialRegister.TabPages.Remove(tabPageAll);
        }
        else
        {
          // The "all" tab always goes back in at index 0, so it is first whenever it is shown, and
          // the check keeps it from being added twice.
          if (!tabControlQuickDialRegister.TabPages.Contains(tabPageAll))
            tabControlQuickDialRegister.TabPages.Insert(0, tabPageAll);
        }
      }
    }

    /// <summary>
    /// Opens a modal dialog; the tabs and grid show each change at once through the bound
    /// properties.
    /// </summary>
    private void SettingsStripSplitButtonButtonClick(object sender, ItemClickEventArgs e)
    {
      // The dialog binds straight to this form's properties with OnPropertyChanged. Changes apply
      // at once, and nothing is rolled back when it closes.
      var settingForm = new FormQuickDialRegisterSetting(this);
      settingForm.ShowDialog();
    }

    /// <summary>
    /// Lays out a toolbar with settings on the left and the help icon on the right above a tab
    /// control. At first that control holds only the "all" page, and InitRegister adds the group
    /// pages. The tooltip delay of 60000 ms keeps the help text open for a minute, and MaxItemId 2
    /// follows the two item ids 0 and 1.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var resources = new ComponentResourceManager(typeof(FormQuickDialRegister));
      tabControlQuickDialRegister = new XtraTabControl();
      toolTipController = new ToolTipController(components);
      tabPageAll = new XtraTabPage();
      barManager = new BarManager(components);
      bar2 = new Bar();
      settingsButton = new BarButtonItem();
      simpleButtonHelp = new BarStaticItem();
      barDockControlTop = new BarDockControl();
      barDockControlBottom = new BarDockControl();
      barDockControlLeft = new BarDockControl();
      barDockControlRight = new BarDockControl();
      ((ISupportInitialize)tabControlQuickDialRegister).BeginInit();
      ((ISupportInitialize)barManager).BeginInit();
      SuspendLayout();

      tabControlQuickDialRegister.Dock = DockStyle.Fill;
      tabControlQuickDialRegister.Location = new Point(0, 22);
      tabControlQuickDialRegister.Margin = new Padding(0);
      tabControlQuickDialRegister.Name = "tabControlQuickDialRegister";
      tabControlQuickDialRegister.Size = new Size(555, 255);
      tabControlQuickDialRegister.TabIndex = 0;
      tabControlQuickDialRegister.TabPages.AddRange(new XtraTabPage[] { tabPageAll });
      tabControlQuickDialRegister.ToolTipController = toolTipController;

      toolTipController.AutoPopDelay = 60000;

      tabPageAll.Appearance.PageClient.BackColor = Color.White;
      tabPageAll.Appearance.PageClient.ForeColor = Color.Black;
      tabPageAll.Appearance.PageClient.Options.UseBackColor = true;
      tabPageAll.Appearance.PageClient.Options.UseForeColor = true;
      tabPageAll.Name = "tabPageAll";
      tabPageAll.Padding = new Padding(3);
      tabPageAll.Size = new Size(547, 229);
      tabPageAll.Text = "Alle";

      barManager.AllowCustomization = false;
      barManager.AllowMoveBarOnToolbar = false;
      barManager.AllowQuickCustomization = false;
      barManager.Bars.AddRange(new Bar[] { bar2 });
      barManager.DockControls.Add(barDockControlTop);
      barManager.DockControls.Add(barDockControlBottom);
      barManager.DockControls.Add(barDockControlLeft);
      barManager.DockControls.Add(barDockControlRight);
      barManager.Form = this;
      barManager.Items.AddRange(new BarItem[] { settingsButton, simpleButtonHelp });
      barManager.MainMenu = bar2;
      barManager.MaxItemId = 2;
      barManager.ToolTipController = toolTipController;

      bar2.BarName = "Hauptmenü";
      bar2.DockCol = 0;
      bar2.DockRow = 0;
      bar2.DockStyle = BarDockStyle.Top;
      bar2.LinksPersistInfo.AddRange(new LinkPersistInfo[]
      {
        new LinkPersistInfo(settingsButton),
        new LinkPersistInfo(BarLinkUserDefines.PaintStyle, simpleButtonHelp, BarItemPaintStyle.CaptionGlyph)
      });
      bar2.OptionsBar.AllowQuickCustomization = false;
      bar2.OptionsBar.DisableClose = true;
      bar2.OptionsBar.DisableCustomization = true;
      bar2.OptionsBar.DrawDragBorder = false;
      bar2.OptionsBar.MultiLine = true;
      bar2.OptionsBar.UseWholeRow = true;
      bar2.Text = "Hauptmenü";

      settingsButton.Alignment = BarItemLinkAlignment.Left;
      settingsButton.Caption = "Einstellungen";
      settingsButton.Id = 0;
      settingsButton.Name = "settingsButton";
      settingsButton.ItemClick += SettingsStripSplitButtonButtonClick;

      simpleButtonHelp.Alignment = BarItemLinkAlignment.Right;
      simpleButtonHelp.Glyph = Properties.Resources.Information_8x18;
      simpleButtonHelp.Id = 1;
      simpleButtonHelp.LargeGlyph = Properties.Resources.Information_8x18;
      simpleButtonHelp.Name = "simpleButtonHelp";
      simpleButtonHelp.TextAlignment = StringAlignment.Near;

      barDockControlTop.CausesValidation = false;
      barDockControlTop.Dock = DockStyle.Top;
      barDockControlTop.Location = new Point(0, 0);
      barDockControlTop.Size = new Size(555, 22);

      barDockControlBottom.CausesValidation = false;
      barDockControlBottom.Dock = DockStyle.Bottom;
      barDockControlBottom.Location = new Point(0, 277);
      barDockControlBottom.Size = new Size(555, 0);

      barDockControlLeft.CausesValidation = false;
      barDockControlLeft.Dock = DockStyle.Left;
      barDockControlLeft.Location = new Point(0, 22);
      barDockControlLeft.Size = new Size(0, 255);

      barDockControlRight.CausesValidation = false;
      barDockControlRight.Dock = DockStyle.Right;
      barDockControlRight.Location = new Point(555, 22);
      barDockControlRight.Size = new Size(0, 255);

      Appearance.Options.UseFont = true;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(555, 277);
      Controls.Add(tabControlQuickDialRegister);
      Controls.Add(barDockControlLeft);
      Controls.Add(barDockControlRight);
      Controls.Add(barDockControlBottom);
      Controls.Add(barDockControlTop);
      Font = new Font("Microsoft Sans Serif", 8.25F);
      Icon = (Icon)resources.GetObject("$this.Icon");
      Name = "FormQuickDialRegister";
      Text = "Kurzwahl-Register";
      ((ISupportInitialize)tabControlQuickDialRegister).EndInit();
      ((ISupportInitialize)barManager).EndInit();
      ResumeLayout(false);
    }
  }

  /// <summary>
  /// A dialog with no state of its own: four controls bound to the panel's properties, and one
  /// button that only closes it.
  /// </summary>
  internal class FormQuickDialRegisterSetting : XtraForm
  {
    private GroupBox groupBoxSettings;
    private CheckBox checkBoxShowNumber;
    private LabelControl labelPixel;
    private LabelControl labelRowHeight;
    private LabelControl labelColumnCount;
    private NumericUpDown numericUpDownRowHeight;
    private NumericUpDown numericUpDownColumnCount;
    private TabControl tabControlSettings;
    private TabPage tabPageSettings;
    private ButtonEx buttonSave;
    private CheckBox checkBoxHideTabAll;
    private IContainer components = null;

    /// <summary>
    /// Chained from the internal constructor; captions are set after InitializeComponent so they
    /// replace the texts that ApplyResources puts in.
    /// </summary>
    private FormQuickDialRegisterSetting()
    {
      InitializeComponent();

      SetCaptions();
    }

    /// <summary>
    /// Every binding uses OnPropertyChanged, so a value reaches the panel as soon as it is edited,
    /// not when the control loses focus.
    /// </summary>
    internal FormQuickDialRegisterSetting(FormQuickDialRegister formQuickDialRegister)
      : this()
    {
      // Each control writes to the panel property on every change, so the panel updates while the
      // dialog is open.
      checkBoxShowNumber.DataBindings.Add("Checked", formQuickDialRegister, "PhoneNumberVisible", false, DataSourceUpdateMode.OnPropertyChanged);
      numericUpDownRowHeight.DataBindings.Add("Value", formQuickDialRegister, "RowHeight", false, DataSourceUpdateMode.OnPropertyChanged);
      numericUpDownColumnCount.DataBindings.Add("Value", formQuickDialRegister, "ColumnCount", false, DataSourceUpdateMode.OnPropertyChanged);
      checkBoxHideTabAll.DataBindings.Add("Checked", formQuickDialRegister, "HideTabAll", false, DataSourceUpdateMode.OnPropertyChanged);
    }

    private void SetCaptions()
    {
      Text = Core.Resources.Captions.Settings;
      buttonSave.Text = Core.Resources.Captions.Speichern;
      checkBoxHideTabAll.Text = Core.Resources.Captions.Reiter_Alle_ausblenden;
      groupBoxSettings.Text = Core.Resources.Captions.Darstellung;
      labelRowHeight.Text = Core.Resources.Captions.row_height;
      labelPixel.Text = Core.Resources.Captions.Pixel;
      labelColumnCount.Text = Core.Resources.Captions.Anzahl_Spalten;
      tabPageSettings.Text = Core.Resources.Captions.Kurzwahl_Register;
      checkBoxShowNumber.Text = Core.Resources.Captions.Rufnummer_anzeigen;
    }

    /// <summary>
    /// The button is both AcceptButton and CancelButton with DialogResult Cancel, so Enter, Escape
    /// and a click all close the dialog. The bindings have already applied every change, so closing
    /// leaves them in place.
    /// </summary>
    private void ButtonCloseClick(object sender, EventArgs e)
    {
      Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Sizes, positions and texts come from the form's resources through ApplyResources. The dialog
    /// is fixed-size, stays on top and is kept out of the taskbar.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(FormQuickDialRegisterSetting));
      groupBoxSettings = new GroupBox();
      numericUpDownRowHeight = new NumericUpDown();
      numericUpDownColumnCount = new NumericUpDown();
      labelPixel = new LabelControl();
      labelRowHeight = new LabelControl();
      labelColumnCount = new LabelControl();
      checkBoxShowNumber = new CheckBox();
      tabControlSettings = new TabControl();
      tabPageSettings = new TabPage();
      checkBoxHideTabAll = new CheckBox();
      buttonSave = new ButtonEx();
      groupBoxSettings.SuspendLayout();
      ((ISupportInitialize)numericUpDownRowHeight).BeginInit();
      ((ISupportInitialize)numericUpDownColumnCount).BeginInit();
      tabControlSettings.SuspendLayout();
      tabPageSettings.SuspendLayout();
      SuspendLayout();

      groupBoxSettings.Controls.Add(numericUpDownRowHeight);
      groupBoxSettings.Controls.Add(numericUpDownColumnCount);
      groupBoxSettings.Controls.Add(labelPixel);
      groupBoxSettings.Controls.Add(labelRowHeight);
      groupBoxSettings.Controls.Add(labelColumnCount);
      groupBoxSettings.Controls.Add(checkBoxShowNumber);
      resources.ApplyResources(groupBoxSettings, "groupBoxSettings");
      groupBoxSettings.Name = "groupBoxSettings";
      groupBoxSettings.TabStop = false;

      resources.ApplyResources(numericUpDownRowHeight, "numericUpDownRowHeight");
      numericUpDownRowHeight.Name = "numericUpDownRowHeight";

      resources.ApplyResources(numericUpDownColumnCount, "numericUpDownColumnCount");
      numericUpDownColumnCount.Name = "numericUpDownColumnCount";

      resources.ApplyResources(labelPixel, "labelPixel");
      labelPixel.Name = "labelPixel";

      resources.ApplyResources(labelRowHeight, "labelRowHeight");
      labelRowHeight.Name = "labelRowHeight";

      resources.ApplyResources(labelColumnCount, "labelColumnCount");
      labelColumnCount.Name = "labelColumnCount";

      resources.ApplyResources(checkBoxShowNumber, "checkBoxShowNumber");
      checkBoxShowNumber.Name = "checkBoxShowNumber";
      checkBoxShowNumber.UseVisualStyleBackColor = true;

      resources.ApplyResources(tabControlSettings, "tabControlSettings");
      tabControlSettings.Controls.Add(tabPageSettings);
      tabControlSettings.Name = "tabControlSettings";
      tabControlSettings.SelectedIndex = 0;

      tabPageSettings.Controls.Add(checkBoxHideTabAll);
      tabPageSettings.Controls.Add(groupBoxSettings);
      resources.ApplyResources(tabPageSettings, "tabPageSettings");
      tabPageSettings.Name = "tabPageSettings";
      tabPageSettings.UseVisualStyleBackColor = true;

      resources.ApplyResources(checkBoxHideTabAll, "checkBoxHideTabAll");
      checkBoxHideTabAll.Name = "checkBoxHideTabAll";
      checkBoxHideTabAll.UseVisualStyleBackColor = true;

      buttonSave.DialogResult = DialogResult.Cancel;
      resources.ApplyResources(buttonSave, "buttonSave");
      buttonSave.Name = "buttonSave";
      buttonSave.UseVisualStyleBackColor = true;
      buttonSave.Click += ButtonCloseClick;

      AcceptButton = buttonSave;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = buttonSave;
      Controls.Add(tabControlSettings);
      Controls.Add(buttonSave);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "FormQuickDialRegisterSetting";
      ShowIcon = false;
      ShowInTaskbar = false;
      TopMost = true;
      groupBoxSettings.ResumeLayout(false);
      groupBoxSettings.PerformLayout();
      ((ISupportInitialize)numericUpDownRowHeight).EndInit();
      ((ISupportInitialize)numericUpDownColumnCount).EndInit();
      tabControlSettings.ResumeLayout(false);
      tabPageSettings.ResumeLayout(false);
      tabPageSettings.PerformLayout();
      ResumeLayout(false);
    }
  }
}
