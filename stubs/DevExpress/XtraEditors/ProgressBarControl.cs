// Stands in for DevExpress: progress bars on a WinForms ProgressBar; EditValue is the position.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors;

public class ProgressBarControl : BaseEdit
{
    private readonly ProgressBar bar = new ProgressBar();

    public ProgressBarControl()
    {
        this.SetInner(this.bar);
        this.EditValue = 0;
    }

    public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;

    public int Position
    {
        get => this.EditValue == null ? 0 : Convert.ToInt32(this.EditValue);
        set => this.EditValue = Math.Min(this.Properties.Maximum, Math.Max(this.Properties.Minimum, value));
    }

    public void Increment(int value) => this.Position += value;

    public void PerformStep() => this.Position += this.Properties.Step;

    protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemProgressBar();

    protected override void ShowEditValueCore() => this.bar.Value = Math.Min(this.bar.Maximum, Math.Max(this.bar.Minimum, this.Position));

    protected override void ApplyProperties()
    {
        this.bar.Minimum = this.Properties.Minimum;
        this.bar.Maximum = Math.Max(this.Properties.Minimum, this.Properties.Maximum);
        base.ApplyProperties();
    }
}

/// <summary>A bar that keeps running while something of unknown length goes on.</summary>
public class MarqueeProgressBarControl : BaseEdit
{
    private readonly ProgressBar bar = new ProgressBar { Style = ProgressBarStyle.Marquee };

    public MarqueeProgressBarControl()
    {
        this.SetInner(this.bar);
    }

    public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;

    protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMarqueeProgressBar();

    protected override void ShowEditValueCore()
    {
    }

    protected override void ApplyProperties()
    {
        this.bar.MarqueeAnimationSpeed = this.Properties.MarqueeAnimationSpeed;
        base.ApplyProperties();
    }
}
