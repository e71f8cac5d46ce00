/*
 * Shows the agent's current ACD call in a dock bar: the caller, a direction arrow, the group, the
 * service number, a VIP marker, and running durations for the call and any inquiry.
 * InitCallDispatcher stores the time source, which switches the timer on or off, and then the
 * dispatcher, whose current call and group are shown at once. The overridden handlers re-enter
 * themselves on the UI thread through Invoke, then fill or clear the labels. OnTimerTick refreshes
 * the durations. Clearing a call records its connected and wrap-up seconds for AhtLastCall.
 * SetDockStyle lays the grid out across or down, and OnPaintBackground draws the matching border
 * line.
 */
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AgentClient.App.Forms;

namespace AgentClient.App.Controls
{
	internal class AcdCallDisplayDock : AcdDisplayBase
	{
		#region Private fields

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The call being shown; when it is null the labels are blank. Both the handlers and the
		/// timer read it.
		/// </summary>
		private Call call;
		private AcdGroup group;
		/// <summary>
		/// Set only by HandleInquiryCall. While it is non-null, DisplayCallDurations also updates
		/// the inquiry duration label.
		/// </summary>
		private CallSetupInformation currentInquiry;
		/// <summary>
		/// Default skin. SetSkin restores these same values when it is given null.
		/// </summary>
		private DockBarStyle dockBarStyle = new DockBarStyle
		{
			BorderColor = Color.Goldenrod,
			ButtonColor = Color.Transparent,
			FontColor = Color.Black
		};
		private DockEdges dockStyle;
		/// <summary>
		/// Set only when CleanUpCall runs with a non-null call, so both values keep the last
		/// cleared call's figures until the next one is cleared.
		/// </summary>
		private int connectedTimeSeconds;
		private int wrapUpTimeSeconds;

		#endregion

		#region Init

		public AcdCallDisplayDock()
		{
			InitializeComponent();
			SetStyle(ControlStyles.UserPaint |
			         ControlStyles.ResizeRedraw |
			         ControlStyles.AllPaintingInWmPaint |
			         ControlStyles.DoubleBuffer |
			         ControlStyles.OptimizedDoubleBuffer, true);
			// Clears the designer placeholder texts and icons. Call is still null here, so the two
			// time counters stay at zero.
			CleanUpCall();
			// Lets HandlePopUp replace the call number label's tooltip text just before it
			// appears.
			this.toolTip.Popup += HandlePopUp;
			AgentClient.CrossCutting.Logger.Logger.Debug(AgentClient.CrossCutting.Logger.Logger.GetMyFullName());
		}

		~AcdCallDisplayDock()
		{
			if (this.toolTip != null)
				this.toolTip.Popup -= HandlePopUp;
		}

		#endregion

		/// <summary>
		/// Clears to the system control colour, fills the area beside the border with ButtonColor,
		/// and draws a 3-pixel Goldenrod-style border line. Bottom puts the line on the bottom
		/// edge, Top on the top edge, Left on the right edge and Right on the left edge. Any other
		/// dockStyle draws only the cleared background.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			try
			{
				e.Graphics.Clear(SystemColors.Control);
				Rectangle rect;
				PointF sPt;
				PointF ePt;
				switch (dockStyle)
				{
					case DockEdges.Bottom:
						// With a height of 49, Bottom gives a fill 46 pixels high and a line at y
						// 47. The 3-pixel pen then covers roughly y 46 to 48.
						rect = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y),
							new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom - 3));

