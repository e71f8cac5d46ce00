/*
 * Shows how many calls are waiting in the agent's available groups, as one centred label inside a
 * table layout panel. Initialize subscribes to a group monitor controller's DataReceived event and
 * fills the label straight away. Each later event recomputes the counts on the UI thread and picks
 * one of four captions. The background is painted by hand: a fill and a 3 px line on the edge
 * chosen through SetDockStyle, in colours from the DockBarStyle set through SetSkin. Dispose
 * removes the event handler, so the controller stops calling into the released control.
 */
#region using
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Acd.GroupMonitor;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Logger;
using AgentClient.Core.Resources;

using AgentClient.App.ExtendedControls;
using AgentClient.App.Forms;
#endregion

namespace AgentClient.App.Controls
{
  class CallsWaitingDisplayDock : UserControl
  {
    private GroupMonitorController monitorController;

    /// <summary>
    /// Counts from the last refresh; they are only used to choose and fill the label caption.
    /// </summary>
    private int callsWaiting;
    private int assignedGroups;
    /// <summary>
    /// Until SetDockStyle runs this holds the enum's default value; any edge other than Top, Right
    /// or Left uses the bottom-edge layout.
    /// </summary>
    private DockEdges dockStyle;
    private ExtendedTableLayoutPanel tableLayoutPanel;
    private ToolTip toolTip;
    private LabelControl labelCallWaiting;
    /// <summary>
    /// These are the same defaults that SetSkin restores when it is passed null.
    /// </summary>
    private DockBarStyle dockBarStyle = new DockBarStyle() { BorderColor = Color.Goldenrod, ButtonColor = Color.Transparent, FontColor = Color.Black };
    private IContainer components = null;

    public CallsWaitingDisplayDock()
    {
      InitializeComponent();
      // UserPaint lets OnPaintBackground draw the border itself, and double buffering keeps that
      // from flickering. ResizeRedraw repaints the whole control on a resize, so the border
      // follows the new size.
      SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
      Logger.Debug(Logger.GetMyFullName());
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
      try
      {
        e.Graphics.Clear(SystemColors.Control);
        Rectangle borderRectangle;
        PointF fromPoint;
        PointF toPoint;
        switch (this.dockStyle)
        {
          case DockEdges.Top:
            // The client rectangle sets the geometry, so a partial repaint draws the border at the
            // control's own edge. For each dock edge the fill is inset 3 px from that edge,
            // and the 3 px line is centred 1 to 2 px in from it.
            borderRectangle = new Rectangle(new Point(this.ClientRectangle.Location.X, this.ClientRectangle.Location.Y + 3), new Size(this.ClientRectangle.Size.Width, this.ClientRectangle.Bottom));

            fromPoint = new PointF(this.ClientRectangle.Location.X, this.ClientRectangle.Location.Y + 1);
            toPoint = new PointF(this.ClientRectangle.Size.Width, this.ClientRectangle.Location.Y + 1);
            break;

          case DockEdges.Right:
            // Right edge: with a width of 150, the fill is 147 px wide and the line runs at x =
            // 148, covering about 147 to 149.
            borderRectangle = new Rectangle(new Point(this.ClientRectangle.Location.X, this.ClientRectangle.Location.Y), new Size(this.ClientRectangle.Size.Width - 3, this.ClientRectangle.Bottom));

            fromPoint = new PointF(this.ClientRectangle.Size.Width - 2, this.ClientRectangle.Location.Y);
            toPoint = new PointF(this.ClientRectangle.Size.Width - 2, this.ClientRectangle.Bottom);
            break;

          case DockEdges.Left:
            borderRectangle = new Rectangle(new Point(this.ClientRectangle.Location.X + 3, this.ClientRectangle.Location.Y), new Size(this.ClientRectangle.Size.Width, this.ClientRectangle.Bottom));

            fromPoint = new PointF(this.ClientRectangle.Location.X + 1, this.ClientRectangle.Location.Y);
            toPoint = new PointF(this.ClientRectangle.Location.X + 1, this.ClientRectangle.Bottom);
            break;

          default:
            // Bottom edge, which is also the fallback: the fill stops 3 px above the bottom, and
            // the line sits 2 px above it.
            borderRectangle = new Rectangle(new Point(this.ClientRectangle.Location.X, this.ClientRectangle.Location.Y), new Size(this.ClientRectangle.Size.Width, this.ClientRectangle.Bottom - 3));

            fromPoint = new PointF(this.ClientRectangle.Location.X, this.ClientRectangle.Bottom - 2);
            toPoint = new PointF(this.ClientRectangle.Size.Width, this.ClientRectangle.Bottom - 2);
            break;
        }

        // Fill the background rectangle and draw the border line with a width of 3.
        e.Graphics.FillRectangle(new SolidBrush(this.dockBarStyle.ButtonColor), borderRectangle);
        e.Graphics.DrawLine(new Pen(new SolidBrush(this.dockBarStyle.BorderColor), 3), fromPoint, toPoint);
      }
      catch (Exception ex)
      {
        // A painting error is logged and swallowed, so the control may show only the cleared
        // background.
        Logger.ErrorException(ex);
      }
    }

