/*
 * A WinForms user control that shows a fixed set of contact and address fields in a table grid,
 * using either the primary or the alternate set of field ids. Initialize must be called exactly
 * once after construction. It builds one input per label entry from the call context's field
 * configuration and places each input through the static layoutPositions map. Each edit is
 * validated, with colouring and faultyInputs tracking that drives IsComplete, and is written back
 * into the context. The two check buttons raise CheckButtonClicked with the current values and
 * stay disabled until HandleDataCheckResponse enables them again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.ExtendedControls;
using AgentClient.Core;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Dialer.ToGoDataCheck;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using DataCheckMode = AgentClient.Core.Enums.DataCheckMode;

namespace AgentClient.App.Controls
{
    internal class FixDataDomain : DataDomainBase
    {
        #region Nested types

        #region Nested LayoutPosition struct

        /// <summary>
        /// Grid cell for one input control: the column, the row, and how many columns the control
        /// spans.
        /// </summary>
        private struct LayoutPosition
        {
            #region Private fields
            private readonly int row;
            private readonly int column;
            private readonly int columnSpan;

            #endregion

            #region Lifecycle
            public LayoutPosition(int column, int row, int columnSpan)
                : this()
            {
                this.row = row;
                this.columnSpan = columnSpan;
                this.column = column;
            }

            #endregion

            #region Public properties
            public int ColumnSpan
            {
                get
                {
                    return columnSpan;
                }
            }

            public int Column
            {
                get
                {
                    return column;
                }
            }

            public int Row
            {
                get
                {
                    return row;
                }
            }

            #endregion

            #region Public methods
            public override string ToString()
            {
                return string.Format("LayoutPosition Column={0}, Row={1}, ColumnSpan={2}", Column, Row, ColumnSpan);
            }
            #endregion
        }

        #endregion

        #endregion

        #region Private static fields
        /// <summary>
        /// Both id sets map to identical cells, so the primary and alternate layouts look the same.
        /// Each input sits one column right of the caption label that InitializeComponent places,
        /// for example labelStreet at column 6 and Strasse at 7 spanning 7 to 9. Any id passed to
        /// AddInputControl must have an entry here, or the lookup throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<FixFieldDataBaseId, LayoutPosition> layoutPositions = new Dictionary<FixFieldDataBaseId, LayoutPosition>
        {
            { FixFieldDataBaseId.Anrede, new LayoutPosition(column: 1, row: 0, columnSpan: 1)},
            { FixFieldDataBaseId.Nachname, new LayoutPosition(column: 1, row: 1, columnSpan: 3)},
            { FixFieldDataBaseId.Vorname, new LayoutPosition(column: 5, row: 1, columnSpan: 1)},
            { FixFieldDataBaseId.Firma, new LayoutPosition(column: 5, row: 0, columnSpan: 1)},
            { FixFieldDataBaseId.Strasse, new LayoutPosition(column: 7, row: 0, columnSpan: 3)},
            { FixFieldDataBaseId.Nummer, new LayoutPosition(column: 11, row: 0, columnSpan: 1)},
            { FixFieldDataBaseId.Plz, new LayoutPosition(column: 7, row: 1, columnSpan: 1)},
            { FixFieldDataBaseId.Ort, new LayoutPosition(column: 9, row: 1, columnSpan: 3)},
            { FixFieldDataBaseId.Titel, new LayoutPosition(column: 3, row: 0, columnSpan: 1)},

            // alternate control positions
            { FixFieldDataBaseId.LAnrede, new LayoutPosition(column: 1, row: 0, columnSpan: 1)},
            { FixFieldDataBaseId.LNachname, new LayoutPosition(column: 1, row: 1, columnSpan: 3)},
            { FixFieldDataBaseId.LVorname, new LayoutPosition(column: 5, row: 1, columnSpan: 1)},
            { FixFieldDataBaseId.LFirma, new LayoutPosition(column: 5, row: 0, columnSpan: 1)},
            { FixFieldDataBaseId.LStrasse, new LayoutPosition(column: 7, row: 0, columnSpan: 3)},
            { FixFieldDataBaseId.LNummer, new LayoutPosition(column: 11, row: 0, columnSpan: 1)},
            { FixFieldDataBaseId.LPlz, new LayoutPosition(column: 7, row: 1, columnSpan: 1)},
            { FixFieldDataBaseId.LOrt, new LayoutPosition(column: 9, row: 1, columnSpan: 3)},
            { FixFieldDataBaseId.LTitel, new LayoutPosition(column: 3, row: 0, columnSpan: 1)},
        };

        /// <summary>
        /// No bottom margin, so the inputs sit directly on the grid row's lower edge.
        /// </summary>
        private static readonly Padding inputControlMargin = new Padding(3, 3, 3, 0);
        #endregion

        #region Private fields

        /// <summary>
        /// HTML colour for read-only text boxes, converted with ColorTranslator in
        /// ValidateFixInputValue.
        /// </summary>
        private const string ReadOnlyColor = "#F0F0F0";

        /// <summary>
        /// Set once in Initialize. It selects which id set builds the inputs and which ids the
        /// check buttons read.
        /// </summary>
        private bool alternatingAddress;
        /// <summary>
        /// Created in Initialize and keyed by the id set in use, so ids from the other set are not
        /// present.
        /// </summary>
        private Dictionary<FixFieldDataBaseId, Control> inputControls;
        /// <summary>
        /// The primary and alternate dictionaries point at the same label controls and differ only
        /// in their keys.
        /// </summary>
        private readonly Dictionary<FixFieldDataBaseId, DevExpress.XtraEditors.LabelControl> labels;
        private readonly Dictionary<FixFieldDataBaseId, DevExpress.XtraEditors.LabelControl> alternatelabels;
        /// <summary>
        /// Ids of inputs that currently fail the mandatory check; IsComplete is true only while
        /// this is empty.
        /// </summary>
        private readonly Dictionary<FixFieldDataBaseId, FixDataFieldConfig> faultyInputs;
        private TableLayoutPanel tableLayoutPanel;
        private DevExpress.XtraEditors.LabelControl labelTitle;
        private DevExpress.XtraEditors.LabelControl labelSalutation;
        private DevExpress.XtraEditors.LabelControl labelLastName;
        private DevExpress.XtraEditors.LabelControl labelCompany;
        private DevExpress.XtraEditors.LabelControl labelFirstName;
        private DevExpress.XtraEditors.LabelControl labelStreet;
        private DevExpress.XtraEditors.LabelControl labelZip;
        private DevExpress.XtraEditors.LabelControl labelCity;
        private DevExpress.XtraEditors.LabelControl labelNumber;
        private ButtonEx buttonCheckPhoneNumber;
        private ButtonEx buttonCheckAddress;

        private ToolTip toolTip1;

        private IContainer components = null;
        #endregion

        #region Public events
        /// <summary>
        /// Raised by either check button with the values gathered for the data check.
        /// </summary>
        public event CheckDataClickedEventHandler CheckButtonClicked;
        #endregion

        #region Lifecycle
        public FixDataDomain()
        {
            // Must run before the label dictionaries are built, because they capture label fields
            // that InitializeComponent creates.
            InitializeComponent();
            
            this.faultyInputs = new Dictionary<FixFieldDataBaseId, FixDataFieldConfig>();
            this.labels = new Dictionary<FixFieldDataBaseId, DevExpress.XtraEditors.LabelControl>()
            {
                {FixFieldDataBaseId.Anrede, labelSalutation},
                {FixFieldDataBaseId.Titel, labelTitle},
                {FixFieldDataBaseId.Nachname, labelLastName},
                {FixFieldDataBaseId.Vorname, labelFirstName},
                {FixFieldDataBaseId.Firma, labelCompany},
                {FixFieldDataBaseId.Strasse, labelStreet},
                {FixFieldDataBaseId.Nummer, labelNumber},
                {FixFieldDataBaseId.Plz, labelZip},
                {FixFieldDataBaseId.Ort, labelCity},
            };


            this.alternatelabels = new Dictionary<FixFieldDataBaseId, DevExpress.XtraEditors.LabelControl>()
            {
                //alternate controls
                {FixFieldDataBaseId.LAnrede, labelSalutation},
                {FixFieldDataBaseId.LTitel, labelTitle},
                {FixFieldDataBaseId.LNachname, labelLastName},
                {FixFieldDataBaseId.LVorname, labelFirstName},
                {FixFieldDataBaseId.LFirma, labelCompany},
                {FixFieldDataBaseId.LStrasse, labelStreet},
                {FixFieldDataBaseId.LNummer, labelNumber},
                {FixFieldDataBaseId.LPlz, labelZip},
                {FixFieldDataBaseId.LOrt, labelCity},
            };

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Throws InvalidOperationException on a second call. Tab indices start at 1 and rise by
        /// one per label entry, in the order the chosen dictionary yields its entries.
        /// </summary>
        internal void Initialize(NewCallContext context, bool alternatingAddress)
        {
            if (Initialized)
            {
                throw new InvalidOperationException("Control is already initialized");
            }

            this.Context = context;
            this.alternatingAddress = alternatingAddress;

            this.inputControls = new Dictionary<FixFieldDataBaseId, Control>();

            int tabIndex = 0;
            if (!this.alternatingAddress)
            {
                foreach (KeyValuePair<FixFieldDataBaseId, DevExpress.XtraEditors.LabelControl> labelEntry in labels)
                {
                    SetupCaptionControl(labelEntry.Value, context.GetFixDataFieldConfig((int)labelEntry.Key), context.GetNewCallDataContextItemById((int)labelEntry.Key));
                    SetupInputControl(context, labelEntry.Key, ++tabIndex);
                }
            }
            else
            {
                foreach (KeyValuePair<FixFieldDataBaseId, DevExpress.XtraEditors.LabelControl> labelEntry in alternatelabels)
                {
                    SetupCaptionControl(labelEntry.Value, context.GetFixDataFieldConfig((int)labelEntry.Key), context.GetNewCallDataContextItemById((int)labelEntry.Key));
                    SetupInputControl(context, labelEntry.Key, ++tabIndex);
                }
            }

            // Button availability comes from the context's permissions, and
            // HandleDataCheckResponse restores it after a check.
            this.buttonCheckAddress.Enabled = Context.AllowToCheckAddressData;
            this.buttonCheckPhoneNumber.Enabled = Context.AllowToCheckPhoneData;

            // Set last. Until then ValidateInputValues returns true without checking anything.
            this.Initialized = true;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// A Textbox control type gives an EnhancedTextBox, and any other type gives a flat combo
        /// box. Both use the same change handler, so each edit is validated and stored at once.
        /// </summary>
        private void SetupInputControl(NewCallContext context, FixFieldDataBaseId id, int tabIndex)
        {
            FixDataFieldConfig fixDataFieldConfig = context.GetFixDataFieldConfig((int)id);
            if (fixDataFieldConfig.ControlType == ControlType.Textbox)
            {
                var tb = CreateEnhancedTextBox(fixDataFieldConfig, string.Empty, tabIndex);
                tb.TextChanged += HandleInputControlChanged;
                tb.Margin = inputControlMargin;
                AddInputControl(tb, id);
            }
            else
            {
                var ddl = CreateComboBox(fixDataFieldConfig, string.Empty, tabIndex);
                ddl.FlatStyle = FlatStyle.Flat;
                ddl.SelectedIndexChanged += HandleInputControlChanged;
                ddl.Margin = inputControlMargin;
                AddInputControl(ddl, id);
            }
        }

        /// <summary>
        /// Registers the control, places it in the grid cell for its id, then hands it to the
        /// three-argument SetupInputControl overload. The change handlers later read the field
        /// configuration from the control's Tag.
        /// </summary>
        private void AddInputControl(Control control, FixFieldDataBaseId id)
        {
            this.inputControls[id] = control;

            LayoutPosition layoutPosition = layoutPositions[id];
            tableLayoutPanel.Controls.Add(control, layoutPosition.Column, layoutPosition.Row);
            tableLayoutPanel.SetColumnSpan(control, layoutPosition.ColumnSpan);

            SetupInputControl(control, Context, id);
            
        }


        /// <summary>
        /// Validates the edited control, then stores the result of
        /// GetFirstPartOfTildeSeparatedString for its value as the context item's NewValue.
        /// Exceptions are logged and not rethrown, so a failing edit does not stop the UI.
        /// </summary>
        private void HandleInputControlChanged(object sender, EventArgs args)
        {
            try
            {
                // == Validation
                var inputControl = (Control)sender;
                var config = (FixDataFieldConfig)inputControl.Tag;
                ValidateFixInputValue(inputControl);

                // == Update context
                Context.GetFixDataItem(config.FixFieldDataBaseId).NewValue = NewCallContext.GetFirstPartOfTildeSeparatedString(GetFixValue(inputControl));
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Checks every input without stopping at the first failure, so all faulty fields are
        /// coloured. Returns true before Initialize has run.
        /// </summary>
        internal override bool ValidateInputValues()
        {
            bool success = true;
            if (!this.Initialized) return true;

            foreach (var inputControl in this.inputControls.Values)
            {
                if (!ValidateFixInputValue(inputControl))
                    success = false;
            }
            return success;
        }

        /// <summary>
        /// A control without a FixDataFieldConfig in Tag returns false and leaves faultyInputs
        /// unchanged. Whether a field is mandatory depends on RegardingResultCode. For example, an
        /// empty mandatory field is coloured, added to faultyInputs and makes IsComplete false.
        /// Once it is filled, it is removed again, and IsComplete turns true when no faulty entries
        /// remain.
        /// </summary>
        private bool ValidateFixInputValue(Control inputControl)
        {
            var config = inputControl.Tag as FixDataFieldConfig;
            if (config == null) return false;

            string value = GetFixValue(inputControl);

            bool mandatoryError = string.IsNullOrEmpty(value) && config.IsMandatory(this.RegardingResultCode);
            if (mandatoryError)
                inputControl.BackColor = MandatoryErrorColor;
            else
            {
                var eTextbox = inputControl as EnhancedTextBox;
                if (eTextbox != null)
                {
                    this.ForeColor = Color.Black;
                    // Read-only text boxes get the grey from ReadOnlyColor, and editable ones get
                    // white.
                    eTextbox.BackColor = eTextbox.ReadOnly ? ColorTranslator.FromHtml(ReadOnlyColor) : Color.White;
                }
            }
            if (mandatoryError)
                this.faultyInputs[config.FixFieldDataBaseId] = config;
            else
                this.faultyInputs.Remove(config.FixFieldDataBaseId);
            this.IsComplete = this.faultyInputs.Count == 0;

            return !mandatoryError;
        }
        /// <summary>
        /// With no subscribers the click does nothing and the button stays enabled. Values are read
        /// from the id set chosen in Initialize.
        /// </summary>
        private void HandleButtonCheckAddressClick(object sender, EventArgs args)
        {
            try
            {
                if (this.CheckButtonClicked == null)
                {
                    return;
                }

                DataCheckInformation dataCheckInformation;
                if (this.alternatingAddress)
                {
                    dataCheckInformation = new AddressDataInformation(GetFixValue(FixFieldDataBaseId.LNachname),
                        GetFixValue(FixFieldDataBaseId.LVorname),
                        GetFixValue(FixFieldDataBaseId.LStrasse),
                        GetFixValue(FixFieldDataBaseId.LNummer),
                        GetFixValue(FixFieldDataBaseId.LOrt),
                        GetFixValue(FixFieldDataBaseId.LPlz)
                    );
                }
                else
                {
                    dataCheckInformation = new AddressDataInformation(GetFixValue(FixFieldDataBaseId.Nachname),
                        GetFixValue(FixFieldDataBaseId.Vorname),
                        GetFixValue(FixFieldDataBaseId.Strasse),
                        GetFixValue(FixFieldDataBaseId.Nummer),
                        GetFixValue(FixFieldDataBaseId.Ort),
                        GetFixValue(FixFieldDataBaseId.Plz)
                    );
                }

                var eventArgs = new DataCheckInformationEventArgs(dataCheckInformation);
                this.CheckButtonClicked.Invoke(this, eventArgs);
                // Disabled only after the handlers return. If a handler throws, the exception is
                // logged and the button stays enabled.
                this.buttonCheckAddress.Enabled = false;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }
        /// <summary>
        /// Same flow as the address check, but it builds a PhoneCheckInformation from the same six
        /// fields and disables the phone button.
        /// </summary>
        private void ButtonCheckPhoneNumberClick(object sender, EventArgs args)
        {
            try
            {
                if (this.CheckButtonClicked == null)
                {
                    return;
                }

                DataCheckInformation dataCheckInformation;
                if (this.alternatingAddress)
                {
                    dataCheckInformation = new PhoneCheckInformation(GetFixValue(FixFieldDataBaseId.LNachname),
                        GetFixValue(FixFieldDataBaseId.LVorname),
                        GetFixValue(FixFieldDataBaseId.LStrasse),
                        GetFixValue(FixFieldDataBaseId.LNummer),
                        GetFixValue(FixFieldDataBaseId.LOrt),
                        GetFixValue(FixFieldDataBaseId.LPlz)
                    );
                }
                else
                {
                    dataCheckInformation = new PhoneCheckInformation(GetFixValue(FixFieldDataBaseId.Nachname),
                        GetFixValue(FixFieldDataBaseId.Vorname),
                        GetFixValue(FixFieldDataBaseId.Strasse),
                        GetFixValue(FixFieldDataBaseId.Nummer),
                        GetFixValue(FixFieldDataBaseId.Ort),
                        GetFixValue(FixFieldDataBaseId.Plz)
                    );
                }

                var eventArgs = new DataCheckInformationEventArgs(dataCheckInformation);
                this.CheckButtonClicked.Invoke(this, eventArgs);
                this.buttonCheckPhoneNumber.Enabled = false;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an id outside the set in use. A
        /// null control yields an empty string.
        /// </summary>
        private string GetFixValue(FixFieldDataBaseId fieldId)
        {
            var control = this.inputControls[fieldId];
            return control != null ? GetFixValue(control) : string.Empty;
        }

        #endregion

        #region Internal methods
        /// <summary>
        /// Re-enables only the button that matches the response, according to the context
        /// permission. Any mode other than PhoneNumberCheck is treated as an address check.
        /// </summary>
        internal void HandleDataCheckResponse(DataCheckResponseEventArgs args)
        {
            if (args.DataCheckMode == DataCheckMode.PhoneNumberCheck)
            {
                this.buttonCheckPhoneNumber.Enabled = Context.AllowToCheckPhoneData;
            }
            else
            {
                this.buttonCheckAddress.Enabled = Context.AllowToCheckAddressData;
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Places the caption labels in even columns 0 to 10 of rows 0 and 1 and both check buttons
        /// in column 12, which leaves the odd columns for inputs that Initialize adds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FixDataDomain));
            this.tableLayoutPanel = new TableLayoutPanel();
            this.labelSalutation = new DevExpress.XtraEditors.LabelControl();
            this.buttonCheckPhoneNumber = new ButtonEx();
            this.labelTitle = new DevExpress.XtraEditors.LabelControl();
            this.buttonCheckAddress = new ButtonEx();
            this.labelCompany = new DevExpress.XtraEditors.LabelControl();
            this.labelStreet = new DevExpress.XtraEditors.LabelControl();
            this.labelNumber = new DevExpress.XtraEditors.LabelControl();
            this.labelLastName = new DevExpress.XtraEditors.LabelControl();
            this.labelFirstName = new DevExpress.XtraEditors.LabelControl();
            this.labelZip = new DevExpress.XtraEditors.LabelControl();
            this.labelCity = new DevExpress.XtraEditors.LabelControl();
            this.toolTip1 = new ToolTip(this.components);
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.labelSalutation, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonCheckPhoneNumber, 12, 1);
            this.tableLayoutPanel.Controls.Add(this.labelTitle, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonCheckAddress, 12, 0);
            this.tableLayoutPanel.Controls.Add(this.labelCompany, 4, 0);
            this.tableLayoutPanel.Controls.Add(this.labelStreet, 6, 0);
            this.tableLayoutPanel.Controls.Add(this.labelNumber, 10, 0);
            this.tableLayoutPanel.Controls.Add(this.labelLastName, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.labelFirstName, 4, 1);
            this.tableLayoutPanel.Controls.Add(this.labelZip, 6, 1);
            this.tableLayoutPanel.Controls.Add(this.labelCity, 8, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // labelSalutation
            // 
            resources.ApplyResources(this.labelSalutation, "labelSalutation");
            this.labelSalutation.Text = Captions.Anrede;
            this.labelSalutation.Name = "labelSalutation";
            // 
            // buttonCheckPhoneNumber
            // 
            resources.ApplyResources(this.buttonCheckPhoneNumber, "buttonCheckPhoneNumber");
            this.buttonCheckPhoneNumber.Image = Properties.Resources.CheckPhoneNumber;
            this.buttonCheckPhoneNumber.Name = "buttonCheckPhoneNumber";
            this.toolTip1.SetToolTip(this.buttonCheckPhoneNumber, Captions.CheckPhoneNumberValidility);
            this.buttonCheckPhoneNumber.UseVisualStyleBackColor = true;
            this.buttonCheckPhoneNumber.Click += new EventHandler(this.ButtonCheckPhoneNumberClick);
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Text = Captions.Titel;
            this.labelTitle.Name = "labelTitle";
            // 
            // buttonCheckAddress
            // 
            resources.ApplyResources(this.buttonCheckAddress, "buttonCheckAddress");
            this.buttonCheckAddress.Image = Properties.Resources.CheckPostalCode;
            this.buttonCheckAddress.Name = "buttonCheckAddress";
            this.toolTip1.SetToolTip(this.buttonCheckAddress, Captions.CheckAddressValidility);
            this.buttonCheckAddress.UseVisualStyleBackColor = true;
            this.buttonCheckAddress.Click += new EventHandler(this.HandleButtonCheckAddressClick);
            // 
            // labelCompany
            // 
            resources.ApplyResources(this.labelCompany, "labelCompany");
            this.labelCompany.Text = Captions.Company;
            this.labelCompany.Name = "labelCompany";
            // 
            // labelStreet
            // 
            resources.ApplyResources(this.labelStreet, "labelStreet");
            this.labelStreet.Text = Captions.Straße;
            this.labelStreet.Name = "labelStreet";
            // 
            // labelNumber
            // 
            resources.ApplyResources(this.labelNumber, "labelNumber");
            this.labelNumber.Text = Captions.Nr;
            this.labelNumber.Name = "labelNumber";
            // 
            // labelLastName
            // 
            resources.ApplyResources(this.labelLastName, "labelLastName");
            this.labelLastName.Text = Captions.LastName;
            this.labelLastName.Name = "labelLastName";
            // 
            // labelFirstName
            // 
            resources.ApplyResources(this.labelFirstName, "labelFirstName");
            this.labelFirstName.Text = Captions.FirstName;
            this.labelFirstName.Name = "labelFirstName";
            // 
            // labelZip
            // 
            resources.ApplyResources(this.labelZip, "labelZip");
            this.labelZip.Text = Captions.PLZ;
            this.labelZip.Name = "labelZip";
            // 
            // labelCity
            // 
            resources.ApplyResources(this.labelCity, "labelCity");
            this.labelCity.Text = Captions.Ort;
            this.labelCity.Name = "labelCity";
            // 
            // FixDataDomain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = "FixDataDomain";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
