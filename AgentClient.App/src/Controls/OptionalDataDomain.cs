/*
 * Builds, at run time, an input form for a campaign's optional data fields and keeps the entered
 * values, validation marks and formula results in step with the call context. Initialize reads the
 * field and region configs from the NewCallContext, creates one collapsible group per region, and
 * places each visible field as a label, an input control and an optional format icon into table
 * layout panels, binding Visible and the value to the context's data items. Edits flow from the
 * controls through HandleInputControlChanged and ValidateInputValue into the context field's
 * NewValue, and context changes flow back through HandleNewCallContextChanged and SetValue.
 * Validation does nothing until FullyShown is set to true; its results appear through two error
 * providers and a background color, and IsComplete is true only while no field is recorded as
 * faulty. Initialize must run once before SuspendAllLayout or ResumeAllLayout, because regionlist
 * is only created there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.ExtendedControls;
using AgentClient.App.Forms;
using AgentClient.App.Properties;
using AgentClient.Core;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Enums;
using Logger = AgentClient.CrossCutting.Logger;
using Captions = AgentClient.Core.Resources.Captions;

namespace AgentClient.App.Controls
{
    using Resources = AgentClient.App.Properties.Resources;

    /// <summary>
    /// A user control whose whole layout below tableLayoutPanelMain is generated in Initialize from
    /// configuration rather than in the designer.
    /// </summary>
    internal class OptionalDataDomain : DataDomainBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Initialized with an empty delegate, so invoking the event never needs a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        /// <summary>
        /// Added to the enlarge dialog's width in CalcNewWidhtAndPosition, which also moves the
        /// dialog 16 pixels left, so the dialog overhangs the text box by 16 pixels on each side.
        /// </summary>
        private const int EnlargedTextboxExtraWidth = 32;
        /// <summary>
        /// Keys of formatPictures; GetFormatImage picks one of these from the field's format flags.
        /// </summary>
        private enum FormatPicture { Date, Time, Text, Number, Euro, Phone, PostalCode, Email, TextModule }
        /// <summary>
        /// Shared by all instances; GetFormatImage indexes it directly, so each key it uses needs
        /// an entry here.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<FormatPicture, Image> formatPictures = new System.Collections.Generic.Dictionary<FormatPicture, Image>
                                                                                {
                                                                                    {FormatPicture.Date,FormatSymbols.Date_Light},
                                                                                    {FormatPicture.Time,Resources.time_30x19},
                                                                                    {FormatPicture.Text,FormatSymbols.Text_Light},
                                                                                    {FormatPicture.TextModule,FormatSymbols.Text_Module},
                                                                                    {FormatPicture.Number,FormatSymbols.Number_Light},
                                                                                    {FormatPicture.Euro,FormatSymbols.Euro_Light},
                                                                                    {FormatPicture.Phone,FormatSymbols.Phone_Light},
                                                                                    {FormatPicture.PostalCode,FormatSymbols.PostalCode_Light},
                                                                                    {FormatPicture.Email,Resources.eMail_24x24},
                                                                                };

        /// <summary>
        /// The left margin of 18 leaves room beside each label, where the error icons set to
        /// MiddleLeft alignment appear.
        /// </summary>
        private static readonly Padding paddingLabel = new Padding(18, 4, 3, 1);
        /// <summary>
        /// Same as paddingLabel except the top margin, 5 instead of 4, used for labels beside date
        /// and time pickers.
        /// </summary>
        private static readonly Padding paddingTimePickerLabel = new Padding(18, 5, 3, 1);
        /// <summary>
        /// Used for labels beside combo boxes and file boxes; its values match
        /// paddingTimePickerLabel.
        /// </summary>
        private static readonly Padding paddingComboBoxLabel = new Padding(18, 5, 3, 1);
        /// <summary>
        /// Applied as both Padding and Margin of every generated input control.
        /// </summary>
        private static readonly Padding paddingControl = new Padding(3, 1, 3, 0);
        /// <summary>
        /// Background for values that fail the format check; empty mandatory values use
        /// MandatoryErrorColor from the base class instead.
        /// </summary>
        private static readonly Color formatErrorColor = Color.LightYellow;


        /// <summary>
        /// Only disposed when not null; InitializeComponent here never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Keyed by the field's config Position; the value is null for field types that get no
        /// input control, so every reader has to handle a null entry.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, Control> inputControls;
        /// <summary>
        /// Filled in the same iteration as inputControls, so each position in inputControls also
        /// has a label, which ValidateInputValue relies on when it indexes this directly.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, Label> inputLabels;
        /// <summary>
        /// Holds the format icon of each field that has one, keyed by Position.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, PictureBox> pictureBoxes;
        private readonly ToolTip toolTip;
        /// <summary>
        /// The most recently opened enlarge dialog; replaced on each double-click or Enter.
        /// </summary>
        private DevExpress.XtraEditors.XtraForm formEnlargeTextBox = null;
        /// <summary>
        /// Region groups keyed by RegionId; null until Initialize runs.
        /// </summary>
        private System.Collections.Generic.IDictionary<int, CollapsibleGroupBox> regionlist;
        private readonly ErrorProvider mandatoryErrorProvider;
        private readonly ErrorProvider formatErrorProvider;
        /// <summary>
        /// Positions whose last validation failed; IsComplete is true only when this is empty.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, OptDataFieldConfig> faultyInputs;
        /// <summary>
        /// Taken from the context in Initialize; CreateControl looks up each field's item here and
        /// OnLoad uses it to preselect combo box entries.
        /// </summary>
        private System.Collections.Generic.List<NewCallComposedOptItem> composedOptItems;
        /// <summary>
        /// The current pair of panels for fields without a region; both are set to null whenever a
        /// region field is placed, so the next field without a region opens a new pair in a new
        /// main row.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelLeft;
        private TableLayoutPanel tableLayoutPanelRigth;
        /// <summary>
        /// Text boxes of formula fields, whose text CalculateFormula rewrites.
        /// </summary>
        private readonly System.Collections.Generic.List<TextBox> formulaTextBox;
        /// <summary>
        /// Gate for validation, set from outside through FullyShown.
        /// </summary>
        private bool fullyShown = false;
        private TableLayoutPanel tableLayoutPanelMain;
        /// <summary>
        /// A zero-sized, non-tab-stop picture box that takes focus when the user clicks an empty
        /// area, and forwards wheel events for scrolling.
        /// </summary>
        private PictureBox focusCatcher;

        /// <summary>
        /// Creates the per-field collections and two non-blinking error providers, red for missing
        /// mandatory values and yellow for format errors, and hooks mouse handling for empty areas.
        /// </summary>
        public OptionalDataDomain()
        {
            Logger.Logger.Debug("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                System.Reflection.MethodBase.GetCurrentMethod().Name);
            // Must come first, because focusCatcher and tableLayoutPanelMain are created there and
            // used below.
            InitializeComponent();
            inputControls = new System.Collections.Generic.Dictionary<int, Control>();
            inputLabels = new System.Collections.Generic.Dictionary<int, Label>();
            pictureBoxes = new System.Collections.Generic.Dictionary<int, PictureBox>();
            formulaTextBox = new System.Collections.Generic.List<TextBox>();
            toolTip = new ToolTip();
            faultyInputs = new System.Collections.Generic.Dictionary<int, OptDataFieldConfig>();

            mandatoryErrorProvider = new ErrorProvider();
            mandatoryErrorProvider.Icon = Resources.ExclamationBallRed;
            mandatoryErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            formatErrorProvider = new ErrorProvider();
            formatErrorProvider.Icon = Resources.ExclamationBallYellow;
            formatErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            focusCatcher.MouseWheel += new MouseEventHandler(HandleFocusCatcherMouseWheel);
            MouseDown += new MouseEventHandler(HandleAnywhereMouseDown);
            tableLayoutPanelMain.MouseDown += new MouseEventHandler(HandleAnywhereMouseDown);
        }

        #region public methods
        /// <summary>
        /// Temporarily suspends the layout logic.
        /// </summary>
        public void SuspendAllLayout()
        {
            // Suspends this control, the main table, the current left and right panels and every
            // region group; regionlist is null before Initialize, so calling this earlier throws.
            SuspendLayout();
            tableLayoutPanelMain.SuspendLayout();
            // The left and right panels exist only while a run of fields without a region is open;
            // after a region field both are null and are skipped.
            if (tableLayoutPanelLeft != null && tableLayoutPanelRigth != null)
            {
                tableLayoutPanelLeft.SuspendLayout();
                tableLayoutPanelRigth.SuspendLayout();
            }
            foreach (var group in regionlist.Values)
            {
                group.SuspendLayout();
            }
        }

        /// <summary>
        /// Resumes usual layout logic, optionally forcing an immediate layout of pending layout requests.
        /// </summary>
        public void ResumeAllLayout()
        {
            // Resumes the same controls as SuspendAllLayout; the parameterless ResumeLayout also
            // performs any pending layout.
            ResumeLayout();
            tableLayoutPanelMain.ResumeLayout();
            if (tableLayoutPanelLeft != null && tableLayoutPanelRigth != null)
            {
                tableLayoutPanelLeft.ResumeLayout();
                tableLayoutPanelRigth.ResumeLayout();
            }
            foreach (var group in regionlist.Values)
            {
                group.ResumeLayout();
            }
        }

        /// <summary>
        /// Write-only switch; setting it does not validate by itself, it only lets
        /// ValidateInputValues, HandleInputControlChanged and InputControlVisibleChanged do their
        /// work from then on.
        /// </summary>
        internal bool FullyShown { set { fullyShown = value; } }
        #endregion

        #region create UI
        /// <summary>
        /// Moves focusCatcher under the mouse and focuses it, so a click on empty space takes focus
        /// away from the current input, which raises that input's Validating event.
        /// </summary>
        private void HandleAnywhereMouseDown(object sender, MouseEventArgs args)
        {
            Control control = sender as Control;
            if (control == null) return;
            SuspendLayout();
            // Converts the click from the sender's coordinates to screen and then to this
            // control's coordinates; for example a click at (10, 5) in a panel whose top left is
            // at (100, 40) on this control lands at (110, 45).
            focusCatcher.Location = PointToClient(control.PointToScreen(args.Location));
            focusCatcher.Focus();
            ResumeLayout(true);
        }

        /// <summary>
        /// While focusCatcher holds focus it receives the wheel events; passing them to
        /// OnMouseWheel lets the AutoScroll area scroll.
        /// </summary>
        private void HandleFocusCatcherMouseWheel(object sender, MouseEventArgs args)
        {
            OnMouseWheel(args);
        }
        #region create UI
        /// <summary>
        /// Builds all region groups and field rows once; a second call throws because Initialized
        /// is already true.
        /// </summary>
        internal void Initialize(NewCallContext context)
        {
            Logger.Logger.Debug(Logger.Logger.GetMyFullName());
            if (Initialized) throw new InvalidOperationException("Control is already initialized");
            // Increased twice per field, first for the input control and then for its label, so
            // the first field gets 1 and 2, the second 3 and 4.
            var tabIndex = 0;
            Context = context;
            System.Collections.Generic.IDictionary<int, OptDataFieldConfig> configs = context.CampaignConfig.OptDataFieldConfigs;
            System.Collections.Generic.IDictionary<int, OptRegionConfig> regionConfigs = context.CampaignConfig.OptRegionConfigs;

            //prepare regions
            regionlist = new System.Collections.Generic.Dictionary<int, CollapsibleGroupBox>();
            //foreach configured region in configuration which is available in customer config
            foreach (var region in regionConfigs.Values)
            {
                // Each region becomes a group holding one two-column panel tp, whose cells hold a
                // left and a right three-column panel for the fields.
                var group = new CollapsibleGroupBox();
                group.Dock = DockStyle.Fill;
                group.AutoSize = true;
                group.BackColor = region.BackgroundColor;
                group.ForeColor = region.ForegroundColor;
                group.Margin = new Padding(0,0,0,0);
                // The group's font keeps its family and size and takes the region's style.
                group.Font = new Font(group.Font, region.FontStyle);
                group.Padding = new Padding(3);
                group.Text = region.Name;
                // Keeps the region config on the group.
                group.Tag = region;    
                group.SuspendLayout();
                TableLayoutPanel tp = new TableLayoutPanel();
                TableLayoutPanel tableLayoutPanelGroupLeft = new TableLayoutPanel();
                TableLayoutPanel tableLayoutPanelGroupRigth = new TableLayoutPanel();
                tp.Dock = DockStyle.Fill;
                tp.AutoSize = true;
                tp.ColumnCount = 2;
                // tp splits the region into two equal halves for left and right aligned fields.
                tp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                tp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                tp.RowCount = 1;
                tp.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                tp.Dock = DockStyle.Fill;
                tp.AutoSize = true;
                tp.ColumnCount = 2;
                //Left
                tableLayoutPanelGroupLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
                tableLayoutPanelGroupLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
                tableLayoutPanelGroupLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
                // The right margin of 5 keeps the left half apart from the right half.
                tableLayoutPanelGroupLeft.Margin = new Padding(0, 0, 5, 0);
                tableLayoutPanelGroupLeft.Dock = DockStyle.Fill;
                tableLayoutPanelGroupLeft.AutoSize = true;
                tableLayoutPanelGroupLeft.ColumnCount = 3;
                tableLayoutPanelGroupLeft.RowCount = 1;
                tableLayoutPanelGroupLeft.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                //Right
                tableLayoutPanelGroupRigth.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
                tableLayoutPanelGroupRigth.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
                tableLayoutPanelGroupRigth.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
                tableLayoutPanelGroupRigth.Dock = DockStyle.Fill;
                tableLayoutPanelGroupRigth.AutoSize = true;
                tableLayoutPanelGroupRigth.ColumnCount = 3;
                tableLayoutPanelGroupRigth.RowCount = 1;
                tableLayoutPanelGroupRigth.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                //Left&Right
                tp.MouseDown += new MouseEventHandler(HandleAnywhereMouseDown);
                tableLayoutPanelGroupLeft.MouseDown += new MouseEventHandler(HandleAnywhereMouseDown);
                tableLayoutPanelGroupRigth.MouseDown += new MouseEventHandler(HandleAnywhereMouseDown);

                tp.RowCount = 1;
                tp.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                
                // The left panel must be added before the right one, because the field placement
                // below finds them as tp.Controls[0] and tp.Controls[1].
                tp.Controls.Add(tableLayoutPanelGroupLeft, 0, 0);
                tp.Controls.Add(tableLayoutPanelGroupRigth, 1, 0);
                tp.SuspendLayout();

                // tp becomes the group's first child, which the field placement reads as
                // Controls[0].
                group.Controls.Add(tp);

                // The region's data item drives Visible and IsCollapsed in both directions,
                // updating the source as soon as the property changes.
                var dataContext = context.GetNewCallDataContextItemById(region.RegionId, NewCallDataContextType.Region);

                group.DataBindings.Add("Visible", dataContext, "Visible", false, DataSourceUpdateMode.OnPropertyChanged);
                group.DataBindings.Add("IsCollapsed", dataContext, "IsCollapsed", false, DataSourceUpdateMode.OnPropertyChanged);

                // When a region is shown or hidden, all fields are revalidated, so mandatory
                // fields in hidden regions stop being flagged.
                group.VisibleChanged +=new EventHandler(InputControlVisibleChanged);
                
                // A duplicate RegionId makes Add throw, which aborts Initialize since this loop
                // has no try.
                regionlist.Add(region.RegionId, group);
            }

            // The loop below places every visible field in config order, either into its region or
            // into left and right panels in the main table.
            Logger.Logger.Debug("GroupCount {0}", regionlist.Count);
            //add available regions, build up controlls with respect to region and aligment of field

            //foreach potential configured datafield
            composedOptItems = context.ComposedOptItems;
            // Row counters: the region pair is reset when a region is first added to the main
            // table, while the main pair is never reset, so the first field of a later block
            // without a region gets the row number after all earlier fields of that side.
            var leftRegionIterator = 0;
            var rightRegionIterator = 0;
            var leftMainIterator = 0;
            var rightMainIterator = 0;
            tableLayoutPanelLeft = null;
            tableLayoutPanelRigth = null;

            // Placement order follows the order of configs.Values.
            foreach (var config in configs.Values)
            {
                // A failure for one field is logged and the loop goes on with the next field, so
                // one bad config does not stop the rest of the form.
                try
                {
                    //skip invisible
                    if (!config.Visible) {
                        continue;
                    }
                    //the container in which the region containers will be rendered and the containers in which the fields will be rendered.
                    TableLayoutPanel primaryContainer;
                    int panelColumnIndex;

                    //if a regionfield is in use.
                    if (config.RegionId > 0)
                    {
                        // Closes any open pair of main-table panels, so a later field without a
                        // region starts a new row below this region instead of joining rows above
                        // it.
                        tableLayoutPanelLeft = null;
                        tableLayoutPanelRigth = null;
                        //every field belongs to a region, skip if it belongs to none configured in campaignConfig
                        if (!regionlist.Keys.Contains(config.RegionId)) continue;

                        //get the region which should exist either configured 
                        GroupBox gb = regionlist[config.RegionId];

                        //distinguish if left or right
                        //0 col indicates the left column in region (the second column, cause every region is also a containerelement)
                        //1 col indicates the right column in region (the second column)
                        if (config.Aligment == FieldAligment.Left)
                        {
                            // Walks group, then tp, then the left panel, following the order in
                            // which they were added above.
                            primaryContainer =
                                (TableLayoutPanel) ((TableLayoutPanel) regionlist[config.RegionId].Controls[0]).Controls[0];
                        }
                        else
                        {
                            // Same path as the left case, ending at the right panel.
                            primaryContainer =
                                (TableLayoutPanel) ((TableLayoutPanel) regionlist[config.RegionId].Controls[0]).Controls[1];
                        }

                        // add region only if not already in use
                        if (!tableLayoutPanelMain.Contains(gb))
                        {
                            // The first field of a region adds its group as a new full-width row
                            // of the main table and restarts the region row counters.
                            leftRegionIterator = 0;
                            rightRegionIterator = 0;
                            //the next available row on main table
                            tableLayoutPanelMain.RowCount++;
                            //set the span of the table to both columns
                            tableLayoutPanelMain.SetColumnSpan(gb, 2);
                            //with autosize
                            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                            //set the groupbox in which the tablelayout panels are in, in the main container
                            tableLayoutPanelMain.Controls.Add(gb, 0, tableLayoutPanelMain.RowCount-1);
                        }
                        else
                        {
                            // Sets the row count to the larger counter before this field's counter
                            // is increased, so for two left and one right field already placed it
                            // is 2 when the next field arrives.
                            primaryContainer.RowCount =  rightRegionIterator > leftRegionIterator ? rightRegionIterator : leftRegionIterator;
                            //don't create a new one here, after it has been created once
                        }

                        // The field's row inside its panel; panelColumnIndex holds this row number
                        // and is passed as the row argument below.
                        int rowIndex;
                        if (config.Aligment == FieldAligment.Left) rowIndex = leftRegionIterator++;
                        else rowIndex = rightRegionIterator++;
                        panelColumnIndex = rowIndex;
                    }
                    else
                    {
                        //campaign fields are basically the same as above, only on other container
                        
                        //the design to create field is to always create a new row and add a container to the rows, 'left and 'right (see created functions above), extra container.
                        //however, there a table containers left and right, along with the new row.
                        //so this if means if one (left) is null, the other will also be null. so if one doesnt exist, create new and add, displacing at the row
                        if (tableLayoutPanelLeft == null || tableLayoutPanelRigth == null)
                        {
                            // Opens a new main row; SetOrCreateNewTableLayoutPanel places both new
                            // panels in RowCount - 1, the row just added.
                            tableLayoutPanelMain.RowCount++;
                            tableLayoutPanelLeft = SetOrCreateNewTableLayoutPanel(tableLayoutPanelLeft, true);
                            tableLayoutPanelRigth = SetOrCreateNewTableLayoutPanel(tableLayoutPanelRigth, false);
                        }
                        primaryContainer = (config.Aligment == FieldAligment.Left) ? tableLayoutPanelLeft : tableLayoutPanelRigth;

                        int rowIndex;
                        if (config.Aligment == FieldAligment.Left) 
                        {
                            rowIndex = leftMainIterator++; 
                        }
                        else
                        {
                            rowIndex = rightMainIterator++;

                        }
                        panelColumnIndex = rowIndex;
                        // Row count after the increase, the larger of both sides; three left and
                        // one right field give 3.
                        primaryContainer.RowCount =  rightMainIterator > leftMainIterator ? rightMainIterator : leftMainIterator;
                    }

                    // Layout stays suspended while the label, input and icon are added, and
                    // resumes at the end of this iteration.
                    primaryContainer.SuspendLayout();

                    // CreateControl gets the initial value from the context by Position, picks the
                    // label padding for the control type and may return null.
                    Control valueControl = CreateControl(config, context.GetOptionalValue(config.Position), ++tabIndex, out var labelPadding);

                    // The label is created after the control, so it takes the next tab index.
                    Label label = CreateLabel(config, ++tabIndex, labelPadding);
                    var itemData = context.GetNewCallDataContextItemById(config.Position, NewCallDataContextType.OptionalField);

                    label.DataBindings.Add("Visible", itemData, "Visible", false, DataSourceUpdateMode.OnPropertyChanged);
                    //check for formula
                    if (itemData.IsFormula) itemData.FormulaChanged += CalculateFormula;


                    primaryContainer.Controls.Add(label, 0, panelColumnIndex);

                    if (valueControl != null)
                    {
                        // ControlFontDisposed resets bindings and appearance when the control is
                        // disposed.
                        valueControl.Disposed += new EventHandler(ControlFontDisposed);
                        // Inputs use the system default font, independent of the label's
                        // configured style.
                        valueControl.Font = SystemFonts.DefaultFont;

                        // Visibility of the input follows the item data's Visible, and any change
                        // revalidates once FullyShown is set.
                        valueControl.DataBindings.Add("Visible", itemData, "Visible", false, DataSourceUpdateMode.OnPropertyChanged);
                        valueControl.VisibleChanged += new EventHandler(InputControlVisibleChanged);

                        // A DateTimePickerEx binds Value with DBNull as the null value; if that
                        // binding cannot be added, it falls back to binding Text.
                        if (valueControl is DateTimePickerEx)
                        {
                            try
                            {
                                valueControl.DataBindings.Add("Value", itemData, "FieldValue", true, DataSourceUpdateMode.OnPropertyChanged, DBNull.Value);
                            }
                            catch
                            {
                                valueControl.DataBindings.Add("Text", itemData, "FieldValue", true, DataSourceUpdateMode.OnPropertyChanged);
                            }
                        }
                        else valueControl.DataBindings.Add("Text", itemData, "FieldValue", true, DataSourceUpdateMode.OnPropertyChanged);

                        primaryContainer.Controls.Add(valueControl, 1, panelColumnIndex);
                        // With an input present the label takes only column 0.
                        primaryContainer.SetColumnSpan(label, 1);

                        inputControls[config.Position] = valueControl;

                        // The icon goes into the 25-pixel column 2, with a tooltip describing the
                        // expected format and length.
                        Image fi = GetFormatImage(config);
                        if (fi != null)
                        {
                            var pb = new PictureBox();
                            pb.MouseDown += new MouseEventHandler(HandleAnywhereMouseDown);
                            pb.SizeMode = PictureBoxSizeMode.AutoSize;
                            pb.Image = fi;
                            pb.Margin = new Padding(0, 0, 0, 0);
                            pb.Padding = new Padding(0, 1, 0, 0);
                            toolTip.SetToolTip(pb, CreateFormatDescription(config.TextFormat, config.MaxLength));
                            primaryContainer.Controls.Add(pb, 2, panelColumnIndex);
                            // Stored by Position alongside the input and label.
                            pictureBoxes[config.Position] = pb;

                            pb.DataBindings.Add("Visible", itemData, "Visible", false, DataSourceUpdateMode.OnPropertyChanged);
                        }
                    }
                    else
                    {
                        // Without an input control the label spans the label and input columns and
                        // is aligned top left; a null is stored, so validation returns no error
                        // for this field.
                        label.TextAlign = ContentAlignment.TopLeft;
                        primaryContainer.SetColumnSpan(label, 2);
                        inputControls[config.Position] = valueControl;
                    }

                    inputLabels[config.Position] = label;

                    // Both providers draw their icons to the left of the label rather than the
                    // input.
                    mandatoryErrorProvider.SetIconAlignment(label, ErrorIconAlignment.MiddleLeft);
                    formatErrorProvider.SetIconAlignment(label, ErrorIconAlignment.MiddleLeft);
                    // Each field adds one auto-sized row style to its panel.
                    primaryContainer.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                    primaryContainer.ResumeLayout();
                }
                catch (Exception ex)
                {
                    Logger.Logger.ErrorException(ex);
                }
            }
            tableLayoutPanelMain.AutoSize = true;
            // Set before resuming layout, so the field controls exist in full when layout is
            // performed.
            Initialized = true;
            // Resumes the panels suspended during building: each region's tp and the main-table
            // panels created in SetOrCreateNewTableLayoutPanel, then the main table's direct
            // children.
            foreach (Control ctrl in
                    tableLayoutPanelMain.Controls)
            {
                if (ctrl is CollapsibleGroupBox)
                {
                    foreach (Control ctrl2 in 
                            ctrl.Controls)
                    {
                        ctrl2.ResumeLayout(true);
                    }
                }
                ctrl.ResumeLayout(true);
            }

            // Does nothing unless FullyShown was already true before Initialize.
            ValidateInputValues();
        }

        /// <summary>
        /// Revalidates all fields when an input or region is shown or hidden, but only after
        /// FullyShown is set.
        /// </summary>
        private void InputControlVisibleChanged(object sender, EventArgs e)
        {
            if (fullyShown)
                ValidateInputValues();
        }

        /// <summary>
        /// Returns the given panel if it exists; otherwise creates one, leaves its layout suspended
        /// until the end of Initialize and adds it to column 0 for left or 1 for right in the main
        /// table's last row.
        /// </summary>
        private TableLayoutPanel SetOrCreateNewTableLayoutPanel(TableLayoutPanel panel, bool left)
        {
            Logger.Logger.Debug("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                System.Reflection.MethodBase.GetCurrentMethod().Name);
            if (panel != null) return panel;
            panel = CreateNewTableLayoutPanel();
            panel.SuspendLayout();
            //add panel to maincontainer
            tableLayoutPanelMain.Controls.Add(panel, (left ? 0 : 1), tableLayoutPanelMain.RowCount-1);
            
            return panel;
        }

        /// <summary>
        /// Uses the same label, input and icon column layout as the panels inside regions.
        /// </summary>
        private TableLayoutPanel CreateNewTableLayoutPanel()
        {
            Logger.Logger.Debug("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                System.Reflection.MethodBase.GetCurrentMethod().Name);
            var panel = new TableLayoutPanel();
            panel.Dock = DockStyle.Fill;
            panel.AutoSize = true;
            panel.ColumnCount = 3;
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
            panel.MouseDown += new MouseEventHandler(HandleAnywhereMouseDown);
            panel.RowCount = 1;
            panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            return panel;
        }

        #endregion 
        #endregion

        #region control event handling
        /// <summary>
        /// After the base load, preselects the combo box entry whose value equals each composed
        /// item's NewValue; it returns early when Initialize has not run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                Logger.Logger.Debug(Logger.Logger.GetMyFullName());
                base.OnLoad(e);
                if (composedOptItems == null) return;

                foreach (var itemData in composedOptItems)
                {
                    // DropDownList boxes hold ObjectView wrappers of OptionItemValue, so the
                    // wrapped Object's Value is compared; the first match is selected.
                    if (itemData.ControlType == ControlType.DropDownList)
                    {
                        inputControls.TryGetValue(itemData.Position, out var listControl);
                        var lb = listControl as ComboBox;
                        if (lb != null && lb.Items.Count != 0)
                        {
                            foreach (var o in lb.Items)
                            {
                                var objectView = o as AgentClient.Core.BindingListView.ObjectView<OptionItemValue>;
                                if (objectView != null && itemData.NewValue == objectView.Object.Value)
                                {
                                    lb.SelectedItem = objectView;
                                    break;
                                }
                            }
                        }
                    }

                    // Selection boxes hold OptionValue items directly; DropDownList items also
                    // reach this check and continue here.
                    if (itemData.ControlType != ControlType.Selection) continue;
                    inputControls.TryGetValue(itemData.Position, out var selectionControl);
                    var cb = selectionControl as ComboBox;
                    if (cb == null || cb.Items.Count == 0) continue;
                    foreach (var o in cb.Items)
                    {
                        var ov = o as OptionValue;
                        if (ov == null || itemData.NewValue != ov.Value)
                            continue;
                        cb.SelectedItem = ov;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Formulas are recomputed each time the control becomes visible, so they reflect values
        /// changed while it was hidden.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (Visible) CalculateFormula(null, null);
        }

        /// <summary>
        /// Picks the format icon by checking the config flags in a fixed order where the first
        /// match wins; for example a free text field with a TextModuleCollectionId above zero gets
        /// the text module icon before the plain text check is reached.
        /// </summary>
        private static Image GetFormatImage(DataFieldConfig config)
        {
            // Selection, drop-down, formula and attachment fields get no icon, so no picture box
            // is created for them.
            if (config.ControlType == ControlType.Selection ||
                config.ControlType == ControlType.DropDownList ||
                config.ControlType == ControlType.FormulaField) return null;

            if (config.ControlType == ControlType.AttachmentField) return null;
            if (config.IsDateFormat) return formatPictures[FormatPicture.Date];
            if (config.IsTimeFormat) return formatPictures[FormatPicture.Time];
            if (config.IsFreeTextFormat && config is OptDataFieldConfig && ((OptDataFieldConfig)config).TextModuleCollectionId > 0) return formatPictures[FormatPicture.TextModule];
            if (config.IsFreeTextFormat) return formatPictures[FormatPicture.Text];
            if (config.IsNumberOrNumericFormat) return formatPictures[FormatPicture.Number];
            if (config.IsEuroFormat) return formatPictures[FormatPicture.Euro];
            if (config.IsPhoneNumberFormat) return formatPictures[FormatPicture.Phone];
            if (config.IsZipCodeFormat) return formatPictures[FormatPicture.PostalCode];
            if (config.IsEmailFormat) return formatPictures[FormatPicture.Email];
            return null;
        }

        /// <summary>
        /// Creates the input control for one field and returns the label padding that matches it
        /// through labelPadding.
        /// </summary>
        private Control CreateControl(OptDataFieldConfig config, string value, int tabIndex, out Padding labelPadding)
        {
            #region prepare

            // The matching composed item for this Position; the loop does not stop early, so with
            // several matches the last one wins, and it stays null when none matches.
            NewCallComposedOptItem cpi = null;
            foreach (var index in composedOptItems)
            {
                if (index.Position == config.Position)
                {
                    cpi = index;
                }
            }
            #endregion
            #region create
            switch (config.ControlType)
            {
                case ControlType.Textbox:
                case ControlType.Caption:
                case ControlType.FormulaField:
                    // Text boxes, captions and formula fields with a date and time, date or time
                    // format all become a TimePicker instead of a text box; the three branches
                    // differ only in the config flags CreateCalendarAndPickerControl reads.
                    if (config.IsDateAndTimeFormat)
                    {
                        labelPadding = paddingTimePickerLabel;
                        ExtendedControls.TimePicker valuePicker = CreateCalendarAndPickerControl(config, value);
                        valuePicker.Tag = config;
                        valuePicker.ValueChanged += HandleInputControlChanged;
                        valuePicker.KeyPress += HandleInputControlChanged;
                        return valuePicker;
                    }

                    if (config.IsDateFormat)
                    {
                        labelPadding = paddingTimePickerLabel;
                        ExtendedControls.TimePicker valuePicker = CreateCalendarAndPickerControl(config, value);
                        valuePicker.Tag = config;
                        valuePicker.ValueChanged += HandleInputControlChanged;
                        valuePicker.KeyPress += HandleInputControlChanged;
                        return valuePicker;

                    }

                    if (config.IsTimeFormat)
                    {
                        labelPadding = paddingTimePickerLabel;

                        ExtendedControls.TimePicker timePicker = CreateCalendarAndPickerControl(config, value);
                        timePicker.Tag = config;
                        timePicker.ValueChanged += HandleInputControlChanged;
                        timePicker.KeyPress += HandleInputControlChanged;
                        return timePicker;
                    }


                    labelPadding = paddingLabel;

                    // The text box filters keys on KeyPress, handles clipboard keys on KeyDown,
                    // normalizes and validates on Validating and pushes changes on TextChanged.
                    EnhancedTextBox textBox = CreateEnhancedTextBox(cpi, tabIndex);
                    textBox.Name = string.Format("textBoxOptionalField{0}", config.Position);
                    textBox.Padding = paddingControl;
                    textBox.Margin = paddingControl;
                    textBox.Tag = config;
                    textBox.KeyPress += HandleTextBoxKeyPress;
                    textBox.KeyDown += HandleTextBoxKeyDownForWindowsEvent;
                    textBox.Validating += HandleTextBoxValidating;
                    textBox.TextChanged += HandleInputControlChanged;

                    // Only Textbox fields open an enlarge dialog on double-click or Enter, the
                    // text module variant when the config names a text module collection; they
                    // stay enabled but become read-only when not Editable.
                    if (config.ControlType == ControlType.Textbox)
                    {
                        if (config.TextModuleCollectionId > 0)
                        {
                            textBox.DoubleClick += HandleTextMouduleBoxDoubleClick;
                            textBox.KeyDown += HandleTextModuleKeyDown;
                        }
                        else
                        {
                            textBox.DoubleClick += HandleTextBoxDoubleClick;
                            textBox.KeyDown += HandleTextBoxKeyDown;
                        }
                        textBox.Enabled = true;
                        textBox.ReadOnly = !config.Editable;
                    }
                    // Formula boxes are disabled and read-only, and are registered so
                    // CalculateFormula can write their result.
                    if (config.ControlType == ControlType.FormulaField)
                    {
                        textBox.ReadOnly = true;
                        textBox.Enabled = false;

                        formulaTextBox.Add(textBox);
                    }
                    return textBox;
                case ControlType.Selection:
                case ControlType.DropDownList:
                    // Selection and DropDownList share one combo box; besides local validation,
                    // each selection change is also passed to FormCall.BindOnSelectedIndexChanged.
                    labelPadding = paddingComboBoxLabel;

                    ComboBox comboBox = CreateComboBox(cpi,tabIndex);
                    comboBox.FlatStyle = FlatStyle.Flat;
                    comboBox.Name = string.Format("comboBoxOptionalField{0}", config.Position);
                    comboBox.Padding = paddingControl;
                    comboBox.Margin = paddingControl;
                    comboBox.Tag = config;
                    comboBox.SelectedValueChanged += HandleInputControlChanged;
                    comboBox.SelectedValueChanged += FormCall.BindOnSelectedIndexChanged;

                    return comboBox;
                case ControlType.AttachmentField:
                    labelPadding = paddingComboBoxLabel;

                    // The file list is built from the field's option values, the campaign's
                    // optional attachments and the customer's swap file directory.
                    FileBox fileBox = CreateFileBox(tabIndex);
                    fileBox.Padding = paddingControl;
                    fileBox.Margin = paddingControl;
                    fileBox.Tag = config;
                    fileBox.CheckForFile += ListBoxCheckForFile;
                    fileBox.FileNameList = FileListFile.MakeListOfMyFiles(config.OptionValues, Context.CampaignConfig.AllOptionalAttachments, Context.CustomerConfig.DefaultSwapFileDirectory);
                    return fileBox;

                // Text module fields and unknown control types get no input control; only their
                // label is shown.
                case ControlType.TextModule:
                    labelPadding = paddingLabel;
                    return null;
                default:
                    labelPadding = paddingLabel;
                    return null;
            }
            #endregion
        }

        /// <summary>
        /// Resets bindings, font and colors of a disposed input; any exception is logged rather
        /// than thrown during disposal.
        /// </summary>
        private static void ControlFontDisposed(object sender, EventArgs e)
        {
            try
            {
                Control control = (Control)sender;
                control.ResetBindings();
                control.ResetFont();
                control.ResetForeColor();
                control.ResetBackColor();
            }
            catch(Exception ex)
            {
                Logger.Logger.ErrorException(ex);
            }
        }

        private void ListBoxCheckForFile(object sender, EventArgs e)
        {
            Logger.Logger.Debug("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                System.Reflection.MethodBase.GetCurrentMethod().Name);

            // The sender is unboxed as an int and passed to RequestAttachment; any other sender
            // type throws InvalidCastException here.
            int buttonClicked = (int)sender;

            Context.RequestAttachment(buttonClicked);

        }

        /// <summary>
        /// Sizes the label to its caption with the default font before the configured style is
        /// applied; with AutoSize off and AutoEllipsis on, text wider than the column ends in an
        /// ellipsis, and the tooltip shows the full caption.
        /// </summary>
        private Label CreateLabel(OptDataFieldConfig config, int tabIndex, Padding padding)
        {
            var label = new Label();
            label.MouseDown += new MouseEventHandler(HandleAnywhereMouseDown);
            label.AutoEllipsis = true;
            label.AutoSize = false;
            label.Size = TextRenderer.MeasureText(config.Caption, label.Font);
            label.Dock = DockStyle.Top;
            label.TextAlign = ContentAlignment.TopRight;
            label.Name = string.Format("labelOptionalField{0}", config.Position);
            label.TabIndex = tabIndex;
            label.Text = config.Caption;
            label.Font = new Font(label.Font, config.FontStyle);
            label.ForeColor = config.FontColor;
            label.Margin = padding;
            label.Margin = padding;

            toolTip.SetToolTip(label, config.Caption);
            return label;
        }

        /// <summary>
        /// Builds a DateTimePickerEx that shows and parses the value with the config's format
        /// string, disabled when the field is not editable.
        /// </summary>
        private static DateTimePickerEx CreateDateTimePicker(OptDataFieldConfig config, string value, int tabIndex)
        {
            DateTimePickerEx dateTimePicker = new DateTimePickerEx();
            dateTimePicker.Dock = DockStyle.Fill;
            dateTimePicker.Name = string.Format("timePickerOptionalField{0}", config.Position);
            dateTimePicker.Format = DateTimePickerFormat.Custom;
            dateTimePicker.SetCustomFormat(config.FormatString);
            dateTimePicker.SetValue(value, config.FormatString);
            dateTimePicker.Padding = paddingControl;
            dateTimePicker.Margin = paddingControl;
            dateTimePicker.TabIndex = tabIndex;
            dateTimePicker.Enabled = config.Editable;

            return dateTimePicker;
        }

        /// <summary>
        /// The calendar part is shown for date and for date-and-time formats and the time part only
        /// for date-and-time; for a time-only format both flags are false.
        /// </summary>
        private static ExtendedControls.TimePicker CreateCalendarAndPickerControl(OptDataFieldConfig config, string value)
        {
            ExtendedControls.TimePicker dateTimePicker = new ExtendedControls.TimePicker();
            dateTimePicker.ShowCalendar = config.IsDateAndTimeFormat || config.IsDateFormat;
            dateTimePicker.ShowTimePicker = config.IsDateAndTimeFormat;
            dateTimePicker.Dock = DockStyle.Fill;
            dateTimePicker.Name = string.Format("timePickerOptionalField{0}", config.Position);
            dateTimePicker.SetFormat = DateTimePickerFormat.Custom;
            dateTimePicker.CustomFormat = config.FormatString;
            dateTimePicker.SetValue(value);
            dateTimePicker.Padding = paddingControl;
            dateTimePicker.Margin = paddingControl;
            dateTimePicker.Enabled = config.Editable;

            return dateTimePicker;
        }

        /// <summary>
        /// Subscribed for Textbox fields without a text module collection.
        /// </summary>
        private void HandleTextBoxKeyDown(object sender, KeyEventArgs args)
        {
            // if enter is pressed, the same action as enlarging should emerge
            if (args.KeyCode == Keys.Return)
            {
                HandleTextBoxDoubleClick(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Subscribed for Textbox fields that name a text module collection.
        /// </summary>
        private void HandleTextModuleKeyDown(object sender, KeyEventArgs args)
        {
            // if enter is pressed, the same action as enlarging should emerge
            if (args.KeyCode == Keys.Return)
            {
                HandleTextMouduleBoxDoubleClick(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Opens a modal FormEnlargeTextBox for the field's input, placed at the text box's screen
        /// position and widened by CalcNewWidhtAndPosition; ShowDialog blocks until the dialog
        /// closes.
        /// </summary>
        private void HandleTextBoxDoubleClick(object sender, EventArgs eventArgs)
        {
            Logger.Logger.Debug("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                System.Reflection.MethodBase.GetCurrentMethod().Name);
            EnhancedTextBox textBox = (EnhancedTextBox)sender;
            OptDataFieldConfig config = (OptDataFieldConfig)textBox.Tag;
            // The input is taken from inputControls by the config's Position, so the dialog works
            // on the same control that holds the field's value.
            formEnlargeTextBox = new FormEnlargeTextBox(inputControls[config.Position]);
            formEnlargeTextBox.Location = textBox.Parent.PointToScreen(textBox.Location);
            formEnlargeTextBox.Width = textBox.Width;

            CalcNewWidhtAndPosition(formEnlargeTextBox);

            formEnlargeTextBox.ShowDialog(this);
            //prevent Datasheet selection after closing
            formEnlargeTextBox.Focus();
        }

        /// <summary>
        /// Collects the text modules of the field's collection that exist in AllTextModules,
        /// skipping unknown ids, and opens them in a modal FormEnlargeTextModule; an unknown
        /// collection opens it with null.
        /// </summary>
        private void HandleTextMouduleBoxDoubleClick(object sender, EventArgs eventArgs)
        {
            Logger.Logger.Debug("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                System.Reflection.MethodBase.GetCurrentMethod().Name);

            EnhancedTextBox textBox = (EnhancedTextBox)sender;

            // A null sender casts to null and ends the handler here.
            if (textBox == null) return;

            OptDataFieldConfig config = (OptDataFieldConfig)textBox.Tag;

            if (config == null) return;

            if (Context.CampaignConfig.AllTextModulesCollection.ContainsKey(config.TextModuleCollectionId))
            {
                var textModules = new System.Collections.Generic.List<AgentClient.Core.TextModules.TextModule>();

                foreach (var textModulFromCollection in Context.CampaignConfig.AllTextModulesCollection[config.TextModuleCollectionId].TextModules)
                {
                    if (Context.CampaignConfig.AllTextModules.ContainsKey(textModulFromCollection.Id))
                        textModules.Add(Context.CampaignConfig.AllTextModules[textModulFromCollection.Id]);
                }

                formEnlargeTextBox = new FormEnlargeTextModule(inputControls[config.Position], textModules);
            }
            else formEnlargeTextBox = new FormEnlargeTextModule(inputControls[config.Position], null);

            // Only the position is taken from the text box; CalcNewWidhtAndPosition widens the
            // dialog's own width.
            formEnlargeTextBox.Location = textBox.Parent.PointToScreen(textBox.Location);

            CalcNewWidhtAndPosition(formEnlargeTextBox);

            formEnlargeTextBox.ShowDialog(this);
            formEnlargeTextBox.Focus();
        }

        /// <summary>
        /// Replaces the text with the config's guessed correct value before validating; args.Cancel
        /// is never set, so focus can always leave the box.
        /// </summary>
        private void HandleTextBoxValidating(object sender, CancelEventArgs args)
        {
            try
            {
                Control control = (Control)sender;
                OptDataFieldConfig config = (OptDataFieldConfig)control.Tag;
                control.Text = config.GuessCorrectValue(control.Text);
                ValidateInputValue(config.Position);
            }
            catch (Exception e)
            {
                Logger.Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Ignores hidden controls and everything before FullyShown; it validates first and then
        /// writes the control's value to the context field, whether or not it is valid.
        /// </summary>
        private void HandleInputControlChanged(object sender, EventArgs args)
        {
            try
            {
                Control control = (Control)sender;
                if (!control.Visible || !fullyShown) return;
                OptDataFieldConfig config = (OptDataFieldConfig)control.Tag;
                ValidateInputValue(config.Position);
                Context.GetOptionalField(config.Position).NewValue = GetValue(config.Position);
            }
            catch (Exception e)
            {
                Logger.Logger.ErrorException(e);
            }
        }

        #endregion
        #region publish/subscribe event handling

        /// <summary>
        /// Applies a context change to the control, validates it and writes GetValue back, so
        /// NewValue ends up in the form the control holds, for example a combo box's text.
        /// </summary>
        protected override void HandleNewCallContextChanged(object sender, EventArgs e)
        {
            try
            {
                Logger.Logger.Debug("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                System.Reflection.MethodBase.GetCurrentMethod().Name);
                NewCallComposedOptItem itemData = (NewCallComposedOptItem)sender;
                OptDataFieldConfig config = itemData.OptConfigItem;
                // Setting a text box's text raises TextChanged, which also runs
                // HandleInputControlChanged when the control is visible and FullyShown is set.
                SetValue(config.Position, Context.GetOptionalField(config.Position).NewValue, config.FormatString);
                ValidateInputValue(config.Position);
                Context.GetOptionalField(config.Position).NewValue = GetValue(config.Position);
            }
            catch (Exception ex)
            {
                Logger.Logger.ErrorException(ex);
            }
        }
        #endregion
        #region special keyboard handling
        /// <summary>
        /// KeyCode is cast to a char, so Ctrl+C is checked as the letter C; in fields where C is
        /// allowed the handler returns early and the copy line below does not run, while in fields
        /// that reject letters it does.
        /// </summary>
        private static void HandleTextBoxKeyDownForWindowsEvent(object sender, KeyEventArgs args)
        {
            try
            {
                EnhancedTextBox textBox = (EnhancedTextBox)sender;
                OptDataFieldConfig config = (OptDataFieldConfig)textBox.Tag;


                // allow characters which are configured in function IsAllowedCharacter
                if (config.IsAllowedCharacter((char)args.KeyCode)) return;

                // Clipboard.SetText throws on an empty selection; the exception is caught and
                // logged.
                if (args.Modifiers == Keys.Control && args.KeyCode == Keys.C) Clipboard.SetText(textBox.SelectedText);

                // The clipboard text is appended at the end of the text, not inserted at the
                // caret.
                if (args.Modifiers == Keys.Control && args.KeyCode == Keys.V) textBox.Text += Clipboard.GetText();
            }
            catch (Exception ex)
            {
                Logger.Logger.ErrorException(ex);
            }
        }

        private static void HandleTextBoxKeyPress(object sender, KeyPressEventArgs args)
        {
            try
            {
                EnhancedTextBox textBox = (EnhancedTextBox)sender;
                OptDataFieldConfig config = (OptDataFieldConfig)textBox.Tag;
                // Marks every character the config does not allow as handled, so it never reaches
                // the box; backspace, character code 8, always passes.
                args.Handled = !config.IsAllowedCharacter(args.KeyChar) && args.KeyChar != 8;
            }
            catch (Exception ex)
            {
                Logger.Logger.ErrorException(ex);
            }
        }
        #endregion
        #region validation
        /// <summary>
        /// Returns true before FullyShown is set; otherwise validates every input, even after the
        /// first error, so all fields get their marks, and returns true only when no message was
        /// produced.
        /// </summary>
        internal override bool ValidateInputValues()
        {
            if (!fullyShown) return true;
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

            foreach (System.Collections.Generic.KeyValuePair<int, Control> pair in inputControls)
            {
                string result = ValidateInputValue(pair.Key);
                if (result.Length > 0) stringBuilder.Append(result);
            }
            return stringBuilder.ToString().Length == 0;
        }

        /// <summary>
        /// Validates one field by Position and returns its error message, or an empty string when
        /// it passes.
        /// </summary>
        private string ValidateInputValue(int position)
        {
            OptDataFieldConfig config = Context.GetOptDataFieldConfigs(position);
            Label label = inputLabels[position];
            Control txtBox = inputControls[position];

            // Clears the field's previous marks and faulty entry first, so the result reflects
            // only this check.
            ResetErrorProvider(label);
            faultyInputs.Remove(config.Position);
            // A field without an input control has no value to check and counts as valid.
            if (txtBox == null) return string.Empty;
            txtBox.BackColor = Color.White;
            // Fields that are not editable are only reset and never flagged.
            if (config.Editable)
            {
                // Whether the field is mandatory depends on the base class's RegardingResultCode.
                bool isMandatory = config.IsMandatory(RegardingResultCode);
                string value = GetValue(position);
                if (string.IsNullOrEmpty(value))
                {
                    if (isMandatory)
                    {
                        // A missing mandatory value is flagged only while its input is visible, so
                        // hidden fields never block completion.
                        if (txtBox.Visible)
                        {
                            mandatoryErrorProvider.SetError(label, Captions.Bitte_geben_Sie_einen_Wert_an);
                            faultyInputs[config.Position] = config;
                            txtBox.BackColor = MandatoryErrorColor;
                        }
                        else if (faultyInputs.ContainsKey(config.Position))
                        {
                            faultyInputs.Remove(config.Position);
                        }
                    }
                }
                else
                {
                    // The format check runs only for Textbox fields and time formats; captions,
                    // formula fields, combo boxes and file boxes with a value always pass.
                    if (config.ControlType == ControlType.Textbox || config.IsTimeFormat)
                    {
                        if (txtBox.Visible && !config.CheckValue(value))
                        {
                            formatErrorProvider.SetError(label, string.Format(Captions.Der_von_Ihnen_eingegebenene_Wert_entspricht_nicht_dem_geforderten_Format_0_, CreateFormatDescription(config.TextFormat, config.MaxLength)));
                            faultyInputs[config.Position] = config;
                            txtBox.BackColor = formatErrorColor;
                        }
                        else if (faultyInputs.ContainsKey(config.Position))
                        {
                            faultyInputs.Remove(config.Position);
                        }

                    }
                }
            }
            // Recomputed from all faulty entries, not only this field's, after each single-field
            // check.
            IsComplete = faultyInputs.Count == 0;
            // Since the providers were cleared above, at most one of the two messages is set.
            return mandatoryErrorProvider.GetError(label) + formatErrorProvider.GetError(label);
        }

        /// <summary>
        /// An empty message removes a provider's icon from the control.
        /// </summary>
        private void ResetErrorProvider(Control control)
        {            mandatoryErrorProvider.SetError(control, string.Empty);
            formatErrorProvider.SetError(control, string.Empty);
        }
        #endregion
        #region getter and setter
        /// <summary>
        /// Reads the value by control type; an unknown Position gives an empty string, and null
        /// entries or other control types fall back to the item's OrigValue in NewCall.
        /// </summary>
        private string GetValue(int position)
        {
            Control control;
            if (!inputControls.TryGetValue(position, out control)) return string.Empty;
            if (control is EnhancedTextBox) return ((EnhancedTextBox)control).Text;
            if (control is ExtendedControls.TimePicker) return ((ExtendedControls.TimePicker)control).Text;
            if (control is ComboBox)
            {
                return ((ComboBox)control).Text;
            }
            // DateTimePickerEx values are read through the base class's GetTimePickerValue.
            if (control is DateTimePickerEx) return GetTimePickerValue((DateTimePickerEx)control);
            return Context.NewCall.OptDataItems[position].OrigValue;
        }

        /// <summary>
        /// Writes a value into the control for the Position by control type; unknown positions and
        /// other control types are ignored, and format is used only for DateTimePickerEx.
        /// </summary>
        private void SetValue(int position, string value, string format)
        {
            Logger.Logger.Debug("{0}.{1}, Position:{2}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                System.Reflection.MethodBase.GetCurrentMethod().Name, position);

            Control control;
            if (!inputControls.TryGetValue(position, out control)) return;
            if (control is EnhancedTextBox)
            {
                ((EnhancedTextBox)control).Text = value;
                return;
            }
            if (control is ExtendedControls.TimePicker)
            {
                ((ExtendedControls.TimePicker)control).Text = value;
                return;
            }
            if (control is ComboBox)
            {
                ((ComboBox)control).Text = value;
                return;
            }
            if (control is DateTimePickerEx) ((DateTimePickerEx)control).SetValue(value, format);
        }
        #endregion

        /// <summary>
        /// Returns the description of a text format for tooltips and format error messages; free
        /// text, phone number and postal code descriptions include maxLength, and formats not
        /// listed give an empty string.
        /// </summary>
        private static string CreateFormatDescription(TextStringFormat format, int maxLength)
        {
            switch (format)
            {
                case TextStringFormat.FreeText:
                    return string.Format(Captions.TextBoxElement_CreateFormatDescription_Freitext__max___0__Zeichen_, maxLength);
                case TextStringFormat.Number:
                    return Captions.TextBoxElement_CreateFormatDescription_Zahl;
                case TextStringFormat.NumberDecimal1:
                    return Captions.TextBoxElement_CreateFormatDescription_Zahl__1_Nachkommerstelle_;
                case TextStringFormat.NumberDecimal2:
                    return Captions.TextBoxElement_CreateFormatDescription_Zahl__2_Nachkommerstelle_;
                case TextStringFormat.NumberDecimal3:
                    return Captions.TextBoxElement_CreateFormatDescription_Zahl__3_Nachkommerstelle_;
                case TextStringFormat.Time:
                    return Captions.TextBoxElement_CreateFormatDescription_Zeit__hh_mm_;
                case TextStringFormat.TimeSec:
                    return Captions.TextBoxElement_CreateFormatDescription_Zeit__hh_mm_ss_;
                case TextStringFormat.Date:
                    return Captions.TextBoxElement_CreateFormatDescription_Datum__tt_mm_jjjj_;
                case TextStringFormat.DateTime:
                    return Captions.TextBoxElement_CreateFormatDescription_Datum__tt_mm_jjjj_hh_mm_ss_;
                case TextStringFormat.Euro:
                    return Captions.Euro;
                case TextStringFormat.EuroThousand:
                    return Captions.TextBoxElement_CreateFormatDescription_Euro__Tausendertrennzeichen_;
                case TextStringFormat.PhoneNumber:
                    return string.Format(Captions.Rufnummer, maxLength);
                case TextStringFormat.ZipCode:
                    return string.Format(Captions.PLZ, maxLength);
                case TextStringFormat.EMail:
                    return string.Format(Captions.TextBoxElement_CreateFormatDescription_E_Mail_Adresse__RFC_2822_);
                case TextStringFormat.DateUs:
                    return Captions.TextBoxElement_CreateFormatDescription_Datum__yyyy_mm_dd_;
                case TextStringFormat.DateTimeUs:
                    return Captions.TextBoxElement_CreateFormatDescription_Datum__yyyy_mm_dd_hh_mm_ss_;
                case TextStringFormat.Numeric:
                    return Captions.TextBoxElement_CreateFormatDescription_Ziffern;
                case TextStringFormat.RegEx:
                    return Captions.TextBoxElement_CreateFormatDescription_Regulärer_Ausdruck;
            }
            return string.Empty;
        }

        /// <summary>
        /// Recomputes every formula text box; one parser and one placeholder substitution are
        /// shared by all of them.
        /// </summary>
        private void CalculateFormula(object sender, EventArgs args)
        {
            try
            {
                if (!Visible) return;
                Logger.Logger.Debug("{0}.{1}", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name,
                System.Reflection.MethodBase.GetCurrentMethod().Name);

                ExpressionParser parser = new ExpressionParser();
                DialerPlaceHolderSubstitution dialerPlaceHolderSubstitution = new DialerPlaceHolderSubstitution(Context);

                foreach (var formular in formulaTextBox)
                {
                    OptDataFieldConfig config = (OptDataFieldConfig)formular.Tag;
                    // only when one single formula is defined and not more than one formula
                    if (config.OptionValues == null || config.OptionValues.Count != 1) continue;



                    string actualFormular = (config.OptionValues[0]).Value;

                    // Placeholders in the formula are replaced with values from the context before
                    // parsing.
                    actualFormular = dialerPlaceHolderSubstitution.ReplaceWithInternValue(actualFormular);

                    try
                    {
                        // The variable table is empty, so the parser only sees what the
                        // substitution put into the formula text.
                        formular.Text = parser.Parse(actualFormular, new System.Collections.Hashtable());
                    }
                    catch
                    {
                        // A formula that cannot be parsed is logged and its box shows the error
                        // caption, without affecting the other boxes.
                        Logger.Logger.Info("Formel:" + actualFormular);
                        formular.Text = Captions.Fehler;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Moves the dialog 16 pixels left and makes it 32 wider, so it overhangs by 16 on each
        /// side; a box at screen X 400 with width 200 gives a dialog at X 384 with width 232,
        /// ending at 616.
        /// </summary>
        private void CalcNewWidhtAndPosition(DevExpress.XtraEditors.XtraForm form)
        {
            var formPosition = form.Location;
            formPosition.X -= 16;
            form.Location = formPosition;
            form.Width = form.Width + EnlargedTextboxExtraWidth;
        }

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing is true and the container
            // exists, then lets the base class dispose the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

#region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.focusCatcher = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.focusCatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.BackColor = global::AgentClient.App.Properties.Settings.Default.FormBackColor;
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(310, 5);
            this.tableLayoutPanelMain.TabIndex = 1;
            // 
            // focusCatcher
            // 
            this.focusCatcher.BackColor = global::AgentClient.App.Properties.Settings.Default.FormBackColor;
            this.focusCatcher.Location = new System.Drawing.Point(0, 0);
            this.focusCatcher.Name = "focusCatcher";
            this.focusCatcher.Size = new System.Drawing.Size(0, 0);
            this.focusCatcher.TabIndex = 2;
            this.focusCatcher.TabStop = false;
            // 
            // OptionalDataDomain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(300, 0);
            this.BackColor = global::AgentClient.App.Properties.Settings.Default.FormBackColor;
            this.Controls.Add(this.focusCatcher);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "OptionalDataDomain";
            this.Size = new System.Drawing.Size(313, 20);
            ((System.ComponentModel.ISupportInitialize)(this.focusCatcher)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
