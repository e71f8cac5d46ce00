/*
 * Notice dialog shown when a dialer call ends; it describes the ToGoState that ended the call and
 * offers Ready, which returns DialogResult.OK, or Rework, which returns DialogResult.Abort. When
 * normal rework is not allowed, the Rework button is hidden and a one-second timer counts the
 * given duration down and then disposes the form.
 */
using System;
using System.Timers;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid.Localization;
using DevExpress.XtraEditors;

using AgentClient.Core.Enums;

using AgentClient.App.Resources;

using AgentClient.CrossCutting.Logger;
using System.ComponentModel;

namespace AgentClient.App.Forms
{

	internal class FormDialerCallFailedInfo : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Seconds left in the countdown; it starts at duration and drops by one per tick.
		/// </summary>
		int timeLeft = 0;

		readonly bool normalReworkIsAllowed;

		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton buttonReady;
		private System.Windows.Forms.PictureBox pictureBoxSymbol;
		private DevExpress.XtraEditors.LabelControl labelTitle;
		private DevExpress.XtraEditors.LabelControl labelCause;
		private System.Windows.Forms.Timer timerCountDown;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private DevExpress.XtraEditors.LabelControl labelInfo;
		private System.Windows.Forms.ToolStripButton buttonRework;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only reached through the internal constructor. It builds the controls, replaces the
		/// application-wide DevExpress localizers and sets the fixed captions.
		/// </summary>
		private FormDialerCallFailedInfo()
		{
			InitializeComponent();

			GridLocalizer.Active = new AgentClient.App.Resources.DevExpressGridLocalizer();
			DevExpress.XtraEditors.Controls.Localizer.Active = new AgentClient.App.Resources.DevExpressLocalizer();

			this.Text = Core.Resources.Captions.Automatische_Erkennung;
			this.labelTitle.Text = Core.Resources.Captions.Hyphen_Anruf_beendet;
			this.buttonReady.Text = Core.Resources.Captions.Gleich_weiter;
			this.buttonRework.Text = Core.Resources.Captions.Nachbearbeitung;
		}

		internal FormDialerCallFailedInfo(ToGoState toGoState, int duration, bool normalReworkIsAllowed) : this()
		{
			this.timeLeft = duration;

			this.labelCause.Text = Core.Dialer.DialerResultView.GetToGoStateDescription(toGoState);
			this.labelInfo.Text = string.Format(Core.Resources.Captions.Sie_werden_in_0_s_wieder_auf_frei_gesetzt, this.timeLeft);

			this.normalReworkIsAllowed = normalReworkIsAllowed;
			this.buttonRework.Visible = normalReworkIsAllowed;
		}

		protected override void OnShown(EventArgs args)
		{
			base.OnShown(args);

			// If normal rework avtivity is not permitted, then start a timer that clockes out the maximal rework activity
			if (this.normalReworkIsAllowed) return;

			// Starting the timer here rather than in the constructor means the countdown begins
			// only once the form is shown; the info label is made visible only in this mode.
			this.timerCountDown.Enabled = true;
			this.labelInfo.Visible = true;
		}

		private void HandleTimerCountDownTick(object sender, EventArgs args)
		{
			// With a duration of 3, the label reads 3, then 2, 1 and 0 on successive ticks, and
			// the form is disposed on the third tick. A duration of 0 or less ends the form on the
			// first tick.
			this.timeLeft--;
			this.labelInfo.Text = string.Format(Core.Resources.Captions.Sie_werden_in_0_s_wieder_auf_frei_gesetzt, this.timeLeft);

			if (this.timeLeft <= 0)
			{
				// Ends the form without going through either button handler.
				this.Dispose();
			}
		}

		private void HandleButtonReadyClick(object sender, EventArgs args)
		{
			Logger.TraceUserPressed(this, this.buttonReady);

			// OK is what tells Ready apart from Rework, which sets Abort.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void HandleButtonReworkClick(object sender, EventArgs args)
		{
			Logger.TraceUserPressed(this, this.buttonRework);

			this.DialogResult = DialogResult.Abort;
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The timer is created with the components container, so the Dispose override disposes it
		/// along with the form.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDialerCallFailedInfo));
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.buttonReady = new System.Windows.Forms.ToolStripButton();
			this.buttonRework = new System.Windows.Forms.ToolStripButton();
			this.pictureBoxSymbol = new System.Windows.Forms.PictureBox();
			this.labelTitle = new DevExpress.XtraEditors.LabelControl();
			this.labelCause = new DevExpress.XtraEditors.LabelControl();
			this.timerCountDown = new System.Windows.Forms.Timer(this.components);
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.labelInfo = new DevExpress.XtraEditors.LabelControl();
			this.toolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSymbol)).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip
			// 
			resources.ApplyResources(this.toolStrip, "toolStrip");
			this.toolStrip.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel.SetColumnSpan(this.toolStrip, 2);
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.buttonReady,
				this.buttonRework});
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// buttonReady
			// 
			resources.ApplyResources(this.buttonReady, "buttonReady");
			this.buttonReady.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.buttonReady.Image = AgentClient.App.Properties.Resources.check_green_24x24;
			this.buttonReady.Name = "buttonReady";
			this.buttonReady.Click += new System.EventHandler(this.HandleButtonReadyClick);
			// 
			// buttonRework
			// 
			resources.ApplyResources(this.buttonRework, "buttonRework");
			this.buttonRework.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.buttonRework.Image = AgentClient.App.Properties.Resources.delete_16x16;
			this.buttonRework.Name = "buttonRework";
			this.buttonRework.Click += new System.EventHandler(this.HandleButtonReworkClick);
			// 
			// pictureBoxSymbol
			// 
			resources.ApplyResources(this.pictureBoxSymbol, "pictureBoxSymbol");
			this.pictureBoxSymbol.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxSymbol.Image = AgentClient.App.Properties.Resources.auflegen;
			this.pictureBoxSymbol.Name = "pictureBoxSymbol";
			this.tableLayoutPanel.SetRowSpan(this.pictureBoxSymbol, 3);
			this.pictureBoxSymbol.TabStop = false;
			// 
			// labelTitle
			// 
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(186, 56, 56);
			this.labelTitle.Name = "labelTitle";
			// 
			// labelCause
			// 
			resources.ApplyResources(this.labelCause, "labelCause");
			this.labelCause.BackColor = System.Drawing.Color.Transparent;
			this.labelCause.Name = "labelCause";
			// 
			// timerCountDown
			// 
			this.timerCountDown.Interval = 1000;
			this.timerCountDown.Tick += new System.EventHandler(this.HandleTimerCountDownTick);
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.BackgroundImage = AgentClient.App.Properties.Resources.BackgroundImage;
			this.tableLayoutPanel.Controls.Add(this.labelTitle, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.toolStrip, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.labelCause, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.pictureBoxSymbol, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.labelInfo, 1, 2);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// labelInfo
			// 
			resources.ApplyResources(this.labelInfo, "labelInfo");
			this.labelInfo.BackColor = System.Drawing.Color.Transparent;
			this.labelInfo.Name = "labelInfo";
			// 
			// FormDialerCallFailedInfo
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = AgentClient.App.Properties.Resources.BackgroundImage;
			this.ControlBox = false;
			this.Controls.Add(this.tableLayoutPanel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDialerCallFailedInfo";
			this.ShowIcon = false;
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSymbol)).EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
