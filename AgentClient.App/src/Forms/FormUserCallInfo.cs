/*
 * Shows editable call notes (name, company, number, comment) for the agent's current inbound call
 * and passes them on as a Base64-encoded XML document when the call is handed over. The
 * constructor takes the call, state and config controllers from the session, and Init subscribes
 * to their events; HandleFormClosed removes the same handlers. Inbound-call and group-feature
 * events set the flags behind IsActive and prefill empty fields, an extended agent state unlocks
 * the inputs, and transfer or inquiry events serialize the fields and send them via SendStoreXml.
 * Received XML, from InboundStoreXml on show or from MultiMsgGetXmlResponse, fills the fields, and
 * a released call clears them.
 */
#region using

using System;
using System.Windows.Forms;
using System.Xml;
using AgentClient.CrossCutting.Helper;
using Logger = AgentClient.CrossCutting.Logger.Logger;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ConfigData;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Session;
using AgentClient.CrossCutting;

#endregion

namespace AgentClient.App.Forms
{
    public class FormUserCallInfo : DockingDockContent
    {
        private AcdCallController acdCallController;
        private StateController stateController;
        /// <summary>
        /// Last EnableCallInfo value of the group features passed to Update; it is one of the three
        /// conditions of IsActive and the only one checked before a blind transfer sends the notes.
        /// </summary>
        private bool allowedInGroup;
        private ConfigController configController;
        /// <summary>
        /// True from an inbound-call event until the call is released; while it is false IsActive
        /// stays false, so other calls never unlock, prefill or receive notes.
        /// </summary>
        private bool isInboundCall;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelComment;
        private DevExpress.XtraEditors.LabelControl labelControlName;
        private DevExpress.XtraEditors.LabelControl labelControlCompany;
        private DevExpress.XtraEditors.LabelControl labelControlNumber;
        private DevExpress.XtraEditors.LabelControl labelControlComment;
        private DevExpress.XtraEditors.TextEdit textEditName;
        private DevExpress.XtraEditors.TextEdit textEditCompany;
        private DevExpress.XtraEditors.TextEdit textEditNumber;
        private DevExpress.XtraEditors.MemoEdit memoEditComment;
        private System.ComponentModel.IContainer components = null;

        public FormUserCallInfo(AcdSession acdSession)
        {
            InitializeComponent();
            acdCallController = acdSession.CallController;
            stateController = acdSession.StateController;
            configController = acdSession.ConfigController;

            // Init needs the three controllers assigned above; its SetInputsEnabled(false)
            // short-circuits before IsActive reads configController.
            Init();

            // Resource captions replace the fixed German texts set by InitializeComponent.
            labelControlComment.Text = Core.Resources.Captions.Bemerkung;
            labelControlNumber.Text = Core.Resources.Captions.Rufnummer;
            labelControlCompany.Text = Core.Resources.Captions.Company;
            labelControlName.Text = Core.Resources.Captions.First_and_Lastname;
            Text = Core.Resources.Captions.Anrufnotizen;
            Closed += HandleFormClosed;

            allowedInGroup = false; // Voreinstellung 
            isInboundCall = false; // Voreinstellung 
        }

