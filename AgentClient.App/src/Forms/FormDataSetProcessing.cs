/*
 * Docked panel for requesting processing of a data set: the user picks a group from a lookup list
 * and enters a number, and Send passes both to StateController.SendDataSetProcessingRequest. The
 * group list is rebuilt from the controller's selectable UMS groups at construction and whenever
 * CustomerConfigChanged fires. The input area and the tool strip are data-bound to the
 * controller's AbleToImportAndActivateUms flag. Input changes re-run ValidateButtonStatus, Clear
 * resets the inputs and the status LED, and UmsDataSetCreated colors the LED by outcome. The
 * UmsDataSetCreated subscription is dropped on Closing or Disposed, and the CustomerConfigChanged
 * one in Dispose.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using DevExpress.Data;
using DevExpress.XtraEditors;

using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Acd;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.CustomEventArgs;
using AgentClient.CrossCutting.Helper;
using AgentClient.Core.Enums;

using AgentClient.Core.Resources;
using Captions = AgentClient.Core.Resources.Captions;

namespace AgentClient.App.Forms
{
	public class FormDataSetProcessing : DockingDockContent
	{
		#region fields

		private StateController stateController;
		/// <summary>
		/// Replaced by a new list on each refill and used as the lookup's data source.
		/// </summary>
		private List<AcdGroup> bindingSourceGroup;

		/// <summary>
		/// Filters the number box's text; configured in the public constructor.
		/// </summary>
		private readonly ForbiddenCharReplacer forbiddenCharReplacer;

		private System.Windows.Forms.GroupBox groupBoxDataSet;
		private AgentClient.App.ToolStrips.ToolStripEx toolStripDataSet;
		private AgentClient.App.ToolStrips.LedToolStripLabel ledToolStripLabelSuccesful;
		private System.Windows.Forms.ToolStripButton toolStripButtonSend;
		private System.Windows.Forms.ToolStripButton toolStripButtonCancel;
		private DevExpress.XtraEditors.LabelControl labelGroup;
		private DevExpress.XtraEditors.LabelControl labelNumber;
		private System.Windows.Forms.TextBox textBoxNumber;
		private DevExpress.XtraEditors.LookUpEdit comboBox;
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region construction

		/// <summary>
		/// Only builds the designer controls and applies localized captions; the public constructor
		/// chains to it.
		/// </summary>
		private FormDataSetProcessing()
		{
			this.InitializeComponent();

			this.Text = Captions.Vorgangsbearbeitung;
			this.groupBoxDataSet.Text = Captions.Vorgangsbearbeitung_anfordern;
			this.labelGroup.Text = Captions.Gruppe;
			this.labelNumber.Text = Captions.Nummer;
			this.toolStripButtonCancel.Text = Captions.Abbrechen;
			this.toolStripButtonSend.Text = Captions.Senden;
		}

		public FormDataSetProcessing(StateController stateController)
			: this()
		{
			// Only the character classes allowed here survive in the number box.
			this.forbiddenCharReplacer = new ForbiddenCharReplacer();
			this.forbiddenCharReplacer.Allow09();
			this.forbiddenCharReplacer.AllowAzLowercase();
			this.forbiddenCharReplacer.AllowAzUppercase();

			// Must precede the group fill, which reads stateController. The setter also creates
			// the Enabled bindings and the config-change subscription.
			this.StateController = stateController;

			// First fill of the group list; later fills come from CustomerConfigChanged.
			AddUmsGroupsToBindingSource(this, null);

			if (this.stateController.EmsController != null)
				this.stateController.EmsController.UmsDataSetCreated += this.HandleUmsDataSetCreated;

			this.ValidateButtonStatus();

			// HandleDisposed runs on Closing and again on Disposed. Removing an event handler that
			// is already removed has no effect, so the second pass changes nothing.
			this.Disposed += this.HandleDisposed;
			this.Closing += this.HandleDisposed;
		}
		#endregion

		#region private

		private void AddUmsGroupsToBindingSource(object sender, EventArgs eventArgs)
		{
			// When called from a thread other than the control's, the call is re-dispatched
			// synchronously through Invoke and this pass returns.
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<object, EventArgs>(this.AddUmsGroupsToBindingSource), sender, eventArgs);
				return;
			}

			this.bindingSourceGroup = new List<AcdGroup>();
            this.bindingSourceGroup.AddRange(this.stateController.GetSelectAbleUmsGroups);

            comboBox.Properties.ValueMember = "ItemId";

            comboBox.Properties.DisplayMember = "Name";
			comboBox.Properties.DataSource = this.bindingSourceGroup;

			// The column is added only once, so repeated refills do not duplicate it; its sort
			// order is then set again on every refill.
			if (this.comboBox.Properties.Columns["Name"] == null)
				this.comboBox.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
			this.comboBox.Properties.Columns["Name"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
			this.comboBox.Properties.ShowHeader = false;
			this.comboBox.Properties.ShowFooter = false;

            // The drop-down shows at most 15 rows: 20 groups give 15, and 4 groups give 4.
            this.comboBox.Properties.DropDownRows = this.bindingSourceGroup.Count > 15 ? 15 : this.bindingSourceGroup.Count;

			// Clear drops the previous selection, which may refer to a group no longer in the
			// rebuilt list, and revalidates the buttons.
			this.Clear();
		}

		/// <summary>
		/// Hidden from the designer and its serialization. The setter binds the Enabled state of
		/// the input group box and the tool strip to the controller's AbleToImportAndActivateUms
		/// property and subscribes to CustomerConfigChanged. A null value is stored but sets up
		/// nothing.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private StateController StateController
		{
			set
			{
				this.stateController = value;

				if (this.stateController == null) return;

				this.groupBoxDataSet.DataBindings.Add("Enabled", this.stateController, "AbleToImportAndActivateUms");
				this.toolStripDataSet.DataBindings.Add("Enabled", this.stateController, "AbleToImportAndActivateUms");

				this.stateController.CustomerConfigChanged += this.AddUmsGroupsToBindingSource;
			}
		}

		#endregion

		#region event handler

		/// <summary>
		/// Handles the UmsDataSetCreated event of the EmsController control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="args">The <see cref="BoolEventArgs"/> instance containing the event data.</param>
		private void HandleUmsDataSetCreated(object sender, BoolEventArgs args)
		{
			// True lights the LED green and false lights it red; Clear resets it to grey.
			this.ledToolStripLabelSuccesful.LightColor = args.BoolValue
				? SignalLightColor.Green
				: SignalLightColor.Red;
		}

		/// <summary>
		/// Handles the Click event of the toolStripButtonCancel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ToolStripButtonCancelClick(object sender, EventArgs e)
		{
			this.Clear();
		}

		/// <summary>
		/// Handles the EnabledChanged event of the FormDataSetProcessing control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
		private void FormDataSetProcessingEnabledChanged(object sender, EventArgs e)
		{
			this.Clear();
		}

		/// <summary>
		/// When the number was not empty, clearing it also raises TextBoxNumberTextChanged, which
		/// revalidates as well.
		/// </summary>
		private void Clear()
		{
            comboBox.EditValue = null;
			this.textBoxNumber.Text = string.Empty;
			this.ledToolStripLabelSuccesful.LightColor = SignalLightColor.Grey;
			this.ValidateButtonStatus();
		}

		/// <summary>
		/// Handles the Click event of the toolStripButtonSend control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ToolStripButtonSendClick(object sender, EventArgs e)
		{
            // GetSelectedDataRow yields the AcdGroup object bound to the selected entry, not just
            // its ItemId.
            stateController.SendDataSetProcessingRequest(comboBox.GetSelectedDataRow(), this.textBoxNumber.Text);
		}

		/// <summary>
		/// Handles the Disposed event of the form control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void HandleDisposed(object sender, EventArgs e)
		{
			// Drops only the UmsDataSetCreated subscription; CustomerConfigChanged is removed in
			// Dispose.
			if (this.stateController.EmsController != null)
				this.stateController.EmsController.UmsDataSetCreated -= this.HandleUmsDataSetCreated;
		}

		private void ValidateButtonStatus()
		{
			// Send needs both a number and a group, while Cancel needs either one. For example, a
			// number with no group enables only Cancel.
			this.toolStripButtonSend.Enabled = !string.IsNullOrEmpty(this.textBoxNumber.Text) && this.comboBox.EditValue != null;
			this.toolStripButtonCancel.Enabled = !string.IsNullOrEmpty(this.textBoxNumber.Text) || this.comboBox.EditValue != null;
		}

		/// <summary>
		/// Handles the TextChanged event of the textBoxNumber control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void TextBoxNumberTextChanged(object sender, EventArgs e)
		{
			try
			{
				var textBox = sender as TextBox;

				if (textBox != null)
				{
					// Removes every character the replacer was not told to allow before the button
					// state is checked.
					TextBoxHelper.ReplaceText(textBox, this.forbiddenCharReplacer.DeleteForbiddenChars(textBox.Text));
				}

				this.ValidateButtonStatus();
			}
			catch (Exception exception)
			{
				// The exception is logged and not rethrown, so a failure in filtering does not
				// propagate out of the event.
				Logger.ErrorException("FormDataSetProcessing.TextBoxNumberTextChanged", exception);
			}
		}

		/// <summary>
		/// Wired to the lookup's EditValueChanged rather than to a selected-index event.
		/// </summary>
		private void ComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			this.ValidateButtonStatus();
		}
		#endregion

		#region designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			// The setter's CustomerConfigChanged subscription holds a delegate to this panel, so
			// it is removed here along with the components.
			if (disposing && this.stateController != null)
			{
				this.stateController.CustomerConfigChanged -= this.AddUmsGroupsToBindingSource;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; it also connects the input and button handlers above to their controls'
		/// events.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDataSetProcessing));
			this.groupBoxDataSet = new System.Windows.Forms.GroupBox();
			this.comboBox = new DevExpress.XtraEditors.LookUpEdit();
			this.textBoxNumber = new System.Windows.Forms.TextBox();
			this.labelGroup = new DevExpress.XtraEditors.LabelControl();
			this.labelNumber = new DevExpress.XtraEditors.LabelControl();
			this.toolStripDataSet = new AgentClient.App.ToolStrips.ToolStripEx();
			this.ledToolStripLabelSuccesful = new AgentClient.App.ToolStrips.LedToolStripLabel();
			this.toolStripButtonSend = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonCancel = new System.Windows.Forms.ToolStripButton();
			this.groupBoxDataSet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBox.Properties)).BeginInit();
			this.toolStripDataSet.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxDataSet
			// 
			resources.ApplyResources(this.groupBoxDataSet, "groupBoxDataSet");
			this.groupBoxDataSet.Controls.Add(this.comboBox);
			this.groupBoxDataSet.Controls.Add(this.textBoxNumber);
			this.groupBoxDataSet.Controls.Add(this.labelGroup);
			this.groupBoxDataSet.Controls.Add(this.labelNumber);
			this.groupBoxDataSet.ForeColor = System.Drawing.Color.Black;
			this.groupBoxDataSet.Name = "groupBoxDataSet";
			this.groupBoxDataSet.TabStop = false;
			this.groupBoxDataSet.EnabledChanged += new System.EventHandler(this.FormDataSetProcessingEnabledChanged);
			// 
			// comboBox
			// 
			resources.ApplyResources(this.comboBox, "comboBox");
			this.comboBox.Name = "comboBox";
			this.comboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBox.Properties.Buttons"))))});
			this.comboBox.Properties.NullText = resources.GetString("comboBox.Properties.NullText");
			this.comboBox.EditValueChanged += new System.EventHandler(this.ComboBoxSelectedIndexChanged);
			// 
			// textBoxNumber
			// 
			resources.ApplyResources(this.textBoxNumber, "textBoxNumber");
			this.textBoxNumber.Name = "textBoxNumber";
			this.textBoxNumber.TextChanged += new System.EventHandler(this.TextBoxNumberTextChanged);
			// 
			// labelGroup
			// 
			resources.ApplyResources(this.labelGroup, "labelGroup");
			this.labelGroup.Name = "labelGroup";
			// 
			// labelNumber
			// 
			resources.ApplyResources(this.labelNumber, "labelNumber");
			this.labelNumber.Name = "labelNumber";
			// 
			// toolStripDataSet
			// 
			resources.ApplyResources(this.toolStripDataSet, "toolStripDataSet");
			this.toolStripDataSet.BackColor = System.Drawing.Color.Transparent;
			this.toolStripDataSet.ClickThrough = true;
			this.toolStripDataSet.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripDataSet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ledToolStripLabelSuccesful,
				this.toolStripButtonSend,
				this.toolStripButtonCancel});
			this.toolStripDataSet.Name = "toolStripDataSet";
			// 
			// ledToolStripLabelSuccesful
			// 
			this.ledToolStripLabelSuccesful.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			resources.ApplyResources(this.ledToolStripLabelSuccesful, "ledToolStripLabelSuccesful");
			this.ledToolStripLabelSuccesful.LightColor = SignalLightColor.Grey;
			this.ledToolStripLabelSuccesful.LightStyle = SignalLightStyle.Embedded31;
			this.ledToolStripLabelSuccesful.Name = "ledToolStripLabelSuccesful";
			// 
			// toolStripButtonSend
			// 
			this.toolStripButtonSend.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButtonSend.Image = AgentClient.App.Properties.Resources.check_green_24x24;
			resources.ApplyResources(this.toolStripButtonSend, "toolStripButtonSend");
			this.toolStripButtonSend.Name = "toolStripButtonSend";
			this.toolStripButtonSend.Click += new System.EventHandler(this.ToolStripButtonSendClick);
			// 
			// toolStripButtonCancel
			// 
			this.toolStripButtonCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButtonCancel.Image = AgentClient.App.Properties.Resources.delete_16x16;
			resources.ApplyResources(this.toolStripButtonCancel, "toolStripButtonCancel");
			this.toolStripButtonCancel.Name = "toolStripButtonCancel";
			this.toolStripButtonCancel.Click += new System.EventHandler(this.ToolStripButtonCancelClick);
			// 
			// FormDataSetProcessing
			// 
			this.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("FormDataSetProcessing.Appearance.ForeColor")));
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toolStripDataSet);
			this.Controls.Add(this.groupBoxDataSet);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDataSetProcessing";
			this.groupBoxDataSet.ResumeLayout(false);
			this.groupBoxDataSet.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBox.Properties)).EndInit();
			this.toolStripDataSet.ResumeLayout(false);
			this.toolStripDataSet.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
