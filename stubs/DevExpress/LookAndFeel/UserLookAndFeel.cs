// Stands in for DevExpress: the skin and style settings of a control or of the application; they are kept.
using System;
using System.ComponentModel;

namespace DevExpress.LookAndFeel;

public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

public class UserLookAndFeel
{
    private string skinName = "DevExpress Style";
    private LookAndFeelStyle style = LookAndFeelStyle.Skin;

    public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

    public event EventHandler StyleChanged;

    public string SkinName
    {
        get => this.skinName;
        set { this.skinName = value; this.OnStyleChanged(); }
    }

    public LookAndFeelStyle Style
    {
        get => this.style;
        set { this.style = value; this.OnStyleChanged(); }
    }

    public bool UseWindowsXPTheme { get; set; }

    public bool UseDefaultLookAndFeel { get; set; } = true;

    public void SetSkinStyle(string skinName) => this.SkinName = skinName;

    private void OnStyleChanged() => this.StyleChanged?.Invoke(this, EventArgs.Empty);
}

/// <summary>A component that sets the application's look and feel: its LookAndFeel is UserLookAndFeel.Default.</summary>
public class DefaultLookAndFeel : Component
{
    public DefaultLookAndFeel()
    {
    }

    public DefaultLookAndFeel(IContainer container)
    {
        container?.Add(this);
    }

    public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
}