        private void HandleFormClosed(object sender, EventArgs e)
        {
            // Removes every handler Init may have added, so the session's controllers stop calling
            // into the closed form; removing ContactDataResponse when Init skipped it is a no-op
            // for C# events.
            Closed -= HandleFormClosed;

            if (acdCallController != null)
            {
                acdCallController.MultiMsgGetXmlResponse -= HandleMultiMsgGetXmlResponse;
                acdCallController.CallReleased -= HandleCallReleased;
                acdCallController.InboundCall -= HandleInboundCall;
                acdCallController.ContactDataResponse -= HandleContactDataResponse;
            }

            if (stateController != null)
            {
                stateController.TransferBlindInvoked -= HandleTransferBlind;
                stateController.MakeInquiryCallInvoked -= HandleInquiryCall;
                stateController.ExtendedAgentStateChanged -= HandleExtendedAgentStateChanged;
                stateController.GroupFeaturesChanged -= HandleGroupFeaturesChanged;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Notes stored before the form was shown are loaded once here; unlike
            // MultiMsgGetXmlResponse, this path does not check IsActive.
            if (acdCallController != null && !string.IsNullOrEmpty(acdCallController.InboundStoreXml))
            {
                SetBase64Data(acdCallController.InboundStoreXml);
            }
        }

        private void Init()
        {
            if (acdCallController != null)
            {
                acdCallController.MultiMsgGetXmlResponse += HandleMultiMsgGetXmlResponse;
                acdCallController.CallReleased += HandleCallReleased;
                acdCallController.InboundCall += HandleInboundCall;
                // The flag decides which event supplies the group config for the prefill: with it,
                // ContactDataResponse calls Update; without it, HandleInboundCall does so
                // directly.
                if (GlobalConstantValues.IsAsSupportingNewStammdata)
                {
                    acdCallController.ContactDataResponse += HandleContactDataResponse;
                }
            }

            if (stateController != null)
            {
                stateController.TransferBlindInvoked += HandleTransferBlind;
                stateController.MakeInquiryCallInvoked += HandleInquiryCall;
                stateController.ExtendedAgentStateChanged += HandleExtendedAgentStateChanged;
                stateController.GroupFeaturesChanged += HandleGroupFeaturesChanged;
            }
            // Fields start locked; only an ExtendedHistEnterEnabled state while IsActive holds
            // unlocks them.
            SetInputsEnabled(false);
        }

        private void HandleGroupFeaturesChanged(object sender, AcdGroupFeaturesEventArgs e)
        {
            Update(e.GroupFeatures);
        }

        private void HandleContactDataResponse(object sender, CallHandlerEventArgs e)
        {
            // Looks up the group config for the call that the response belongs to and lets Update
            // store its EnableCallInfo and prefill the fields.
            Update(configController.GetGroupConfig(e.Call));
        }

        private void HandleInboundCall(object sender, CallHandlerEventArgs e)
        {
            // Set before Update runs, so IsActive can already be true when the prefill checks it.
            isInboundCall = true;

            if (!GlobalConstantValues.IsAsSupportingNewStammdata)
            {
                Update(configController.GetGroupConfig(e.Call));
            }
        }

        /// <summary>
        /// wird aufgerufen, wenn ein Anruf gestartet wird.
        /// abhängig ob der Agent in der entprechenden ACD-Gruppe ist und
        /// ob das "Information Um Wen geht es?" aktiviert wurde, werden die Dateneingabefelder
        /// mit den Daten des Anrufers vorbelegt
        /// </summary>
        private void Update(IGroupFeatures group)
        {
            if (InvokeRequired)
            {
                // Events may arrive on a non-UI thread; Invoke reruns Update on the UI thread and
                // blocks until it finishes, since the controls may only be touched there.
                Invoke(new Action<IGroupFeatures>(Update), group);
            }
            else
            {
                // Stored even when IsActive is false, so a later inbound call sees the current
                // group setting.
                allowedInGroup = group.EnableCallInfo;

                if (IsActive)
                {
                    var callInfo = acdCallController?.CurrentCall?.CallPartyInformation;
                    if (callInfo != null)
                    {
                        if (!callInfo.StandingDataEntry.IsEmpty)
                        {
                            // Only empty fields are filled, so text the agent already typed is
                            // kept. Example: an empty FirstName and LastName "X" give " X", which
                            // Trim turns into "X".
                            if (string.IsNullOrEmpty(textEditName.Text))
                                textEditName.Text = $"{callInfo.StandingDataEntry.FirstName} {callInfo.StandingDataEntry.LastName}".Trim();
                            if (string.IsNullOrEmpty(textEditCompany.Text))
                                textEditCompany.Text = callInfo.StandingDataEntry.CompanyName;
                        }
                        // The number is prefilled even when the standing-data entry is empty.
                        if (string.IsNullOrEmpty(textEditNumber.Text))
                            textEditNumber.Text = callInfo.Phonenumber;
                    }
                }
            }
        }
        /// <summary>
        ///  prüfen ob der erweiterte Agentenstatus die Eingabe erlaubt.
        ///  wenn ja, dann werden die Eingabe-felder aktiviert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleExtendedAgentStateChanged(object sender, ExtendedStateEventArgs e)
        {
            // Only enables; other states leave the fields as they are, and SetInputsEnabled still
            // ignores the request unless IsActive holds.
            if (e.NewState.Value == ExtendedStateValues.ExtendedHistEnterEnabled)
            {
                SetInputsEnabled(true);
            }
        }

        /// <summary>
        /// wird aufgerufen, wenn das Dienstmerkmal "Information Um Wen geht es?"
        /// und der Inhalt, falls ein Text eingegeben worden ist, versendet wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleTransferBlind(object sender, CallSetupInformationEventArgs e)
        {
            // Checks allowedInGroup alone, while HandleInquiryCall requires the full IsActive; the
            // fields are locked before the snapshot is taken, so no edits follow the sent notes.
            if (allowedInGroup)
            {
                SetInputsEnabled(false);
                acdCallController.SendStoreXml(GetBase64Data());
            }
        }

        private void HandleInquiryCall(object sender, CallSetupInformationEventArgs e)
        {
            if (IsActive)
            {
                SetInputsEnabled(false);
                acdCallController.SendStoreXml(GetBase64Data());
            }
        }

        /// <summary>
        /// wird aufgerufen, wenn ein Anruf unterbrochen oder beendet wird
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleCallReleased(object sender, CallHandlerEventArgs e)
        {
            // Clearing the inbound flag turns IsActive false, then the fields are locked and
            // emptied for the next call.
            isInboundCall = false;
            SetInputsEnabled(false);
            Clean();
        }

        private void Clean()
        {
            textEditName.Text = string.Empty;
            textEditCompany.Text = string.Empty;
            textEditNumber.Text = string.Empty;
            memoEditComment.Text = string.Empty;
        }

        /// <summary>
        /// erstellt das xml-Dokument, das versendet wird, und liefert den Base64-String dazu.
        /// </summary>
        /// <returns>base64-String</returns>
        private string GetBase64Data()
        {
            // Stays empty if building or encoding fails, so SendStoreXml then receives an empty
            // string.
            var result = string.Empty;
            Logger.Debug(Logger.GetMyFullName());
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement xmlRoot = xmlDoc.CreateElement("AdditionalCallInfo");
                XmlElement xmlName = xmlDoc.CreateElement("Name");
                XmlElement xmlCompany = xmlDoc.CreateElement("Company");
                XmlElement xmlNumber = xmlDoc.CreateElement("Number");
                XmlElement xmlComment = xmlDoc.CreateElement("Comment");
                
                xmlName.InnerText = textEditName.Text;
                xmlCompany.InnerText = textEditCompany.Text;
                xmlNumber.InnerText = textEditNumber.Text;
                // InnerText escapes markup, so typed text such as "<" is written as "&lt;" and the
                // XML stays well formed.
                xmlComment.InnerText = memoEditComment.Text;

                xmlRoot.AppendChild(xmlName);
                xmlRoot.AppendChild(xmlCompany);
                xmlRoot.AppendChild(xmlNumber);
                xmlRoot.AppendChild(xmlComment);
                // Result: an AdditionalCallInfo root with Name, Company, Number and Comment
                // children in that order; no declaration node is created, so none is written.
                xmlDoc.AppendChild(xmlRoot);

                var stringWriter = new System.IO.StringWriter();
                var xmlTextWriter = new XmlTextWriter(stringWriter);

                xmlDoc.WriteTo(xmlTextWriter);

                var sendXml = stringWriter.ToString();

                result = StringHelper.EncodeBase64(sendXml);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
            return result;
        }

        /// <summary>
        /// nimmt das empfangene Xml-Dokument entgegen und setzt die Felder.
        /// </summary>
        /// <param name="data">base64-String</param>
        private void SetBase64Data(string data)
        {
            Logger.Debug(Logger.GetMyFullName());
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops the parser from fetching external entities or DTDs
                // referenced by the received data.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(StringHelper.DecodeBase64(data, false));
                var xmlRoot = xmlDoc.DocumentElement;
                // SelectSingleNode returns null for a missing element, and the resulting exception
                // is caught below; fields assigned before that point keep their new values.
                textEditName.Text = xmlRoot.SelectSingleNode("Name").InnerText;
                textEditCompany.Text = xmlRoot.SelectSingleNode("Company").InnerText;
                textEditNumber.Text = xmlRoot.SelectSingleNode("Number").InnerText;
                // The XML parser normalizes line breaks to "\n", so they are widened to
                // Environment.NewLine for the memo control.
                memoEditComment.Text =
                    xmlRoot.SelectSingleNode("Comment").InnerText.Replace("\n", Environment.NewLine);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex);
            }
        }

