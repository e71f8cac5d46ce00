/*
 * Shows one monitored agent's name, current state and campaign or group as three caption/value
 * label pairs in a table, with captions in column 0 and values in column 1. When the agent's state
 * changes, a caller fills the name and state through InitializeLabelValues, which turns the
 * reported state into a localized Captions text, using a different state field for the ACD and OM
 * services. The campaign or group row is set by ChangeCallCampaignOrGroup or SetCampaignOrGroup.
 * ChangeAgentImage clears all three values when the supervisor connection is reported as
 * disconnected or not connected.
 */
using AgentClient.Core;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.Core.Supervisor;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AgentClient.App.Controls
{
	using static Properties.Settings;
	internal class AgentStatusInformationForMonitoring : UserControl
	{
		/// <summary>
		/// Caption label in row 2, column 0; its text switches between the Kampagne and Gruppe
		/// captions, followed by a colon.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl labelCampaignOrGroup;
		private DevExpress.XtraEditors.LabelControl labelStatus;
		private DevExpress.XtraEditors.LabelControl labelAgent;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		/// <summary>
		/// The three value labels sit in column 1: the campaign label in row 2, the status label in
		/// row 1 and the name label in row 0.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl labelAgentCampaign;
		private DevExpress.XtraEditors.LabelControl labelAgentStatus;
		private DevExpress.XtraEditors.LabelControl labelAgentName;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// These assignments must come after InitializeComponent, which creates the labels and
		/// applies their resource texts. They replace those texts with the User and Status captions
		/// plus a colon.
		/// </summary>
		internal AgentStatusInformationForMonitoring()
		{
			InitializeComponent();
			this.labelAgent.Text = Captions.User + ":";
			this.labelStatus.Text = Captions.Status + ":";
		}

		#region public Methods

		/// <summary>
		/// The name becomes empty when basicAgentInformation is null, but e must not be null
		/// because e.Service is read directly. Suspending the table layout around the updates
		/// batches the label changes into a single layout pass.
		/// </summary>
		internal void InitializeLabelValues(BasicAgentInformation basicAgentInformation, AgentStateChangedEventArgs e)
		{
			this.tableLayoutPanel1.SuspendLayout();
			this.labelAgentName.Text = basicAgentInformation == null ? string.Empty : basicAgentInformation.Name;
			// For a service other than ACD or OM, the status label keeps whatever text it already
			// had.
			switch (e.Service)
			{
				case Service.ACD:
					// ACD states come from SimplifiedAgentStateValue. Several states share a
					// caption: ReservedAcd and ReservedDialer both show Reserviert, and
					// PreparationDialer shows the same Bereit_zur_Anwahl text as OM Preparation.
					switch (e.SimplifiedAgentStateValue)
					{
						case SimplifiedAgentStateValues.NotLoggedIn:
							this.labelAgentStatus.Text = Captions.NotLoggedIn;
							break;
						case SimplifiedAgentStateValues.AutoLoggedOff:
							this.labelAgentStatus.Text = Captions.AutoLoggedOff;
							break;
						case SimplifiedAgentStateValues.Pause:
							this.labelAgentStatus.Text = Captions.Pause;
							break;
						case SimplifiedAgentStateValues.AvailableBusyLastCall:
							this.labelAgentStatus.Text = Captions.AvailableBusyLastCall;
							break;
						case SimplifiedAgentStateValues.AvailableNoConnect:
							this.labelAgentStatus.Text = Captions.Letzter_Anwahlversuch_fehlgeschlagen;
							break;
						case SimplifiedAgentStateValues.Available:
							this.labelAgentStatus.Text = Captions.Free;
							break;
						case SimplifiedAgentStateValues.ReservedAcd:
							this.labelAgentStatus.Text = Captions.Reserviert;
							break;
						case SimplifiedAgentStateValues.Busy:
							this.labelAgentStatus.Text = Captions.Busy;
							break;
						case SimplifiedAgentStateValues.BusyOtherGroup:
							this.labelAgentStatus.Text = Captions.BusyOtherGroup;
							break;
						case SimplifiedAgentStateValues.OutboundCall:
							this.labelAgentStatus.Text = Captions.OutboundCall;
							break;
						case SimplifiedAgentStateValues.WrapUp:
							this.labelAgentStatus.Text = Captions.Nachbearbeitung;
							break;
						case SimplifiedAgentStateValues.BusyLocalTapi:
							this.labelAgentStatus.Text = Captions.BusyLocalTapi;
							break;
						case SimplifiedAgentStateValues.Conference:
							this.labelAgentStatus.Text = Captions.Conference;
							break;
						case SimplifiedAgentStateValues.BusyUms:
							this.labelAgentStatus.Text = Captions.BusyUms;
							break;
						case SimplifiedAgentStateValues.BusyUmsOtherGroup:
							this.labelAgentStatus.Text = Captions.BusyUmsOtherGroup;
							break;
						// This state is deliberately shown as a blank status, the same as any
						// unlisted value.
						case SimplifiedAgentStateValues.AGENT_STATE_OTHERSERVICE:
							this.labelAgentStatus.Text = string.Empty;
							break;
						case SimplifiedAgentStateValues.BusyDialer:
							this.labelAgentStatus.Text = Captions.BusyDialer;
							break;
						case SimplifiedAgentStateValues.PreparationDialer:
							this.labelAgentStatus.Text = Captions.Bereit_zur_Anwahl;
							break;
						case SimplifiedAgentStateValues.ReservedDialer:
							this.labelAgentStatus.Text = Captions.Reserviert;
							break;
						default:
							this.labelAgentStatus.Text = string.Empty;
							break;
					}
					break;
				case Service.OM:
					// OM states are read from AgentDialerStateValue, not from the simplified ACD
					// state. Any value not listed here gives an empty status.
					switch (e.AgentDialerStateValue)
					{
						case AgentStateValue.OutDialError:
							this.labelAgentStatus.Text = Captions.Dialer_konnte_Sie_nicht_erreichen;
							break;
						case AgentStateValue.Offline:
							this.labelAgentStatus.Text = Captions.Abgemeldet;
							break;
						case AgentStateValue.TelOnline:
							this.labelAgentStatus.Text = Captions.Telefonisch_angemeldet;
							break;
						case AgentStateValue.Pause:
							this.labelAgentStatus.Text = Captions.Pause;
							break;
						case AgentStateValue.Online:
							this.labelAgentStatus.Text = Captions.Angemeldet_Bereit;
							break;
						case AgentStateValue.Reserved:
							this.labelAgentStatus.Text = Captions.Reserviert;
							break;
						case AgentStateValue.Preparation:
							this.labelAgentStatus.Text = Captions.Bereit_zur_Anwahl;
							break;
						case AgentStateValue.Connected:
							this.labelAgentStatus.Text = Captions.Gespräch;
							break;
						case AgentStateValue.Rework:
							this.labelAgentStatus.Text = Captions.Nachbereitung;
							break;
						case AgentStateValue.Ringing:
							this.labelAgentStatus.Text = Captions.Klingelt;
							break;
						default:
							this.labelAgentStatus.Text = string.Empty;
							break;
					}
					break;
				default:
					break;
			}
			// Passing true makes the pending layout run at once, so a longer or shorter status
			// text resizes the table immediately.
			this.tableLayoutPanel1.ResumeLayout(true);
		}

		/// <summary>
		/// This method only clears text and touches no image. Connection states other than
		/// Disconnected and NotConnected leave all three values as they are.
		/// </summary>
		internal void ChangeAgentImage(SupervisorAgentConnectionChangedEventArgs e)
		{
			this.tableLayoutPanel1.SuspendLayout();
			if (e.DisplayedSupervisorC2CConnection == DisplayedSupervisorC2CConnection.Disconnected || e.DisplayedSupervisorC2CConnection == DisplayedSupervisorC2CConnection.NotConnected)
			{
				this.labelAgentName.Text = string.Empty;
				this.labelAgentStatus.Text = string.Empty;
				this.labelAgentCampaign.Text = string.Empty;
			}
			this.tableLayoutPanel1.ResumeLayout(true);
		}

		/// <summary>
		/// For example, service OM with "Sales" produces the caption Kampagne plus ":" and the
		/// value "Sales". Service ACD produces Gruppe plus ":". Unlike SetCampaignOrGroup, this
		/// method also sets the value label.
		/// </summary>
		internal void ChangeCallCampaignOrGroup(Service service, string campaignOrGroupName)
		{
			switch (service)
			{
				case Service.OM:
					this.labelCampaignOrGroup.Text = Captions.Kampagne;
					break;
				case Service.ACD:
					this.labelCampaignOrGroup.Text = Captions.Gruppe;
					break;
				default:
					break;
			}
			this.labelCampaignOrGroup.Text = this.labelCampaignOrGroup.Text + ":";
			this.labelAgentCampaign.Text = campaignOrGroupName;
		}

		/// <summary>
		/// Every service other than OM gets the Gruppe caption. The value label is not changed
		/// here.
		/// </summary>
		internal void SetCampaignOrGroup(Service service)
		{
			this.labelCampaignOrGroup.Text = service == Service.OM ? Captions.Kampagne : Captions.Gruppe;
			this.labelCampaignOrGroup.Text = this.labelCampaignOrGroup.Text + ":";
		}

		#endregion public Methods

		#region protected Methods
		/// <summary>
		/// The components container holds designer-created components and is released only on the
		/// disposing path. The finalizer path goes straight to the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion protected Methods

		#region private Methods

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentStatusInformationForMonitoring));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelAgentCampaign = new DevExpress.XtraEditors.LabelControl();
            this.labelAgentStatus = new DevExpress.XtraEditors.LabelControl();
            this.labelAgentName = new DevExpress.XtraEditors.LabelControl();
            this.labelAgent = new DevExpress.XtraEditors.LabelControl();
            this.labelCampaignOrGroup = new DevExpress.XtraEditors.LabelControl();
            this.labelStatus = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelAgentCampaign, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelAgentStatus, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelAgentName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelAgent, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelCampaignOrGroup, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelAgentCampaign
            // 
            resources.ApplyResources(this.labelAgentCampaign, "labelAgentCampaign");
            this.labelAgentCampaign.Name = "labelAgentCampaign";
            // 
            // labelAgentStatus
            // 
            resources.ApplyResources(this.labelAgentStatus, "labelAgentStatus");
            this.labelAgentStatus.Name = "labelAgentStatus";
            // 
            // labelAgentName
            // 
            resources.ApplyResources(this.labelAgentName, "labelAgentName");
            this.labelAgentName.Name = "labelAgentName";
            // 
            // labelAgent
            // 
            resources.ApplyResources(this.labelAgent, "labelAgent");
            this.labelAgent.Name = "labelAgent";
            // 
            // labelCampaignOrGroup
            // 
            this.labelCampaignOrGroup.AutoEllipsis = true;
            resources.ApplyResources(this.labelCampaignOrGroup, "labelCampaignOrGroup");
            this.labelCampaignOrGroup.Name = "labelCampaignOrGroup";
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // AgentStatusInformationForMonitoring
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = AgentClient.App.Properties.Settings.Default.FormBackColor;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AgentStatusInformationForMonitoring";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion Component Designer generated code
		#endregion private Methods
	}
}
