// Stands in for DevExpress: shows tooltips for the controls it is given, asking GetActiveObjectInfo what to show.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils;

public class ToolTipControlInfo
{
    public ToolTipControlInfo()
    {
    }

    public ToolTipControlInfo(object obj, string text)
    {
        this.Object = obj;
        this.Text = text;
    }

    public object Object { get; set; }

    public string Text { get; set; }

    public string Title { get; set; }

    public SuperToolTip SuperTip { get; set; }
}

public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
{
    public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position)
    {
        this.SelectedControl = control;
        this.ControlMousePosition = position;
    }

    public Control SelectedControl { get; }

    public Point ControlMousePosition { get; }

    public ToolTipControlInfo Info { get; set; }
}

public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

public class ToolTipController : Component
{
    private readonly ToolTip toolTip = new ToolTip();
    private readonly HashSet<Control> controls = new HashSet<Control>();
    private object shownObject;

    public ToolTipController()
    {
    }

    public ToolTipController(IContainer container)
    {
        container?.Add(this);
    }

    public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

    public static ToolTipController DefaultController { get; } = new ToolTipController();

    public int AutoPopDelay { get => this.toolTip.AutoPopDelay; set => this.toolTip.AutoPopDelay = value; }

    public int InitialDelay { get => this.toolTip.InitialDelay; set => this.toolTip.InitialDelay = value; }

    public int ReshowDelay { get => this.toolTip.ReshowDelay; set => this.toolTip.ReshowDelay = value; }

    public ToolTipLocation ToolTipLocation { get; set; }

    public bool AllowHtmlText { get; set; }

    public AppearanceObject Appearance { get; } = new AppearanceObject();

    /// <summary>Sets the fixed tooltip text of a control.</summary>
    public void SetToolTip(Control control, string text) => this.toolTip.SetToolTip(control, text);

    /// <summary>Lets the controller ask GetActiveObjectInfo while the mouse moves over the control.</summary>
    public void AddClientControl(Control control)
    {
        if (control == null || !this.controls.Add(control))
        {
            return;
        }

        control.MouseMove += this.HandleMouseMove;
        control.MouseLeave += (s, e) => { this.shownObject = null; this.toolTip.Hide(control); };
    }

    public void HideHint() => this.toolTip.RemoveAll();

    private void HandleMouseMove(object sender, MouseEventArgs e)
    {
        var control = (Control)sender;
        var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
        this.GetActiveObjectInfo?.Invoke(this, args);
        if (args.Info == null)
        {
            this.shownObject = null;
            this.toolTip.Hide(control);
            return;
        }

        if (Equals(args.Info.Object, this.shownObject))
        {
            return;
        }

        this.shownObject = args.Info.Object;
        string text = args.Info.SuperTip?.ToString() ?? args.Info.Text;
        this.toolTip.Show(text, control, e.X + 12, e.Y + 16, this.AutoPopDelay);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.toolTip.Dispose();
        }

        base.Dispose(disposing);
    }
}