        /// <summary>
        /// Xml-Dokument anzeigen und ggf. in Textbox einfügen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleMultiMsgGetXmlResponse(object sender, StringEventArgs e)
        {
            // Received notes overwrite the fields only while IsActive holds; otherwise the
            // response is dropped.
            if (IsActive)
            {
                SetBase64Data(e.StringValue);
            }
        }

        private void SetInputsEnabled(bool enabled)
        {
            // Enabling also requires IsActive, while disabling always applies. Example: enabled
            // true with no inbound call gives false.
            var isEnabled = enabled && IsActive;
            textEditName.Enabled = isEnabled;
            textEditCompany.Enabled = isEnabled;
            textEditNumber.Enabled = isEnabled;
            memoEditComment.Enabled = isEnabled;
        }

        /// <summary>
        /// True only when the group allows call info, an inbound call is in progress and the
        /// configuration enables call info.
        /// </summary>
        private bool IsActive => allowedInGroup && isInboundCall && configController.EnableCallInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A two-column table fills the form, with labels in column 0 and editors in column 1 over
        /// four rows; the 100 percent column style lets the editor column take the remaining width.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUserCallInfo));
            this.tableLayoutPanelComment = new System.Windows.Forms.TableLayoutPanel();
            this.labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCompany = new DevExpress.XtraEditors.LabelControl();
            this.labelControlNumber = new DevExpress.XtraEditors.LabelControl();
            this.labelControlComment = new DevExpress.XtraEditors.LabelControl();
            this.textEditName = new DevExpress.XtraEditors.TextEdit();
            this.textEditCompany = new DevExpress.XtraEditors.TextEdit();
            this.textEditNumber = new DevExpress.XtraEditors.TextEdit();
            this.memoEditComment = new DevExpress.XtraEditors.MemoEdit();
            this.tableLayoutPanelComment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditComment.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelComment
            // 
            this.tableLayoutPanelComment.ColumnCount = 2;
            this.tableLayoutPanelComment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelComment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelComment.Controls.Add(this.labelControlName, 0, 0);
            this.tableLayoutPanelComment.Controls.Add(this.labelControlCompany, 0, 1);
            this.tableLayoutPanelComment.Controls.Add(this.labelControlNumber, 0, 2);
            this.tableLayoutPanelComment.Controls.Add(this.labelControlComment, 0, 3);
            this.tableLayoutPanelComment.Controls.Add(this.textEditName, 1, 0);
            this.tableLayoutPanelComment.Controls.Add(this.textEditCompany, 1, 1);
            this.tableLayoutPanelComment.Controls.Add(this.textEditNumber, 1, 2);
            this.tableLayoutPanelComment.Controls.Add(this.memoEditComment, 1, 3);
            this.tableLayoutPanelComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelComment.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelComment.Name = "tableLayoutPanelComment";
            this.tableLayoutPanelComment.RowCount = 4;
            this.tableLayoutPanelComment.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelComment.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelComment.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelComment.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelComment.Size = new System.Drawing.Size(800, 450);
            this.tableLayoutPanelComment.TabIndex = 0;
            // 
            // labelControlName
            // 
            this.labelControlName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlName.Location = new System.Drawing.Point(3, 20);
            this.labelControlName.Margin = new System.Windows.Forms.Padding(3, 20, 30, 3);
            this.labelControlName.Name = "labelControlName";
            this.labelControlName.Size = new System.Drawing.Size(74, 13);
            this.labelControlName.TabIndex = 0;
            this.labelControlName.Text = "Vor-/Nachname";
            // 
            // labelControlCompany
            // 
            this.labelControlCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlCompany.Location = new System.Drawing.Point(3, 53);
            this.labelControlCompany.Margin = new System.Windows.Forms.Padding(3, 3, 30, 3);
            this.labelControlCompany.Name = "labelControlCompany";
            this.labelControlCompany.Size = new System.Drawing.Size(58, 13);
            this.labelControlCompany.TabIndex = 1;
            this.labelControlCompany.Text = "Firmenname";
            // 
            // labelControlNumber
            // 
            this.labelControlNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlNumber.Location = new System.Drawing.Point(3, 86);
            this.labelControlNumber.Margin = new System.Windows.Forms.Padding(3, 3, 30, 3);
            this.labelControlNumber.Name = "labelControlNumber";
            this.labelControlNumber.Size = new System.Drawing.Size(55, 13);
            this.labelControlNumber.TabIndex = 2;
            this.labelControlNumber.Text = "Rufnummer";
            // 
            // labelControlComment
            // 
            this.labelControlComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlComment.Location = new System.Drawing.Point(3, 119);
            this.labelControlComment.Margin = new System.Windows.Forms.Padding(3, 3, 30, 3);
            this.labelControlComment.Name = "labelControlComment";
            this.labelControlComment.Size = new System.Drawing.Size(53, 13);
            this.labelControlComment.TabIndex = 3;
            this.labelControlComment.Text = "Bemerkung";
            // 
            // textEditName
            // 
            this.textEditName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditName.Location = new System.Drawing.Point(110, 20);
            this.textEditName.Margin = new System.Windows.Forms.Padding(3, 20, 85, 10);
            this.textEditName.MaximumSize = new System.Drawing.Size(0, 100);
            this.textEditName.Name = "textEditName";
            this.textEditName.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditName.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textEditName.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.textEditName.Size = new System.Drawing.Size(605, 20);
            this.textEditName.TabIndex = 4;
            // 
            // textEditCompany
            // 
            this.textEditCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditCompany.Location = new System.Drawing.Point(110, 53);
            this.textEditCompany.Margin = new System.Windows.Forms.Padding(3, 3, 85, 10);
            this.textEditCompany.MaximumSize = new System.Drawing.Size(0, 100);
            this.textEditCompany.Name = "textEditCompany";
            this.textEditCompany.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditCompany.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textEditCompany.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.textEditCompany.Size = new System.Drawing.Size(605, 20);
            this.textEditCompany.TabIndex = 5;
            // 
            // textEditNumber
            // 
            this.textEditNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditNumber.Location = new System.Drawing.Point(110, 86);
            this.textEditNumber.Margin = new System.Windows.Forms.Padding(3, 3, 85, 10);
            this.textEditNumber.MaximumSize = new System.Drawing.Size(0, 100);
            this.textEditNumber.Name = "textEditNumber";
            this.textEditNumber.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditNumber.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textEditNumber.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.textEditNumber.Size = new System.Drawing.Size(605, 20);
            this.textEditNumber.TabIndex = 6;
            // 
            // memoEditComment
            // 
            this.memoEditComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEditComment.Location = new System.Drawing.Point(110, 119);
            this.memoEditComment.Margin = new System.Windows.Forms.Padding(3, 3, 85, 3);
            this.memoEditComment.MaximumSize = new System.Drawing.Size(0, 150);
            this.memoEditComment.Name = "memoEditComment";
            this.memoEditComment.Properties.Appearance.Options.UseTextOptions = true;
            this.memoEditComment.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.memoEditComment.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.memoEditComment.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEditComment.Size = new System.Drawing.Size(605, 150);
            this.memoEditComment.TabIndex = 7;
            // 
            // FormUserCallInfo
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.tableLayoutPanelComment);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormUserCallInfo";
            this.Text = "Anrufnotizen";
            this.tableLayoutPanelComment.ResumeLayout(false);
            this.tableLayoutPanelComment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditComment.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
