// Stands in for DevExpress: bar buttons, large buttons and check items.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars;

public class BarButtonItem : BarItem
{
    private BarButtonStyle buttonStyle;
    private bool actAsDropDown;
    private Component dropDownControl;

    public BarButtonItem()
    {
    }

    public BarButtonItem(BarManager manager, string caption)
    {
        this.Caption = caption;
        manager?.Items.Add(this);
    }

    public BarButtonStyle ButtonStyle
    {
        get => this.buttonStyle;
        set
        {
            this.buttonStyle = value;
            this.Rebuild();
        }
    }

    public bool ActAsDropDown
    {
        get => this.actAsDropDown;
        set
        {
            this.actAsDropDown = value;
            this.Rebuild();
        }
    }

    /// <summary>The popup menu or popup control container the button opens.</summary>
    public Component DropDownControl
    {
        get => this.dropDownControl;
        set
        {
            this.dropDownControl = value;
            this.Rebuild();
        }
    }

    internal override BarItemLink CreateLink() => new BarButtonItemLink(this);

    internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
    {
        var popup = PopupStrips.DropDown(this.dropDownControl);
        if (inMenu)
        {
            var menuItem = (ToolStripMenuItem)base.CreateStripItem(link, true);
            if (popup != null)
            {
                menuItem.DropDown = popup;
            }
            return menuItem;
        }
        if (!this.actAsDropDown && this.buttonStyle != BarButtonStyle.DropDown)
        {
            var button = (ToolStripButton)base.CreateStripItem(link, false);
            button.CheckOnClick = this.buttonStyle == BarButtonStyle.Check;
            return button;
        }
        ToolStripDropDownItem dropDown;
        if (this.actAsDropDown)
        {
            dropDown = new ToolStripDropDownButton();
            dropDown.Click += (sender, e) => this.OnClick(link);
        }
        else
        {
            var split = new ToolStripSplitButton();
            split.ButtonClick += (sender, e) => this.OnClick(link);
            dropDown = split;
        }
        if (popup != null)
        {
            dropDown.DropDown = popup;
        }
        return dropDown;
    }
}

public class BarLargeButtonItem : BarButtonItem
{
    public Size MinSize { get; set; }

    public AppearanceObject Appearance { get; } = new AppearanceObject();

    internal override Image StripImage(bool inMenu) => inMenu ? this.Glyph : this.LargeGlyph ?? this.Glyph;

    internal override void UpdateStripItem(ToolStripItem strip, BarItemLink link, bool inMenu)
    {
        base.UpdateStripItem(strip, link, inMenu);
        if (!inMenu)
        {
            strip.TextImageRelation = TextImageRelation.ImageAboveText;
        }
    }
}

public class BarCheckItem : BarItem
{
    private bool isChecked;

    public CheckBoxVisibility CheckBoxVisibility { get; set; }

    /// <summary>Setting a new value shows it on the links and raises CheckedChanged.</summary>
    public bool Checked
    {
        get => this.isChecked;
        set
        {
            if (this.isChecked == value)
            {
                return;
            }
            this.isChecked = value;
            this.Refresh();
            this.CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, this.Links.Count > 0 ? this.Links[0] : null));
        }
    }

    public event ItemClickEventHandler CheckedChanged;

    internal override void OnClick(BarItemLink link)
    {
        this.Checked = !this.isChecked;
        base.OnClick(link);
    }

    internal override void UpdateStripItem(ToolStripItem strip, BarItemLink link, bool inMenu)
    {
        base.UpdateStripItem(strip, link, inMenu);
        if (strip is ToolStripButton button)
        {
            button.Checked = this.isChecked;
        }
        else
        {
            ((ToolStripMenuItem)strip).Checked = this.isChecked;
        }
    }
}
