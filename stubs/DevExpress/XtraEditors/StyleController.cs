// Stands in for DevExpress: shared appearance for the controls that name it; the settings are kept.
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors;

/// <summary>What controls take their shared appearance from (a style controller, a layout control).</summary>
public interface IStyleController
{
}

public class StyleController : Component, IStyleController
{
    public StyleController()
    {
    }

    public StyleController(IContainer container)
    {
        container?.Add(this);
    }

    public AppearanceObject Appearance { get; } = new AppearanceObject();

    public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();

    public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();

    public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();

    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

    public Controls.BorderStyles BorderStyle { get; set; }
}
