/*
 * A fixed-size WinForms control that shows and edits a time of day, leaving all drawing and hit
 * testing to a TimeTicker. Each mouse handler creates a Graphics, passes the pointer position, the
 * press location and a ButtonStates value cast to int to the ticker, then disposes the Graphics.
 * When an arrow, the wheel or a drag steps the time, the ticker raises ValueChanged. The handler
 * copies that time into Value, which sends it back through ChangeTime and raises this control's
 * ValueChanged. A 500 ms timer replays the first left press while the button stays down, which
 * repeats the step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.Annotations;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App.Controls.TimePicker {
  public class CoolTimePicker : UserControl{
    /// <summary>
    /// Press location. It follows the pointer while the left button is held, and is reset to (0,0)
    /// on release; the ticker reads (0,0) as no press.
    /// </summary>
    private Point locationMouseDown;
    private int mouseStateButton;

    private readonly TimeTicker timeTicker;
    private DateTime dateTime;
    /// <summary>
    /// Saved only when the repeat timer is off, so every tick replays the first press, not later
    /// ones.
    /// </summary>
    private MouseEventArgs lastMouseDownArgs;
    private System.Windows.Forms.Timer timerReClick;

    public event EventHandler ValueChanged;

    private IContainer components = null;

    public CoolTimePicker() {
      this.InitializeComponent();

      this.dateTime = DateTime.MinValue;
      this.timeTicker = new TimeTicker();
      // Value's setter ignores equal times, and ChangeTime raises no ticker event, so this round
      // trip ends after one pass.
      this.timeTicker.ValueChanged += (a, c) => { this.Value = this.timeTicker.Value; };
      this.timerReClick.Tick += (a, c) => {
        OnMouseDown(this.lastMouseDownArgs);
      };
    }

    protected override void OnPaint(PaintEventArgs args) {
        this.timeTicker.DrawWorkingTicker(args.Graphics);
    }

    protected override void OnMouseDown(MouseEventArgs args) {
      try {
        if (args.Button != MouseButtons.Left) return;
        if (!this.timerReClick.Enabled) {
          this.lastMouseDownArgs = args;
          this.timerReClick.Enabled = true;
        }
        this.Focus();
        this.locationMouseDown = args.Location;
        // The ticker's press location is set before CheckMousePosition, so the arrow under the
        // pointer counts as pressed. Both points passed equal args.Location, which lets
        // ChangeButtons step the time once.
        this.mouseStateButton = (int)TimeTicker.ButtonStates.ButtonMouseDown;
        var graphics = this.CreateGraphics();
        this.timeTicker.SetMouseDownLocation(args.Location);
        this.timeTicker.CheckMousePosition(graphics, args.Location, this.locationMouseDown, this.mouseStateButton);
        graphics.Dispose();
      } catch (Exception e) {
        Logger.ErrorException(e);
      }
    }

    protected override void OnMouseUp(MouseEventArgs args) {
      if (args.Button != MouseButtons.Left) return;
      this.timerReClick.Enabled = false;
      // An empty point tells the ticker that no button is held, so arrows go back to hover or
      // normal images.
      this.locationMouseDown = new Point();
      this.mouseStateButton = (int)TimeTicker.ButtonStates.ButtonNormal;
      this.timeTicker.SetMouseDownLocation(new Point());
      var graphics = this.CreateGraphics();
      this.timeTicker.CheckMousePosition(graphics, args.Location, this.locationMouseDown, this.mouseStateButton);
      graphics.Dispose();
    }

    protected override void OnMouseMove(MouseEventArgs args) {
      var graphics = this.CreateGraphics();
      this.timeTicker.CheckMousePosition(graphics, args.Location, this.locationMouseDown, this.mouseStateButton);
      this.Focus();
      // While held, the press point moves with the pointer, so the next move compares against this
      // position and CheckMousePointer can turn vertical motion into steps.
      if (this.mouseStateButton == (int)TimeTicker.ButtonStates.ButtonMouseDown) this.locationMouseDown = args.Location;
      graphics.Dispose();
    }

    protected override void OnMouseWheel(MouseEventArgs args) {
      // The wheel is ignored while the left button is down.
      if (this.mouseStateButton == (int)TimeTicker.ButtonStates.ButtonMouseDown) return;
      var graphics = this.CreateGraphics();
      // checkButton 0 makes the ticker scale Delta by the system scroll-lines setting.
      this.timeTicker.CheckMouseWheel(graphics, args.Delta, 0, args.Location);
      graphics.Dispose();
    }

    protected override void OnMouseLeave(EventArgs args) {
      var graphics = this.CreateGraphics();
      this.mouseStateButton = (int)TimeTicker.ButtonStates.ButtonNormal;
      // Passing (0,0) for both points clears any field highlight and focused arrow before the
      // pointer leaves.
      this.timeTicker.CheckMousePosition(graphics, new Point(0, 0), new Point(0, 0), this.mouseStateButton);
      graphics.Dispose();
      base.OnMouseLeave(args);
      Parent.Focus();
    }

    [UsedImplicitly]
    public DateTime Value {
      get {
        return this.dateTime;
      }
      set {
        // Equal values return early, so neither a redraw nor ValueChanged happens.
        if (this.dateTime == value) return;
        this.dateTime = value;
        var graphics = this.CreateGraphics();
        this.timeTicker.ChangeTime(graphics, this.dateTime);
        graphics.Dispose();
        InvokeChanged();
      }
    }

    private void InvokeChanged() {
      if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (this.components != null)) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Sets the repeat interval to 500 ms and pins the size to 128x93 with equal minimum and
    /// maximum sizes, so the layout TimeTicker caches on its first draw keeps matching the control.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.timerReClick = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // timerReClick
      // 
      this.timerReClick.Interval = 500;
      // 
      // CoolTimePicker
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.MaximumSize = new System.Drawing.Size(128, 93);
      this.MinimumSize = new System.Drawing.Size(128, 93);
      this.Name = "CoolTimePicker";
      this.Size = new System.Drawing.Size(128, 93);
      this.ResumeLayout(false);

    }

  }


}