						sPt = new PointF(ClientRectangle.Location.X,
							ClientRectangle.Bottom - 2);
						ePt = new PointF(ClientRectangle.Size.Width, ClientRectangle.Bottom - 2);
						break;
					case DockEdges.Top:
						rect = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y + 3),
							new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom));

						sPt = new PointF(ClientRectangle.Location.X,
							ClientRectangle.Location.Y + 1);
						ePt = new PointF(ClientRectangle.Size.Width, ClientRectangle.Location.Y + 1);
						break;
					case DockEdges.Left:
						rect = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y),
							new Size(ClientRectangle.Size.Width - 3, ClientRectangle.Bottom));

						sPt = new PointF(ClientRectangle.Size.Width - 2,
							ClientRectangle.Location.Y);
						ePt = new PointF(ClientRectangle.Size.Width - 2,
							ClientRectangle.Bottom);
						break;
					case DockEdges.Right:
						rect = new Rectangle(new Point(ClientRectangle.Location.X + 3, ClientRectangle.Location.Y),
							new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom));

						sPt = new PointF(ClientRectangle.Location.X + 1,
							ClientRectangle.Location.Y);
						ePt = new PointF(ClientRectangle.Location.X + 1,
							ClientRectangle.Bottom);
						break;
					default:
						return;
				}
				// Fill Rectangle
				e.Graphics.FillRectangle(new SolidBrush(dockBarStyle.ButtonColor), rect);
				e.Graphics.DrawLine(new Pen(new SolidBrush(dockBarStyle.BorderColor), 3),
					sPt,
					ePt);

			}
			catch (Exception ex)
			{
				AgentClient.CrossCutting.Logger.Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// LabelMouseHover sets every label's tooltip to its own text. For the call number label
		/// only, this swaps in the longer name-and-number text when the tooltip pops.
		/// </summary>
		private void HandlePopUp(object sender, PopupEventArgs e)
		{
			try
			{
				if (!ReferenceEquals(e.AssociatedControl, this.labelCallNumber))
				{
					return;
				}

				if (sender is ToolTip toolTip)
					toolTip.SetToolTip(this.labelCallNumber, this.GetCallPartyTooltipDescription());
			}
			catch (Exception ex)
			{
				AgentClient.CrossCutting.Logger.Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// Average-handle-time figure in whole seconds. Example: connected at 10:00:00,
		/// disconnected at 10:05:00 and cleared at 10:05:30 gives 300 + 30 = 330.
		/// </summary>
		internal int AhtLastCall => connectedTimeSeconds + wrapUpTimeSeconds;

		/// <summary>
		/// OnTimerTick calls getDateTime without a null check, so the timer is enabled only while a
		/// time source is set.
		/// </summary>
		private GetDateTimeDelegate GetDateTime
		{
			set
			{
				getDateTime = value;
				timer.Enabled = getDateTime != null;
			}
		}

		/// <summary>
		/// Shows whatever the dispatcher currently holds. A null call clears everything. If
		/// callDispatcher ends up null, the previous call and group are shown again.
		/// </summary>
		private IAcdCallDispatcher CallDispatcher
		{
			set
			{
				InitializeCallDispatcher(value);
				if (!ReferenceEquals(callDispatcher, null))
				{
					Call = callDispatcher.CurrentCall;
					group = callDispatcher.CurrentGroup;
				}

				ShowCallInformations(call, group);
				HandleInquiryCall();
			}
		}

		/// <summary>
		/// Suspending layout keeps the table from laying out nine times while its cells are removed
		/// and re-added. Left and Right stack the icons in column 0 and the texts in column 1 over
		/// six rows. Other values spread the same controls over two rows and five columns.
		/// </summary>
		internal void SetDockStyle(DockEdges dockStyle)
		{
			this.tableLayoutPanel.SuspendLayout();
			this.dockStyle = dockStyle;
			this.tableLayoutPanel.Controls.Remove(this.pictureBoxCallState);
			this.tableLayoutPanel.Controls.Remove(this.labelCallNumber);
			this.tableLayoutPanel.Controls.Remove(this.labelGroup);
			this.tableLayoutPanel.Controls.Remove(this.pictureBoxInquiryState);
			this.tableLayoutPanel.Controls.Remove(this.labelInquiryNumber);
			this.tableLayoutPanel.Controls.Remove(this.pictureBoxVip);
			this.tableLayoutPanel.Controls.Remove(this.labelCallDuration);
			this.tableLayoutPanel.Controls.Remove(this.labelSrn);
			this.tableLayoutPanel.Controls.Remove(this.labelInquiryDuration);
			if (dockStyle == DockEdges.Right || dockStyle == DockEdges.Left)
			{
				this.tableLayoutPanel.Controls.Add(this.pictureBoxCallState, 0, 0);
				this.tableLayoutPanel.Controls.Add(this.labelCallNumber, 1, 0);
				this.tableLayoutPanel.Controls.Add(this.labelGroup, 1, 2);
				this.tableLayoutPanel.Controls.Add(this.pictureBoxInquiryState, 0, 4);
				this.tableLayoutPanel.Controls.Add(this.labelInquiryNumber, 1, 4);
				this.tableLayoutPanel.Controls.Add(this.pictureBoxVip, 0, 1);
				this.tableLayoutPanel.Controls.Add(this.labelCallDuration, 1, 1);
				this.tableLayoutPanel.Controls.Add(this.labelSrn, 1, 3);
				this.tableLayoutPanel.Controls.Add(this.labelInquiryDuration, 1, 5);
			}
			else
			{
				this.tableLayoutPanel.Controls.Add(this.pictureBoxCallState, 0, 0);
				this.tableLayoutPanel.Controls.Add(this.labelCallNumber, 1, 0);
				this.tableLayoutPanel.Controls.Add(this.labelGroup, 2, 0);
				this.tableLayoutPanel.Controls.Add(this.pictureBoxInquiryState, 3, 0);
				this.tableLayoutPanel.Controls.Add(this.labelInquiryNumber, 4, 0);
				this.tableLayoutPanel.Controls.Add(this.pictureBoxVip, 0, 1);
				this.tableLayoutPanel.Controls.Add(this.labelCallDuration, 1, 1);
				this.tableLayoutPanel.Controls.Add(this.labelSrn, 2, 1);
				this.tableLayoutPanel.Controls.Add(this.labelInquiryDuration, 4, 1);
			}


			this.tableLayoutPanel.ResumeLayout(true);
		}

		/// <summary>
		/// The time source is set first so that the dispatcher setter can already show durations
		/// for a call that is in progress.
		/// </summary>
		internal void InitCallDispatcher(IAcdCallDispatcher acdCallDispatcher, GetDateTimeDelegate getDateTime)
		{
			GetDateTime = getDateTime;
			CallDispatcher = acdCallDispatcher;
		}

		/// <summary>
		/// When called off the UI thread, the method re-invokes itself there and returns. The
		/// second pass then clears both call and inquiry.
		/// </summary>
		protected override void HandleCallReleased(object sender, CallHandlerEventArgs args)
		{
			try
			{
				Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name,
					MethodBase.GetCurrentMethod().Name);
				if (InvokeRequired)
				{
					Logger.Debug("{0}.{1} InvokeRequired", MethodBase.GetCurrentMethod().DeclaringType.Name,
						MethodBase.GetCurrentMethod().Name);
					Invoke(new StandardAction<CallHandlerEventArgs>(HandleCallReleased), sender, args);
					return;
				}
				CleanUp();
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		private void CleanUp()
		{
			// ShowCallInformations also calls this. The check lets either path run safely from a
			// non-UI thread.
			if (InvokeRequired)
			{
				Logger.Debug("{0}.{1} Invoke Required", MethodBase.GetCurrentMethod().DeclaringType.Name,
					MethodBase.GetCurrentMethod().Name);
				Invoke(new Action(CleanUp));
			}
			else
			{
				CleanUpCall();
				CleanUpInquiry();
			}
		}

		protected override void HandleInquiryReleased(object sender, CallHandlerEventArgs args)
		{
			if (InvokeRequired)
			{
				Invoke(new StandardAction<CallHandlerEventArgs>(HandleInquiryReleased), sender, args);
				return;
			}
			CleanUpInquiry();
		}

		/// <summary>
		/// The time figures must be read before Call is nulled. Talk time ends at the disconnect,
		/// or now if the call is still up. Wrap-up runs from the disconnect to now. Both use
		/// DateTime.Now rather than getDateTime and drop fractional seconds.
		/// </summary>
		private void CleanUpCall()
		{
			if (Call != null)
			{
				var talkEnd = Call.IsDisconnected ? Call.DisconnectedAt : DateTime.Now;
				connectedTimeSeconds = Call.IsConnected ? (int)(talkEnd - Call.ConnectedAt).TotalSeconds : 0;
				wrapUpTimeSeconds = Call.IsDisconnected ? (int)(DateTime.Now - Call.DisconnectedAt).TotalSeconds : 0;
			}

			Call = null;
			pictureBoxCallState.Image = null;
			labelCallNumber.Text = string.Empty;
			labelCallDuration.Text = string.Empty;
			pictureBoxInquiryState.Image = null;
			labelGroup.Text = string.Empty;
			labelSrn.Text = string.Empty;
			pictureBoxVip.Visible = false;
		}

		private void CleanUpInquiry()
		{
			currentInquiry = null;
			labelInquiryNumber.Text = string.Empty;
			labelInquiryDuration.Text = string.Empty;
			pictureBoxInquiryState.Image = null;
		}

		/// <summary>
		/// Marshals to the UI thread, then takes the call and group from the event arguments. A
		/// null call in the arguments clears the display.
		/// </summary>
		protected override void HandleCall(object sender, CallHandlerEventArgs args)
		{
			if (InvokeRequired)
			{
				Invoke(new StandardAction<CallHandlerEventArgs>(HandleCall), sender, args);
				return;
			}
			Call = args.Call;
			group = args.Group;
			ShowCallInformations(call, group);
		}

		/// <summary>
		/// Setting it redraws the labels at once, so switching between number and name shows up
		/// without waiting for the next call event.
		/// </summary>
		internal bool NumberToName
		{
			private get => base.NumberToName;
			set
			{
				base.NumberToName = value;
				ShowCallInformations(Call, group);
			}
		}

		internal bool ShowCallinAgentName { private get; set; }

		/// <summary>
		/// Shows only the main call and only clears the inquiry. Filling in inquiry details is left
		/// to HandleInquiryCall. The group label is left unchanged when group is null, and
		/// durations are skipped while no time source is set.
		/// </summary>
		private void ShowCallInformations(Call call, Group group)
		{
			if (call == null)
			{
				CleanUp();
				return;
			}

			labelCallNumber.Text = GetCallPartyDescription(call);
			if (call is InboundCall)
				pictureBoxCallState.Image = Properties.Resources.ArrowLeftGreen_Size16;
			else
				pictureBoxCallState.Image = Properties.Resources.ArrowRightGreen_Size16;
			if (group != null)
			{
				labelGroup.Text = group.Name;
			}

			labelSrn.Text = call.CallInformation.ServicePhonenumber;
			pictureBoxVip.Visible = call.CallInformation.IsVipCall;
			if (getDateTime != null)
				DisplayCallDurations(getDateTime());
			if (call.CurrentInquiry == null)
				CleanUpInquiry();
		}

		/// <summary>
		/// Order of preference: the calling agent's name (only when ShowCallinAgentName is set and
		/// the name is non-empty), then the last name when NumberToName is set, then the phone
		/// number.
		/// </summary>
		private string GetCallPartyDescription(Call call)
		{
			if ((ShowCallinAgentName) && (!string.IsNullOrEmpty(call.CallingAgentName)))
			{
				return call.CallingAgentName;
			}

			if (NumberToName && call.CallPartyLastName.Length > 0)
			{
				return $"{call.CallPartyLastName}";
			}

			return call.CallPartyInformation.Phonenumber;
		}

		/// <summary>
		/// Shows name and number together, for example "Name (number)", so the number can still be
		/// seen while the label shows only the name.
		/// </summary>
		private string GetCallPartyTooltipDescription()
		{
			if (Call == null)
				return string.Empty;
			if (NumberToName && call.CallPartyLastName.Length > 0)
			{
				return $"{call.CallPartyLastName} ({call.CallPartyInformation.Phonenumber})";
			}

			return call.CallPartyInformation.Phonenumber;
		}

		protected override void HandleInquiryCall(object sender, CallHandlerEventArgs args)
		{
			HandleInquiryCall();
		}

		/// <summary>
		/// Needs a current call that has an inquiry. Storing the inquiry is what turns on its
		/// duration display in DisplayCallDurations.
		/// </summary>
		private void HandleInquiryCall()
		{
			if ((call == null) || (call.CurrentInquiry == null))
				return;

			currentInquiry = call.CurrentInquiry;
			labelInquiryNumber.Text = currentInquiry.Target.Name;
			pictureBoxInquiryState.Image = Properties.Resources.ArrowRightGreen_Size16;
		}

		private Call Call
		{
			get => call;
			set => call = value;
		}

		protected override void OnTimerTick(object sender, EventArgs args)
		{
			try
			{
				// The time is read once per tick, even when no call is shown.
				var now = getDateTime();
				if (call != null)
					DisplayCallDurations(now);
			}
			catch (Exception ex)
			{
				AgentClient.CrossCutting.Logger.Logger.ErrorException(ex);
			}
		}


		private void DisplayCallDurations(DateTime now)
		{
			// The type test is false for null, so this also serves as the null check.
			if (call is Call)
			{
				var conversationSpan = new TimeSpan();
				var inquirySpan = new TimeSpan();
				// Not connected shows "--:--:--". Connected and still up counts live from
				// ConnectedAt. Once disconnected, the span is fixed at DisconnectedAt minus
				// ConnectedAt, so the label stops running.
				if ((call.IsConnected) && (!call.IsDisconnected))
					conversationSpan = now - call.ConnectedAt;
				if ((call.IsConnected) && (call.IsDisconnected))
					inquirySpan = call.DisconnectedAt - call.ConnectedAt;
				if (!call.IsConnected)
					labelCallDuration.Text = "--:--:--";
				if ((call.IsConnected) && (!call.IsDisconnected))
					labelCallDuration.Text = FormatTimeSpan(conversationSpan);
				if ((call.IsConnected) && (call.IsDisconnected))
					labelCallDuration.Text = FormatTimeSpan(inquirySpan);
				if (currentInquiry != null)
					labelInquiryDuration.Text = FormatTimeSpan(now - call.InquiryConnectedAt);
			}
			else
			{
				labelInquiryDuration.Text = "";
			}
		}

		/// <summary>
		/// Only the Hours component is printed, so days are dropped. For example, 25 h 3 min 4 s
		/// formats as "01:03:04".
		/// </summary>
		private static string FormatTimeSpan(TimeSpan span)
		{
			return span.Hours.ToString("00") + ":" + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
		}

		/// <summary>
		/// The labels use AutoEllipsis, so the tooltip shows the full text when a label is cut off.
		/// </summary>
		private void LabelMouseHover(object sender, EventArgs e)
		{
			if (sender is Label labl)
				this.toolTip.SetToolTip(labl, labl.Text);
		}

		/// <summary>
		/// Null falls back to the same defaults as the field initializer. Refresh repaints at once,
		/// so OnPaintBackground draws with the new colours.
		/// </summary>
		internal void SetSkin(DockBarStyle style)
		{
			this.dockBarStyle = style;
			if (this.dockBarStyle == null)
			{
				this.dockBarStyle = new DockBarStyle
				{
					BorderColor = Color.Goldenrod,
					ButtonColor = Color.Transparent,
					FontColor = Color.Black
				};
			}

			this.ForeColor = this.dockBarStyle.FontColor;
			this.BackColor = Color.Transparent;
			this.BackgroundImage = null;
			this.Refresh();
		}

		/// <summary>
		/// Copies the current ForeColor into the stored style and returns that same instance, so
		/// changes a caller makes to it change this control's skin.
		/// </summary>
		internal DockBarStyle GetSkin()
		{
			this.dockBarStyle.FontColor = this.ForeColor;
			return this.dockBarStyle;
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container holds the table panel and the tooltip, which are created
			// with it in InitializeComponent, so both are disposed here.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AcdCallDisplayDock));
            this.tableLayoutPanel = new AgentClient.App.ExtendedControls.ExtendedTableLayoutPanel(this.components);
            this.pictureBoxCallState = new System.Windows.Forms.PictureBox();
            this.labelCallNumber = new DevExpress.XtraEditors.LabelControl();
            this.pictureBoxInquiryState = new System.Windows.Forms.PictureBox();
            this.labelInquiryNumber = new DevExpress.XtraEditors.LabelControl();
            this.pictureBoxVip = new System.Windows.Forms.PictureBox();
            this.labelCallDuration = new DevExpress.XtraEditors.LabelControl();
            this.labelInquiryDuration = new DevExpress.XtraEditors.LabelControl();
            this.labelGroup = new DevExpress.XtraEditors.LabelControl();
            this.labelSrn = new DevExpress.XtraEditors.LabelControl();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCallState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInquiryState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVip)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 5;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.pictureBoxCallState, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.labelCallNumber, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.pictureBoxInquiryState, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.labelInquiryNumber, 4, 0);
            this.tableLayoutPanel.Controls.Add(this.pictureBoxVip, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.labelCallDuration, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.labelInquiryDuration, 4, 1);
            this.tableLayoutPanel.Controls.Add(this.labelGroup, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.labelSrn, 2, 1);
            // The table sizes itself and this auto-sized control follows it. Mono sizes an auto-sized
            // control by its filling child's bounds, not by that child's preferred size, so with the
            // table filling it both stayed at size zero in the dock bar.
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.DoubleBuffered = true;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(9, 6, 9, 5);
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(353, 49);
            this.tableLayoutPanel.TabIndex = 19;
            // 
            // pictureBoxCallState
            // 
            this.pictureBoxCallState.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxCallState.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBoxCallState.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCallState.Image")));
            this.pictureBoxCallState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxCallState.Location = new System.Drawing.Point(17, 6);
            this.pictureBoxCallState.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxCallState.Name = "pictureBoxCallState";
            this.pictureBoxCallState.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pictureBoxCallState.Size = new System.Drawing.Size(16, 22);
            this.pictureBoxCallState.TabIndex = 8;
            this.pictureBoxCallState.TabStop = false;
            // 
            // labelCallNumber
            // 
            this.labelCallNumber.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelCallNumber.Appearance.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelCallNumber.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelCallNumber.AutoEllipsis = true;
            this.labelCallNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCallNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCallNumber.Location = new System.Drawing.Point(36, 9);
            this.labelCallNumber.MaximumSize = new System.Drawing.Size(0, 18);
            this.labelCallNumber.Name = "labelCallNumber";
            this.labelCallNumber.Size = new System.Drawing.Size(92, 16);
            this.labelCallNumber.TabIndex = 2;
            this.labelCallNumber.Text = "PhoneNumber";
            this.labelCallNumber.MouseHover += new System.EventHandler(this.LabelMouseHover);
            // 
            // pictureBoxInquiryState
            // 
            this.pictureBoxInquiryState.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxInquiryState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxInquiryState.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxInquiryState.Image")));
            this.pictureBoxInquiryState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxInquiryState.Location = new System.Drawing.Point(209, 6);
            this.pictureBoxInquiryState.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxInquiryState.Name = "pictureBoxInquiryState";
            this.pictureBoxInquiryState.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pictureBoxInquiryState.Size = new System.Drawing.Size(16, 22);
            this.pictureBoxInquiryState.TabIndex = 11;
            this.pictureBoxInquiryState.TabStop = false;
            // 
            // labelInquiryNumber
            // 
            this.labelInquiryNumber.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelInquiryNumber.Appearance.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelInquiryNumber.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelInquiryNumber.AutoEllipsis = true;
            this.labelInquiryNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInquiryNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelInquiryNumber.Location = new System.Drawing.Point(225, 6);
            this.labelInquiryNumber.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.labelInquiryNumber.MaximumSize = new System.Drawing.Size(0, 18);
            this.labelInquiryNumber.Name = "labelInquiryNumber";
            this.labelInquiryNumber.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.labelInquiryNumber.Size = new System.Drawing.Size(97, 16);
            this.labelInquiryNumber.TabIndex = 9;
            this.labelInquiryNumber.Text = "PhoneNumber";
            this.labelInquiryNumber.MouseHover += new System.EventHandler(this.LabelMouseHover);
            // 
            // pictureBoxVip
            // 
            this.pictureBoxVip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxVip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxVip.Enabled = false;
            this.pictureBoxVip.Image = global::AgentClient.App.Properties.Resources.vip16;
            this.pictureBoxVip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxVip.Location = new System.Drawing.Point(9, 28);
            this.pictureBoxVip.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxVip.Name = "pictureBoxVip";
            this.pictureBoxVip.Size = new System.Drawing.Size(24, 37);
            this.pictureBoxVip.TabIndex = 13;
            this.pictureBoxVip.TabStop = false;
            // 
            // labelCallDuration
            // 
            this.labelCallDuration.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelCallDuration.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.labelCallDuration.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelCallDuration.AutoEllipsis = true;
            this.labelCallDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCallDuration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCallDuration.Location = new System.Drawing.Point(36, 28);
            this.labelCallDuration.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelCallDuration.Name = "labelCallDuration";
            this.labelCallDuration.Size = new System.Drawing.Size(42, 14);
            this.labelCallDuration.TabIndex = 3;
            this.labelCallDuration.Text = "00:00:00";
            this.labelCallDuration.MouseHover += new System.EventHandler(this.LabelMouseHover);
            // 
            // labelInquiryDuration
            // 
            this.labelInquiryDuration.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelInquiryDuration.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.labelInquiryDuration.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelInquiryDuration.AutoEllipsis = true;
            this.labelInquiryDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInquiryDuration.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelInquiryDuration.Location = new System.Drawing.Point(225, 28);
            this.labelInquiryDuration.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.labelInquiryDuration.Name = "labelInquiryDuration";
            this.labelInquiryDuration.Size = new System.Drawing.Size(42, 14);
            this.labelInquiryDuration.TabIndex = 10;
            this.labelInquiryDuration.Text = "00:00:00";
            this.labelInquiryDuration.MouseHover += new System.EventHandler(this.LabelMouseHover);
            // 
            // labelGroup
            // 
            this.labelGroup.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelGroup.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.labelGroup.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelGroup.AutoEllipsis = true;
            this.labelGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelGroup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelGroup.Location = new System.Drawing.Point(134, 6);
            this.labelGroup.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelGroup.Name = "labelGroup";
            this.labelGroup.Size = new System.Drawing.Size(57, 14);
            this.labelGroup.TabIndex = 4;
            this.labelGroup.Text = "GroupName";
            this.labelGroup.MouseHover += new System.EventHandler(this.LabelMouseHover);
            // 
            // labelSrn
            // 
            this.labelSrn.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelSrn.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.labelSrn.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelSrn.AutoEllipsis = true;
            this.labelSrn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSrn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSrn.Location = new System.Drawing.Point(134, 28);
            this.labelSrn.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelSrn.Name = "labelSrn";
            this.labelSrn.Size = new System.Drawing.Size(75, 14);
            this.labelSrn.TabIndex = 5;
            this.labelSrn.Text = "ServiceNumber";
            this.labelSrn.MouseHover += new System.EventHandler(this.LabelMouseHover);
            // 
            // AcdCallDisplayDock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AcdCallDisplayDock";
            this.Size = new System.Drawing.Size(353, 49);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCallState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInquiryState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVip)).EndInit();
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Created with the components container, so Dispose releases it along with the tooltip.
		/// </summary>
		private AgentClient.App.ExtendedControls.ExtendedTableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.PictureBox pictureBoxCallState;
		private DevExpress.XtraEditors.LabelControl labelCallNumber;
		private System.Windows.Forms.PictureBox pictureBoxInquiryState;
		private DevExpress.XtraEditors.LabelControl labelInquiryNumber;
		private System.Windows.Forms.PictureBox pictureBoxVip;
		private DevExpress.XtraEditors.LabelControl labelCallDuration;
		private DevExpress.XtraEditors.LabelControl labelInquiryDuration;
		private DevExpress.XtraEditors.LabelControl labelGroup;
		private DevExpress.XtraEditors.LabelControl labelSrn;
		private System.Windows.Forms.ToolTip toolTip;

		#endregion
	}
}
