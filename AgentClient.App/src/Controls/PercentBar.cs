using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using AgentClient.Core.Annotations;

namespace AgentClient.App.Controls
{
  /// <summary>
  /// Bar that fills from the left in proportion to Value within Minimum..Maximum, with a caption
  /// label docked over the whole control.
  /// </summary>
  public class PercentBar : UserControl
  {
    #region Fields (8) 

    private int max = 100;
    private int min = 0;
    private int val = 0;
    private Color barColor = Color.Yellow;
    private Image barImage;
    private DevExpress.XtraEditors.LabelControl labelText;
    private System.ComponentModel.IContainer components = null;
    #endregion Fields 

    #region Constructors (1) 

    public PercentBar()
    {
      InitializeComponent();
    }

    #endregion Constructors 

    #region Properties (9) 
    /// <summary>
    /// The minimum value of the bar.
    /// </summary>
    [UsedImplicitly]
    public int Minimum
    {
      get { return min; }
      set
      {
        // Minimum never goes below 0. A minimum above the current maximum pulls the maximum up
        // with it, so min <= max still holds. E.g. min 0, max 100, val 10, Minimum = 150 gives min
        // 150, max 150, val 150.
        if (value < 0)
          value = 0;

        if (value > max)
          max = value;

        min = value;

        if (val < min) val = min;

        Invalidate();
      }
    }

    /// <summary>
    /// The maximum value of the bar.
    /// </summary>
    [UsedImplicitly]
    public int Maximum
    {
      get { return max; }
      set
      {
        // Setting the same maximum again returns early and does not repaint.
        if (max == value)
          return;

        // A maximum below the current minimum pulls the minimum down. E.g. min 20, max 100, val
        // 50, Maximum = 10 gives min 10, max 10, val 10.
        if (value < min)
          min = value;

        max = value;

        if (val > max)
          val = max;

        Invalidate();
      }
    }

    /// <summary>
    /// The current value for the bar.
    /// </summary>
    [UsedImplicitly]
    public int Value
    {
      get { return val; }
      set
      {
        int oldValue = val;

        //Make sure that the value does not stray outside the valid range.
        if (value < min)
          val = min;
        else if (value > max)
          val = max;
        else
          val = value;

        // Only the strip between the old and the new fill width is repainted, over the full
        // height. E.g. width 200, range 0..100, old value 25 (50 px), new value 60 (120 px): the
        // invalidated rectangle is X = 50, Width = 70.
        Rectangle newValueRect = ClientRectangle;
        Rectangle oldValueRect = ClientRectangle;

        //Calculate the invalidated rectangle.
        float percent = (float)(val - min) / (float)(max - min);
        newValueRect.Width = (int)(newValueRect.Width * percent);
        percent = (float)(oldValue - min) / (float)(max - min);
        oldValueRect.Width = (int)(oldValueRect.Width * percent);

        Rectangle invalidatedRect = new Rectangle();

        // The strip always starts at the narrower of the two widths, whether the bar grows or
        // shrinks.
        if (newValueRect.Width > oldValueRect.Width)
        {
          invalidatedRect.X = oldValueRect.Size.Width;
          invalidatedRect.Width = newValueRect.Width - oldValueRect.Width;
        }
        else
        {
          invalidatedRect.X = newValueRect.Size.Width;
          invalidatedRect.Width = oldValueRect.Width - newValueRect.Width;
        }

        invalidatedRect.Height = Height;

        Invalidate(invalidatedRect);
      }
    }

    /// <summary>
    /// The color of the progress meter.
    /// </summary>
    [Category("Appearance")]
    [UsedImplicitly]
    public Color ProgressBarColor
    {
      get { return barColor; }
      set
      {
        barColor = value;
        Invalidate();
      }
    }

    /// <summary>
    /// Enables and disables the 3D border.
    /// </summary>
    [Category("Appearance")]
    [UsedImplicitly]
    public bool BorderVisible { get; set; }

    /// <summary>
    /// Use this to draw an image on the progress bar instead of a color.
    /// </summary>
    [Category("Appearance")]
    [UsedImplicitly]
    public Image ProgressBarImage
    {
      get { return barImage; }
      set
      {
        barImage = value;
        Invalidate();
      }
    }

