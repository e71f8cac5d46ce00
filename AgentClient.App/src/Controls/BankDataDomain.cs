/*
 * Edits four bank fields of a call context (account, alternate holder, bank name, bank code) and
 * drives a bank-data check whose result arrives later. Initialize binds each text box and label to
 * its field config. Every text change validates the mandatory fields, writes the text into the
 * context's data item and then looks for an earlier check response that matches the current
 * entries. The check button raises CheckButtonClicked and starts a ten-second timeout and a
 * blinking LED; the owner then passes the reply to HandleDataCheckResponse, which stops both and
 * sets DataCorrect, raising Changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.App.ExtendedControls;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Dialer.ConfigData;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.Core.Dialer.ToGoDataCheck;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;
using Timer = System.Windows.Forms.Timer;

namespace AgentClient.App.Controls
{
    internal class BankDataDomain : DataDomainBase
    {
        /// <summary>
        /// Initialize and ValidateInputValues iterate this map, so a field left out of it is
        /// neither set up nor validated.
        /// </summary>
        private readonly Dictionary<FixFieldDataBaseId, TextBox> inputControls;
        private readonly Dictionary<FixFieldDataBaseId, LabelControl> labels;
        /// <summary>
        /// Fields whose mandatory value is currently empty, keyed by id so repeated validation
        /// never duplicates an entry; IsComplete is true only while it is empty.
        /// </summary>
        private readonly Dictionary<FixFieldDataBaseId, FixDataFieldConfig> faultyInputs;
        /// <summary>
        /// Every response received, in arrival order, so that typing back earlier checked data
        /// restores its result without a new request.
        /// </summary>
        private readonly List<DataCheckResponseEventArgs> lastCheckResponses;
        /// <summary>
        /// The response that matches the displayed data, or null when none does; DataChecked
        /// depends on it.
        /// </summary>
        private DataCheckResponseEventArgs currentCheckResponse;
        private bool dataCorrect;
        private TableLayoutPanel tableLayoutPanel;
        private LabelControl labelAltName;
        private LabelControl labelBank;
        private LabelControl labelBankCode;
        private LabelControl labelAccount;
        private ButtonEx buttonCheck;
        private SignalLight ledStatus;
        private EnhancedTextBox textBoxAccount;
        private EnhancedTextBox textBoxAltName;
        private EnhancedTextBox textBoxBank;
        private EnhancedTextBox textBoxBankCode;
        private Timer timerBlinker;
        private ToolTip toolTip1;
        private Timer timerTimeOut;
        private IContainer components = null;

        public event CheckDataClickedEventHandler CheckButtonClicked;

        public event EventHandler Changed;

        public BankDataDomain()
        {
            InitializeComponent();

            labelAccount.Text = Captions.IBAN_Konto;
            labelAltName.Text = Captions.Abweichender_Inhaber;
            labelBank.Text = Captions.Bank;
            labelBankCode.Text = Captions.BIC_BLZ;

            lastCheckResponses = new List<DataCheckResponseEventArgs>();
            faultyInputs = new Dictionary<FixFieldDataBaseId, FixDataFieldConfig>();
            // Built after InitializeComponent because it captures the designer-created text boxes,
            // which would still be null before that call.
            inputControls = new Dictionary<FixFieldDataBaseId, TextBox>
                {
                    {
                        FixFieldDataBaseId.Kto, textBoxAccount
                    },
                    {
                        FixFieldDataBaseId.AltInhaber, textBoxAltName
                    },
                    {
                        FixFieldDataBaseId.Bank, textBoxBank
                    },
                    {
                        FixFieldDataBaseId.Blz, textBoxBankCode
                    },
                };
            labels = new Dictionary<FixFieldDataBaseId, LabelControl>
                {
                    {
                        FixFieldDataBaseId.Kto, labelAccount
                    },
                    {
                        FixFieldDataBaseId.AltInhaber, labelAltName
                    },
                    {
                        FixFieldDataBaseId.Bank, labelBank
                    },
                    {
                        FixFieldDataBaseId.Blz, labelBankCode
                    },
                };
            timerTimeOut.Tick += HandleTimeout;
            timerBlinker.Tick += HandleBlinkerTick;
        }

        /// <summary>
        /// One-time setup; a second call throws. Context is assigned before the controls are set
        /// up, because the change and timeout handlers read it.
        /// </summary>
        internal void Initialize(NewCallContext context)
        {
            if (Initialized)
                throw new InvalidOperationException("Control is already initialized");

            Context = context;
            foreach (var item in inputControls)
                SetupInputControl(item.Value, context, item.Key);
            foreach (var item in labels)
                SetupCaptionControl(item.Value, context.GetFixDataFieldConfig((int) item.Key));

            buttonCheck.Enabled = Context.AllowToCheckBankData;
            Initialized = true;
        }

        /// <summary>
        /// Relies on the sender's Tag holding a FixDataFieldConfig; otherwise the cast throws and
        /// the exception is only logged. Validation and storing come before matching, so matching
        /// sees the new text.
        /// </summary>
        private void HandleInputControlChanged(object sender, EventArgs args)
        {
            try
            {
                var control = (Control) sender;
                var config = (FixDataFieldConfig) control.Tag;
                ValidateFixInputValue(control);
                Context.GetFixDataItem(config.FixFieldDataBaseId).NewValue = control.Text;

                RegardCheckDataResponses();
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Does not stop at the first failure, so every box gets its colour and faultyInputs entry
        /// refreshed.
        /// </summary>
        internal override bool ValidateInputValues()
        {
            var allDataCorrect = true;
            foreach (var control in inputControls.Values)
            {
                if (!ValidateFixInputValue(control))
                    allDataCorrect = false;
            }
            return allDataCorrect;
        }

        /// <summary>
        /// A box whose Tag is not a config counts as invalid without any colour change. A value is
        /// missing only when empty and mandatory for RegardingResultCode; for example, an empty
        /// optional alternate holder stays white and passes.
        /// </summary>
        private bool ValidateFixInputValue(Control inputControl)
        {
            if (!(inputControl.Tag is FixDataFieldConfig config))
                return false;

            var inputText = GetFixValue(inputControl);
            var isMissing = string.IsNullOrEmpty(inputText) &&
                            config.IsMandatory(RegardingResultCode);

            inputControl.BackColor = isMissing ? MandatoryErrorColor : Color.White;
            if (isMissing)
                faultyInputs[config.FixFieldDataBaseId] = config;
            else
                faultyInputs.Remove(config.FixFieldDataBaseId);
            IsComplete = faultyInputs.Count == 0;
            return !isMissing;
        }

        /// <summary>
        /// With no subscriber nothing happens and the button stays enabled. The alternate holder is
        /// not part of the request.
        /// </summary>
        private void HandleButtonCheckClick(object sender, EventArgs args)
        {
            if (CheckButtonClicked is null)
                return;

            var account = textBoxAccount.Text;
            // Spaces are stripped from the account in the request, and CurrentDataEqualsRequest
            // strips them from the box text in the same way before comparing.
            account = account.Replace(" ", "");
            var info = new BankDataInformation(textBoxBank.Text, textBoxBankCode.Text, account);
            CheckButtonClicked.Invoke(this, new DataCheckInformationEventArgs(info));

            // The button stays disabled until a response or the timeout.
            buttonCheck.Enabled = false;
            timerTimeOut.Enabled = true;
            timerBlinker.Enabled = true;
        }

        /// <summary>
        /// Runs every 500 ms while a check is pending, toggling yellow and grey; any other current
        /// colour becomes yellow.
        /// </summary>
        private void HandleBlinkerTick(object sender, EventArgs args)
        {
            try
            {
                ledStatus.LightColor = ledStatus.LightColor == SignalLightColor.Yellow
                    ? SignalLightColor.Grey
                    : SignalLightColor.Yellow;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Fires after 10000 ms without a response, leaves the LED yellow and re-enables the button
        /// if the context allows checks. A late response is still accepted by
        /// HandleDataCheckResponse.
        /// </summary>
        private void HandleTimeout(object sender, EventArgs args)
        {
            try
            {
                Logger.Trace("BankDataDomain check data timeout expired!");
                timerTimeOut.Enabled = false;
                timerBlinker.Enabled = false;
                ledStatus.LightColor = ledStatus.LightColor = SignalLightColor.Yellow;
                buttonCheck.Enabled = Context.AllowToCheckBankData;
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// The response is stored before anything else so later edits can match it. The button
        /// stays disabled until an edit makes RegardCheckDataResponses find no match.
        /// </summary>
        internal void HandleDataCheckResponse(DataCheckResponseEventArgs args)
        {
            Logger.Debug("BankDataDomain.HandleDataCheckResponse ResponseTime={0}", args.ResponseTime);
            var response = args.CheckResponse;
            lastCheckResponses.Add(args);
            currentCheckResponse = args;
            timerTimeOut.Enabled = false;
            timerBlinker.Enabled = false;
            DataCorrect = InterpretCheckDataResponse(args);
            ledStatus.LightColor = DataCorrect ? SignalLightColor.Green : SignalLightColor.Red;
            ledStatus.ToolTipText = GetResultDescription(response.ResponseCodes);
            buttonCheck.Enabled = false;

            // Writing the returned bank name raises TextChanged, and the following match succeeds
            // through the response-name branch of CurrentDataEqualsRequest.
            if (!string.IsNullOrEmpty(response.CheckResponseData.BankName))
                textBoxBank.Text = response.CheckResponseData.BankName;
        }

        /// <summary>
        /// Scans oldest first and applies the first response whose request matches the current
        /// entries. Example: account A is checked as correct, the user edits it, the LED turns grey
        /// and the button is enabled; retyping A turns it green again without a request.
        /// </summary>
        private void RegardCheckDataResponses()
        {
            foreach (var response in lastCheckResponses)
            {
                if (!CurrentDataEqualsRequest(response))
                {
                }
                else
                {
                    if (InterpretCheckDataResponse(response))
                    {
                        DataCorrect = true;
                        ledStatus.LightColor = SignalLightColor.Green;
                    }
                    else
                    {
                        DataCorrect = false;
                        ledStatus.LightColor = SignalLightColor.Red;
                    }
                    buttonCheck.Enabled = false;
                    ledStatus.ToolTipText = GetResultDescription(response.CheckResponse.ResponseCodes);
                    currentCheckResponse = response;
                    return;
                }
            }
            // No stored response matches, so the result is cleared and a new check is offered.
            ledStatus.LightColor = ledStatus.LightColor = SignalLightColor.Grey;
            buttonCheck.Enabled = Context.AllowToCheckBankData;
            DataCorrect = false;
            currentCheckResponse = null;
            ledStatus.ToolTipText = string.Empty;
        }

        internal bool DataCorrect
        {
            get => dataCorrect;
            // Raises Changed on every assignment, even when the value does not change.
            private set
            {
                dataCorrect = value; 
                InvokeChanged();
            }
        }

        internal bool DataChecked => currentCheckResponse != null;

        /// <summary>
        /// &amp;&amp; binds tighter than ||. The bank name matches when the box still holds the
        /// requested name and the response returned none, or when the box equals the returned name,
        /// which HandleDataCheckResponse writes into it. The account is compared with spaces
        /// removed, the bank code exactly, and the alternate holder is ignored.
        /// </summary>
        private bool CurrentDataEqualsRequest(DataCheckResponseEventArgs args)
        {
            var request = args.CheckRequest;
            var response = args.CheckResponse;
            if (textBoxBank.Text == request.CheckInfo.BankName && response.CheckResponseData.BankName == string.Empty ||
                // Band wird überschrieben durch BLZ-Abfrage
                response.CheckResponseData.BankName == textBoxBank.Text)
                return textBoxAccount.Text.Replace(" ", "") == request.CheckInfo.BankAccount
                       && textBoxBankCode.Text == request.CheckInfo.BankCode;
            return false;
        }

        /// <summary>
        /// Correct only if some code is BankDataOkDataCorrect; an empty code list means incorrect.
        /// </summary>
        private static bool InterpretCheckDataResponse(DataCheckResponseEventArgs args)
        {
            foreach (var code in args.CheckResponse.ResponseCodes)
            {
                if (code == CheckDataResponseCodes.BankDataOkDataCorrect)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Exceptions from subscribers are logged and not passed on to the setter of DataCorrect.
        /// </summary>
        private void InvokeChanged()
        {
            try
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        #region Designer

        /// <summary>
        /// The timers and tool tip are created in components, so disposing it stops and releases
        /// them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: it connects the TextChanged and Click handlers and sets the blink and
        /// timeout intervals of 500 and 10000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(BankDataDomain));
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            labelAltName = new DevExpress.XtraEditors.LabelControl();
            buttonCheck = new AgentClient.App.ExtendedControls.ButtonEx();
            labelBank = new DevExpress.XtraEditors.LabelControl();
            labelBankCode = new DevExpress.XtraEditors.LabelControl();
            labelAccount = new DevExpress.XtraEditors.LabelControl();
            textBoxAltName = new AgentClient.App.ExtendedControls.EnhancedTextBox();
            textBoxBank = new AgentClient.App.ExtendedControls.EnhancedTextBox();
            textBoxBankCode = new AgentClient.App.ExtendedControls.EnhancedTextBox();
            textBoxAccount = new AgentClient.App.ExtendedControls.EnhancedTextBox();
            ledStatus = new SignalLight();
            timerBlinker = new System.Windows.Forms.Timer(this.components);
            timerTimeOut = new System.Windows.Forms.Timer(this.components);
            toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(labelAltName, 0, 0);
            tableLayoutPanel.Controls.Add(buttonCheck, 9, 0);
            tableLayoutPanel.Controls.Add(labelBank, 2, 0);
            tableLayoutPanel.Controls.Add(labelBankCode, 4, 0);
            tableLayoutPanel.Controls.Add(labelAccount, 6, 0);
            tableLayoutPanel.Controls.Add(textBoxAltName, 1, 0);
            tableLayoutPanel.Controls.Add(textBoxBank, 3, 0);
            tableLayoutPanel.Controls.Add(textBoxBankCode, 5, 0);
            tableLayoutPanel.Controls.Add(textBoxAccount, 7, 0);
            tableLayoutPanel.Controls.Add(ledStatus, 8, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // labelAltName
            // 
            resources.ApplyResources(labelAltName, "labelAltName");
            labelAltName.Name = "labelAltName";
            // 
            // buttonCheck
            // 
            resources.ApplyResources(buttonCheck, "buttonCheck");
            buttonCheck.Image = Properties.Resources.CheckBankAccount;
            buttonCheck.Name = "buttonCheck";
            toolTip1.SetToolTip(buttonCheck, Captions.CheckBankDataValidility);
            buttonCheck.UseVisualStyleBackColor = true;
            buttonCheck.Click += HandleButtonCheckClick;
            // 
            // labelBank
            // 
            resources.ApplyResources(labelBank, "labelBank");
            labelBank.Text = Captions.Bank;
            labelBank.Name = "labelBank";
            // 
            // labelBankCode
            // 
            resources.ApplyResources(labelBankCode, "labelBankCode");
            labelBankCode.Text = Captions.BIC_BLZ;
            labelBankCode.Name = "labelBankCode";
            // 
            // labelAccount
            // 
            resources.ApplyResources(labelAccount, "labelAccount");
            labelAccount.Text = Captions.IBAN_Konto;
            labelAccount.Name = "labelAccount";
            // 
            // textBoxAltName
            // 
            resources.ApplyResources(textBoxAltName, "textBoxAltName");
            textBoxAltName.Name = "textBoxAltName";
            textBoxAltName.TextChanged += HandleInputControlChanged;
            // 
            // textBoxBank
            // 
            resources.ApplyResources(textBoxBank, "textBoxBank");
            textBoxBank.Name = "textBoxBank";
            textBoxBank.TextChanged += HandleInputControlChanged;
            // 
            // textBoxBankCode
            // 
            resources.ApplyResources(textBoxBankCode, "textBoxBankCode");
            textBoxBankCode.Name = "textBoxBankCode";
            textBoxBankCode.TextChanged += HandleInputControlChanged;
            // 
            // textBoxAccount
            // 
            resources.ApplyResources(textBoxAccount, "textBoxAccount");
            textBoxAccount.Name = "textBoxAccount";
            textBoxAccount.TextChanged += HandleInputControlChanged;
            // 
            // ledStatus
            // 
            ledStatus.BackColor = System.Drawing.Color.Transparent;
            ledStatus.Blinking = false;
            ledStatus.BlinkingInterval = 1000;
            ledStatus.LightColor = SignalLightColor.Grey;
            ledStatus.LightStyle = SignalLightStyle.Embedded17;
            resources.ApplyResources(ledStatus, "ledStatus");
            ledStatus.Name = "ledStatus";
            ledStatus.ToolTipText = "";
            // 
            // timerBlinker
            // 
            timerBlinker.Interval = 500;
            // 
            // timerTimeOut
            // 
            timerTimeOut.Interval = 10000;
            // 
            // BankDataDomain
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "BankDataDomain";
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
