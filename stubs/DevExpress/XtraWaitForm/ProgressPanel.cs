// Stands in for DevExpress: a panel that shows a caption, a description and a running bar while work goes on.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWaitForm;

public class ProgressPanel : UserControl
{
    private readonly Label caption = new Label { Dock = DockStyle.Top, AutoSize = true, Text = "Please Wait" };
    private readonly Label description = new Label { Dock = DockStyle.Top, AutoSize = true, Text = "Loading ..." };

    public ProgressPanel()
    {
        this.Controls.Add(new ProgressBar { Dock = DockStyle.Left, Width = 32, Style = ProgressBarStyle.Marquee });
        this.Controls.Add(this.description);
        this.Controls.Add(this.caption);
        this.AppearanceCaption.Changed += (s, e) => this.AppearanceCaption.ApplyTo(this.caption);
        this.AppearanceDescription.Changed += (s, e) => this.AppearanceDescription.ApplyTo(this.description);
        this.Appearance.Changed += (s, e) => this.Appearance.ApplyTo(this);
    }

    public string Caption
    {
        get => this.caption.Text;
        set => this.caption.Text = value;
    }

    public string Description
    {
        get => this.description.Text;
        set => this.description.Text = value;
    }

    public AppearanceObject Appearance { get; } = new AppearanceObject();

    public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

    public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();

    public int ImageHorzOffset { get; set; }

    public int TextHorzOffset { get; set; }
}