    /// <summary>
    /// Text im percent bar
    /// </summary>
    [Category("Appearance")]
    [UsedImplicitly]
    public string Caption
    {
      get { return labelText.Text; }
      set { labelText.Text = value; }
    }

    /// <summary>
    /// Text alignment in percent bar
    /// </summary>
    [Category("Appearance")]
    [UsedImplicitly]
    public HorzAlignment CaptionAlign
    {
      get { return labelText.Appearance.TextOptions.HAlignment; }
      set { labelText.Appearance.TextOptions.HAlignment = value; }
    }

    #endregion Properties 

    #region Methods (3) 

    // Protected Methods (4) 
    /// <summary>
    /// Forces a repaint when the control is resized.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnResize(EventArgs e)
    {
      // The fill width scales with the client width, so the whole control is repainted on resize,
      // not just the new area.
      Invalidate();
      base.OnResize(e);
    }

    /// <summary>
    /// Paints the progress bar.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPaint(PaintEventArgs e)
    {
      Graphics graphics = e.Graphics;
      PaintPercentBar(graphics);
    }

    // Private Methods (3) 

    /// <summary>
    /// Draws the actual progress meter.
    /// </summary>
    /// <param name="graphics">The graphics context to draw with.</param>
    private void PaintPercentBar(Graphics graphics)
    {
      SolidBrush barBrush = new SolidBrush(barColor);

      // Draw image if selected
      // Position is Value/Maximum
      float percent = (float)(val - min) / (float)(max - min);
      // The width is truncated to whole pixels. E.g. width 238, range 0..100, value 25: 238 * 0.25
      // = 59.5, so 59 px are filled.
      Rectangle rect = ClientRectangle;
      rect.Width = (int)(rect.Width * percent);
      if (barImage == null)
      {
        graphics.FillRectangle(barBrush, rect);
      }
      else
      {
        // The image is scaled to its own width and the bar height. The texture brush then tiles it
        // horizontally across the filled width. The temporary bitmap and brush are disposed after
        // each paint.
        Bitmap clone = new Bitmap(barImage, barImage.Width, rect.Height);
        TextureBrush textureBrush = new TextureBrush(clone);
        graphics.FillRectangle(textureBrush, rect);

        textureBrush.Dispose();
        clone.Dispose();
      }

      if (BorderVisible)
        Draw3DBorder(graphics);

      barBrush.Dispose();
    }

    /// <summary>
    /// Draws a 3D border around the percent bar.
    /// </summary>
    /// <param name="g">Graphics context for drawing.</param>
    private void Draw3DBorder(Graphics g)
    {
      // Pens.White is 1 wide, so the lines sit on the last visible column and row. Dark top and
      // left with white bottom and right give a sunken look.
      int PenWidth = (int)Pens.White.Width;

      g.DrawLine(Pens.DarkGray, new Point(ClientRectangle.Left, ClientRectangle.Top),
      new Point(ClientRectangle.Width - PenWidth, ClientRectangle.Top));
      g.DrawLine(Pens.DarkGray, new Point(ClientRectangle.Left, ClientRectangle.Top),
      new Point(ClientRectangle.Left, ClientRectangle.Height - PenWidth));
      g.DrawLine(Pens.White, new Point(ClientRectangle.Left, ClientRectangle.Height - PenWidth),
      new Point(ClientRectangle.Width - PenWidth, ClientRectangle.Height - PenWidth));
      g.DrawLine(Pens.White, new Point(ClientRectangle.Width - PenWidth, ClientRectangle.Top),
      new Point(ClientRectangle.Width - PenWidth, ClientRectangle.Height - PenWidth));
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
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
      this.labelText = new DevExpress.XtraEditors.LabelControl();
      this.SuspendLayout();
      // 
      // labelText
      // 
      this.labelText.AutoEllipsis = true;
      this.labelText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelText.Location = new System.Drawing.Point(0, 0);
      this.labelText.Name = "labelText";
      this.labelText.Size = new System.Drawing.Size(238, 21);
      this.labelText.TabIndex = 0;
      this.labelText.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      // 
      // PercentBar
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.labelText);
      this.Name = "PercentBar";
      this.Size = new System.Drawing.Size(238, 21);
      this.ResumeLayout(false);
    }

    #endregion
  }
  #endregion Methods
}