    #region Methods
    internal void Initialize(GroupMonitorController monitorController)
    {
      // Call this before any DataReceived event or ExtendedStateChanged call, because both read
      // this field.
      this.monitorController = monitorController;
      this.monitorController.DataReceived += ShowCallsWaitingInformation;
      // Shows the current counts at once instead of waiting for the first event.
      ShowCallsWaitingInformation(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
      // The null check covers a control that was disposed without Initialize ever being called.
      if (this.monitorController != null)
        this.monitorController.DataReceived -= ShowCallsWaitingInformation;
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }
    #endregion

    #region Events
    private void ShowCallsWaitingInformation(object sender, EventArgs eventArgs)
    {
      try
      {
        // DataReceived may arrive on another thread; Invoke re-enters this method on the UI thread
        // and waits for it, so the label is only touched there.
        if (InvokeRequired)
        {
          Invoke((StandardAction<EventArgs>)ShowCallsWaitingInformation, new object[] { sender, eventArgs });
          return;
        }
        this.callsWaiting = this.monitorController.GetCallsWaitingInAvailableGroups();
        this.assignedGroups = this.monitorController.GetAvailableGroups().Count;

        // Caption choice: 0 calls or fewer gives the empty caption, and 1 call gives the
        // one-caller caption whatever the group count. 5 calls in 1 group gives the one-group
        // caption with 5, and 5 calls in 3 groups gives both numbers. The first argument, {0}, is
        // always a line break.
        if (this.callsWaiting <= 0)
          this.labelCallWaiting.Text = String.Format(Captions.Wartefeld__0_leer, Environment.NewLine);
        else
          if (this.callsWaiting == 1)
        {
          this.labelCallWaiting.Text = String.Format(Captions.Wartefeld__0_1_Anrufer, Environment.NewLine);
        }
        else
            if (this.assignedGroups == 1)
          this.labelCallWaiting.Text = String.Format(Captions.Wartefeld__0__1__Anrufer_in_1_Gruppe, Environment.NewLine, this.callsWaiting);
        else
          this.labelCallWaiting.Text = String.Format(Captions.Wartefeld__0__1__Anrufer_in__2__Gruppen, Environment.NewLine, this.callsWaiting, this.assignedGroups);
      }
      catch (Exception ex)
      {
        Logger.ErrorException(ex);
      }
    }
    #endregion

    #region Aktionen
    internal void ExtendedStateChanged(ExtendedState extendedState)
    {
      // Pausenstatus ignorieren falls nachbearbeitung ausgewählt wird
      if (extendedState.Value == ExtendedStateValues.DisplayDock)
      {
        // Only the DisplayDock value acts here; every other state leaves Paused as it is.
        if (this.monitorController.Paused)
          this.monitorController.Paused = false;
      }
    }
    #endregion

    #region Styles
    internal void SetSkin(DockBarStyle style)
    {
      // With a transparent back colour and no image, only what OnPaintBackground draws shows
      // through. Refresh repaints at once so the new colours take effect.
      dockBarStyle = style;
      if (dockBarStyle == null)
        dockBarStyle = new DockBarStyle() { BorderColor = Color.Goldenrod, ButtonColor = Color.Transparent, FontColor = Color.Black };

      ForeColor = dockBarStyle.FontColor;
      BackColor = Color.Transparent;
      BackgroundImage = null;
      Refresh();
    }

    internal DockBarStyle GetSkin()
    {
      // Copies the current ForeColor back into the style, so a font colour changed after SetSkin
      // is the one returned.
      dockBarStyle.FontColor = ForeColor;

      return dockBarStyle;
    }
    #endregion

    #region Styles
    internal void SetDockStyle(DockEdges dockEdge)
    {
      // Only stores the edge; nothing is repainted, so the new border position appears at the next
      // paint.
      this.dockStyle = dockEdge;
    }
    #endregion

    #region Designer
    /// <summary>
    /// A fill-docked panel holds the single label; the label's placeholder text is replaced by the
    /// first ShowCallsWaitingInformation call. AutoSize growth is capped by MaximumSize at 150 by
    /// 50.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      this.toolTip = new ToolTip(this.components);
      this.tableLayoutPanel = new ExtendedTableLayoutPanel(this.components);
      this.labelCallWaiting = new LabelControl();
      this.tableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel
      // 
      this.tableLayoutPanel.ColumnCount = 1;
      this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel.Controls.Add(this.labelCallWaiting, 0, 0);
      this.tableLayoutPanel.Dock = DockStyle.Fill;
      this.tableLayoutPanel.DoubleBuffered = true;
      this.tableLayoutPanel.Location = new Point(0, 0);
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      this.tableLayoutPanel.Padding = new Padding(9, 6, 9, 5);
      this.tableLayoutPanel.RowCount = 1;
      this.tableLayoutPanel.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 19F));
      this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 19F));
      this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 19F));
      this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 19F));
      this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 19F));
      this.tableLayoutPanel.Size = new Size(150, 0);
      this.tableLayoutPanel.TabIndex = 19;
      // 
      // labelCallWaiting
      // 
      this.labelCallWaiting.Appearance.Font = new Font("Arial", 8F);
      this.labelCallWaiting.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
      this.labelCallWaiting.Dock = DockStyle.Fill;
      this.labelCallWaiting.Location = new Point(12, 9);
      this.labelCallWaiting.Name = "labelCallWaiting";
      this.labelCallWaiting.Size = new Size(181, 14);
      this.labelCallWaiting.TabIndex = 0;
      this.labelCallWaiting.Text = "Es warten {0} Anrufer in {1} Gruppen";
      // 
      // CallsWaitingDisplayDock
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoSize = true;
      this.BackColor = Color.Transparent;
      this.BackgroundImageLayout = ImageLayout.Stretch;
      this.Controls.Add(this.tableLayoutPanel);
      this.DoubleBuffered = true;
      this.Margin = new Padding(0);
      this.MaximumSize = new Size(150, 50);
      this.Name = "CallsWaitingDisplayDock";
      this.Size = new Size(150, 0);
      this.tableLayoutPanel.ResumeLayout(false);
      this.tableLayoutPanel.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
