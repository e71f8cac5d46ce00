/*
 * Shows an agent's inbound call statistics in a dock bar: connected and lost counts with colour
 * swatches, the share of calls answered as a percentage, the average handle time and the handle
 * time of the last call. Initialize binds the control to an AcdAgentStatisticController. That
 * controller's AgentStatisticDataUpdated event redraws the labels on the UI thread. Initialize
 * also starts a one-minute timer that requests fresh data once the controller's interval stop time
 * is more than 15 minutes old. SetDockStyle arranges the labels for a vertical or horizontal bar
 * and picks the edge on which OnPaintBackground draws the border. SetSkin and GetSkin exchange the
 * DockBarStyle that supplies the border, fill and font colours.
 */
namespace AgentClient.App.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using AgentClient.App.ExtendedControls;
    using AgentClient.App.Forms;
    using AgentClient.Core.Enums;
    using AgentClient.Core.Resources;
    using AgentClient.Core.Acd.Statistic;
    using AgentClient.CrossCutting;
    using AgentClient.CrossCutting.Logger;

    internal class CallDataDisplayDock : UserControl
    {
        private AcdAgentStatisticController agentStatisticContoller;

        /// <summary>
        /// Handle time of the last call, in seconds, as passed to SetAhtLastCall; a negative value
        /// is shown as empty text.
        /// </summary>
        private int ahtLastCall;

        /// <summary>
        /// Default skin, also rebuilt by SetSkin when it is given null; ButtonColor fills the
        /// background and BorderColor draws the 3-pixel edge line.
        /// </summary>
        private DockBarStyle dockBarStyle = new DockBarStyle
        {
            BorderColor = Color.Goldenrod,
            ButtonColor = Color.Transparent,
            FontColor = Color.Black
        };

        /// <summary>
        /// DockEdges set from outside
        /// </summary>
        private DockEdges dockStyle;

        private Timer timerRefresh;

        private ExtendedTableLayoutPanel tableLayoutPanel;
        private ToolTip toolTip;
        private DevExpress.XtraEditors.LabelControl labelCurrentAht;
        private DevExpress.XtraEditors.LabelControl labelAht;
        private Panel panel1;
        private DevExpress.XtraEditors.LabelControl colorSumConnectedInCalls;
        private DevExpress.XtraEditors.LabelControl sumConnectedInCalls;
        private Panel panel5;
        private DevExpress.XtraEditors.LabelControl colorSumLostInCalls;
        private DevExpress.XtraEditors.LabelControl sumLostInCalls;
        private DevExpress.XtraEditors.LabelControl titleAccessibility;

        /// <summary>
        /// Index 0 (semi-transparent green) is the swatch for connected calls and index 1
        /// (semi-transparent red) the swatch for lost calls.
        /// </summary>
        private readonly Color[] pieColorsStandart = { Color.FromArgb(200, 0, 255, 0), Color.FromArgb(200, 255, 0, 0) };
        private readonly Padding paddingToolStripItemVertical = new Padding(5, 5, 2, 0);
        private readonly Padding paddingToolStripItemHorizontal = new Padding(0, 0, 0, 0);
        private readonly Font fontVertical = new Font("Arial", 9);
        private readonly Font fontHorizontal = new Font("Arial", 8);

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CallDataDisplayDock()
        {
            InitializeComponent();
            // The control paints its own background in OnPaintBackground, and double buffering
            // keeps the per-resize repaint from flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            Logger.Debug(Logger.GetMyFullName());
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Clearing first means every value of dockStyle that is not one of the four edges
            // leaves a plain control-coloured background and returns early.
            e.Graphics.Clear(SystemColors.Control);
            Rectangle r;
            PointF p1;
            PointF p2;
            switch (dockStyle)
            {
                // The border line goes on the edge facing away from the screen edge the bar is
                // docked to: bottom for Top, top for Bottom, right for Left and left for Right.
                // The fill rectangle leaves that 3-pixel strip free.
                case DockEdges.Top:
                    r = new Rectangle(new Point(ClientRectangle.Location.X,ClientRectangle.Location.Y), new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom - 3));
                    p1 = new PointF(ClientRectangle.Location.X, ClientRectangle.Bottom - 2);
                    p2 = new PointF(ClientRectangle.Size.Width, ClientRectangle.Bottom - 2);
                    break;
                case DockEdges.Bottom:
                    r = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y + 3), new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom));
                    p1 = new PointF(ClientRectangle.Location.X, ClientRectangle.Location.Y + 1);
                    p2 = new PointF(ClientRectangle.Size.Width, ClientRectangle.Location.Y + 1);
                    break;
                case DockEdges.Left:
                    r = new Rectangle(new Point(ClientRectangle.Location.X, ClientRectangle.Location.Y), new Size(ClientRectangle.Size.Width - 3, ClientRectangle.Bottom));
                    p1 = new PointF(ClientRectangle.Size.Width - 2, ClientRectangle.Location.Y);
                    p2 = new PointF(ClientRectangle.Size.Width - 2, ClientRectangle.Bottom);
                    break;
                case DockEdges.Right:
                    r = new Rectangle(new Point(ClientRectangle.Location.X + 3, ClientRectangle.Location.Y), new Size(ClientRectangle.Size.Width, ClientRectangle.Bottom));
                    p1 = new PointF(ClientRectangle.Location.X + 1, ClientRectangle.Location.Y);
                    p2 = new PointF(ClientRectangle.Location.X + 1, ClientRectangle.Bottom);
                    break;
                default:
                    return;
            }
            e.Graphics.FillRectangle(new SolidBrush(dockBarStyle.ButtonColor), r);
            e.Graphics.DrawLine(new Pen(new SolidBrush(dockBarStyle.BorderColor), 3), p1, p2);
        }

        /// <summary>
        /// Calling this again stops the Tick handler from being attached twice, because it is
        /// removed before being added. The labels are filled right away from whatever data the
        /// controller already holds, and then a fresh request is sent.
        /// </summary>
        internal void Initialize(AcdAgentStatisticController agentStatisticContoller)
        {
            this.agentStatisticContoller = agentStatisticContoller;
            this.agentStatisticContoller.AgentStatisticDataUpdated += ShowCallsWaitingInformation;
            ShowCallsWaitingInformation(this, EventArgs.Empty);
            if (agentStatisticContoller != null) agentStatisticContoller.RequestAcdAgentStatistic();
            if (timerRefresh == null) timerRefresh = new Timer();
            else
            {
                timerRefresh.Tick -= HandleRefreshTimerTick;
            }
            // The timer ticks every 60000 ms (one minute); HandleRefreshTimerTick decides on each
            // tick whether a request is due.
            timerRefresh.Interval = 60000;
            timerRefresh.Tick += HandleRefreshTimerTick;
            timerRefresh.Enabled = true;
        }

        /// <summary>
        /// The statistics event may be raised off the UI thread, so the method calls itself again
        /// through Invoke and updates the labels only on the thread that owns the control.
        /// </summary>
        private void ShowCallsWaitingInformation(object sender, EventArgs eventArgs)
        {
            if (InvokeRequired)
            {
                Invoke(new StandardAction<EventArgs>(ShowCallsWaitingInformation), sender, eventArgs);
            }
            else
            {
                // The swatch colours are set even when no controller is attached, so the swatches
                // appear before any data arrives.
                colorSumConnectedInCalls.BackColor = pieColorsStandart[0];
                colorSumLostInCalls.BackColor = pieColorsStandart[1];
                if (agentStatisticContoller == null) return;
                sumConnectedInCalls.Text = string.Format(Captions._0__angenommen, agentStatisticContoller.CallsCountConnectedInbound);
                sumLostInCalls.Text = string.Format(Captions._0_entgangen, agentStatisticContoller.CallsCountLostInbound);

                int total = agentStatisticContoller.CallsCountConnectedInbound + agentStatisticContoller.CallsCountLostInbound;
                // Integer percentage of answered calls, truncated. For example, 7 connected and 3
                // lost give 700 / 10 = 70, and 2 connected and 1 lost give 200 / 3 = 66. With no
                // calls the result is 0 rather than a division by zero.
                int percent = total > 0 ? agentStatisticContoller.CallsCountConnectedInbound * 100 / total : 0;
                titleAccessibility.Text = string.Format(Captions.Erreichbarkeit_0_Prozent, percent);

                AhtInformation();
            }
        }
        
        /// <summary>
        /// Both times are shown as HH:mm:ss. ahtLastCall only reaches the screen here, so a value
        /// from SetAhtLastCall appears on the next statistics update.
        /// </summary>
        private void AhtInformation()
        {
            if (agentStatisticContoller == null) return;
            labelAht.Text = string.Format(Captions.AHT_0_, DateTimeToString(agentStatisticContoller.TimeAverageIncomingAht));
            labelCurrentAht.Text = string.Format(Captions.HT_aktuell_0_, DateTimeToString(ahtLastCall));
        }

        /// <summary>
        /// A request is sent only when the controller's interval stop time plus 15 minutes is
        /// already past. For example, with a stop time of 10:00 the ticks from just after 10:15
        /// onward request new data. Exceptions are logged so the timer keeps running.
        /// </summary>
        private void HandleRefreshTimerTick(object sender, EventArgs args)
        {
            try
            {
                if (agentStatisticContoller.IntervalStopLocalTime.AddMinutes(15) < DateTime.Now)
                {
                    Logger.Trace("HandleRefreshTimer_Tick -> Refresh");
                    agentStatisticContoller.RequestAcdAgentStatistic();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorException(e);
            }
        }

        /// <summary>
        /// Adds the seconds to DateTime's zero value and prints hour of day, minutes and seconds.
        /// For example, 3725 gives 01:02:05. Because HH is the hour of the day, 90000 seconds (25
        /// hours) prints as 01:00:00.
        /// </summary>
        private static string DateTimeToString(int value)
        {
            if (value < 0) return string.Empty;
            DateTime date = new DateTime().AddSeconds(value);
            return string.Format("{0:HH}:{0:mm}:{0:ss}", date);
        }

        /// <summary>
        /// The five items are removed and added again so that each gets a fresh cell. Layout is
        /// suspended so the table reflows once at the end rather than after every move.
        /// </summary>
        internal void SetDockStyle(DockEdges dockStyle)
        {
            tableLayoutPanel.SuspendLayout();
            this.dockStyle = dockStyle;

            tableLayoutPanel.Controls.Remove(titleAccessibility);
            tableLayoutPanel.Controls.Remove(panel1);
            tableLayoutPanel.Controls.Remove(panel5);
            tableLayoutPanel.Controls.Remove(labelAht);
            tableLayoutPanel.Controls.Remove(labelCurrentAht);

            // A vertical bar stacks all five items in one column, rows 0 to 4, each spanning both
            // columns. A horizontal bar keeps the title in row 0, puts the two counts in column 0
            // of rows 1 and 2, and puts the two handle-time labels beside them in column 1.
            if (dockStyle == DockEdges.Right || dockStyle == DockEdges.Left)
            {
                tableLayoutPanel.Controls.Add(titleAccessibility, 0, 0);
                titleAccessibility.Padding = paddingToolStripItemVertical;
                tableLayoutPanel.SetColumnSpan(titleAccessibility, 2);
                tableLayoutPanel.Controls.Add(panel1, 0, 1);
                panel1.Padding = paddingToolStripItemVertical;
                tableLayoutPanel.SetColumnSpan(panel1, 2);
                tableLayoutPanel.Controls.Add(panel5, 0, 2);
                panel5.Padding = paddingToolStripItemVertical;
                tableLayoutPanel.SetColumnSpan(panel5, 2);
                tableLayoutPanel.Controls.Add(labelAht, 0, 3);
                labelAht.Padding = paddingToolStripItemVertical;
                tableLayoutPanel.SetColumnSpan(labelAht, 2);
                tableLayoutPanel.Controls.Add(labelCurrentAht, 0, 4);
                labelCurrentAht.Padding = paddingToolStripItemVertical;
                tableLayoutPanel.SetColumnSpan(labelCurrentAht, 2);

                tableLayoutPanel.Font = fontVertical;
            }
            else
            {
                tableLayoutPanel.Controls.Add(titleAccessibility, 0, 0);
                titleAccessibility.Padding = paddingToolStripItemHorizontal;
                tableLayoutPanel.SetColumnSpan(titleAccessibility, 1);
                tableLayoutPanel.Controls.Add(panel1, 0, 1);
                panel1.Padding = paddingToolStripItemHorizontal;
                tableLayoutPanel.SetColumnSpan(panel1, 1);
                tableLayoutPanel.Controls.Add(panel5, 0, 2);
                panel5.Padding = paddingToolStripItemHorizontal;
                tableLayoutPanel.SetColumnSpan(panel5, 1);
                tableLayoutPanel.Controls.Add(labelAht, 1, 1);
                labelAht.Padding = paddingToolStripItemHorizontal;
                tableLayoutPanel.SetColumnSpan(labelAht, 1);
                tableLayoutPanel.Controls.Add(labelCurrentAht, 1, 2);
                labelCurrentAht.Padding = paddingToolStripItemHorizontal;
                tableLayoutPanel.SetColumnSpan(labelCurrentAht, 1);

                tableLayoutPanel.Font = fontHorizontal;
            }
            tableLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// Only stores the value; the labels show it after the next AgentStatisticDataUpdated or
        /// Initialize.
        /// </summary>
        internal void SetAhtLastCall(int ahtLastCall)
        {
            this.ahtLastCall = ahtLastCall;
        }

        /// <summary>
        /// A null style falls back to the same defaults as the field initializer. Refresh repaints
        /// at once, so the new border and fill colours show immediately.
        /// </summary>
        internal void SetSkin(DockBarStyle style)
        {
            dockBarStyle = style;

            if (dockBarStyle == null) dockBarStyle = new DockBarStyle
            {
                BorderColor = Color.Goldenrod,
                ButtonColor = Color.Transparent,
                FontColor = Color.Black
            };

            ForeColor = dockBarStyle.FontColor;
            BackColor = Color.Transparent;
            BackgroundImage = null;

            Refresh();
        }

        internal DockBarStyle GetSkin()
        {
            // The current ForeColor is written back into the stored style, and that same instance
            // is returned, so a caller changing it also changes the style this control paints
            // with.
            dockBarStyle.FontColor = ForeColor;

            return dockBarStyle;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The timer is stopped and unhooked whatever the value of disposing, so no tick
            // reaches a disposed control.
            if (timerRefresh != null)
            {
                timerRefresh.Stop();
                timerRefresh.Tick -= HandleRefreshTimerTick;
                timerRefresh.Dispose();
                timerRefresh = null;
            }

            // Unsubscribing stops the controller from calling ShowCallsWaitingInformation on this
            // control after it is disposed.
            if (agentStatisticContoller != null) agentStatisticContoller.AgentStatisticDataUpdated -= ShowCallsWaitingInformation;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new ToolTip(this.components);
            this.tableLayoutPanel = new ExtendedTableLayoutPanel(this.components);
            this.titleAccessibility = new DevExpress.XtraEditors.LabelControl();
            this.panel5 = new System.Windows.Forms.Panel();
            this.colorSumLostInCalls = new DevExpress.XtraEditors.LabelControl();
            this.sumLostInCalls = new DevExpress.XtraEditors.LabelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.colorSumConnectedInCalls = new DevExpress.XtraEditors.LabelControl();
            this.sumConnectedInCalls = new DevExpress.XtraEditors.LabelControl();
            this.labelCurrentAht = new DevExpress.XtraEditors.LabelControl();
            this.labelAht = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.titleAccessibility, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panel5, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.labelCurrentAht, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.labelAht, 1, 1);
            // The table sizes itself and this auto-sized control follows it. Mono sizes an auto-sized
            // control by its filling child's bounds, not by that child's preferred size, so with the
            // table filling it both stayed at size zero in the dock bar.
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.DoubleBuffered = true;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(327, 55);
            this.tableLayoutPanel.TabIndex = 19;
            // 
            // titleAccessibility
            // 
            this.titleAccessibility.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.titleAccessibility.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleAccessibility.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.titleAccessibility.Location = new System.Drawing.Point(0, 0);
            this.titleAccessibility.Margin = new System.Windows.Forms.Padding(0);
            this.titleAccessibility.Name = "titleAccessibility";
            this.titleAccessibility.Padding = new System.Windows.Forms.Padding(4, 2, 0, 0);
            this.titleAccessibility.Size = new System.Drawing.Size(81, 16);
            this.titleAccessibility.TabIndex = 41;
            this.titleAccessibility.Text = "titleAccessibility";
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.Controls.Add(this.colorSumLostInCalls);
            this.panel5.Controls.Add(this.sumLostInCalls);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 33);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(163, 17);
            this.panel5.TabIndex = 40;
            // 
            // colorSumLostInCalls
            // 
            this.colorSumLostInCalls.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.colorSumLostInCalls.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.colorSumLostInCalls.Location = new System.Drawing.Point(5, 3);
            this.colorSumLostInCalls.Margin = new System.Windows.Forms.Padding(0);
            this.colorSumLostInCalls.Name = "colorSumLostInCalls";
            this.colorSumLostInCalls.Size = new System.Drawing.Size(0, 14);
            this.colorSumLostInCalls.TabIndex = 24;
            // 
            // sumLostInCalls
            // 
            this.sumLostInCalls.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.sumLostInCalls.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.sumLostInCalls.Location = new System.Drawing.Point(22, 1);
            this.sumLostInCalls.Margin = new System.Windows.Forms.Padding(0);
            this.sumLostInCalls.Name = "sumLostInCalls";
            this.sumLostInCalls.Size = new System.Drawing.Size(41, 14);
            this.sumLostInCalls.TabIndex = 17;
            this.sumLostInCalls.Text = "sumLost";
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.colorSumConnectedInCalls);
            this.panel1.Controls.Add(this.sumConnectedInCalls);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 16);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(163, 17);
            this.panel1.TabIndex = 37;
            // 
            // colorSumConnectedInCalls
            // 
            this.colorSumConnectedInCalls.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.colorSumConnectedInCalls.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.colorSumConnectedInCalls.Location = new System.Drawing.Point(5, 3);
            this.colorSumConnectedInCalls.Margin = new System.Windows.Forms.Padding(0);
            this.colorSumConnectedInCalls.Name = "colorSumConnectedInCalls";
            this.colorSumConnectedInCalls.Size = new System.Drawing.Size(0, 14);
            this.colorSumConnectedInCalls.TabIndex = 23;
            // 
            // sumConnectedInCalls
            // 
            this.sumConnectedInCalls.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.sumConnectedInCalls.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.sumConnectedInCalls.Location = new System.Drawing.Point(22, 1);
            this.sumConnectedInCalls.Margin = new System.Windows.Forms.Padding(0);
            this.sumConnectedInCalls.Name = "sumConnectedInCalls";
            this.sumConnectedInCalls.Size = new System.Drawing.Size(72, 14);
            this.sumConnectedInCalls.TabIndex = 16;
            this.sumConnectedInCalls.Text = "sumConnected";
            // 
            // labelCurrentAht
            // 
            this.labelCurrentAht.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.labelCurrentAht.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCurrentAht.Location = new System.Drawing.Point(163, 33);
            this.labelCurrentAht.Margin = new System.Windows.Forms.Padding(0);
            this.labelCurrentAht.Name = "labelCurrentAht";
            this.labelCurrentAht.Size = new System.Drawing.Size(94, 14);
            this.labelCurrentAht.TabIndex = 2;
            this.labelCurrentAht.Text = "HT aktuell: 00:00:00";
            // 
            // labelAht
            // 
            this.labelAht.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            this.labelAht.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAht.Location = new System.Drawing.Point(163, 16);
            this.labelAht.Margin = new System.Windows.Forms.Padding(0);
            this.labelAht.Name = "labelAht";
            this.labelAht.Size = new System.Drawing.Size(69, 14);
            this.labelAht.TabIndex = 0;
            this.labelAht.Text = "AHT: 00:00:00";
            // 
            // CallDataDisplayDock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.ForeColor = System.Drawing.Color.Black;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CallDataDisplayDock";
            this.Size = new System.Drawing.Size(327, 55);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
